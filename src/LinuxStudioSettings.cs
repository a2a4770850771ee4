/*
 * On load the dialog reads DefaultSettings.xml through CDefaultSettingsSerializer and fills its
 * fields from entry 0. OK writes the fields back into entry 0, adding it when the list is empty,
 * saves the whole list and closes with DialogResult.OK. Cancel closes through its DialogResult
 * without saving, so edits are lost.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LinuxStudio
{
	/// <summary>
	/// Default settings dialog: the compiler and the default project folder, saved as entry 0.
	/// </summary>
	public class LinuxStudioSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbl_Compiler;
		private System.Windows.Forms.ComboBox cmbBox_Compiler;
		private System.Windows.Forms.Label lbl_DefaultPath;
		private System.Windows.Forms.TextBox txt_DefaultPath;
		private System.Windows.Forms.Button btn_Browse;
		private System.Windows.Forms.Button btn_OK;
		private System.Windows.Forms.Button btn_Cancel;
		private CDefaultSettingsSerializer obj_DefaultSerializer;

		public LinuxStudioSettings()
		{
			obj_DefaultSerializer = new CDefaultSettingsSerializer();
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lbl_Compiler = new System.Windows.Forms.Label();
			this.cmbBox_Compiler = new System.Windows.Forms.ComboBox();
			this.lbl_DefaultPath = new System.Windows.Forms.Label();
			this.txt_DefaultPath = new System.Windows.Forms.TextBox();
			this.btn_Browse = new System.Windows.Forms.Button();
			this.btn_OK = new System.Windows.Forms.Button();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbl_Compiler
			// 
			this.lbl_Compiler.AutoSize = true;
			this.lbl_Compiler.Location = new System.Drawing.Point(12, 18);
			this.lbl_Compiler.Name = "lbl_Compiler";
			this.lbl_Compiler.Text = "Compiler :";
			// 
			// cmbBox_Compiler
			// 
			this.cmbBox_Compiler.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBox_Compiler.Items.AddRange(new object[] { "gcc", "g++", "makefile" });
			this.cmbBox_Compiler.Location = new System.Drawing.Point(110, 15);
			this.cmbBox_Compiler.Name = "cmbBox_Compiler";
			this.cmbBox_Compiler.Size = new System.Drawing.Size(100, 21);
			this.cmbBox_Compiler.TabIndex = 1;
			// 
			// lbl_DefaultPath
			// 
			this.lbl_DefaultPath.AutoSize = true;
			this.lbl_DefaultPath.Location = new System.Drawing.Point(12, 52);
			this.lbl_DefaultPath.Name = "lbl_DefaultPath";
			this.lbl_DefaultPath.Text = "Project Folder :";
			// 
			// txt_DefaultPath
			// 
			this.txt_DefaultPath.Location = new System.Drawing.Point(110, 49);
			this.txt_DefaultPath.Name = "txt_DefaultPath";
			this.txt_DefaultPath.Size = new System.Drawing.Size(180, 20);
			this.txt_DefaultPath.TabIndex = 2;
			// 
			// btn_Browse
			// 
			this.btn_Browse.Location = new System.Drawing.Point(296, 47);
			this.btn_Browse.Name = "btn_Browse";
			this.btn_Browse.Size = new System.Drawing.Size(60, 23);
			this.btn_Browse.TabIndex = 3;
			this.btn_Browse.Text = "Browse";
			this.btn_Browse.UseVisualStyleBackColor = true;
			this.btn_Browse.Click += new System.EventHandler(this.btn_Browse_Click);
			// 
			// btn_OK
			// 
			this.btn_OK.Location = new System.Drawing.Point(200, 90);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(75, 23);
			this.btn_OK.TabIndex = 4;
			this.btn_OK.Text = "OK";
			this.btn_OK.UseVisualStyleBackColor = true;
			this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(281, 90);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
			this.btn_Cancel.TabIndex = 5;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			// 
			// LinuxStudioSettings
			// 
			this.AcceptButton = this.btn_OK;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(368, 125);
			this.Controls.Add(this.lbl_Compiler);
			this.Controls.Add(this.cmbBox_Compiler);
			this.Controls.Add(this.lbl_DefaultPath);
			this.Controls.Add(this.txt_DefaultPath);
			this.Controls.Add(this.btn_Browse);
			this.Controls.Add(this.btn_OK);
			this.Controls.Add(this.btn_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LinuxStudioSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Linux Studio Settings";
			this.Load += new System.EventHandler(this.LinuxStudioSettings_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void LinuxStudioSettings_Load(object sender, System.EventArgs e)
		{
			// deserialize replaces the list and returns the same serializer, so
			// obj_DefaultSerializer keeps its identity; a missing file gives an empty list.
			this.obj_DefaultSerializer = this.obj_DefaultSerializer.deserialize();
			// gcc stays selected when nothing is saved yet.
			this.cmbBox_Compiler.SelectedIndex = 0;
			if (this.obj_DefaultSerializer.m_DefaultSttingsList.Count != 0)
			{
				this.cmbBox_Compiler.SelectedItem = this.obj_DefaultSerializer.m_DefaultSttingsList[0].m_SelectedCompiler;
				this.txt_DefaultPath.Text = this.obj_DefaultSerializer.m_DefaultSttingsList[0].m_DefaultPath;
			}
		}

		private void btn_Browse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			if (fbd.ShowDialog() == DialogResult.OK)
			{
				txt_DefaultPath.Text = fbd.SelectedPath;
			}
		}

		private void btn_OK_Click(object sender, System.EventArgs e)
		{
			CDefaultSettings Settings = new CDefaultSettings();
			Settings.m_SelectedCompiler = this.cmbBox_Compiler.SelectedItem.ToString();
			Settings.m_DefaultPath = this.txt_DefaultPath.Text.Trim();
			// Only entry 0 is written; any further entries loaded from the file are saved back
			// untouched.
			if (this.obj_DefaultSerializer.m_DefaultSttingsList.Count == 0)
				this.obj_DefaultSerializer.m_DefaultSttingsList.Add(Settings);
			else
				this.obj_DefaultSerializer.m_DefaultSttingsList[0] = Settings;
			this.obj_DefaultSerializer.serialize();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}

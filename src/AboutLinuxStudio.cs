/*
 * Builds a fixed-size dialog in code; the version label reads the assembly holding this form, and
 * OK, also the accept button, closes a modal showing with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LinuxStudio
{
	/// <summary>
	/// About box: the add-in's name, its version and what it does.
	/// </summary>
	public class AboutLinuxStudio : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbl_Name;
		private System.Windows.Forms.Label lbl_Version;
		private System.Windows.Forms.Label lbl_Description;
		private System.Windows.Forms.Button btn_OK;

		public AboutLinuxStudio()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lbl_Name = new System.Windows.Forms.Label();
			this.lbl_Version = new System.Windows.Forms.Label();
			this.lbl_Description = new System.Windows.Forms.Label();
			this.btn_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbl_Name
			// 
			this.lbl_Name.AutoSize = true;
			this.lbl_Name.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold);
			this.lbl_Name.Location = new System.Drawing.Point(12, 12);
			this.lbl_Name.Name = "lbl_Name";
			this.lbl_Name.Text = "Linux Studio";
			// 
			// lbl_Version
			// 
			this.lbl_Version.AutoSize = true;
			this.lbl_Version.Location = new System.Drawing.Point(12, 40);
			this.lbl_Version.Name = "lbl_Version";
			this.lbl_Version.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
			// 
			// lbl_Description
			// 
			this.lbl_Description.Location = new System.Drawing.Point(12, 62);
			this.lbl_Description.Name = "lbl_Description";
			this.lbl_Description.Size = new System.Drawing.Size(300, 32);
			this.lbl_Description.Text = "Write C/C++ in Visual Studio, then build and run it on a Linux machine over SSH.";
			// 
			// btn_OK
			// 
			this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_OK.Location = new System.Drawing.Point(237, 100);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(75, 23);
			this.btn_OK.TabIndex = 0;
			this.btn_OK.Text = "OK";
			this.btn_OK.UseVisualStyleBackColor = true;
			// 
			// AboutLinuxStudio
			// 
			this.AcceptButton = this.btn_OK;
			this.ClientSize = new System.Drawing.Size(324, 135);
			this.Controls.Add(this.lbl_Name);
			this.Controls.Add(this.lbl_Version);
			this.Controls.Add(this.lbl_Description);
			this.Controls.Add(this.btn_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutLinuxStudio";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About Linux Studio";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

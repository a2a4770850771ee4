/*
 * Shows a modal dialog that makes a new C++ project folder holding one empty source file, then
 * records the folder and name in GlobalSection. On Load it reads the saved default settings
 * (location and compiler) and the saved remote-machine records, and closes itself if there are no
 * default settings. The Connection Details tab shows the record that GlobalSection.m_ConnectionId
 * points to. Set Remote Details hands off to the manager, and each activation re-reads the
 * records, so the status follows GlobalSection.m_Connected. OK checks the compiler, the location
 * and the name before it writes anything to disk.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EnvDTE;
namespace LinuxStudio
{
	/// <summary>
	/// Summary description for NewLinuxCppProjectForm.
	/// </summary>
	public class NewLinuxCppProjectForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btn_Browse;
		private System.Windows.Forms.Label lbl_location;
		private System.Windows.Forms.Button btn_Cancel;
		private System.Windows.Forms.TabPage tabPage3;
		private Button btn_SetDetails;
		private TextBox txt_port;
		private Label lbl_port;
		private TextBox txt_Password;
		private Label lbl_Password;
		private TextBox txt_Username;
		private Label lbl_Username;
		private TextBox txt_RemoteMachine;
		private Label lbl_RemoteMachine;
		private Label lbl_connectoinStatus;
		private TextBox txt_connectoinStatus;
		/// <summary>
		/// Used only to run the manager's connect command from the Connection Details tab.
		/// </summary>
		private CLinuxStudioManager m_Manager;
		/// <summary>
		/// Starts empty and is replaced by the result of deserialize in Load and in every
		/// activation.
		/// </summary>
		CRemoteMachineSerializer serializer;
		private Button btn_change;
		private TextBox txt_Selected_Compiler;
		/// <summary>
		/// Only entry 0 of its settings list is ever read, both for the defaults and for choosing
		/// the source file extension.
		/// </summary>
		private CDefaultSettingsSerializer obj_DefaultSerializer;
		private System.Windows.Forms.TabControl tabCntrl_NewProject;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txt_ProjectName;
		private System.Windows.Forms.Label lbl_ProjectName;
		private System.Windows.Forms.Button btn_Finish;
		private System.Windows.Forms.Label lbl_selectedCompiler;
		private System.Windows.Forms.Label lbl_SelectedCompilerDisplay;
		private System.Windows.Forms.TextBox txt_Location;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The serializers created here hold no data yet; the saved values are loaded later by
		/// deserialize in Load.
		/// </summary>
		public NewLinuxCppProjectForm(CLinuxStudioManager m_ADNManager)
		{
			serializer = new CRemoteMachineSerializer();

			m_Manager = m_ADNManager;
			obj_DefaultSerializer = new CDefaultSettingsSerializer();
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewLinuxCppProjectForm));
			this.tabCntrl_NewProject = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txt_Selected_Compiler = new System.Windows.Forms.TextBox();
			this.btn_change = new System.Windows.Forms.Button();
			this.lbl_SelectedCompilerDisplay = new System.Windows.Forms.Label();
			this.lbl_selectedCompiler = new System.Windows.Forms.Label();
			this.txt_ProjectName = new System.Windows.Forms.TextBox();
			this.lbl_ProjectName = new System.Windows.Forms.Label();
			this.btn_Browse = new System.Windows.Forms.Button();
			this.txt_Location = new System.Windows.Forms.TextBox();
			this.lbl_location = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.txt_connectoinStatus = new System.Windows.Forms.TextBox();
			this.lbl_connectoinStatus = new System.Windows.Forms.Label();
			this.btn_SetDetails = new System.Windows.Forms.Button();
			this.txt_port = new System.Windows.Forms.TextBox();
			this.lbl_port = new System.Windows.Forms.Label();
			this.txt_Password = new System.Windows.Forms.TextBox();
			this.lbl_Password = new System.Windows.Forms.Label();
			this.txt_Username = new System.Windows.Forms.TextBox();
			this.lbl_Username = new System.Windows.Forms.Label();
			this.txt_RemoteMachine = new System.Windows.Forms.TextBox();
			this.lbl_RemoteMachine = new System.Windows.Forms.Label();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.btn_Finish = new System.Windows.Forms.Button();
			this.tabCntrl_NewProject.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabCntrl_NewProject
			// 
			this.tabCntrl_NewProject.Controls.Add(this.tabPage1);
			this.tabCntrl_NewProject.Controls.Add(this.tabPage3);
			this.tabCntrl_NewProject.Location = new System.Drawing.Point(3, 12);
			this.tabCntrl_NewProject.Name = "tabCntrl_NewProject";
			this.tabCntrl_NewProject.SelectedIndex = 0;
			this.tabCntrl_NewProject.Size = new System.Drawing.Size(378, 257);
			this.tabCntrl_NewProject.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(370, 231);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Project Info";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txt_Selected_Compiler);
			this.groupBox1.Controls.Add(this.btn_change);
			this.groupBox1.Controls.Add(this.lbl_SelectedCompilerDisplay);
			this.groupBox1.Controls.Add(this.lbl_selectedCompiler);
			this.groupBox1.Controls.Add(this.txt_ProjectName);
			this.groupBox1.Controls.Add(this.lbl_ProjectName);
			this.groupBox1.Controls.Add(this.btn_Browse);
			this.groupBox1.Controls.Add(this.txt_Location);
			this.groupBox1.Controls.Add(this.lbl_location);
			this.groupBox1.Location = new System.Drawing.Point(3, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(346, 189);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Contents";
			// 
			// txt_Selected_Compiler
			// 
			this.txt_Selected_Compiler.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.txt_Selected_Compiler.Location = new System.Drawing.Point(97, 149);
			this.txt_Selected_Compiler.Name = "txt_Selected_Compiler";
			this.txt_Selected_Compiler.ReadOnly = true;
			this.txt_Selected_Compiler.Size = new System.Drawing.Size(70, 20);
			this.txt_Selected_Compiler.TabIndex = 13;
			// 
			// btn_change
			// 
			this.btn_change.Location = new System.Drawing.Point(173, 149);
			this.btn_change.Name = "btn_change";
			this.btn_change.Size = new System.Drawing.Size(59, 24);
			this.btn_change.TabIndex = 12;
			this.btn_change.Text = "Change";
			this.btn_change.UseVisualStyleBackColor = true;
			this.btn_change.Click += new System.EventHandler(this.btn_change_Click);
			// 
			// lbl_SelectedCompilerDisplay
			// 
			this.lbl_SelectedCompilerDisplay.AutoSize = true;
			this.lbl_SelectedCompilerDisplay.Location = new System.Drawing.Point(118, 171);
			this.lbl_SelectedCompilerDisplay.Name = "lbl_SelectedCompilerDisplay";
			this.lbl_SelectedCompilerDisplay.Size = new System.Drawing.Size(0, 13);
			this.lbl_SelectedCompilerDisplay.TabIndex = 10;
			// 
			// lbl_selectedCompiler
			// 
			this.lbl_selectedCompiler.AutoSize = true;
			this.lbl_selectedCompiler.Location = new System.Drawing.Point(37, 151);
			this.lbl_selectedCompiler.Name = "lbl_selectedCompiler";
			this.lbl_selectedCompiler.Size = new System.Drawing.Size(53, 13);
			this.lbl_selectedCompiler.TabIndex = 9;
			this.lbl_selectedCompiler.Text = "Compiler :";
			// 
			// txt_ProjectName
			// 
			this.txt_ProjectName.Location = new System.Drawing.Point(97, 36);
			this.txt_ProjectName.Name = "txt_ProjectName";
			this.txt_ProjectName.Size = new System.Drawing.Size(180, 20);
			this.txt_ProjectName.TabIndex = 1;
			// 
			// lbl_ProjectName
			// 
			this.lbl_ProjectName.AutoSize = true;
			this.lbl_ProjectName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbl_ProjectName.Location = new System.Drawing.Point(20, 36);
			this.lbl_ProjectName.Name = "lbl_ProjectName";
			this.lbl_ProjectName.Size = new System.Drawing.Size(77, 13);
			this.lbl_ProjectName.TabIndex = 4;
			this.lbl_ProjectName.Text = "Project Name :";
			// 
			// btn_Browse
			// 
			this.btn_Browse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btn_Browse.Location = new System.Drawing.Point(283, 89);
			this.btn_Browse.Name = "btn_Browse";
			this.btn_Browse.Size = new System.Drawing.Size(52, 22);
			this.btn_Browse.TabIndex = 8;
			this.btn_Browse.Text = "Browse";
			this.btn_Browse.UseVisualStyleBackColor = true;
			this.btn_Browse.Click += new System.EventHandler(this.btn_Browse_Click);
			// 
			// txt_Location
			// 
			this.txt_Location.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.txt_Location.Location = new System.Drawing.Point(97, 91);
			this.txt_Location.Name = "txt_Location";
			this.txt_Location.ReadOnly = true;
			this.txt_Location.Size = new System.Drawing.Size(180, 20);
			this.txt_Location.TabIndex = 7;
			// 
			// lbl_location
			// 
			this.lbl_location.AutoSize = true;
			this.lbl_location.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbl_location.Location = new System.Drawing.Point(37, 94);
			this.lbl_location.Name = "lbl_location";
			this.lbl_location.Size = new System.Drawing.Size(54, 13);
			this.lbl_location.TabIndex = 3;
			this.lbl_location.Text = "Location :";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.txt_connectoinStatus);
			this.tabPage3.Controls.Add(this.lbl_connectoinStatus);
			this.tabPage3.Controls.Add(this.btn_SetDetails);
			this.tabPage3.Controls.Add(this.txt_port);
			this.tabPage3.Controls.Add(this.lbl_port);
			this.tabPage3.Controls.Add(this.txt_Password);
			this.tabPage3.Controls.Add(this.lbl_Password);
			this.tabPage3.Controls.Add(this.txt_Username);
			this.tabPage3.Controls.Add(this.lbl_Username);
			this.tabPage3.Controls.Add(this.txt_RemoteMachine);
			this.tabPage3.Controls.Add(this.lbl_RemoteMachine);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(370, 231);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Connection Details";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// txt_connectoinStatus
			// 
			this.txt_connectoinStatus.Location = new System.Drawing.Point(129, 55);
			this.txt_connectoinStatus.Name = "txt_connectoinStatus";
			this.txt_connectoinStatus.Size = new System.Drawing.Size(144, 20);
			this.txt_connectoinStatus.TabIndex = 22;
			// 
			// lbl_connectoinStatus
			// 
			this.lbl_connectoinStatus.AutoSize = true;
			this.lbl_connectoinStatus.Location = new System.Drawing.Point(22, 55);
			this.lbl_connectoinStatus.Name = "lbl_connectoinStatus";
			this.lbl_connectoinStatus.Size = new System.Drawing.Size(100, 13);
			this.lbl_connectoinStatus.TabIndex = 21;
			this.lbl_connectoinStatus.Text = "Connection Status :";
			// 
			// btn_SetDetails
			// 
			this.btn_SetDetails.Location = new System.Drawing.Point(250, 182);
			this.btn_SetDetails.Name = "btn_SetDetails";
			this.btn_SetDetails.Size = new System.Drawing.Size(106, 23);
			this.btn_SetDetails.TabIndex = 20;
			this.btn_SetDetails.Text = "Set Remote Details";
			this.btn_SetDetails.UseVisualStyleBackColor = true;
			this.btn_SetDetails.Click += new System.EventHandler(this.btn_SetDetails_Click);
			// 
			// txt_port
			// 
			this.txt_port.Location = new System.Drawing.Point(116, 179);
			this.txt_port.Name = "txt_port";
			this.txt_port.Size = new System.Drawing.Size(117, 20);
			this.txt_port.TabIndex = 19;
			// 
			// lbl_port
			// 
			this.lbl_port.AutoSize = true;
			this.lbl_port.Location = new System.Drawing.Point(22, 182);
			this.lbl_port.Name = "lbl_port";
			this.lbl_port.Size = new System.Drawing.Size(66, 13);
			this.lbl_port.TabIndex = 18;
			this.lbl_port.Text = "Port Number";
			// 
			// txt_Password
			// 
			this.txt_Password.Location = new System.Drawing.Point(116, 153);
			this.txt_Password.Name = "txt_Password";
			this.txt_Password.PasswordChar = '*';
			this.txt_Password.Size = new System.Drawing.Size(117, 20);
			this.txt_Password.TabIndex = 17;
			// 
			// lbl_Password
			// 
			this.lbl_Password.AutoSize = true;
			this.lbl_Password.Location = new System.Drawing.Point(22, 156);
			this.lbl_Password.Name = "lbl_Password";
			this.lbl_Password.Size = new System.Drawing.Size(53, 13);
			this.lbl_Password.TabIndex = 16;
			this.lbl_Password.Text = "Password";
			// 
			// txt_Username
			// 
			this.txt_Username.Location = new System.Drawing.Point(116, 127);
			this.txt_Username.Name = "txt_Username";
			this.txt_Username.Size = new System.Drawing.Size(117, 20);
			this.txt_Username.TabIndex = 15;
			// 
			// lbl_Username
			// 
			this.lbl_Username.AutoSize = true;
			this.lbl_Username.Location = new System.Drawing.Point(22, 130);
			this.lbl_Username.Name = "lbl_Username";
			this.lbl_Username.Size = new System.Drawing.Size(57, 13);
			this.lbl_Username.TabIndex = 14;
			this.lbl_Username.Text = "UserName";
			// 
			// txt_RemoteMachine
			// 
			this.txt_RemoteMachine.Location = new System.Drawing.Point(116, 101);
			this.txt_RemoteMachine.Name = "txt_RemoteMachine";
			this.txt_RemoteMachine.Size = new System.Drawing.Size(117, 20);
			this.txt_RemoteMachine.TabIndex = 13;
			// 
			// lbl_RemoteMachine
			// 
			this.lbl_RemoteMachine.AutoSize = true;
			this.lbl_RemoteMachine.Location = new System.Drawing.Point(22, 104);
			this.lbl_RemoteMachine.Name = "lbl_RemoteMachine";
			this.lbl_RemoteMachine.Size = new System.Drawing.Size(88, 13);
			this.lbl_RemoteMachine.TabIndex = 12;
			this.lbl_RemoteMachine.Text = "Remote Machine";
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btn_Cancel.Location = new System.Drawing.Point(306, 271);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(75, 21);
			this.btn_Cancel.TabIndex = 14;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			// 
			// btn_Finish
			// 
			this.btn_Finish.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btn_Finish.Location = new System.Drawing.Point(225, 271);
			this.btn_Finish.Name = "btn_Finish";
			this.btn_Finish.Size = new System.Drawing.Size(75, 21);
			this.btn_Finish.TabIndex = 13;
			this.btn_Finish.Text = "OK";
			this.btn_Finish.UseVisualStyleBackColor = true;
			this.btn_Finish.Click += new System.EventHandler(this.btn_Finish_Click);
			// 
			// NewLinuxCppProjectForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(385, 301);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_Finish);
			this.Controls.Add(this.tabCntrl_NewProject);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewLinuxCppProjectForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Linux C++ Project";
			this.Load += new System.EventHandler(this.NewLinuxCppProjectForm_Load);
			this.Activated += new System.EventHandler(this.NewLinuxCppProjectForm_Activated);
			this.tabCntrl_NewProject.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void btn_Browse_Click(object sender, System.EventArgs e)
		{
			// The dialog result is not checked; only the selected path decides what happens.
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			fbd.ShowNewFolderButton =false;
			fbd.ShowDialog();

			// The path is read before Dispose. An empty path keeps the current location, so
			// cancelling with nothing selected changes nothing.
			string m_selectedpath = fbd.SelectedPath;
			fbd.Dispose();
			
			if(m_selectedpath!="")
			{
				txt_Location.Text = m_selectedpath;
			}
		}

		/// <summary>
		/// The compiler and location must be non-empty, and then the trimmed name must be too. For
		/// example, location C:\work and name " demo " give the folder C:\work\demo and the file
		/// C:\work\demo\demo.c when the compiler is "gcc".
		/// </summary>
		private void btn_Finish_Click(object sender, System.EventArgs e)
		{

			if(txt_Selected_Compiler.Text!= "" && txt_Location.Text!="" )
			{
				txt_ProjectName.Text = txt_ProjectName.Text.Trim();
				txt_Location.Text = txt_Location.Text.Trim();

				if(txt_ProjectName.Text.Trim() != "")
				{
					// CreateDirectory also succeeds when the folder already exists, so picking an
					// existing project name reuses that folder.
					System.IO.Directory.CreateDirectory(txt_Location.Text  + System.IO.Path.DirectorySeparatorChar + txt_ProjectName.Text);
					
					// The extension comes from the loaded settings, not from the read-only text
					// box; Load and Change fill both from the same entry.
					if(obj_DefaultSerializer.m_DefaultSttingsList[0].m_SelectedCompiler =="gcc")
					{
						// OpenOrCreate keeps an existing source file as it is; Close releases the
						// handle, without it the new file stays locked. Only the exact string "gcc"
						// gives a ".c" file; any other compiler name gives ".cpp".
						System.IO.File.Open(txt_Location.Text + System.IO.Path.DirectorySeparatorChar + txt_ProjectName.Text + System.IO.Path.DirectorySeparatorChar + txt_ProjectName.Text + ".c", System.IO.FileMode.OpenOrCreate).Close();
					}
					
					else
					{
						System.IO.File.Open(txt_Location.Text + System.IO.Path.DirectorySeparatorChar + txt_ProjectName.Text + System.IO.Path.DirectorySeparatorChar + txt_ProjectName.Text + ".cpp", System.IO.FileMode.OpenOrCreate).Close();
					}
					
					// The GlobalSection values are set only after the folder and file exist, so
					// m_ProjectCreatedOrNot is true only when both were created.
					GlobalSection.ProjectLocation = txt_Location.Text  + System.IO.Path.DirectorySeparatorChar + txt_ProjectName.Text;
					
					GlobalSection.ProjectName = txt_ProjectName.Text;
					GlobalSection.m_ProjectCreatedOrNot = true;

				
					this.DialogResult = DialogResult.OK;
					this.Close();
				}

				else
				{
					// Switches back to the first tab so the name box is visible when it gets
					// focus.
					tabCntrl_NewProject.SelectedIndex = 0;
					MessageBox.Show("Enter Project Name ", "Error");
					txt_ProjectName.Focus();
				}
			}

			else
			{
				MessageBox.Show("Please Select Compiler or Location", "Error");
			}
		}

		private void NewLinuxCppProjectForm_Load(object sender, System.EventArgs e)
		{
			this.serializer = this.serializer.deserialize();
			this.obj_DefaultSerializer = this.obj_DefaultSerializer.deserialize();
			// With no saved settings the form closes. Close does not return from this method, so
			// the connection fields below are still filled.
			if(obj_DefaultSerializer.m_DefaultSttingsList.Count != 0)
			{
				
				txt_Location.Text = obj_DefaultSerializer.m_DefaultSttingsList[0].m_DefaultPath;
				txt_Selected_Compiler.Text = obj_DefaultSerializer.m_DefaultSttingsList[0].m_SelectedCompiler;
			}
			else
			{
				MessageBox.Show("Please set Your Default Compiler from settings module");
				this.Close();
			}

			// A value of -1 means no connection is chosen; any other value is used as an index
			// into the saved records.
			if(GlobalSection.m_ConnectionId!=-1)
			{
				txt_RemoteMachine.Text = this.serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strRemoteMachine;
				txt_Username.Text = this.serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strUsername;
				txt_Password.Text  = this.serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strPassword;
				txt_port.Text = Convert.ToString(this.serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_iPort);
			}
			else
			{
				txt_connectoinStatus.Text = "Not Connected";
			}
		}

		private void txt_RemoteMachine1_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void btn_SetDetails_Click(object sender, System.EventArgs e)
		{
			// The connection result is not read here; Activated picks it up when this form gets
			// focus again.
			this.m_Manager.InvokeConnectCommand();
		}

		/// <summary>
		/// Runs whenever the form gets focus, including after the connect dialog closes. Re-reading
		/// the records makes newly saved connection details appear.
		/// </summary>
		private void NewLinuxCppProjectForm_Activated(object sender, System.EventArgs e)
		{
			this.serializer = this.serializer.deserialize();
			if(GlobalSection.m_Connected)
			{
				this.txt_connectoinStatus.Text = "Connected";
				this.txt_RemoteMachine.Text = this.serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strRemoteMachine;
				this.txt_Username.Text = this.serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strUsername;
				this.txt_Password.Text = this.serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_strPassword;
				this.txt_port.Text = Convert.ToString(this.serializer.m_RemoteMachineConnectivityList[GlobalSection.m_ConnectionId].m_iPort);
			}
			else
			{
				this.txt_connectoinStatus.Text = "Not Connected";
			}
			
		}

		/// <summary>
		/// The settings dialog is modal, so the settings are re-read only after it closes, and
		/// entry 0 then refills the compiler and location.
		/// </summary>
		private void btn_change_Click(object sender, System.EventArgs e)
		{
			LinuxStudioSettings obj_Settings= new LinuxStudioSettings();
			obj_Settings.ShowDialog();
			obj_Settings.Dispose();
			this.obj_DefaultSerializer = this.obj_DefaultSerializer.deserialize();

			this.txt_Selected_Compiler.Text = obj_DefaultSerializer.m_DefaultSttingsList[0].m_SelectedCompiler;
			this.txt_Location.Text = obj_DefaultSerializer.m_DefaultSttingsList[0].m_DefaultPath;
			
			
		}

		

		

		
	}
}

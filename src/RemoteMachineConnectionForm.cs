/*
 * Keeps a stored list of SSH remote machines (address, user name, password, port) and lets the
 * user pick one to connect to, or add, edit and delete entries. The form starts collapsed to the
 * Recent Machines strip (149 high) and grows to 357 to show the credential fields and the manage
 * buttons. Each change goes through the serializer's list, is written with serialize, and the
 * combo box is refilled with each entry's machine name in list order. m_iUpdateId carries the
 * selected entry's list index from the selection handler to Edit, Delete and Connect, with -1
 * meaning no entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LinuxStudio
{
	public partial class RemoteMachineConnectionForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The same instance is filled from the fields and passed to AddDetails on every Add save.
		/// </summary>
		public CRemoteMachineConnectivity Connectivity;
		public CRemoteMachineSerializer serializer;
		private Button btn_refresh;
		/// <summary>
		/// Index into m_RemoteMachineConnectivityList, or -1. Combo item i always matches list
		/// entry i because every refill adds names in list order.
		/// </summary>
		public int m_iUpdateId;
		private GroupBox grpbox_Connect;
		private System.Windows.Forms.TextBox txt_Password;
		private System.Windows.Forms.Label lbl_Password;
		private System.Windows.Forms.TextBox txt_UserName;
		private System.Windows.Forms.Label lbl_UserName;
		private System.Windows.Forms.TextBox txt_remoteIP;
		private System.Windows.Forms.Label lbl_IP;
		private System.Windows.Forms.Button btn_Connect;
		public System.Windows.Forms.TextBox txt_port;
		private System.Windows.Forms.Label lbl_port;
		private System.Windows.Forms.Button btn_Cancel;
		private GroupBox grpBox_RecentMachines;
		private System.Windows.Forms.Label lbl_SelectMachine;
		private ComboBox cmboBox_SelectMachine;
		private GroupBox grpBox_Manage;
		private Button btn_NewConnection;
		private Button btn_Minus;
		private Button btn_Delete;
		private Button btn_Edit;
		private Button btn_add;
		private System.ComponentModel.IContainer components;
		public RemoteMachineConnectionForm()
		{
			// Stays false if InitializeComponent or either constructor throws, so the finally
			// disposes the half-built form before the exception propagates.
			bool flag = false;
			try
			{
				this.InitializeComponent();
				this.m_iUpdateId = -1;
				this.Connectivity = new CRemoteMachineConnectivity();
				this.serializer = new CRemoteMachineSerializer();
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}
		/// <summary>
		/// Base disposal runs in a finally, so it still happens if disposing the designer
		/// components throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (this.components != null)
					{
						this.components.Dispose();
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		/// <summary>
		/// The port box is read-only with a default of "22", so a new entry's port is 22 unless a
		/// selected entry loaded another value. The combo is a DropDownList, so its Text is either
		/// a listed name or empty.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(RemoteMachineConnectionForm));
			this.grpbox_Connect = new GroupBox();
			this.txt_port = new System.Windows.Forms.TextBox();
			this.lbl_port = new System.Windows.Forms.Label();
			this.txt_Password = new System.Windows.Forms.TextBox();
			this.lbl_Password = new System.Windows.Forms.Label();
			this.txt_UserName = new System.Windows.Forms.TextBox();
			this.lbl_UserName = new System.Windows.Forms.Label();
			this.txt_remoteIP = new System.Windows.Forms.TextBox();
			this.lbl_IP = new System.Windows.Forms.Label();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.btn_Connect = new System.Windows.Forms.Button();
			this.grpBox_RecentMachines = new GroupBox();
			this.btn_NewConnection = new System.Windows.Forms.Button();
			this.cmboBox_SelectMachine = new ComboBox();
			this.lbl_SelectMachine = new System.Windows.Forms.Label();
			this.grpBox_Manage = new GroupBox();
			this.btn_refresh = new System.Windows.Forms.Button();
			this.btn_Minus = new System.Windows.Forms.Button();
			this.btn_Delete = new System.Windows.Forms.Button();
			this.btn_Edit = new System.Windows.Forms.Button();
			this.btn_add = new System.Windows.Forms.Button();
			this.grpbox_Connect.SuspendLayout();
			this.grpBox_RecentMachines.SuspendLayout();
			this.grpBox_Manage.SuspendLayout();
			base.SuspendLayout();
			this.grpbox_Connect.BackColor = SystemColors.ButtonHighlight;
			this.grpbox_Connect.Controls.Add(this.txt_port);
			this.grpbox_Connect.Controls.Add(this.lbl_port);
			this.grpbox_Connect.Controls.Add(this.txt_Password);
			this.grpbox_Connect.Controls.Add(this.lbl_Password);
			this.grpbox_Connect.Controls.Add(this.txt_UserName);
			this.grpbox_Connect.Controls.Add(this.lbl_UserName);
			this.grpbox_Connect.Controls.Add(this.txt_remoteIP);
			this.grpbox_Connect.Controls.Add(this.lbl_IP);
			this.grpbox_Connect.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.grpbox_Connect.Location = new Point(30, 122);
			this.grpbox_Connect.Name = "grpbox_Connect";
			this.grpbox_Connect.Size = new Size(251, 141);
			this.grpbox_Connect.TabIndex = 0;
			this.grpbox_Connect.TabStop = false;
			this.grpbox_Connect.Text = "Manage";
			this.txt_port.BackColor = SystemColors.ButtonHighlight;
			this.txt_port.Location = new Point(85, 110);
			this.txt_port.Name = "txt_port";
			this.txt_port.ReadOnly = true;
			this.txt_port.Size = new Size(30, 21);
			this.txt_port.TabIndex = 8;
			this.txt_port.Text = "22";
			this.lbl_port.AutoSize = true;
			this.lbl_port.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbl_port.Location = new Point(15, 110);
			this.lbl_port.Name = "lbl_port";
			this.lbl_port.Size = new Size(28, 15);
			this.lbl_port.TabIndex = 7;
			this.lbl_port.Text = "Port";
			this.txt_Password.Location = new Point(85, 79);
			this.txt_Password.Name = "txt_Password";
			this.txt_Password.PasswordChar = '*';
			this.txt_Password.Size = new Size(154, 21);
			this.txt_Password.TabIndex = 6;
			this.lbl_Password.AutoSize = true;
			this.lbl_Password.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbl_Password.Location = new Point(15, 82);
			this.lbl_Password.Name = "lbl_Password";
			this.lbl_Password.Size = new Size(54, 15);
			this.lbl_Password.TabIndex = 5;
			this.lbl_Password.Text = "Password";
			this.txt_UserName.Location = new Point(85, 51);
			this.txt_UserName.Name = "txt_UserName";
			this.txt_UserName.Size = new Size(154, 21);
			this.txt_UserName.TabIndex = 4;
			this.lbl_UserName.AutoSize = true;
			this.lbl_UserName.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbl_UserName.Location = new Point(15, 54);
			this.lbl_UserName.Name = "lbl_UserName";
			this.lbl_UserName.Size = new Size(58, 15);
			this.lbl_UserName.TabIndex = 3;
			this.lbl_UserName.Text = "UserName";
			this.txt_remoteIP.Location = new Point(85, 25);
			this.txt_remoteIP.Name = "txt_remoteIP";
			this.txt_remoteIP.Size = new Size(154, 21);
			this.txt_remoteIP.TabIndex = 2;
			this.txt_remoteIP.TextChanged += new EventHandler(this.txt_remoteIP_TextChanged);
			this.txt_remoteIP.Leave += new EventHandler(this.txt_remoteIP_Leave);
			this.lbl_IP.AutoSize = true;
			this.lbl_IP.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbl_IP.Location = new Point(15, 28);
			this.lbl_IP.Name = "lbl_IP";
			this.lbl_IP.Size = new Size(58, 15);
			this.lbl_IP.TabIndex = 1;
			this.lbl_IP.Text = "Remote IP";
			this.btn_Cancel.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btn_Cancel.Location = new Point(198, 62);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new Size(61, 23);
			this.btn_Cancel.TabIndex = 9;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
			this.btn_Connect.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btn_Connect.Location = new Point(129, 62);
			this.btn_Connect.Name = "btn_Connect";
			this.btn_Connect.Size = new Size(63, 23);
			this.btn_Connect.TabIndex = 0;
			this.btn_Connect.Text = "Connect";
			this.btn_Connect.UseVisualStyleBackColor = true;
			this.btn_Connect.Click += new EventHandler(this.btn_Connect_Click);
			this.grpBox_RecentMachines.Controls.Add(this.btn_NewConnection);
			this.grpBox_RecentMachines.Controls.Add(this.btn_Cancel);
			this.grpBox_RecentMachines.Controls.Add(this.cmboBox_SelectMachine);
			this.grpBox_RecentMachines.Controls.Add(this.lbl_SelectMachine);
			this.grpBox_RecentMachines.Controls.Add(this.btn_Connect);
			this.grpBox_RecentMachines.Location = new Point(3, 12);
			this.grpBox_RecentMachines.Name = "grpBox_RecentMachines";
			this.grpBox_RecentMachines.Size = new Size(329, 92);
			this.grpBox_RecentMachines.TabIndex = 2;
			this.grpBox_RecentMachines.TabStop = false;
			this.grpBox_RecentMachines.Text = "Recent Machines";
			this.btn_NewConnection.Font = new Font("Times New Roman", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btn_NewConnection.Location = new Point(278, 26);
			this.btn_NewConnection.Name = "btn_NewConnection";
			this.btn_NewConnection.Size = new Size(43, 29);
			this.btn_NewConnection.TabIndex = 13;
			this.btn_NewConnection.Text = "+";
			this.btn_NewConnection.UseVisualStyleBackColor = true;
			this.btn_NewConnection.Click += new EventHandler(this.btn_Expand);
			this.cmboBox_SelectMachine.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmboBox_SelectMachine.FormattingEnabled = true;
			this.cmboBox_SelectMachine.Location = new Point(94, 26);
			this.cmboBox_SelectMachine.Name = "cmboBox_SelectMachine";
			this.cmboBox_SelectMachine.Size = new Size(165, 21);
			this.cmboBox_SelectMachine.TabIndex = 3;
			this.cmboBox_SelectMachine.SelectedIndexChanged += new EventHandler(this.cmboBox_SelectMachine_SelectedIndexChanged);
			this.lbl_SelectMachine.AutoSize = true;
			this.lbl_SelectMachine.Location = new Point(7, 29);
			this.lbl_SelectMachine.Name = "lbl_SelectMachine";
			this.lbl_SelectMachine.Size = new Size(81, 13);
			this.lbl_SelectMachine.TabIndex = 0;
			this.lbl_SelectMachine.Text = "Select Machine";
			this.grpBox_Manage.Controls.Add(this.btn_refresh);
			this.grpBox_Manage.Controls.Add(this.btn_Minus);
			this.grpBox_Manage.Controls.Add(this.btn_Delete);
			this.grpBox_Manage.Controls.Add(this.btn_Edit);
			this.grpBox_Manage.Controls.Add(this.btn_add);
			this.grpBox_Manage.Location = new Point(15, 269);
			this.grpBox_Manage.Name = "grpBox_Manage";
			this.grpBox_Manage.Size = new Size(323, 49);
			this.grpBox_Manage.TabIndex = 4;
			this.grpBox_Manage.TabStop = false;
			this.btn_refresh.Location = new Point(205, 17);
			this.btn_refresh.Name = "btn_refresh";
			this.btn_refresh.Size = new Size(63, 23);
			this.btn_refresh.TabIndex = 15;
			this.btn_refresh.Text = "Refresh";
			this.btn_refresh.UseVisualStyleBackColor = true;
			this.btn_refresh.Click += new EventHandler(this.btn_refresh_Click);
			this.btn_Minus.Font = new Font("Times New Roman", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btn_Minus.Location = new Point(274, 11);
			this.btn_Minus.Name = "btn_Minus";
			this.btn_Minus.Size = new Size(43, 29);
			this.btn_Minus.TabIndex = 14;
			this.btn_Minus.Text = "-";
			this.btn_Minus.UseVisualStyleBackColor = true;
			this.btn_Minus.Click += new EventHandler(this.btn_Minus_Click);
			this.btn_Delete.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btn_Delete.Location = new Point(136, 17);
			this.btn_Delete.Name = "btn_Delete";
			this.btn_Delete.Size = new Size(63, 23);
			this.btn_Delete.TabIndex = 12;
			this.btn_Delete.Text = "Delete";
			this.btn_Delete.UseVisualStyleBackColor = true;
			this.btn_Delete.Click += new EventHandler(this.btn_Delete_Click);
			this.btn_Edit.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btn_Edit.Location = new Point(74, 17);
			this.btn_Edit.Name = "btn_Edit";
			this.btn_Edit.Size = new Size(56, 23);
			this.btn_Edit.TabIndex = 11;
			this.btn_Edit.Text = "Edit";
			this.btn_Edit.UseVisualStyleBackColor = true;
			this.btn_Edit.Click += new EventHandler(this.btn_Edit_Click);
			this.btn_add.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btn_add.Location = new Point(13, 17);
			this.btn_add.Name = "btn_add";
			this.btn_add.Size = new Size(55, 23);
			this.btn_add.TabIndex = 10;
			this.btn_add.Text = "Add";
			this.btn_add.UseVisualStyleBackColor = true;
			this.btn_add.Click += new EventHandler(this.btn_add_Click);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.ButtonHighlight;
			base.ClientSize = new Size(344, 328);
			base.Controls.Add(this.grpBox_Manage);
			base.Controls.Add(this.grpBox_RecentMachines);
			base.Controls.Add(this.grpbox_Connect);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "RemoteMachineConnectionForm";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "SSH - Remote Machine Connection";
			base.Load += new EventHandler(this.RemoteMachineConnectionForm_Load);
			this.grpbox_Connect.ResumeLayout(false);
			this.grpbox_Connect.PerformLayout();
			this.grpBox_RecentMachines.ResumeLayout(false);
			this.grpBox_RecentMachines.PerformLayout();
			this.grpBox_Manage.ResumeLayout(false);
			base.ResumeLayout(false);
		}
		/// <summary>
		/// Collapses the form, reloads the stored list and fills the combo box.
		/// </summary>
		private void RemoteMachineConnectionForm_Load(object sender, EventArgs e)
		{
			this.grpBox_RecentMachines.Enabled = true;
			this.Width = 341;
			this.Height = 149;
			// deserialize returns a serializer that replaces the field; the other handlers index
			// into this instance's list.
			this.serializer = this.serializer.deserialize();
			int count = this.serializer.m_RemoteMachineConnectivityList.Count;
			this.cmboBox_SelectMachine.Items.Clear();
			int num = 0;
			// The count check keeps the do-while from running on an empty list.
			if (0 < count)
			{
				do
				{
					this.cmboBox_SelectMachine.Items.Add(this.serializer.m_RemoteMachineConnectivityList[num].m_strRemoteMachine);
					num++;
				}
				while (num < count);
			}
		}
		private void btn_Cancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}
		/// <summary>
		/// Expands the form but leaves the credential fields disabled until Add or Edit unlocks
		/// them.
		/// </summary>
		private void btn_Expand(object sender, EventArgs e)
		{
			this.txt_remoteIP.Enabled = false;
			this.txt_UserName.Enabled = false;
			this.txt_Password.Enabled = false;
			this.btn_NewConnection.Enabled = false;
			this.btn_refresh.Enabled = false;
			this.Width = 341;
			this.Height = 357;
		}
		private void btn_Minus_Click(object sender, EventArgs e)
		{
			this.Width = 341;
			this.Height = 149;
			this.btn_NewConnection.Enabled = true;
		}
		/// <summary>
		/// The button's text is its mode: "Add" clears and unlocks the fields and locks the other
		/// buttons, and "Save" validates and stores them.
		/// </summary>
		private void btn_add_Click(object sender, EventArgs e)
		{
			if (this.btn_add.Text == "Add")
			{
				this.btn_add.Text = "Save";
				this.btn_refresh.Enabled = true;
				this.btn_Minus.Enabled = false;
				this.btn_Edit.Enabled = false;
				this.btn_Delete.Enabled = false;
				this.txt_remoteIP.Text = "";
				this.txt_UserName.Text = "";
				this.txt_Password.Text = "";
				this.txt_remoteIP.Enabled = true;
				this.txt_UserName.Enabled = true;
				this.txt_Password.Enabled = true;
			}
			else if (this.btn_add.Text == "Save")
			{
				// All four fields must be non-blank after trimming. The password is checked
				// trimmed but stored as typed, so "  " is rejected while " pw " keeps its spaces.
				if (this.txt_remoteIP.Text.Trim() != "" && this.txt_UserName.Text.Trim() != "" && this.txt_Password.Text.Trim() != "" && this.txt_port.Text.Trim() != "")
				{
					this.Connectivity.m_strRemoteMachine = this.txt_remoteIP.Text.Trim();
					this.Connectivity.m_strUsername = this.txt_UserName.Text.Trim();
					this.Connectivity.m_strPassword = this.txt_Password.Text;
					this.Connectivity.m_iPort = Convert.ToInt32(this.txt_port.Text.Trim());
					this.serializer.AddDetails(this.Connectivity);
					// If serialize returns false, the button stays in Save mode and the combo box
					// is not refilled.
					if (this.serializer.serialize())
					{
						MessageBox.Show("Added Successfully");
						this.btn_add.Text = "Add";
						this.btn_refresh.Enabled = false;
						this.btn_Minus.Enabled = true;
						this.btn_Edit.Enabled = true;
						this.btn_Delete.Enabled = true;
						this.Width = 341;
						this.Height = 149;
						this.serializer = this.serializer.deserialize();
						int count = this.serializer.m_RemoteMachineConnectivityList.Count;
						this.cmboBox_SelectMachine.Items.Clear();
						int num = 0;
						if (num < count)
						{
							do
							{
								this.cmboBox_SelectMachine.Items.Add(this.serializer.m_RemoteMachineConnectivityList[num].m_strRemoteMachine);
								num++;
							}
							while (num < count);
						}
					}
				}
				else
				{
					MessageBox.Show("Enter Missing Fields");
				}
			}
		}
		private void txt_remoteIP_TextChanged(object sender, EventArgs e)
		{
		}
		private void txt_remoteIP_Leave(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Reloads the list and copies the entry whose name matches the selection into the fields.
		/// The loop does not stop at a match, so with two entries named "host" at indexes 1 and 3,
		/// m_iUpdateId ends as 3.
		/// </summary>
		private void cmboBox_SelectMachine_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.serializer = this.serializer.deserialize();
			int count = this.serializer.m_RemoteMachineConnectivityList.Count;
			int num = 0;
			if (0 < count)
			{
				do
				{
					if (this.serializer.m_RemoteMachineConnectivityList[num].m_strRemoteMachine == this.cmboBox_SelectMachine.SelectedItem.ToString())
					{
						this.txt_remoteIP.Text = this.serializer.m_RemoteMachineConnectivityList[num].m_strRemoteMachine;
						this.txt_UserName.Text = this.serializer.m_RemoteMachineConnectivityList[num].m_strUsername;
						this.txt_Password.Text = this.serializer.m_RemoteMachineConnectivityList[num].m_strPassword;
						this.txt_port.Text = Convert.ToString(this.serializer.m_RemoteMachineConnectivityList[num].m_iPort);
						this.m_iUpdateId = num;
						this.txt_remoteIP.Enabled = false;
						this.txt_UserName.Enabled = false;
						this.txt_Password.Enabled = false;
						this.txt_port.Enabled = false;
					}
					num++;
				}
				while (num < count);
			}
		}
		/// <summary>
		/// Needs a selected machine. The first click switches to Save mode and unlocks the fields;
		/// the second writes them into the entry at m_iUpdateId.
		/// </summary>
		private void btn_Edit_Click(object sender, EventArgs e)
		{
			if (this.cmboBox_SelectMachine.Text != "")
			{
				if (this.btn_Edit.Text == "Edit")
				{
					this.btn_Edit.Text = "Save";
					this.btn_refresh.Enabled = true;
					this.btn_Minus.Enabled = false;
					this.btn_Delete.Enabled = false;
					this.btn_add.Enabled = false;
					this.txt_remoteIP.Enabled = true;
					this.txt_UserName.Enabled = true;
					this.txt_Password.Enabled = true;
					return;
				}
				// If any field is blank, nothing is written and the button stays in Save mode
				// without a message.
				if (this.txt_remoteIP.Text.Trim() != "" && this.txt_UserName.Text.Trim() != "" && this.txt_Password.Text.Trim() != "" && this.txt_port.Text.Trim() != "")
				{
					this.serializer.m_RemoteMachineConnectivityList[this.m_iUpdateId].m_strRemoteMachine = this.txt_remoteIP.Text.Trim();
					this.serializer.m_RemoteMachineConnectivityList[this.m_iUpdateId].m_strUsername = this.txt_UserName.Text.Trim();
					this.serializer.m_RemoteMachineConnectivityList[this.m_iUpdateId].m_strPassword = this.txt_Password.Text;
					this.serializer.m_RemoteMachineConnectivityList[this.m_iUpdateId].m_iPort = Convert.ToInt32(this.txt_port.Text.Trim());
					if (this.serializer.serialize())
					{
						MessageBox.Show("Updated Successfully");
						this.btn_Edit.Enabled = true;
						this.btn_Delete.Enabled = true;
						this.btn_refresh.Enabled = false;
						this.Width = 341;
						this.Height = 149;
						this.txt_remoteIP.Text = "";
						this.txt_UserName.Text = "";
						this.txt_Password.Text = "";
						this.txt_remoteIP.Enabled = false;
						this.txt_UserName.Enabled = false;
						this.txt_Password.Enabled = false;
						this.serializer = this.serializer.deserialize();
						int count = this.serializer.m_RemoteMachineConnectivityList.Count;
						this.cmboBox_SelectMachine.Items.Clear();
						// The combo was just cleared, so no entry is selected any more.
						this.m_iUpdateId = -1;
						int num = 0;
						if (num < count)
						{
							do
							{
								this.cmboBox_SelectMachine.Items.Add(this.serializer.m_RemoteMachineConnectivityList[num].m_strRemoteMachine);
								num++;
							}
							while (num < count);
						}
					}
					// These run whether or not serialize succeeded, so the button always returns
					// to Edit mode.
					this.btn_Edit.Text = "Edit";
					this.btn_Delete.Enabled = true;
					this.btn_add.Enabled = true;
					this.btn_Minus.Enabled = true;
					return;
				}
			}
			else
			{
				MessageBox.Show("please select any Remote Machine");
			}
		}
		/// <summary>
		/// Removes the entry at m_iUpdateId, saves, and refills the combo box from the in-memory
		/// list without deserializing. The refill does not depend on serialize's result.
		/// </summary>
		private void btn_Delete_Click(object sender, EventArgs e)
		{
			if (this.cmboBox_SelectMachine.Text != "")
			{
				// With no recorded selection, Delete does nothing and shows no message.
				if (this.m_iUpdateId != -1)
				{
					this.serializer.m_RemoteMachineConnectivityList.RemoveAt(this.m_iUpdateId);
					this.serializer.serialize();
					this.m_iUpdateId = -1;
					MessageBox.Show("Successfully Deleted");
					int count = this.serializer.m_RemoteMachineConnectivityList.Count;
					this.txt_remoteIP.Text = "";
					this.txt_UserName.Text = "";
					this.txt_Password.Text = "";
					this.Width = 341;
					this.Height = 149;
					this.cmboBox_SelectMachine.Items.Clear();
					int num = 0;
					if (0 < count)
					{
						do
						{
							this.cmboBox_SelectMachine.Items.Add(this.serializer.m_RemoteMachineConnectivityList[num].m_strRemoteMachine);
							num++;
						}
						while (num < count);
						return;
					}
				}
			}
			else
			{
				MessageBox.Show("please select any Remote Machine");
			}
		}
		/// <summary>
		/// Without a selection, the form closes and GlobalSection.m_ConnectionId keeps its previous
		/// value.
		/// </summary>
		private void btn_Connect_Click(object sender, EventArgs e)
		{
			if (this.m_iUpdateId != -1)
			{
				GlobalSection.m_ConnectionId = this.m_iUpdateId;
			}
			base.Close();
		}
		/// <summary>
		/// Leaves a pending Add or Edit: restores both button texts and the button states, then
		/// clears and locks the fields. The stored list and m_iUpdateId are untouched.
		/// </summary>
		private void btn_refresh_Click(object sender, EventArgs e)
		{
			this.btn_add.Text = "Add";
			this.btn_Edit.Text = "Edit";
			this.btn_Minus.Enabled = true;
			this.btn_add.Enabled = true;
			this.btn_Edit.Enabled = true;
			this.btn_Delete.Enabled = true;
			this.btn_refresh.Enabled = false;
			this.txt_remoteIP.Enabled = false;
			this.txt_UserName.Enabled = false;
			this.txt_Password.Enabled = false;
			this.txt_remoteIP.Text = "";
			this.txt_UserName.Text = "";
			this.txt_Password.Text = "";
		}
	}
}

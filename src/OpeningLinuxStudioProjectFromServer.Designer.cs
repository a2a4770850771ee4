namespace LinuxStudio
{
    partial class OpeningLinuxStudioProjectFromServer
    {
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpeningLinuxStudioProjectFromServer));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstbox_Directory = new System.Windows.Forms.ListBox();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_Back = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_set = new System.Windows.Forms.Button();
            this.txt_DownloadDirectory = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lstbox_Directory);
            this.groupBox1.Controls.Add(this.btn_Cancel);
            this.groupBox1.Controls.Add(this.btn_ok);
            this.groupBox1.Controls.Add(this.btn_Back);
            this.groupBox1.Location = new System.Drawing.Point(1, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(315, 356);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // lstbox_Directory
            // 
            this.lstbox_Directory.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstbox_Directory.FormattingEnabled = true;
            this.lstbox_Directory.ItemHeight = 15;
            this.lstbox_Directory.Location = new System.Drawing.Point(12, 20);
            this.lstbox_Directory.Name = "lstbox_Directory";
            this.lstbox_Directory.Size = new System.Drawing.Size(292, 289);
            this.lstbox_Directory.TabIndex = 8;
            this.lstbox_Directory.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstbox_Directory_MouseDoubleClick);
            this.lstbox_Directory.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstbox_Directory_MouseClick);
            this.lstbox_Directory.SelectedIndexChanged += new System.EventHandler(this.lstbox_Directory_SelectedIndexChanged);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(229, 318);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 7;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(148, 318);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 6;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.Location = new System.Drawing.Point(11, 318);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(81, 23);
            this.btn_Back.TabIndex = 5;
            this.btn_Back.Text = "Back";
            this.btn_Back.UseVisualStyleBackColor = true;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_set);
            this.groupBox2.Controls.Add(this.txt_DownloadDirectory);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(1, 374);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(315, 48);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // btn_set
            // 
            this.btn_set.Location = new System.Drawing.Point(263, 17);
            this.btn_set.Name = "btn_set";
            this.btn_set.Size = new System.Drawing.Size(42, 23);
            this.btn_set.TabIndex = 2;
            this.btn_set.Text = "Set";
            this.btn_set.UseVisualStyleBackColor = true;
            this.btn_set.Click += new System.EventHandler(this.btn_set_Click);
            // 
            // txt_DownloadDirectory
            // 
            this.txt_DownloadDirectory.Location = new System.Drawing.Point(115, 19);
            this.txt_DownloadDirectory.Name = "txt_DownloadDirectory";
            this.txt_DownloadDirectory.Size = new System.Drawing.Size(142, 20);
            this.txt_DownloadDirectory.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Download Directory";
            // 
            // OpeningLinuxStudioProjectFromServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 429);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OpeningLinuxStudioProjectFromServer";
            this.Text = "Select Folder From Server";
            this.Load += new System.EventHandler(this.OpeningLinuxStudioProjectFromServer_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_Back;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btn_set;
        private System.Windows.Forms.TextBox txt_DownloadDirectory;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstbox_Directory;
    }
}

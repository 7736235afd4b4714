namespace PrinoVex.SkypeBackup
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabContacts = new System.Windows.Forms.TabPage();
            this.dgvContacts = new System.Windows.Forms.DataGridView();
            this.tabChats = new System.Windows.Forms.TabPage();
            this.dgvChats = new System.Windows.Forms.DataGridView();
            this.tabCalls = new System.Windows.Forms.TabPage();
            this.dgvCalls = new System.Windows.Forms.DataGridView();
            this.btnExport = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tabMain.SuspendLayout();
            this.tabContacts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContacts)).BeginInit();
            this.tabChats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChats)).BeginInit();
            this.tabCalls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalls)).BeginInit();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tabContacts);
            this.tabMain.Controls.Add(this.tabChats);
            this.tabMain.Controls.Add(this.tabCalls);
            this.tabMain.Location = new System.Drawing.Point(12, 12);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(760, 400);
            this.tabMain.TabIndex = 0;
            // 
            // tabContacts
            // 
            this.tabContacts.Controls.Add(this.dgvContacts);
            this.tabContacts.Name = "tabContacts";
            this.tabContacts.TabIndex = 0;
            this.tabContacts.Text = "Contacts";
            // 
            // dgvContacts
            // 
            this.dgvContacts.AllowUserToAddRows = false;
            this.dgvContacts.AllowUserToDeleteRows = false;
            this.dgvContacts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvContacts.Name = "dgvContacts";
            this.dgvContacts.ReadOnly = true;
            this.dgvContacts.TabIndex = 0;
            // 
            // tabChats
            // 
            this.tabChats.Controls.Add(this.dgvChats);
            this.tabChats.Name = "tabChats";
            this.tabChats.TabIndex = 1;
            this.tabChats.Text = "Chats";
            // 
            // dgvChats
            // 
            this.dgvChats.AllowUserToAddRows = false;
            this.dgvChats.AllowUserToDeleteRows = false;
            this.dgvChats.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvChats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvChats.Name = "dgvChats";
            this.dgvChats.ReadOnly = true;
            this.dgvChats.TabIndex = 0;
            // 
            // tabCalls
            // 
            this.tabCalls.Controls.Add(this.dgvCalls);
            this.tabCalls.Name = "tabCalls";
            this.tabCalls.TabIndex = 2;
            this.tabCalls.Text = "Calls";
            // 
            // dgvCalls
            // 
            this.dgvCalls.AllowUserToAddRows = false;
            this.dgvCalls.AllowUserToDeleteRows = false;
            this.dgvCalls.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCalls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCalls.Name = "dgvCalls";
            this.dgvCalls.ReadOnly = true;
            this.dgvCalls.TabIndex = 0;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(672, 422);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(100, 27);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 429);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TabIndex = 2;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.lblStatus);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.tabMain.ResumeLayout(false);
            this.tabContacts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvContacts)).EndInit();
            this.tabChats.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvChats)).EndInit();
            this.tabCalls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalls)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabContacts;
        private System.Windows.Forms.DataGridView dgvContacts;
        private System.Windows.Forms.TabPage tabChats;
        private System.Windows.Forms.DataGridView dgvChats;
        private System.Windows.Forms.TabPage tabCalls;
        private System.Windows.Forms.DataGridView dgvCalls;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Label lblStatus;
    }
}

namespace VSControl.Gui
{
    partial class LoggControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.grpLogFiles = new System.Windows.Forms.GroupBox();
            this.btnLogTransfer = new System.Windows.Forms.Button();
            this.btnLogOpenTransfered = new System.Windows.Forms.Button();
            this.lbLoggFiles = new System.Windows.Forms.ListBox();
            this.lblLogFreeSpace = new System.Windows.Forms.Label();
            this.btnLogReview = new System.Windows.Forms.Button();
            this.opndlgLogFiles = new System.Windows.Forms.OpenFileDialog();
            this.grpLogFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpLogFiles
            // 
            this.grpLogFiles.Controls.Add(this.btnLogTransfer);
            this.grpLogFiles.Controls.Add(this.btnLogOpenTransfered);
            this.grpLogFiles.Controls.Add(this.lbLoggFiles);
            this.grpLogFiles.Controls.Add(this.lblLogFreeSpace);
            this.grpLogFiles.Controls.Add(this.btnLogReview);
            this.grpLogFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpLogFiles.Location = new System.Drawing.Point(3, 3);
            this.grpLogFiles.Name = "grpLogFiles";
            this.grpLogFiles.Size = new System.Drawing.Size(198, 226);
            this.grpLogFiles.TabIndex = 1;
            this.grpLogFiles.TabStop = false;
            this.grpLogFiles.Text = "Logs:";
            // 
            // btnLogTransfer
            // 
            this.btnLogTransfer.Enabled = false;
            this.btnLogTransfer.Location = new System.Drawing.Point(88, 145);
            this.btnLogTransfer.Name = "btnLogTransfer";
            this.btnLogTransfer.Size = new System.Drawing.Size(100, 23);
            this.btnLogTransfer.TabIndex = 5;
            this.btnLogTransfer.Text = "Transfer Logs..";
            this.btnLogTransfer.UseVisualStyleBackColor = true;
            this.btnLogTransfer.Click += new System.EventHandler(this.btnLogTransfer_Click);
            // 
            // btnLogOpenTransfered
            // 
            this.btnLogOpenTransfered.Location = new System.Drawing.Point(9, 174);
            this.btnLogOpenTransfered.Name = "btnLogOpenTransfered";
            this.btnLogOpenTransfered.Size = new System.Drawing.Size(179, 23);
            this.btnLogOpenTransfered.TabIndex = 4;
            this.btnLogOpenTransfered.Text = "Open Transferred Logs";
            this.btnLogOpenTransfered.UseVisualStyleBackColor = true;
            this.btnLogOpenTransfered.Click += new System.EventHandler(this.btnLogOpenTransfered_Click);
            // 
            // lbLoggFiles
            // 
            this.lbLoggFiles.FormattingEnabled = true;
            this.lbLoggFiles.Location = new System.Drawing.Point(9, 18);
            this.lbLoggFiles.Name = "lbLoggFiles";
            this.lbLoggFiles.Size = new System.Drawing.Size(179, 121);
            this.lbLoggFiles.TabIndex = 0;
            // 
            // lblLogFreeSpace
            // 
            this.lblLogFreeSpace.Location = new System.Drawing.Point(6, 200);
            this.lblLogFreeSpace.Name = "lblLogFreeSpace";
            this.lblLogFreeSpace.Size = new System.Drawing.Size(182, 23);
            this.lblLogFreeSpace.TabIndex = 3;
            this.lblLogFreeSpace.Text = "Log free space unknown";
            this.lblLogFreeSpace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnLogReview
            // 
            this.btnLogReview.Enabled = false;
            this.btnLogReview.Location = new System.Drawing.Point(9, 145);
            this.btnLogReview.Name = "btnLogReview";
            this.btnLogReview.Size = new System.Drawing.Size(73, 23);
            this.btnLogReview.TabIndex = 2;
            this.btnLogReview.Text = "View Log";
            this.btnLogReview.UseVisualStyleBackColor = true;
            this.btnLogReview.Click += new System.EventHandler(this.btnLogReview_Click);
            // 
            // opndlgLogFiles
            // 
            this.opndlgLogFiles.Filter = "Log Files (*rtf)|*.rtf";
            // 
            // LoggControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpLogFiles);
            this.Name = "LoggControl";
            this.Size = new System.Drawing.Size(205, 235);
            this.grpLogFiles.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpLogFiles;
        private System.Windows.Forms.Button btnLogOpenTransfered;
        private System.Windows.Forms.Label lblLogFreeSpace;
        private System.Windows.Forms.Button btnLogReview;
        private System.Windows.Forms.ListBox lbLoggFiles;
        private System.Windows.Forms.Button btnLogTransfer;
        private System.Windows.Forms.OpenFileDialog opndlgLogFiles;
    }
}

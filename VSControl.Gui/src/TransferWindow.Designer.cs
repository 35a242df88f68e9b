namespace VSControl.Gui
{
    partial class TransferWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferWindow));
            this.btnTransfer = new System.Windows.Forms.Button();
            this.lbLogs = new System.Windows.Forms.ListBox();
            this.lblDestination = new System.Windows.Forms.Label();
            this.tbDestination = new System.Windows.Forms.TextBox();
            this.tbPrefix = new System.Windows.Forms.TextBox();
            this.lblPrefix = new System.Windows.Forms.Label();
            this.btnChangeDir = new System.Windows.Forms.Button();
            this.rbDelAll = new System.Windows.Forms.RadioButton();
            this.rbDelTrans = new System.Windows.Forms.RadioButton();
            this.rbKeep = new System.Windows.Forms.RadioButton();
            this.flddlgDest = new System.Windows.Forms.FolderBrowserDialog();
            this.lblSource = new System.Windows.Forms.Label();
            this.lblTransLogs = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnTransfer
            // 
            this.btnTransfer.Location = new System.Drawing.Point(350, 228);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new System.Drawing.Size(75, 23);
            this.btnTransfer.TabIndex = 0;
            this.btnTransfer.Text = "Transfer";
            this.btnTransfer.UseVisualStyleBackColor = true;
            this.btnTransfer.Click += new System.EventHandler(this.btnLogTransfer_Click);
            // 
            // lbLogs
            // 
            this.lbLogs.FormattingEnabled = true;
            this.lbLogs.Location = new System.Drawing.Point(12, 53);
            this.lbLogs.Name = "lbLogs";
            this.lbLogs.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbLogs.Size = new System.Drawing.Size(126, 147);
            this.lbLogs.TabIndex = 2;
            // 
            // lblDestination
            // 
            this.lblDestination.AutoSize = true;
            this.lblDestination.Location = new System.Drawing.Point(9, 212);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Size = new System.Drawing.Size(60, 13);
            this.lblDestination.TabIndex = 3;
            this.lblDestination.Text = "Destination";
            // 
            // tbDestination
            // 
            this.tbDestination.Location = new System.Drawing.Point(12, 228);
            this.tbDestination.Name = "tbDestination";
            this.tbDestination.Size = new System.Drawing.Size(290, 20);
            this.tbDestination.TabIndex = 4;
            // 
            // tbPrefix
            // 
            this.tbPrefix.Location = new System.Drawing.Point(325, 180);
            this.tbPrefix.Name = "tbPrefix";
            this.tbPrefix.Size = new System.Drawing.Size(100, 20);
            this.tbPrefix.TabIndex = 6;
            // 
            // lblPrefix
            // 
            this.lblPrefix.AutoSize = true;
            this.lblPrefix.Location = new System.Drawing.Point(232, 187);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(33, 13);
            this.lblPrefix.TabIndex = 5;
            this.lblPrefix.Text = "Prefix";
            // 
            // btnChangeDir
            // 
            this.btnChangeDir.Location = new System.Drawing.Point(308, 228);
            this.btnChangeDir.Name = "btnChangeDir";
            this.btnChangeDir.Size = new System.Drawing.Size(40, 23);
            this.btnChangeDir.TabIndex = 7;
            this.btnChangeDir.Text = "...";
            this.btnChangeDir.UseVisualStyleBackColor = true;
            this.btnChangeDir.Click += new System.EventHandler(this.btnChangeDir_Click);
            // 
            // rbDelAll
            // 
            this.rbDelAll.AutoSize = true;
            this.rbDelAll.Checked = true;
            this.rbDelAll.Location = new System.Drawing.Point(235, 139);
            this.rbDelAll.Name = "rbDelAll";
            this.rbDelAll.Size = new System.Drawing.Size(92, 17);
            this.rbDelAll.TabIndex = 2;
            this.rbDelAll.TabStop = true;
            this.rbDelAll.Text = "Delete All logs";
            this.rbDelAll.UseVisualStyleBackColor = true;
            // 
            // rbDelTrans
            // 
            this.rbDelTrans.AutoSize = true;
            this.rbDelTrans.Location = new System.Drawing.Point(235, 116);
            this.rbDelTrans.Name = "rbDelTrans";
            this.rbDelTrans.Size = new System.Drawing.Size(136, 17);
            this.rbDelTrans.TabIndex = 1;
            this.rbDelTrans.Text = "Delete Transfered Logs";
            this.rbDelTrans.UseVisualStyleBackColor = true;
            // 
            // rbKeep
            // 
            this.rbKeep.AutoSize = true;
            this.rbKeep.Location = new System.Drawing.Point(235, 93);
            this.rbKeep.Name = "rbKeep";
            this.rbKeep.Size = new System.Drawing.Size(76, 17);
            this.rbKeep.TabIndex = 0;
            this.rbKeep.Text = "Keep Logs";
            this.rbKeep.UseVisualStyleBackColor = true;
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(9, 9);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(55, 13);
            this.lblSource.TabIndex = 7;
            this.lblSource.Text = "SOURCE:";
            // 
            // lblTransLogs
            // 
            this.lblTransLogs.AutoSize = true;
            this.lblTransLogs.Location = new System.Drawing.Point(9, 36);
            this.lblTransLogs.Name = "lblTransLogs";
            this.lblTransLogs.Size = new System.Drawing.Size(0, 13);
            this.lblTransLogs.TabIndex = 8;
            // 
            // TransferWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(440, 264);
            this.Controls.Add(this.lblTransLogs);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.lbLogs);
            this.Controls.Add(this.rbDelAll);
            this.Controls.Add(this.btnChangeDir);
            this.Controls.Add(this.rbDelTrans);
            this.Controls.Add(this.tbDestination);
            this.Controls.Add(this.rbKeep);
            this.Controls.Add(this.tbPrefix);
            this.Controls.Add(this.lblPrefix);
            this.Controls.Add(this.lblDestination);
            this.Controls.Add(this.btnTransfer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "TransferWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Transfer Logs";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnTransfer;
        private System.Windows.Forms.ListBox lbLogs;
        private System.Windows.Forms.Label lblDestination;
        private System.Windows.Forms.TextBox tbDestination;
        private System.Windows.Forms.TextBox tbPrefix;
        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.Button btnChangeDir;
        private System.Windows.Forms.RadioButton rbDelAll;
        private System.Windows.Forms.RadioButton rbDelTrans;
        private System.Windows.Forms.RadioButton rbKeep;
        private System.Windows.Forms.FolderBrowserDialog flddlgDest;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Label lblTransLogs;
    }
}

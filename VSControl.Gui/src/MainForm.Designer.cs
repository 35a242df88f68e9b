namespace VSControl.Gui
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.lblCUConnected = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.tmrUsbPoller = new System.Windows.Forms.Timer(this.components);
            this.ctlScenarios = new ScenariosControl();
            this.ctlLogg = new LoggControl();
            this.SuspendLayout();
            // 
            // lblCUConnected
            // 
            this.lblCUConnected.AutoSize = true;
            this.lblCUConnected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblCUConnected.Location = new System.Drawing.Point(13, 13);
            this.lblCUConnected.Name = "lblCUConnected";
            this.lblCUConnected.Size = new System.Drawing.Size(160, 13);
            this.lblCUConnected.TabIndex = 0;
            this.lblCUConnected.Text = "Control Unit not connected";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(430, 227);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(80, 23);
            this.btnHelp.TabIndex = 5;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(430, 256);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(80, 23);
            this.btnQuit.TabIndex = 7;
            this.btnQuit.Text = "Exit";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // tmrUsbPoller
            // 
            this.tmrUsbPoller.Interval = 3000;
            this.tmrUsbPoller.Tick += new System.EventHandler(this.tmrUsbPoller_Tick);
            // 
            // ctlScenarios
            // 
            this.ctlScenarios.Location = new System.Drawing.Point(8, 51);
            this.ctlScenarios.Name = "ctlScenarios";
            this.ctlScenarios.Size = new System.Drawing.Size(205, 237);
            this.ctlScenarios.TabIndex = 3;
            // 
            // ctlLogg
            // 
            this.ctlLogg.Location = new System.Drawing.Point(219, 51);
            this.ctlLogg.Name = "ctlLogg";
            this.ctlLogg.Size = new System.Drawing.Size(205, 237);
            this.ctlLogg.TabIndex = 2;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(520, 291);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.ctlScenarios);
            this.Controls.Add(this.ctlLogg);
            this.Controls.Add(this.lblCUConnected);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "SimNewB Log and Scenario Control";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblCUConnected;
        private LoggControl ctlLogg;
        private ScenariosControl ctlScenarios;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.Timer tmrUsbPoller;
    }
}

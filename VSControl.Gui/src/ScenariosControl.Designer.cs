namespace VSControl.Gui
{
    partial class ScenariosControl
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
            this.grpScenarios = new System.Windows.Forms.GroupBox();
            this.btnAddScenario = new System.Windows.Forms.Button();
            this.btnDelScenario = new System.Windows.Forms.Button();
            this.lbScenarios = new System.Windows.Forms.ListBox();
            this.grpScenarios.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpScenarios
            // 
            this.grpScenarios.Controls.Add(this.btnAddScenario);
            this.grpScenarios.Controls.Add(this.btnDelScenario);
            this.grpScenarios.Controls.Add(this.lbScenarios);
            this.grpScenarios.Location = new System.Drawing.Point(3, 3);
            this.grpScenarios.Name = "grpScenarios";
            this.grpScenarios.Size = new System.Drawing.Size(198, 226);
            this.grpScenarios.TabIndex = 1;
            this.grpScenarios.TabStop = false;
            this.grpScenarios.Text = "Scenarios:";
            // 
            // btnAddScenario
            // 
            this.btnAddScenario.Enabled = false;
            this.btnAddScenario.Location = new System.Drawing.Point(102, 197);
            this.btnAddScenario.Name = "btnAddScenario";
            this.btnAddScenario.Size = new System.Drawing.Size(86, 23);
            this.btnAddScenario.TabIndex = 2;
            this.btnAddScenario.Text = "Add";
            this.btnAddScenario.UseVisualStyleBackColor = true;
            this.btnAddScenario.Click += new System.EventHandler(this.btnAddScenario_Click);
            // 
            // btnDelScenario
            // 
            this.btnDelScenario.Enabled = false;
            this.btnDelScenario.Location = new System.Drawing.Point(6, 197);
            this.btnDelScenario.Name = "btnDelScenario";
            this.btnDelScenario.Size = new System.Drawing.Size(87, 23);
            this.btnDelScenario.TabIndex = 1;
            this.btnDelScenario.Text = "Remove";
            this.btnDelScenario.UseVisualStyleBackColor = true;
            this.btnDelScenario.Click += new System.EventHandler(this.btnDelScenario_Click);
            // 
            // lbScenarios
            // 
            this.lbScenarios.FormattingEnabled = true;
            this.lbScenarios.Location = new System.Drawing.Point(9, 18);
            this.lbScenarios.Name = "lbScenarios";
            this.lbScenarios.Size = new System.Drawing.Size(179, 173);
            this.lbScenarios.TabIndex = 0;
            // 
            // ScenariosControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpScenarios);
            this.Name = "ScenariosControl";
            this.Size = new System.Drawing.Size(205, 235);
            this.grpScenarios.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpScenarios;
        private System.Windows.Forms.Button btnAddScenario;
        private System.Windows.Forms.Button btnDelScenario;
        private System.Windows.Forms.ListBox lbScenarios;
    }
}

/*
 * A dialog that edits a pulse-strength scenario element through three radio buttons. The choice is
 * serialized as an attribute string "N;" and as code "PUS,N,2", where N is 0, 1 or 2 from
 * pulseStrengthEnum. UnPackAttributes checks the matching button from a saved attribute string.
 * setAttributes keeps the current attributes in theCancelAttributes so that onCancel can restore
 * them. When no button is checked, both serializations fall back to NORMAL.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using GraphicControls;

namespace SimMan 
{
	/// <summary>
	/// Dialog for setting the pulse strength.
	/// </summary>
	public class PulseStrengthAction : SimMan.ScenarioElement
	{        
        private System.Windows.Forms.RadioButton absentButton;
        private System.Windows.Forms.RadioButton weakButton;
        private System.Windows.Forms.RadioButton normalButton;
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The numeric values are what get written to attributes and code. NOCHANGE is never
        /// written; UnPackAttributes uses it only as the value for an unparsable token.
        /// </summary>
        private enum pulseStrengthEnum
        {
            ABSENT = 0,
            WEAK = 1,
            NORMAL = 2,
            NOCHANGE = 3
        }

        public PulseStrengthAction()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			RuntimeMode mode = RuntimeModeController.Instance.CurrentMode;
			// Runs after InitializeComponent because it needs the buttons to exist; it replaces
			// the designer texts with translated ones.
			InitializeCustomComponents(); // Localize the text
			AdjustLayout();
			
			// Set after AdjustLayout, so this size replaces whatever Size was set before it.
			this.Size = new Size(150,150);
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

		private void InitializeCustomComponents()
		{
            this.absentButton.Text = Params.resTranslate("Absent");
            this.weakButton.Text = Params.resTranslate("Weak");
            this.normalButton.Text = Params.resTranslate("Normal");
			
			this.Text = Params.resTranslate("titlePulseStrengthText");
			this.OKButton.Text = Params.resTranslate("labelOkText");
			this.theCancelButton.Text = Params.resTranslate("labelCancelText");
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PulseStrengthAction));
            this.absentButton = new System.Windows.Forms.RadioButton();
            this.weakButton = new System.Windows.Forms.RadioButton();
            this.normalButton = new System.Windows.Forms.RadioButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.absentButton);
            this.contentPanel.Controls.Add(this.weakButton);
            this.contentPanel.Controls.Add(this.normalButton);
            this.contentPanel.DockPadding.All = 8;
            this.contentPanel.Name = "contentPanel";
            // 
            // bottomPanel
            // 
            this.bottomPanel.DockPadding.Bottom = 8;
            this.bottomPanel.DockPadding.Left = 8;
            this.bottomPanel.DockPadding.Right = 8;
            this.bottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("bottomPanel.Location")));
            this.bottomPanel.Name = "bottomPanel";                        
            // 
            // OKButton
            // 
            this.OKButton.Location = ((System.Drawing.Point)(resources.GetObject("OKButton.Location")));
            this.OKButton.Name = "OKButton";
            this.OKButton.Text = resources.GetString("OKButton.Text");            
            // 
            // theCancelButton
            // 
            this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
            this.theCancelButton.Name = "theCancelButton";
            this.theCancelButton.Text = resources.GetString("theCancelButton.Text"); 
            // 
            // absentButton
            // 
            this.absentButton.AccessibleDescription = resources.GetString("absentButton.AccessibleDescription");
            this.absentButton.AccessibleName = resources.GetString("absentButton.AccessibleName");
            this.absentButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("absentButton.Anchor")));
            this.absentButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("absentButton.Appearance")));
            this.absentButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("absentButton.BackgroundImage")));
            this.absentButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("absentButton.CheckAlign")));
            this.absentButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("absentButton.Dock")));
            this.absentButton.Enabled = ((bool)(resources.GetObject("absentButton.Enabled")));
            this.absentButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("absentButton.FlatStyle")));
            this.absentButton.Font = ((System.Drawing.Font)(resources.GetObject("absentButton.Font")));
            this.absentButton.Image = ((System.Drawing.Image)(resources.GetObject("absentButton.Image")));
            this.absentButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("absentButton.ImageAlign")));
            this.absentButton.ImageIndex = ((int)(resources.GetObject("absentButton.ImageIndex")));
            this.absentButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("absentButton.ImeMode")));
            this.absentButton.Location = ((System.Drawing.Point)(resources.GetObject("absentButton.Location")));
            this.absentButton.Name = "absentButton";
            this.absentButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("absentButton.RightToLeft")));
            this.absentButton.Size = ((System.Drawing.Size)(resources.GetObject("absentButton.Size")));
            this.absentButton.TabIndex = ((int)(resources.GetObject("absentButton.TabIndex")));
            this.absentButton.Text = resources.GetString("absentButton.Text");
            this.absentButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("absentButton.TextAlign")));
            this.absentButton.Visible = ((bool)(resources.GetObject("absentButton.Visible")));
            // 
            // weakButton
            // 
            this.weakButton.AccessibleDescription = resources.GetString("weakButton.AccessibleDescription");
            this.weakButton.AccessibleName = resources.GetString("weakButton.AccessibleName");
            this.weakButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("weakButton.Anchor")));
            this.weakButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("weakButton.Appearance")));
            this.weakButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("weakButton.BackgroundImage")));
            this.weakButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("weakButton.CheckAlign")));
            this.weakButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("weakButton.Dock")));
            this.weakButton.Enabled = ((bool)(resources.GetObject("weakButton.Enabled")));
            this.weakButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("weakButton.FlatStyle")));
            this.weakButton.Font = ((System.Drawing.Font)(resources.GetObject("weakButton.Font")));
            this.weakButton.Image = ((System.Drawing.Image)(resources.GetObject("weakButton.Image")));
            this.weakButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("weakButton.ImageAlign")));
            this.weakButton.ImageIndex = ((int)(resources.GetObject("weakButton.ImageIndex")));
            this.weakButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("weakButton.ImeMode")));
            this.weakButton.Location = ((System.Drawing.Point)(resources.GetObject("weakButton.Location")));
            this.weakButton.Name = "weakButton";
            this.weakButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("weakButton.RightToLeft")));
            this.weakButton.Size = ((System.Drawing.Size)(resources.GetObject("weakButton.Size")));
            this.weakButton.TabIndex = ((int)(resources.GetObject("weakButton.TabIndex")));
            this.weakButton.Text = resources.GetString("weakButton.Text");
            this.weakButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("weakButton.TextAlign")));
            this.weakButton.Visible = ((bool)(resources.GetObject("weakButton.Visible")));
            // 
            // normalButton
            // 
            this.normalButton.AccessibleDescription = resources.GetString("normalButton.AccessibleDescription");
            this.normalButton.AccessibleName = resources.GetString("normalButton.AccessibleName");
            this.normalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("normalButton.Anchor")));
            this.normalButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("normalButton.Appearance")));
            this.normalButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("normalButton.BackgroundImage")));
            this.normalButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("normalButton.CheckAlign")));
            this.normalButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("normalButton.Dock")));
            this.normalButton.Enabled = ((bool)(resources.GetObject("normalButton.Enabled")));
            this.normalButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("normalButton.FlatStyle")));
            this.normalButton.Font = ((System.Drawing.Font)(resources.GetObject("normalButton.Font")));
            this.normalButton.Image = ((System.Drawing.Image)(resources.GetObject("normalButton.Image")));
            this.normalButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("normalButton.ImageAlign")));
            this.normalButton.ImageIndex = ((int)(resources.GetObject("normalButton.ImageIndex")));
            this.normalButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("normalButton.ImeMode")));
            this.normalButton.Location = ((System.Drawing.Point)(resources.GetObject("normalButton.Location")));
            this.normalButton.Name = "normalButton";
            this.normalButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("normalButton.RightToLeft")));
            this.normalButton.Size = ((System.Drawing.Size)(resources.GetObject("normalButton.Size")));
            this.normalButton.TabIndex = ((int)(resources.GetObject("normalButton.TabIndex")));
            this.normalButton.Text = resources.GetString("normalButton.Text");
            this.normalButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("normalButton.TextAlign")));
            this.normalButton.Visible = ((bool)(resources.GetObject("normalButton.Visible")));
            // 
            // PulseStrengthAction
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "PulseStrengthAction";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		public override bool isEventType()
		{
			return false;
		}
		public override void UnPackAttributes(string attributes)
		{
			// Only the first ';'-separated token is read. "1;" checks weak. "abc" fails to parse,
			// stays NOCHANGE and checks normal. An empty string yields no tokens and leaves the
			// buttons as they are.
			if(attributes == null) attributes = "";

			SupportClass.Tokenizer stok = new SupportClass.Tokenizer(attributes, ";");

			if(stok.Count == 0) return;

			string tmp = "";                        

			if (stok.HasMoreTokens())
			{   
                
                pulseStrengthEnum pSEnum = pulseStrengthEnum.NOCHANGE;
				tmp = stok.NextToken();
				try 
				{
					pSEnum = (pulseStrengthEnum)int.Parse(tmp);
				}
				catch (Exception e)
				{
					e.ToString();
				}
				// Numbers outside the enum still cast without error and land in default, which
				// checks normal.
				switch (pSEnum) 
				{
					case pulseStrengthEnum.ABSENT: 
						absentButton.Checked = true; 
						break;
					case pulseStrengthEnum.WEAK: 
						weakButton.Checked = true;
						break;
					case pulseStrengthEnum.NORMAL: 
						normalButton.Checked = true;
						break;
					default:
                        normalButton.Checked = true;
						break;
				}
			}
		}
		public override void setAttributes()
		{			
			// The snapshot is what onCancel hands back to UnPackAttributes.
			theCancelAttributes = getAttributes();
		}
		public override string getAttributes() 
		{
			string pulseStrength = string.Empty;

			// The result is always one of "0;", "1;" or "2;".
			if(absentButton.Checked) pulseStrength = (int)pulseStrengthEnum.ABSENT + ";";
			else if(weakButton.Checked) pulseStrength = (int)pulseStrengthEnum.WEAK + ";";
			else if(normalButton.Checked) pulseStrength = (int)pulseStrengthEnum.NORMAL + ";";
			else pulseStrength = (int)pulseStrengthEnum.NORMAL + ";";
			

			return pulseStrength;
		}
		public override string getAssociatedCode()
		{
			string s = string.Empty;
			s += "PUS,";

			// With weak checked, the result is "PUS,1,2"; the final "2" is fixed.
			if(absentButton.Checked) s += (int)pulseStrengthEnum.ABSENT + ",";
			else if(weakButton.Checked) s += (int)pulseStrengthEnum.WEAK + ",";
			else if(normalButton.Checked) s += (int)pulseStrengthEnum.NORMAL + ",";
			else s += (int)pulseStrengthEnum.NORMAL + ",";
			
			s += "2";
			
			return s;
		}
		public override string getIdentification() 
		{
			string tmp = Params.resTranslate("pulseStrengthActionText") + ": ";

			// With no button checked, only the translated label and ": " are returned.
			if(normalButton.Checked)
			{
                tmp += " §  " + Params.resTranslate("Normal strength");
			} 
			else if(weakButton.Checked)
			{
                tmp += " §  " + Params.resTranslate("Weak strength");
			}
			else if(absentButton.Checked)
			{
				tmp += " §  " + Params.resTranslate("Absent strength");
			}
			
			return tmp;
		}

		protected override void onCancel() 
		{
			UnPackAttributes(theCancelAttributes);
		}
		
		public override void onExit()
		{
			base.onExit();
		}		
	}        
}

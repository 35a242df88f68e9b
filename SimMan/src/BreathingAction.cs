/*
 * A scenario dialog that edits one breathing action: a respiration rate, plus CO2-exhalation and
 * chest-rise On/Off/No-change choices that are shown only in some runtime modes. The constructor
 * reads the current mode once into hasCO2 and hasChestRise, and these flags then decide
 * visibility, serialization and the display text. Settings are stored as a semicolon-separated
 * attribute string: getAttributes writes it, UnPackAttributes reads it back, and setAttributes
 * keeps a copy so onCancel can restore it. getAssociatedCode builds a "BR,rate" command, with
 * optional "+CHST" and "+CO2" parts added to it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SimMan
{
	public class BreathingAction : SimMan.ScenarioElement
	{
		private System.Windows.Forms.NumericUpDown rateUpDown;
		private System.Windows.Forms.GroupBox CO2GroupBox;
		private System.Windows.Forms.GroupBox respirationRateGroupBox;

		private System.Windows.Forms.RadioButton disableButton;
		private System.Windows.Forms.RadioButton enableButton;
		private System.Windows.Forms.RadioButton noChangeButton;
		private System.Windows.Forms.GroupBox chestRiseGrp;
		private System.Windows.Forms.RadioButton chestRiseOff;
		private System.Windows.Forms.RadioButton chestRiseOn;
		bool hasCO2;
		private System.Windows.Forms.RadioButton chestriseNoChange;
		bool hasChestRise;

		private System.ComponentModel.IContainer components = null;
		
		public BreathingAction()
		{
			InitializeComponent();

			// The flags must be set before InitializeCustomComponents, because that method reads
			// them to show or hide the group boxes. For example, ALSSIM gives hasChestRise true
			// and hasCO2 false.
			RuntimeMode mode = RuntimeModeController.Instance.CurrentMode;
			hasCO2 = mode == RuntimeMode.SIMNEWB;
			hasChestRise = mode == RuntimeMode.ALSSIM || mode == RuntimeMode.SIMNEWB;
			
			InitializeCustomComponents();

			AdjustLayout();
		}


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
			enableButton.Text = Params.resTranslate("On");
			disableButton.Text = Params.resTranslate("Off");
			noChangeButton.Text = Params.resTranslate("noChange");
			CO2GroupBox.Text = Params.resTranslate("CO2ExhalationActionText");
			respirationRateGroupBox.Text = Params.resTranslate("breathsPerMinuteTextLong");
			chestRiseGrp.Text = Params.resTranslate("ChestRiseGroupText");
			chestRiseOff.Text = Params.resTranslate("Off");
			chestRiseOn.Text = Params.resTranslate("On");
			chestriseNoChange.Text = Params.resTranslate("noChange");
            
			// These values replace the designer defaults of maximum 80, value 30 and increment 2.
			// SIMNEWB allows up to 100 in steps of 1 and starts at 60. The other listed modes keep
			// a step of 2, and the default branch keeps the maximum of 80.
			switch (RuntimeModeController.Instance.CurrentMode)
			{
				case RuntimeMode.SIMNEWB:
					this.Invalidate(true);
					rateUpDown.Maximum = 100;
					rateUpDown.Value = 60;
					rateUpDown.Increment = 1;
					break;
				case RuntimeMode.FEMALE:
				case RuntimeMode.MALE:
				case RuntimeMode.SIMMOM:
				case RuntimeMode.ALSSIM:
					this.Invalidate(true);
					rateUpDown.Maximum = 60;
					rateUpDown.Value = 14;
					break;
				case RuntimeMode.CHILD:
				case RuntimeMode.SIMJUNIOR:
				{
					this.Invalidate(true);
					rateUpDown.Maximum = 60;
					rateUpDown.Value = 20;
					break;
				}
				case RuntimeMode.INFANT:
                {
					this.Invalidate(true);
					rateUpDown.Maximum = 60;
					rateUpDown.Value = 24;
					break;
				}
				default:
					this.Invalidate(true);
					rateUpDown.Value = 28;
					break;
			}
			
			CO2GroupBox.Visible = hasCO2;
			chestRiseGrp.Visible = hasChestRise;
			
			Text = Params.resTranslate("titleBreathingText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
			
			// The CO2 box loses its width whenever it is hidden. Both boxes lose their height only
			// when neither feature exists.
			if (!hasCO2)
				CO2GroupBox.Width = 0;

			if (!hasCO2 && !hasChestRise)
			{
				CO2GroupBox.Height = 0;
				chestRiseGrp.Height = 0;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BreathingAction));
			this.rateUpDown = new System.Windows.Forms.NumericUpDown();
			this.CO2GroupBox = new System.Windows.Forms.GroupBox();
			this.disableButton = new System.Windows.Forms.RadioButton();
			this.enableButton = new System.Windows.Forms.RadioButton();
			this.noChangeButton = new System.Windows.Forms.RadioButton();
			this.respirationRateGroupBox = new System.Windows.Forms.GroupBox();
			this.chestRiseGrp = new System.Windows.Forms.GroupBox();
			this.chestriseNoChange = new System.Windows.Forms.RadioButton();
			this.chestRiseOn = new System.Windows.Forms.RadioButton();
			this.chestRiseOff = new System.Windows.Forms.RadioButton();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rateUpDown)).BeginInit();
			this.CO2GroupBox.SuspendLayout();
			this.respirationRateGroupBox.SuspendLayout();
			this.chestRiseGrp.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.chestRiseGrp);
			this.contentPanel.Controls.Add(this.respirationRateGroupBox);
			this.contentPanel.Controls.Add(this.CO2GroupBox);
			this.contentPanel.DockPadding.All = 8;
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = ((System.Drawing.Size)(resources.GetObject("contentPanel.Size")));
			// 
			// bottomPanel
			// 
			this.bottomPanel.DockPadding.Bottom = 8;
			this.bottomPanel.DockPadding.Left = 8;
			this.bottomPanel.DockPadding.Right = 8;
			this.bottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("bottomPanel.Location")));
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("bottomPanel.Size")));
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
			// rateUpDown
			// 
			this.rateUpDown.AccessibleDescription = (string)resources.GetObject("rateUpDown.AccessibleDescription");
			this.rateUpDown.AccessibleName = (string)resources.GetObject("rateUpDown.AccessibleName");
			this.rateUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rateUpDown.Anchor")));
			this.rateUpDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rateUpDown.Dock")));
			this.rateUpDown.Enabled = ((bool)(resources.GetObject("rateUpDown.Enabled")));
			this.rateUpDown.Font = ((System.Drawing.Font)(resources.GetObject("rateUpDown.Font")));
			this.rateUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rateUpDown.ImeMode")));
			this.rateUpDown.Increment = new System.Decimal(new int[] {
																	 2,
																	 0,
																	 0,
																	 0});
			this.rateUpDown.Location = ((System.Drawing.Point)(resources.GetObject("rateUpDown.Location")));
			this.rateUpDown.Maximum = new System.Decimal(new int[] {
																	 80,
																	 0,
																	 0,
																	 0});
			this.rateUpDown.Name = "rateUpDown";
			this.rateUpDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rateUpDown.RightToLeft")));
			this.rateUpDown.Size = ((System.Drawing.Size)(resources.GetObject("rateUpDown.Size")));
			this.rateUpDown.TabIndex = ((int)(resources.GetObject("rateUpDown.TabIndex")));
			this.rateUpDown.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("rateUpDown.TextAlign")));
			this.rateUpDown.ThousandsSeparator = ((bool)(resources.GetObject("rateUpDown.ThousandsSeparator")));
			this.rateUpDown.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("rateUpDown.UpDownAlign")));
			this.rateUpDown.Value = new System.Decimal(new int[] {
																	 30,
																	 0,
																	 0,
																	 0});
			this.rateUpDown.Visible = ((bool)(resources.GetObject("rateUpDown.Visible")));
			// 
			// CO2GroupBox
			// 
			this.CO2GroupBox.AccessibleDescription = (string)resources.GetObject("CO2GroupBox.AccessibleDescription");
			this.CO2GroupBox.AccessibleName = (string)resources.GetObject("CO2GroupBox.AccessibleName");
			this.CO2GroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CO2GroupBox.Anchor")));
			this.CO2GroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CO2GroupBox.BackgroundImage")));
			this.CO2GroupBox.Controls.Add(this.disableButton);
			this.CO2GroupBox.Controls.Add(this.enableButton);
			this.CO2GroupBox.Controls.Add(this.noChangeButton);
			this.CO2GroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CO2GroupBox.Dock")));
			this.CO2GroupBox.Enabled = ((bool)(resources.GetObject("CO2GroupBox.Enabled")));
			this.CO2GroupBox.Font = ((System.Drawing.Font)(resources.GetObject("CO2GroupBox.Font")));
			this.CO2GroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CO2GroupBox.ImeMode")));
			this.CO2GroupBox.Location = ((System.Drawing.Point)(resources.GetObject("CO2GroupBox.Location")));
			this.CO2GroupBox.Name = "CO2GroupBox";
			this.CO2GroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CO2GroupBox.RightToLeft")));
			this.CO2GroupBox.Size = ((System.Drawing.Size)(resources.GetObject("CO2GroupBox.Size")));
			this.CO2GroupBox.TabIndex = ((int)(resources.GetObject("CO2GroupBox.TabIndex")));
			this.CO2GroupBox.TabStop = false;
			this.CO2GroupBox.Text = resources.GetString("CO2GroupBox.Text");
			this.CO2GroupBox.Visible = ((bool)(resources.GetObject("CO2GroupBox.Visible")));
			// 
			// disableButton
			// 
			this.disableButton.AccessibleDescription = (string)resources.GetObject("disableButton.AccessibleDescription");
			this.disableButton.AccessibleName = (string)resources.GetObject("disableButton.AccessibleName");
			this.disableButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("disableButton.Anchor")));
			this.disableButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("disableButton.Appearance")));
			this.disableButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("disableButton.BackgroundImage")));
			this.disableButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("disableButton.CheckAlign")));
			this.disableButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("disableButton.Dock")));
			this.disableButton.Enabled = ((bool)(resources.GetObject("disableButton.Enabled")));
			this.disableButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("disableButton.FlatStyle")));
			this.disableButton.Font = ((System.Drawing.Font)(resources.GetObject("disableButton.Font")));
			this.disableButton.Image = ((System.Drawing.Image)(resources.GetObject("disableButton.Image")));
			this.disableButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("disableButton.ImageAlign")));
			this.disableButton.ImageIndex = ((int)(resources.GetObject("disableButton.ImageIndex")));
			this.disableButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("disableButton.ImeMode")));
			this.disableButton.Location = ((System.Drawing.Point)(resources.GetObject("disableButton.Location")));
			this.disableButton.Name = "disableButton";
			this.disableButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("disableButton.RightToLeft")));
			this.disableButton.Size = ((System.Drawing.Size)(resources.GetObject("disableButton.Size")));
			this.disableButton.TabIndex = ((int)(resources.GetObject("disableButton.TabIndex")));
			this.disableButton.Text = resources.GetString("disableButton.Text");
			this.disableButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("disableButton.TextAlign")));
			this.disableButton.Visible = ((bool)(resources.GetObject("disableButton.Visible")));
			// 
			// enableButton
			// 
			this.enableButton.AccessibleDescription = (string)resources.GetObject("enableButton.AccessibleDescription");
			this.enableButton.AccessibleName = (string)resources.GetObject("enableButton.AccessibleName");
			this.enableButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("enableButton.Anchor")));
			this.enableButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("enableButton.Appearance")));
			this.enableButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("enableButton.BackgroundImage")));
			this.enableButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("enableButton.CheckAlign")));
			this.enableButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("enableButton.Dock")));
			this.enableButton.Enabled = ((bool)(resources.GetObject("enableButton.Enabled")));
			this.enableButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("enableButton.FlatStyle")));
			this.enableButton.Font = ((System.Drawing.Font)(resources.GetObject("enableButton.Font")));
			this.enableButton.Image = ((System.Drawing.Image)(resources.GetObject("enableButton.Image")));
			this.enableButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("enableButton.ImageAlign")));
			this.enableButton.ImageIndex = ((int)(resources.GetObject("enableButton.ImageIndex")));
			this.enableButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("enableButton.ImeMode")));
			this.enableButton.Location = ((System.Drawing.Point)(resources.GetObject("enableButton.Location")));
			this.enableButton.Name = "enableButton";
			this.enableButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("enableButton.RightToLeft")));
			this.enableButton.Size = ((System.Drawing.Size)(resources.GetObject("enableButton.Size")));
			this.enableButton.TabIndex = ((int)(resources.GetObject("enableButton.TabIndex")));
			this.enableButton.Text = resources.GetString("enableButton.Text");
			this.enableButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("enableButton.TextAlign")));
			this.enableButton.Visible = ((bool)(resources.GetObject("enableButton.Visible")));
			// 
			// noChangeButton
			// 
			this.noChangeButton.AccessibleDescription = (string)resources.GetObject("noChangeButton.AccessibleDescription");
			this.noChangeButton.AccessibleName = (string)resources.GetObject("noChangeButton.AccessibleName");
			this.noChangeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("noChangeButton.Anchor")));
			this.noChangeButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("noChangeButton.Appearance")));
			this.noChangeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("noChangeButton.BackgroundImage")));
			this.noChangeButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeButton.CheckAlign")));
			this.noChangeButton.Checked = true;
			this.noChangeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("noChangeButton.Dock")));
			this.noChangeButton.Enabled = ((bool)(resources.GetObject("noChangeButton.Enabled")));
			this.noChangeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("noChangeButton.FlatStyle")));
			this.noChangeButton.Font = ((System.Drawing.Font)(resources.GetObject("noChangeButton.Font")));
			this.noChangeButton.Image = ((System.Drawing.Image)(resources.GetObject("noChangeButton.Image")));
			this.noChangeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeButton.ImageAlign")));
			this.noChangeButton.ImageIndex = ((int)(resources.GetObject("noChangeButton.ImageIndex")));
			this.noChangeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("noChangeButton.ImeMode")));
			this.noChangeButton.Location = ((System.Drawing.Point)(resources.GetObject("noChangeButton.Location")));
			this.noChangeButton.Name = "noChangeButton";
			this.noChangeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("noChangeButton.RightToLeft")));
			this.noChangeButton.Size = ((System.Drawing.Size)(resources.GetObject("noChangeButton.Size")));
			this.noChangeButton.TabIndex = ((int)(resources.GetObject("noChangeButton.TabIndex")));
			this.noChangeButton.TabStop = true;
			this.noChangeButton.Text = resources.GetString("noChangeButton.Text");
			this.noChangeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("noChangeButton.TextAlign")));
			this.noChangeButton.Visible = ((bool)(resources.GetObject("noChangeButton.Visible")));
			// 
			// respirationRateGroupBox
			// 
			this.respirationRateGroupBox.AccessibleDescription = (string)resources.GetObject("respirationRateGroupBox.AccessibleDescription");
			this.respirationRateGroupBox.AccessibleName = (string)resources.GetObject("respirationRateGroupBox.AccessibleName");
			this.respirationRateGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("respirationRateGroupBox.Anchor")));
			this.respirationRateGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("respirationRateGroupBox.BackgroundImage")));
			this.respirationRateGroupBox.Controls.Add(this.rateUpDown);
			this.respirationRateGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("respirationRateGroupBox.Dock")));
			this.respirationRateGroupBox.Enabled = ((bool)(resources.GetObject("respirationRateGroupBox.Enabled")));
			this.respirationRateGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("respirationRateGroupBox.Font")));
			this.respirationRateGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("respirationRateGroupBox.ImeMode")));
			this.respirationRateGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("respirationRateGroupBox.Location")));
			this.respirationRateGroupBox.Name = "respirationRateGroupBox";
			this.respirationRateGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("respirationRateGroupBox.RightToLeft")));
			this.respirationRateGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("respirationRateGroupBox.Size")));
			this.respirationRateGroupBox.TabIndex = ((int)(resources.GetObject("respirationRateGroupBox.TabIndex")));
			this.respirationRateGroupBox.TabStop = false;
			this.respirationRateGroupBox.Text = resources.GetString("respirationRateGroupBox.Text");
			this.respirationRateGroupBox.Visible = ((bool)(resources.GetObject("respirationRateGroupBox.Visible")));
			// 
			// chestRiseGrp
			// 
			this.chestRiseGrp.AccessibleDescription = (string)resources.GetObject("chestRiseGrp.AccessibleDescription");
			this.chestRiseGrp.AccessibleName = (string)resources.GetObject("chestRiseGrp.AccessibleName");
			this.chestRiseGrp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chestRiseGrp.Anchor")));
			this.chestRiseGrp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chestRiseGrp.BackgroundImage")));
			this.chestRiseGrp.Controls.Add(this.chestriseNoChange);
			this.chestRiseGrp.Controls.Add(this.chestRiseOn);
			this.chestRiseGrp.Controls.Add(this.chestRiseOff);
			this.chestRiseGrp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chestRiseGrp.Dock")));
			this.chestRiseGrp.Enabled = ((bool)(resources.GetObject("chestRiseGrp.Enabled")));
			this.chestRiseGrp.Font = ((System.Drawing.Font)(resources.GetObject("chestRiseGrp.Font")));
			this.chestRiseGrp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chestRiseGrp.ImeMode")));
			this.chestRiseGrp.Location = ((System.Drawing.Point)(resources.GetObject("chestRiseGrp.Location")));
			this.chestRiseGrp.Name = "chestRiseGrp";
			this.chestRiseGrp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chestRiseGrp.RightToLeft")));
			this.chestRiseGrp.Size = ((System.Drawing.Size)(resources.GetObject("chestRiseGrp.Size")));
			this.chestRiseGrp.TabIndex = ((int)(resources.GetObject("chestRiseGrp.TabIndex")));
			this.chestRiseGrp.TabStop = false;
			this.chestRiseGrp.Text = resources.GetString("chestRiseGrp.Text");
			this.chestRiseGrp.Visible = ((bool)(resources.GetObject("chestRiseGrp.Visible")));
			// 
			// chestriseNoChange
			// 
			this.chestriseNoChange.AccessibleDescription = (string)resources.GetObject("chestriseNoChange.AccessibleDescription");
			this.chestriseNoChange.AccessibleName = (string)resources.GetObject("chestriseNoChange.AccessibleName");
			this.chestriseNoChange.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chestriseNoChange.Anchor")));
			this.chestriseNoChange.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chestriseNoChange.Appearance")));
			this.chestriseNoChange.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chestriseNoChange.BackgroundImage")));
			this.chestriseNoChange.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chestriseNoChange.CheckAlign")));
			this.chestriseNoChange.Checked = true;
			this.chestriseNoChange.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chestriseNoChange.Dock")));
			this.chestriseNoChange.Enabled = ((bool)(resources.GetObject("chestriseNoChange.Enabled")));
			this.chestriseNoChange.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chestriseNoChange.FlatStyle")));
			this.chestriseNoChange.Font = ((System.Drawing.Font)(resources.GetObject("chestriseNoChange.Font")));
			this.chestriseNoChange.Image = ((System.Drawing.Image)(resources.GetObject("chestriseNoChange.Image")));
			this.chestriseNoChange.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chestriseNoChange.ImageAlign")));
			this.chestriseNoChange.ImageIndex = ((int)(resources.GetObject("chestriseNoChange.ImageIndex")));
			this.chestriseNoChange.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chestriseNoChange.ImeMode")));
			this.chestriseNoChange.Location = ((System.Drawing.Point)(resources.GetObject("chestriseNoChange.Location")));
			this.chestriseNoChange.Name = "chestriseNoChange";
			this.chestriseNoChange.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chestriseNoChange.RightToLeft")));
			this.chestriseNoChange.Size = ((System.Drawing.Size)(resources.GetObject("chestriseNoChange.Size")));
			this.chestriseNoChange.TabIndex = ((int)(resources.GetObject("chestriseNoChange.TabIndex")));
			this.chestriseNoChange.TabStop = true;
			this.chestriseNoChange.Text = resources.GetString("chestriseNoChange.Text");
			this.chestriseNoChange.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chestriseNoChange.TextAlign")));
			this.chestriseNoChange.Visible = ((bool)(resources.GetObject("chestriseNoChange.Visible")));
			// 
			// chestRiseOn
			// 
			this.chestRiseOn.AccessibleDescription = (string)resources.GetObject("chestRiseOn.AccessibleDescription");
			this.chestRiseOn.AccessibleName = (string)resources.GetObject("chestRiseOn.AccessibleName");
			this.chestRiseOn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chestRiseOn.Anchor")));
			this.chestRiseOn.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chestRiseOn.Appearance")));
			this.chestRiseOn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chestRiseOn.BackgroundImage")));
			this.chestRiseOn.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chestRiseOn.CheckAlign")));
			this.chestRiseOn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chestRiseOn.Dock")));
			this.chestRiseOn.Enabled = ((bool)(resources.GetObject("chestRiseOn.Enabled")));
			this.chestRiseOn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chestRiseOn.FlatStyle")));
			this.chestRiseOn.Font = ((System.Drawing.Font)(resources.GetObject("chestRiseOn.Font")));
			this.chestRiseOn.Image = ((System.Drawing.Image)(resources.GetObject("chestRiseOn.Image")));
			this.chestRiseOn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chestRiseOn.ImageAlign")));
			this.chestRiseOn.ImageIndex = ((int)(resources.GetObject("chestRiseOn.ImageIndex")));
			this.chestRiseOn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chestRiseOn.ImeMode")));
			this.chestRiseOn.Location = ((System.Drawing.Point)(resources.GetObject("chestRiseOn.Location")));
			this.chestRiseOn.Name = "chestRiseOn";
			this.chestRiseOn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chestRiseOn.RightToLeft")));
			this.chestRiseOn.Size = ((System.Drawing.Size)(resources.GetObject("chestRiseOn.Size")));
			this.chestRiseOn.TabIndex = ((int)(resources.GetObject("chestRiseOn.TabIndex")));
			this.chestRiseOn.Text = resources.GetString("chestRiseOn.Text");
			this.chestRiseOn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chestRiseOn.TextAlign")));
			this.chestRiseOn.Visible = ((bool)(resources.GetObject("chestRiseOn.Visible")));
			// 
			// chestRiseOff
			// 
			this.chestRiseOff.AccessibleDescription = (string)resources.GetObject("chestRiseOff.AccessibleDescription");
			this.chestRiseOff.AccessibleName = (string)resources.GetObject("chestRiseOff.AccessibleName");
			this.chestRiseOff.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chestRiseOff.Anchor")));
			this.chestRiseOff.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chestRiseOff.Appearance")));
			this.chestRiseOff.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chestRiseOff.BackgroundImage")));
			this.chestRiseOff.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chestRiseOff.CheckAlign")));
			this.chestRiseOff.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chestRiseOff.Dock")));
			this.chestRiseOff.Enabled = ((bool)(resources.GetObject("chestRiseOff.Enabled")));
			this.chestRiseOff.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chestRiseOff.FlatStyle")));
			this.chestRiseOff.Font = ((System.Drawing.Font)(resources.GetObject("chestRiseOff.Font")));
			this.chestRiseOff.Image = ((System.Drawing.Image)(resources.GetObject("chestRiseOff.Image")));
			this.chestRiseOff.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chestRiseOff.ImageAlign")));
			this.chestRiseOff.ImageIndex = ((int)(resources.GetObject("chestRiseOff.ImageIndex")));
			this.chestRiseOff.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chestRiseOff.ImeMode")));
			this.chestRiseOff.Location = ((System.Drawing.Point)(resources.GetObject("chestRiseOff.Location")));
			this.chestRiseOff.Name = "chestRiseOff";
			this.chestRiseOff.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chestRiseOff.RightToLeft")));
			this.chestRiseOff.Size = ((System.Drawing.Size)(resources.GetObject("chestRiseOff.Size")));
			this.chestRiseOff.TabIndex = ((int)(resources.GetObject("chestRiseOff.TabIndex")));
			this.chestRiseOff.Text = resources.GetString("chestRiseOff.Text");
			this.chestRiseOff.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chestRiseOff.TextAlign")));
			this.chestRiseOff.Visible = ((bool)(resources.GetObject("chestRiseOff.Visible")));
			// 
			// $this
			// 
			this.AccessibleDescription = (string)resources.GetObject("$this.AccessibleDescription");
			this.AccessibleName = (string)resources.GetObject("$this.AccessibleName");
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
			this.Name = "BreathingAction";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rateUpDown)).EndInit();
			this.CO2GroupBox.ResumeLayout(false);
			this.respirationRateGroupBox.ResumeLayout(false);
			this.chestRiseGrp.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		public override bool isEventType()
		{
			return false;
		}
		
		/// <summary>
		/// Expected format is "rate;[co2;]chest;". Null is treated as empty, and an empty string
		/// returns without touching any control. In SIMNEWB, "60;C;x;" sets the rate to 60, turns
		/// CO2 on and chest rise off.
		/// </summary>
		public override void UnPackAttributes(string attributes)
		{
			if (attributes == null)
				attributes = "";
			
			SupportClass.Tokenizer t = new SupportClass.Tokenizer(attributes, ";");
			if (t.Count == 0)
                return;
			
			string s = "";
			if (t.HasMoreTokens())
			{
                // If the rate token does not parse, the rate falls back to 28. The value must lie
                // within the control's Minimum..Maximum, or the NumericUpDown Value setter throws.
                int rate = 28;
				s = t.NextToken();
				try
				{
					rate = System.Int32.Parse(s);
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
				rateUpDown.Value = rate;
			}
			
			// The CO2 token exists only in SIMNEWB. In any other mode the second token is read as
			// the chest-rise flag. getAttributes writes the same layout, so the two methods must
			// change together.
			if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMNEWB)
			{
				if (t.HasMoreTokens())
				{
					s = t.NextToken();
					if (s.Equals("C"))
					{
						enableButton.Checked = true;
					}
					else if (s.Equals("c"))
					{
						disableButton.Checked = true;
					}
					else 
					{
						noChangeButton.Checked = true;
					}
				}
			}
						
			if (t.HasMoreTokens())
			{
				s = t.NextToken();
				if (s.Equals("X"))
				{
					chestRiseOn.Checked = true;
				}
				else if (s.Equals("x"))
				{
					chestRiseOff.Checked = true;
				}
				else 
				{
					chestriseNoChange.Checked = true;
				}
			}
		}
				
		public override void  setAttributes()
		{
			// This saved string is what onCancel restores.
			theCancelAttributes = getAttributes();
		}
		
		/// <summary>
		/// Example: ALSSIM, rate 14, chest rise on gives "14;X;". A mode without chest rise still
		/// writes "-;" so the token count stays fixed.
		/// </summary>
		public override string getAttributes()
		{
			string s = rateUpDown.Value.ToString() + ";";
			
			if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMNEWB)
			{
				if (!hasCO2)
					s += "-;";
				else if (enableButton.Checked) 
					s += "C;";
				else if (disableButton.Checked)
					s += "c;";
				else
					s += "-;";
			}
			
			if (!hasChestRise)
			{
				s += "-;";
			}
			else if (chestRiseOn.Checked) 
				s += "X;";
			else if (chestRiseOff.Checked)
				s += "x;";
			else
				s += "-;";
			
			return s;
		}

		/// <summary>
		/// This method does not check hasCO2 or hasChestRise. It relies on the No-change buttons,
		/// which the designer checks by default. Example: "BR,60+CHST,1+CO2,0".
		/// </summary>
		public override string getAssociatedCode()
		{
			string s = System.String.Empty;
			s += "BR," + rateUpDown.Value.ToString();

			if (!chestriseNoChange.Checked)
			{
				if (chestRiseOn.Checked)
				{
					s += "+CHST,1";
				}
				else if (chestRiseOff.Checked)
				{
					s += "+CHST,0";
				}
			}

			if (!noChangeButton.Checked)
			{
				if (enableButton.Checked)
				{
					s += "+CO2,1";
				}
				else if (disableButton.Checked)
				{
					s += "+CO2,0";
				}
			}
			return s;
		}

		public override string getIdentification()
		{
			string s = Params.resTranslate("breathingRateActionText") + ": ";
			s += rateUpDown.Value;
			// Parts are joined with " § ", except that the CO2 part in MALE mode is joined with
			// two spaces only.
			if (hasCO2 && !noChangeButton.Checked)
			{
                if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.MALE)
				    s += "  " + Params.resTranslate("CO2ExhalationActionText") + ": " + (enableButton.Checked?Params.resTranslate("On"):Params.resTranslate("Off"));
                else
                    s += " §  " + Params.resTranslate("CO2ExhalationActionText") + ": " + (enableButton.Checked?Params.resTranslate("On"):Params.resTranslate("Off"));
			}
			if (hasChestRise && !chestriseNoChange.Checked)
			{
				s += " §  " + Params.resTranslate("ChestRiseGroupText") + ": ";
				if (chestRiseOn.Checked)
					s += Params.resTranslate("On");
				else if (chestRiseOff.Checked)
					s += Params.resTranslate("Off");
			}
			return s;
		}

		protected override void onCancel()
		{
			// Restores the snapshot taken by setAttributes. A null snapshot unpacks as empty,
			// which leaves the controls unchanged.
			UnPackAttributes(theCancelAttributes);
		}
		
		public override void  onExit()
		{
			base.onExit();
		}
	} //End Setting Respiration Rate
} //End of namespace SimMan

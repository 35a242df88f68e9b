/*
 * Dialog for editing a vocal sound action, where the user either picks a sound to start or chooses
 * to stop it. The form state is saved as the text "soundId;number;rate", and UnPackAttributes
 * reads that text back into the controls. A stop is saved as sound id 0 with number 999.
 * setAttributes stores a snapshot that onCancel restores. getAssociatedCode builds a separate
 * "VS,id,continuous" code from the same controls.
 */
using System;
using System.Windows.Forms;

namespace SimMan
{
  public class VocalSoundsAction : ScenarioElement
  {
    private GroupBox startStopGroup;
    private RadioButton startSoundButton;
    private RadioButton stopSoundButton;
    private TrackBar numberTrackbar;
    private TrackBar rateTrackbar;
    private ComboBox soundSelect;

    /// <summary>
    /// InitializeComponent must run first because the later calls use the controls it creates. The
    /// translated texts then replace the captions loaded from resources.
    /// </summary>
    public VocalSoundsAction() {
      InitializeComponent();
      InitializeEventHandlers();
      fillDropDown();
      AdjustLayout();

      startSoundButton.Text = Params.resTranslate("startSoundText");
      stopSoundButton.Text = Params.resTranslate("stopSoundText");
      this.Text = Params.resTranslate("titleVocalSoundsText");
      OKButton.Text = Params.resTranslate("labelOkText");
      theCancelButton.Text = Params.resTranslate("labelCancelText");

      numberTrackbar.SetRange(0, 20);
      numberTrackbar.Value = 1;

      rateTrackbar.SetRange(1, 999);
      rateTrackbar.Value = 5;  
    }

    private void InitializeEventHandlers() {

      EventHandler handler = new EventHandler(OnCheckChanged);
      startSoundButton.CheckedChanged += handler;
      stopSoundButton.CheckedChanged += handler;

    }

    /// <summary>
    /// Both radio buttons share this handler, so the combo box is enabled only while start is
    /// checked. Any exception is logged and not rethrown.
    /// </summary>
    protected void OnCheckChanged(System.Object sender, System.EventArgs e) {
      try {
        // if Stop Sound Checked, disable choices
        if (stopSoundButton.Checked) {
          soundSelect.Enabled = false;
        }
        if (startSoundButton.Checked) {
          soundSelect.Enabled = true;
        }

      } catch (Exception caught) {
        if (Log.IsErrorEnabled) Log.Error("OnCheckedChanged()", caught);
      }
    }

    protected override void Dispose(bool disposing) {
      base.Dispose(disposing);
    }

    private void InitializeComponent() {

      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VocalSoundsAction));
      this.startStopGroup = new System.Windows.Forms.GroupBox();
      this.numberTrackbar = new System.Windows.Forms.TrackBar();
      this.rateTrackbar = new System.Windows.Forms.TrackBar();
      this.soundSelect = new System.Windows.Forms.ComboBox();
      this.stopSoundButton = new System.Windows.Forms.RadioButton();
      this.startSoundButton = new System.Windows.Forms.RadioButton();
      this.contentPanel.SuspendLayout();
      this.startStopGroup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numberTrackbar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rateTrackbar)).BeginInit();
      this.SuspendLayout();
      // 
      // contentPanel
      // 
      this.contentPanel.Controls.Add(this.startStopGroup);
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
      // startStopGroup
      // 
      this.startStopGroup.AccessibleDescription = resources.GetString("startStopGroup.AccessibleDescription");
      this.startStopGroup.AccessibleName = resources.GetString("startStopGroup.AccessibleName");
      this.startStopGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startStopGroup.Anchor")));
      this.startStopGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("startStopGroup.BackgroundImage")));
      this.startStopGroup.Controls.Add(this.numberTrackbar);
      this.startStopGroup.Controls.Add(this.rateTrackbar);
      this.startStopGroup.Controls.Add(this.soundSelect);
      this.startStopGroup.Controls.Add(this.stopSoundButton);
      this.startStopGroup.Controls.Add(this.startSoundButton);
      this.startStopGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startStopGroup.Dock")));
      this.startStopGroup.Enabled = ((bool)(resources.GetObject("startStopGroup.Enabled")));
      this.startStopGroup.Font = ((System.Drawing.Font)(resources.GetObject("startStopGroup.Font")));
      this.startStopGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startStopGroup.ImeMode")));
      this.startStopGroup.Location = ((System.Drawing.Point)(resources.GetObject("startStopGroup.Location")));
      this.startStopGroup.Name = "startStopGroup";
      this.startStopGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startStopGroup.RightToLeft")));
      this.startStopGroup.Size = ((System.Drawing.Size)(resources.GetObject("startStopGroup.Size")));
      this.startStopGroup.TabIndex = ((int)(resources.GetObject("startStopGroup.TabIndex")));
      this.startStopGroup.TabStop = false;
      this.startStopGroup.Text = resources.GetString("startStopGroup.Text");
      this.startStopGroup.Visible = ((bool)(resources.GetObject("startStopGroup.Visible")));
      // 
      // numberTrackbar
      // 
      this.numberTrackbar.AccessibleDescription = resources.GetString("numberTrackbar.AccessibleDescription");
      this.numberTrackbar.AccessibleName = resources.GetString("numberTrackbar.AccessibleName");
      this.numberTrackbar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numberTrackbar.Anchor")));
      this.numberTrackbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numberTrackbar.BackgroundImage")));
      this.numberTrackbar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numberTrackbar.Dock")));
      this.numberTrackbar.Enabled = ((bool)(resources.GetObject("numberTrackbar.Enabled")));
      this.numberTrackbar.Font = ((System.Drawing.Font)(resources.GetObject("numberTrackbar.Font")));
      this.numberTrackbar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numberTrackbar.ImeMode")));
      this.numberTrackbar.Location = ((System.Drawing.Point)(resources.GetObject("numberTrackbar.Location")));
      this.numberTrackbar.Name = "numberTrackbar";
      this.numberTrackbar.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numberTrackbar.Orientation")));
      this.numberTrackbar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numberTrackbar.RightToLeft")));
      this.numberTrackbar.Size = ((System.Drawing.Size)(resources.GetObject("numberTrackbar.Size")));
      this.numberTrackbar.TabIndex = ((int)(resources.GetObject("numberTrackbar.TabIndex")));
      this.numberTrackbar.Text = resources.GetString("numberTrackbar.Text");
      this.numberTrackbar.Visible = ((bool)(resources.GetObject("numberTrackbar.Visible")));
      // 
      // rateTrackbar
      // 
      this.rateTrackbar.AccessibleDescription = resources.GetString("rateTrackbar.AccessibleDescription");
      this.rateTrackbar.AccessibleName = resources.GetString("rateTrackbar.AccessibleName");
      this.rateTrackbar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rateTrackbar.Anchor")));
      this.rateTrackbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rateTrackbar.BackgroundImage")));
      this.rateTrackbar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rateTrackbar.Dock")));
      this.rateTrackbar.Enabled = ((bool)(resources.GetObject("rateTrackbar.Enabled")));
      this.rateTrackbar.Font = ((System.Drawing.Font)(resources.GetObject("rateTrackbar.Font")));
      this.rateTrackbar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rateTrackbar.ImeMode")));
      this.rateTrackbar.Location = ((System.Drawing.Point)(resources.GetObject("rateTrackbar.Location")));
      this.rateTrackbar.Name = "rateTrackbar";
      this.rateTrackbar.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rateTrackbar.Orientation")));
      this.rateTrackbar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rateTrackbar.RightToLeft")));
      this.rateTrackbar.Size = ((System.Drawing.Size)(resources.GetObject("rateTrackbar.Size")));
      this.rateTrackbar.TabIndex = ((int)(resources.GetObject("rateTrackbar.TabIndex")));
      this.rateTrackbar.Text = resources.GetString("rateTrackbar.Text");
      this.rateTrackbar.Visible = ((bool)(resources.GetObject("rateTrackbar.Visible")));
      // 
      // soundSelect
      // 
      this.soundSelect.AccessibleDescription = resources.GetString("soundSelect.AccessibleDescription");
      this.soundSelect.AccessibleName = resources.GetString("soundSelect.AccessibleName");
      this.soundSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("soundSelect.Anchor")));
      this.soundSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("soundSelect.BackgroundImage")));
      this.soundSelect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("soundSelect.Dock")));
      this.soundSelect.Enabled = ((bool)(resources.GetObject("soundSelect.Enabled")));
      this.soundSelect.Font = ((System.Drawing.Font)(resources.GetObject("soundSelect.Font")));
      this.soundSelect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("soundSelect.ImeMode")));
      this.soundSelect.IntegralHeight = ((bool)(resources.GetObject("soundSelect.IntegralHeight")));
      this.soundSelect.ItemHeight = ((int)(resources.GetObject("soundSelect.ItemHeight")));
      this.soundSelect.Location = ((System.Drawing.Point)(resources.GetObject("soundSelect.Location")));
      this.soundSelect.MaxDropDownItems = ((int)(resources.GetObject("soundSelect.MaxDropDownItems")));
      this.soundSelect.MaxLength = ((int)(resources.GetObject("soundSelect.MaxLength")));
      this.soundSelect.Name = "soundSelect";
      this.soundSelect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("soundSelect.RightToLeft")));
      this.soundSelect.Size = ((System.Drawing.Size)(resources.GetObject("soundSelect.Size")));
      this.soundSelect.TabIndex = ((int)(resources.GetObject("soundSelect.TabIndex")));
      this.soundSelect.Text = resources.GetString("soundSelect.Text");
      this.soundSelect.Visible = ((bool)(resources.GetObject("soundSelect.Visible")));
      // 
      // stopSoundButton
      // 
      this.stopSoundButton.AccessibleDescription = resources.GetString("stopSoundButton.AccessibleDescription");
      this.stopSoundButton.AccessibleName = resources.GetString("stopSoundButton.AccessibleName");
      this.stopSoundButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stopSoundButton.Anchor")));
      this.stopSoundButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("stopSoundButton.Appearance")));
      this.stopSoundButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stopSoundButton.BackgroundImage")));
      this.stopSoundButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopSoundButton.CheckAlign")));
      this.stopSoundButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stopSoundButton.Dock")));
      this.stopSoundButton.Enabled = ((bool)(resources.GetObject("stopSoundButton.Enabled")));
      this.stopSoundButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("stopSoundButton.FlatStyle")));
      this.stopSoundButton.Font = ((System.Drawing.Font)(resources.GetObject("stopSoundButton.Font")));
      this.stopSoundButton.Image = ((System.Drawing.Image)(resources.GetObject("stopSoundButton.Image")));
      this.stopSoundButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopSoundButton.ImageAlign")));
      this.stopSoundButton.ImageIndex = ((int)(resources.GetObject("stopSoundButton.ImageIndex")));
      this.stopSoundButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stopSoundButton.ImeMode")));
      this.stopSoundButton.Location = ((System.Drawing.Point)(resources.GetObject("stopSoundButton.Location")));
      this.stopSoundButton.Name = "stopSoundButton";
      this.stopSoundButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stopSoundButton.RightToLeft")));
      this.stopSoundButton.Size = ((System.Drawing.Size)(resources.GetObject("stopSoundButton.Size")));
      this.stopSoundButton.TabIndex = ((int)(resources.GetObject("stopSoundButton.TabIndex")));
      this.stopSoundButton.Text = resources.GetString("stopSoundButton.Text");
      this.stopSoundButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("stopSoundButton.TextAlign")));
      this.stopSoundButton.Visible = ((bool)(resources.GetObject("stopSoundButton.Visible")));
      // 
      // startSoundButton
      // 
      this.startSoundButton.AccessibleDescription = resources.GetString("startSoundButton.AccessibleDescription");
      this.startSoundButton.AccessibleName = resources.GetString("startSoundButton.AccessibleName");
      this.startSoundButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startSoundButton.Anchor")));
      this.startSoundButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("startSoundButton.Appearance")));
      this.startSoundButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("startSoundButton.BackgroundImage")));
      this.startSoundButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startSoundButton.CheckAlign")));
      this.startSoundButton.Checked = true;
      this.startSoundButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startSoundButton.Dock")));
      this.startSoundButton.Enabled = ((bool)(resources.GetObject("startSoundButton.Enabled")));
      this.startSoundButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("startSoundButton.FlatStyle")));
      this.startSoundButton.Font = ((System.Drawing.Font)(resources.GetObject("startSoundButton.Font")));
      this.startSoundButton.Image = ((System.Drawing.Image)(resources.GetObject("startSoundButton.Image")));
      this.startSoundButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startSoundButton.ImageAlign")));
      this.startSoundButton.ImageIndex = ((int)(resources.GetObject("startSoundButton.ImageIndex")));
      this.startSoundButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startSoundButton.ImeMode")));
      this.startSoundButton.Location = ((System.Drawing.Point)(resources.GetObject("startSoundButton.Location")));
      this.startSoundButton.Name = "startSoundButton";
      this.startSoundButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startSoundButton.RightToLeft")));
      this.startSoundButton.Size = ((System.Drawing.Size)(resources.GetObject("startSoundButton.Size")));
      this.startSoundButton.TabIndex = ((int)(resources.GetObject("startSoundButton.TabIndex")));
      this.startSoundButton.TabStop = true;
      this.startSoundButton.Text = resources.GetString("startSoundButton.Text");
      this.startSoundButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("startSoundButton.TextAlign")));
      this.startSoundButton.Visible = ((bool)(resources.GetObject("startSoundButton.Visible")));
      // 
      // VocalSoundsAction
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
      this.Name = "VocalSoundsAction";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
      this.Text = resources.GetString("$this.Text");
      this.contentPanel.ResumeLayout(false);
      this.startStopGroup.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numberTrackbar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rateTrackbar)).EndInit();
      this.ResumeLayout(false);

    }

    public override bool isEventType() { return false; }


    /// <summary>
    /// Example: "12;999;5" maps id 12 to a combo index, then the 999 token switches the form to
    /// stop. Example: "0;1;5" switches to stop straight away and sets number to 0. A null input
    /// becomes empty, so no token is read and the controls keep their state. The third token is
    /// read but not applied.
    /// </summary>
    public override void UnPackAttributes(string attributes) {
      try {
        if (attributes == null) attributes = string.Empty;
        SupportClass.Tokenizer tokens = new SupportClass.Tokenizer(attributes, ";");

        // vocal
        int soundId = 0;

        if (tokens.HasMoreTokens()) {
          string tok = tokens.NextToken();
          soundId = System.Int32.Parse(tok);

          if (soundId == 0) {
            startSoundButton.Checked = false;
            stopSoundButton.Checked = true;

            numberTrackbar.Value = 0;
          } else {
            // Stored values use sound ids, but the combo box needs a list index, so the id is
            // converted here.
            soundId = Sounds.getVocalChoiceIdFromSoundId(soundId);
            soundSelect.SelectedIndex = soundId;

            startSoundButton.Checked = true;
            stopSoundButton.Checked = false;
          }
        }

        // extra token from previous delivery type
        if (tokens.HasMoreTokens()) {
          string tok = tokens.NextToken();
          // 999 is the number getAttributes writes when stop is checked.
          if (tok.Equals("999")) {
            startSoundButton.Checked = false;
            stopSoundButton.Checked = true;

            numberTrackbar.Value = 0;
          }
        }

        if (tokens.HasMoreTokens()) {
          string tok = tokens.NextToken();
        }

      } catch (Exception caught) {
        if (Log.IsErrorEnabled) {
          Log.Error("UnpackAttributes()", caught);
        }  
      }
    }

    public override void setAttributes() {
      // Saved so that onCancel can restore the form.
      theCancelAttributes = getAttributes();
    }

    /// <summary>
    /// Example: start checked, a choice that maps to id 7, number 1 and rate 5 give "7;1;5". Stop
    /// checked gives "0;999;5". If an exception occurs, the method returns an empty string.
    /// </summary>
    public override string getAttributes() {
      string attributes = string.Empty;

      try {

        string numberTrackbarValue = numberTrackbar.Value.ToString();
        string rateTrackbarValue = rateTrackbar.Value.ToString();

        // vocal
        int soundId = Sounds.getVocalSoundIdFromChoiceId(soundSelect.SelectedIndex);
        if (stopSoundButton.Checked) {
           soundId = 0;
           numberTrackbarValue = "999";
        }

        attributes = soundId + ";" + numberTrackbarValue + ";" + rateTrackbarValue;

      } catch (Exception caught) {
        if (Log.IsErrorEnabled) {
          Log.Error("getAttributes()", caught); 
        }  
      }
      return attributes;
    }

    public override string getAssociatedCode() {
      string assocCode = string.Empty;
      try {
        string tmpNumberTrackbarValue = numberTrackbar.Value.ToString();
        string tmpRateTrackbarValue = rateTrackbar.Value.ToString();

        // vocal
        int tmpSoundId = 0;
        int tmpContinuous = 0;

        // When stop is checked, both values stay 0 and the code is "VS,0,0".
        if (!stopSoundButton.Checked) {
           tmpSoundId = Sounds.getVocalSoundIdFromChoiceId(soundSelect.SelectedIndex);
           tmpContinuous = Sounds.Continuous(tmpSoundId);
        }

        assocCode = "VS," + tmpSoundId + "," + tmpContinuous;

      } catch (Exception caught) {
        if (Log.IsErrorEnabled) { Log.Error("getAssociatedCode()", caught); }  
      }
      return assocCode;
    }

    public override string getIdentification() {
      string identificationText = string.Empty;

      if (stopSoundButton.Checked) {
        identificationText = Params.resTranslate("stopVocalSoundActionText");
      } else {
        // If no item is selected, the quotes are empty.
        identificationText = Params.resTranslate("vocalSoundActionText") + ": '" + soundSelect.SelectedItem + "'";
      }

      return identificationText;
    }


    // Event Handlers

    protected override void onCancel() {
      // Restores the form from the snapshot taken by setAttributes.
      UnPackAttributes(theCancelAttributes);
    }

    public override void onExit() {
      // Start checked with no sound selected cannot be saved, so the dialog cancels instead.
      if (startSoundButton.Checked && soundSelect.SelectedItem == null) {
        fireCancel();
      } else {
        base.onExit();
      }
    }


    // Utility Functions

    private void fillDropDown() {
      // A mode not listed here leaves the combo box without a data source, so it stays empty.
      switch ( RuntimeModeController.Instance.CurrentMode ) {
        case RuntimeMode.SIMNEWB:
          soundSelect.DataSource = Sounds.VocalSounds; 
          break;
        case RuntimeMode.INFANT:
          soundSelect.DataSource = Sounds.VocalSoundsBaby; 
          break;
				case RuntimeMode.MALE:
				case RuntimeMode.FEMALE:
				case RuntimeMode.CHILD:
				case RuntimeMode.SIMMOM:
				case RuntimeMode.SIMJUNIOR:
				case RuntimeMode.ALSSIM:
          soundSelect.DataSource = Sounds.VocalSoundsAls; 
          break;
      }
    }

    private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(VocalSoundsAction));
  }
}

/*
 * Provides the dialog for one auscultation sound action: a dropdown for each of left lung, right
 * lung, heart and bowel, plus a volume track bar from 0 to 9 and a "change volume" check box for
 * each. The constructor builds the controls, picks the torso picture and sound lists from the
 * current runtime mode, and hides the bowel controls in SIMNEWB mode. The content panel paint
 * handler draws the torso and a blue line from each dropdown to a fixed point on it. The chosen
 * state is written by getAttributes as "NS;" followed by eight semicolon-ended fields and read
 * back by UnPackAttributes. setAttributes keeps such a string so onCancel can restore it, while
 * getAssociatedCode and getIdentification render the same state as "+"-joined commands and as
 * readable text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace SimMan
{
	/// <summary>
	/// Sound action.
	/// </summary>
	
	public class SoundAction : ScenarioElement
	{
		/// <summary>
		/// The logger.
		/// </summary>
		
		private static readonly ILog Log = LogManager.GetLogger(typeof(SoundAction));

		/// <summary>
		/// Right lung combo box.
		/// </summary>
		
		private ComboBox RLung;

		/// <summary>
		/// Heart label.
		/// </summary>
		
		private Label HeartLabel;

		/// <summary>
		/// Bowel label.
		/// </summary>
		
		private Label BowelLabel;

		/// <summary>
		/// Left lung label.
		/// </summary>
		
		private Label LLungLabel;

		/// <summary>
		/// Right lung label.
		/// </summary>
		
		private Label RLungLabel;
		
		/// <summary>
		/// Heart combo box.
		/// </summary>
		
		private ComboBox Heart;

		/// <summary>
		/// Left lung combo box.
		/// </summary>
		
		private ComboBox LLung;

		/// <summary>
		/// Bowel combo box.
		/// </summary>
		
		private ComboBox Bowel;

		/// <summary>
		/// Track bar handler.
		/// </summary>
		
		private OpenSaveLibrary.VolumeTrackBar.ValueChangedDelegate TrackBarHandler;

		/// <summary>
		/// The change right lung volume check box.
		/// </summary>
		
		private CheckBox changeRLVol;

		/// <summary>
		/// The change heart volume check box.
		/// </summary>
		
		private CheckBox changeHVol;

		/// <summary>
		/// The change left lung volume  check box.
		/// </summary>
		
		private CheckBox changeLLVol;

		/// <summary>
		/// The change bowel volume check box.
		/// </summary>
		
		private CheckBox changeBVol;

		/// <summary>
		/// The SimMan picture box.
		/// </summary>
		
		private PictureBox simmanPictureBox;

		/// <summary>
		/// The SimBaby picture box.
		/// </summary>
		
		private PictureBox simbabyPictureBox;

		/// <summary>
		/// The right lung volume track bar.
		/// </summary>
		
		private OpenSaveLibrary.VolumeTrackBar RLungTrackBar;

		/// <summary>
		/// The left lung volume track bar.
		/// </summary>
		
		private OpenSaveLibrary.VolumeTrackBar LLungTrackBar;

		/// <summary>
		/// The heart volume track bar.
		/// </summary>
		
		private OpenSaveLibrary.VolumeTrackBar HeartTrackBar;

		/// <summary>
		/// The bowel volume track bar.
		/// </summary>
		
		private OpenSaveLibrary.VolumeTrackBar BowelTrackBar;

		/// <summary>
		/// The current picture box.
		/// </summary>
		
		private PictureBox currentPictureBox;

		/// <summary>
		/// The image of the SimMan.
		/// </summary>
		
		private Image SimManImage;

		/// <summary>
		/// The image of the SimBaby.
		/// </summary>
		
		private Image SimBabyImage;

		/// <summary>
		/// The image of the torso.
		/// </summary>
		
		private Image TorsoImage;

		/*
		*		State attributes
		*/

		/// <summary>
		/// Container.
		/// </summary>
		
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The ending X right lung position.
		/// </summary>
		
		private int rlung_x2 = 0;

		/// <summary>
		/// The ending Y right lung position.
		/// </summary>
		
		private int rlung_y2 = 0;

		/// <summary>
		/// The ending X left lung position.
		/// </summary>
		
		private int llung_x2 = 0;

		/// <summary>
		/// The ending Y left lung position.
		/// </summary>
		
		private int llung_y2 = 0;

		/// <summary>
		/// The ending X bowel position.
		/// </summary>
		
		private int bowel_x2 = 0;
		
		/// <summary>
		/// The ending Y bowel position.
		/// </summary>
		
		private int bowel_y2 = 0;
		
		/// <summary>
		/// The ending X heart position.
		/// </summary>
		
		private int heart_x2 = 0;
		
		/// <summary>
		/// The ending Y heart position.
		/// </summary>
		
		private int heart_y2 = 0;

		/// <summary>
		/// Init the sound action.
		/// </summary>

		public SoundAction()
		{
			// InitializeComponent must run first, because the event handlers, layout and tool tips
			// that follow all refer to the controls it creates.
			InitializeComponent();
			InitializeEventHandlers();
			
			AdjustLayout();
			InitializeToolTip();
			
			// Get the image resources.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SoundAction));
			// These two images are drawn by OnContentPanelPaint in place of the picture boxes' own
			// images, and they are the images that Dispose releases.
			SimManImage = (Image)resources.GetObject("simmanPictureBox.Image");
			SimBabyImage = (Image)resources.GetObject("simbabyPictureBox.Image");

			// The mode decides which picture box supplies the drawing bounds and which image is
			// painted, and the other box's image is then left unused.
			if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMNEWB)
			{
				currentPictureBox = simbabyPictureBox;
				TorsoImage = SimBabyImage;
			}
			else
			{
				currentPictureBox = simmanPictureBox;
				TorsoImage = SimManImage;
			}
			
			// This image has a background to make it easier to edit but this background is transparent.
			Color transparentPixel = ((Bitmap)TorsoImage).GetPixel(0,0);
			((Bitmap)TorsoImage).MakeTransparent(transparentPixel);
			
			// Clear the combo boxes.
			this.Bowel.Items.Clear();
			// The designer loads fixed items from resources, so clearing them lets fillComboBoxes
			// build the lists from Sounds for the current mode.
			this.LLung.Items.Clear();
			this.RLung.Items.Clear();
			this.Heart.Items.Clear();

			// In SIMNEWB mode the form grows by the width difference between the two picture
			// boxes, and the left-lung controls move by the same amount so they stay to the right
			// of the image. For example, a baby box 40 px wider adds 40 to the form width and to
			// each of the three X positions, and a negative difference moves them left instead.
			if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMNEWB)
			{
				// Bowel not used in SIMNEWB mode.
				Bowel.Visible = false;
				BowelLabel.Visible = false;
				BowelTrackBar.Visible = false;
				
				// Smaller settings for SIMNEWB mode.
				this.Width += simbabyPictureBox.Width - simmanPictureBox.Width;
				this.LLung.Location = new Point(this.LLung.Location.X+(simbabyPictureBox.Width-simmanPictureBox.Width),this.LLung.Location.Y);
				this.LLungLabel.Location = new Point(this.LLungLabel.Location.X+(simbabyPictureBox.Width-simmanPictureBox.Width),this.LLungLabel.Location.Y);
				this.LLungTrackBar.Location = new Point(this.LLungTrackBar.Location.X+(simbabyPictureBox.Width-simmanPictureBox.Width),this.LLungTrackBar.Location.Y);
				
				// OnTrackBarChange is already subscribed and writes the value into the label and
				// checks the box. The texts are saved here and restored after the defaults of 8
				// are set, and the boxes are cleared, so these defaults do not count as a chosen
				// volume change.
				string HeartTemp   = HeartLabel.Text;
				string LLungTemp   = LLungLabel.Text;
				string RLungTemp   = RLungLabel.Text;
				
				this.HeartTrackBar.CurrentValue = 8;
				this.LLungTrackBar.CurrentValue = 8;
				this.RLungTrackBar.CurrentValue = 8;
				this.changeHVol.Checked = false;
				this.changeLLVol.Checked = false;
				this.changeRLVol.Checked = false;
				
				HeartLabel.Text = HeartTemp;
				LLungLabel.Text = LLungTemp;
				RLungLabel.Text = RLungTemp;
			}
			
			// Both boxes stay hidden. The torso is painted into currentPictureBox.Bounds instead,
			// and a hidden control still reports its bounds.
			simmanPictureBox.Visible = false;
			simbabyPictureBox.Visible = false;

			// The end points are read from the picture box positions as they are at this moment.
			// If the boxes were moved afterwards, the lines would no longer point at the image.
			calculateArrowEndPoints();
			fillComboBoxes();
			
			// These translated texts replace the resource strings assigned in InitializeComponent.
			this.Text = Params.resTranslate("titleSoundText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");
			Update();
		}

		/// <summary>
		/// Fill the combo boxes.
		/// </summary>

		private void fillComboBoxes()
		{
			// Item 0 of every box is "No change", and item i above 0 shows entry i-1 of the Sounds
			// list used. That index is the choice id that the Sounds conversion methods translate
			// to and from a sound id.
			try
			{
				// The first line is always "No change".
				LLung.Items.Add(Params.resTranslate("NoChangeText"));
				RLung.Items.Add(Params.resTranslate("NoChangeText"));
				Heart.Items.Add(Params.resTranslate("NoChangeText"));
				
				string s;
				
				// A mode not named in this switch leaves the lung and heart boxes with only the
				// "No change" item.
				switch (RuntimeModeController.Instance.CurrentMode)
				{
					case RuntimeMode.CHILD:
					case RuntimeMode.INFANT:
					// SIMNEWB shares the child and infant lists.
					case RuntimeMode.SIMNEWB:
					   foreach (string lS in Sounds.LungSounds)
						{
							s = lS;
							LLung.Items.Add(Params.resTranslate(s));
							RLung.Items.Add(Params.resTranslate(s));
						}
						
						foreach (string hS in Sounds.HeartSounds)
						{
							s = hS;
							Heart.Items.Add(Params.resTranslate(s));
						}
						break;
						
					case RuntimeMode.SIMJUNIOR:
						foreach (string lS in Sounds.LungSoundsSimJunior)
						{
							s = lS;
							LLung.Items.Add(Params.resTranslate(s));
							RLung.Items.Add(Params.resTranslate(s));
						}
						
						foreach (string hS in Sounds.HeartSoundsSimJunior)
						{
							s = hS;
							Heart.Items.Add(Params.resTranslate(s));
						}
						break;
	
					case RuntimeMode.MALE:
					case RuntimeMode.FEMALE:
					case RuntimeMode.SIMMOM:
					case RuntimeMode.ALSSIM:
						foreach (string lS in Sounds.LungSoundsAls)
						{
							s = lS;
							LLung.Items.Add(Params.resTranslate(s));
							RLung.Items.Add(Params.resTranslate(s));
						}
						
						foreach (string hS in Sounds.HeartSoundsAls)
						{
							s = hS;
							Heart.Items.Add(Params.resTranslate(s));
						}
						break;
				}
				
				// The first line is always "No change".
				Bowel.Items.Add(Params.resTranslate("NoChangeText"));
				
				// The bowel list is chosen separately: FEMALE and SIMMOM get the female list, and
				// every other mode gets the default list, SIMNEWB included, even though its bowel
				// box is hidden.
				if(RuntimeModeController.Instance.CurrentMode == RuntimeMode.FEMALE || RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMMOM )
				{
					foreach (string fS in Sounds.BowelSoundsFemale)
					{
						s = fS;
						Bowel.Items.Add(Params.resTranslate(s));
					}
				}
				else
				{
					foreach (string s2 in Sounds.BowelSounds)
					{
						s = s2;
						Bowel.Items.Add(Params.resTranslate(s));
					}
				}
				
				// A new action therefore starts as "No change" for every organ. If an exception is
				// thrown earlier, these selections are skipped.
				LLung.SelectedIndex = 0;
				RLung.SelectedIndex = 0;
				Heart.SelectedIndex = 0;
				Bowel.SelectedIndex = 0;
			}
			catch (Exception exception)
			{
				// A failure is only logged, so the dialog still opens with whatever items were
				// added before the error.
				if (Log.IsErrorEnabled)
					Log.Error("fillComboBoxes()", exception);
			}
		}

		/// <summary>
		/// Calculate the arrow end points.
		/// </summary>

		private void calculateArrowEndPoints()
		{
			// Each end point is the picture box's Left or Top plus a fraction of its width or
			// height, with the fraction cut to an int. For example, a SimMan box at Left 100 and
			// width 200 gives rlung_x2 = 100 + (int)(0.3 × 200) = 160. The right-lung point lies
			// on the image's left side and the left-lung point on its right side.
			if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMNEWB)
			{
				rlung_x2 = simbabyPictureBox.Left+(int)(0.45*simbabyPictureBox.Width);
				rlung_y2 = simbabyPictureBox.Top+(int)(0.45*simbabyPictureBox.Height);
	
				llung_x2 = simbabyPictureBox.Left+(int)(0.6*simbabyPictureBox.Width);
				llung_y2 = simbabyPictureBox.Top+(int)(0.45*simbabyPictureBox.Height);
				
				bowel_x2 = simbabyPictureBox.Left+(int)(0.7*simbabyPictureBox.Width);
				bowel_y2 = simbabyPictureBox.Top+(int)(0.75*simbabyPictureBox.Height);
	
				heart_x2 = simbabyPictureBox.Left+(int)(0.53*simbabyPictureBox.Width);
				heart_y2 = simbabyPictureBox.Top+(int)(0.50*simbabyPictureBox.Height);
			}
			else
			{
				rlung_x2 = simmanPictureBox.Left+(int)(0.3*simmanPictureBox.Width);
				rlung_y2 = simmanPictureBox.Top+(int)(0.50*simmanPictureBox.Height);
	
				llung_x2 = simmanPictureBox.Left+(int)(0.7*simmanPictureBox.Width);
				llung_y2 = simmanPictureBox.Top+(int)(0.50*simmanPictureBox.Height);
				
				bowel_x2 = simmanPictureBox.Left+(int)(0.64*simmanPictureBox.Width);
				bowel_y2 = simmanPictureBox.Top+(int)(0.73*simmanPictureBox.Height);
	
				heart_x2 = simmanPictureBox.Left+(int)(0.5*simmanPictureBox.Width);
				heart_y2 = simmanPictureBox.Top+(int)(0.53*simmanPictureBox.Height);
			}
		}

		/// <summary>
		/// Init the components.
		/// </summary>

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SoundAction));
			this.simmanPictureBox = new System.Windows.Forms.PictureBox();
			this.Heart = new System.Windows.Forms.ComboBox();
			this.LLung = new System.Windows.Forms.ComboBox();
			this.RLung = new System.Windows.Forms.ComboBox();
			this.Bowel = new System.Windows.Forms.ComboBox();
			this.HeartLabel = new System.Windows.Forms.Label();
			this.BowelLabel = new System.Windows.Forms.Label();
			this.LLungLabel = new System.Windows.Forms.Label();
			this.RLungLabel = new System.Windows.Forms.Label();
			this.changeRLVol = new System.Windows.Forms.CheckBox();
			this.changeHVol = new System.Windows.Forms.CheckBox();
			this.changeLLVol = new System.Windows.Forms.CheckBox();
			this.changeBVol = new System.Windows.Forms.CheckBox();
			this.RLungTrackBar = new OpenSaveLibrary.VolumeTrackBar();
			this.LLungTrackBar = new OpenSaveLibrary.VolumeTrackBar();
			this.HeartTrackBar = new OpenSaveLibrary.VolumeTrackBar();
			this.BowelTrackBar = new OpenSaveLibrary.VolumeTrackBar();
			this.simbabyPictureBox = new System.Windows.Forms.PictureBox();
			this.contentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.BowelTrackBar);
			this.contentPanel.Controls.Add(this.HeartTrackBar);
			this.contentPanel.Controls.Add(this.LLungTrackBar);
			this.contentPanel.Controls.Add(this.RLungTrackBar);
			this.contentPanel.Controls.Add(this.changeBVol);
			this.contentPanel.Controls.Add(this.changeLLVol);
			this.contentPanel.Controls.Add(this.changeHVol);
			this.contentPanel.Controls.Add(this.changeRLVol);
			this.contentPanel.Controls.Add(this.simmanPictureBox);
			this.contentPanel.Controls.Add(this.Heart);
			this.contentPanel.Controls.Add(this.Bowel);
			this.contentPanel.Controls.Add(this.RLung);
			this.contentPanel.Controls.Add(this.LLung);
			this.contentPanel.Controls.Add(this.HeartLabel);
			this.contentPanel.Controls.Add(this.BowelLabel);
			this.contentPanel.Controls.Add(this.RLungLabel);
			this.contentPanel.Controls.Add(this.LLungLabel);
			this.contentPanel.Controls.Add(this.simbabyPictureBox);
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
			// simmanPictureBox
			// 
			this.simmanPictureBox.AccessibleDescription = resources.GetString("simmanPictureBox.AccessibleDescription");
			this.simmanPictureBox.AccessibleName = resources.GetString("simmanPictureBox.AccessibleName");
			this.simmanPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("simmanPictureBox.Anchor")));
			this.simmanPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("simmanPictureBox.BackgroundImage")));
			this.simmanPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("simmanPictureBox.Dock")));
			this.simmanPictureBox.Enabled = ((bool)(resources.GetObject("simmanPictureBox.Enabled")));
			this.simmanPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("simmanPictureBox.Font")));
			this.simmanPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("simmanPictureBox.Image")));
			this.simmanPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("simmanPictureBox.ImeMode")));
			this.simmanPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("simmanPictureBox.Location")));
			this.simmanPictureBox.Name = "simmanPictureBox";
			this.simmanPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("simmanPictureBox.RightToLeft")));
			this.simmanPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("simmanPictureBox.Size")));
			this.simmanPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("simmanPictureBox.SizeMode")));
			this.simmanPictureBox.TabIndex = ((int)(resources.GetObject("simmanPictureBox.TabIndex")));
			this.simmanPictureBox.TabStop = false;
			this.simmanPictureBox.Text = resources.GetString("simmanPictureBox.Text");
			this.simmanPictureBox.Visible = ((bool)(resources.GetObject("simmanPictureBox.Visible")));
			// 
			// Heart
			// 
			this.Heart.AccessibleDescription = resources.GetString("Heart.AccessibleDescription");
			this.Heart.AccessibleName = resources.GetString("Heart.AccessibleName");
			this.Heart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Heart.Anchor")));
			this.Heart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Heart.BackgroundImage")));
			this.Heart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Heart.Dock")));
			this.Heart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Heart.Enabled = ((bool)(resources.GetObject("Heart.Enabled")));
			this.Heart.Font = ((System.Drawing.Font)(resources.GetObject("Heart.Font")));
			this.Heart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Heart.ImeMode")));
			this.Heart.IntegralHeight = ((bool)(resources.GetObject("Heart.IntegralHeight")));
			this.Heart.ItemHeight = ((int)(resources.GetObject("Heart.ItemHeight")));
			this.Heart.Items.AddRange(new object[] {
			resources.GetString("Heart.Items"),
			resources.GetString("Heart.Items1"),
			resources.GetString("Heart.Items2"),
			resources.GetString("Heart.Items3"),
			resources.GetString("Heart.Items4"),
			resources.GetString("Heart.Items5"),
			resources.GetString("Heart.Items6")});
			this.Heart.Location = ((System.Drawing.Point)(resources.GetObject("Heart.Location")));
			this.Heart.MaxDropDownItems = ((int)(resources.GetObject("Heart.MaxDropDownItems")));
			this.Heart.MaxLength = ((int)(resources.GetObject("Heart.MaxLength")));
			this.Heart.Name = "Heart";
			this.Heart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Heart.RightToLeft")));
			this.Heart.Size = ((System.Drawing.Size)(resources.GetObject("Heart.Size")));
			this.Heart.TabIndex = ((int)(resources.GetObject("Heart.TabIndex")));
			this.Heart.Text = resources.GetString("Heart.Text");
			this.Heart.Visible = ((bool)(resources.GetObject("Heart.Visible")));
			// 
			// LLung
			// 
			this.LLung.AccessibleDescription = resources.GetString("LLung.AccessibleDescription");
			this.LLung.AccessibleName = resources.GetString("LLung.AccessibleName");
			this.LLung.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LLung.Anchor")));
			this.LLung.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LLung.BackgroundImage")));
			this.LLung.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LLung.Dock")));
			this.LLung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LLung.Enabled = ((bool)(resources.GetObject("LLung.Enabled")));
			this.LLung.Font = ((System.Drawing.Font)(resources.GetObject("LLung.Font")));
			this.LLung.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LLung.ImeMode")));
			this.LLung.IntegralHeight = ((bool)(resources.GetObject("LLung.IntegralHeight")));
			this.LLung.ItemHeight = ((int)(resources.GetObject("LLung.ItemHeight")));
			this.LLung.Items.AddRange(new object[] {
			resources.GetString("LLung.Items"),
			resources.GetString("LLung.Items1"),
			resources.GetString("LLung.Items2"),
			resources.GetString("LLung.Items3"),
			resources.GetString("LLung.Items4"),
			resources.GetString("LLung.Items5"),
			resources.GetString("LLung.Items6"),
			resources.GetString("LLung.Items7")});
			this.LLung.Location = ((System.Drawing.Point)(resources.GetObject("LLung.Location")));
			this.LLung.MaxDropDownItems = ((int)(resources.GetObject("LLung.MaxDropDownItems")));
			this.LLung.MaxLength = ((int)(resources.GetObject("LLung.MaxLength")));
			this.LLung.Name = "LLung";
			this.LLung.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LLung.RightToLeft")));
			this.LLung.Size = ((System.Drawing.Size)(resources.GetObject("LLung.Size")));
			this.LLung.TabIndex = ((int)(resources.GetObject("LLung.TabIndex")));
			this.LLung.Text = resources.GetString("LLung.Text");
			this.LLung.Visible = ((bool)(resources.GetObject("LLung.Visible")));
			// 
			// RLung
			// 
			this.RLung.AccessibleDescription = resources.GetString("RLung.AccessibleDescription");
			this.RLung.AccessibleName = resources.GetString("RLung.AccessibleName");
			this.RLung.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RLung.Anchor")));
			this.RLung.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RLung.BackgroundImage")));
			this.RLung.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RLung.Dock")));
			this.RLung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.RLung.Enabled = ((bool)(resources.GetObject("RLung.Enabled")));
			this.RLung.Font = ((System.Drawing.Font)(resources.GetObject("RLung.Font")));
			this.RLung.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RLung.ImeMode")));
			this.RLung.IntegralHeight = ((bool)(resources.GetObject("RLung.IntegralHeight")));
			this.RLung.ItemHeight = ((int)(resources.GetObject("RLung.ItemHeight")));
			this.RLung.Items.AddRange(new object[] {
			resources.GetString("RLung.Items"),
			resources.GetString("RLung.Items1"),
			resources.GetString("RLung.Items2"),
			resources.GetString("RLung.Items3"),
			resources.GetString("RLung.Items4"),
			resources.GetString("RLung.Items5"),
			resources.GetString("RLung.Items6"),
			resources.GetString("RLung.Items7")});
			this.RLung.Location = ((System.Drawing.Point)(resources.GetObject("RLung.Location")));
			this.RLung.MaxDropDownItems = ((int)(resources.GetObject("RLung.MaxDropDownItems")));
			this.RLung.MaxLength = ((int)(resources.GetObject("RLung.MaxLength")));
			this.RLung.Name = "RLung";
			this.RLung.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RLung.RightToLeft")));
			this.RLung.Size = ((System.Drawing.Size)(resources.GetObject("RLung.Size")));
			this.RLung.TabIndex = ((int)(resources.GetObject("RLung.TabIndex")));
			this.RLung.Text = resources.GetString("RLung.Text");
			this.RLung.Visible = ((bool)(resources.GetObject("RLung.Visible")));
			// 
			// Bowel
			// 
			this.Bowel.AccessibleDescription = resources.GetString("Bowel.AccessibleDescription");
			this.Bowel.AccessibleName = resources.GetString("Bowel.AccessibleName");
			this.Bowel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Bowel.Anchor")));
			this.Bowel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Bowel.BackgroundImage")));
			this.Bowel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Bowel.Dock")));
			this.Bowel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Bowel.Enabled = ((bool)(resources.GetObject("Bowel.Enabled")));
			this.Bowel.Font = ((System.Drawing.Font)(resources.GetObject("Bowel.Font")));
			this.Bowel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Bowel.ImeMode")));
			this.Bowel.IntegralHeight = ((bool)(resources.GetObject("Bowel.IntegralHeight")));
			this.Bowel.ItemHeight = ((int)(resources.GetObject("Bowel.ItemHeight")));
			this.Bowel.Items.AddRange(new object[] {
			resources.GetString("Bowel.Items"),
			resources.GetString("Bowel.Items1"),
			resources.GetString("Bowel.Items2"),
			resources.GetString("Bowel.Items3"),
			resources.GetString("Bowel.Items4"),
			resources.GetString("Bowel.Items5"),
			resources.GetString("Bowel.Items6"),
			resources.GetString("Bowel.Items7"),
			resources.GetString("Bowel.Items8"),
			resources.GetString("Bowel.Items9"),
			resources.GetString("Bowel.Items10"),
			resources.GetString("Bowel.Items11"),
			resources.GetString("Bowel.Items12"),
			resources.GetString("Bowel.Items13"),
			resources.GetString("Bowel.Items14")});
			this.Bowel.Location = ((System.Drawing.Point)(resources.GetObject("Bowel.Location")));
			this.Bowel.MaxDropDownItems = ((int)(resources.GetObject("Bowel.MaxDropDownItems")));
			this.Bowel.MaxLength = ((int)(resources.GetObject("Bowel.MaxLength")));
			this.Bowel.Name = "Bowel";
			this.Bowel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Bowel.RightToLeft")));
			this.Bowel.Size = ((System.Drawing.Size)(resources.GetObject("Bowel.Size")));
			this.Bowel.TabIndex = ((int)(resources.GetObject("Bowel.TabIndex")));
			this.Bowel.Text = resources.GetString("Bowel.Text");
			this.Bowel.Visible = ((bool)(resources.GetObject("Bowel.Visible")));
			// 
			// HeartLabel
			// 
			this.HeartLabel.AccessibleDescription = resources.GetString("HeartLabel.AccessibleDescription");
			this.HeartLabel.AccessibleName = resources.GetString("HeartLabel.AccessibleName");
			this.HeartLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("HeartLabel.Anchor")));
			this.HeartLabel.AutoSize = ((bool)(resources.GetObject("HeartLabel.AutoSize")));
			this.HeartLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("HeartLabel.Dock")));
			this.HeartLabel.Enabled = ((bool)(resources.GetObject("HeartLabel.Enabled")));
			this.HeartLabel.Font = ((System.Drawing.Font)(resources.GetObject("HeartLabel.Font")));
			this.HeartLabel.Image = ((System.Drawing.Image)(resources.GetObject("HeartLabel.Image")));
			this.HeartLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("HeartLabel.ImageAlign")));
			this.HeartLabel.ImageIndex = ((int)(resources.GetObject("HeartLabel.ImageIndex")));
			this.HeartLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("HeartLabel.ImeMode")));
			this.HeartLabel.Location = ((System.Drawing.Point)(resources.GetObject("HeartLabel.Location")));
			this.HeartLabel.Name = "HeartLabel";
			this.HeartLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("HeartLabel.RightToLeft")));
			this.HeartLabel.Size = ((System.Drawing.Size)(resources.GetObject("HeartLabel.Size")));
			this.HeartLabel.TabIndex = ((int)(resources.GetObject("HeartLabel.TabIndex")));
			this.HeartLabel.Text = resources.GetString("HeartLabel.Text");
			this.HeartLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("HeartLabel.TextAlign")));
			this.HeartLabel.Visible = ((bool)(resources.GetObject("HeartLabel.Visible")));
			// 
			// BowelLabel
			// 
			this.BowelLabel.AccessibleDescription = resources.GetString("BowelLabel.AccessibleDescription");
			this.BowelLabel.AccessibleName = resources.GetString("BowelLabel.AccessibleName");
			this.BowelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BowelLabel.Anchor")));
			this.BowelLabel.AutoSize = ((bool)(resources.GetObject("BowelLabel.AutoSize")));
			this.BowelLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BowelLabel.Dock")));
			this.BowelLabel.Enabled = ((bool)(resources.GetObject("BowelLabel.Enabled")));
			this.BowelLabel.Font = ((System.Drawing.Font)(resources.GetObject("BowelLabel.Font")));
			this.BowelLabel.Image = ((System.Drawing.Image)(resources.GetObject("BowelLabel.Image")));
			this.BowelLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BowelLabel.ImageAlign")));
			this.BowelLabel.ImageIndex = ((int)(resources.GetObject("BowelLabel.ImageIndex")));
			this.BowelLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BowelLabel.ImeMode")));
			this.BowelLabel.Location = ((System.Drawing.Point)(resources.GetObject("BowelLabel.Location")));
			this.BowelLabel.Name = "BowelLabel";
			this.BowelLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BowelLabel.RightToLeft")));
			this.BowelLabel.Size = ((System.Drawing.Size)(resources.GetObject("BowelLabel.Size")));
			this.BowelLabel.TabIndex = ((int)(resources.GetObject("BowelLabel.TabIndex")));
			this.BowelLabel.Text = resources.GetString("BowelLabel.Text");
			this.BowelLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BowelLabel.TextAlign")));
			this.BowelLabel.Visible = ((bool)(resources.GetObject("BowelLabel.Visible")));
			// 
			// LLungLabel
			// 
			this.LLungLabel.AccessibleDescription = resources.GetString("LLungLabel.AccessibleDescription");
			this.LLungLabel.AccessibleName = resources.GetString("LLungLabel.AccessibleName");
			this.LLungLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LLungLabel.Anchor")));
			this.LLungLabel.AutoSize = ((bool)(resources.GetObject("LLungLabel.AutoSize")));
			this.LLungLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LLungLabel.Dock")));
			this.LLungLabel.Enabled = ((bool)(resources.GetObject("LLungLabel.Enabled")));
			this.LLungLabel.Font = ((System.Drawing.Font)(resources.GetObject("LLungLabel.Font")));
			this.LLungLabel.Image = ((System.Drawing.Image)(resources.GetObject("LLungLabel.Image")));
			this.LLungLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LLungLabel.ImageAlign")));
			this.LLungLabel.ImageIndex = ((int)(resources.GetObject("LLungLabel.ImageIndex")));
			this.LLungLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LLungLabel.ImeMode")));
			this.LLungLabel.Location = ((System.Drawing.Point)(resources.GetObject("LLungLabel.Location")));
			this.LLungLabel.Name = "LLungLabel";
			this.LLungLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LLungLabel.RightToLeft")));
			this.LLungLabel.Size = ((System.Drawing.Size)(resources.GetObject("LLungLabel.Size")));
			this.LLungLabel.TabIndex = ((int)(resources.GetObject("LLungLabel.TabIndex")));
			this.LLungLabel.Text = resources.GetString("LLungLabel.Text");
			this.LLungLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LLungLabel.TextAlign")));
			this.LLungLabel.Visible = ((bool)(resources.GetObject("LLungLabel.Visible")));
			// 
			// RLungLabel
			// 
			this.RLungLabel.AccessibleDescription = resources.GetString("RLungLabel.AccessibleDescription");
			this.RLungLabel.AccessibleName = resources.GetString("RLungLabel.AccessibleName");
			this.RLungLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RLungLabel.Anchor")));
			this.RLungLabel.AutoSize = ((bool)(resources.GetObject("RLungLabel.AutoSize")));
			this.RLungLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RLungLabel.Dock")));
			this.RLungLabel.Enabled = ((bool)(resources.GetObject("RLungLabel.Enabled")));
			this.RLungLabel.Font = ((System.Drawing.Font)(resources.GetObject("RLungLabel.Font")));
			this.RLungLabel.Image = ((System.Drawing.Image)(resources.GetObject("RLungLabel.Image")));
			this.RLungLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("RLungLabel.ImageAlign")));
			this.RLungLabel.ImageIndex = ((int)(resources.GetObject("RLungLabel.ImageIndex")));
			this.RLungLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RLungLabel.ImeMode")));
			this.RLungLabel.Location = ((System.Drawing.Point)(resources.GetObject("RLungLabel.Location")));
			this.RLungLabel.Name = "RLungLabel";
			this.RLungLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RLungLabel.RightToLeft")));
			this.RLungLabel.Size = ((System.Drawing.Size)(resources.GetObject("RLungLabel.Size")));
			this.RLungLabel.TabIndex = ((int)(resources.GetObject("RLungLabel.TabIndex")));
			this.RLungLabel.Text = resources.GetString("RLungLabel.Text");
			this.RLungLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("RLungLabel.TextAlign")));
			this.RLungLabel.Visible = ((bool)(resources.GetObject("RLungLabel.Visible")));
			// 
			// changeRLVol
			// 
			this.changeRLVol.AccessibleDescription = resources.GetString("changeRLVol.AccessibleDescription");
			this.changeRLVol.AccessibleName = resources.GetString("changeRLVol.AccessibleName");
			this.changeRLVol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("changeRLVol.Anchor")));
			this.changeRLVol.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("changeRLVol.Appearance")));
			this.changeRLVol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("changeRLVol.BackgroundImage")));
			this.changeRLVol.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeRLVol.CheckAlign")));
			this.changeRLVol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("changeRLVol.Dock")));
			this.changeRLVol.Enabled = ((bool)(resources.GetObject("changeRLVol.Enabled")));
			this.changeRLVol.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("changeRLVol.FlatStyle")));
			this.changeRLVol.Font = ((System.Drawing.Font)(resources.GetObject("changeRLVol.Font")));
			this.changeRLVol.Image = ((System.Drawing.Image)(resources.GetObject("changeRLVol.Image")));
			this.changeRLVol.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeRLVol.ImageAlign")));
			this.changeRLVol.ImageIndex = ((int)(resources.GetObject("changeRLVol.ImageIndex")));
			this.changeRLVol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("changeRLVol.ImeMode")));
			this.changeRLVol.Location = ((System.Drawing.Point)(resources.GetObject("changeRLVol.Location")));
			this.changeRLVol.Name = "changeRLVol";
			this.changeRLVol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("changeRLVol.RightToLeft")));
			this.changeRLVol.Size = ((System.Drawing.Size)(resources.GetObject("changeRLVol.Size")));
			this.changeRLVol.TabIndex = ((int)(resources.GetObject("changeRLVol.TabIndex")));
			this.changeRLVol.Text = resources.GetString("changeRLVol.Text");
			this.changeRLVol.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeRLVol.TextAlign")));
			this.changeRLVol.Visible = ((bool)(resources.GetObject("changeRLVol.Visible")));
			// 
			// changeHVol
			// 
			this.changeHVol.AccessibleDescription = resources.GetString("changeHVol.AccessibleDescription");
			this.changeHVol.AccessibleName = resources.GetString("changeHVol.AccessibleName");
			this.changeHVol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("changeHVol.Anchor")));
			this.changeHVol.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("changeHVol.Appearance")));
			this.changeHVol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("changeHVol.BackgroundImage")));
			this.changeHVol.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeHVol.CheckAlign")));
			this.changeHVol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("changeHVol.Dock")));
			this.changeHVol.Enabled = ((bool)(resources.GetObject("changeHVol.Enabled")));
			this.changeHVol.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("changeHVol.FlatStyle")));
			this.changeHVol.Font = ((System.Drawing.Font)(resources.GetObject("changeHVol.Font")));
			this.changeHVol.Image = ((System.Drawing.Image)(resources.GetObject("changeHVol.Image")));
			this.changeHVol.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeHVol.ImageAlign")));
			this.changeHVol.ImageIndex = ((int)(resources.GetObject("changeHVol.ImageIndex")));
			this.changeHVol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("changeHVol.ImeMode")));
			this.changeHVol.Location = ((System.Drawing.Point)(resources.GetObject("changeHVol.Location")));
			this.changeHVol.Name = "changeHVol";
			this.changeHVol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("changeHVol.RightToLeft")));
			this.changeHVol.Size = ((System.Drawing.Size)(resources.GetObject("changeHVol.Size")));
			this.changeHVol.TabIndex = ((int)(resources.GetObject("changeHVol.TabIndex")));
			this.changeHVol.Text = resources.GetString("changeHVol.Text");
			this.changeHVol.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeHVol.TextAlign")));
			this.changeHVol.Visible = ((bool)(resources.GetObject("changeHVol.Visible")));
			// 
			// changeLLVol
			// 
			this.changeLLVol.AccessibleDescription = resources.GetString("changeLLVol.AccessibleDescription");
			this.changeLLVol.AccessibleName = resources.GetString("changeLLVol.AccessibleName");
			this.changeLLVol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("changeLLVol.Anchor")));
			this.changeLLVol.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("changeLLVol.Appearance")));
			this.changeLLVol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("changeLLVol.BackgroundImage")));
			this.changeLLVol.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeLLVol.CheckAlign")));
			this.changeLLVol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("changeLLVol.Dock")));
			this.changeLLVol.Enabled = ((bool)(resources.GetObject("changeLLVol.Enabled")));
			this.changeLLVol.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("changeLLVol.FlatStyle")));
			this.changeLLVol.Font = ((System.Drawing.Font)(resources.GetObject("changeLLVol.Font")));
			this.changeLLVol.Image = ((System.Drawing.Image)(resources.GetObject("changeLLVol.Image")));
			this.changeLLVol.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeLLVol.ImageAlign")));
			this.changeLLVol.ImageIndex = ((int)(resources.GetObject("changeLLVol.ImageIndex")));
			this.changeLLVol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("changeLLVol.ImeMode")));
			this.changeLLVol.Location = ((System.Drawing.Point)(resources.GetObject("changeLLVol.Location")));
			this.changeLLVol.Name = "changeLLVol";
			this.changeLLVol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("changeLLVol.RightToLeft")));
			this.changeLLVol.Size = ((System.Drawing.Size)(resources.GetObject("changeLLVol.Size")));
			this.changeLLVol.TabIndex = ((int)(resources.GetObject("changeLLVol.TabIndex")));
			this.changeLLVol.Text = resources.GetString("changeLLVol.Text");
			this.changeLLVol.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeLLVol.TextAlign")));
			this.changeLLVol.Visible = ((bool)(resources.GetObject("changeLLVol.Visible")));
			// 
			// changeBVol
			// 
			this.changeBVol.AccessibleDescription = resources.GetString("changeBVol.AccessibleDescription");
			this.changeBVol.AccessibleName = resources.GetString("changeBVol.AccessibleName");
			this.changeBVol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("changeBVol.Anchor")));
			this.changeBVol.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("changeBVol.Appearance")));
			this.changeBVol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("changeBVol.BackgroundImage")));
			this.changeBVol.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeBVol.CheckAlign")));
			this.changeBVol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("changeBVol.Dock")));
			this.changeBVol.Enabled = ((bool)(resources.GetObject("changeBVol.Enabled")));
			this.changeBVol.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("changeBVol.FlatStyle")));
			this.changeBVol.Font = ((System.Drawing.Font)(resources.GetObject("changeBVol.Font")));
			this.changeBVol.Image = ((System.Drawing.Image)(resources.GetObject("changeBVol.Image")));
			this.changeBVol.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeBVol.ImageAlign")));
			this.changeBVol.ImageIndex = ((int)(resources.GetObject("changeBVol.ImageIndex")));
			this.changeBVol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("changeBVol.ImeMode")));
			this.changeBVol.Location = ((System.Drawing.Point)(resources.GetObject("changeBVol.Location")));
			this.changeBVol.Name = "changeBVol";
			this.changeBVol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("changeBVol.RightToLeft")));
			this.changeBVol.Size = ((System.Drawing.Size)(resources.GetObject("changeBVol.Size")));
			this.changeBVol.TabIndex = ((int)(resources.GetObject("changeBVol.TabIndex")));
			this.changeBVol.Text = resources.GetString("changeBVol.Text");
			this.changeBVol.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("changeBVol.TextAlign")));
			this.changeBVol.Visible = ((bool)(resources.GetObject("changeBVol.Visible")));
			// 
			// RLungTrackBar
			// 
			this.RLungTrackBar.AccessibleDescription = resources.GetString("RLungTrackBar.AccessibleDescription");
			this.RLungTrackBar.AccessibleName = resources.GetString("RLungTrackBar.AccessibleName");
			this.RLungTrackBar.Align = OpenSaveLibrary.TicksAlign.Right;
			this.RLungTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RLungTrackBar.Anchor")));
			this.RLungTrackBar.AutoScroll = ((bool)(resources.GetObject("RLungTrackBar.AutoScroll")));
			this.RLungTrackBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("RLungTrackBar.AutoScrollMargin")));
			this.RLungTrackBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("RLungTrackBar.AutoScrollMinSize")));
			this.RLungTrackBar.BackColor = System.Drawing.SystemColors.ControlDark;
			this.RLungTrackBar.BackgroundImage = null;
			this.RLungTrackBar.BigStep = 1;
			this.RLungTrackBar.Border = true;
			this.RLungTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.Raised;
			this.RLungTrackBar.CurrentValue = 5;
			this.RLungTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.None;
			this.RLungTrackBar.DisplayCurrentValue = false;
			this.RLungTrackBar.DisplayRange = false;
			this.RLungTrackBar.DisplayTicks = false;
			this.RLungTrackBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RLungTrackBar.Dock")));
			this.RLungTrackBar.DoubleBufferRenderingMode = false;
			this.RLungTrackBar.Enabled = ((bool)(resources.GetObject("RLungTrackBar.Enabled")));
			this.RLungTrackBar.Font = ((System.Drawing.Font)(resources.GetObject("RLungTrackBar.Font")));
			this.RLungTrackBar.ForceFontToFit = false;
			this.RLungTrackBar.GradientBackground = true;
			this.RLungTrackBar.GradientBottomColor = System.Drawing.Color.White;
			this.RLungTrackBar.GradientTopColor = System.Drawing.Color.DarkGray;
			this.RLungTrackBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RLungTrackBar.ImeMode")));
			this.RLungTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("RLungTrackBar.Location")));
			this.RLungTrackBar.MaxValue = 9;
			this.RLungTrackBar.MinValue = 0;
			this.RLungTrackBar.Name = "RLungTrackBar";
			this.RLungTrackBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RLungTrackBar.RightToLeft")));
			this.RLungTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("RLungTrackBar.Size")));
			this.RLungTrackBar.SliderColor = System.Drawing.SystemColors.ControlDark;
			this.RLungTrackBar.SliderHandleHeight = 12;
			this.RLungTrackBar.TabIndex = ((int)(resources.GetObject("RLungTrackBar.TabIndex")));
			this.RLungTrackBar.TransparentBackgroundForImage = false;
			this.RLungTrackBar.UseBackgroundImage = false;
			this.RLungTrackBar.Visible = ((bool)(resources.GetObject("RLungTrackBar.Visible")));
			// 
			// LLungTrackBar
			// 
			this.LLungTrackBar.AccessibleDescription = resources.GetString("LLungTrackBar.AccessibleDescription");
			this.LLungTrackBar.AccessibleName = resources.GetString("LLungTrackBar.AccessibleName");
			this.LLungTrackBar.Align = OpenSaveLibrary.TicksAlign.Right;
			this.LLungTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LLungTrackBar.Anchor")));
			this.LLungTrackBar.AutoScroll = ((bool)(resources.GetObject("LLungTrackBar.AutoScroll")));
			this.LLungTrackBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("LLungTrackBar.AutoScrollMargin")));
			this.LLungTrackBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("LLungTrackBar.AutoScrollMinSize")));
			this.LLungTrackBar.BackColor = System.Drawing.SystemColors.ControlDark;
			this.LLungTrackBar.BackgroundImage = null;
			this.LLungTrackBar.BigStep = 1;
			this.LLungTrackBar.Border = true;
			this.LLungTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.Raised;
			this.LLungTrackBar.CurrentValue = 5;
			this.LLungTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.None;
			this.LLungTrackBar.DisplayCurrentValue = false;
			this.LLungTrackBar.DisplayRange = false;
			this.LLungTrackBar.DisplayTicks = false;
			this.LLungTrackBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LLungTrackBar.Dock")));
			this.LLungTrackBar.DoubleBufferRenderingMode = false;
			this.LLungTrackBar.Enabled = ((bool)(resources.GetObject("LLungTrackBar.Enabled")));
			this.LLungTrackBar.Font = ((System.Drawing.Font)(resources.GetObject("LLungTrackBar.Font")));
			this.LLungTrackBar.ForceFontToFit = false;
			this.LLungTrackBar.GradientBackground = true;
			this.LLungTrackBar.GradientBottomColor = System.Drawing.Color.White;
			this.LLungTrackBar.GradientTopColor = System.Drawing.Color.DarkGray;
			this.LLungTrackBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LLungTrackBar.ImeMode")));
			this.LLungTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("LLungTrackBar.Location")));
			this.LLungTrackBar.MaxValue = 9;
			this.LLungTrackBar.MinValue = 0;
			this.LLungTrackBar.Name = "LLungTrackBar";
			this.LLungTrackBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LLungTrackBar.RightToLeft")));
			this.LLungTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("LLungTrackBar.Size")));
			this.LLungTrackBar.SliderColor = System.Drawing.SystemColors.ControlDark;
			this.LLungTrackBar.SliderHandleHeight = 12;
			this.LLungTrackBar.TabIndex = ((int)(resources.GetObject("LLungTrackBar.TabIndex")));
			this.LLungTrackBar.TransparentBackgroundForImage = false;
			this.LLungTrackBar.UseBackgroundImage = false;
			this.LLungTrackBar.Visible = ((bool)(resources.GetObject("LLungTrackBar.Visible")));
			// 
			// HeartTrackBar
			// 
			this.HeartTrackBar.AccessibleDescription = resources.GetString("HeartTrackBar.AccessibleDescription");
			this.HeartTrackBar.AccessibleName = resources.GetString("HeartTrackBar.AccessibleName");
			this.HeartTrackBar.Align = OpenSaveLibrary.TicksAlign.Right;
			this.HeartTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("HeartTrackBar.Anchor")));
			this.HeartTrackBar.AutoScroll = ((bool)(resources.GetObject("HeartTrackBar.AutoScroll")));
			this.HeartTrackBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("HeartTrackBar.AutoScrollMargin")));
			this.HeartTrackBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("HeartTrackBar.AutoScrollMinSize")));
			this.HeartTrackBar.BackColor = System.Drawing.SystemColors.ControlDark;
			this.HeartTrackBar.BackgroundImage = null;
			this.HeartTrackBar.BigStep = 1;
			this.HeartTrackBar.Border = true;
			this.HeartTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.Raised;
			this.HeartTrackBar.CurrentValue = 5;
			this.HeartTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.None;
			this.HeartTrackBar.DisplayCurrentValue = false;
			this.HeartTrackBar.DisplayRange = false;
			this.HeartTrackBar.DisplayTicks = false;
			this.HeartTrackBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("HeartTrackBar.Dock")));
			this.HeartTrackBar.DoubleBufferRenderingMode = false;
			this.HeartTrackBar.Enabled = ((bool)(resources.GetObject("HeartTrackBar.Enabled")));
			this.HeartTrackBar.Font = ((System.Drawing.Font)(resources.GetObject("HeartTrackBar.Font")));
			this.HeartTrackBar.ForceFontToFit = false;
			this.HeartTrackBar.GradientBackground = true;
			this.HeartTrackBar.GradientBottomColor = System.Drawing.Color.White;
			this.HeartTrackBar.GradientTopColor = System.Drawing.Color.DarkGray;
			this.HeartTrackBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("HeartTrackBar.ImeMode")));
			this.HeartTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("HeartTrackBar.Location")));
			this.HeartTrackBar.MaxValue = 9;
			this.HeartTrackBar.MinValue = 0;
			this.HeartTrackBar.Name = "HeartTrackBar";
			this.HeartTrackBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("HeartTrackBar.RightToLeft")));
			this.HeartTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("HeartTrackBar.Size")));
			this.HeartTrackBar.SliderColor = System.Drawing.SystemColors.ControlDark;
			this.HeartTrackBar.SliderHandleHeight = 12;
			this.HeartTrackBar.TabIndex = ((int)(resources.GetObject("HeartTrackBar.TabIndex")));
			this.HeartTrackBar.TransparentBackgroundForImage = false;
			this.HeartTrackBar.UseBackgroundImage = false;
			this.HeartTrackBar.Visible = ((bool)(resources.GetObject("HeartTrackBar.Visible")));
			// 
			// BowelTrackBar
			// 
			this.BowelTrackBar.AccessibleDescription = resources.GetString("BowelTrackBar.AccessibleDescription");
			this.BowelTrackBar.AccessibleName = resources.GetString("BowelTrackBar.AccessibleName");
			this.BowelTrackBar.Align = OpenSaveLibrary.TicksAlign.Right;
			this.BowelTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BowelTrackBar.Anchor")));
			this.BowelTrackBar.AutoScroll = ((bool)(resources.GetObject("BowelTrackBar.AutoScroll")));
			this.BowelTrackBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("BowelTrackBar.AutoScrollMargin")));
			this.BowelTrackBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("BowelTrackBar.AutoScrollMinSize")));
			this.BowelTrackBar.BackColor = System.Drawing.SystemColors.ControlDark;
			this.BowelTrackBar.BackgroundImage = null;
			this.BowelTrackBar.BigStep = 1;
			this.BowelTrackBar.Border = true;
			this.BowelTrackBar.BorderAppearance = OpenSaveLibrary.BorderStyleType.Raised;
			this.BowelTrackBar.CurrentValue = 5;
			this.BowelTrackBar.CurrentVisualType = OpenSaveLibrary.VisualType.None;
			this.BowelTrackBar.DisplayCurrentValue = false;
			this.BowelTrackBar.DisplayRange = false;
			this.BowelTrackBar.DisplayTicks = false;
			this.BowelTrackBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BowelTrackBar.Dock")));
			this.BowelTrackBar.DoubleBufferRenderingMode = false;
			this.BowelTrackBar.Enabled = ((bool)(resources.GetObject("BowelTrackBar.Enabled")));
			this.BowelTrackBar.Font = ((System.Drawing.Font)(resources.GetObject("BowelTrackBar.Font")));
			this.BowelTrackBar.ForceFontToFit = false;
			this.BowelTrackBar.GradientBackground = true;
			this.BowelTrackBar.GradientBottomColor = System.Drawing.Color.White;
			this.BowelTrackBar.GradientTopColor = System.Drawing.Color.DarkGray;
			this.BowelTrackBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BowelTrackBar.ImeMode")));
			this.BowelTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("BowelTrackBar.Location")));
			this.BowelTrackBar.MaxValue = 9;
			this.BowelTrackBar.MinValue = 0;
			this.BowelTrackBar.Name = "BowelTrackBar";
			this.BowelTrackBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BowelTrackBar.RightToLeft")));
			this.BowelTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("BowelTrackBar.Size")));
			this.BowelTrackBar.SliderColor = System.Drawing.SystemColors.ControlDark;
			this.BowelTrackBar.SliderHandleHeight = 12;
			this.BowelTrackBar.TabIndex = ((int)(resources.GetObject("BowelTrackBar.TabIndex")));
			this.BowelTrackBar.TransparentBackgroundForImage = false;
			this.BowelTrackBar.UseBackgroundImage = false;
			this.BowelTrackBar.Visible = ((bool)(resources.GetObject("BowelTrackBar.Visible")));
			// 
			// simbabyPictureBox
			// 
			this.simbabyPictureBox.AccessibleDescription = resources.GetString("simbabyPictureBox.AccessibleDescription");
			this.simbabyPictureBox.AccessibleName = resources.GetString("simbabyPictureBox.AccessibleName");
			this.simbabyPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("simbabyPictureBox.Anchor")));
			this.simbabyPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("simbabyPictureBox.BackgroundImage")));
			this.simbabyPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("simbabyPictureBox.Dock")));
			this.simbabyPictureBox.Enabled = ((bool)(resources.GetObject("simbabyPictureBox.Enabled")));
			this.simbabyPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("simbabyPictureBox.Font")));
			this.simbabyPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("simbabyPictureBox.Image")));
			this.simbabyPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("simbabyPictureBox.ImeMode")));
			this.simbabyPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("simbabyPictureBox.Location")));
			this.simbabyPictureBox.Name = "simbabyPictureBox";
			this.simbabyPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("simbabyPictureBox.RightToLeft")));
			this.simbabyPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("simbabyPictureBox.Size")));
			this.simbabyPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("simbabyPictureBox.SizeMode")));
			this.simbabyPictureBox.TabIndex = ((int)(resources.GetObject("simbabyPictureBox.TabIndex")));
			this.simbabyPictureBox.TabStop = false;
			this.simbabyPictureBox.Text = resources.GetString("simbabyPictureBox.Text");
			this.simbabyPictureBox.Visible = ((bool)(resources.GetObject("simbabyPictureBox.Visible")));
			// 
			// SoundAction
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
			this.Name = "SoundAction";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.contentPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Init the event handlers.
		/// </summary>

		private void InitializeEventHandlers()
		{
			// A single delegate serves every track bar, and OnTrackBarChange tells them apart by
			// comparing the sender.
			TrackBarHandler = new OpenSaveLibrary.VolumeTrackBar.ValueChangedDelegate(OnTrackBarChange);

			// Subscribe to events
			RLungTrackBar.ValueChanged += TrackBarHandler;
			LLungTrackBar.ValueChanged += TrackBarHandler;
			HeartTrackBar.ValueChanged += TrackBarHandler;
			
			// In SIMNEWB mode the hidden bowel bar is never subscribed, so its value changes leave
			// the bowel label and check box alone.
			if (RuntimeModeController.Instance.CurrentMode != RuntimeMode.SIMNEWB)
			{
				// No bowel in SIMNEWB mode.
				BowelTrackBar.ValueChanged += TrackBarHandler;
			}
			
			// The lines and torso are drawn by this handler on the content panel rather than in
			// OnPaint, so their coordinates are in the panel's space, where the picture boxes and
			// dropdowns also live.
			contentPanel.Paint += new PaintEventHandler(OnContentPanelPaint);
		}

		/// <summary>
		/// Init the tool tip handler.
		/// </summary>

		private void InitializeToolTip()
		{
			ToolTip toolTip = new ToolTip();
			// The tips appear after half a second of hovering.
			toolTip.InitialDelay = 500;
			
			toolTip.SetToolTip(RLung, Params.resTranslate("rightLungSoundText"));
			toolTip.SetToolTip(RLungTrackBar, Params.resTranslate("rightLungVolumeText"));
			toolTip.SetToolTip(LLung, Params.resTranslate("leftLungSoundText"));
			toolTip.SetToolTip(LLungTrackBar, Params.resTranslate("leftLungVolumeText"));
			toolTip.SetToolTip(Heart, Params.resTranslate("heartSoundText"));
			toolTip.SetToolTip(HeartTrackBar, Params.resTranslate("heartVolumeText"));
			toolTip.SetToolTip(Bowel, Params.resTranslate("bowelSoundText"));
			toolTip.SetToolTip(BowelTrackBar, Params.resTranslate("bowelVolumeText"));
		}

		/// <summary>
		/// Paint the form.
		/// </summary>
		/// <param name="pe">Paint event handler.</param>
	
		protected override void OnPaint(PaintEventArgs pe)
		{
			// Paint the base components (title, etc).
			base.OnPaint(pe);
		}
		
		/// <summary>
		/// Paint the content panel.
		/// </summary>
		/// <param name="sender">Sound which sent the event.</param>
		/// <param name="args">Paint event handler.</param>
	
		protected void OnContentPanelPaint(object sender, PaintEventArgs args)
		{
			// TorsoImage is still null while InitializeComponent runs, so any paint that arrives
			// before the constructor assigns it draws nothing.
			if (TorsoImage != null) // The content panel was painted.
			{
				Graphics g = args.Graphics;

				Pen pen = new Pen(Color.Blue,2);
				pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

				// The image takes the bounds of the hidden picture box, so the arrow end points
				// computed from that box land on it.
				g.DrawImage(TorsoImage, currentPictureBox.Bounds);

				// Each line starts at mid-height on the dropdown edge facing the torso. That is
				// the right edge for RLung and Heart, which sit to the left of the image, and the
				// left edge for LLung and Bowel, which sit to the right of it.
				g.DrawLine(pen,RLung.Right,RLung.Top+RLung.Height/2,rlung_x2,rlung_y2);
				g.DrawLine(pen,LLung.Left,LLung.Top+LLung.Height/2,llung_x2,llung_y2);
				
				// The bowel line is skipped in SIMNEWB, matching its hidden controls.
				if (RuntimeModeController.Instance.CurrentMode != RuntimeMode.SIMNEWB)
				{
					// No bowel in SIMNEWB mode.
					g.DrawLine(pen,Bowel.Left,Bowel.Top+Bowel.Height/2,bowel_x2,bowel_y2);
				}
				
				g.DrawLine(pen,Heart.Right,Heart.Top+Heart.Height/2,heart_x2,heart_y2);

				// Only the pen created here is disposed, since the Graphics belongs to the paint
				// event.
				pen.Dispose();
			}
		}

		/// <summary>
		/// Raised when the value changed.
		/// </summary>
		/// <param name="sender">Volume track bar.</param>
		/// <param name="newValue">New value.</param>

		protected void OnTrackBarChange(OpenSaveLibrary.VolumeTrackBar sender, int newValue)
		{
			// Determine what control the event originated from.
			if (sender == RLungTrackBar)
			{
				// Change their status.
				RLungLabel.Text = RLungTrackBar.CurrentValue.ToString();
				// Checking the box is what makes getAttributes, getAssociatedCode and
				// getIdentification include this volume. Moving a bar therefore always marks its
				// volume as changed until the box is cleared by hand.
				changeRLVol.Checked = true;
			}
			
			if (sender == LLungTrackBar)
			{
				// Change their status.
				LLungLabel.Text = LLungTrackBar.CurrentValue.ToString();
				changeLLVol.Checked = true;
			}
			
			if (sender == HeartTrackBar)
			{
				// Change their status.
				HeartLabel.Text = HeartTrackBar.CurrentValue.ToString();
				changeHVol.Checked = true;
			}
			
			if (sender == BowelTrackBar)
			{
				// Even if the bowel bar reports a change, SIMNEWB mode ignores it, because
				// getAttributes writes "-;" for the bowel volume there anyway.
				if (RuntimeModeController.Instance.CurrentMode != RuntimeMode.SIMNEWB)
				{
					// No bowel in SIMNEWB mode.
					
					// Change their status.
					BowelLabel.Text = BowelTrackBar.CurrentValue.ToString();
					changeBVol.Checked = true;
				}
			}
		}

		/// <summary>
		/// Determines whether the ScenarioElement comply to the definition of EventType.
		/// </summary>
		/// <returns>
		/// True if the scenarioElement is an event.
		/// False if it is an action.
		/// </returns>
		
		public override bool isEventType()
		{
			// I am an action.
			return false;
		}

		/// <summary>
		/// Dipose of the resources (other than memory) used by the control.
		/// </summary>
		/// <param name="disposing">Is the class being disposed or not.</param>
	
		protected override void Dispose(bool disposing)
		{
			// The designer container does not track the torso images loaded in the constructor,
			// so they are released here too.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				// TorsoImage refers to one of these two objects, so it is not disposed on its own.
				if (SimManImage != null) SimManImage.Dispose();
				if (SimBabyImage != null) SimBabyImage.Dispose();
			}
			
			base.Dispose(disposing);
		}

		/// <summary>
		/// Unpack the object's attributes.
		/// </summary>
		/// <param name="attributes">The attributes.</param>
		
		public override void UnPackAttributes(string attributes)
		{
			// The expected form is an optional "NS" marker, then sound fields for left lung, right
			// lung, heart and bowel, then volume fields in the same order, all separated by ";".
			// For example, "NS;3;-;-;-;-;7;-;-;" sets a left-lung sound from id 3 and a right-lung
			// volume of 7.
			SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(attributes, ";");

			string token = string.Empty;
			
			// Is this a new sound system file or a legacy file?
			bool newSoundSystem = false;

			try
			{
				// An empty string returns here and leaves every control unchanged.
				if (tokenizer.HasMoreTokens())
				{
					token = tokenizer.NextToken();
					// Without the "NS" marker the fields are read in the legacy way. Every sound
					// field must then be a number, since int.Parse fails on "-", and both ways map
					// the stored sound id to a dropdown index through Sounds.
					if (token.Equals("NS"))
					{
						newSoundSystem = true;
						token = tokenizer.NextToken();
					} 

					// A "-" in the new format leaves this at 0, which selects "No change".
					int comboBoxSelection = 0;
					
					if (newSoundSystem)
					{
						// New sound system.

						// Left Lungs.
						if (!token.Equals("-"))
						{
							comboBoxSelection = Sounds.getLungChoiceIdFromSoundId(int.Parse(token));
						}
					}
					else
					{
						// Legacy sound system.
						comboBoxSelection = int.Parse(token);
						
						// If SimMonitor1M file, adjust the dropdown numbering.
						comboBoxSelection = Sounds.getLungChoiceIdFromSoundId(comboBoxSelection);
					}
					
					// A mapped index beyond the list makes SelectedIndex throw. The catch below
					// then ends unpacking, so this and every later field keeps its current value.
					this.LLung.SelectedIndex = comboBoxSelection;
				}
				else
				{
					return;
				}

				// A string that ends early leaves the controls for the missing fields as they are.
				if (tokenizer.HasMoreTokens())
				{
					token = tokenizer.NextToken();
					int comboBoxSelection = 0;
					
					if (newSoundSystem)
					{
						// New sound system.
						
						// Right Lungs.
						if (!token.Equals("-"))
						{
							comboBoxSelection = int.Parse(token);
							comboBoxSelection = Sounds.getLungChoiceIdFromSoundId(comboBoxSelection);
						}
					}
					else
					{
						// Legacy sound system.
						comboBoxSelection = int.Parse(token);
						
						// If SimMonitor1M file, adjust the dropdown numbering.
						comboBoxSelection = Sounds.getLungChoiceIdFromSoundId(comboBoxSelection);
					}
					
					this.RLung.SelectedIndex = comboBoxSelection;
				}

				if (tokenizer.HasMoreTokens())
				{
					token = tokenizer.NextToken();
					int comboBoxSelection = 0;
					
					if (newSoundSystem)
					{
						// New sound system.

						// Heart.
						if (!token.Equals("-"))
						{
							comboBoxSelection = int.Parse(token);
							comboBoxSelection = Sounds.getHeartChoiceIdFromSoundId(comboBoxSelection);
						}
					}
					else
					{
						// Legacy sound system.
						comboBoxSelection = int.Parse(token);
						
						// If SimMonitor1M file, adjust the dropdown numbering.
						comboBoxSelection = Sounds.getHeartChoiceIdFromSoundId(comboBoxSelection);
					}
					
					this.Heart.SelectedIndex = comboBoxSelection;
				}

				if (tokenizer.HasMoreTokens())
				{
					token = tokenizer.NextToken();
					
					int comboBoxSelection = 0;
					
					if (newSoundSystem)
					{
						// New sound system.
						
						// Bowel.
						if (!token.Equals("-"))
						{
							comboBoxSelection = int.Parse(token);
							comboBoxSelection = Sounds.getBowelChoiceIdFromSoundId(comboBoxSelection);
						}
					}
					else
					{
						// Legacy sound system.
						comboBoxSelection = int.Parse(token);
						
						// If SimMonitor1M file, adjust the dropdown numbering.
						comboBoxSelection = Sounds.getBowelChoiceIdFromSoundId(comboBoxSelection);
					}
					
					this.Bowel.SelectedIndex = comboBoxSelection;
				}

				// For each volume field, "-" only clears the check box and keeps the bar's value.
				// A number sets the box, the bar and the label, and a number outside 0 to 9 is
				// handled by the track bar itself.
				if (tokenizer.HasMoreTokens())
				{
					token = tokenizer.NextToken();
					
					if (token.Equals("-"))
					{
						this.changeLLVol.Checked = false;
					}
					else
					{
						this.changeLLVol.Checked = true;
						this.LLungTrackBar.CurrentValue = Int32.Parse(token);
						this.LLungLabel.Text = this.LLungTrackBar.CurrentValue.ToString();
					}
				}

				if (tokenizer.HasMoreTokens())
				{
					token = tokenizer.NextToken();
					
					if (token.Equals("-"))
					{
						this.changeRLVol.Checked = false;
					}
					else
					{
						this.changeRLVol.Checked = true;
						this.RLungTrackBar.CurrentValue = Int32.Parse(token);
						this.RLungLabel.Text = this.RLungTrackBar.CurrentValue.ToString();
					}
				}

				if (tokenizer.HasMoreTokens())
				{
					token = tokenizer.NextToken();
					
					if (token.Equals("-"))
					{
						this.changeHVol.Checked = false;
					}
					else
					{
						this.changeHVol.Checked = true;
						this.HeartTrackBar.CurrentValue = Int32.Parse(token);
						this.HeartLabel.Text = this.HeartTrackBar.CurrentValue.ToString();
					}
				}

				if (tokenizer.HasMoreTokens())
				{
					token = tokenizer.NextToken();
					
					if (token.Equals("-"))
					{
						this.changeBVol.Checked = false;
					}
					else
					{
						this.changeBVol.Checked = true;
						this.BowelTrackBar.CurrentValue = Int32.Parse(token);
						this.BowelLabel.Text = this.BowelTrackBar.CurrentValue.ToString();
					}
				}
			}
			catch (Exception exception)
			{
				// Errors are logged and not rethrown, so the caller cannot tell a partly applied
				// string from a fully applied one.
				if (Log.IsErrorEnabled)
					Log.Error("UnpackAttributes()", exception);
			}
		}

		/// <summary>
		/// Sets the attributes.
		/// </summary>

		public override void setAttributes()
		{
			// This snapshot is what onCancel unpacks, so it must be taken before the user edits
			// the dialog for Cancel to restore that earlier state.
			theCancelAttributes = getAttributes();
		}

		/// <summary>
		/// Gets the attributes.
		/// </summary>
		/// <returns>The attributes.</returns>
		
		public override string getAttributes()
		{
			// Output always starts with "NS;" so UnPackAttributes takes the new-format path, where
			// "-" is allowed.
			string attributes = "NS;";
			
			try
			{
				int selectedIndex = this.LLung.SelectedIndex;
				
				// Index 0, meaning "No change", and -1, meaning nothing selected, both write "-".
				// Any other index is stored as the sound id from Sounds, not as the raw index.
				if (selectedIndex > 0)
				{
					// Renumber the dropdown for SimMonitor1M in this special case.
					selectedIndex = Sounds.getLungSoundIdFromChoiceId(selectedIndex);

					attributes += selectedIndex + ";";
				}
				else
				{
					attributes += "-;";
				}
				
				selectedIndex = this.RLung.SelectedIndex;
				if (selectedIndex > 0)
				{
					// Renumber the dropdown for SimMonitor1M in this special case.
					selectedIndex = Sounds.getLungSoundIdFromChoiceId(selectedIndex);

					attributes += selectedIndex + ";";
				}
				else
				{
					attributes += "-;";
				}
				
				selectedIndex = this.Heart.SelectedIndex;
				if (selectedIndex > 0)
				{
					// Renumber the dropdown for SimMonitor1M in this special case.
					selectedIndex = Sounds.getHeartSoundIdFromChoiceId(selectedIndex);

					attributes += selectedIndex + ";";
				}
				else
				{
					attributes += "-;";
				}
				
				if (RuntimeModeController.Instance.CurrentMode != RuntimeMode.SIMNEWB)
				{
					// No bowel in SIMNEWB mode.
					selectedIndex = this.Bowel.SelectedIndex;
					if (selectedIndex > 0)
					{
						// Renumber the dropdown for SimMonitor1M in this special case.
						selectedIndex = Sounds.getBowelSoundIdFromChoiceId(selectedIndex);
	
						attributes += selectedIndex + ";";
					}
					else
					{
						attributes += "-;";
					}
				}
				else
				{
					// In SIMNEWB mode the bowel sound field is written as "0;" rather than "-;".
					// On reading it back, the "0" goes through getBowelChoiceIdFromSoundId like
					// any other id.
					attributes += "0;";
				}
				
				// The volume fields follow the sound fields in the same organ order. For example,
				// left-lung choice 2 with only a heart volume of 5 gives "NS;<id>;-;-;-;-;-;5;-;".
				if (this.changeLLVol.Checked)
					attributes += this.LLungTrackBar.CurrentValue + ";";
				else
					attributes += "-;";
				
				if (this.changeRLVol.Checked)
					attributes += this.RLungTrackBar.CurrentValue + ";";
				else
					attributes += "-;";
				
				if (this.changeHVol.Checked)
					attributes += this.HeartTrackBar.CurrentValue + ";";
				else
					attributes += "-;";
				
				if (RuntimeModeController.Instance.CurrentMode != RuntimeMode.SIMNEWB)
				{
					// No bowel in SIMNEWB mode.
					if (this.changeBVol.Checked)
						attributes += this.BowelTrackBar.CurrentValue + ";";
					else
						attributes += "-;";
				}
				else
				{
					// No bowel in SIMNEWB mode.
					attributes += "-;";
				}
			}
			catch (Exception exception)
			{
				// After an exception, the string built so far is returned, so it may hold fewer
				// than eight fields.
				if (Log.IsErrorEnabled)
					Log.Error("getAttributes()", exception);
			}

			return attributes;
		}

		/// <summary>
		/// Gets the associated code.
		/// </summary>
		/// <returns>The associated code.</returns>
		
		public override string getAssociatedCode()
		{
			// The flag tells that a command has already been written, and it decides whether the
			// next command needs a "+" separator. For example, left lung
			// choice 2 with no volume, plus heart volume 5, gives "BS,0,<id>+V,6,5".
			bool commandWritten = false;
			string associatedCode = string.Empty;
			
			try
			{
				// For each organ, a chosen sound writes "BS", "HS" or "OS" with its sound id, and
				// the form ending in "V" adds the volume when its box is checked. A volume with no
				// sound writes a "V" command with the number used for that organ.
				int selectedIndex = this.LLung.SelectedIndex;
				
				if (selectedIndex > 0)
				{
					// Renumber the dropdown for SimMonitor1M in this special case.
					selectedIndex = Sounds.getLungSoundIdFromChoiceId(selectedIndex);
					
					if (this.changeLLVol.Checked)
						associatedCode = "BSV,0," + selectedIndex + "," + LLungTrackBar.CurrentValue;
					else
						associatedCode = "BS,0," + selectedIndex;

					commandWritten = true;
				}
				else
				{
					if (this.changeLLVol.Checked)
					{
						// The numbers stand as the code has them: left lung uses 0 in BS commands
						// but 2 in its V command, and right lung uses 1 and 0 respectively.
						associatedCode = "V,2," + LLungTrackBar.CurrentValue;
						commandWritten = true;
					}
				}

				selectedIndex = this.RLung.SelectedIndex;
				if (selectedIndex > 0)
				{
					// A "+" is written only when an earlier command exists, so the result never
					// starts with or doubles the separator.
					if (commandWritten) associatedCode += "+";
					
					// Renumber the dropdown for SimMonitor1M in this special case.
					selectedIndex = Sounds.getLungSoundIdFromChoiceId(selectedIndex);
					
					if (this.changeRLVol.Checked)
						associatedCode += "BSV,1," + selectedIndex + "," + RLungTrackBar.CurrentValue;
					else
						associatedCode += "BS,1," + selectedIndex;
					
					commandWritten = true;
				}
				else
				{
					if (this.changeRLVol.Checked)
					{
						if (commandWritten) associatedCode += "+";

						associatedCode += "V,0," + RLungTrackBar.CurrentValue;
						commandWritten = true;
					}
				}
				
				selectedIndex = this.Heart.SelectedIndex;
				if (selectedIndex > 0)
				{
					if (commandWritten) associatedCode += "+";
					
					// Renumber the dropdown for SimMonitor1M in this special case.
					selectedIndex = Sounds.getHeartSoundIdFromChoiceId(selectedIndex);
					
					if (this.changeHVol.Checked)
						associatedCode += "HSV," + selectedIndex + "," + HeartTrackBar.CurrentValue;
					else
						associatedCode += "HS," + selectedIndex;
					
					commandWritten = true;
				}
				else
				{
					if (this.changeHVol.Checked)
					{
						if (commandWritten) associatedCode += "+";

						associatedCode += "V,6," + HeartTrackBar.CurrentValue;
						commandWritten = true;
					}
				}
				
				// The bowel comes last, so commandWritten is not updated after it. SIMNEWB mode
				// writes no bowel command at all.
				if (RuntimeModeController.Instance.CurrentMode != RuntimeMode.SIMNEWB)
				{
					// No bowel in SIMNEWB mode.
					selectedIndex = this.Bowel.SelectedIndex;
					if (selectedIndex > 0)
					{
						if (commandWritten) associatedCode += "+";
						
						// Renumber the dropdown for SimMonitor1M in this special case.
						selectedIndex = Sounds.getBowelSoundIdFromChoiceId(selectedIndex);
						
						if (this.changeBVol.Checked)
							associatedCode += "OSV," + selectedIndex + "," + BowelTrackBar.CurrentValue;
						else
							associatedCode += "OS," + selectedIndex;
					}
					else
					{
						if (this.changeBVol.Checked)
						{
							if (commandWritten) associatedCode += "+";

							associatedCode += "V,4," + BowelTrackBar.CurrentValue;
						}
					}
				}
			}
			catch (Exception exception)
			{
				if (Log.IsErrorEnabled)
				{
					Log.Error("getAssociatedCode()", exception);
				}
			}
			
			// The result is an empty string when no sound is chosen and no volume box is checked,
			// or it is the partial string if an exception was logged.
			return associatedCode;
		}

		/// <summary>
		/// Gets the identification.
		/// </summary>
		/// <returns>The identification.</returns>
		
		public override string getIdentification()
		{
			// Entries are separated by "§". The header alone is kept in nochange so that an
			// unchanged string at the end shows that no organ added anything.
			string identification = Params.resTranslate("auscultationSoundsActionText") + "§";
			string nochange       = identification;
			
			try
			{
				int selectedIndex = this.LLung.SelectedIndex;
				bool volChange = this.changeLLVol.Checked;

				// An organ is listed when a sound is chosen, when its volume box is checked, or
				// both. Its entry starts with two spaces and the translated organ name.
				if (selectedIndex != 0 || volChange)
				{
					identification += "  " + Params.resTranslate("leftLungActionText") + ": ";
					// SelectedItem is the translated text added by fillComboBoxes, so the label
					// shows the sound's display name rather than its id.
					if (selectedIndex != 0) identification += LLung.SelectedItem;
					
					if (volChange)
						identification += "   " + Params.resTranslate("VolumeActionText") + ": " + this.LLungTrackBar.CurrentValue;
					
					identification += "§";
				}
				
				selectedIndex = this.RLung.SelectedIndex;
				volChange = this.changeRLVol.Checked;

				if (selectedIndex != 0 || volChange)
				{
					identification += "  " + Params.resTranslate("rightLungActionText") + ": ";
					if (selectedIndex != 0) identification += RLung.SelectedItem;
					
					if (volChange)
						identification += "   " + Params.resTranslate("VolumeActionText") + ": " + this.RLungTrackBar.CurrentValue;
					
					identification += "§";
				}
				
				selectedIndex = this.Heart.SelectedIndex;
				volChange = this.changeHVol.Checked;

				if (selectedIndex != 0 || volChange)
				{
					identification += "  " + Params.resTranslate("heartActionText") + ": ";
					if (selectedIndex != 0) identification += Heart.SelectedItem;
					
					if (volChange)
						identification += "   " + Params.resTranslate("VolumeActionText") + ": " + this.HeartTrackBar.CurrentValue;
					
					identification += "§";
				}
				
				if (RuntimeModeController.Instance.CurrentMode != RuntimeMode.SIMNEWB)
				{
					// No bowel in SIMNEWB mode.
					selectedIndex = this.Bowel.SelectedIndex;
					volChange     = this.changeBVol.Checked;

					if (selectedIndex != 0 || volChange)
					{
						identification += "  " + Params.resTranslate("bowelActionText") + ": ";
						if (selectedIndex != 0) identification += Bowel.SelectedItem;
						
						if (volChange)
							identification += "   " + Params.resTranslate("VolumeActionText") + ": " + this.BowelTrackBar.CurrentValue;
						
						identification += "§";
					}
				}
			}
			catch (Exception exception)
			{
				if (Log.IsErrorEnabled)
					Log.Error("getIdentification()", exception);
			}
			
			// If there are no changes.
			if (identification.Equals(nochange))
			{
				// With no changes, the "§"-separated form is replaced by a single line of the form
				// "header: No change".
				identification = Params.resTranslate("auscultationSoundsActionText") + ": " + Params.resTranslate("NoChangeText");
			}

			return identification;
		}

		/// <summary>
		/// Raised when the cancel button is pressed.
		/// </summary>

		protected override void onCancel()
		{
			// This restores the snapshot taken by setAttributes, going through the same parser
			// that loads saved actions.
			UnPackAttributes(theCancelAttributes);
		}

		/// <summary>
		/// When the form is exiting.
		/// </summary>

		public override void onExit()
		{
			// The base class's exit handling runs unchanged.
			base.onExit();
		}
	}
}

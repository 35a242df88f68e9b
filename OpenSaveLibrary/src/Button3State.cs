/*
 * A small panel shows one of three states (on, off, no change) as an image on a corner button.
 * When expanded, it grows into a popup with one choice button and one label per state. initCode
 * builds the four child buttons, the timers and the paint resources, and every state change goes
 * through setState, which syncs the corner image and the checked choice button before repainting.
 * Expansion starts after a hover delay (showTimer) or on a right click; collapse comes from
 * hideTimer, the Return key or another right click. In blocking mode expand and shrink resize the
 * panel in a synchronous loop, while in non-blocking mode animationTimer drives animateOneStep one
 * resize per tick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace OpenSaveLibrary
{
	/// <summary>
	/// A widget displaying the ON / OFF-state of boolean attribute. This widget's
	/// ToolTipControlReference property should be added to a ToolTip class.
	/// </summary>
	public class Button3State : Panel
	{
		/// <summary>
		/// There are two modes of how the expanded panel (on-off-nochange widget)
		/// can be rendered: blocking or non-blocking. With non-blocking you can continue
		/// using other parts of the software while the panel is still visibly expanded,
        /// in blocking, the panel must be collapsed before anything else might happen.
		/// </summary>
		public enum PopupRenderingModes { Blocking, Nonblocking };
		/// <summary>
		/// Used as the horizontal offset of each label box, the number of resize steps in normal
		/// style, the width step in fast style and the tick count at which timed expansion ends, so
		/// changing it changes all four.
		/// </summary>
		private const int MARGIN = 25;
		/// <summary>
		/// Chooses between the synchronous expand/shrink loops and the timer-driven animateOneStep
		/// in startExpand, startshrink and the right-click handler.
		/// </summary>
		private PopupRenderingModes popupRenderingMode = PopupRenderingModes.Blocking;

		/// <summary>
		/// How to trigger expanding the widget
		/// </summary>
		public enum behaviour { OPEN_WITH_MOUSEOVER, OPEN_WITH_RIGHTMOUSE };
		/// <summary>
		/// In mouseover mode right clicks on the corner button do nothing, because buttonMouseDown
		/// only toggles the popup when this is OPEN_WITH_RIGHTMOUSE.
		/// </summary>
		private behaviour currentBehaviour = behaviour.OPEN_WITH_MOUSEOVER;

		/// <summary>
		/// How to style the expansion animation of the panel
		/// </summary>
		public enum expandstyles { FAST, NORMAL};
		/// <summary>
		/// Only the blocking expand and shrink loops read this; the timed animation uses fixed
		/// steps.
		/// </summary>
		private expandstyles expandstyle = expandstyles.NORMAL;

		/// <summary>
		/// Possible states of the widget
		/// </summary>
		public enum states { NOCHANGE_STATE = -1, OFF_STATE = 0, ON_STATE = 1 };
		private states state = states.NOCHANGE_STATE;

		/// <summary>
		/// button is the corner control at (0,0) that stays visible when collapsed; the other three
		/// are the choices shown in the popup.
		/// </summary>
		private MultiStateButton button = null;
		private MultiStateButton onButton = null;
		private MultiStateButton offButton = null;
		private MultiStateButton noChangeButton = null;
		/// <summary>
		/// Only OnImage and OffImage are loaded from resources in initCode; noChangeImage stays
		/// null until NoChangeImage is set, and that null is what setState gives the corner button
		/// in the initial no-change state.
		/// </summary>
		private Image onImage = null;
		private Image offImage = null;
		private Image noChangeImage = null;

		/// <summary>
		/// Set only after an expansion finishes; shrink checks it so it never shrinks a collapsed
		/// panel, and timed shrinking clears it on its first tick.
		/// </summary>
		private bool expanded = false;
		private string onText = "closed";
		private string offText = "open";
		private string noChangeText = "no change";
		private string descriptionText = "";

		/// <summary>
		/// One handler instance per event is shared by all four child buttons, and the handlers
		/// tell the buttons apart by comparing sender.
		/// </summary>
		private MouseEventHandler buttonMouseDownListener;
		private EventHandler
			buttonMouseEnterListener,
			buttonMouseLeaveListener;

		/// <summary>
		/// showTimer delays expansion after the pointer enters the corner button, hideTimer delays
		/// collapse after it leaves, and animationTimer paces non-blocking animation; the first two
		/// both use timerDelay.
		/// </summary>
		private Timer
			showTimer = null,
			hideTimer = null,
			animationTimer = null;

		private int
			timerDelay = 200,
			animationTimerDelay = 5;

		private enum AnimationModes {Shrinking, Expanding, Nothing};
		private AnimationModes currentAnimationMode = AnimationModes.Nothing;

		/// <summary>
		/// Shared by both timed directions: expanding counts up toward MARGIN and shrinking counts
		/// down to 0, so reversing midway undoes exactly the steps taken; after 10 expand ticks
		/// (+80 px width, +28 px height) a shrink runs 10 ticks and removes the same amounts.
		/// </summary>
		private int animationStepCounter;
		private int buttonWidth = 16;
		private int buttonHeight = 16;
		/// <summary>
		/// Images come from the embedded resource set with this name in the executing assembly;
		/// initCode reads OnImage and OffImage from it.
		/// </summary>
		private System.Resources.ResourceManager imageResource = new System.Resources.ResourceManager("OpenSaveLibrary.Button3StateImages", System.Reflection.Assembly.GetExecutingAssembly());

		public Button3State()
		{
			initCode(this.buttonWidth, this.buttonHeight);
		}

		public Button3State(int _width, int _height)
		{
			initCode(_width, _height);
		}

		/// <summary>
		/// Setting Width and Height here raises OnSizeChanged before button exists, which is why
		/// that override checks for null. The choice buttons sit at x=50, 110 and 170 with y=20,
		/// outside the collapsed bounds, so they stay clipped until the panel grows.
		/// </summary>
		private void initCode(int _width, int _height)
		{

			this.buttonWidth = _width;
			this.buttonHeight = _height;
			this.Width = _width;
			this.Height = _height;

			state = states.NOCHANGE_STATE;
			expanded = false;

			this.BackColor = Color.FromArgb(192, 192, 220);

			showTimer = new Timer();
			showTimer.Interval = timerDelay;
			showTimer.Tick += new EventHandler(showTimerTickListener);

			hideTimer = new Timer();
			hideTimer.Interval = timerDelay;
			hideTimer.Tick += new EventHandler(hideTimerTickListener);

			animationTimer = new Timer();
			animationTimer.Interval = animationTimerDelay;
			animationTimer.Tick += new EventHandler(animateOneStep);

			button = new MultiStateButton(this);
			noChangeButton = new MultiStateButton(this);
			onButton = new MultiStateButton(this);
			offButton = new MultiStateButton(this);


			button.Location = new Point(0, 0);
			button.Width = buttonWidth;
			button.Height = buttonHeight;
			button.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
			this.Controls.Add(button);

			onButton.Location = new Point(50, 20);
			onButton.Width = buttonWidth;
			onButton.Height = buttonHeight;
			onButton.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
			onButton.Name = "onButton";
			this.Controls.Add(onButton);

			offButton.Location = new Point(110, 20);
			offButton.Width = buttonWidth;
			offButton.Height = buttonHeight;
			offButton.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
			offButton.Name = "offButton";
			this.Controls.Add(offButton);

			noChangeButton.Location = new Point(170, 20);
			noChangeButton.Width = buttonWidth;
			noChangeButton.Height = buttonHeight;
			noChangeButton.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
			noChangeButton.Name = "noChangeButton";
			this.Controls.Add(noChangeButton);

			// Going through the properties also puts each image on its matching choice button.
			this.OnImage = (Image)imageResource.GetObject("ClosedButtonImage");
			this.OffImage = (Image)imageResource.GetObject("OpenButtonImage");


			buttonMouseDownListener = new MouseEventHandler(buttonMouseDown);
			button.MouseDown += buttonMouseDownListener;
			onButton.MouseDown += buttonMouseDownListener;
			offButton.MouseDown += buttonMouseDownListener;
			noChangeButton.MouseDown += buttonMouseDownListener;

			buttonMouseEnterListener = new EventHandler(buttonMouseEnter);
			button.MouseEnter += buttonMouseEnterListener;
			onButton.MouseEnter += buttonMouseEnterListener;
			offButton.MouseEnter += buttonMouseEnterListener;
			noChangeButton.MouseEnter += buttonMouseEnterListener;

			buttonMouseLeaveListener = new EventHandler(buttonMouseLeave);
			button.MouseLeave += buttonMouseLeaveListener;
			onButton.MouseLeave += buttonMouseLeaveListener;
			offButton.MouseLeave += buttonMouseLeaveListener;
			noChangeButton.MouseLeave += buttonMouseLeaveListener;

			// Paint resources for OnPaint; the bold font marks the label of the current state.
			textBrush = Brushes.Black;
			textFont = this.Font;
			textFontBold = new Font(textFont, FontStyle.Bold);
			textFormatter = new StringFormat();
			textFormatter.Alignment = StringAlignment.Center;
			textFormatter.LineAlignment = StringAlignment.Center;
			borderPen = Pens.Black;

			// Each label box is centred under its button: for onButton at x=50 with width 16, X =
			// 50 - 25 = 25 and width 66, so the box centre 25 + 33 = 58 matches the button centre
			// 50 + 8; Y is twice the button height, 32 for 16 px.
			onTextRect = new Rectangle(onButton.Location.X - Button3State.MARGIN,
				2 * this.buttonHeight, 50 + onButton.Width, 30);
			offTextRect = new Rectangle(offButton.Location.X - Button3State.MARGIN,
				2 * this.buttonHeight, 50 + offButton.Width, 30);
			noChangeTextRect = new Rectangle(noChangeButton.Location.X - Button3State.MARGIN,
				2 * this.buttonHeight, 50 + noChangeButton.Width, 30);
			// Starts with zero width; OnSizeChanged later stretches it over the space right of the
			// corner button.
			descriptionTextRect = new Rectangle(button.Right, 0, 0, 20);

			// Must run after all four buttons exist, since setState dereferences each of them.
			setState(states.NOCHANGE_STATE);
		}

		public expandstyles ExpandStyle
		{
			get { return expandstyle; }
			set { expandstyle = value; }
		}

		public behaviour Behaviour
		{
			get { return this.currentBehaviour; }
			// Switching back to mouseover restarts nothing here; the next mouse enter on the
			// corner button starts showTimer again.
			set
			{
				currentBehaviour = value;
				// kill timers if necessary, so we're safe when re-setting the property dynamically.
				if (currentBehaviour == behaviour.OPEN_WITH_RIGHTMOUSE && hideTimer != null
					&& showTimer != null)
				{
					hideTimer.Stop();
					showTimer.Stop();
				}
			}
		}

		public states State
		{
			get { return state; }
			set { setState(value); }
		}

		/// <summary>
		/// Returns the corner button, the only part visible while collapsed, so a ToolTip attached
		/// to it shows over the collapsed widget.
		/// </summary>
		public MultiStateButton ToolTipControlReference
		{
			get { return button; }
		}

		/// <summary>
		/// Changing an image updates the choice button at once, but the corner button keeps its old
		/// image until the next setState.
		/// </summary>
		public Image OnImage
		{
			get { return onImage; }
			set
			{
				onImage = value;
				if (onButton != null)
					onButton.ButtonImage = this.onImage;
			}
		}

		public Image OffImage
		{
			get { return offImage; }
			set
			{
				offImage = value;
				if (offButton != null)
					this.offButton.ButtonImage = this.offImage;
			}
		}

		public Image NoChangeImage
		{
			get { return noChangeImage; }
			set
			{
				noChangeImage = value;
				if (noChangeButton != null)
					this.noChangeButton.ButtonImage = this.noChangeImage;
			}
		}

		/// <summary>
		/// The text setters do not invalidate, so a new label appears on the next repaint.
		/// </summary>
		[Description("Select the text to associate with buttons ON-state")]
		public string OnText
		{
			get { return this.onText; }
			set { this.onText = value; }
		}

		[Description("Select the text to associate with buttons OFF-state")]
		public string OffText
		{
			get { return this.offText; }
			set { this.offText = value; }
		}

		[Description("Select the text to associate with buttons NOCHANGE-state")]
		public string NoChangeText
		{
			get { return this.noChangeText; }
			set { this.noChangeText = value; }
		}

		[Description("This text will display topmost in the expanded window")]
		public string DescriptionText
		{
			get { return this.descriptionText; }
			set { this.descriptionText = value; }
		}

		/// <summary>
		/// Clamped to 100–5000 ms (50 becomes 100, 8000 becomes 5000) and then copied to both
		/// showTimer and hideTimer.
		/// </summary>
		[Description("Set time-out for popup window show/hide behaviour")]
		public int TimerDelay
		{
			get { return this.timerDelay; }
			set
			{
				this.timerDelay = value;
				if (timerDelay > 5000)
					this.timerDelay = 5000;
				else if (timerDelay < 100)
					this.timerDelay = 100;

				if (showTimer != null)
					this.showTimer.Interval = timerDelay;
				if (hideTimer != null)
					this.hideTimer.Interval = timerDelay;
			}
		}

		[Description("Set delay for each step in popup window animation")]
		public int AnimationTimerDelay
		{
			get { return this.animationTimerDelay; }
			// Clamped to 10–100 ms per step; the initial 5 ms is applied in initCode without
			// passing through this range.
			set
			{
				if (value < 10) this.animationTimerDelay = 10;
				else if (value > 100) this.animationTimerDelay = 100;
				else this.animationTimerDelay = value;

				if (animationTimer != null)
					this.animationTimer.Interval = this.animationTimerDelay;
			}
		}

		/// <summary>
		/// Cycles no change → on → off → no change, the same order the Right arrow key uses.
		/// </summary>
		private void toggleState()
		{
			switch (this.state)
			{
				case states.NOCHANGE_STATE:
					this.state = states.ON_STATE;
					this.setState(this.state);
					break;
				case states.OFF_STATE:
					this.state = states.NOCHANGE_STATE;
					this.setState(this.state);
					break;
				case states.ON_STATE:
					this.state = states.OFF_STATE;
					this.setState(this.state);
					break;
				default:
					break;
			}
			this.Invalidate();
		}

		/// <summary>
		/// Keeps the three-way invariant: exactly one choice button is CHECKED and the corner image
		/// matches the state. A value outside the enum is still stored in state but changes no
		/// button.
		/// </summary>
		private void setState(states _state)
		{
			this.state = _state;
			switch (_state)
			{
				case states.NOCHANGE_STATE:
					this.button.ButtonImage = this.noChangeImage;

					this.noChangeButton.CurrentState = MultiStateButton.states.CHECKED;
					this.onButton.CurrentState = MultiStateButton.states.NORMAL;
					this.offButton.CurrentState = MultiStateButton.states.NORMAL;
					break;
				case states.ON_STATE:
					this.button.ButtonImage = this.onImage;

					this.noChangeButton.CurrentState = MultiStateButton.states.NORMAL;
					this.onButton.CurrentState = MultiStateButton.states.CHECKED;
					this.offButton.CurrentState = MultiStateButton.states.NORMAL;
					break;
				case states.OFF_STATE:
					this.button.ButtonImage = this.offImage;

					this.noChangeButton.CurrentState = MultiStateButton.states.NORMAL;
					this.onButton.CurrentState = MultiStateButton.states.NORMAL;
					this.offButton.CurrentState = MultiStateButton.states.CHECKED;
					break;
			}
			this.button.Invalidate();
			this.Invalidate();
		}

		/// <summary>
		/// Public wrapper so outside code can run the protected hover handling.
		/// </summary>
		public void CallOnMouseHover(EventArgs e)
		{
			OnMouseHover(e);
		}

		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover(e);
		}

		/// <summary>
		/// A left click on the corner button cycles the state, and a left click on a choice button
		/// selects that state. A right click on the corner button opens or closes the popup, but
		/// only in right-click mode.
		/// </summary>
		protected void buttonMouseDown(object sender, MouseEventArgs mea)
		{

			if (mea.Button == MouseButtons.Left)
			{
				if (sender == this.button)
				{
					this.toggleState();
				}
				else if (sender == this.noChangeButton)
				{
					this.state = states.NOCHANGE_STATE;
					this.setState(this.state);
				}
				else if (sender == this.onButton)
				{
					this.state = states.ON_STATE;
					this.setState(state);
				}
				else if (sender == this.offButton)
				{
					this.state = states.OFF_STATE;
					this.setState(state);
				}
			}
			else if (mea.Button == MouseButtons.Right)
			{
				if (sender == this.button && currentBehaviour == behaviour.OPEN_WITH_RIGHTMOUSE)
				{
					// In non-blocking mode a right click during an unfinished expansion reverses
					// it, since expanded is still false then. A right click during shrinking
					// switches back to expanding, and the counter continues from where it was.
					if( popupRenderingMode == PopupRenderingModes.Nonblocking )
					{
						if( this.expanded )
							startshrink();
						else if( !this.expanded && this.currentAnimationMode == AnimationModes.Expanding)
							startshrink();
						else
							startExpand();
					}
					else
					{
						if( this.expanded )
							shrink();
						else
							expand();
                    }
				}
			}
		}

		private Rectangle onTextRect;
		private Rectangle offTextRect;
		private Rectangle noChangeTextRect;
		private Rectangle descriptionTextRect;

		private StringFormat textFormatter;
		private Brush textBrush;
		private Pen borderPen;
		private Font textFont;
		private Font textFontBold;

		/// <summary>
		/// Labels, button borders, the description and the separator line are drawn only while
		/// expanded. The line at the corner button's height separates the header row from the
		/// choices.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (expanded)
			{
				if (state == states.ON_STATE)
					e.Graphics.DrawString(onText, textFontBold, textBrush, onTextRect, textFormatter);
				else
					e.Graphics.DrawString(onText, textFont, textBrush, onTextRect, textFormatter);
				if (state == states.OFF_STATE)
					e.Graphics.DrawString(offText, textFontBold, textBrush, offTextRect, textFormatter);
				else
					e.Graphics.DrawString(offText, textFont, textBrush, offTextRect, textFormatter);
				if (state == states.NOCHANGE_STATE)
					e.Graphics.DrawString(noChangeText, textFontBold, textBrush, noChangeTextRect, textFormatter);
				else
					e.Graphics.DrawString(noChangeText, textFont, textBrush, noChangeTextRect, textFormatter);

				e.Graphics.DrawRectangle(borderPen, onButton.Bounds);
				e.Graphics.DrawRectangle(borderPen, offButton.Bounds);
				e.Graphics.DrawRectangle(borderPen, noChangeButton.Bounds);

				e.Graphics.DrawString(descriptionText, textFont, textBrush, descriptionTextRect, textFormatter);
				e.Graphics.DrawLine(borderPen, 0, button.Height, this.Width, button.Height);
			}
			
			base.OnPaint(e);
		}

		/// <summary>
		/// The null check covers the size change raised from initCode before button is created.
		/// Afterwards the description box spans the width right of the corner button, e.g. 216 - 16
		/// = 200 px when fully expanded with default sizes.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			if (button != null)
			{
				this.descriptionTextRect.Size = new Size(this.Width - button.Width, button.Height);
			}
			base.OnSizeChanged(e);
		}

		/// <summary>
		/// Brings the panel above its siblings and repaints the parent so the popup draws over
		/// neighbouring controls. Entering the corner while collapsed in mouseover mode starts the
		/// show delay. Entering any child while expanded cancels a pending hide, so moving into a
		/// choice keeps the popup open. The last call reaches Panel's handler, not the override
		/// below, so it raises MouseEnter without touching the timers.
		/// </summary>
		protected void buttonMouseEnter(object sender, EventArgs e)
		{
			this.BringToFront();
			this.Parent.Invalidate();

			if (!this.expanded && sender == button)
			{
				if (currentBehaviour ==
					behaviour.OPEN_WITH_MOUSEOVER)
				{
					showTimer.Start();
				}
			}
			else if( this.expanded )
				this.hideTimer.Stop();
			base.OnMouseEnter(e);
		}

		/// <summary>
		/// Leaving any child cancels a pending expansion and starts the hide delay. This happens in
		/// both behaviours, so a popup opened by right click also collapses when the pointer
		/// leaves.
		/// </summary>
		protected void buttonMouseLeave(object sender, EventArgs e)
		{
			if (showTimer.Enabled)
				showTimer.Stop();
			hideTimer.Start();
		}

		/// <summary>
		/// Reaching the panel area between the buttons also cancels the hide delay.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			this.hideTimer.Stop();
			this.BringToFront();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			if (showTimer.Enabled)
				showTimer.Stop();
			hideTimer.Start();
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// Each tick handler stops its own timer first, so each start of the timer fires at most
		/// once.
		/// </summary>
		protected void showTimerTickListener(object sender, EventArgs e)
		{
			showTimer.Stop();
			this.startExpand();
		}

		protected void hideTimerTickListener(object sender, EventArgs e)
		{
			hideTimer.Stop();
			this.startshrink();
		}

		/// <summary>
		/// Runs entirely on the UI thread with short sleeps, so no other input is handled until it
		/// returns. Normal style takes 25 steps of +8 px width, adding +4 px height on the first
		/// 12, for +200 by +48 (16×16 becomes 216×64). Fast style reaches the same size in 8 steps
		/// of +25 px width, adding +12 px height on the first 4.
		/// </summary>
		private void expand()
		{
			int expandWidth = Button3State.MARGIN;
			int expandWidthStep = 8;
			int expandHeightStep = 4;
			int expandHeightStepNum = 12;

			if (expandstyle == expandstyles.FAST)
			{
				expandWidth = 8;
				expandWidthStep = Button3State.MARGIN;
				expandHeightStep = 12;
				expandHeightStepNum = 4;
			}

			this.BorderStyle = BorderStyle.FixedSingle;
			Rectangle r = this.Bounds;
			for (int i = 0; i < expandWidth; i++)
			{
				r.Width += expandWidthStep;
				if (i < expandHeightStepNum)
					r.Height += expandHeightStep;
				this.Bounds = r;
				this.Invalidate(true);
				System.Threading.Thread.Sleep(2);
			}
			this.expanded = true;
			// Focus lets OnKeyDown receive the arrow, Space and Return keys while the popup is
			// open.
			this.Focus();
		}

		/// <summary>
		/// The non-blocking branch only sets the mode and starts the timer; animationStepCounter is
		/// not reset and carries over from the expansion.
		/// </summary>
		private void startshrink()
		{
			if (this.popupRenderingMode == PopupRenderingModes.Nonblocking)
			{
				this.currentAnimationMode = AnimationModes.Shrinking;
				this.animationTimer.Start();
			}	
			else
				shrink();
		}

		private void startExpand()
		{
			if (this.popupRenderingMode == PopupRenderingModes.Nonblocking)
			{
				this.currentAnimationMode = AnimationModes.Expanding;
				this.animationTimer.Start();
			}	
			else
				expand();
		}

		/// <summary>
		/// Expanding adds 8 px width per tick and 4 px height for the first 7 ticks, then stops at
		/// 25 ticks (+200 by +28, less height than the blocking loop's +48). Shrinking walks the
		/// counter back down and restores BorderStyle.None at 0.
		/// </summary>
		private void animateOneStep(object sender, EventArgs e)
		{
			const int expandWidthStep = 8;
			const int expandHeightStep = 4;
			const int expandHeightStepNum = 7;

			if( this.currentAnimationMode == AnimationModes.Expanding )
			{
				this.BorderStyle = BorderStyle.FixedSingle;
				Rectangle r = this.Bounds;

				r.Width += expandWidthStep;
				if (animationStepCounter < expandHeightStepNum)
					r.Height += expandHeightStep;
				this.Bounds = r;
				this.Invalidate(true);
				this.animationStepCounter++;

				if (animationStepCounter == Button3State.MARGIN)
				{
					this.expanded = true;
                    this.animationTimer.Stop();
					this.currentAnimationMode = AnimationModes.Nothing;
					this.Focus();
				}
			}
			else if( this.currentAnimationMode == AnimationModes.Shrinking  )
			{
				// Cleared on the first shrink tick, so OnPaint stops drawing labels straight away.
				this.expanded = false;
				// rb and rc are the right and bottom strips of the current bounds in parent
				// coordinates; invalidating them makes the parent redraw the area the panel gives
				// up.
				Rectangle rb = new Rectangle(Location.X + Width - expandWidthStep, Location.Y, expandWidthStep, Height);
				Rectangle rc = new Rectangle(Location.X, Location.Y + Height - expandHeightStep, Width, expandHeightStep);
				Rectangle r = this.Bounds;

				r.Width -= expandWidthStep;
				if (animationStepCounter <= expandHeightStepNum)
					r.Height -= expandHeightStep;

				animationStepCounter--;

				if (animationStepCounter == 0)
				{
					this.animationTimer.Stop();
					this.currentAnimationMode = AnimationModes.Nothing;
					this.BorderStyle = BorderStyle.None;
				}

				Bounds = r;
				this.Invalidate(true);
				this.Parent.Invalidate(rb, true);
				this.Parent.Invalidate(rc, true);
				rb.X -= expandWidthStep;
				rc.Width -= expandWidthStep;

				if (animationStepCounter < expandHeightStepNum)
				{
					rb.Height -= expandHeightStep;
					rc.Y -= expandHeightStep;
				}
			}
		}

		/// <summary>
		/// Mirrors expand with the same step sizes. i counts down, so height shrinks only on the
		/// last 12 (fast: 4) iterations, matching the first iterations where expand grew it.
		/// </summary>
		private void shrink()
		{
			// ensure we only shrink if we're expanded.
			if (!this.expanded)
				return;
			int expandWidth = Button3State.MARGIN;
			int expandWidthStep = 8;
			int expandHeightStep = 4;
			int expandHeightStepNum = 12;

			if (expandstyle == expandstyles.FAST)
			{
				expandWidth = 8;
				expandWidthStep = Button3State.MARGIN;
				expandHeightStep = 12;
				expandHeightStepNum = 4;
			}

			// After each step these strips move left, and move up when the height shrank, so they
			// always cover the area just vacated.
			Rectangle rb = new Rectangle(Location.X + Width - expandWidthStep, Location.Y, expandWidthStep, Height);
			Rectangle rc = new Rectangle(Location.X, Location.Y + Height - expandHeightStep, Width, expandHeightStep);
			Rectangle r = this.Bounds;


			for (int i = expandWidth - 1; i >= 0; i--)
			{
				r.Width -= expandWidthStep;
				if (i < expandHeightStepNum)
					r.Height -= expandHeightStep;
				this.Bounds = r;
				this.Invalidate(true);
				this.Parent.Invalidate(rb, true);
				this.Parent.Invalidate(rc, true);
				rb.X -= expandWidthStep;
				rc.Width -= expandWidthStep;
				if (i < expandHeightStepNum)
				{
					rb.Height -= expandHeightStep;
					rc.Y -= expandHeightStep;
				}
				System.Threading.Thread.Sleep(2);
			}
			this.expanded = false;
			this.BorderStyle = BorderStyle.None;
		}

		/// <summary>
		/// Keys are handled only while expanded. Right cycles no change → on → off and Left goes
		/// the reverse way. Space works like a left click on the corner button. Return collapses
		/// through the blocking shrink, even in non-blocking mode. Up does nothing.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (!this.expanded)
				return;
			switch (e.KeyCode)
			{
				case Keys.Right:
					if (state == states.NOCHANGE_STATE)
					{
						state = states.ON_STATE;
					}
					else if (state == states.ON_STATE)
					{
						state = states.OFF_STATE;
					}
					else
					{
						state = states.NOCHANGE_STATE;
					}
					setState(state);
					break;
				case Keys.Left:
					if (state == states.ON_STATE)
					{
						state = states.NOCHANGE_STATE;
					}
					else if (state == states.NOCHANGE_STATE)
					{
						state = states.OFF_STATE;
					}
					else
					{
						state = states.ON_STATE;
					}
					setState(state);
					break;
				case Keys.Space:
					toggleState();
					break;
				case Keys.Return:
					shrink();
					break;
				case Keys.Up:
					break;
			}
			base.OnKeyDown(e);
		}

        /// <summary>
        /// Returns the same control as ToolTipControlReference, as a method.
        /// </summary>
        public MultiStateButton getToolTipReference()
        {
            return button;
        }

		
	}
	
}

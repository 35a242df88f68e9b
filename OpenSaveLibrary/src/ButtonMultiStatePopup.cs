/*
 * Implements a panel holding one main MultiStateButton plus up to MAX_STATES option buttons, laid
 * out to the right of and below the main button and revealed as the panel grows right and
 * downward. Expanded, the panel shows a text label under each option and a description strip
 * beside the main button. A left click on the main button cycles the state (when AllowToggle is
 * set), and a left click on an option picks it. Expansion starts from a right click or from a
 * hover timer, according to Behaviour, and a hide timer collapses the panel once the pointer stays
 * out for TimerDelay milliseconds. setState keeps the checked option, the main button's image and
 * StateChanged in step. calculateLayout precomputes the positions and step sizes that expand and
 * shrink reuse, which is why NumStates, ButtonSize and ItemWidth call it again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

//This class provides a custom control that is somewhat similar to a drop-down.
//If the width of ButtonMultiStatePopup is greater than the width of the button inside,
//the extra space is filled with a description string and joined with a border.

namespace OpenSaveLibrary
{
    #region ButtonMultiStatePopup GUI class

    public class ButtonMultiStatePopup : Panel
    {
        #region DELEGATES

        /// <summary>
        /// Both events below pass this control as sender and a state index into the Buttons and
        /// ButtonTexts arrays.
        /// </summary>
        public delegate void PopupEventHandler(Control sender, int state);

        /// <summary>
        /// Raised only at the end of shrink, after the panel has collapsed, with the state current
        /// at that moment. shrink returns early when not expanded, so a timer tick on a collapsed
        /// panel raises nothing.
        /// </summary>
        public event PopupEventHandler PopupClosed;
        /// <summary>
        /// Raised from setState only when the new index differs from the old one, and before the
        /// field is assigned, so a handler reading State still sees the previous value.
        /// </summary>
        public event PopupEventHandler StateChanged;

        #endregion DELEGATES

        #region MEMBER VARIABLES

        [System.ComponentModel.Description("Access point to the individual button controls in the popup window. This is needed to set the ButtonImage property of each control")]
        public MultiStateButton[] Buttons
        {
            // Returns the internal array itself, so callers set images on its entries in place.
            // initCode fills all MAX_STATES slots, not only the first NumStates.
            get { return buttons; }
        }
        // Set the text for each popup button -- done by user
        [System.ComponentModel.Description("Access point to set the texts for each button")]
        public string[] ButtonTexts
        {
            // Also returns the internal array. Its entries stay null until a caller assigns them,
            // and OnPaint and getSelectedStateText read them by state index.
            get { return buttonTexts; }
        }

        // number of states
        [System.ComponentModel.Description("Select how many states the button will have")]
        int numStates = 0;
        public int NumStates
        {
            get { return numStates; }
            set
            {
                // Clamped into 0..MAX_STATES: with MAX_STATES at 10, 12 becomes 10 and -3 becomes
                // 0.
                numStates = value;
                if (numStates < 0) numStates = 0;
                if (numStates > MAX_STATES) numStates = MAX_STATES;

                // Shows the first numStates option buttons and hides the rest, so lowering the
                // count from 5 to 3 hides indexes 3 and 4.
                for (int i = 0; i < numStates; i++)
                {
                    buttons[i].Visible = true;
                }

                for (int i = numStates; i < ButtonMultiStatePopup.MAX_STATES; i++)
                {
                    if (null != buttons[i])
                        buttons[i].Visible = false;
                }

                // The horizontal step count and the label positions depend on numStates, so the
                // layout is recomputed before the repaint.
                calculateLayout();
                this.Invalidate();
            }
        } // NumStates


        // appearance...

        [System.ComponentModel.Description("Set the size of the buttons in this control, which will implicitly set the size of a closed control as well")]
        public Size ButtonSize
        {
            get { return button.Size; }
            set
            {
                // Resizes the main button and every option button, hidden ones included, to the
                // same size. The panel's own size is left as it is.
                if (null != button) button.Size = value;

                for (int i = 0; i < ButtonMultiStatePopup.MAX_STATES; i++)
                {
                    if (null != buttons[i])
                        buttons[i].Size = value;
                }

                // Kept in step with the buttons, though calculateLayout reads button.Width and
                // buttons[0].Height directly rather than these fields.
                buttonHeight = value.Height;
                buttonWidth = value.Width;
                calculateLayout();
            }
        }

        // behaviour for raising the popup
        private Behaviours currentBehaviour;

        [System.ComponentModel.Description("Select the behaviour of this controls popup window")]
        public Behaviours Behaviour
        {
            get { return currentBehaviour; }
            set
            {
                currentBehaviour = value;
                // Switching to right-click opening stops both timers, so a pending hover open or
                // close does not fire afterwards. Any other value only stores the choice.
                if (currentBehaviour == Behaviours.OPEN_WITH_RIGHTMOUSE)
                {
                    if (null != hideTimer && null != showTimer)
                    {
                        hideTimer.Stop();
                        showTimer.Stop();
                    }
                }
            }
        }

        // State

        int state;
        public int State
        {
            get { return state; }
            set
            {
                // The value goes straight to setState, which indexes buttons with it, so it must
                // lie in 0..MAX_STATES-1.
                setState(value);
            }
        }

        #endregion MEMBER VARIABLES

        #region PROPERTIES

        [System.ComponentModel.Description("add a tooltip for this instead of ButtonMultiStatePopup instance itself")]
        public MultiStateButton ToolTipControlReference
        {
            get { return button; }
        }

        [System.ComponentModel.Description("This text will display topmost in the expanded window")]
        public string DescriptionText
        {
            get { return descriptionText; }
            set { descriptionText = value; }
        }

        [System.ComponentModel.Description("Set time-out for popup window show/hide behaviour")]
        public int TimerDelay
        {
            get { return timerDelay; }
            set
            {
                timerDelay = value;

                // Clamped into 100..5000 milliseconds: 50 becomes 100 and 8000 becomes 5000.
                if (timerDelay > 5000) timerDelay = 5000;
                else if (timerDelay < 100) timerDelay = 100;

                // Both timers share this one delay, so opening and closing wait equally long.
                if (null != showTimer)
                    showTimer.Interval = timerDelay;

                if (null != hideTimer)
                    hideTimer.Interval = timerDelay;
            }
        }

        [System.ComponentModel.Description("Set the width of each item in the popup.")]
        public int ItemWidth
        {
            get { return itemWidth; }
            set
            {
                itemWidth = value;
                // Values under 10 become 10 before the layout is recomputed with the new cell
                // width.
                if (itemWidth < 10) itemWidth = 10;
                calculateLayout();
            }
        }

        public string getSelectedStateText
        {
            // Returns null until the caller has filled ButtonTexts at the current state index.
            get { return buttonTexts[state]; }
        }

        public bool AllowToggle
        {
            get { return allowToggle; }
            set { allowToggle = value; }
        }

        public bool CloseOnPopupSelect
        {
            get { return closeOnPopupSelect; }
            set { closeOnPopupSelect = value; }
        }

        #endregion

        #region PRIVATE MEMBERS

        /// <summary>
        /// The main button at the panel's top-left. It shows the checked option's image, and its
        /// mouse-down toggles the state or opens the popup.
        /// </summary>
        private MultiStateButton button;

        /// <summary>
        /// One option button per possible state. Only the first numStates are shown and matched by
        /// the click handler.
        /// </summary>
        private MultiStateButton[] buttons = new MultiStateButton[MAX_STATES];
        private string[] buttonTexts = new string[MAX_STATES];


        /// <summary>
        /// Label cells, in panel coordinates, drawn under each option button; calculateLayout fills
        /// them.
        /// </summary>
        private Rectangle[] textLayoutRectangles = new Rectangle[MAX_STATES];

        private int buttonWidth = 16;
        private int buttonHeight = 16;

        //auto-Scaling
        private float scaleX = 1;
        /// <summary>
        /// Factors derived from the font's auto-scale size in initCode. The layout multiplies
        /// unscaled widths by them.
        /// </summary>
        private float scaleY = 1;

        private string descriptionText = "";

        // for mouseclicks
        private MouseEventHandler buttonMouseDownListener;
        private MouseEventHandler buttonMouseUpListener;

        private System.EventHandler buttonMouseEnterListener;
        private System.EventHandler buttonMouseLeaveListener;

        /// <summary>
        /// showTimer delays opening on hover; hideTimer delays closing after the pointer leaves.
        /// </summary>
        private System.Windows.Forms.Timer showTimer;
        private System.Windows.Forms.Timer hideTimer;

        /// <summary>
        /// Strip to the right of the main button where DescriptionText is drawn while the panel is
        /// expanded.
        /// </summary>
        private Rectangle descriptionTextRect;

        // format
        private StringFormat textFormatter;
        private Brush textBrush;
        private Pen borderPen;

        // font
        private Font textFont;
        /// <summary>
        /// Created in initCode and disposed in Dispose. textFont is the control's own Font and is
        /// not disposed here.
        /// </summary>
        private Font textFontBold;

        private int timerDelay = 200;

        private int itemWidth = 50;

        private int expandedWidth;
        /// <summary>
        /// Pixel amounts, before scaling, that expand and shrink add or remove per step.
        /// calculateLayout sets them.
        /// </summary>
        private int expandStepHorizontal;
        private int expandStepVertical;
        /// <summary>
        /// expand and shrink run numHorizontalExpandSteps steps, and change the height only during
        /// numVerticalExpandSteps of them.
        /// </summary>
        private int numHorizontalExpandSteps;
        private int numVerticalExpandSteps;

        private bool allowToggle = true;
        private bool closeOnPopupSelect = true;

        /// <summary>
        /// True between expand and shrink. The mouse handlers and OnPaint branch on it, and shrink
        /// does nothing while it is false.
        /// </summary>
        private bool expanded;

        #endregion PRIVATE MEMBERS

        #region CONSTRUCTORS

        public ButtonMultiStatePopup()
        {
            // Uses the 16 by 16 defaults of buttonWidth and buttonHeight.
            initCode(buttonWidth, buttonHeight);
        }

        public ButtonMultiStatePopup(int _width, int _height)
        {
            initCode(_width, _height);
        }

        // initializes components
        private void initCode(int _width, int _height)
        {
            // GetAutoScaleSize returns a floating-point size, so these are float divisions. An
            // auto-scale size of 5 by 13 gives factors of 1; 6 by 15 gives 1.2 and about 1.15.
            scaleX = Form.GetAutoScaleSize(this.Font).Width / 5;
            scaleY = Form.GetAutoScaleSize(this.Font).Height / 13;
            // description, buttons and images
            for (int i = 0; i < ButtonMultiStatePopup.MAX_STATES; i++)
            {
                // All MAX_STATES option buttons are created first, because later setters and
                // calculateLayout index them without checking for null.
                buttons[i] = new MultiStateButton(this);
                buttons[i].FillWithImage = true;
            }
            state = 0; // NORMAL
            expanded = false;

            this.BackColor = Color.FromArgb(192, 192, 220);

            // Both timers start stopped and are started only by the mouse handlers.
            showTimer = new System.Windows.Forms.Timer();
            showTimer.Interval = timerDelay;
            showTimer.Tick += new EventHandler(showTimerTickListener);
            hideTimer = new System.Windows.Forms.Timer();
            hideTimer.Interval = timerDelay;
            hideTimer.Tick += new EventHandler(hideTimerTickListener);

            button = new MultiStateButton(this);
            button.FillWithImage = true;

            button.Location = new Point(0, 0);
            buttonWidth = _width;
            buttonHeight = _height;
            // The collapsed panel is exactly the main button's size.
            this.Width = _width;
            this.Height = _height;
            button.Width = buttonWidth;
            button.Height = buttonHeight;
            button.BackColor = Color.FromKnownColor(KnownColor.Control);
            this.Controls.Add(button);
            // button controller... creation
            // left mouse button operation and right mouse button for expand
            buttonMouseDownListener = new MouseEventHandler(buttonMouseDown);
            buttonMouseEnterListener = new EventHandler(buttonMouseEnter);
            buttonMouseLeaveListener = new EventHandler(buttonMouseLeave);
            buttonMouseUpListener = new MouseEventHandler(buttonMouseUp);

            // The main button gets mouse-down, enter and leave handlers but no mouse-up, so
            // releasing a click on it never collapses the popup.
            button.MouseDown += this.buttonMouseDownListener;
            button.MouseEnter += this.buttonMouseEnterListener;
            button.MouseLeave += this.buttonMouseLeaveListener;

            // Only the main button is scaled here; the option buttons keep their size until
            // ButtonSize sets it.
            button.Scale(scaleX, scaleY);

            // expanded part controllers
            for (int i = 0; i < ButtonMultiStatePopup.MAX_STATES; i++)
            {
                // Every option button shares the same four handlers, which tell buttons apart by
                // comparing sender.
                buttons[i].MouseDown += this.buttonMouseDownListener;
                buttons[i].MouseUp += this.buttonMouseUpListener;
                buttons[i].MouseEnter += this.buttonMouseEnterListener;
                buttons[i].MouseLeave += this.buttonMouseLeaveListener;
            }

            // textsetup
            textBrush = Brushes.Black;
            // Text is drawn in the control's current Font, with a bold copy for the selected
            // option. The black brush and pen are shared stock objects, not owned by this control.
            textFont = this.Font;
            textFontBold = new Font(textFont, FontStyle.Bold);

            // centered & levelled about middle
            textFormatter = new StringFormat();
            textFormatter.Alignment = StringAlignment.Center;
            textFormatter.LineAlignment = StringAlignment.Center;

            // border
            borderPen = Pens.Black;

            // description and background
            descriptionTextRect = new Rectangle(button.Right, 0, 0, (int)(20 * scaleY));

            // Must run after descriptionTextRect is set up, because the label rows and the
            // vertical step are computed from its height.
            calculateLayout();

            // add controls to the controller
            for (int i = 0; i < ButtonMultiStatePopup.MAX_STATES; i++)
            {
                // Option buttons are added after the main button, as children of the panel.
                this.Controls.Add(buttons[i]);
            }
        }

        #endregion CONSTRUCTORS

        #region CONTROLLER

        /// <summary>
        /// A left click on the main button cycles to the next state when AllowToggle is set, and a
        /// left click on an option selects its index. A right click on the main button toggles
        /// expansion, but only under OPEN_WITH_RIGHTMOUSE.
        /// </summary>
        protected void buttonMouseDown(object sender, MouseEventArgs mea)
        {
            // left
            if (mea.Button == MouseButtons.Left)
            {
                if (sender == button)
                {
                    if (AllowToggle)
                        toggleState();
                }
                else
                {
                    // Only visible options are compared, so a sender at or beyond numStates is
                    // ignored.
                    for (int i = 0; i < numStates; i++)
                    {
                        if (sender == buttons[i])
                        {
                            setState(i);
                            return;
                        }
                    }
                }
            }
            else if (mea.Button == MouseButtons.Right)
            {
                if (sender == button)
                {
                    if (currentBehaviour == Behaviours.OPEN_WITH_RIGHTMOUSE)
                    {
                        if (expanded) shrink();
                        else expand();
                    }
                }
            }
        } // buttonpress

        /// <summary>
        /// Releasing a click on an option collapses the popup when CloseOnPopupSelect is set.
        /// Because mouse-down has already chosen the state, PopupClosed reports the new one.
        /// </summary>
        protected void buttonMouseUp(object sender, MouseEventArgs mea)
        {
            if (sender != button && CloseOnPopupSelect)
            {
                shrink();
            }
        }

        protected void buttonMouseEnter(object sender, System.EventArgs e)
        {
            // Raising the panel above its siblings lets the expanded area draw over them; the
            // parent is repainted to match.
            this.BringToFront();
            this.Parent.Invalidate();
            // Hovering the main button while collapsed starts the open delay under
            // OPEN_WITH_MOUSEOVER. Entering any child while expanded cancels a pending close, so
            // moving between options keeps the popup open.
            if (!expanded && sender == button)
            {
                if (currentBehaviour == Behaviours.OPEN_WITH_MOUSEOVER)
                    showTimer.Start();
            }
            else
                if (expanded) hideTimer.Stop();
            // Calls the base implementation directly, so the panel's MouseEnter event is raised
            // but this class's OnMouseEnter override does not run.
            base.OnMouseEnter(e);
        }

        protected void buttonMouseLeave(object sender, System.EventArgs e)
        {
            // Leaving any child cancels a pending open and starts the close delay. Entering
            // another child within TimerDelay stops it again.
            if (showTimer.Enabled)
                showTimer.Stop();
            hideTimer.Start();
        }

        #endregion CONTROLLER

        #region GUI calls

        /// <summary>
        /// Option borders are drawn on every paint. Labels, the description strip and the divider
        /// line under the main button are drawn only while expanded.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;

            for (int i = 0; i < numStates; i++)
            {
                graphics.DrawRectangle(borderPen, buttons[i].Bounds);
            }

            if (expanded)
            {
                for (int i = 0; i < numStates; i++)
                {
                    // The current state's label is drawn in the bold font.
                    if (state == i)
                        graphics.DrawString(buttonTexts[i], textFontBold, textBrush, textLayoutRectangles[i], textFormatter);
                    else
                        graphics.DrawString(buttonTexts[i], textFont, textBrush, textLayoutRectangles[i], textFormatter);
                }

                // draw descriptive text...
                graphics.FillRectangle(Brushes.GhostWhite, descriptionTextRect);
                graphics.DrawString(descriptionText, textFont, textBrush, descriptionTextRect, textFormatter);
                // border with background, main-object and descriptive text
                graphics.DrawLine(borderPen, 0, button.Height, this.Width, button.Height);
            }

            base.OnPaint(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (null != button)
            {
                // button is null until initCode creates it. After that, every resize, including
                // each expand and shrink step, sets the strip to the width right of the main
                // button and to the main button's height. This replaces the 20*scaleY height from
                // initCode, which calculateLayout reads.
                descriptionTextRect.Size = new System.Drawing.Size(this.Width - button.Width, button.Height);
            }
            base.OnSizeChanged(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Moving the pointer onto the panel's own area, such as the labels or the description
            // strip, cancels a pending close.
            hideTimer.Stop();
            this.BringToFront();
            base.OnMouseEnter(e);
        }

        // close after mouse leave of the original object and backoff
        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving the panel starts the close delay, the same as leaving a child button.
            if (showTimer.Enabled)
                showTimer.Stop();
            hideTimer.Start();
            base.OnMouseLeave(e);
        }

        /* Show/Hide Timer events */
        protected void showTimerTickListener(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot; the popup then expands at once.
            showTimer.Stop();
            startExpand();
        }

        protected void hideTimerTickListener(object sender, EventArgs e)
        {
            // Same one-shot pattern for closing; shrink ignores the tick if the popup is already
            // collapsed.
            hideTimer.Stop();
            startshrink();
        }

        #endregion GUI calls

        #region PRIVATE FUNCTIONS

        /// <summary>
        /// pre calculate positions of GUI components - if done here and not in paint adds
        /// performance - must be called at the constructor
        /// </summary>
        private void calculateLayout()
        {
            // Every cell gets the scaled item width and a scaled height of 30, even for hidden
            // options.
            for (int i = 0; i < ButtonMultiStatePopup.MAX_STATES; i++)
            {
                textLayoutRectangles[i].Size = new Size((int)(itemWidth * scaleX), (int)(30 * scaleY));
            }

            for (int i = 0; i < numStates; i++)
            {
                // With scale 1, a 16 by 16 main button, 16 by 16 option buttons, itemWidth 50 and
                // a strip height of 20, option 0's label sits at (16, 41) and its button at (16 +
                // (50 - 16) / 2, 25) = (33, 25). Option 1 starts 50 pixels further right, at 66.
                textLayoutRectangles[i].Location = new Point((int)((button.Width + i * itemWidth) * scaleX), (int)((descriptionTextRect.Height + 5) * scaleY + button.Height));
                buttons[i].Location = new Point((int)(textLayoutRectangles[i].X + (itemWidth * scaleX - button.Width) / 2), descriptionTextRect.Height + 5);
            }

            // With the same numbers the vertical step is 16 + 30 + 20 + 10 = 76. buttons[0] must
            // exist, which initCode ensures.
            expandStepVertical = (int)(buttons[0].Height + (int)(textLayoutRectangles[0].Height / scaleY) + descriptionTextRect.Height / scaleY + 10);
            expandStepHorizontal = itemWidth;

            // The panel grows downward once and rightward once per option, so three options widen
            // it by three item widths.
            numVerticalExpandSteps = 1;
            numHorizontalExpandSteps = numStates;


        }

        private void toggleState()
        {
            // With 3 states, state 2 goes to 0 and state 1 goes to 2.
            int newstate = state + 1;
            // Also wraps when numStates is 0 or was lowered below the current state.
            if (newstate >= numStates) newstate = 0;
            setState(newstate);
            this.Invalidate();
        }

        private void setState(int _state)
        {
            // Every visible option is reset to NORMAL before the chosen one is marked CHECKED, so
            // at most one visible option stays checked.
            for (int i = 0; i < numStates; i++)
            {
                buttons[i].CurrentState = MultiStateButton.states.NORMAL;
            }
            if (_state != state)
            {
                if (null != StateChanged) StateChanged(this, _state);
            }
            state = _state;
            buttons[state].CurrentState = MultiStateButton.states.CHECKED;
            // The main button then shows the chosen option's image, so the collapsed control
            // displays the current state.
            button.ButtonImage = buttons[state].ButtonImage;
            button.Invalidate();
            this.Invalidate();
        }

        private void expand()
        {
            // The border appears only while expanded; shrink removes it again.
            BorderStyle = BorderStyle.FixedSingle;
            Rectangle exrect = this.Bounds;
            // Each step widens the panel by the scaled item width, and the first step also adds
            // the scaled vertical step. With 3 options at scale 1, a 16 by 16 panel becomes 166 by
            // 92. With NumStates 0 no step runs and the size stays as it was.
            for (int i = 0; i < numHorizontalExpandSteps; i++)
            {
                exrect.Width += (int)(expandStepHorizontal * scaleX);
                if (i < numVerticalExpandSteps)
                    exrect.Height += (int)(expandStepVertical * scaleY);
                this.Bounds = exrect;
                this.Invalidate(true);
            }
            this.Width += numHorizontalExpandSteps;
            // not exact...
            exrect.Location = new Point(exrect.X - 1, exrect.Y - 1);
            // The final bounds are the grown rectangle moved one pixel up and left, an offset that
            // shrink undoes.
            this.Bounds = exrect;
            this.Invalidate(true);
            expanded = true;
        }

        private void startshrink()
        {
            shrink();
        }

        private void startExpand()
        {
            expand();
        }

        private void shrink()
        {
            // Returns early so the hide timer and mouse-up can call it while collapsed without
            // changing the bounds or raising PopupClosed.
            if (!expanded) return;
            //now rectangles from the two directions will work together to erase the old
            //expanded rectangle
            Rectangle rightrect, bottomrect;
            Rectangle exrect;

            int i;

            // Strips in parent coordinates covering the right column and the bottom band about to
            // be uncovered, so the parent can repaint what the panel had hidden.
            rightrect = new Rectangle(
            this.Location.X + this.Width - expandStepHorizontal,
            this.Location.Y,
            expandStepHorizontal,
            this.Height);

            bottomrect = new Rectangle(
            this.Location.X,
            this.Location.Y + this.Height - expandStepVertical,
            this.Width,
            expandStepVertical);
            //now contract one step at a time (this.Width-i)
            exrect = this.Bounds;

            // Runs the expand steps backwards. The height is reduced on the last iteration, i = 0,
            // matching the first expand step.
            for (i = numHorizontalExpandSteps - 1; i >= 0; i--)
            {
                exrect.Width -= (int)(expandStepHorizontal * scaleX);
                if (i < numVerticalExpandSteps)
                    exrect.Height -= (int)(expandStepVertical * scaleY);
                this.Bounds = exrect;
                this.Invalidate(true);
                // Without a parent there is nothing behind the panel to repaint.
                if (null != Parent)
                {
                    Parent.Invalidate(rightrect, true);
                    Parent.Invalidate(bottomrect, true);
                }

                // Each pass moves the repaint strips inward to the next column and band to be
                // uncovered.
                rightrect.X -= expandStepHorizontal;
                bottomrect.Width -= expandStepHorizontal;
                if (i < numVerticalExpandSteps)
                {
                    rightrect.Height -= expandStepVertical;
                    bottomrect.Y -= expandStepVertical;
                }
            }
            this.Width -= numHorizontalExpandSteps;
            //normalize location
            exrect.Location = new Point(exrect.X + 1, exrect.Y + 1);
            // Moves the rectangle one pixel down and right, reversing the offset that expand
            // applied.
            this.Bounds = exrect;
            this.Invalidate(true);
            expanded = false;
            BorderStyle = BorderStyle.None;
            if (null != PopupClosed) PopupClosed(this, state);
        }

        /// <summary>
        /// Returns the same main button as ToolTipControlReference.
        /// </summary>
        public MultiStateButton getToolTipReference()
        {
            return button;
        }

        #endregion PRIVATE FUNCTIONS

        #region SCALING
        /// <summary>
        /// Every per-instance array is sized from this when an instance is created, and loops
        /// throughout read it again, so it must not change once instances exist.
        /// </summary>
        public static int MAX_STATES = 10;

        /// <summary>
        /// This an official handler that is called whenever the scale is changed according
        /// to the system font scaling mode - this is actually a "patch" - for ALL components
        /// this SCALECORE is used in addition to the autoscale - we do NOT like to have all
        /// images and playing fields HUGE - so the scaling effect is distorted and not like-
        /// this. The autoscaling kicks in with a dpi of 120 - so starting from that point
        /// we need to have this scaling core functional
        /// </summary>
        /// <param name="dx">Chance in patternscaling x</param>
        /// <param name="dy">Chance in patternscaling y</param>
        protected override void ScaleCore(float dx, float dy)
        {
            Size newSize = new Size();
            Point newLocation = new Point();

            // Scales position and size by the factors: dx = dy = 1.25 turns a 16 by 16 panel at
            // (8, 8) into 20 by 20 at (10, 10).
            newLocation.X = (int)(this.Location.X * dx);
            newLocation.Y = (int)(this.Location.Y * dy);
            newSize.Width = (int)(this.Width * dx);
            newSize.Height = (int)(this.Height * dy);

            this.Location = newLocation;
            this.Size = newSize;

            // Every option button and the main button are then given the panel's new size.
            for (int i = 0; i < ButtonMultiStatePopup.MAX_STATES; i++)
            {
                if (null != buttons[i])
                {
                    buttons[i].Size = newSize;
                }
            }

            if (null != button)
            {
                button.Size = newSize;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the bold font is owned by this control; the regular font, brush and pen are
                // not disposed here.
                textFontBold.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    } // ButtonMultiStatePopup
    #endregion
}

/*
 * Implements a two-handle range slider. Two LimitBand child controls mark a low and a high decimal
 * value on a horizontal bar that runs between the Min and Max text boxes. Every move, whether by
 * property, mouse drag, dragging the whole span or a keyboard step from a band, goes through the
 * same path: getNewValue or getValueFromCurrentPos works out a value, getPosFromValue maps it to a
 * pixel X, and InvalidateOnMove or Invalidate triggers a repaint. Mouse state is kept in shared
 * fields between OnMouseDown, OnMouseMove and OnMouseUp. Disallowed value ranges from
 * setInvalidAreas limit where bands may stop and are painted over the bar.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace OpenSaveLibrary
{
    public class SingleRangeSelector : System.Windows.Forms.UserControl
    {
        // parameters
        // whether the limits are allowed to over lap
        bool _overlap;

        private System.Windows.Forms.Label valueLabel;
        private System.Windows.Forms.TextBox maxTextBox;
        private System.Windows.Forms.TextBox minTextBox;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        // dimensions of active region of the control.
        int vertical_padding = 5;
        /// <summary>
        /// Pixels of slack on each side of a band for hit tests; with 2, a click up to 2 pixels
        /// outside a band still grabs it.
        /// </summary>
        int tolerance = 2;  // allows this much toleranace when clicking on the limits
        /// <summary>
        /// Added to the width of each repaint strip in InvalidateOnMove so the band's own pixels at
        /// the far end are redrawn too.
        /// </summary>
        int bandWidth = 2;

        // limit bands
        LimitBand left, right;
        string unitString = string.Empty;
        string title = string.Empty;
        /// <summary>
        /// Holds left and then right. OnPaint reads them back by index 0 and 1, so the order in
        /// which the constructor adds them matters.
        /// </summary>
        ArrayList limits;
        decimal maxValue = 5, step = 0.5M;
        Color leftcolor = Color.OldLace, rightcolor = Color.OldLace;

        // regions not allowed 
        ArrayList disallowedRanges;

        // the rectangle for the range region
        Rectangle rangeRect;

        Font ValueDisplayFont ;
        Font BgTitleFont;

        /// <summary>
        /// Pixel X of the band at its last repaint. InvalidateOnMove uses it to cover the strip
        /// between the old and new position.
        /// </summary>
        int lastBandPos;

        /// <summary>
        /// Band being dragged. It is set by a press on or near a band and cleared on mouse up.
        /// While it is non-null, OnMouseMove moves only this band.
        /// </summary>
        LimitBand draggedBand;

        /// <summary>
        /// True while the whole span between the bands is being dragged. This takes precedence over
        /// draggedBand in OnMouseMove.
        /// </summary>
        bool isMovingArea;

        bool highlight = false;

        /// <summary>
        /// Snapshot taken at mouse down for an area drag: pointer X, both band X positions and the
        /// value span, which the drag keeps constant.
        /// </summary>
        int x_startmove;
        int low_x_startmove;
        int high_x_startmove;
        decimal diff_val_startmove;

        // delegates
        MouseEventHandler BandMouseDownHandler;
        MouseEventHandler BandMouseUpHandler;
        MouseEventHandler BandMouseMoveHandler;
        KeyEventHandler BandKeyDownHandler;
        LimitBand.LeftDelegate BandLeftHandler;
        LimitBand.RightDelegate BandRightHandler;
        decimal minValue;

        // ---------------- properties ---------------- //

        /// <summary>
        /// The starting color of the range
        /// </summary>
        [Category("Presentation")]
        [Description("The string description of the unit the value is displayed in")]
        public Color LeftColor
        {
            get
            {
                return leftcolor;
            }

            set
            {
                leftcolor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The ending color of the range
        /// </summary>
        [Category("Presentation")]
        [Description("The string description of the unit the value is displayed in")]
        public Color RightColor
        {
            get
            {
                return rightcolor;
            }

            set
            {
                rightcolor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The units the value is displayed in
        /// </summary>
        [Category("Presentation")]
        [Description("The string description of the unit the value is displayed in")]
        public string Unit
        {
            set
            {
                unitString = value;
            }
            get
            {
                return unitString;
            }
        }

        /// <summary>
        /// Minimum value that can be set in this control.
        /// </summary>
        [Category("Presentation")]
        [Description("Minimum value")]
        public decimal Min
        {
            // Clamps to the range 0 to the current maxValue, so raising both limits needs Max set
            // first. With range 0..5, setting Min = 10 stores 5. Only the text box is updated;
            // band positions are not recomputed here.
            set
            {
                if(value < 0)
                    minValue = 0;
                else if(value > maxValue)
                    minValue = maxValue;
                else
                    minValue = value;

                minTextBox.Text = minValue.ToString();
            }
            get
            {
                return minValue;
            }
        }

        /// <summary>
        /// Maximum value that can be set in this control.
        /// </summary>
        [Category("Presentation")]
        [Description("Maximum value")]
        public decimal Max
        {
            // Clamps to at least 0 and at least the current minValue. With Min = 3, setting Max =
            // 1 stores 3.
            set
            {
                if(value < 0)
                    maxValue = 0;
                else if(value < minValue)
                    maxValue = minValue;
                else
                    maxValue = value;
                
                maxTextBox.Text = maxValue.ToString();
            }
            get
            {
                return maxValue;
            }
        }

        /// <summary>
        /// The step to use for changes to the values from keypress
        /// </summary>
        [Category("Presentation")]
        [Description("The step to use for this control. The control can only take on positions on these steps (discrete values)")]
        public decimal Step
        {
            // Values up to 0.1 become 0.1, and values larger than the current span become the
            // span. The result therefore depends on Min and Max at the moment of the call. With
            // range 0..5, Step = 8 stores 5.
            set
            {
                if(value <= 0.1M)
                    step = 0.1M;
                else if(value > maxValue - minValue)
                    step = maxValue - minValue;
                else
                    step = value;
            }
            get
            {
                return step;
            }
        }

        /// <summary>
        /// Text displayed at the top of this control
        /// </summary>
        [Category("Presentation")]
        [Description("The text displayed at top")]
        public string Title
        {
            // The background title font is refitted to the new text before the repaint.
            set
            {
                title = value;
                calculateBgFont();
                Invalidate();
            }

            get
            {
                return title;
            }
        }

        /// <summary>
        /// Whether the limits are allowed to overlap
        /// </summary>
        [Category("Behaviour")]
        [Description("Set to true to allow limits to move over one another. Do not set this parameter at runtime.")]
        public bool OverLap
        {
            set
            {
                _overlap = value;
            }
            get
            {
                return _overlap;
            }
        }

        /// <summary>
        /// Value for the lower slider of the range selector
        /// </summary>
        [Description("Get the value the lower slider of range is set to")]
        public decimal LowBound
        {
            // The value goes through getNewValue first, so it stays within Min..Max, at least one
            // step below the high band, and outside disallowed ranges.
            set
            {
                // verify that this is a valid value
                left.Value = getNewValue(left, value);
                left.X = getPosFromValue(left.Value);
            }
            get
            {
                return left.Value;
            }
        }

        /// <summary>
        /// Value for the upper slider of the range selector
        /// </summary>
        [Description("Get the value the higher (rightmost) slider of range is set to")]
        public decimal HighBound
        {
            // Clamped like LowBound, but it must stay at least one step above the low band and
            // below the first disallowed range that starts after it.
            set
            {
                // verify that this is a valid value
                right.Value = getNewValue(right, value);
                right.X = getPosFromValue(right.Value);
            }

            get
            {
                return right.Value;
            }
        }

		/// <summary>
		/// The order of steps matters. InitializeComponent creates the text boxes that
		/// calculateLayout measures, rangeRect must exist before setupInitialState positions the
		/// bands, and BgTitleFont must exist before calculateBgFont disposes and replaces it.
		/// </summary>
		public SingleRangeSelector()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            limits = new ArrayList();
            disallowedRanges = new ArrayList();

            BandMouseDownHandler = new MouseEventHandler(OnBandMouseDown);
            BandMouseUpHandler = new MouseEventHandler(OnBandMouseUp);
            BandMouseMoveHandler = new MouseEventHandler(OnBandMouseMove);
            BandLeftHandler = new LimitBand.LeftDelegate(OnBandLeft);
            BandRightHandler = new LimitBand.RightDelegate(OnBandRight);

            ValueDisplayFont = new Font(this.Font.FontFamily.Name, 10, FontStyle.Bold);
            BgTitleFont = new Font(ValueDisplayFont, ValueDisplayFont.Style);

            // Runs before the bands exist; calculateLayout checks both bands for null for this
            // reason.
            calculateLayout();

            left = new LimitBand();
            right = new LimitBand();

            this.Controls.Add(left);
            this.Controls.Add(right);
            limits.Add(left);
            limits.Add(right);
            left.MouseDown += BandMouseDownHandler;
            right.MouseDown += BandMouseDownHandler;
            left.MouseUp += BandMouseUpHandler;
            right.MouseUp += BandMouseUpHandler;
            left.MouseMove += BandMouseMoveHandler;
            right.MouseMove += BandMouseMoveHandler;
            // Both bands share one handler per event, and each handler gets the band back from
            // sender.
            left.Left += BandLeftHandler;
            right.Left += BandLeftHandler;
            left.Right += BandRightHandler;
            right.Right += BandRightHandler;

            setupInitialState();
		}

        /// <summary>
        /// Puts the low band at Min and the high band at Max, stretched to the bar's height.
        /// Location is set here explicitly, while other code only updates X.
        /// </summary>
        public void setupInitialState()
        {
            left.Value = Min;
            left.X = getPosFromValue(Min);
            left.Location = new Point(left.X, rangeRect.Top);
            left.Height = rangeRect.Height;

            right.Value = Max;
            right.X = getPosFromValue(right.Value);
            right.Location = new Point(right.X, rangeRect.Top);
            right.Height = rangeRect.Height;
        }

        private void InitializeComponent()
        {
            this.valueLabel = new System.Windows.Forms.Label();
            this.maxTextBox = new System.Windows.Forms.TextBox();
            this.minTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // valueLabel
            // 
            this.valueLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.valueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.valueLabel.Location = new System.Drawing.Point(144, 98);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(64, 16);
            this.valueLabel.TabIndex = 7;
            this.valueLabel.Text = "value";
            this.valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // maxTextBox
            // 
            this.maxTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.maxTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.maxTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.maxTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.maxTextBox.Location = new System.Drawing.Point(392, 16);
            this.maxTextBox.Name = "maxTextBox";
            this.maxTextBox.Size = new System.Drawing.Size(56, 15);
            this.maxTextBox.TabIndex = 5;
            this.maxTextBox.Text = "MAX";
            this.maxTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // minTextBox
            // 
            this.minTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.minTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.minTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.minTextBox.Location = new System.Drawing.Point(0, 16);
            this.minTextBox.Name = "minTextBox";
            this.minTextBox.Size = new System.Drawing.Size(56, 15);
            this.minTextBox.TabIndex = 4;
            this.minTextBox.Text = "MIN";
            this.minTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // SingleRangeSelector
            // 
            this.Controls.Add(this.valueLabel);
            this.Controls.Add(this.maxTextBox);
            this.Controls.Add(this.minTextBox);
            this.Name = "SingleRangeSelector";
            this.Size = new System.Drawing.Size(448, 112);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// A null argument leaves the current ranges unchanged, and an empty array clears them.
        /// Otherwise Min and Max are widened to cover all ranges, and both bands are moved into the
        /// first free gap: before the first range, between ranges, or after the last one.
        /// </summary>
        public void setInvalidAreas(DecimalPair[] invalidRanges)
        {
            if(invalidRanges == null)
                return;

            // Each call replaces the earlier set of ranges entirely.
            disallowedRanges.Clear();
            foreach(DecimalPair pair in invalidRanges)
                disallowedRanges.Add(pair);

            // The gap search below reads the list in its sorted order, starting from the first
            // pair's start.
            disallowedRanges.Sort();

            int numRanges = disallowedRanges.Count;
            if(numRanges == 0)
                return;

            decimal firstInvalidStart = ((DecimalPair)disallowedRanges[0]).first;
            // Seeded from the last pair and then raised to the largest end of all pairs, because
            // an earlier pair can reach further than the last one.
            decimal lastInvalidEnd = ((DecimalPair)disallowedRanges[numRanges - 1]).second;
            foreach(DecimalPair pair in disallowedRanges)
                lastInvalidEnd = Math.Max(lastInvalidEnd, pair.second);

            // Extending the limits through the Min and Max setters also refreshes the text boxes.
            if(firstInvalidStart < Min)
                this.Min = firstInvalidStart;
            if(lastInvalidEnd > Max)
                this.Max = lastInvalidEnd;

            // we'll shift the limits according to these gaps

            if(firstInvalidStart > Min)
            {
                // first gap
                left.Value = Min;
                // Example with range 0..5 and ranges (1,2),(4,5): 1 > 0, so the bands go to 0 and
                // 1. Values are assigned directly here without passing through getNewValue.
                right.Value = firstInvalidStart;
                left.X = getPosFromValue(left.Value);
                right.X = getPosFromValue(right.Value);
                return;
            }

            // find the next gap; the end reached so far also covers intervals that hold later ones
            decimal current_end = Min;
            // Example with ranges (0,2),(1,3),(4,5). At i=0 the end reached is 2 and the next
            // start 1 overlaps it. At i=1 the end is 3 and the next start 4 leaves a gap, so the
            // bands go to 3 and 4.
            for(int i = 0; i < numRanges - 1; i++)
            {
                current_end = Math.Max(current_end, ((DecimalPair)disallowedRanges[i]).second);
                decimal next_start = ((DecimalPair)disallowedRanges[i+1]).first;
                if(next_start > current_end)
                {
                    left.Value = current_end;
                    right.Value = next_start;
                    left.X = getPosFromValue(left.Value);
                    right.X = getPosFromValue(right.Value);
                    return;
                }
            }

            // last gap
            if(lastInvalidEnd < Max)
            {
                // Reached only when ranges cover everything from Min up to their last end; the
                // free part is from there to Max.
                left.Value = lastInvalidEnd;
                right.Value = Max;
                left.X = getPosFromValue(left.Value);
                right.X = getPosFromValue(right.Value);
                return;
            }

            // couldn't find a gap, simply update the display
            Invalidate();
        }

        /// <summary>
        /// The bar starts at the centre of the Min box and is as wide as the distance between the
        /// two boxes. With equal box widths, it ends at the centre of the Max box. Vertically it
        /// fills from below the boxes, plus padding, down to the top of the value label's height.
        /// </summary>
        private void calculateLayout()
        {
            rangeRect.X = minTextBox.Location.X + minTextBox.Width / 2;
            rangeRect.Width = maxTextBox.Location.X - minTextBox.Location.X;
            rangeRect.Y = minTextBox.Bottom + vertical_padding;
            rangeRect.Height = this.Height - rangeRect.Y - valueLabel.Height;

            // set the height of the limit bands too
            if(left != null && right != null)
            {
                left.Height = rangeRect.Height;
                right.Height = rangeRect.Height;
            }

            calculateBgFont();
        }

        /// <summary>
        /// Grows the title font one point at a time, starting at 8.25, until the measured text no
        /// longer fits inside rangeRect, then backs off one point. If 20.25 is the first size that
        /// fails, 19.25 is kept. If 8.25 already fails, 7.25 is used. An empty title keeps the
        /// current font.
        /// </summary>
        private void calculateBgFont()
        {
            if(title == string.Empty)
                return;

            float size = 8.25f;
            // A Graphics from the control is needed only for MeasureString, and it is disposed at
            // the end.
            Graphics g = CreateGraphics();

            // Each step replaces BgTitleFont with a new Font and disposes the earlier one.
            BgTitleFont.Dispose();
            BgTitleFont = new Font(this.Font.FontFamily.Name, size);
            SizeF strSize = g.MeasureString(Title, BgTitleFont);

            // Both height and width must still fit for the font to keep growing.
            while(strSize.Height < rangeRect.Height && strSize.Width < rangeRect.Width)
            {
                size += 1;
                BgTitleFont.Dispose();
                BgTitleFont = new Font(this.Font.FontFamily.Name, size);
                strSize = g.MeasureString(Title, BgTitleFont);
                
                // error
                if(size > 1000)
                    return;
            }

            // backoff one step
            BgTitleFont.Dispose();
            BgTitleFont = new Font(this.Font.FontFamily.Name, size - 1);

            g.Dispose();
        }

        /// <summary>
        /// The two fonts are created by this control, so they are disposed here along with the
        /// designer components.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
                if(ValueDisplayFont != null)
                    ValueDisplayFont.Dispose();
                if(BgTitleFont != null)
                    BgTitleFont.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// EventArgs carries no coordinates, so the cursor's screen position is converted to client
		/// coordinates. Only a double-click inside the band area expands the selection.
		/// </summary>
		protected override void OnDoubleClick(EventArgs e)
        {
            // expand the range to full region
            if(IsInsideLimitArea(PointToClient(Cursor.Position)))
                expandRegion();

			base.OnDoubleClick(e);
		}

        /// <summary>
        /// Handles presses on the bar, within tolerance of a band, or between the bands. Presses
        /// landing on a band control itself raise the band's own MouseDown, which OnBandMouseDown
        /// handles.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if(IsInsideRangeArea(new Point(e.X, e.Y)))
            {
                // If the pointer is within tolerance of both bands, the later one in limits, the
                // right band, is the one chosen.
                foreach(LimitBand lb in limits)
                {
                    if(e.X >= (lb.X - tolerance) &&
                       e.X <= (lb.X + lb.Width + tolerance))
                    {
                        lastBandPos = lb.X;
                        draggedBand = lb;

                        draggedBand.Focus();
                    }
                }

                // Area drag starts only in the gap strictly between the bands, beyond the
                // tolerance margins.
                if(draggedBand == null)
                {
                    if(e.X >= (left.X + left.Width + tolerance) &&
                       e.X <= (right.X - tolerance))
                    {
                        // Records the starting state. Later moves are computed from these fixed
                        // values rather than from the previous move, so no rounding error builds
                        // up.
                        isMovingArea = true;

                        this.x_startmove = e.X;
                        this.low_x_startmove = left.X;
                        this.high_x_startmove = right.X;
                        this.diff_val_startmove = right.Value - left.Value;
                    }
                }
            }

			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
            // Area drag: find the free segment under the pointer and shift both bands inside it
            // while keeping their value span.
            if(isMovingArea)
            {
                Cursor.Current = Cursors.Hand;

                // Moves outside the bar or over a disallowed range are ignored, and the bands stay
                // where they were.
                if(!IsAllowedDropPoint(new Point(e.X, e.Y)))
                    return;

                int delta_x = e.X - this.x_startmove;
                decimal low_limit = Min;
                decimal high_limit = Max;

                // low_limit and high_limit bound the free segment that holds the pointer. They
                // default to Min..Max when no ranges exist.
                if(disallowedRanges.Count > 0 && e.X <= getPosFromValue(((DecimalPair)disallowedRanges[0]).first))
                {
                    // before first invalid range
                    high_limit = ((DecimalPair)disallowedRanges[0]).first;
                }
                else if(disallowedRanges.Count > 0 && e.X >= getPosFromValue(((DecimalPair)disallowedRanges[disallowedRanges.Count - 1]).second))
                {
                    // after last invalid range
                    low_limit = ((DecimalPair)disallowedRanges[disallowedRanges.Count - 1]).second;
                }
                else
                {
                    // Ranges that end before the pointer raise low_limit to their end. The first
                    // range starting at or after the pointer sets high_limit and ends the scan.
                    foreach(DecimalPair drange in disallowedRanges)
                    {
                        if(getPosFromValue(drange.first) >= e.X)
                        {
                            high_limit = drange.first;
                            break;
                        }
                        else
                            low_limit = drange.second;
                    }
                }

                bool fit = false;
                // The span fits if the segment is at least as wide in value as it was at mouse
                // down. Otherwise both bands are made to fill the segment.
                if ((high_limit - low_limit) >= this.diff_val_startmove)
                {
                    fit = true;
                }

                Console.WriteLine("fit="+fit+" low_limit="+low_limit+" high_limit="+high_limit);

                if (fit)
                {
                    int limit_high_px = getPosFromValue(high_limit);
                    int limit_low_px = getPosFromValue(low_limit);

                    // Example: span 1 and segment 2..3.5. A left position that maps below 2 is
                    // pinned to 2, so right becomes 3. If the right edge would pass 3.5, right
                    // becomes 3.5 and left becomes 2.5.
                    if (low_x_startmove + delta_x <= limit_low_px)
                    {
                        left.Value = low_limit;
                    }
                    else
                    {
                        // The left value is quantised to a whole number of steps from Min. Right
                        // is then placed by adding the exact span, so the span never drifts.
                        left.Value = getValueFromCurrentPos(this.low_x_startmove + delta_x);
                    }

                    if (high_x_startmove + delta_x > limit_high_px)
                    {
                        right.Value = high_limit;
                        left.Value = high_limit - this.diff_val_startmove;
                    }
                    else
                    {
                        right.Value = left.Value + this.diff_val_startmove;

                    }

                }
                else
                {
                    left.Value = low_limit;
                    right.Value = high_limit;
                }


                // Old positions are kept so that the strips both bands leave and enter are
                // repainted.
                int old_left = left.X;
                int old_right = right.X;

                left.X = getPosFromValue(left.Value);
                right.X = getPosFromValue(right.Value); 

                InvalidateOnMove(old_left, left.X);
                InvalidateOnMove(old_right, right.X);
            }
            else if(draggedBand != null)
            {
                // Single band drag: the pointer is converted to a stepped value and clamped by the
                // band's neighbours and the disallowed ranges. The band is then repainted, and the
                // value label follows it.
                decimal newValue = getValueFromCurrentPos(e.X);

                newValue = getNewValue(draggedBand, newValue);

                draggedBand.Value = newValue;
                draggedBand.X = getPosFromValue(draggedBand.Value);
                InvalidateOnMove(lastBandPos, draggedBand.X);
                updateValueLabel(draggedBand);
                lastBandPos = draggedBand.X;
            }
            else
            {
                // No drag in progress: only the cursor shape is chosen. SizeWE near a band
                // overrides Hand inside the band area. The base handler runs only in this branch.
                if(IsInsideRangeArea(new Point(e.X, e.Y)))
                {
                    if(IsInsideLimitArea(new Point(e.X, e.Y)))
                        Cursor.Current = Cursors.Hand;

                    foreach(LimitBand lb in limits)
                    {
                        if(e.X >= (lb.X - tolerance) &&
                           e.X <= (lb.X + lb.Width + tolerance))
                        {
                            Cursor.Current = Cursors.SizeWE;
                        }
                    }
                }

                base.OnMouseMove(e);
            }
		}

        /// <summary>
        /// Ends both kinds of drag. A full repaint clears any leftovers from the partial
        /// InvalidateOnMove repaints.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            isMovingArea = false;
            draggedBand = null;

            Invalidate();

            base.OnMouseUp(e);
        }

        /// <summary>
        /// Paint order is: gradient bar, border, title, translucent green for the selected span,
        /// then translucent red over the disallowed ranges.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
			base.OnPaint(e);

            // LinearGradientBrush rejects a zero-width or zero-height rectangle, so painting stops
            // while there is no bar area.
            if(rangeRect.Width == 0 || rangeRect.Height == 0)
                return;

            // Index 0 is the left band and 1 the right band, as added in the constructor.
            LimitBand lband = (LimitBand)limits[0];
            LimitBand rband = (LimitBand)limits[1];

            Brush brush = new LinearGradientBrush(rangeRect,
                                                  LeftColor,
                                                  RightColor,
                                                  LinearGradientMode.Horizontal);
            Color overLapColor = Color.FromArgb(48, Color.Green);
            Brush overLapBrush = new SolidBrush(overLapColor);

            e.Graphics.FillRectangle(brush, rangeRect);
            // the border
            if(highlight)
                e.Graphics.DrawRectangle(Pens.Gold, rangeRect.X, rangeRect.Y, rangeRect.Width - 1, rangeRect.Height - 1);
            else
                e.Graphics.DrawRectangle(Pens.Black, rangeRect.X, rangeRect.Y, rangeRect.Width - 1, rangeRect.Height - 1);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(Title, 
                                  BgTitleFont, 
                                  Brushes.LightGray,
                                  rangeRect,
                                  sf);
            sf.Dispose();

            // make a rectangle for rband.Left - lband.Right to show that these
            // can overlap
            e.Graphics.FillRectangle(overLapBrush,
                                     lband.X, 
                                     rangeRect.Top,
                                     rband.Bounds.Left - lband.X, 
                                     rangeRect.Height);

            brush.Dispose();
            overLapBrush.Dispose();

            // Invalid regions are drawn last so they stay visible over the selection shading.
            Color nonOverLapColor = Color.FromArgb(100, Color.Red);
            Brush nonOverLapBrush = new SolidBrush(nonOverLapColor);

            // draw invalid regions
            int lowPos, highPos;
            foreach(DecimalPair dp in disallowedRanges)
            {
                lowPos = getPosFromValue(dp.first);
                highPos = getPosFromValue(dp.second);
                e.Graphics.FillRectangle(nonOverLapBrush,
                                         lowPos,
                                         rangeRect.Top,
                                         highPos - lowPos,
                                         rangeRect.Height);
            }
            
            nonOverLapBrush.Dispose();
        }

        /// <summary>
        /// OnResize and OnSizeChanged both rebuild the layout and move the bands back to the pixel
        /// positions for their stored values. A band therefore keeps its value when the width
        /// changes.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize (e);

            calculateLayout();
            if(left != null && right != null)
            {
                left.X = getPosFromValue(left.Value);
                right.X = getPosFromValue(right.Value);
            }

            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            calculateLayout();
            if(left != null && right != null)
            {
                left.X = getPosFromValue(left.Value);
                right.X = getPosFromValue(right.Value);
            }

            Invalidate();
        }

        /// <summary>
        /// The text boxes have no border, so matching their background makes them look like plain
        /// labels on the control.
        /// </summary>
        protected override void OnBackColorChanged(EventArgs e)
        {
            minTextBox.BackColor = this.BackColor;
            maxTextBox.BackColor = this.BackColor;

            base.OnBackColorChanged (e);
        }

        // ---------------- handler functions ---------------- //
        
        protected void OnBandMouseDown(object sender, MouseEventArgs me)
        {
            // Pressing a band directly starts a single band drag. Focus lets the band's keyboard
            // events reach OnBandLeft and OnBandRight.
            draggedBand = ((LimitBand)sender);
            draggedBand.Focus();
        }

        /// <summary>
        /// This clears the drag but does not repaint; OnMouseUp on the control performs the full
        /// Invalidate.
        /// </summary>
        protected void OnBandMouseUp(object sender, MouseEventArgs me)
        {
            draggedBand = null;
        }

        /// <summary>
        /// While the pointer is over a band, the band receives the mouse moves. They are mapped
        /// into this control's coordinates through screen coordinates and replayed through
        /// OnMouseMove, so dragging works the same on and off the band.
        /// </summary>
        protected void OnBandMouseMove(object sender, MouseEventArgs me)
        {
            // convert to the control's coordinate system
            Point screen = ((LimitBand)sender).PointToScreen(new Point(me.X, me.Y));
            Point relative = this.PointToClient(screen);

            MouseEventArgs myMe = new MouseEventArgs(me.Button, me.Clicks, relative.X, relative.Y, me.Delta);
            OnMouseMove(myMe);
        }

        /// <summary>
        /// Moves the band one step down, then clamps it. Shares lastBandPos with mouse dragging to
        /// find the strip to repaint.
        /// </summary>
        protected void OnBandLeft(object sender, bool bigStep)
        {
            LimitBand lb = (LimitBand)sender;
            lb.Value = getNewValue(lb, lb.Value - step);

            lb.X = getPosFromValue(lb.Value);

            InvalidateOnMove(lastBandPos, lb.X);

            updateValueLabel(lb);

            lastBandPos = lb.X;
        }

        /// <summary>
        /// Same as OnBandLeft, but moves one step up.
        /// </summary>
        protected void OnBandRight(object sender, bool bigStep)
        {
            LimitBand lb = (LimitBand)sender;
            lb.Value = getNewValue(lb, lb.Value + step);

            lb.X = getPosFromValue(lb.Value);

            InvalidateOnMove(lastBandPos, lb.X);

            updateValueLabel(lb);

            lastBandPos = lb.X;
        }

        // ---------------- utility functions ---------------- //

        private bool IsInsideRangeArea(Point p)
        {
            // All four edges count as inside.
            if(p.Y <= rangeRect.Bottom && p.Y >= rangeRect.Top &&
               p.X >= rangeRect.Left && p.X <= rangeRect.Right)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Spans from the left band's X minus tolerance to the right band's far edge plus
        /// tolerance.
        /// </summary>
        private bool IsInsideLimitArea(Point p)
        {
            if(!IsInsideRangeArea(p))
                return false;

            if(p.X >= left.X - tolerance && p.X <= right.X + right.Width + tolerance)
                return true;

            return false;
        }

        /// <summary>
        /// Rejects points outside the bar and points whose X lies within any disallowed range, ends
        /// included.
        /// </summary>
        private bool IsAllowedDropPoint(Point p)
        {
            if(!IsInsideRangeArea(p))
                return false;

            foreach(DecimalPair dp in disallowedRanges)
            {
                if(p.X >= getPosFromValue(dp.first) && p.X <= getPosFromValue(dp.second))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Repaints only the vertical strip between two positions of a band. Example: oldX 100 and
        /// newX 120 give X 100 and width 22. Passing true also repaints the child controls inside
        /// the strip.
        /// </summary>
        private void InvalidateOnMove(int oldX, int newX)
        {
            Rectangle rect = new Rectangle();

            rect.Y = rangeRect.Y;
            rect.Height = rangeRect.Height;

            if(newX > oldX)
            {
                rect.X = oldX;
                rect.Width = newX - oldX + bandWidth;
            }
            else
            {
                rect.X = newX;
                rect.Width = oldX - newX + bandWidth;
            }

            Invalidate(rect, true);
        }

        /// <summary>
        /// Clamps a proposed value for a band between a low and a high limit. The right band stays
        /// at least one step above the left band, and the left band at least one step below the
        /// right band. If low ends up above high, the high clamp runs last, so high is returned.
        /// </summary>
        private decimal getNewValue(LimitBand lb, decimal _value)
        {
            decimal low = Min, high = Max;

            if(lb == right)
            {
                low = left.Value + step;
            }
            if(lb == left)
            {
                high = right.Value - step;
            }

            // also stop at the invalid ranges
            foreach(DecimalPair dp in disallowedRanges)
            {
                // Ranges are read in list order. The left band's floor becomes the end of the last
                // range ending below the right band. For the right band, the first range starting
                // above the left band sets the ceiling. Example: ranges (1,2),(3,4), left 2.5,
                // right 2.8. Left is clamped to 2..2.3, and right's ceiling becomes 3.
                if(lb == left && dp.second < right.Value)
                    low = dp.second;
                if(lb == right && dp.first > left.Value)
                {
                    high = dp.first;
                    break;
                }
            }

            if(_value < low)
                _value = low;
            if(_value > high)
                _value = high;

            return _value;
        }

        /// <summary>
        /// Centres the label under the band and shows its value and unit. A null band clears the
        /// text.
        /// </summary>
        private void updateValueLabel(LimitBand lb)
        {
            if(lb == null)
            {
                valueLabel.Text = String.Empty;
                return;
            }

            valueLabel.Location = new Point(lb.X - valueLabel.Width/2, valueLabel.Location.Y);
            valueLabel.Text = lb.Value + " " + unitString;
            valueLabel.Invalidate();
        }

        /// <summary>
        /// Maps a pixel X to Min plus a whole number of steps. Example: bar Left 28, Right 420, x
        /// 224, range 0..5, Step 0.5. The ratio is 0.5 and num_steps is 11, so steps is 5 and the
        /// value is 2.5. Values are not clamped here, so points left of the bar or at its right end
        /// can fall outside Min..Max.
        /// </summary>
        private decimal getValueFromCurrentPos(int _x)
        {
            float ratio = ((float)_x - (float)rangeRect.Left) / ((float)rangeRect.Right - (float)rangeRect.Left);

            // The +1 counts both ends of the range as positions.
            int num_steps = (int)(decimal.Divide(Max-Min, Step)) + 1;

            int steps = (int)((float)num_steps * ratio);
            decimal _value = Min;

            // The cast truncates toward zero. A negative ratio therefore walks down from Min.
            if(steps >= 0)
                for(int i = 0; i < steps; i++)
                    _value = decimal.Add(_value, Step);
            else
                for(int i = 0; i > steps; i--)
                    _value = decimal.Subtract(_value, Step);

            return _value;
        }

        /// <summary>
        /// Linear map from value to pixel. Example: range 0..5, Left 28, Width 392. A value of 2.5
        /// gives a ratio of 0.5, which maps to 224.
        /// </summary>
        private int getPosFromValue(decimal _value)
        {
            float ratio = (float)(_value - minValue) / (float)(maxValue - minValue);
            return (int)(rangeRect.Left + (ratio * rangeRect.Width));
        }

        /// <summary>
        /// Left is moved first, so right's lower limit in getNewValue uses the new left value.
        /// Disallowed ranges still stop each band.
        /// </summary>
        private void expandRegion()
        {
            this.left.Value = getNewValue(this.left, Min);
            this.right.Value = getNewValue(this.right, Max);
            this.left.X = getPosFromValue(this.left.Value);
            this.right.X = getPosFromValue(this.right.Value); 
            this.Invalidate();
        }
    }
}

/*
 * A user control that maps a horizontal strip between the min and max text boxes onto an integer
 * range. The user places LimitBand markers on that strip. Clicking inside the strip grabs the band
 * under the pointer, or otherwise creates a new one, up to MaxBands. Dragging, the arrow keys and
 * Delete then move or remove the focused band. Every move goes through UpdateRegionOnMove. Unless
 * OverLap is set, it clamps the band between its neighbours in the X-sorted limits list, then
 * repaints the swept area and refreshes valueLabel.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace OpenSaveLibrary
{
  /// <summary>
  /// Summary description for RangeSelector.
  /// </summary>
  public class RangeSelector : System.Windows.Forms.UserControl
  {
    #region designer variables
    private System.Windows.Forms.Label label1;
    
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.TextBox minTextBox;
    private System.Windows.Forms.TextBox maxTextBox;
    #endregion

    /// <summary>
    /// limits stays sorted by X, so neighbouring indices are neighbouring bands on screen.
    /// disallowedRanges is sorted by each pair's first value.
    /// </summary>
    private ArrayList limits, disallowedRanges;
    
    private int vertical_padding = 5;
    /// <summary>
    /// This is the number of pixels on either side of a band that still count as hitting it. It is
    /// also the minimum gap kept between neighbouring bands.
    /// </summary>
    private int tolerance = 2;
    private Rectangle rangeRect;
    private Font ValueDisplayFont;
    /// <summary>
    /// This holds the dragged band's X before the current move, and it serves as the old position
    /// when computing the repaint rectangle.
    /// </summary>
    private int lastBandPos;
    private LimitBand draggedBand;
    private string unitString = string.Empty;
    private int maxValue = 10;
    private int _maxBands = 2;
    
    [Category("Presentation")]
      [Description("The string description of the unit the value is displayed in")]
      public string Unit
    {
      get
      {
        return unitString;
      }
      set
      {
        unitString = value;
      }
    }

    private int minValue;
    #region fields
    private MouseEventHandler BandMouseDownHandler;
    private MouseEventHandler BandMouseUpHandler;
    private MouseEventHandler BandMouseMoveHandler;
    private KeyEventHandler BandKeyDownHandler;
    private LimitBand.LeftDelegate BandLeftHandler;
    private LimitBand.RightDelegate BandRightHandler;
    private System.Windows.Forms.Label valueLabel;
    private bool _overlap;
    #endregion

    #region properties
    [Description("Minimum value")]
    [Category("Presentation")]
    public int Min
    {
      get
      {
        return minValue;
      }
      set
      {
        // Min is clamped to the range 0 to Max; for example, with Max 10, setting Min to 15 stores
        // 10. Existing bands are not repositioned.
        if (value < 0)
          minValue = 0;
        else if (value > maxValue)
          minValue = maxValue;
        else
          minValue = value;

        minTextBox.Text = minValue.ToString();
      }
    }

    [Category("Presentation")]
    [Description("Maximum value")]
    public int Max
    {
      get
      {
        return maxValue;
      }
      set
      {
        // Max is clamped to at least Min and at least 0.
        if (value < 0)
          maxValue = 0;
        else if (value < minValue)
          maxValue = minValue;
        else
          maxValue = value;

        maxTextBox.Text = maxValue.ToString();
      }
    }

    [Category("Presentation")]
    [Description("The text displayed at top")]
    public string Title
    {
      get
      {
        return label1.Text;
      }
      set
      {
        label1.Text = value;
      }
    }

    [Category("Behaviour")]
    [Description("Set to true to allow limits to move over one another. Do not set this parameter at runtime.")]
    public bool OverLap
    {
      get
      {
        return _overlap;
      }
      set
      {
        _overlap = value;
      }
    }

    [Category("Behaviour")]
    [Description("Maximum number of bands allowed to place. Set to negative value for infinite")]
    public int MaxBands
    {
      get
      {
        return _maxBands;
      }
      set
      {
        _maxBands = value;
        // Every negative value is stored as -1, which OnMouseDown treats as no limit on the band
        // count.
        if (_maxBands < 0)
          _maxBands = -1;
      }
    }
    #endregion

    public RangeSelector()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      limits = new ArrayList();
      disallowedRanges = new ArrayList();

      //init event handlers
      BandMouseDownHandler = new MouseEventHandler(OnBandMouseDown);
      BandMouseUpHandler = new MouseEventHandler(OnBandMouseUp);
      BandMouseMoveHandler = new MouseEventHandler(OnBandMouseMove);
      BandKeyDownHandler = new KeyEventHandler(OnBandKeyDown);
      BandLeftHandler = new LimitBand.LeftDelegate(OnBandLeft);
      BandRightHandler = new LimitBand.RightDelegate(OnBandRight);

      // This font belongs to the control and is disposed in Dispose.
      ValueDisplayFont = new Font(this.Font.FontFamily.Name, 10.0f, FontStyle.Bold);

      //init rect
      calculateLayout();
      //hide value
      updateValueLabel(null);
    }

    /// <summary>
    /// Set the given ranges as not validly selectable
    /// </summary>
    /// <param name="invalidRanges"></param>
    public void setInvalidAreas(DecimalPair[] invalidRanges)
    {
      // The given ranges are added to any existing ones rather than replacing them. Nothing is
      // invalidated, so the shading appears at the next paint.
      foreach (DecimalPair dp in invalidRanges)
      {
	disallowedRanges.Add(dp);
      }

      disallowedRanges.Sort();
    }

    #region designer methods
    private void InitializeComponent()
    {
      this.minTextBox = new System.Windows.Forms.TextBox();
      this.maxTextBox = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.valueLabel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // minTextBox
      // 
      this.minTextBox.BackColor = System.Drawing.SystemColors.Control;
      this.minTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.minTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.minTextBox.Location = new System.Drawing.Point(0, 16);
      this.minTextBox.Name = "minTextBox";
      this.minTextBox.Size = new System.Drawing.Size(56, 15);
      this.minTextBox.TabIndex = 0;
      this.minTextBox.Text = "MIN";
      this.minTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // maxTextBox
      // 
      this.maxTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right ))));
      this.maxTextBox.BackColor = System.Drawing.SystemColors.Control;
      this.maxTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.maxTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.maxTextBox.Location = new System.Drawing.Point(208, 16);
      this.maxTextBox.Name = "maxTextBox";
      this.maxTextBox.Size = new System.Drawing.Size(56, 15);
      this.maxTextBox.TabIndex = 1;
      this.maxTextBox.Text = "MAX";
      this.maxTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // label1
      // 
      this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
							| AnchorStyles.Right )));
      this.label1.Location = new System.Drawing.Point(56, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(152, 32);
      this.label1.TabIndex = 2;
      this.label1.Text = "title";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // valueLabel
      // 
      this.valueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(AnchorStyles.Bottom));
      this.valueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.valueLabel.Location = new System.Drawing.Point(64, 104);
      this.valueLabel.Name = "valueLabel";
      this.valueLabel.Size = new System.Drawing.Size(64, 16);
      this.valueLabel.TabIndex = 3;
      this.valueLabel.Text = "value";
      this.valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // RangeSelector
      // 
      this.Controls.Add(this.valueLabel);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.maxTextBox);
      this.Controls.Add(this.minTextBox);
      this.Name = "RangeSelector";
      this.Size = new System.Drawing.Size(264, 120);
      this.ResumeLayout(false);

    }
    #endregion

    #region layout calculation
    private void calculateLayout()
    {
      // With the designer layout, the strip starts at the min box center (0 + 56/2 = 28) and is
      // 208 wide, so it ends at 236, the max box center. Y is 16 + 15 + 5 = 36, and the height is
      // 120 - 36 - 16 = 68.
      rangeRect.X = minTextBox.Location.X + minTextBox.Width / 2;
      rangeRect.Width = maxTextBox.Location.X - minTextBox.Location.X;

      rangeRect.Y = minTextBox.Bottom + vertical_padding;
      rangeRect.Height = this.Height - rangeRect.Y - valueLabel.Height;
    }
    #endregion

    #region overrides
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
	ValueDisplayFont.Dispose();
      }
      base.Dispose( disposing );
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {

      // Only presses inside the strip can grab or create a band.
      if (e.Y <= rangeRect.Bottom && e.Y >= rangeRect.Top && e.X >= rangeRect.Left && e.X <= rangeRect.Right)
	{
	  // The loop does not break, so when several bands lie within tolerance of the click, the last
	  // one in sorted order wins.
	  foreach (LimitBand lb in limits)
	    if (e.X >= lb.X - tolerance && e.X <= lb.X + lb.Width + tolerance)
	      {
		lastBandPos = lb.X;
		draggedBand = lb;
		draggedBand.Focus();
	      }

	  if (draggedBand == null)
	    {
	      if ((_maxBands != -1) && (limits.Count == _maxBands))
		return;
      
	      // The constructor sets X and the location; the next line then moves the band down to the
	      // top of the strip.
	      LimitBand l = new LimitBand(e.X);
	      l.Location = new Point(l.X, rangeRect.Y);
	      l.Height = rangeRect.Height;
	      l.MouseDown += BandMouseDownHandler;
	      l.MouseUp += BandMouseUpHandler;
	      l.MouseMove += BandMouseMoveHandler;
	      l.KeyDown += BandKeyDownHandler;
	      l.Left += BandLeftHandler;
	      l.Right += BandRightHandler;
	      limits.Add(l);
	      // Sorting after each add keeps list order equal to screen order, which neighbour
	      // clamping relies on.
	      limits.Sort();
	      this.Controls.Add(l);
	      this.Invalidate(rangeRect, true);

	      draggedBand = l;
	      draggedBand.Focus();
	    }
	}

      // A press that neither grabs nor creates a band clears the label.
      updateValueLabel(draggedBand);
      base.OnMouseDown (e);
    }

    //move bands around -> propage until limits
    protected override void OnMouseMove(MouseEventArgs e)
    {
      if (draggedBand != null)
	{
	  // The stored previous X becomes the old position, so the repaint covers both the old and the
	  // new spot.
	  UpdateRegionOnMove(draggedBand, lastBandPos, e.X);
	  lastBandPos = draggedBand.X;
	  // While dragging, the method returns before base.OnMouseMove, so this control's MouseMove
	  // subscribers do not see drag moves.
	  return;
	} else {

      if (e.Y <= rangeRect.Bottom && e.Y >= rangeRect.Top && e.X >= rangeRect.Left && e.X <= rangeRect.Right)
	foreach (LimitBand lb in limits)
	  if (e.X >= lb.X - tolerance && e.X <= lb.X + lb.Width + tolerance)
	    {
	      Cursor.Current = Cursors.SizeWE;
	      break;
	    }
	}
      
      base.OnMouseMove (e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      // Releasing the mouse anywhere over the control ends the drag.
      draggedBand = null;
      base.OnMouseUp (e);
    }

    //paint range with gradient background
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint (e);
      if (rangeRect.Width != 0 && rangeRect.Height != 0)
	{	  
	Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(rangeRect, Color.LightSkyBlue, Color.Tomato, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
	e.Graphics.FillRectangle(b, rangeRect);
	e.Graphics.DrawRectangle(Pens.Black, rangeRect.X, rangeRect.Y, rangeRect.Width-1, rangeRect.Height-2);
	b.Dispose();
	Color c = Color.FromArgb(100, Color.Gray);
	Brush b2 = new SolidBrush(c);
	int l,r;
	foreach (DecimalPair dp in disallowedRanges)
	  {
	    // Range values are truncated to int before mapping. For example, with Min 0, Max 10 and
	    // the strip at 28..236, the pair (2.5, 5) maps to 2 and 5, which gives x 69 and 132, a 63
	    // px grey block.
	    l = getPosFromValue((int)dp.first);
	    r = getPosFromValue((int)dp.second);
	    System.Console.WriteLine("left=" + l + " right=" + r);
	    e.Graphics.FillRectangle(b2, l, rangeRect.Top, r-l, rangeRect.Height);
	  }
	b2.Dispose();
	}
    }
    
    protected override void OnSizeChanged(EventArgs e)
    {
      // The strip is recomputed on resize, but existing bands keep their position and height.
      calculateLayout();
      base.OnSizeChanged (e);
    }

    protected override void OnBackColorChanged(EventArgs e)
    {
      minTextBox.BackColor = BackColor;
      maxTextBox.BackColor = BackColor;
      base.OnBackColorChanged (e);
    }
    #endregion

    #region my methods
    #region event handlers
    protected void OnBandMouseDown(Object sender, System.Windows.Forms.MouseEventArgs me)
    {
      // Pressing a band directly starts a drag on it and gives it focus, so its arrow keys and
      // Delete reach this control.
      draggedBand = (LimitBand)sender;
      draggedBand.Focus();
    }

    protected void OnBandMouseUp(Object sender, System.Windows.Forms.MouseEventArgs me)
    {
      draggedBand = null;
    }

    protected void OnBandMouseMove(Object sender, System.Windows.Forms.MouseEventArgs me)
    {
      // Band mouse coordinates are relative to the band. Converting them through screen
      // coordinates turns them into this control's client coordinates, so OnMouseMove can treat
      // them like its own.
      Point pos = ((LimitBand)sender).PointToScreen(new Point(me.X, me.Y));
      pos = this.PointToClient(pos);
      MouseEventArgs _me = new MouseEventArgs(me.Button, me.Clicks, pos.X, pos.Y, me.Delta);
      OnMouseMove(_me);
    }

    protected void OnBandKeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
    {
      LimitBand lb = (LimitBand)sender;
      if (e.KeyCode == Keys.Delete)
	{
	  // The index is taken before removal. Afterwards, the left neighbour sits at pos - 1 and the
	  // right neighbour at pos.
	  int pos = limits.IndexOf(lb);
	  limits.Remove(lb);
	  limits.Sort();
	  this.Controls.Remove(lb);
	  lb.Dispose();
	  this.Invalidate(true);
	  if (limits.Count != 0)
	    {
	      LimitBand nlb;
	      // Focus moves to the left neighbour, or to the new first band when the deleted band was
	      // first.
	      if (pos == 0)
		nlb = (LimitBand)limits[pos];
	      else
		nlb = (LimitBand)limits[pos-1];

	      nlb.Focus();
	      updateValueLabel(nlb);
	    } else
	      updateValueLabel(null);
	}
    }

    protected void OnBandLeft(Object sender, bool bigStep)
    {
      LimitBand lb = (LimitBand)sender;
      // Each arrow press moves the band one pixel, clamped exactly like a drag.
      UpdateRegionOnMove(lb, lb.X, lb.X-1);
      lastBandPos = lb.X;
    }

    protected void OnBandRight(Object sender, bool bigStep)
    {
      LimitBand lb = (LimitBand)sender;
      UpdateRegionOnMove(lb, lb.X, lb.X+1);
      lastBandPos = lb.X;
    }
    #endregion

    /// <summary>
    /// Clamping example: if the left neighbour's bounds end at 60 and the right neighbour starts at
    /// 100, then with tolerance 2 the borders are 62 and 98. A 2 px band can therefore sit anywhere
    /// from 62 to 96.
    /// </summary>
    private void UpdateRegionOnMove(LimitBand lb, int oldX, int newX)
    {
      //get band border
      int leftBorder = rangeRect.Left;
      int rightBorder = rangeRect.Right;

      //check for limits
      if (!OverLap)
	{
	  int pos = limits.IndexOf(lb);
	  if (pos > 0)
	    {
	      Rectangle rect= ((LimitBand)limits[pos-1]).Bounds;
	      leftBorder = rect.Right + tolerance;
	    }

	  if (pos < limits.Count-1)
	    rightBorder = ((LimitBand )limits[pos+1]).Bounds.Left - tolerance;
	}

      //check the borders
      if (newX < leftBorder)
	newX = leftBorder;

      // The right clamp subtracts the band width so the band's right edge stays inside the border.
      if (newX > (rightBorder - lb.Width))
	newX = rightBorder - lb.Width;
      
      lb.X = newX;
      
      Rectangle uprect = new Rectangle();
      uprect.Y = rangeRect.Y;
      uprect.Height = rangeRect.Height;
      // The repaint rectangle spans the old and new positions plus the band width. For example,
      // moving from 50 to 55 with width 2 repaints x 50, width 7.
      if (newX > oldX)
	{
	  uprect.X = oldX;
	  uprect.Width = newX - oldX + lb.Width;
	} else {
	  uprect.X = newX;
	  uprect.Width = oldX - newX + lb.Width;
	}
      
      this.Invalidate(uprect, true);
      updateValueLabel(lb);
    }

    private void updateValueLabel(LimitBand lb)
    {
      if (lb == null)
	{
	  valueLabel.Text = string.Empty;
	  return;
	}
      // The label is centered horizontally on the band's X and keeps its vertical position.
      valueLabel.Location = new System.Drawing.Point(lb.X - valueLabel.Width/2, valueLabel.Location.Y);
      valueLabel.Text = getValueFromCurrentPos(lb) + " " + unitString;
      valueLabel.Invalidate();
    }

    /// <summary>
    /// Maps a pixel to the nearest value, the inverse of getPosFromValue. For example Min 10, Max
    /// 20, Left 28, Width 208, band at 132: relPos 0.5 gives 10 + 0.5*10 = 15. Min equal to Max
    /// gives Min.
    /// </summary>
    private int getValueFromCurrentPos(LimitBand lb)
    {
      // This guard avoids dividing by a zero value span.
      if (maxValue == minValue)
	return minValue;

      float relPos = (float)(lb.X - rangeRect.Left) / (float)(rangeRect.Right - rangeRect.Left);
      int result = minValue + (int) Math.Round(relPos * (maxValue - minValue));
      return result;
    }

    private int getPosFromValue(int _value)
    {
      // The value is mapped linearly onto the strip. For example, with Min 0, Max 10, Left 28 and
      // Width 208, the value 5 maps to 28 + 0.5*208 = 132.
      float relPos = (float)(_value-minValue) / (float)(maxValue-minValue);
      System.Console.WriteLine("relpos=" + relPos);
      return (int)(rangeRect.Left + relPos * rangeRect.Width);
    }
    #endregion
  }
}

/*
 * A vertical slider control in which a child button is the handle. The handle's Y position maps
 * linearly onto an integer between MinValue and MaxValue, with the top meaning MaxValue. Most
 * property setters store a setting and call CalculateLayout, which splits the width into optional
 * tick, range-label and current-value strips plus the slider area, then recomputes how far the
 * handle can travel. Mouse drags (including ones that start on the handle and are forwarded after
 * coordinate translation) move the handle and derive the value from it; arrow, page and wheel
 * input on the handle raise Up/Down, which step CurrentValue, and CurrentValue clamps itself and
 * repositions the handle. OnPaint draws the background, strips and border, optionally through an
 * off-screen bitmap, and ValueChanged fires only when the stored value really changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OpenSaveLibrary
{
  #region public enums
  public enum TicksPosition : int
  {
	Left,
	Right
  }
  /// <summary>
  /// Chooses what OnPaint draws behind the handle when no background image is used: a filled
  /// triangle, a vertical line, or nothing for None.
  /// </summary>
  public enum VisualType : int
  {
	Volume,
	Simple,
	None
  }
  public enum TicksAlign : int
  {
	Left,
	Right
  }
  #endregion

  /// <summary>
  /// Summary description for VolumeTrackBar.
  /// </summary>
  public class VolumeTrackBar : System.Windows.Forms.UserControl
  {
	/// <summary>
	/// Handlers receive the control and the value after clamping.
	/// </summary>
	public delegate void ValueChangedDelegate(VolumeTrackBar sender, int newValue);

	// object that is tracking the bottom slider
	private VolumeTrackBarHandle sliderHandleButton;

	private System.ComponentModel.Container components = null;

	private VisualType currentVisualType = VisualType.Volume;
	private BorderStyleType borderAppearance = BorderStyleType.Simple;

	/// <summary>
	/// Pixel width of MaxValue's text in currentValueFont, set by OnFontChanged; CalculateLayout
	/// widens the value strip to at least this when ForceFontToFit is on.
	/// </summary>
	private int minCurrentValueRectWidthToFitFont = 0; // dynamically calculated in OnFontChanged depending of Font property
	/// <summary>
	/// Relative width weights; CalculateLayout divides the control width by the sum of the shown
	/// strips' weights plus SLIDER_REL_WIDTH.
	/// </summary>
	private int TICKS_REL_WIDTH = 1;
	private int RANGE_REL_WIDTH = 2;
	private int CURRVALUE_REL_WIDTH = 2;
	private int SLIDER_REL_WIDTH = 2;

	private System.Drawing.Point[] VolumeTrianglePoints;

	private int horVolMargin = 4;
	/// <summary>
	/// Starts at 0; it offsets the triangle's top and bottom corners and the handle's upper and
	/// lower travel limits.
	/// </summary>
	private int vertVolMargin;

	private Rectangle backgroundImageRect = new Rectangle();

	private Rectangle ticksRect = new Rectangle();
	private Rectangle ticksRangeRect = new Rectangle();
	private Rectangle currentValueRect = new Rectangle();

	private int sliderMarginVert = 2;
	private int sliderMarginHorz = 2;

	private int lastSliderYPosition;
	/// <summary>
	/// Largest and smallest Y the handle's top may take, in control coordinates; sliderRange is
	/// their difference and is the divisor when a position is turned into a value.
	/// </summary>
	private int maxSliderHandle;
	private int minSliderHandle;
	private int sliderRange;
	/// <summary>
	/// True from a left press inside the slider area until the left button is released; while it is
	/// set, OnMouseMove drags the handle.
	/// </summary>
	private bool handleMoving = false;

	private Pen SimpleLinePen = new Pen(Brushes.Black, 1.5f);


	private TicksAlign align = TicksAlign.Left;
	private bool forceFontToFit = false;

	private bool doubleBufferRenderingMode = false;

	private bool border = false;
	private bool displayTicks;
	private bool displayRange;
	private bool displayCurrentValue;
	private bool gradientBackground = false;
	private Color gradientTopColor = Color.Black;
	private Color gradientBottomColor = Color.White;

	private Bitmap backgroundImage = null;
	private Bitmap transparentbgImage = null;
	private bool transparentBackgroundForImage = false;
	private bool useBackgroundImage = false;

	/// <summary>
	/// Off-screen target used when DoubleBufferRenderingMode is on; refreshImageBuffer rebuilds
	/// both objects at the current client size.
	/// </summary>
	private Bitmap doubleBufferedImage = null;
	private Graphics doubleBufferedGrfx = null;

	private int currentValue = 0;
	private int max = 10;
	private int min = 0;
	private int sliderHandleHeight = 12;
	private int bigStep = 5;

	/// <summary>
	/// Font used for the current-value text and for the width measured in OnFontChanged; the
	/// constructor takes it from Font.
	/// </summary>
	private Font currentValueFont;
	public event ValueChangedDelegate ValueChanged;

	/////////////////////////////////////////
	//  Set/Get
	/////////////////////////////////////////
	public System.Drawing.Color SliderColor
	{
	  get {
		return sliderHandleButton.BackColor;
	  }
	  set {
		sliderHandleButton.BackColor = value;
	  }
	}
	[DescriptionAttribute("The Style of the border for the control")]
	public BorderStyleType BorderAppearance
	{
	  get {
		return borderAppearance;
	  }
	  set {
		borderAppearance = value;
		Invalidate();
		updateView();
	  }
	}

	[DescriptionAttribute("If GradientBackground is set, this defines the bottom color used for gradient")]
	public System.Drawing.Color GradientBottomColor
	{
	  get {return gradientBottomColor;}
	  set
	  {
		gradientBottomColor = value;
		Invalidate();
	  }
	}

	[DescriptionAttribute("If GradientBackground is set, this defines the top color used for gradient")]
	public System.Drawing.Color GradientTopColor
	{
	  get {return gradientTopColor;}
	  set
	  {
		gradientTopColor = value;
		Invalidate();
	  }
	}

	[DescriptionAttribute("The height, in pixels, of the slider handle")]
	public int SliderHandleHeight
	{
	  get {
		return sliderHandleHeight;
	  }
	  set {
		sliderHandleHeight = value;
		// Caps the handle at half the control height, so at Height 60 any request above 30 becomes
		// 30.
		if ( sliderHandleHeight > Height/2 )
		  sliderHandleHeight = Height/2;
		CalculateLayout();
		Invalidate();
		updateView();
	  }
	}

	[DescriptionAttribute("Set the type if the graphic drawn behind the slider handle. Volume control style or a simple line")]
	public VisualType CurrentVisualType
	{
	  get
	  {
		return currentVisualType;
	  }
	  set
	  {
		currentVisualType = value;
		CalculateLayout();
		updateView();
	  }
	}

	public bool ForceFontToFit
	{
	  get { return forceFontToFit; }
	  set
	  {
		forceFontToFit = value;
		CalculateLayout();
		updateView();
	  }
	}

	[DescriptionAttribute("Set to true to use a gradient background for this control")]
	public bool GradientBackground
	{
	  get {return gradientBackground;}
	  set {gradientBackground = value;}
	}

	public bool DoubleBufferRenderingMode
	{
	  get {return doubleBufferRenderingMode;}
	  set
	  {
		doubleBufferRenderingMode = value;
		refreshImageBuffer();
	  }
	}

	[DescriptionAttribute("Set the value of the control")]
	public int CurrentValue
	{
	  get {
		return currentValue;
	  }
	  set {
		// Clamps to [min, max] before moving the handle, so setting 15 with the range 0..10 stores
		// 10 and puts the handle at the top.
		int oldValue = currentValue;
		currentValue = value;
		if ( currentValue > max )
		  currentValue = max;
		else if ( currentValue < min )
		  currentValue = min;
		setSliderPosFromCurrentValue();
		// The event fires only on a real change, so setting the value it already has, or a value
		// clamped back to it, stays silent.
		if (oldValue != currentValue && ValueChanged != null)
		  ValueChanged(this, currentValue);
	  }
	}

	[DescriptionAttribute("Set to true to display a border")]
	public bool Border
	{
	  get {
		return border;
	  }
	  set {
		border = value;
		CalculateLayout();
		Invalidate();
	  }
	}

	public bool DisplayTicks
	{
	  get {
		return displayTicks;
	  }
	  set {
		displayTicks = value;
		CalculateLayout();
		Invalidate();
	  }
	}

	public bool DisplayRange
	{
	  get {
		return displayRange;
	  }
	  set {
		displayRange = value;
		CalculateLayout();
		Invalidate();
	  }
	}

	public bool DisplayCurrentValue
	{
	  get {
		return displayCurrentValue;
	  }
	  set {
		displayCurrentValue = value;
		CalculateLayout();
		Invalidate();
	  }
	}

	public TicksAlign Align
	{
	  get {
		return align;
	  }
	  set {
		align = value;
		CalculateLayout();
		updateView();
	  }
	}

	public Bitmap BackgroundImage
	{
	  get {
		return backgroundImage;
	  }
	  set {
		backgroundImage = value;

		// those code line must be executed not as a tread. this caused problems with dispose when remote control changed and not yet closed.
		try
		{
		  // The old copy is kept until the new one has been built; if new Bitmap throws (for a
		  // null value, say), transparentbgImage keeps its previous image and that image is not
		  // disposed.
		  Bitmap previous = transparentbgImage;
		  transparentbgImage = new Bitmap(backgroundImage);
		  if ( previous != null )
			previous.Dispose();
		  // The colour of pixel (1,1) becomes transparent in the copy only, and OnPaint draws that
		  // copy when TransparentBackgroundForImage is set; for an image smaller than 2x2 GetPixel
		  // throws, and the copy stays opaque.
		  transparentbgImage.MakeTransparent(transparentbgImage.GetPixel(1,1));
		}
		catch (Exception)
		{
		}

		CalculateLayout();
		updateView();
	  }
	}

	public bool TransparentBackgroundForImage
	{
	  get { return transparentBackgroundForImage; }
	  set
	  {
		transparentBackgroundForImage = value;
		CalculateLayout();
		updateView();
	  }
	}

	public bool UseBackgroundImage
	{
	  get {
		return useBackgroundImage;
	  }
	  set {
		useBackgroundImage = value;
		CalculateLayout();
		updateView();
	  }
	}

	[DescriptionAttribute("Maximum allowed value")]
	public int MaxValue
	{
	  get {
		return max;
	  }
	  set {
		max = value;
		CalculateLayout();
		updateView();
	  }
	}

	[DescriptionAttribute("Minimum allowed value")]
	public int MinValue
	{
	  get {
		return min;
	  }
	  set {
		min = value;
		CalculateLayout();
		updateView();
	  }
	}

	[DescriptionAttribute("The step taken by the PageUp and PageDown keys")]
	public int BigStep
	{
	  get {
		return bigStep;
	  }
	  set {
		bigStep = value;
		// Range counts both ends, so with 0..10 it is 11 and a BigStep of 20 becomes 11; the cap
		// uses the bounds in force at this moment and is not reapplied when they change later.
		int range = MaxValue - MinValue + 1;
		if ( bigStep > range )
		  bigStep = range;
	  }
	}

	///////////////////////////////////////////
	//  Methods
	///////////////////////////////////////////
	#region user methods
	public VolumeTrackBar()
	{
	  InitializeComponent();
	  // Setting Size runs OnSizeChanged before the handle and triangle exist, which is why
	  // CalculateLayout and setSliderPosFromCurrentValue check them for null; refreshImageBuffer
	  // is not reached because double buffering starts off.
	  Size = new Size(20, 60);
	  backgroundImageRect = ClientRectangle;
	  minSliderHandle = vertVolMargin;
	  // With the default margin 0 and handle height 12 at Height 60, the handle can move from Y 0
	  // to 48, giving a range of 48.
	  maxSliderHandle = backgroundImageRect.Height - vertVolMargin - sliderHandleHeight;
	  sliderRange = maxSliderHandle - minSliderHandle;

	  // Starting corners fit the 20x60 default size; CalculateLayout rewrites them from
	  // backgroundImageRect.
	  VolumeTrianglePoints = new Point[4];
	  VolumeTrianglePoints[0] = new Point(1,1);
	  VolumeTrianglePoints[1] = new Point(19,1);
	  VolumeTrianglePoints[2] = new Point(19,59);
	  VolumeTrianglePoints[3] = new Point(1,1);

	  sliderHandleButton = new VolumeTrackBarHandle();
	  sliderHandleButton.Location = new Point(sliderMarginHorz, 0);

	  Controls.Add(sliderHandleButton);
	  // Keyboard and wheel steps arrive as Up/Down from the handle and go through CurrentValue.
	  sliderHandleButton.Up += new OpenSaveLibrary.VolumeTrackBarHandle.UpEvent(sliderHandleButton_Up);
	  sliderHandleButton.Down += new OpenSaveLibrary.VolumeTrackBarHandle.DownEvent(sliderHandleButton_Down);

	  // Presses and drags that start on the handle go to the handle and not to this control, so
	  // they are forwarded to the control's own mouse handlers.
	  sliderHandleButton.MouseDown += new MouseEventHandler(OnSliderHandleButtonMouseDown);
	  sliderHandleButton.MouseMove += new MouseEventHandler(OnSliderHandleButtonMouseMove);
	  sliderHandleButton.MouseUp += new MouseEventHandler(OnSliderHandleButtonMouseUp);

	  try
	  {
		currentValueFont = Font;
	  } catch (Exception ex) { ex.ToString(); }

	  // Buffer made at the client size in force at this point; Dispose and refreshImageBuffer need
	  // it to exist.
	  doubleBufferedImage = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
	  doubleBufferedGrfx = Graphics.FromImage(doubleBufferedImage);

	  updateView();
	}
	#endregion

	// translate mouse events that happen over the slider handle button to usercontrol mouse events
	protected void OnSliderHandleButtonMouseMove(object sender, MouseEventArgs e)
	{
	  // only listen to left mouse button. middle button always clicks slider to middle
	  if ( e.Button != MouseButtons.Left )
		return;

	  // Handle-relative coordinates are converted through screen space into this control's client
	  // space, so OnMouseMove compares them with the same limits as direct moves.
	  Point p = PointToClient(sliderHandleButton.PointToScreen(new Point(e.X, e.Y)));
	  MouseEventArgs localmove = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
	  OnMouseMove(localmove);
	}
	protected void OnSliderHandleButtonMouseDown(object sender, MouseEventArgs e)
	{
	  if ( e.Button != MouseButtons.Left )
		return;
	  // Converted like the moves, so the press keeps the handle where it is.
	  Point p = PointToClient(sliderHandleButton.PointToScreen(new Point(e.X, e.Y)));
	  OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
	}
	protected void OnSliderHandleButtonMouseUp(object sender, MouseEventArgs e)
	{
	  if ( e.Button != MouseButtons.Left )
		return;
	  // Forwarded without coordinate conversion; OnMouseUp ends the drag and does not use the
	  // position.
	  OnMouseUp(e);
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
	  if( disposing && components != null )
	  {
		components.Dispose();
	  }
	  if( disposing )
	  {
		// The buffer graphics and bitmap, the pen and the transparent copy belong to this control;
		// the caller's backgroundImage is not disposed here.
		doubleBufferedGrfx.Dispose();
		doubleBufferedImage.Dispose();
		SimpleLinePen.Dispose();
		if ( transparentbgImage != null )
		  transparentbgImage.Dispose();
	  }
	  base.Dispose( disposing );
	}

	protected override void OnPaint(PaintEventArgs e)
	{
	  Graphics grfx = e.Graphics;
	  // In buffered mode every drawing call below goes to the off-screen bitmap, which is copied
	  // to the screen at the end.
	  if ( doubleBufferRenderingMode )
		grfx = doubleBufferedGrfx;

	  // paint used to give an ebossed effect
	  if ( e != null && grfx != null )
	  {
		// draw image background
		if ( useBackgroundImage && backgroundImage != null )
		{
		  try
		  {
			// An image replaces the gradient and the visual type entirely; drawing errors are
			// swallowed, so a bad image leaves that area unpainted.
			if ( transparentBackgroundForImage )
			  grfx.DrawImage(transparentbgImage, backgroundImageRect);
			else
			  grfx.DrawImage(backgroundImage, backgroundImageRect);
		  } catch (Exception ex) { ex.ToString(); }
		}
		else
		{
		  if ( gradientBackground )
		  {
			// LinearGradientMode.Vertical puts the first colour at the top edge of the rectangle
			// and the second at the bottom.
			LinearGradientBrush bgImageBrush =
			  new LinearGradientBrush(backgroundImageRect, gradientBottomColor, gradientTopColor, LinearGradientMode.Vertical);
			grfx.FillRectangle(bgImageBrush, backgroundImageRect);
			bgImageBrush.Dispose();
		  }

		  // draw background style
		  switch ( currentVisualType )
		  {
			case VisualType.Volume:
			  // Points 0, 1, 2 give a right triangle with its full width at the top, narrowing to
			  // the bottom-right corner; point 3 repeats point 0.
			  grfx.FillPolygon(Brushes.Black, VolumeTrianglePoints, FillMode.Alternate);
			  break;
			case VisualType.Simple:
			  // The line runs down the centre of the slider area from the highest to the lowest
			  // handle centre, so the handle always sits on it.
			  grfx.DrawLine(SimpleLinePen,
				backgroundImageRect.X + backgroundImageRect.Width/2,
				backgroundImageRect.Y + vertVolMargin + sliderHandleHeight/2,
				backgroundImageRect.X + backgroundImageRect.Width/2,
				backgroundImageRect.Height - vertVolMargin - sliderHandleHeight/2);
			  break;
		  }
		}

		// draw ticks
		if ( DisplayTicks )
		{
		  // draw ticks in a loop
		  int left, right, temp, ticksBottom;
		  left = ticksRect.Left+1;   // the 1 is border_width
		  right = ticksRect.Right - 1; // border_width
		  ticksBottom = backgroundImageRect.Height;
		  for ( int i = 0; i <= max; i++)
		  {
			// Tick y is i/max of the full height: with max 10 and height 60, lines fall at 0, 6,
			// ..., 60, and the count depends only on max, not on min.
			temp = (int)(((float)i/(float)max)*ticksBottom);
			grfx.DrawLine(Pens.Black, left, temp, right, temp);
		  }
		}

		// draw digits
		if ( DisplayRange )
		{
		  RectangleF maxRect = ticksRangeRect;
		  RectangleF minRect = ticksRangeRect;
		  maxRect.Height = Font.Height;
		  minRect.Height = Font.Height;
		  // MaxValue is written at the top of the range strip and MinValue one font height above
		  // the bottom of the ticks strip.
		  minRect.Y = ticksRect.Bottom-minRect.Height;
		  grfx.DrawString(max.ToString(), Font, Brushes.Black, maxRect);
		  grfx.DrawString(min.ToString(), Font, Brushes.Black, minRect);
		}

		if ( displayCurrentValue )
		{
		  RectangleF cvr = currentValueRect;
		  // The value text sits at the bottom of its strip, one font line high.
		  cvr.Height = currentValueFont.Height;
		  cvr.Y = currentValueRect.Bottom - cvr.Height;
		  grfx.DrawString(CurrentValue.ToString(), currentValueFont, Brushes.Black, cvr);
		}

		int control_x  = ClientRectangle.X, control_y  = ClientRectangle.Y,
		  control_w  = ClientRectangle.Width, control_h  = ClientRectangle.Height;

		// paint Border
		if ( border && borderAppearance == BorderStyleType.Simple )
		{
		  // DrawRectangle covers width+1 by height+1 pixels, so 1 is subtracted to keep the right
		  // and bottom edges inside the client area.
		  grfx.DrawRectangle(Pens.Black, control_x, control_y, control_w-1, control_h-1);
		}
		else if ( border && borderAppearance == BorderStyleType.Raised )
		{
		  grfx.DrawRectangle(SystemPens.ControlDarkDark, control_x, control_y, control_w-1, control_h-1);
		  // A dark outline with the top and left edges redrawn in the light system colour gives a
		  // raised look.
		  grfx.DrawLine(SystemPens.ControlLightLight, control_x, control_y, control_x, control_y+control_h-1);
		  grfx.DrawLine(SystemPens.ControlLightLight, control_x, control_y, control_x+control_w-1, control_y);
		}
	  }

	  if ( doubleBufferRenderingMode )
	  {
		SolidBrush brush = new SolidBrush(BackColor);
		// The finished frame is copied to the screen, then the buffer is cleared with BackColor so
		// the next paint starts from an empty frame.
		e.Graphics.DrawImage(doubleBufferedImage, ClientRectangle);
		grfx.FillRectangle(brush, ClientRectangle);
		brush.Dispose();
	  }

	  // base.OnPaint, and so any Paint handlers, runs only when neither an image nor a gradient is
	  // used.
	  if ( !useBackgroundImage && !gradientBackground )
		base.OnPaint(e);
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
	  // only listen to left mouse button. middle button always clicks slider to middle
	  if ( e.Button != MouseButtons.Left )
		return;

	  // The handle gets focus, so later arrow, page and wheel input reaches its WndProc.
	  sliderHandleButton.Focus();

	  // Only presses whose X lies inside the slider area start a drag; presses over the side
	  // strips are ignored.
	  if ( e.X <= backgroundImageRect.Right && e.X >= backgroundImageRect.Left )
	  {
		handleMoving = true;
		// The handle is centred on the pointer and clamped: with a handle height of 12 and travel
		// 0..48, a press at Y 30 gives Y 24 and, for 0..10, the value 5.
		int newY = e.Y - sliderHandleHeight/2;
		if ( newY < minSliderHandle )
		  newY = minSliderHandle;
		if ( newY > maxSliderHandle )
		  newY = maxSliderHandle;
		sliderHandleButton.Location  = new Point(sliderHandleButton.Location.X, newY);
		setCurrentValueFromSliderPos();
		base.OnMouseDown(e);
		updateView();
	  }
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
	  // only listen to left mouse button. middle button always clicks slider to middle
	  if ( e.Button != MouseButtons.Left )
		return;

	  if ( handleMoving == true )
	  {
		// Same centring and clamping as in OnMouseDown, using the handle's actual height, which
		// CalculateLayout sets to sliderHandleHeight.
		int newY = e.Y - sliderHandleButton.Height/2;
		if ( newY < minSliderHandle )
		  newY = minSliderHandle;
		if ( newY > maxSliderHandle )
		  newY = maxSliderHandle;
		lastSliderYPosition = sliderHandleButton.Location.Y;

		sliderHandleButton.Location  = new Point(sliderHandleButton.Location.X, newY);

		setCurrentValueFromSliderPos();
	  }

	  base.OnMouseMove(e);
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
	  // only listen to left mouse button. middle button always clicks slider to middle
	  if ( e.Button != MouseButtons.Left )
		return;

	  // Ends any drag begun in OnMouseDown.
	  handleMoving = false;
	  updateView();
	  base.OnMouseUp(e);
	}

	protected override void OnSizeChanged(System.EventArgs e)
	{
	  // The buffer follows the new size only in buffered mode; turning the mode on rebuilds it at
	  // the size in force then.
	  if ( doubleBufferRenderingMode )
		refreshImageBuffer();

	  CalculateLayout();
	  // Must follow CalculateLayout, because the handle's Y is derived from the travel limits that
	  // CalculateLayout has just recomputed.
	  setSliderPosFromCurrentValue();
	  Invalidate(true);
	  base.OnSizeChanged(e);
	}

	#region user methods
	protected void sliderHandleButton_Down(bool _bigStep)
	{
	  // Goes through the CurrentValue setter, so the step is clamped, the handle moves and
	  // ValueChanged fires; with 0..10, a value of 3 and BigStep 5, the result is 0.
	  if ( _bigStep )
		CurrentValue-=bigStep;
	  else
		CurrentValue--;
	}

	protected void sliderHandleButton_Up(bool _bigStep)
	{
	  if ( _bigStep )
		CurrentValue+=bigStep;
	  else
		CurrentValue++;
	}
	#endregion

	// divides available area using displayed screen elements requests.
	// range RangeAndTicks take 2 wid, slider take 2 wid, value 2 wid
	// total width:6
	// if Ticks and Ranges are set to false, and CurrentValue set to true
	// legacy 3 grid: TicksRangeAndValue,Slider take the same width, taking 3 width
	// total width being 8.
	private void CalculateLayout()
	{
	  // used to free available space
	  int intWidthRequest = 0;
	  intWidthRequest += DisplayTicks ? TICKS_REL_WIDTH : 0;
	  intWidthRequest += DisplayRange ? RANGE_REL_WIDTH : 0;
	  intWidthRequest += DisplayCurrentValue ? CURRVALUE_REL_WIDTH : 0;

	  // With no strips shown, the slider area is the whole client rectangle; otherwise each
	  // strip's width is derived from the weights.
	  if (!DisplayCurrentValue && !DisplayRange && !DisplayTicks)
	  {
		backgroundImageRect = ClientRectangle;
	  }
	  else
	  {
		// Each displayed strip gets a share of the width weighted by its relative width over the
		// total requested plus the slider's share. With ticks, range and value all shown the
		// divisor is 1+2+2+2 = 7; at width 70 the ticks take 1*70/7 = 10 pixels and the range and
		// value strips 2*70/7 = 20 each, leaving 70 - 50 = 20 for the slider area.
		ticksRect.Width = (TICKS_REL_WIDTH*Bounds.Width)/(intWidthRequest+SLIDER_REL_WIDTH);
		ticksRect.Height = ClientRectangle.Height;

		ticksRangeRect.Width = (RANGE_REL_WIDTH*Bounds.Width)/(intWidthRequest+SLIDER_REL_WIDTH);
		ticksRangeRect.Height = ClientRectangle.Height;

		currentValueRect.Width = (CURRVALUE_REL_WIDTH*Bounds.Width)/(intWidthRequest+SLIDER_REL_WIDTH);
		currentValueRect.Height = ClientRectangle.Height;

		// force currentValueRect Width to be able to display the biggest number + a marging of 6 pixels (3 left, 3 right)
		if ( displayCurrentValue && forceFontToFit && (currentValueRect.Width < minCurrentValueRectWidthToFitFont) )
		{
		  // When the value strip is too narrow for MaxValue's text it takes the measured width,
		  // and a control narrower than that is widened to that width plus 10.
		  currentValueRect.Width = minCurrentValueRectWidthToFitFont;
		  if ( Width < currentValueRect.Width )
			Width = currentValueRect.Width + 10;
		}

		backgroundImageRect.Height = ClientRectangle.Height;
		backgroundImageRect.Width =
		  ClientRectangle.Width -
		  (displayTicks ? ticksRect.Width : 0)
		  -(displayRange ? ticksRangeRect.Width : 0)
		  -(displayCurrentValue ? currentValueRect.Width : 0);
	  }

	  backgroundImageRect.X = ClientRectangle.X;
	  backgroundImageRect.Y = ClientRectangle.Y;

	  // Left alignment lays out, from the left: range labels, ticks, slider area, then the current
	  // value.
	  if ( align == TicksAlign.Left )
	  {
		if ( displayTicks )
		{
		  ticksRect.X = 0;
		  ticksRect.Y = ClientRectangle.Y;
		  backgroundImageRect.X += ticksRect.Width;
		}
		if ( DisplayRange )
		{
		  ticksRangeRect.X = 0;
		  ticksRangeRect.X = ClientRectangle.Y;
		  // The range strip comes first, so the ticks strip and the slider area both shift right
		  // by its width.
		  ticksRect.X += ticksRangeRect.Width;
		  backgroundImageRect.X += ticksRangeRect.Width;
		}
		if ( displayCurrentValue )
		{
		  currentValueRect.X = backgroundImageRect.Right;
		  currentValueRect.Y = ClientRectangle.Y;
		}

	  }
	  else if ( align == TicksAlign.Right )
	  {
		// Right alignment lays out, from the left: current value, slider area, ticks, then range
		// labels.
		if ( displayCurrentValue )
		{
		  currentValueRect.X = 0;
		  currentValueRect.Y = ClientRectangle.Y;
		  backgroundImageRect.X += currentValueRect.Width;
		}
		if ( displayTicks )
		{
		  ticksRect.X = backgroundImageRect.Right;
		  ticksRect.Y = ClientRectangle.Y;
		}
		if ( DisplayRange )
		{
		  // The range labels follow the ticks when ticks are shown; otherwise they sit right after
		  // the slider area.
		  ticksRangeRect.X = displayTicks ? ticksRect.Right : backgroundImageRect.Right;
		  ticksRangeRect.Y = ClientRectangle.Y;
		}

	  }

	  if ( sliderHandleButton != null )
	  {
		// The handle fills the slider area minus the horizontal margin on each side; at width 20
		// with no strips it is 16 wide at X 2. Its Y is left for setSliderPosFromCurrentValue.
		sliderHandleButton.Width = backgroundImageRect.Width - 2*sliderMarginHorz;
		sliderHandleButton.Height = sliderHandleHeight;
		sliderHandleButton.Location = new Point(
		  backgroundImageRect.X+sliderMarginHorz,
		  sliderHandleButton.Location.Y);
	  }

	  if ( VolumeTrianglePoints != null )
	  {
		VolumeTrianglePoints[0].X = backgroundImageRect.X + horVolMargin;
		VolumeTrianglePoints[0].Y = backgroundImageRect.Y + vertVolMargin;
		VolumeTrianglePoints[1].X = backgroundImageRect.X + backgroundImageRect.Width - horVolMargin;
		VolumeTrianglePoints[1].Y = backgroundImageRect.Y + vertVolMargin;
		VolumeTrianglePoints[2].X = backgroundImageRect.X + backgroundImageRect.Width - horVolMargin;
		VolumeTrianglePoints[2].Y = backgroundImageRect.Y + backgroundImageRect.Height - vertVolMargin;
		// Repeats the first corner so the polygon closes back at its start.
		VolumeTrianglePoints[3] = VolumeTrianglePoints[0];
	  }

	  // Travel limits follow the new slider area height: at Height 60, with margin 0 and a handle
	  // of 12, they are 0 and 48.
	  minSliderHandle = vertVolMargin;
	  maxSliderHandle = backgroundImageRect.Height - vertVolMargin - sliderHandleHeight;
	  sliderRange = maxSliderHandle - minSliderHandle;
	}

	private void refreshImageBuffer()
	{
	  // The Graphics is disposed before the bitmap it draws on, and both are rebuilt at the
	  // current client size.
	  doubleBufferedGrfx.Dispose();
	  doubleBufferedImage.Dispose();
	  doubleBufferedImage = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
	  doubleBufferedGrfx = Graphics.FromImage(doubleBufferedImage);
	}

	// get the width of the biggest number text using the new font
	// to be able to resize if forceFontToFit is setted
	protected override void OnFontChanged(EventArgs e)
	{
	  // Measures MaxValue's text, so with MaxValue 100 the width of "100" in currentValueFont is
	  // stored.
	  using ( Graphics g = CreateGraphics() )
		minCurrentValueRectWidthToFitFont = (int)g.MeasureString(max.ToString(), currentValueFont).Width;
	  base.OnFontChanged(e);
	}

	private void InitializeComponent()
	{
	  Name = "VolumeTrackBar";
	  Size = new System.Drawing.Size(24, 64);
	}

	private void setCurrentValueFromSliderPos()
	{
	  int oldCurrValue = currentValue;

	  // The handle's top Y as a fraction of the travel range: 0 at the top and 1 at the lowest
	  // position.
	  float percentTop = (float)(sliderHandleButton.Location.Y)/(float)sliderRange;

	  int currentRange = MaxValue - MinValue;
	  // Top means MaxValue: with 0..10 and travel 48, Y 0 gives 10, Y 24 gives 5 and Y 48 gives 0.
	  // The cast truncates toward zero, so in-between positions round toward the higher value.
	  int cv = MinValue + currentRange - (int)(percentTop*currentRange);
	  currentValue = cv;
	  if ( currentValue != oldCurrValue && ValueChanged != null )
		ValueChanged(this, currentValue);
	}

	private void setSliderPosFromCurrentValue()
	{
	  int y;
	  int range = MaxValue - MinValue;
	  // Fraction of the way from MinValue to MaxValue; it inverts setCurrentValueFromSliderPos, so
	  // 5 in 0..10 gives 0.5.
	  float top = ((float)CurrentValue-(float)MinValue)/(float)range;
	  // Higher values sit higher up: with travel 0..48, value 5 gives 48 - 24 = 24, and the result
	  // is clamped to between 0 and maxSliderHandle.
	  y = maxSliderHandle - (int)(top*sliderRange);
	  if ( y > maxSliderHandle )
		y = maxSliderHandle;
	  else if ( y < 0 )
		y = 0;

	  if ( sliderHandleButton != null )
		sliderHandleButton.Location = new Point(sliderHandleButton.Location.X, y);
	}

	private void updateView()
	{
	}
  }




  /// <summary>
  /// This is the down or up button that is used on the side of the control
  /// </summary>
  public class VolumeTrackBarHandle : Button
  {
	/// <summary>
	/// Windows message codes that WndProc compares against m.Msg.
	/// </summary>
	const int WM_MOUSEWHEEL = 0x020A;
	const int WM_KEYDOWN    = 0x0100;
	const int WM_KEYUP      = 0x0101;

	public delegate void DownEvent(bool _bigstep);
	public delegate void UpEvent(bool _bigstep);

	public event UpEvent Up;
	public event DownEvent Down;

	public VolumeTrackBarHandle() {}

	/// <summary>
	/// Draws a flat button with a border in self managed mode
	/// Fortunatly all native methods necessary to create such a button are publicly available
	/// </summary>
	/// <param name="e"></param>
	protected override void OnPaint(PaintEventArgs e)
	{
	  // Draws a flat button face over the whole handle, plus a focus rectangle while it has focus,
	  // so the user can see when the keys will move it.
	  ControlPaint.DrawButton(e.Graphics, ClientRectangle, ButtonState.Flat);

	  if ( Focused )
		ControlPaint.DrawFocusRectangle(e.Graphics, ClientRectangle);

	  base.OnPaint (e);
	}

	/// <summary>
	/// Disable Preprocessing
	/// </summary>
	/// <returns></returns>
	public override bool PreProcessMessage(ref System.Windows.Forms.Message msg)
	{
	  // forces to forward this messages to all child controls except de TAB key
	  // not used to capture keydowns here
	  if ( (int)msg.WParam == (int)Keys.Tab  )
		return base.PreProcessMessage(ref msg);
	  // Returning false for every key except Tab leaves arrow and page keys unhandled here, so
	  // they arrive as WM_KEYDOWN in WndProc and are not used for navigation.
	  return false;
	}

	protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
	{
	  // Command keys are not consumed here, for the same reason.
	  return false;
	}

	protected override bool ProcessKeyMessage(ref Message m)
	{
	  return false;
	}

	protected override bool ProcessKeyPreview(ref Message m)
	{
	  return false;
	}
	protected override void WndProc(ref Message m)
	{
	  // Down and Up arrows raise single steps; PageDown and PageUp raise BigStep steps. Each event
	  // is raised only if it has a subscriber.
	  switch ( m.Msg )
	  {
		// intercept key events to move slider with keyboard
		case WM_KEYDOWN:
		  // down
		  if ( (int)m.WParam == (int)Keys.Down && Down != null )
			Down(false);
		  // up
		  if ( (int)m.WParam == (int)Keys.Up && Up != null )
			Up(false);
		  // pagedown
		  if ( (int)m.WParam == (int)Keys.PageDown && Down != null )
			Down(true);
		  // pageup
		  if ( (int)m.WParam == (int)Keys.PageUp && Up != null )
			Up(true);
		  break;

		// move slider with wheel
		case WM_MOUSEWHEEL:
		  // The high word of WParam is the wheel delta: a positive delta (wheel forward) steps up
		  // by BigStep, and any other delta steps down.
		  if ( (int)(long)m.WParam>>16 > 0 )
		  {
			if ( Up != null )
			  Up(true);
		  }
		  else
		  {
			if ( Down != null )
			  Down(true);
		  }
		  break;
	  }

	  // The base handler still runs for every message, so normal button behaviour is kept after a
	  // step has been raised.
	  base.WndProc (ref m);
	}
  }
}

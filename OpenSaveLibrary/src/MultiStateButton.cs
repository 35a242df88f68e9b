/*
 * A panel painted as a button: it draws an optional image, then a 3D border chosen by state. The
 * border is raised for NORMAL, sunken for PRESSED and bumped for CHECKED. A mouse press sets
 * PRESSED and a release sets NORMAL, and each change forces a repaint. CHECKED can only be reached
 * through the CurrentState setter, and the next mouse release resets it to NORMAL.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OpenSaveLibrary
{
  public sealed class MultiStateButton : System.Windows.Forms.Panel
  {
    public enum states {NORMAL, PRESSED, CHECKED};

    private states currentState;
    private Image buttonImage;
    private bool fillWithImage;
    private Control owner;

    public states CurrentState
    {
      get
      {
	return currentState;
      }
      set
      {
	currentState = value;
	this.Invalidate();
      }
    }

    /// <summary>
    /// Setting the image does not invalidate the control, so a new image first shows at the next
    /// repaint.
    /// </summary>
    public Image ButtonImage
    {
      get
      {
	return buttonImage;
      }
      set
      {
	buttonImage = value;
      }
    }

    public bool FillWithImage
    {
      get
      {
	return fillWithImage;
      }
      set
      {
	fillWithImage = value;
      }
    }

    public MultiStateButton(Control _owner) : base()
    {
      owner = _owner;
      currentState = states.NORMAL;
      BackColor = Color.FromKnownColor(KnownColor.Control);
    }

    protected override void OnMouseHover(EventArgs e)
    {

      base.OnMouseHover (e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      switch (currentState)
	{
	case states.NORMAL:
	  drawButton(e.Graphics);
	  drawRaisedBorder(e.Graphics);
	  break;

	case states.PRESSED:
	  drawButton(e.Graphics);
	  drawSunkenBorder(e.Graphics);
	  break;

	case states.CHECKED:
	  drawButton(e.Graphics);
	  drawHighLightBorder(e.Graphics);
	  break;
	}

      base.OnPaint (e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      currentState = states.PRESSED;
      Invalidate();

      base.OnMouseDown (e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      currentState = states.NORMAL;
      Invalidate();

      base.OnMouseUp (e);
    }
    
    private void drawButton(Graphics g)
    {
      if (buttonImage == null)
	return;

      // Filling stretches the image to the client size and ignores its aspect ratio.
      if (fillWithImage)
	g.DrawImage(buttonImage, 0, 0, Width, Height);
      else
	{
	  // The image is centered. For example, a 40 px wide panel with a 16 px image gives posx 12.
	  // An image larger than the panel gets a negative offset and is clipped on both sides.
	  int posx = (Width - buttonImage.Width)/2;
	  int posy = (Height - buttonImage.Height)/2;
	  g.DrawImage(buttonImage, posx, posy);
	}
    }

    private void drawRaisedBorder(Graphics g)
    {
      ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Raised);
    }

    private void drawSunkenBorder(Graphics g)
    {
      ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
    }

    private void drawHighLightBorder(Graphics g)
    {
      ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Bump);
    }
  }
}

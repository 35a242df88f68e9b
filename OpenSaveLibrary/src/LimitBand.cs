/*
 * Defines a thin vertical marker control and a comparable pair of decimals. The marker is 2 pixels
 * wide and black by default. It keeps its horizontal position in X and repositions itself whenever
 * X is set. When it has focus, the Left and Right arrow keys raise its Left and Right events.
 * Focus also swaps its background to the system highlight color, and losing focus restores
 * BandColor. Markers compare by X, so sorting a list of them orders it left to right. DecimalPair
 * orders pairs by their first number only.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace OpenSaveLibrary
{
  public class LimitBand : Control, IComparable
  {
    #region members
    private bool _isSelected;
    private int _x;
    private decimal _value;
    private Color _bandcolor;
    #endregion

    /// <summary>
    /// Both delegates carry a largeStep flag, but ProcessCmdKey here always passes false.
    /// </summary>
    public delegate void LeftDelegate(Object sender, bool largeStep);
    public delegate void RightDelegate(Object sender, bool largeStep);
    public event LeftDelegate Left;
    public event RightDelegate Right;

    #region properties
    public decimal Value
    {
      get
      {
	return _value;
      }
      set
      {
	_value = value;
      }
    }

    public bool IsSelected
    {
      get
      {
	return _isSelected;
      }
      set
      {
	_isSelected = value;
	Invalidate();
      }
    }

    public int X
    {
      get
      {
	return _x;
      }
      set
      {
	_x = value;
	// Setting X both records the value and moves the control, keeping its current vertical
	// position.
	this.Location = new Point(_x, Location.Y);
      }
    }


    public Color BandColor
    {
      get
      {
	return _bandcolor;
      }
      set
      {
	_bandcolor = value;
	// BackColor is written directly, and OnLostFocus later restores it from this stored color.
	BackColor = _bandcolor;
      }
    }
    #endregion

    public LimitBand()
    {
      _isSelected = false;
      _x = 0;
      Width = 2;
      BandColor = Color.Black;
    }

    /// <summary>
    /// The parameter shadows the field, so assigning through this.X runs the setter, which stores
    /// the position and moves the control.
    /// </summary>
    public LimitBand(int _x)
    {
      _isSelected = false;
      this.X = _x;
      Width = 2;
      BandColor = Color.Black;
    }

    #region overrides
    protected override void OnMouseMove(MouseEventArgs e)
    {
      Cursor.Current = Cursors.SizeWE;
      base.OnMouseMove (e);
    }

    protected override void OnGotFocus(EventArgs e)
    {
      BackColor = Color.FromKnownColor(KnownColor.Highlight);
      base.OnGotFocus (e);
    }

    protected override void OnLostFocus(EventArgs e)
    {
      BackColor = this.BandColor;
      base.OnLostFocus (e);
    }

    /// <summary>
    /// Returning true marks the arrow key as handled, so the base class does not process it
    /// further. If nobody subscribed to the event, the key falls through to the base.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      System.Console.WriteLine("ProcessCmdKey()");
      if (keyData == Keys.Left && Left != null)
	{
	  Left(this, false);
	  System.Console.WriteLine("LEFT");
	  return true;
	}

      if (keyData == Keys.Right && Right != null)
	{
	  Right(this, false);
	  System.Console.WriteLine("RIGHT");
	  return true;
	}

      return base.ProcessCmdKey (ref msg, keyData);
    }
    #endregion

    #region IComparable methods

    public int CompareTo(Object obj)
    {
      if (obj == null) return 1;
      if (obj is LimitBand == false) throw new ArgumentException();

      // For example, if this band is at X 10 and the other is at X 20, the result is -1 and this
      // band sorts first.
      if (((LimitBand)obj).X > this.X)
	return -1;
      
      if (((LimitBand)obj).X < this.X)
	return 1;

      return 0;
    }
    #endregion

  }

  public class DecimalPair : IComparable
  {
    public decimal first, second;

    public DecimalPair(decimal d1, decimal d2)
    {
      first = d1;
      second = d2;
    }
    
    #region IComparable methods
    /// <summary>
    /// Only first is compared, so two pairs with equal first values compare as 0 whatever their
    /// second values are.
    /// </summary>
    public int CompareTo(Object obj)
    {
      if (obj == null) return 1;
      if (obj is DecimalPair == false) throw new ArgumentException();

      if (first < ((DecimalPair)obj).first)
	return -1;
      if (first > ((DecimalPair)obj).first)
	return 1;

      return 0;
    }
    #endregion
  }
}

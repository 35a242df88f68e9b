/*
 * A list box whose OnGotFocus override skips the base call, so its GotFocus event is never raised.
 */
using System;
using System.Windows.Forms;


namespace OpenSaveLibrary
{
  public class ScenEditListBox : System.Windows.Forms.ListBox
  {
    public ScenEditListBox()
    {
    }
    
    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
    }

    protected override void OnGotFocus(EventArgs e)
    {
    }
  }
}

/*
 * Declares a load dialog whose constructor and show method do nothing.
 */
using System.Windows.Forms;

namespace OpenSaveLibrary
{
    public class CustomLoadDialog
    {
        public CustomLoadDialog()
        {
        }

        public void show()
        {
        }
    }
}

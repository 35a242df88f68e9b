/*
 * A single-line text box that keeps only the digits 0-9. WndProc drops other typed characters
 * before the box sees them. OnTextChanged catches text that arrives another way, such as an
 * assignment to Text, and reverts it to the last all-digit content. Empty text counts as valid.
 */
using System;
using System.Windows.Forms;

namespace OpenSaveLibrary
{
    public class NumericTextField : TextBox
    {
        private const int WM_CHAR = 0x0102;

        private string lastValidContent = string.Empty;
        /// <summary>
        /// This flag blocks re-entry, because assigning Text inside OnTextChanged raises
        /// TextChanged again.
        /// </summary>
        private bool reactToTextChanged = true;

        [System.ComponentModel.Browsable(false)]
            public override bool Multiline
        {
            // The property is hidden from the property grid and always reports false.
            get { return false; }
        }

        public NumericTextField() : base()
        {

        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!reactToTextChanged)
                return;

            bool digits = true;
            for (int i = 0; i < Text.Length; i++)
                if (Text[i] != '0' && Text[i] != '1' && Text[i] != '2' && Text[i] != '3' && Text[i] != '4' && Text[i] != '5' && Text[i] != '6' && Text[i] != '7' && Text[i] != '8' && Text[i] != '9')
                {
                    digits = false;
                    break;
                }

            if (!digits)
            {
                // Both the rejected change and the revert skip base.OnTextChanged, so TextChanged
                // subscribers never see either one.
                reactToTextChanged = false;
                Text = lastValidContent;
                reactToTextChanged = true;
                return;
            }
            else
                lastValidContent = Text;

            base.OnTextChanged(e);
        }

        protected override void WndProc(ref Message m)
        {
            // Only character messages for digits, backspace, enter and tab pass through; other
            // typed characters are dropped before they reach the box.
            if (m.Msg == WM_CHAR)
            {
                if (!((int)m.WParam >= 48 && (int)m.WParam <= 57 || (int)m.WParam == 8 ||
                      (int)m.WParam == 13 || (int)m.WParam == 9))
                    return;
            }

            base.WndProc(ref m);

        }
    }
}

/*
 * Watches Windows messages before they are dispatched: WM_USER+100 moves an attached progress bar
 * and WM_USER+101 records a status code that getStatus returns.
 */
using System;
using System.Windows.Forms;

namespace ProgramUpdateWizard
{ 
    public class MyMessageFilter : IMessageFilter
    {
        public const int WM_USER = 0x0400;

        private ProgressBar pb;
        private bool progressBarSet = false;

        private int status = 0;

        public MyMessageFilter(){}

        public bool PreFilterMessage(ref Message m)
        {
            // Check the WM_USER message. WParam will hold the parameter...
            if((m.Msg == WM_USER + 100) && progressBarSet && ((int)m.WParam <= 10))
            {
                // WParam counts tenths, so a value of 7 sets the bar to 70; values above 10 are
                // ignored by the check above.
                pb.Value = (int)m.WParam * 10;
            }

            if (m.Msg == WM_USER + 101)
            {
                status = (int)m.WParam;
            }

            // Returning false lets every message continue to normal dispatch, including the two
            // handled here.
            return false;
        }

        public void setProgressBar(ProgressBar _pb)
        {
            pb = _pb;
            // Until this is called, progress messages are ignored.
            progressBarSet = true;
        }

        public int getStatus()
        {
            return status;
        }

    }
}

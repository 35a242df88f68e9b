/*
 * Shows the connected unit's log files and free log space, and lets the user view a unit log, open
 * a previously transferred log from disk, or start a bulk transfer. init must run once before
 * updateText, because it fetches the shared LSCLogic and ResourceUtilities instances that every
 * other method reads. updateText is meant to be called repeatedly (the main window's timer does
 * so) and branches to notConnected, which clears the panel, or connected, which refreshes free
 * space, button states and the list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Logic;
using static Logic.ResourceUtilities;

namespace VSControl.Gui
{
    public partial class LoggControl : UserControl
    {
        LSCLogic lsc;
        ResourceUtilities ru;

        public LoggControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called after construction and before the first updateText; until then lsc and ru
        /// are null.
        /// </summary>
        public void init()
        {
            lsc = LSCLogic.Instance;
            ru = ResourceUtilities.Instance;
            TranslateGUIStrings();
        }

        private void TranslateGUIStrings()
        {
            ru.addTextToControls(this.Controls);
            lblLogFreeSpace.Text = ru.getRecString("lblLogFreeUnk");
            opndlgLogFiles.Title = ru.getRecString("btnLogOpenTransfered");
        }

        public void updateText()
        {
            // The unit counts as usable only when both the USB link and the logical connection are
            // up; either one missing falls back to the cleared state.
            if (!lsc.UsbConnected || !lsc.Connected)
            {
                notConnected();
                return;
            }
            connected();
        }
        private void notConnected()
        {
            lbLoggFiles.Items.Clear();
            lblLogFreeSpace.Text = ru.getRecString("lblLogFreeUnk");
            // Open Transferred Logs is enabled while disconnected, even after an update disabled
            // it, because it opens files from the local log folder.
            disableLogButtons(false);
            btnLogOpenTransfered.Enabled = true;
        }
        private void connected()
        {
            setLogSpace();
            // While an update runs all three buttons are disabled, including Open Transferred
            // Logs.
            if (lsc.Updating)
                disableLogButtons(true);
            else
                enableLogButtons();
            fillLogListBox();
        }

        private void setLogSpace()
        {
            // The unit's log space is divided by 1024 and shown with a kB suffix after the
            // localized prefix.
            lblLogFreeSpace.Text = ru.getRecString("lblLogFree") + (lsc.LogSpace / 1024).ToString() + " kB";
        }
        private void fillLogListBox()
        {
            // The list is rebuilt only when the count changes, so repeated ticks keep the user's
            // selection; a log replaced by another with the same count is not re-listed.
            if (lsc.Logs.Count != lbLoggFiles.Items.Count)
            {
                lbLoggFiles.Items.Clear();
                foreach (String log in lsc.Logs)
                    lbLoggFiles.Items.Add(log);

            }
        }
        private void enableLogButtons()
        {
            btnLogReview.Enabled = true;
            btnLogTransfer.Enabled = true;
            btnLogOpenTransfered.Enabled = true;
        }
        /// <summary>
        /// With allButtons false, Open Transferred Logs keeps whatever state it had.
        /// </summary>
        private void disableLogButtons(bool allButtons)
        {
            btnLogReview.Enabled = false;
            btnLogTransfer.Enabled = false;
            if (allButtons)
                btnLogOpenTransfered.Enabled = false;
        }



        private void btnLogOpenTransfered_Click(object sender, EventArgs e)
        {
            // After OK, the chosen file's folder is stored back into ru.LogDirectory, so the next
            // dialog starts there.
            opndlgLogFiles.InitialDirectory = ru.LogDirectory;
            if (opndlgLogFiles.ShowDialog() == DialogResult.OK)
            {
                if (opndlgLogFiles.CheckFileExists)
                {
                    lsc.viewLog(opndlgLogFiles.FileName);
                }
                ru.LogDirectory = Path.GetDirectoryName(opndlgLogFiles.FileName);
            }
        }
        private void btnLogTransfer_Click(object sender, EventArgs e)
        {
            // The transfer dialog is modal and is disposed as soon as it closes.
            TransferWindow dlTransWindow = new TransferWindow();
            dlTransWindow.ShowDialog();
            dlTransWindow.Dispose();
        }
        private void btnLogReview_Click(object sender, EventArgs e)
        {
            LSCLogic.FileTransfer ft;
            // The list keeps the default single selection, so at most one VIEW request is queued;
            // the entry gets LOG_FILE_EXTENSION and is copied to the same name in
            // ru.TempDirectory.
            foreach (string logKey in lbLoggFiles.SelectedItems)
            {
                ft.fromFileName = Path.ChangeExtension(logKey, LOG_FILE_EXTENSION);
                ft.toFileName = Path.Combine(ru.TempDirectory, ft.fromFileName);
                ft.mode = FileTransferMode.VIEW;
                lsc.requestFile(ft);
            }
        }
    }
}

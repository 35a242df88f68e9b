/*
 * Modal dialog that copies logs from the unit to a local folder and can then clear them from the
 * unit. All listed logs start selected, the prefix defaults to today's date and the destination to
 * ru.LogDirectory. On Transfer one TRANSFER request is queued per selected log, then, depending on
 * the radio buttons, a single DELETE request for all listed logs, only the selected ones, or none,
 * and the window closes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Logic;
using Gui;

using static Logic.ResourceUtilities;

namespace VSControl.Gui
{
    public partial class TransferWindow : Form
    {
        LSCLogic lsc;
        ResourceUtilities ru;

        public TransferWindow()
        {
            InitializeComponent();
            lsc = LSCLogic.Instance;
            ru = ResourceUtilities.Instance;
            TranslateGUIStrings();
            fillLogListBox();
        }
        private void fillLogListBox()
        {
            lbLogs.Items.Clear();
            foreach (String log in lsc.Logs)
            {
                lbLogs.Items.Add(log);
                // IndexOf returns the first match, so with duplicate names the first entry is
                // selected again.
                lbLogs.SetSelected(lbLogs.Items.IndexOf(log), true);
            }
        }
		private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void btnChangeDir_Click(object sender, EventArgs e)
        {
            // The dialog result is ignored; on cancel SelectedPath keeps the value copied from the
            // text box, so the destination stays unchanged.
            flddlgDest.SelectedPath = tbDestination.Text;
            flddlgDest.ShowDialog();
            if (!flddlgDest.SelectedPath.Equals(""))
                tbDestination.Text = flddlgDest.SelectedPath;
        }
        private void btnLogTransfer_Click(object sender, EventArgs e)
        {
            // With nothing selected nothing is queued and the window stays open.
            if (lbLogs.SelectedItems.Count == 0)
                return;

            LSCLogic.FileTransfer ft;

            foreach (String logKey in lbLogs.SelectedItems)
            {
                ft.fromFileName = logKey + LOG_FILE_EXTENSION;
                // Prefix "P" and log "L1" produce destination\PL1 plus LOG_FILE_EXTENSION.
                ft.toFileName = Path.Combine(tbDestination.Text, tbPrefix.Text + logKey + LOG_FILE_EXTENSION);
                ft.mode = FileTransferMode.TRANSFER;
                lsc.requestFile(ft);
            }
            // Deletion is queued after the transfer requests; names are joined with a trailing "|"
            // each, e.g. "a.ext|b.ext|". Delete All ignores the selection; Keep Logs queues
            // nothing.
            if (rbDelAll.Checked)
            {
                LSCLogic.FileTransfer allFt;
                allFt.fromFileName = "";
                allFt.toFileName = "";
                allFt.mode = FileTransferMode.DELETE;
                foreach (string logKey in lbLogs.Items)
                    allFt.fromFileName += logKey + LOG_FILE_EXTENSION + "|";

                lsc.delFilesQueue(allFt);
            }
            else if(rbDelTrans.Checked)
            {
                LSCLogic.FileTransfer selectedLogsFt;
                selectedLogsFt.fromFileName = "";
                selectedLogsFt.toFileName = "";
                selectedLogsFt.mode = FileTransferMode.DELETE;
                foreach (string logKey in lbLogs.Items)
                    if (lbLogs.SelectedItems.Contains(logKey))
                        selectedLogsFt.fromFileName += logKey + LOG_FILE_EXTENSION + "|";

                lsc.delFilesQueue(selectedLogsFt);
            }
            Close();
        }
        private void TranslateGUIStrings()
        {
            ru.addTextToControls(this.Controls);
            this.Text = ru.getRecString("transTitle");
            // Day, month and two-digit year, e.g. day 5 of month 6 of a year ending 24 gives
            // "050624".
            tbPrefix.Text = DateTime.Now.ToString("ddMMyy");
            tbDestination.Text = ru.LogDirectory;
            btnChangeDir.Text = "...";
            if (ru.getIconType().Equals("SIMNEWB"))
                Icon = GuiResources.SIMNEWB;
            else
                Icon = GuiResources.ALS;
        }
    }
}

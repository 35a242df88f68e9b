/*
 * Main window that hosts the log and scenario panels and drives them from one polling timer. The
 * constructor fetches the ResourceUtilities and LSCLogic singletons and kills the process with a
 * message if that fails, then translates texts, initializes both panels and only then starts the
 * timer, so no tick reaches an uninitialized panel. Each tick refreshes the header label and both
 * panels and locks the Exit button and cursor while lsc.Updating is set; closing is refused for
 * the same reason.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Logic;
using Gui;

using static Logic.ResourceUtilities;

namespace VSControl.Gui
{
    public partial class MainForm : Form
    { 
        LSCLogic lsc;
        ResourceUtilities ru;

        public MainForm()
        {
            InitializeComponent();

            try
            {
                ru = ResourceUtilities.Instance; 
                lsc = LSCLogic.Instance;
            }
            catch (Exception e)
            {
                MessageBox.Show("Error in startup:\n" + e.Message + "\n\nThis program will exit.");
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            TranslateGUIStrings();
            ctlLogg.init();
            ctlScenarios.init();
            tmrUsbPoller.Enabled = true;
        }



        /// <summary>
        /// Three states: no USB gives the not-connected text, USB without a connection gives the
        /// no-info text, otherwise the unit's connection text sits between the cuVersion and
        /// cuVersionConn strings.
        /// </summary>
        public void updateText()
        {
            if (!lsc.UsbConnected)
            {
                notConnected();
                return;
            }
            if (!lsc.Connected)
            {
                noInfo();
                return;
            }
            lblCUConnected.Text = ru.getRecString("cuVersion") + lsc.ConnectionText + " " + ru.getRecString("cuVersionConn");
        }
        public void notConnected()
        {
            lblCUConnected.Text = ru.getRecString("lblCUNotCon");
        }
        public void noInfo()
        {
            lblCUConnected.Text = ru.getRecString("lblCUNoInfo");
        }


        private void TranslateGUIStrings()
        {
            ru.addTextToControls(this.Controls);
            lblCUConnected.Text = ru.getRecString("lblCUNotCon");
            Text = ru.getProgramSettings("Title");                              // Program title also set in InitializeComponent
            // Any icon type other than "SIMNEWB" falls back to the ALS icon.
            if (ru.getIconType().Equals("SIMNEWB"))
                Icon = GuiResources.SIMNEWB;
            else
                Icon = GuiResources.ALS;
        }


        private void btnQuit_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The viewer is launched only when both the help file and the viewer exist; a present
            // help file with a missing viewer does nothing. The viewer gets the quoted help path
            // followed by the localized help title.
            if (File.Exists(ru.HelpFile))
            {
                if (File.Exists(Path.Combine(ru.ProgramBase, ResourceUtilities.HELP_FILE_VIEWER)))
                    System.Diagnostics.Process.Start(Path.Combine(ru.ProgramBase, ResourceUtilities.HELP_FILE_VIEWER), "\"" + ru.HelpFile + "\" "
                                                                                                                        + ru.getRecString("btnHelp"));
            }
            else
            {
                MessageBox.Show(ru.getRecString("helpMissing"));
            }
        }


        /// <summary>
        /// The first tick fires after the designer's 3000 ms; every later tick uses 500 ms.
        /// </summary>
        private void tmrUsbPoller_Tick(object sender, EventArgs e)
        {
            updateText();
            ctlLogg.updateText();
            ctlScenarios.updateText();
            if (lsc.Updating)
            {
                btnQuit.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
            }
            else
            {
                btnQuit.Enabled = true;
                this.Cursor = Cursors.Default;
            }
            tmrUsbPoller.Interval = 500; // Only first time.
        }
        /// <summary>
        /// Refuses every close while an update runs, whether from Exit or the window's close box.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (lsc.Updating)
                e.Cancel = true;
        }
    }

}

/*
 * Lists the connected unit's scenarios, numbered and capped at MAX_SCENARIOS, and lets the user
 * add a local .scn file or remove selected ones. Like the log panel, init must precede updateText,
 * which either clears the panel or refreshes buttons and the list. Adding copies the chosen file
 * to the temp folder, checks its version and converts it when needed, cleans its name to letters,
 * digits, hyphens and spaces of at most 20 characters, sends it and deletes the temp copy.
 * Removing strips the "N. " display prefix to recover each file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Logic;
using OpenSaveLibrary;

namespace VSControl.Gui
{
    public partial class ScenariosControl : UserControl
    {
        LSCLogic lsc;
        ResourceUtilities ru;

        /// <summary>
        /// Caps both how many scenarios are displayed and whether Add accepts another file.
        /// </summary>
        private int MAX_SCENARIOS = 10;

        /// <summary>
        /// The unit's scenario count when the list was last filled, or -1 after it was cleared.
        /// </summary>
        private int scenariosListed = -1;

        public ScenariosControl()
        {
            InitializeComponent();
        }

        public void init()
        {
            lsc = LSCLogic.Instance;
            ru = ResourceUtilities.Instance;
            TranslateGUIStrings();
        }
        private void TranslateGUIStrings()
        {
            ru.addTextToControls(this.Controls);
        }

        public void updateText()
        {
            if (!lsc.UsbConnected || !lsc.Connected)
            {
                notConnected();
                return;
            }
            connected();
        }
        private void notConnected()
        {
            lbScenarios.Items.Clear();
            // Resetting to -1 forces a refill on the next connected tick even when the unit
            // reports zero scenarios.
            scenariosListed = -1;
            disableScnButtons();
        }
        private void connected()
        {
            if (lsc.Updating)
                disableScnButtons();
            else
                enableScnButtons();
            fillScnListBox();
        }
        private void fillScnListBox()
        {
            // Compared with the unit's count last listed, not the capped list, so a unit holding
            // more than MAX_SCENARIOS does not refill the list, and lose its selection, each tick.
            if (lsc.Scenarios.Count != scenariosListed)
            {
                scenariosListed = lsc.Scenarios.Count;
                lbScenarios.Items.Clear();
                for (int i = 0; i < lsc.Scenarios.Count; i++)
                {
                    if (i >= MAX_SCENARIOS)
                        break;
                    // Entries are numbered from 1, e.g. the third scenario "Demo" shows as "3.
                    // Demo".
                    lbScenarios.Items.Add((i + 1) + ". " + lsc.Scenarios[i]);
                }
            }
        }
        private void enableScnButtons()
        {
            btnAddScenario.Enabled = true;
            btnDelScenario.Enabled = true;
        }
        private void disableScnButtons()
        {
            btnAddScenario.Enabled = false;
            btnDelScenario.Enabled = false;
        }

        private void btnAddScenario_Click(object sender, EventArgs e)
        {
            ScenarioOpenDialog ofd = new ScenarioOpenDialog(this.Handle);
            ofd.Filter = "Scenario Files (*.scn)|*.scn";
            ofd.InitialDirectory = ru.ScenariosDirectory;
            // Ensures the initial folder exists; has no effect if it already does.
            Directory.CreateDirectory(ofd.InitialDirectory);
            ofd.CommentText = ru.getRecString("scenarioComment");
            if (ofd.ShowDialog() == DialogResult.OK)
            {

                // Uses the displayed count, which is capped, so a unit with MAX_SCENARIOS or more
                // listed refuses further files.
                if (lbScenarios.Items.Count < MAX_SCENARIOS)
                {
                    string fileToSend = Path.GetTempPath() + Path.GetFileName(ofd.FileName);
                    File.Copy(ofd.FileName, fileToSend, true);

                    // Aborts only when the version is wrong, the mode is not SIMNEWB and
                    // conversion fails; in SIMNEWB mode a wrong-version file is sent unconverted,
                    // and convertScenario runs only when the first two conditions hold.
                    if (!lsc.isCorrectScenarioVersion(fileToSend)
                        && !ru.getProgramSettings("Mode").Equals("SIMNEWB")
                        && !lsc.convertScenario(fileToSend))
                        return;
                    string fileName = Path.GetFileNameWithoutExtension(ofd.FileName);

                    // Replace changes every occurrence of the offending character at once and
                    // keeps the length, so the index stays valid; e.g. "my_scn.v2" becomes "my scn
                    // v2".
                    for(int i = 0; i < fileName.Length; i++)
                    {
                        if (!Char.IsLetterOrDigit(fileName, i) && '-' != fileName[i])
                            fileName = fileName.Replace(fileName[i], ' ');
                    }
                    // A 25-character name keeps its first 20 characters; the original extension is
                    // then appended.
                    if (20 <= fileName.Length)
                        fileName = fileName.Remove(20);

                    lsc.sendFile(fileToSend, fileName + Path.GetExtension(ofd.FileName));
                    File.Delete(fileToSend);
                    ru.ScenariosDirectory = Path.GetDirectoryName(ofd.FileName);
                }
                else
                {
                    MessageBox.Show(ru.getRecString("maxScenarios"));
                }
            }
        }
        private void btnDelScenario_Click(object sender, EventArgs e)
        {

            foreach (string scnKey in lbScenarios.SelectedItems)
            {
                // "3. Demo run" yields "Demo run"; only the first space is cut, so spaces inside
                // the cleaned name survive.
                lsc.delFiles(scnKey.Substring(scnKey.IndexOf(" ") + 1) + ResourceUtilities.SCENARIO_FILE_EXTENSION);
            }
        }
    }
}

/*
 * Runs the program's forms and logic end to end on a Unix-like host, using sh, chmod, mkfifo and
 * libc. The static constructor points CU_DEVICE, HOME and PATH into a temp tree, so the unit is a
 * folder the tests create and delete, and starting wordpad.exe runs a script that appends its
 * argument to viewed.txt. Helpers attach units by rewriting that folder and wait on
 * LSCLogic.Instance flags while pumping the message loop. Dialogs are answered by a timer that
 * acts on other open forms, or by redirecting standard input. LSCLogic.Instance and
 * ResourceUtilities.Instance carry state between tests, so each test first sets up the unit it
 * needs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Logic;
using OpenSaveLibrary;
using VSControl.Gui;
using Xunit;

namespace VSControl.Tests
{
    /// <summary>
    /// The program's jobs through MainForm and its panels, with a unit folder that the tests make
    /// (the Control Unit stand-in) and a viewer on PATH that records what it is handed.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// Every file the tests write lives under this folder, which the static constructor wipes
        /// and rebuilds once per run.
        /// </summary>
        static readonly string root = Path.Combine(Path.GetTempPath(), "vscontrol-tests");
        static readonly string unitFolder = Path.Combine(root, "unit");
        static readonly string viewed = Path.Combine(root, "viewed.txt");

        static ProgramTests()
        {
            // Clearing leftovers from an earlier run means File.Exists checks on viewed.txt and
            // help.txt start out false.
            if (Directory.Exists(root))
                Directory.Delete(root, true);
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            // The unit folder is not created here, so the program sees no unit until AttachUnit or
            // a test makes the folder.
            Environment.SetEnvironmentVariable("CU_DEVICE", unitFolder);
            Environment.SetEnvironmentVariable("HOME", root);
            // Each start of the viewer appends one line to viewed.txt; tests delete that file
            // first and then wait for it to reappear.
            WriteScript(Path.Combine(root, "bin", "wordpad.exe"), "echo \"$1\" >> " + viewed);
            // The colon-separated entry is prepended, so this bin folder is searched before any
            // real program of the same name.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(root, "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
            // CommandLineArgs is read back through the static getValueOfArg, so an empty set of
            // arguments is registered before any test runs.
            new CommandLineArgs(new string[0]);
        }

        /// <summary>
        /// Writes an executable shell script that stands in for a program the code starts.
        /// </summary>
        static void WriteScript(string path, string command)
        {
            File.WriteAllText(path, "#!/bin/sh\n" + command + "\n");
            // WaitForExit makes sure the script is executable before any code tries to start it.
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
        }

        /// <summary>
        /// The forms and their timers run on this test thread, so DoEvents is what lets labels
        /// update and Timer ticks fire; the wait fails the test after 15 seconds.
        /// </summary>
        static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 15000, "timed out");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Searches all nested controls; an unknown name throws IndexOutOfRangeException at [0],
        /// and a control of the wrong type throws InvalidCastException.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Detaches the unit, then attaches it holding the files given (name, content) and, last,
        /// SYSINFO.DAT with the mode given, and waits until the program has read it all.
        /// </summary>
        static void AttachUnit(int mode, params string[] files)
        {
            // Removing the folder and waiting for UsbConnected to turn false makes the program see
            // a detach, so the new contents are read as a fresh attach.
            if (Directory.Exists(unitFolder))
                Directory.Delete(unitFolder, true);
            WaitFor(() => !LSCLogic.Instance.UsbConnected);
            Directory.CreateDirectory(unitFolder);
            // The files arrive as name/content pairs, so an odd count would throw at files[i + 1].
            for (int i = 0; i < files.Length; i += 2)
                File.WriteAllText(Path.Combine(unitFolder, files[i]), files[i + 1]);
            // SYSINFO.DAT holds a version line and then a mode line; the status test reads this
            // version back as "Control Unit version 2.4.1 connected".
            File.WriteAllText(Path.Combine(unitFolder, "SYSINFO.DAT"), "2.4.1\r\n" + mode + "\r\n");
            // Only names that end in ".VSL" (case-sensitive) are counted, so the arguments
            // "B.VSL", "A.VSL" and "S.scn" make it wait for two logs.
            int logs = files.Where((f, i) => i % 2 == 0 && f.EndsWith(".VSL")).Count();
            WaitFor(() => LSCLogic.Instance.Connected && LSCLogic.Instance.Logs.Count == logs);
        }

        static MainForm OpenMainForm()
        {
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// Starts a timer that hands every open form other than the owner, such as a dialog that
        /// the owner shows, to the answer given.
        /// </summary>
        static System.Windows.Forms.Timer AnswerOtherForms(Form owner, Action<Form> answer)
        {
            // Ticks run on the UI thread, so they fire only while messages are pumped, for example
            // inside a modal dialog's loop or in WaitFor; callers must Stop the timer themselves.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                // The open forms are copied first because answer may close a form, which changes
                // Application.OpenForms during the loop.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    if (open != owner)
                        answer(open);
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Queues the transfer of a unit log that is a named pipe, which holds the request until the
        /// pipe is written to, and returns the pipe's path.
        /// </summary>
        static string HoldTransfer(string name)
        {
            string busy = Path.Combine(unitFolder, name);
            // Opening a FIFO for reading blocks until a writer opens it, which keeps the transfer,
            // and LSCLogic's Updating flag, pending.
            Process.Start("mkfifo", busy).WaitForExit();
            // The struct is filled field by field without new; passing it on compiles only because
            // all of its fields are assigned.
            LSCLogic.FileTransfer ft;
            ft.fromFileName = name;
            ft.toFileName = Path.Combine(root, name.ToLower());
            ft.mode = FileTransferMode.TRANSFER;
            LSCLogic.Instance.requestFile(ft);
            return busy;
        }

        [Fact]
        public void HelpStartsTheViewerWithTheHelpFileOrTellsThatItIsMissing()
        {
            ResourceUtilities ru = ResourceUtilities.Instance;
            // The help viewer under ProgramBase is replaced by a script that writes each of its
            // arguments on its own line.
            string viewer = Path.Combine(ru.ProgramBase, ResourceUtilities.HELP_FILE_VIEWER);
            string helpViewed = Path.Combine(root, "help.txt");
            WriteScript(viewer, "printf '%s\\n' \"$@\" > " + helpViewed);
            MainForm form = OpenMainForm();
            try
            {
                Find<Button>(form, "btnHelp").PerformClick();
                // Waiting for the trailing newline makes sure printf has finished before the file
                // is read.
                WaitFor(() => File.Exists(helpViewed) && File.ReadAllText(helpViewed).EndsWith("\n"));
                // Expects two arguments: the help file's path and then "Help".
                Assert.Equal(ru.HelpFile + "\nHelp\n", File.ReadAllText(helpViewed));
                File.Delete(helpViewed);
                // The help file is moved aside rather than deleted, so the finally block can put
                // it back.
                File.Move(ru.HelpFile, ru.HelpFile + ".away");
                string[] shown = null;
                System.Windows.Forms.Timer closer = AnswerOtherForms(form, open =>
                {
                    // Reads every private string field of the form that pops up, which finds the
                    // message without depending on its control layout.
                    shown = open.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(f => f.GetValue(open)).OfType<string>().ToArray();
                    open.Close();
                });
                // shown is checked straight after this click, so the click must block until the
                // timer has seen and closed the message form.
                Find<Button>(form, "btnHelp").PerformClick();
                closer.Stop();
                Assert.Contains("The help file is missing.", shown);
                // Gives a viewer that was started in error half a second to write, before checking
                // that it did not.
                Thread.Sleep(500);
                Assert.False(File.Exists(helpViewed));
            }
            finally
            {
                if (File.Exists(ru.HelpFile + ".away"))
                    File.Move(ru.HelpFile + ".away", ru.HelpFile);
                File.Delete(viewer);
                form.Close();
            }
        }

        [Fact]
        public void OpenTransferredLogsHandsTheChosenRtfToTheViewerAndKeepsItsFolder()
        {
            string logs = Path.Combine(root, "logs");
            Directory.CreateDirectory(logs);
            File.WriteAllText(Path.Combine(logs, "Shift.rtf"), "{\\rtf1 }");
            // The trailing separator tells the folder given apart from the one the dialog gives back.
            ResourceUtilities.Instance.LogDirectory = logs + Path.DirectorySeparatorChar;
            // Removing viewed.txt means the wait below sees only this test's start of the viewer.
            File.Delete(viewed);
            MainForm form = OpenMainForm();
            // The name alone finds the file only when the dialog opens in the log folder.
            System.Windows.Forms.Timer chooser = AnswerOtherForms(form, open =>
            {
                // Types the file name into the one combo box that is still empty, then presses the
                // dialog's Open button.
                ComboBox[] boxes = open.Controls.OfType<ComboBox>().ToArray();
                boxes.First(b => b.Text == "").Text = "Shift.rtf";
                open.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
            Find<Button>(form, "btnLogOpenTransfered").PerformClick();
            chooser.Stop();
            WaitFor(() => File.Exists(viewed));
            Assert.Equal(Path.Combine(logs, "Shift.rtf"), File.ReadAllText(viewed).Trim());
            // The stored folder now has no trailing separator, which shows it was taken back from
            // the dialog rather than kept from the setting.
            Assert.Equal(logs, ResourceUtilities.Instance.LogDirectory);
            form.Close();
        }

        [Fact]
        public void StatusLineTellsDetachedAttachedAndReadUnits()
        {
            AttachUnit(0);
            MainForm form = OpenMainForm();
            Label status = Find<Label>(form, "lblCUConnected");
            WaitFor(() => status.Text == "Control Unit version 2.4.1 connected");
            Directory.Delete(unitFolder, true);
            WaitFor(() => status.Text == "Control Unit not connected");
            // A unit folder without SYSINFO.DAT counts as connected but gives no version.
            Directory.CreateDirectory(unitFolder);
            WaitFor(() => status.Text == "Control Unit connected, no version information");
            form.Close();
        }

        [Fact]
        public void LogsPanelListsTheLogsAndTheFreeSpace()
        {
            AttachUnit(0, "B.VSL", new string('x', 4096), "A.VSL", "0,<START>\n", "S.scn", "scenario");
            MainForm form = OpenMainForm();
            ListBox logs = Find<ListBox>(form, "lbLoggFiles");
            WaitFor(() => logs.Items.Count == 2);
            // Logs are listed by name without their extension and sorted, so A comes before B even
            // though B is passed first; S.scn is not a log.
            Assert.Equal(new object[] { "A", "B" }, logs.Items.Cast<object>().ToArray());
            Assert.Equal("Log free space: 1019 kB", Find<Label>(form, "lblLogFreeSpace").Text);
            form.Close();
        }

        [Fact]
        public void OpenTransferredLogsIsEnabledAgainWhenTheUnitDetachesDuringAnUpdate()
        {
            AttachUnit(0);
            MainForm form = OpenMainForm();
            Button open = Find<Button>(form, "btnLogOpenTransfered");
            WaitFor(() => open.Enabled);
            string busy = HoldTransfer("Held.VSL");
            // The button stays disabled while the held transfer keeps the unit updating.
            WaitFor(() => !open.Enabled);
            // The held log leaves the unit's folder, the unit detaches, then the log is released.
            string held = Path.Combine(root, "held.fifo");
            // The pipe is moved out of the unit folder so that deleting the folder leaves it in
            // place and the blocked read can still finish.
            File.Move(busy, held);
            Directory.Delete(unitFolder, true);
            // Opening the FIFO for writing and closing it at once hands the blocked reader an end
            // of file, which releases the transfer.
            Process.Start("sh", "-c \": > " + held + "\"").WaitForExit();
            WaitFor(() => !LSCLogic.Instance.UsbConnected && !LSCLogic.Instance.Updating);
            WaitFor(() => open.Enabled);
            form.Close();
        }

        [Fact]
        public void ViewLogWritesTheRtfAndHandsItToTheViewer()
        {
            AttachUnit(0, "Run1.VSL", "0,<START>\n4,CMP,1\n");
            File.Delete(viewed);
            MainForm form = OpenMainForm();
            ListBox logs = Find<ListBox>(form, "lbLoggFiles");
            // Waits for both the listed log and an enabled Review button before selecting.
            WaitFor(() => logs.Items.Count == 1 && Find<Button>(form, "btnLogReview").Enabled);
            logs.SetSelected(0, true);
            Find<Button>(form, "btnLogReview").PerformClick();
            // The RTF is written to TempDirectory under the log's name with an .rtf extension.
            string rtf = Path.Combine(ResourceUtilities.Instance.TempDirectory, "Run1.rtf");
            WaitFor(() => File.Exists(viewed));
            Assert.Equal(rtf, File.ReadAllText(viewed).Trim());
            string text = File.ReadAllText(rtf);
            Assert.StartsWith("{\\rtf1", text);
            Assert.Contains("Log: Run1", text);
            // The line "4,CMP,1" becomes the time 00:00:04, two tabs and its translated text.
            Assert.Contains("00:00:04\\tab\\tab Compressions started\\par ", text);
            form.Close();
        }

        [Theory]
        [InlineData("rbKeep", "A.VSL B.VSL SYSINFO.DAT")]
        [InlineData("rbDelTrans", "B.VSL SYSINFO.DAT")]
        [InlineData("rbDelAll", "SYSINFO.DAT")]
        public void TransferWritesTheLogAndItsRtfAndDeletesAsTheOptionSays(string option, string left)
        {
            AttachUnit(0, "A.VSL", "0,<START>\n", "B.VSL", "0,<START>\n");
            string destination = Path.Combine(root, "transferred-" + option);
            Directory.CreateDirectory(destination);
            TransferWindow window = new TransferWindow();
            window.Show();
            Find<TextBox>(window, "tbDestination").Text = destination;
            Find<TextBox>(window, "tbPrefix").Text = "p";
            // Clearing index 1 leaves only A selected, so only A is transferred; the prefix "p"
            // gives pA.VSL and pA.rtf.
            Find<ListBox>(window, "lbLogs").SetSelected(1, false);
            Find<RadioButton>(window, option).Checked = true;
            Find<Button>(window, "btnTransfer").PerformClick();
            WaitFor(() => !LSCLogic.Instance.Updating);
            Assert.Equal("0,<START>\n", File.ReadAllText(Path.Combine(destination, "pA.VSL")));
            Assert.Contains("Log: A", File.ReadAllText(Path.Combine(destination, "pA.rtf")));
            Assert.False(File.Exists(Path.Combine(destination, "pB.VSL")));
            // Ordinal sorting makes the expected string stable: rbKeep leaves both logs,
            // rbDelTrans removes only the transferred A, and rbDelAll removes both while
            // SYSINFO.DAT stays.
            Assert.Equal(left, string.Join(" ", Directory.GetFiles(unitFolder).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal)));
            // The transfer window disposes of itself once the transfer has been started.
            Assert.True(window.IsDisposed);
        }

        [Fact]
        public void RemoveDeletesTheSelectedScenarioOnTheUnit()
        {
            // Eleven scenarios, of which the list shows ten.
            string[] more = Enumerable.Range(0, 9).SelectMany(i => new[] { "S" + i + ".scn", "s" }).ToArray();
            // Alpha and Beta come first, so the ten shown entries are Alpha, Beta and S0 to S7,
            // numbered from 1 with the extension dropped.
            AttachUnit(0, new[] { "Alpha.scn", "a", "Beta.scn", "b" }.Concat(more).ToArray());
            MainForm form = OpenMainForm();
            ListBox scenarios = Find<ListBox>(form, "lbScenarios");
            WaitFor(() => scenarios.Items.Count == 10 && Find<Button>(form, "btnDelScenario").Enabled);
            Assert.Equal("1. Alpha", scenarios.Items[0]);
            scenarios.SetSelected(0, true);
            // The selection outlasts the polls that follow.
            Stopwatch polls = Stopwatch.StartNew();
            // About 1.5 seconds of refreshes pass, so the check below shows that refreshing the
            // list keeps the selection.
            WaitFor(() => polls.ElapsedMilliseconds > 1500);
            Assert.Equal(new object[] { "1. Alpha" }, scenarios.SelectedItems.Cast<object>().ToArray());
            Find<Button>(form, "btnDelScenario").PerformClick();
            WaitFor(() => (string)scenarios.Items[0] == "1. Beta");
            // With Alpha gone, the list shows Beta and S0 to S8, so the scenario that was hidden
            // before becomes entry 10.
            Assert.Equal("10. S8", scenarios.Items[9]);
            Assert.False(File.Exists(Path.Combine(unitFolder, "Alpha.scn")));
            form.Close();
        }

        [Fact]
        public void QuitAndClosingAreRefusedWhileTheUnitIsUpdated()
        {
            AttachUnit(0);
            MainForm form = OpenMainForm();
            Button quit = Find<Button>(form, "btnQuit");
            WaitFor(() => quit.Enabled);
            string busy = HoldTransfer("Busy.VSL");
            WaitFor(() => !quit.Enabled);
            // The close request is refused while the transfer is held, so after the message pump
            // the form is still alive.
            form.Close();
            Application.DoEvents();
            Assert.False(form.IsDisposed);
            // Written from another process: Mono's file sharing check, kept per process, would race the read.
            Process.Start("sh", "-c \": > " + busy + "\"").WaitForExit();
            WaitFor(() => quit.Enabled);
            // Once the update ends, Quit is enabled again and closes the form.
            quit.PerformClick();
            WaitFor(() => form.IsDisposed);
        }

        /// <summary>
        /// Joins the lines with \n and runs vsl2Rtf on them, under the log name "log", with the
        /// mode's translation file.
        /// </summary>
        static string Convert(params string[] lines)
        {
            string rtfBuffer = string.Empty;
            new Rtf(ResourceUtilities.Instance.LogTranslationPath).vsl2Rtf(ref rtfBuffer, new StreamReader(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(string.Join("\n", lines)))), "log");
            // The header ends at the last "\b0\par " (8 characters), so what follows are the event
            // lines; the buffer's last character is then dropped so the result ends at the last
            // "\par ".
            string events = rtfBuffer.Substring(rtfBuffer.LastIndexOf("\\b0\\par ") + 8);
            return events.Substring(0, events.Length - 1);
        }

        [Fact]
        public void RhythmLinesTakeTheirTextFromGroupAndTheModesSinusLimits()
        {
            // Fields are time, R, 0, group and rate: in mode 8 a rate of 100 is bradycardia and
            // 110 is plain sinus rhythm, group 0 gives no rate, and the three-field "5,R,2" gives
            // a rhythm code.
            ResourceUtilities.Instance.setMode(8);
            Assert.Equal("00:00:01\\tab\\tab Rhythm = Sinus bradycardia 100\\par "
                + "00:00:02\\tab\\tab Rhythm = Sinus rhythm 110\\par "
                + "00:00:03\\tab\\tab Rhythm = Rhythm group 0\\par "
                + "00:00:04\\tab\\tab Rhythm = Rhythm group 2 80\\par "
                + "00:00:05\\tab\\tab Rhythm = Rhythm code 2\\par ",
                Convert("1,R,0,1,100", "2,R,0,1,110", "3,R,0,0,0", "4,R,0,2,80", "5,R,2"));
            // Mode 0 moves the limits so 110 becomes tachycardia, and it also resets the shared
            // mode for the other tests.
            ResourceUtilities.Instance.setMode(0);
            Assert.Equal("00:00:01\\tab\\tab Rhythm = Sinus tachycardia 110\\par ", Convert("1,R,0,1,110"));
        }

        [Fact]
        public void LungSoundsOfBothSidesMergeAndOthersStayApart()
        {
            // Left and right type 2 at seconds 1 and 2 merge into one "Both" line at second 1; the
            // pairs at seconds 3 and 4 have different types, so they stay apart.
            Assert.Equal("00:00:01\\tab\\tab Both lung sounds type 2\\par "
                + "00:00:03\\tab\\tab Left lung sound type 1\\par "
                + "00:00:04\\tab\\tab Right lung sound type 3\\par "
                + "00:00:05\\tab\\tab Left lung sound type 2\\par ",
                Convert("1,LLS,2", "2,RLS,2", "3,LLS,1", "4,RLS,3", "5,LLS,2"));
        }

        [Fact]
        public void StopEndsTheLogAndMalformedOrUnknownLinesAreDropped()
        {
            // The lines with the non-numeric time "x", the lone "2" and the unknown key give no
            // output; "4,MAN,x" is kept, and nothing after <STOP> appears, including <STOP>
            // itself.
            Assert.Equal("00:00:01\\tab\\tab Session started\\par 00:00:04\\tab\\tab Manual event x\\par ",
                Convert("1,<START>", "x,MAN,late", "2", "3,NOSUCHKEY,1", "4,MAN,x", "5,<STOP>", "6,MAN,after"));
        }

        [Fact]
        public void IniFileReadsValuesInAnyCaseAndGivesNullForAMissingKey()
        {
            string ini = Path.Combine(root, "test.ini");
            // Section and key names differ in case from the lookups, the value has spaces around
            // it, and the ";" line must be ignored.
            File.WriteAllText(ini, "[one]\nkey = first \n; key=comment\n[Two]\nKey=second\n");
            Ini.IniFile file = new Ini.IniFile(ini);
            Assert.Equal("first", file.IniReadValue("ONE", "KEY", true));
            Assert.Equal("second", file.IniReadValue("two", "key", true));
            Assert.Null(file.IniReadValue("two", "missing", true));
            Assert.Null(file.IniReadValue("three", "key", true));
        }

        [Fact]
        public void ResourceStringsFallBackToTheirNameWhenTheKeyIsMissing()
        {
            Assert.Equal("noSuchKey", ResourceUtilities.Instance.getRecString("noSuchKey"));
        }

        [Fact]
        public void CommandLineArgsKeepsTheValueAfterTheFirstEqualsSign()
        {
            // "LANG" is found through "lang", "x=a=b" splits only at its first '=', and "plain"
            // has no '=' and so gives null.
            new CommandLineArgs(new[] { "LANG=de", "x=a=b", "plain" });
            Assert.Equal("de", CommandLineArgs.getValueOfArg("lang"));
            Assert.Equal("a=b", CommandLineArgs.getValueOfArg("x"));
            Assert.Null(CommandLineArgs.getValueOfArg("plain"));
            // Puts back the empty arguments the static constructor set up, since getValueOfArg is
            // static.
            new CommandLineArgs(new string[0]);
        }

        /// <summary>
        /// These libc calls swap the process's standard input, file descriptor 0, for a file.
        /// </summary>
        [DllImport("libc")]
        static extern int open(string path, int flags);
        [DllImport("libc")]
        static extern int dup2(int oldfd, int newfd);
        [DllImport("libc")]
        static extern int close(int fd);

        /// <summary>
        /// Makes the given lines the standard input that the scenario dialogs read.
        /// </summary>
        static void Answer(params string[] lines)
        {
            string file = Path.Combine(root, "answers.txt");
            File.WriteAllText(file, string.Join("\n", lines) + "\n");
            // Flag 0 is O_RDONLY; dup2 makes descriptor 0 point at the file, and closing the first
            // descriptor leaves descriptor 0 open. Return values go unchecked.
            int fd = open(file, 0);
            dup2(fd, 0);
            close(fd);
        }

        static string MakeZippedScenario(string name)
        {
            string path = Path.Combine(root, name);
            // Builds a zip with a Comment.txt of tab-ended pieces and a Scenario.txt body.
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
            {
                zip.PutNextEntry(new ZipEntry("Comment.txt"));
                byte[] comment = System.Text.Encoding.ASCII.GetBytes("Old\tformat\t");
                zip.Write(comment, 0, comment.Length);
                zip.PutNextEntry(new ZipEntry("Scenario.txt"));
                byte[] scenario = System.Text.Encoding.ASCII.GetBytes("HR 60\n");
                zip.Write(scenario, 0, scenario.Length);
            }
            return path;
        }

        /// <summary>
        /// Clicks Add with the given answers and returns once the request has reached the unit.
        /// </summary>
        static void AddScenario(MainForm form, params string[] answers)
        {
            Button add = Find<Button>(form, "btnAddScenario");
            WaitFor(() => add.Enabled);
            Answer(answers);
            add.PerformClick();
            // Returns once LSCLogic is no longer updating, and the unit folder is checked after
            // that.
            WaitFor(() => !LSCLogic.Instance.Updating);
        }

        static string[] UnitScenarios()
        {
            return Directory.GetFiles(unitFolder, "*.scn").Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void AddSendsAPlainScenarioUnderItsCleanedName()
        {
            AttachUnit(0);
            string scenario = Path.Combine(root, "Night_shift-2.drill_extra.scn");
            File.WriteAllText(scenario, "# comment: night\nHR 80\n");
            MainForm form = OpenMainForm();
            AddScenario(form, scenario);
            // "Night_shift-2.drill_extra.scn" arrives on the unit as "Night shift-2 drill .scn",
            // while its content is copied unchanged.
            Assert.Equal(new[] { "Night shift-2 drill .scn" }, UnitScenarios());
            Assert.Equal("# comment: night\nHR 80\n", File.ReadAllText(Path.Combine(unitFolder, "Night shift-2 drill .scn")));
            ListBox scenarios = Find<ListBox>(form, "lbScenarios");
            WaitFor(() => scenarios.Items.Count == 1);
            // The scenarios folder is set to the folder the file was chosen from.
            Assert.Equal(root, ResourceUtilities.Instance.ScenariosDirectory);
            form.Close();
        }

        [Theory]
        [InlineData(0, "# comment: Old\r\n# comment: format\r\nHR 60\n")]
        [InlineData(8, null)]
        public void AddConvertsAZippedScenarioUnlessTheUnitIsInSimNewBMode(int mode, string sent)
        {
            AttachUnit(mode);
            string scenario = MakeZippedScenario("Old.scn");
            MainForm form = OpenMainForm();
            AddScenario(form, scenario);
            string onUnit = Path.Combine(unitFolder, "Old.scn");
            // In mode 0 each tab-ended comment piece becomes a "# comment: " line ending in CRLF,
            // followed by the scenario text; in mode 8 the zip is sent byte for byte.
            if (sent == null)
                Assert.Equal(File.ReadAllBytes(scenario), File.ReadAllBytes(onUnit));
            else
                Assert.Equal(sent, File.ReadAllText(onUnit));
            form.Close();
        }

        [Fact]
        public void ConvertRefusesAZipWithoutAScenarioAndLeavesItAsItIs()
        {
            string path = Path.Combine(root, "CommentOnly.scn");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
                zip.PutNextEntry(new ZipEntry("Comment.txt"));
            byte[] before = File.ReadAllBytes(path);
            // A zip without Scenario.txt fails both the version check and the conversion, and the
            // file is left untouched.
            Assert.False(LSCLogic.Instance.isCorrectScenarioVersion(path));
            Assert.False(LSCLogic.Instance.convertScenario(path));
            Assert.Equal(before, File.ReadAllBytes(path));
        }

        [Fact]
        public void AddSendsNothingOnCancelOrWhenTheUnitHoldsTenScenarios()
        {
            string[] ten = Enumerable.Range(0, 10).SelectMany(i => new[] { "S" + i + ".scn", "x" }).ToArray();
            AttachUnit(0, ten);
            string scenario = Path.Combine(root, "Eleventh.scn");
            File.WriteAllText(scenario, "HR 80\n");
            MainForm form = OpenMainForm();
            WaitFor(() => Find<ListBox>(form, "lbScenarios").Items.Count == 10);
            // An empty answer cancels the dialog, so nothing is sent.
            AddScenario(form, "");
            string shown = null;
            System.Windows.Forms.Timer closer = AnswerOtherForms(form, open =>
            {
                // Collects the text of whatever form pops up when an eleventh scenario is added;
                // the assert below only needs it to have appeared.
                shown = string.Join(" ", open.Controls.Cast<Control>().Select(c => c.Text)) + open.Text;
                open.Close();
            });
            AddScenario(form, scenario);
            closer.Stop();
            Assert.NotNull(shown);
            Assert.Equal(10, UnitScenarios().Length);
            Assert.DoesNotContain("Eleventh.scn", UnitScenarios());
            form.Close();
        }

        [Fact]
        public void SaveDialogReturnsNameCommentAndSaveMenusAndAsksAgainWhileOKIsRefused()
        {
            // The dialog is made with a zero window handle as owner.
            ScenarioSaveDialog dialog = new ScenarioSaveDialog(IntPtr.Zero);
            dialog.InitialDirectory = root;
            dialog.DefaultExtension = "scn";
            dialog.Filter = "Scenario Files (*.scn)|*.scn";
            System.Collections.Generic.List<string> asked = new System.Collections.Generic.List<string>();
            // The handler refuses the first path and accepts the second, so the dialog asks for a
            // name again after the refusal.
            dialog.OKClicked += path => { asked.Add(path); return asked.Count > 1; };
            // The answers are read in order: the name "locked", the comment, "y" for the
            // save-menus choice, and then "free" after the refusal; each name gets
            // InitialDirectory and the .scn extension.
            Answer("locked", "two lines", "y", "free");
            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            Assert.Equal(new[] { Path.Combine(root, "locked.scn"), Path.Combine(root, "free.scn") }, asked);
            Assert.Equal(Path.Combine(root, "free.scn"), dialog.FileName);
            Assert.Equal("two lines", dialog.Comment);
            Assert.True(dialog.SaveMenuChecked);
            // An empty name cancels the dialog and clears SaveMenuChecked.
            Answer("");
            Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
            Assert.False(dialog.SaveMenuChecked);
        }
    }
}

/*
 * Builds one WinForms window that shows each library control with sample settings. Three small
 * helpers place every part at fixed pixel positions: a caption, a control under its caption, or a
 * button. A Windows Forms timer sends made-up updater messages straight into a message filter,
 * which drives a progress bar and a status label. Four buttons open the save, load and scenario
 * dialogs, and the two scenario dialogs print their results to the console. Main runs the form on
 * an STA thread until it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenSaveLibrary;
using ProgramUpdateWizard;

namespace ControlsExample
{
    /// <summary>
    /// One window holding each library control with a few values set.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Returns the label so that callers can change its text later, as the volume and status
        /// labels do.
        /// </summary>
        static Label Caption(Form form, string text, int x, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(x, y);
            label.AutoSize = true;
            form.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Puts the caption at y and the control 18 pixels lower, so each control sits under its
        /// name: a caption at (10, 10) puts its control at (10, 28).
        /// </summary>
        static void Add(Form form, string text, Control control, int x, int y)
        {
            Caption(form, text, x, y);
            control.Location = new Point(x, y + 18);
            form.Controls.Add(control);
        }

        /// <summary>
        /// The click handler is attached before the button is added, so the button works as soon as
        /// the form shows.
        /// </summary>
        static void AddButton(Form form, string text, int x, int y, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            button.Location = new Point(x, y);
            form.Controls.Add(button);
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "Library controls";
            form.ClientSize = new Size(900, 560);

            VolumeTrackBar volume = new VolumeTrackBar();
            volume.Size = new Size(40, 120);
            // MaxValue is set before CurrentValue, so the value 6 is checked against a range that
            // already reaches 10; the tests show that values above MaxValue are clamped.
            volume.MaxValue = 10;
            volume.DisplayTicks = true;
            volume.CurrentValue = 6;
            // The handler is attached only after CurrentValue is set, so the label's first text is
            // written here by hand to match that value.
            Label volumeValue = Caption(form, "value 6", 10, 160);
            volume.ValueChanged += (sender, value) => volumeValue.Text = "value " + value;
            Add(form, "VolumeTrackBar", volume, 10, 10);

            Button3State threeState = new Button3State();
            threeState.DescriptionText = "Airway";
            threeState.State = Button3State.states.ON_STATE;
            Add(form, "Button3State", threeState, 130, 10);

            // NumStates is set first, and the three texts then fill indices 0 to 2. State 1 picks
            // the middle text, "mid", because each state shows the text at its own index, as the
            // popup test checks.
            ButtonMultiStatePopup popup = new ButtonMultiStatePopup(24, 24);
            popup.NumStates = 3;
            popup.ButtonTexts[0] = "low";
            popup.ButtonTexts[1] = "mid";
            popup.ButtonTexts[2] = "high";
            popup.DescriptionText = "Level";
            popup.State = 1;
            Add(form, "ButtonMultiStatePopup", popup, 130, 70);

            MultiStateButton stateButton = new MultiStateButton(form);
            stateButton.Size = new Size(24, 24);
            stateButton.CurrentState = MultiStateButton.states.CHECKED;
            Add(form, "MultiStateButton", stateButton, 130, 130);

            // Each item goes with the image at the same index. Blank bitmaps are enough here,
            // because items are what make the box answer clicks.
            MultiStateCheckBox checkBox = new MultiStateCheckBox();
            checkBox.SelectFormImages.Images.Add(new Bitmap(16, 16));
            checkBox.SelectFormImages.Images.Add(new Bitmap(16, 16));
            checkBox.SelectFormItems.Add(new SelectFormItem(0, "off"));
            checkBox.SelectFormItems.Add(new SelectFormItem(1, "on"));
            checkBox.BorderStyle = BorderStyle.FixedSingle;
            Add(form, "MultiStateCheckBox", checkBox, 130, 190);

            ScaledImageButton imageButton = new ScaledImageButton();
            // The up image is filled with a solid color, so the button is visible without an image
            // file.
            Bitmap up = new Bitmap(32, 24);
            using (Graphics g = Graphics.FromImage(up))
                g.Clear(Color.SteelBlue);
            imageButton.UpImage = up;
            imageButton.Size = new Size(32, 24);
            Add(form, "ScaledImageButton", imageButton, 130, 250);

            NumericTextField number = new NumericTextField();
            // "1234" is all digits, so it stays; a text with other characters would be reverted.
            number.Text = "1234";
            Add(form, "NumericTextField", number, 10, 190);

            ScenEditListBox listBox = new ScenEditListBox();
            listBox.Items.AddRange(new object[] { "Scenario 1", "Scenario 2" });
            listBox.Size = new Size(100, 50);
            Add(form, "ScenEditListBox", listBox, 10, 250);

            RangeSelector range = new RangeSelector();
            range.Title = "Heart rate";
            range.Max = 10;
            // The area from 8 to 10 is marked as invalid on a scale that ends at 10.
            range.setInvalidAreas(new DecimalPair[] { new DecimalPair(8, 10) });
            Add(form, "RangeSelector (click the scale to place a LimitBand)", range, 320, 10);

            SingleRangeSelector single = new SingleRangeSelector();
            single.Title = "SpO2";
            single.Max = 10;
            // setupInitialState comes after Max and before setInvalidAreas, the same order that
            // the SingleRangeSelector test uses.
            single.setupInitialState();
            single.setInvalidAreas(new DecimalPair[] { new DecimalPair(0, 3) });
            Add(form, "SingleRangeSelector", single, 320, 160);

            MaxMinControl.MaxMinControl maxMin = new MaxMinControl.MaxMinControl();
            // CurrentMaximum is set before CurrentMinimum because the control keeps the minimum at
            // or below the maximum; in this order 60 goes in unchanged.
            maxMin.Maximum = 200;
            maxMin.SetChecked(true);
            maxMin.CurrentMaximum = 120;
            maxMin.CurrentMinimum = 60;
            Add(form, "MaxMinControl", maxMin, 10, 320);

            MySpinBoxControl.MySpinBoxControl spin = new MySpinBoxControl.MySpinBoxControl();
            spin.Maximum = 40;
            // A default of 37 lies inside the maximum of 40. The control shows its no-change text
            // until it is checked.
            spin.DefaultValue = 37;
            spin.TextLabel = "Temp";
            spin.UnitLabel = "C";
            Add(form, "MySpinBoxControl", spin, 10, 380);

            SimMan.FormattedNumericUpDown minutes = new SimMan.FormattedNumericUpDown();
            // With the default range, 5 is shown as "05".
            minutes.Value = 5;
            Add(form, "FormattedNumericUpDown", minutes, 220, 380);
            // Mono draws right-aligned up-down text out of view.
            minutes.TextAlign = HorizontalAlignment.Left;

            ProgressBar bar = new ProgressBar();
            bar.Width = 200;
            Add(form, "ProgressBar through MyMessageFilter", bar, 10, 450);
            // The filter is also registered for the application, but the timer below calls
            // PreFilterMessage directly, so the fake messages never pass through the message
            // queue.
            MyMessageFilter filter = new MyMessageFilter();
            filter.setProgressBar(bar);
            Application.AddMessageFilter(filter);
            Label status = Caption(form, "status 0", 220, 470);
            // Feeds the filter the updater's messages: WM_USER+100 progress 0..10, then a status.
            int step = 0;
            Timer timer = new Timer();
            timer.Interval = 300;
            timer.Tick += (sender, e) =>
            {
                // The step counts 0 to 10 and then wraps: from 10, (10 + 1) % 11 gives 0.
                step = (step + 1) % 11;
                // wParam carries the progress step; the filter test shows that step 7 sets the bar
                // to 70.
                Message m = Message.Create(form.Handle, MyMessageFilter.WM_USER + 100, (IntPtr)step, IntPtr.Zero);
                filter.PreFilterMessage(ref m);
                // The status is step / 5 in integer division: 0 for steps 0 to 4, 1 for steps 5 to
                // 9, and 2 for step 10.
                m = Message.Create(form.Handle, MyMessageFilter.WM_USER + 101, (IntPtr)(step / 5), IntPtr.Zero);
                filter.PreFilterMessage(ref m);
                // Reads back the status that the filter kept from the last message.
                status.Text = "status " + filter.getStatus();
            };
            timer.Start();

            Caption(form, "Dialogs", 420, 320);
            // The save dialog is modal and owned by the form.
            AddButton(form, "CustomSaveDialog...", 420, 338, (sender, e) => new CustomSaveDialog().ShowDialog(form));
            AddButton(form, "CustomLoadDialog", 420, 370, (sender, e) => new CustomLoadDialog().show());

            // The scenario dialogs ask in the terminal that started the example.
            AddButton(form, "ScenarioOpenDialog...", 420, 420, (sender, e) =>
            {
                ScenarioOpenDialog dialog = new ScenarioOpenDialog(form.Handle);
                dialog.Filter = "Scenario Files (*.scn)|*.scn";
                dialog.InitialDirectory = Environment.CurrentDirectory;
                // Prints the dialog result, the chosen file, and the comment the dialog read from
                // that file.
                Console.WriteLine(dialog.ShowDialog() + " FileName=" + dialog.FileName + " Comment=" + dialog.Comment);
            });
            AddButton(form, "ScenarioSaveDialog...", 420, 470, (sender, e) =>
            {
                ScenarioSaveDialog dialog = new ScenarioSaveDialog(form.Handle);
                dialog.Filter = "Scenario Files (*.scn)|*.scn";
                dialog.InitialDirectory = Environment.CurrentDirectory;
                dialog.DefaultExtension = "scn";
                // A comment is set before the dialog shows; the line below prints it again
                // afterwards, so any edit made in the dialog appears in the output.
                dialog.Comment = "new scenario";
                Console.WriteLine(dialog.ShowDialog() + " FileName=" + dialog.FileName + " Comment=" + dialog.Comment + " SaveMenuChecked=" + dialog.SaveMenuChecked);
            });

            // Blocks until the window closes. The timer is a Windows Forms timer, so its Tick
            // handler runs on this UI thread and can set label text directly.
            Application.Run(form);
        }
    }
}

/*
 * xUnit tests for the library controls. Each test sets properties and then calls protected
 * handlers such as OnMouseDown, OnClick, OnPaint and OnMouseHover through reflection. Some tests
 * also read private fields to check layout or popup state. A few tests show real forms, so that
 * handles and screen positions exist, and then close them. Test parallelization is turned off for
 * the whole assembly, so tests that create forms, temporary files or a fixed folder never run at
 * the same time. Each test builds its own controls and shares no state with the others.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using OpenSaveLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VSControl.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void VolumeTrackBarRaisesValueChangedWithTheClampedValueOnce()
        {
            VolumeTrackBar bar = new VolumeTrackBar();
            bar.MinValue = 0;
            bar.MaxValue = 10;
            ArrayList seen = new ArrayList();
            bar.ValueChanged += (sender, value) => seen.Add(value);
            bar.CurrentValue = 7;
            bar.CurrentValue = 25;
            bar.CurrentValue = 30;
            // 7 raises the event. 25 is clamped to 10 and raises it again. 30 also clamps to 10,
            // which equals the current value, so no third event comes.
            Assert.Equal(new object[] { 7, 10 }, seen.ToArray());
            Assert.Equal(10, bar.CurrentValue);
        }

        [Fact]
        public void VolumeTrackBarStaysPutWhenItsHandleIsPressed()
        {
            Form form = new Form();
            VolumeTrackBar bar = new VolumeTrackBar();
            bar.MaxValue = 10;
            form.Controls.Add(bar);
            // The form is shown so the controls have real handles before the press is simulated.
            form.Show();
            bar.CurrentValue = 5;
            Control handle = bar.Controls.OfType<VolumeTrackBarHandle>().Single();
            // Presses the handle halfway down its height; pressing the handle itself must leave
            // the value at 5.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(handle, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, handle.Height / 2, 0) });
            Assert.Equal(5, bar.CurrentValue);
            form.Close();
        }

        [Fact]
        public void VolumeTrackBarGivesTicksTheirOwnWidthPlacesTheRangeBesideTheSliderAndBuffersItsGradient()
        {
            VolumeTrackBar bar = new VolumeTrackBar();
            bar.Size = new System.Drawing.Size(30, 60);
            bar.DisplayTicks = true;
            Control handle = bar.Controls.OfType<VolumeTrackBarHandle>().Single();
            // Ticks take 1 of 1 + 2 shares, the slider 2: 20 pixels less a margin of 2 each side.
            Assert.Equal(16, handle.Width);
            bar.Size = new System.Drawing.Size(40, 60);
            bar.Align = TicksAlign.Right;
            bar.DisplayTicks = false;
            bar.DisplayRange = true;
            // Reads the private range rectangle, which must start 2 pixels to the right of the
            // handle when the ticks are aligned right and the range is shown.
            FieldInfo rangeRect = typeof(VolumeTrackBar).GetField("ticksRangeRect", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal(handle.Right + 2, ((System.Drawing.Rectangle)rangeRect.GetValue(bar)).X);

            bar.DisplayRange = false;
            bar.GradientBackground = true;
            bar.GradientTopColor = System.Drawing.Color.Red;
            bar.GradientBottomColor = System.Drawing.Color.Red;
            bar.CurrentVisualType = VisualType.None;
            bar.DoubleBufferRenderingMode = true;
            System.Drawing.Bitmap shown = new System.Drawing.Bitmap(40, 60);
            // The second paint shows what the buffer holds once the first has cleared it.
            for (int i = 0; i < 2; i++)
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(shown))
                    typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(bar, new object[] { new PaintEventArgs(g, new System.Drawing.Rectangle(0, 0, 40, 60)) });
            // Both gradient ends are red, so any pixel the gradient covers is red whatever its
            // direction; the centre pixel is sampled.
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), shown.GetPixel(20, 30).ToArgb());
        }

        [Fact]
        public void NumericTextFieldRevertsTextWithOtherCharacters()
        {
            NumericTextField field = new NumericTextField();
            field.Text = "123";
            field.Text = "12a";
            // "12a" has a letter, so the earlier "123" comes back.
            Assert.Equal("123", field.Text);
        }

        [Fact]
        public void MaxMinControlKeepsItsMinimumAtOrBelowItsMaximum()
        {
            MaxMinControl.MaxMinControl control = new MaxMinControl.MaxMinControl();
            control.Maximum = 20;
            control.CurrentMaximum = 8;
            control.CurrentMinimum = 12;
            // A minimum of 12 lies above the current maximum of 8, so it is pulled down to 8.
            // Likewise a Minimum of 30 lies above the Maximum of 20 and becomes 20.
            Assert.Equal(8, control.CurrentMinimum);
            control.Minimum = 30;
            Assert.Equal(20, control.Minimum);
        }

        [Fact]
        public void MaxMinControlRaisesItsResizeEventsAndLaysOutAgainForANewCheckBoxWidth()
        {
            MaxMinControl.MaxMinControl control = new MaxMinControl.MaxMinControl();
            ArrayList seen = new ArrayList();
            control.Resize += (sender, e) => seen.Add("Resize");
            control.SizeChanged += (sender, e) => seen.Add("SizeChanged");
            control.Size = new System.Drawing.Size(400, 24);
            // One size change must raise Resize and then SizeChanged, each once.
            Assert.Equal(new object[] { "Resize", "SizeChanged" }, seen.ToArray());
            Control first = control.Controls.Find("domainUpDown1", false)[0];
            Control second = control.Controls.Find("domainUpDown2", false)[0];
            Control check = control.Controls.Find("checkBox1", false)[0];
            control.CheckBoxWidth = 150;
            Assert.True(check.Right <= control.Width);
            // The check box must keep the same gap after the second up-down as lies between the
            // two up-downs: if first.Right is 100, second.Left is 110 and second.Right is 210, the
            // check box's Left must be 220.
            Assert.Equal(second.Right + second.Left - first.Right, check.Left);
        }

        [Fact]
        public void MySpinBoxControlShowsNoChangeTextUntilChecked()
        {
            MySpinBoxControl.MySpinBoxControl spin = new MySpinBoxControl.MySpinBoxControl();
            spin.Maximum = 50;
            spin.DefaultValue = 80;
            spin.NoChangeText = "keep";
            Control box = spin.Controls.Find("domainUpDown1", false)[0];
            // The default of 80 lies above the maximum of 50. While unchecked, the domain up-down
            // shows the no-change text and is the first child control.
            Assert.Equal("keep", box.Text);
            Assert.Equal(box, spin.Controls[0]);
            Assert.False(spin.Change);
            spin.Change = true;
            // Checking the box brings the value down to the maximum, 50, and moves the numeric
            // up-down to the first child position.
            Assert.Equal(50, spin.CurrentValue);
            Assert.Equal("numericUpDown1", spin.Controls[0].Name);
        }

        [Fact]
        public void ButtonMultiStatePopupReportsAStateChangeAndShowsThatStateImage()
        {
            ButtonMultiStatePopup popup = new ButtonMultiStatePopup();
            popup.NumStates = 3;
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(4, 4);
            popup.Buttons[2].ButtonImage = image;
            popup.ButtonTexts[2] = "high";
            ArrayList seen = new ArrayList();
            popup.StateChanged += (sender, state) => seen.Add(state);
            popup.State = 2;
            popup.State = 2;
            // Setting the same state twice raises StateChanged only once.
            Assert.Equal(new object[] { 2 }, seen.ToArray());
            Assert.Equal("high", popup.getSelectedStateText);
            // The main button takes the image of the selected state's button.
            Assert.Same(image, popup.ToolTipControlReference.ButtonImage);
            Assert.Equal(MultiStateButton.states.CHECKED, popup.Buttons[2].CurrentState);
            // A left click on the main button after the states were cut below the current one wraps to 0.
            popup.NumStates = 2;
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(popup.ToolTipControlReference, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            // The click goes to the main button.
            Assert.Equal(0, popup.State);
        }

        [Fact]
        public void Button3StateLoadsItsImagesAndShowsTheImageOfItsState()
        {
            Button3State button = new Button3State();
            // Both images are loaded without being set.
            Assert.NotNull(button.OnImage);
            Assert.NotNull(button.OffImage);
            button.State = Button3State.states.ON_STATE;
            Assert.Same(button.OnImage, button.ToolTipControlReference.ButtonImage);
            button.State = Button3State.states.OFF_STATE;
            Assert.Same(button.OffImage, button.ToolTipControlReference.ButtonImage);
        }

        [Fact]
        public void SingleRangeSelectorMovesItsBandIntoAFreeGap()
        {
            SingleRangeSelector selector = new SingleRangeSelector();
            selector.Max = 10;
            selector.setupInitialState();
            selector.setInvalidAreas(new DecimalPair[] { new DecimalPair(6, 12), new DecimalPair(0, 2), new DecimalPair(2, 4) });
            // The area from 6 to 12 stretches Max from 10 to 12. The areas 0 to 2 and 2 to 4
            // touch, so the only free gap is 4 to 6, and the band moves there.
            Assert.Equal(12, selector.Max);
            Assert.Equal(4, selector.LowBound);
            Assert.Equal(6, selector.HighBound);
        }

        [Fact]
        public void RangeSelectorPlacesBandsOnEmptyScalePicksExistingOnesAndStopsAtMaxBands()
        {
            RangeSelector selector = new RangeSelector();
            MethodInfo down = typeof(RangeSelector).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo up = typeof(RangeSelector).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
            Control value = selector.Controls.Find("valueLabel", false)[0];
            // Presses and releases at x with y fixed at 60, then returns the value label's text,
            // which ends in a space.
            Func<int, string> click = x =>
            {
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, 60, 0);
                down.Invoke(selector, new object[] { e });
                up.Invoke(selector, new object[] { e });
                return value.Text;
            };
            click(60);
            // The first click at 60 placed a band. A click at 120, on an empty spot, places a
            // second band.
            Assert.Equal("4 ", click(120));
            // A click at 61 lands on the band at 60 and selects it instead of placing another one.
            Assert.Equal("2 ", click(61));
            click(200);
            int[] placed = selector.Controls.OfType<LimitBand>().Select(b => b.X).OrderBy(x => x).ToArray();
            // The click at 200 placed no third band, so only the bands at 60 and 120 exist.
            Assert.Equal(new[] { 60, 120 }, placed);
            // The value starts at Min and maps the scale as the shaded ranges do (Left 28, Width 208).
            selector = new RangeSelector();
            selector.Max = 20;
            selector.Min = 10;
            value = selector.Controls.Find("valueLabel", false)[0];
            // x 132 lies 104 pixels into the 208-pixel scale that starts at 28. That is halfway
            // through the range 10 to 20, so the label shows 15; the scale's right end, 236, gives
            // 20.
            Assert.Equal("15 ", click(132));
            Assert.Equal("20 ", click(236));
        }

        [Fact]
        public void MultiStateCheckBoxMovesToTheNextStateOnEachClickAndWraps()
        {
            MultiStateCheckBox box = new MultiStateCheckBox();
            System.Drawing.Color[] colors = { System.Drawing.Color.Red, System.Drawing.Color.Lime, System.Drawing.Color.Blue };
            for (int i = 0; i < colors.Length; i++)
            {
                System.Drawing.Bitmap image = new System.Drawing.Bitmap(16, 16);
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image))
                    g.Clear(colors[i]);
                box.SelectFormImages.Images.Add(image);
                box.SelectFormItems.Add(new SelectFormItem(i, "state " + i));
            }
            // The picture box is the first child control, and clicks go to it.
            PictureBox picture = (PictureBox)box.Controls[0];
            MethodInfo click = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // A box without items ignores clicks.
            click.Invoke(new MultiStateCheckBox().Controls[0], new object[] { EventArgs.Empty });
            ArrayList seen = new ArrayList();
            for (int i = 0; i < 4; i++)
            {
                click.Invoke(picture, new object[] { EventArgs.Empty });
                // The centre pixel's color tells which state's image is shown.
                seen.Add(((System.Drawing.Bitmap)picture.Image).GetPixel(8, 8).ToArgb());
            }
            // Four clicks show images 0, 1 and 2, and then image 0 again.
            Assert.Equal(new object[] { colors[0].ToArgb(), colors[1].ToArgb(), colors[2].ToArgb(), colors[0].ToArgb() }, seen.ToArray());
        }

        [Fact]
        public void MultiStateCheckBoxShowsItsItemsBelowItselfWhileThePictureIsHovered()
        {
            Form form = new Form();
            MultiStateCheckBox box = new MultiStateCheckBox();
            box.SelectFormImages.Images.Add(new System.Drawing.Bitmap(16, 16));
            box.SelectFormItems.Add(new SelectFormItem(0, "off"));
            box.Location = new System.Drawing.Point(100, 40);
            form.Controls.Add(box);
            form.Show();
            // Reads the private popup form so its visibility and position can be checked.
            Form popup = (Form)typeof(MultiStateCheckBox).GetField("selectForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            MethodInfo hover = typeof(Control).GetMethod("OnMouseHover", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo leave = typeof(Control).GetMethod("OnMouseLeave", BindingFlags.NonPublic | BindingFlags.Instance);
            hover.Invoke(box.Controls[0], new object[] { EventArgs.Empty });
            Assert.True(popup.Visible);
            // The popup lines up with the box's left edge at 100 and sits 16 pixels below the
            // box's top at 40, in screen coordinates.
            Assert.Equal(form.PointToScreen(new System.Drawing.Point(100, 56)), popup.Location);
            // The first control in the popup is inset 4 pixels from the popup's left edge.
            Assert.Equal(4, popup.Controls[0].Left);
            leave.Invoke(box.Controls[0], new object[] { EventArgs.Empty });
            Assert.False(popup.Visible);
            // Hidden, the popup still counts among the open forms that later tests answer.
            popup.Dispose();
            form.Close();
        }

        [Fact]
        public void LimitBandsSortByTheirPosition()
        {
            ArrayList bands = new ArrayList { new LimitBand(30), new LimitBand(5), new LimitBand(12) };
            bands.Sort();
            // ArrayList.Sort uses CompareTo, which orders the bands by their X.
            Assert.Equal(new[] { 5, 12, 30 }, new[] { ((LimitBand)bands[0]).X, ((LimitBand)bands[1]).X, ((LimitBand)bands[2]).X });
            // Comparing a band with anything that is not a band throws an ArgumentException.
            Assert.Throws<ArgumentException>(() => new LimitBand().CompareTo("x"));
        }

        [Fact]
        public void MessageFilterDrivesTheBarAndKeepsTheLastStatus()
        {
            ProgramUpdateWizard.MyMessageFilter filter = new ProgramUpdateWizard.MyMessageFilter();
            ProgressBar bar = new ProgressBar();
            filter.setProgressBar(bar);
            Message m = Message.Create(IntPtr.Zero, ProgramUpdateWizard.MyMessageFilter.WM_USER + 100, (IntPtr)7, IntPtr.Zero);
            // False means the filter lets the message through; progress 7 sets the bar to 70.
            Assert.False(filter.PreFilterMessage(ref m));
            Assert.Equal(70, bar.Value);
            // 11 is past the range of 0 to 10, so the bar stays at 70.
            m.WParam = (IntPtr)11;
            filter.PreFilterMessage(ref m);
            Assert.Equal(70, bar.Value);
            m = Message.Create(IntPtr.Zero, ProgramUpdateWizard.MyMessageFilter.WM_USER + 101, (IntPtr)3, IntPtr.Zero);
            filter.PreFilterMessage(ref m);
            // The status message's wParam is kept as the status.
            Assert.Equal(3, filter.getStatus());
        }

        [Fact]
        public void FormattedNumericUpDownPadsToTwoDigitsWhenTheRangeReachesTen()
        {
            SimMan.FormattedNumericUpDown minutes = new SimMan.FormattedNumericUpDown();
            minutes.Value = 5;
            // The default range reaches 10, so 5 is padded to "05". With a maximum of 9 the same
            // kind of value stays unpadded.
            Assert.Equal("05", minutes.Text);
            minutes.Maximum = 9;
            minutes.Value = 4;
            Assert.Equal("4", minutes.Text);
        }

        [Fact]
        public void ScenarioOpenDialogReadsTheCommentOfAZippedAndOfAPlainScenario()
        {
            string zipped = Path.GetTempFileName();
            // An empty scenario entry is followed by a comment entry whose two lines are separated
            // by a tab.
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipped)))
            {
                zip.PutNextEntry(new ZipEntry("Scenario.txt"));
                zip.PutNextEntry(new ZipEntry("Comment.txt"));
                byte[] comment = Encoding.ASCII.GetBytes("first\tsecond");
                zip.Write(comment, 0, comment.Length);
            }
            string plain = Path.GetTempFileName();
            // The second line is not a comment. The third line uses uppercase and two spaces,
            // which tests case-insensitive matching and trimming.
            File.WriteAllText(plain, "# comment: hello\nR,1\n#COMMENT:  world\n");
            ScenarioOpenDialog dialog = new ScenarioOpenDialog(IntPtr.Zero);
            // The zip's tab becomes CRLF with no trailing break. Each plain comment line ends in
            // its own CRLF.
            Assert.Equal("first\r\nsecond", dialog.ExtractCommentProc(zipped));
            Assert.Equal("hello\r\nworld\r\n", dialog.ExtractCommentProc(plain));
            File.Delete(zipped);
            File.Delete(plain);
        }

        [Fact]
        public void CustomSaveDialogListsTheFilesOfItsFolder()
        {
            // The folder must exist before the dialog is built, because the dialog fills its list
            // when it is constructed; one file there gives one item.
            Directory.CreateDirectory("c:\\gs\\fonts");
            File.WriteAllText(Path.Combine("c:\\gs\\fonts", "a.ttf"), "");
            CustomSaveDialog dialog = new CustomSaveDialog();
            ListView files = (ListView)dialog.Controls.Find("filesListView", true)[0];
            Assert.Single(files.Items);
            // Deletes the folder together with its file, so the next dialog finds no folder.
            Directory.Delete("c:\\gs\\fonts", true);
            // Without its folder the dialog opens with an empty list.
            files = (ListView)new CustomSaveDialog().Controls.Find("filesListView", true)[0];
            Assert.Empty(files.Items);
        }
    }
}

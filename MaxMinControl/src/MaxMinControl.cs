/*
 * Provides a user control for choosing an optional value range: two numeric spinners hold an upper
 * and a lower bound, and a checkbox decides whether the range applies. While the checkbox is
 * clear, two read-only placeholder spinners showing the no-change text sit in front of the numeric
 * ones at the same positions. Checking it, directly or by clicking a placeholder, brings the
 * numeric pair forward and resets them to Maximum and Minimum. The ValueChanged and Leave handlers
 * keep the left value at or above the right one, and pass changes to the single handler set
 * through OnChange. OnSizeChanged splits the width between the two spinner columns and the
 * checkbox.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MaxMinControl{
	/// <summary>
	/// Summary description for MaxMinControl.
	/// </summary>
	public class MaxMinControl : System.Windows.Forms.UserControl
	{
		private decimal max = 10;
		private decimal step=1;
		/// <summary>
		/// Defaults to 0, so a new control spans 0 to 10.
		/// </summary>
		private decimal min;
		private int padding=5;
		private int decimalPlaces;
		private char delimiter = '.';
		/// <summary>
		/// Mirrors checkBox1.Checked; checkboxChecked keeps the two in step.
		/// </summary>
		private bool change;
		/// <summary>
		/// The one listener set through OnChange, or null when none has been set.
		/// </summary>
		private EventHandler onChange;
		
		private string noChangeText = "No Change";
		private string checkText = "Change";
		private string idText = "";
		
		/// <summary>
		/// Upper bound, drawn in the left column; numericUpDown2 is the lower bound in the middle
		/// column.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.CheckBox checkBox1;
		/// <summary>
		/// Placeholder stacked over numericUpDown1 at the same location; whichever of the pair was
		/// brought to front last is the one the user sees.
		/// </summary>
		private System.Windows.Forms.DomainUpDown domainUpDown1;
		private System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.DomainUpDown domainUpDown2;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public MaxMinControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//Set attributes for control
			domainUpDown1.Click+=new EventHandler(domainClick);
			// A click on either placeholder checks the box, which reveals the numeric spinners.
			domainUpDown2.Click+=new EventHandler(domainClick);
			
			change = false;
			// Starts with the placeholders visible, matching the unchecked box.
			domainUpDown1.BringToFront();
			domainUpDown2.BringToFront();
			
			// Maximum is set before Minimum so the spinner's range is valid before its values are
			// assigned.
			numericUpDown1.Maximum = max;
			numericUpDown1.Minimum = min;
			numericUpDown2.Maximum = max;
			numericUpDown2.Minimum = min;
			
			numericUpDown1.Value = numericUpDown1.Maximum;
			numericUpDown2.Value = numericUpDown2.Minimum;
			
			checkBox1.CheckedChanged +=new EventHandler(checkboxChecked);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		public void domainClick(object sender, EventArgs e)
		{
			if (!checkBox1.Checked)
				checkBox1.Checked = true;
		}
		
		
		#region Component Designer generated code
		/// <summary>
		/// Swaps which pair is in front and makes only the visible spinners reachable by Tab.
		/// Setting the values here can raise OnMaxChanged or OnMinChanged, so the OnChange listener
		/// may run before its own CheckedChanged call.
		/// </summary>
		protected void checkboxChecked(object sender, System.EventArgs e)
		{
			if (checkBox1.Checked)
			{
				numericUpDown1.BringToFront();
				// Each check starts the range over at its full extent rather than keeping earlier
				// values.
				numericUpDown1.Value=numericUpDown1.Maximum;
				numericUpDown2.BringToFront();
				numericUpDown2.Value=numericUpDown2.Minimum;
				numericUpDown1.TabStop = true;
				numericUpDown2.TabStop = true;
				change = true;
			}
			else
			{
				domainUpDown1.BringToFront();
				domainUpDown2.BringToFront();
				
				numericUpDown1.TabStop = false;
				numericUpDown2.TabStop = false;
				change = false;
			}
		}
		
		public bool Checked()
		{
			return checkBox1.Checked;
		}
		
		public void SetChecked(bool b)
		{
			checkBox1.Checked = b;
		}
		
		
		protected override void ScaleCore(float dx, float dy){
			base.ScaleCore (dx,dy);
			// Re-runs the layout after scaling.
			this.OnSizeChanged(EventArgs.Empty);
		}
		
		protected override void OnSizeChanged(EventArgs e){
			// Padding is in units of a fifth of the font's auto-scale width. If that width is 5,
			// Width 344 and a checkbox of 82 give scaledPadding 5 and boxesWidth 252. Each box is
			// then 126 wide, the second starts at 131 and the checkbox at 262.
			float scale = System.Windows.Forms.Form.GetAutoScaleSize(this.Font).Width/5.0f;

			int scaledPadding = (int)(padding*scale);

			int boxesWidth = this.Width - checkBox1.Width - 2*scaledPadding;

			domainUpDown1.Width = boxesWidth/2;
			numericUpDown1.Width = domainUpDown1.Width;
			domainUpDown2.Width = domainUpDown1.Width;
			numericUpDown2.Width = domainUpDown1.Width;

			domainUpDown2.Location = new Point(domainUpDown1.Right+scaledPadding,0);
			numericUpDown2.Location = domainUpDown2.Location;
			
			checkBox1.Location = new Point(domainUpDown2.Right+scaledPadding,0);
			base.OnSizeChanged(e);
		}
		
		[System.ComponentModel.Description("The padding (in pixels) between the UpDown controls and the CheckBox.")]
		public int Padding{
			set{
				padding = value;
				
				// Caps padding at a fifth of the width; at width 344 the largest padding is 68.
				if (padding > this.Width/5){
					padding = this.Width/5;
				}
			}
			get{
				return padding;
			}
		}
		
		public bool Change{
			set{
				// If the box already has this state, no CheckedChanged fires and only the field is
				// updated.
				change = value;
				if (change)
					checkBox1.Checked = true;
				else
					checkBox1.Checked = false;
			}
			get{
				return change;
			}
		}
		
		/// <summary>
		/// The spinners call the handler from OnMaxChanged and OnMinChanged; the checkbox raises it
		/// directly. A new handler replaces the earlier one.
		/// </summary>
		[System.ComponentModel.Description("An eventhandler that is called whenever the control changes")]
		public EventHandler OnChange{
			set{
				checkBox1.CheckedChanged -= onChange;
				onChange = value;
				checkBox1.CheckedChanged += onChange;
			}
		}
		
		[System.ComponentModel.Description("Number of decimalplaces to show in control. Maximum 2.")]
		public int DecimalPlaces{
			set{
				// Clamped to 0 to 2, which matches the 0.01 floor in Step.
				if (value < 0)
					decimalPlaces = 0;
				else if (value > 2)
					decimalPlaces = 2;
				else
					decimalPlaces = value;
				numericUpDown1.DecimalPlaces = decimalPlaces;
				numericUpDown2.DecimalPlaces = decimalPlaces;
			}
			get{
				return decimalPlaces;
			}
		}
		
		[System.ComponentModel.Description("The maximum value of control.")]
		public decimal Maximum{
			set{
				max = value;
				// Never below min; the spinners then pull their own Minimum and Value down to the
				// new Maximum.
				if (max < min)
					max = min;
				numericUpDown1.Maximum = max;
				numericUpDown2.Maximum = max;
			}
			get{
				return max;
			}
		}
		
		[System.ComponentModel.Description("The maximum value of control.")]
		public decimal Minimum{
			set{
				min = value;
				// Never above max, for the same reason as the Maximum setter.
				if (min > max)
					min = max;
				numericUpDown1.Minimum = min;
				numericUpDown2.Minimum = min;
			}
			get{
				return min;
			}
		}
		
		public char Delimiter{
			set{
				delimiter = value;
			}
			get{
				return delimiter;
			}
		}
		
		[System.ComponentModel.Description("The value of the leftmost Up Down Control. Must be between the Maximum and Minimum properties.")]
		public decimal CurrentMaximum{
			set{
				// The value is clamped into the spinner's range first, because NumericUpDown
				// throws on an out-of-range Value. With range 0 to 10 and the lower bound at 4,
				// setting 15 stores 10, and setting 2 stores 2 and then OnMaxChanged raises it to
				// 4.
				if (value > numericUpDown1.Maximum){
					numericUpDown1.Value = numericUpDown1.Maximum;
				}else if (value < numericUpDown1.Minimum){
					numericUpDown1.Value = numericUpDown1.Minimum;
				}else{
					numericUpDown1.Value = value;
				}
			}
			get{
				return numericUpDown1.Value;
			}
		}
		
		[System.ComponentModel.Description("The value of the rightmost Up Down Control. Must be between the Maximum and Minimum properties.")]
		public decimal CurrentMinimum{
			set{
				// Same clamping as CurrentMaximum; a value above the upper spinner is afterwards
				// pulled down to it by OnMinChanged.
				if (value > numericUpDown2.Maximum){
					numericUpDown2.Value = numericUpDown2.Maximum;
				}else if (value < numericUpDown2.Minimum){
					numericUpDown2.Value = numericUpDown2.Minimum;
				}else{
					numericUpDown2.Value = value;
				}
			}
			get{
				return numericUpDown2.Value;
			}
		}
		
		[System.ComponentModel.Description("The text to appear next to the checkbox button.")]
		public string CheckText{
			set{
				checkText = value;
				checkBox1.Text = checkText;
			}
			get{
				return checkText;
			}
		}
		
		[System.ComponentModel.Description("An identifying text")]
		public string IdText{
			set{
				idText = value;
			}
			get{
				return idText;
			}
		}
		
		[System.ComponentModel.Description("The text to display in Up Down controls when change button is unchecked.")]
		public string NoChangeText{
			set{
				noChangeText = value;
				// Both placeholders show the same text.
				domainUpDown1.Text = noChangeText;
				domainUpDown2.Text = noChangeText;
			}
			get{
				return noChangeText;
			}
		}
		
		[System.ComponentModel.Description("Step for Up Down controls")]
		public decimal Step{
			set{
				step = value;
				// Floor of 0.01, the smallest step two decimal places can show; zero or negative
				// input becomes 0.01.
				if (step < 0.01m)
					step = 0.01m;
				numericUpDown1.Increment = step;
				numericUpDown2.Increment = step;
			}
			get{
				return step;
			}
		}
		
		[System.ComponentModel.Description("The width of the checkbox with text belonging to it.")]
		public int CheckBoxWidth{
			set{
				// The requested width is in the same font-scaled units as padding. With scaleW 1,
				// width 344 and padding 5 the cap is 334, so asking for 400 gives 334 and asking
				// for 82 gives 82.
				double scaleW = Form.GetAutoScaleSize(checkBox1.Font).Width / 5f;
				if (scaleW*value > this.Width - (int)(2*padding*scaleW)){
					checkBox1.Width = this.Width - (int)(2*scaleW*padding);
				}else{
					checkBox1.Width = (int)(scaleW*value);
				}
				// The layout lives in OnSizeChanged, which PerformLayout does not run.
				this.OnSizeChanged(EventArgs.Empty);
			}
			get{
				return checkBox1.Width;
			}
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.domainUpDown1 = new System.Windows.Forms.DomainUpDown();
			this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.domainUpDown2 = new System.Windows.Forms.DomainUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			this.SuspendLayout();
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.numericUpDown1.Location = new System.Drawing.Point(0, 0);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(106, 20);
			this.numericUpDown1.TabIndex = 6;
			this.numericUpDown1.TabStop = false;
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.OnMaxChanged);
			this.numericUpDown1.Leave += new System.EventHandler(this.OnNumericFocusLeave);
			// 
			// checkBox1
			// 
			this.checkBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.checkBox1.Location = new System.Drawing.Point(256, 0);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(82, 20);
			this.checkBox1.TabIndex = 2;
			this.checkBox1.Text = "Change";
			// 
			// domainUpDown1
			// 
			this.domainUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.domainUpDown1.Location = new System.Drawing.Point(0, 0);
			this.domainUpDown1.Name = "domainUpDown1";
			this.domainUpDown1.ReadOnly = true;
			this.domainUpDown1.Size = new System.Drawing.Size(106, 20);
			this.domainUpDown1.TabIndex = 5;
			this.domainUpDown1.TabStop = false;
			this.domainUpDown1.Text = "No Change";
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.numericUpDown2.Location = new System.Drawing.Point(128, 0);
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(106, 20);
			this.numericUpDown2.TabIndex = 7;
			this.numericUpDown2.TabStop = false;
			this.numericUpDown2.ValueChanged += new System.EventHandler(this.OnMinChanged);
			this.numericUpDown2.Leave += new System.EventHandler(this.OnNumericFocusLeave);
			// 
			// domainUpDown2
			// 
			this.domainUpDown2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.domainUpDown2.Location = new System.Drawing.Point(128, 0);
			this.domainUpDown2.Name = "domainUpDown2";
			this.domainUpDown2.ReadOnly = true;
			this.domainUpDown2.Size = new System.Drawing.Size(106, 20);
			this.domainUpDown2.TabIndex = 4;
			this.domainUpDown2.TabStop = false;
			this.domainUpDown2.Text = "No Change";
			// 
			// MaxMinControl
			// 
			this.Controls.Add(this.domainUpDown2);
			this.Controls.Add(this.numericUpDown2);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.domainUpDown1);
			this.Name = "MaxMinControl";
			this.Size = new System.Drawing.Size(344, 24);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		private void OnMaxChanged(object sender, EventArgs e){
			// Raising the upper value to the lower one assigns Value again, which re-enters this
			// handler once; the comparison then fails, so the listener is called for both
			// assignments.
			if (numericUpDown1.Value < numericUpDown2.Value)
				numericUpDown1.Value = numericUpDown2.Value;
			
			if (onChange != null)
				onChange(sender, e);
		}
		
		private void OnMinChanged(object sender, EventArgs e){
			// Mirror of OnMaxChanged: the lower value is pulled down to the upper one, never the
			// other way round.
			if (numericUpDown2.Value > numericUpDown1.Value)
				numericUpDown2.Value = numericUpDown1.Value;
			
			if (onChange != null)
				onChange(sender, e);
		}
		
		private void OnNumericFocusLeave(object sender, EventArgs e){
			// Runs the same ordering check when focus leaves a spinner, for whichever spinner
			// raised the event; onChange is not called here except through the ValueChanged the
			// assignment causes.
			if (sender == numericUpDown1){
				if (numericUpDown1.Value < numericUpDown2.Value){
					numericUpDown1.Value = numericUpDown2.Value;
				}
			}else if (sender == numericUpDown2){
				if (numericUpDown2.Value > numericUpDown1.Value){
					numericUpDown2.Value = numericUpDown1.Value;
				}
			}
		}
	}
}

/*
 * A user control that stacks a read-only "no change" box and a numeric spinner at the same spot,
 * and the check box decides which one is visible. Checking it, whether by clicking it, setting
 * Change, or clicking the no-change box, brings the spinner forward, makes it reachable by Tab and
 * resets it to DefaultValue. Unchecking brings the no-change box back. The range, step and decimal
 * properties clamp their input before passing it to the spinner.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
namespace MySpinBoxControl {
	/// <summary>
	/// A labelled numeric spin box that shows a "no change" choice until its check box is checked.
	/// </summary>
	public partial class MySpinBoxControl : System.Windows.Forms.UserControl {
	
		/// <summary>
		/// Both up-down controls get the same location and size, so only their z-order decides
		/// which one is shown.
		/// </summary>
		private void InitializeComponent()
		{
			this.domainUpDown1 = new System.Windows.Forms.DomainUpDown();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.textLabel = new System.Windows.Forms.Label();
			this.unitLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// domainUpDown1
			// 
			this.domainUpDown1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.domainUpDown1.Location = new System.Drawing.Point(0, 18);
			this.domainUpDown1.Name = "domainUpDown1";
			this.domainUpDown1.ReadOnly = true;
			this.domainUpDown1.Size = new System.Drawing.Size(106, 20);
			this.domainUpDown1.TabIndex = 0;
			this.domainUpDown1.TabStop = false;
			this.domainUpDown1.Text = "No Change";
			// 
			// checkBox1
			// 
			this.checkBox1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.checkBox1.Location = new System.Drawing.Point(114, 18);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(82, 20);
			this.checkBox1.TabIndex = 1;
			this.checkBox1.Text = "Change";
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkboxChecked);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.numericUpDown1.Location = new System.Drawing.Point(0, 18);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(106, 20);
			this.numericUpDown1.TabIndex = 2;
			this.numericUpDown1.TabStop = false;
			// 
			// textLabel
			// 
			this.textLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left);
			this.textLabel.Location = new System.Drawing.Point(0, 2);
			this.textLabel.Name = "textLabel";
			this.textLabel.Size = new System.Drawing.Size(54, 16);
			this.textLabel.TabIndex = 2;
			this.textLabel.Text = "text";
			this.textLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// unitLabel
			// 
			this.unitLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left);
			this.unitLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.unitLabel.Location = new System.Drawing.Point(54, 2);
			this.unitLabel.Name = "unitLabel";
			this.unitLabel.Size = new System.Drawing.Size(52, 16);
			this.unitLabel.TabIndex = 3;
			this.unitLabel.Text = "unit";
			this.unitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MySpinBoxControl
			// 
			this.Controls.Add(this.unitLabel);
			this.Controls.Add(this.textLabel);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.domainUpDown1);
			this.Name = "MySpinBoxControl";
			this.Size = new System.Drawing.Size(196, 38);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);

		}
		public bool Change { //true if the item is selected to change
			get { return change; }
			// Changing checkBox1.Checked raises CheckedChanged, so checkboxChecked also swaps the
			// controls and resets the value.
			set {
				change = value;
				if (change)
				    checkBox1.Checked = true;
				else
				    checkBox1.Checked = false;
			}
		}
		/// <summary>
		/// The click handler is attached after InitializeComponent because domainUpDown1 is only
		/// created there. BringToFront then makes the no-change box the visible one at start.
		/// </summary>
		public MySpinBoxControl() {
			intItems = new ArrayList();
			components = null;
			min = 0;
			max = 0;
			step = 1.0M;
			defaultValue = 0;
			decimalPlaces = 0;
			delimiter = '.';
			noChangeText = "No Change";
			checkText = "Change";
			change = false;
			InitializeComponent();
			domainUpDown1.Click += new System.EventHandler(this.domainClick);
			domainUpDown1.BringToFront();
		}
		public decimal DefaultValue {
			get{return defaultValue;}
			set {
				defaultValue = value;
				// Clamped against the min and max already stored, so set Minimum and Maximum
				// first. With max 10, a default of 15 becomes 10.
				if (defaultValue > max)
				    defaultValue = max;
				if (defaultValue < min)
				    defaultValue = min;
			}
		}
		public decimal CurrentValue {
			get{return numericUpDown1.Value;}
			set{
				// Clamped to the spinner's own range, so an out-of-range value is held at the
				// nearest limit.
				if (value > numericUpDown1.Maximum)
					numericUpDown1.Value = numericUpDown1.Maximum;
				else if (value < numericUpDown1.Minimum)
					numericUpDown1.Value = numericUpDown1.Minimum;
				else numericUpDown1.Value = value;
			}
			
		}
		public string CheckText {
			get{return checkText;}
			set {
				checkText = value;
				checkBox1.Text = checkText;
			}
		}
		public string NoChangeText {
			get{return noChangeText;}
			set {
				noChangeText = value;
				domainUpDown1.Text = noChangeText;
			}
		}
		public decimal Step {
			get{return step;}
			set {
				step = value;
				// Values below 0.01, including 0 and negatives, become 0.01.
				if (step < .01M)
					step = .01M;
				numericUpDown1.Increment = step;
			}
		}
		protected void domainClick(object sender, System.EventArgs e) {
			if (!checkBox1.Checked)
			    checkBox1.Checked = true;
		}
		protected void checkboxChecked(object sender, System.EventArgs e) {
			if (checkBox1.Checked) {
				numericUpDown1.BringToFront();
				numericUpDown1.TabStop = true;
				// Every new check overwrites any earlier value with DefaultValue.
				CurrentValue = defaultValue;
				change = true;
			}
			else {
				domainUpDown1.BringToFront();
				numericUpDown1.TabStop = false;
				change = false;
			}
		}

		public int DecimalPlaces {
			get {return decimalPlaces;}
			set {
				// Held in the range 0 to 3. For example, 5 becomes 3.
				if (value < 0)
				    decimalPlaces = 0;
				else if (value > 3)
				    decimalPlaces = 3;
				else decimalPlaces = value;
				numericUpDown1.DecimalPlaces = decimalPlaces;
			}
		}
		public decimal Maximum {
			get {return max;} 
			set {
				max = value;
				// Maximum cannot go below Minimum, and Minimum cannot go above Maximum. To widen a
				// range upward, starting from 0–0, set Maximum before Minimum.
				if (max < min)
				    max = min;
				numericUpDown1.Maximum = max;
			}
		}
		public decimal Minimum {
			get {return min;}
			set {
				min = value;
				if (min > max)
				    min = max;
				numericUpDown1.Minimum = min;
			}
		}
		public char Delimiter {
			get {return delimiter;}
			set {
				delimiter = value;
			} 
		}
		public string TextLabel {
			get {return textLabel.Text;}
			set {textLabel.Text = value;}
		}
		public string UnitLabel {
			get {return unitLabel.Text;}
			set {unitLabel.Text = value;}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		protected override void OnSizeChanged(System.EventArgs e) {
			base.OnSizeChanged (e);
		}
		
		protected override void ScaleCore(float dx, float dy) {
			base.ScaleCore(dx, dy);
		}
	}
}

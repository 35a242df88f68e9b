using System; 
using System.Drawing; 
using System.Windows.Forms; 

namespace MaxMinControl{
	/// <summary> 
	/// Summary description for MaxMinControl. 
	/// </summary>
	public class MaxMinControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.DomainUpDown domainUpDown1;
		private System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.DomainUpDown domainUpDown2;
		private System.ComponentModel.Container components;

		public bool Checked(){
			return checkBox1.Checked;
		}
	
		public void SetChecked(bool b){
			checkBox1.Checked = b;
		}
		
		private bool change;
		public bool Change{
			get{return change;}
			set{change = value;
				if(change)
				{
				  checkBox1.Checked = true;
				}
				else
				{
				  checkBox1.Checked = false;
				}
			}
		}

		private int padding;
		public int Padding{
			get{ return padding;}
			set{ padding = value;
				// Padding is capped at a fifth of the current width, so a later resize does not
				// reapply the cap.
				if(padding > ( (int) (this.Width/5) ) )
				{
				  padding = (int) (this.Width/5);
				}
			}
		}

		/// <summary>
		/// Each assignment adds the handler to all three controls without removing any earlier one,
		/// so setting it twice makes it run twice per event.
		/// </summary>
		private EventHandler onChange;
		public EventHandler OnChange{
			set{onChange = value;
				this.numericUpDown1.ValueChanged+=onChange;
				this.numericUpDown2.ValueChanged+=onChange;
				this.checkBox1.CheckedChanged+=onChange;
			}
		}

		private int decimalPlaces;
		public int DecimalPlaces{
			get{return decimalPlaces;}
			set{if(value<0)
			    {
			     decimalPlaces = 0;
				}
				else
				{
					if(value>2)
					{decimalPlaces = 2;}
					else
					{
						decimalPlaces = value;
					}
				}
				numericUpDown1.DecimalPlaces = decimalPlaces;
				numericUpDown2.DecimalPlaces = decimalPlaces;
			}
		}
		private decimal max;
		public decimal Maximum{
			get{return max;}
			set{max = value;
				// The maximum never drops below the current minimum; set Maximum before Minimum
				// when raising both.
				if(max<min)
				{max = min;}
				numericUpDown1.Maximum = max;
				numericUpDown2.Maximum = max;
			}
		}
		private decimal min;
		public decimal Minimum{
			get{return min;}
			set{min = value;
			    // The minimum never rises above the current maximum; set Minimum before Maximum
			    // when lowering both.
			    if(min > max)
				{min = max;}
				numericUpDown1.Minimum = min;
				numericUpDown2.Minimum = min;
			}
		}
		private char delimiter;
		public char Delimiter{
			get{return delimiter;}
			set{delimiter = value;}
		}
		public decimal CurrentMaximum{
			get{return numericUpDown1.Value;}
			// Clamps to the box's limits rather than letting NumericUpDown throw on out-of-range
			// values.
			set{if(value>numericUpDown1.Maximum)
			    {
			     numericUpDown1.Value = numericUpDown1.Maximum;
			    }
			    else
			    {
			     if(value<numericUpDown1.Minimum)
			     {
			      numericUpDown1.Value = numericUpDown1.Minimum;
			     }
			     else
			     {
			      numericUpDown1.Value = value;
			     }
			    }
			   }
		}
		
		public decimal CurrentMinimum{
			get{return numericUpDown2.Value;}
			set{if(value>numericUpDown2.Maximum)
			    {
			     numericUpDown2.Value = numericUpDown2.Maximum;
			    }
			    else
			    {
			     if(value<numericUpDown2.Minimum)
			     {
			      numericUpDown2.Value = numericUpDown2.Minimum;
			     }
			     else
			     {
			      numericUpDown2.Value = value;
			     }
			    }
			}
		}
		private string checkText;
		public string CheckText{
			get{return checkText;}
			set{checkText = value;
				checkBox1.Text=checkText;
			}
		}
		private string idText;
		public string IdText{
			get{return idText;}
			set{idText = value;}
		}

		private string noChangeText;
		public string NoChangeText{
			get{return noChangeText;}
			set{noChangeText = value;
				domainUpDown1.Text = noChangeText;
				domainUpDown2.Text = noChangeText;
			}
		}
		private decimal step;
		public decimal Step{
			get{return step;}
			set{step = value;
				// The smallest increment is 0.01 (1 with scale 2), matching the two-decimal limit
				// of DecimalPlaces.
				if(step < new decimal(1,0,0,false,2) )
				{step = new decimal(1,0,0,false,2);}
				numericUpDown1.Increment = step;
				numericUpDown2.Increment = step;
			}
		}
		public int CheckBoxWidth{
			get{return checkBox1.Width;}
			// Scale is the font's auto-scale width over 5; the width is capped so two paddings
			// still fit.
			set{double scale = Form.GetAutoScaleSize(checkBox1.Font).Width/5f;
				if(value>this.Width-(int)(2*padding*scale))
				{
					checkBox1.Width = this.Width-(int)(2*scale*padding);
				}
				else
				{
					checkBox1.Width = (int)(scale*value);
				}
				this.PerformLayout();
			}
		  
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public MaxMinControl()
		{
			min = new decimal(0);
			max = new decimal(10);
			step = new decimal(1);
			decimalPlaces = 0;
			padding = 5;
			delimiter = '.';
			noChangeText = "No Change";
			checkText = "Change";
			idText = "";
			change = false; //deafault to no change
			onChange = null;
			components = null;

			InitializeComponent();
			// Clicking a read-only box switches the control into edit mode.
			domainUpDown1.Click += new EventHandler(domainClick);
			domainUpDown2.Click += new EventHandler(domainClick);
   		
			change = false;    //used to start with change not checked
			domainUpDown1.BringToFront();
			domainUpDown2.BringToFront();
			numericUpDown1.Maximum = max;
			numericUpDown1.Minimum = min;
			numericUpDown2.Maximum = max;
			numericUpDown2.Minimum = min;
			// Starts the range fully open: upper at the maximum, lower at the minimum.
			numericUpDown1.Value = numericUpDown1.Maximum;
			numericUpDown2.Value = numericUpDown2.Minimum;
			checkBox1.CheckedChanged += new EventHandler(checkboxChecked);
		}
		public void domainClick(object sender, EventArgs e)
		{
			if(!checkBox1.Checked)
			{
				checkBox1.Checked = true;
			}
		}

		/// <summary>
		/// Checking resets the values to the full range (upper at Maximum, lower at Minimum) and
		/// brings the editable boxes forward; unchecking hides them behind the read-only "No
		/// Change" boxes and drops them from tab order.
		/// </summary>
		protected void checkboxChecked(object sender, EventArgs e)
		{
			if(checkBox1.Checked)
			{
				((Control)numericUpDown1).BringToFront();
				numericUpDown1.Value = numericUpDown1.Maximum; 
  				((Control)numericUpDown2).BringToFront();
				numericUpDown2.Value = numericUpDown2.Minimum;
				numericUpDown1.TabStop = true;
				numericUpDown2.TabStop = true;
				this.change = true;
			}
			else
			{
				domainUpDown1.BringToFront(); 
				domainUpDown2.BringToFront();
				numericUpDown1.TabStop = false;
				numericUpDown2.TabStop = false;
				this.change = false;
			}
		}

		/// <summary>
		/// Rescaling changes font metrics, so the layout is recomputed with the new scale.
		/// </summary>
		protected override void ScaleCore(float dx, float dy){
			base.ScaleCore(dx,dy);
			this.OnSizeChanged(null);
		}
		
		/// <summary>
		/// Scaled padding x separates the two value pairs and the checkbox; the space left after
		/// the checkbox is split between the pairs. Example: Width 344, checkbox 82, x 5 gives
		/// (344-82-10)/2 = 126 each.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
		  int x = (int) (padding*((float) Form.GetAutoScaleSize(this.Font).Width/5f));
		  int domainWidth = this.Width-this.checkBox1.Width-2*x;
		  domainUpDown1.Width = domainWidth/2;
		  this.numericUpDown1.Width = this.domainUpDown1.Width;
		  this.domainUpDown2.Width = this.domainUpDown1.Width;
		  this.numericUpDown2.Width = this.domainUpDown1.Width;
		  this.domainUpDown2.Location = new Point(this.domainUpDown1.Right+x, 0);
		  this.numericUpDown2.Location = this.domainUpDown2.Location;
		  this.checkBox1.Location = new Point(this.domainUpDown2.Right+x, 0);
		}

		#region Component Designer generated code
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
    this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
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
    this.domainUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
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

  /// <summary>
  /// Keeps the upper value at or above the lower one; raising it here fires ValueChanged again, so
  /// onChange can run twice for one edit.
  /// </summary>
  private void OnMaxChanged(object sender, System.EventArgs e)
  {
    if (this.numericUpDown1.Value < this.numericUpDown2.Value)
    {
      this.numericUpDown1.Value = this.numericUpDown2.Value;
    }
    if(this.onChange != null)
    {
      this.onChange(sender, e);
    }
  }

  /// <summary>
  /// Mirror of OnMaxChanged: pulls the lower value down to the upper one, and the reassignment
  /// re-enters this handler once.
  /// </summary>
  private void OnMinChanged(object sender, System.EventArgs e)
  {
    if (this.numericUpDown2.Value > this.numericUpDown1.Value)
    {
      this.numericUpDown2.Value = this.numericUpDown1.Value;
    }
    if(this.onChange != null)
    {
      this.onChange(sender, e);
    }
  }

  /// <summary>
  /// Repeats the ordering check when focus leaves, since typed text is only committed to Value on
  /// leaving and may skip the ValueChanged path.
  /// </summary>
  private void OnNumericFocusLeave(object sender, System.EventArgs e)
  {
    if (sender == this.numericUpDown1)
    {
      if (this.numericUpDown1.Value < this.numericUpDown2.Value)
      {
        this.numericUpDown1.Value = this.numericUpDown2.Value;
      }
    }
    else if (sender == this.numericUpDown2)
    {
      if (this.numericUpDown2.Value > this.numericUpDown1.Value)
      {
        this.numericUpDown2.Value = this.numericUpDown1.Value;
      }
    }
  }
	}
}

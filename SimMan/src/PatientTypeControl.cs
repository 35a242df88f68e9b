using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SimMan
{
	/// <summary>
	/// A control that allows the user to define the patient type to be simulated
	/// </summary>
	public class PatientTypeControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox patientTypeGroup;
		private System.Windows.Forms.RadioButton maleRadioButton;
		private System.Windows.Forms.RadioButton femaleRadioButton;
		private System.Windows.Forms.RadioButton childRadioButton;
        private System.Windows.Forms.RadioButton infantRadioButton;
        private System.Windows.Forms.RadioButton alsSimRadioButton;
        private System.Windows.Forms.RadioButton simJuniorRadioButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// Create a new delegate object PatientTypeChangeEvent 
		public delegate void PatientTypeChangeEventhandler(object sender, PatientTypeChangeEventArgs e);

		// Create an event: add the PatientTypeChangeEvent to the object user event 
		public event PatientTypeChangeEventhandler PatientTypeChange;

		// Public constructor; perform all the required controls and tasks design
		// related to the init of this control
		public PatientTypeControl()
		{
			// Set up the controls users see
			InitializeComponent();

			// Set the tag for the radio button to be the appropriate
			// member of the RuntimeMode enumeration
			maleRadioButton.Tag = RuntimeMode.MALE;
			femaleRadioButton.Tag = RuntimeMode.FEMALE;
			childRadioButton.Tag = RuntimeMode.CHILD;
            infantRadioButton.Tag = RuntimeMode.INFANT;
            alsSimRadioButton.Tag = RuntimeMode.ALSSIM;
            simJuniorRadioButton.Tag = RuntimeMode.SIMJUNIOR;


			// Set then strings from localisation
            patientTypeGroup.Text = Params.resTranslate("patientTypeCtrlText");
			maleRadioButton.Text = Params.resTranslate("MalePatientText");
			femaleRadioButton.Text = Params.resTranslate("FemalePatientText");
			childRadioButton.Text = Params.resTranslate("ChildPatientText");
            infantRadioButton.Text = Params.resTranslate("InfantPatientText");
            alsSimRadioButton.Text = Params.resTranslate("ALSSimPatientText");
            simJuniorRadioButton.Text = Params.resTranslate("SimJuniorPatientText");

			// add the change event method to the checked_change event handler
			RadioButton rb;
			// Subscribed after InitializeComponent, so the designer's initial Checked on the male
			// button raises no event.
			foreach (Control c in patientTypeGroup.Controls)
			{
				rb = c as RadioButton;
				if ( rb != null ) rb.CheckedChanged += new System.EventHandler(this.Checked_Changed);
			}
		}

		/// <summary>
		/// The mode that this control should represent.
		/// </summary>
		public RuntimeMode Mode
		{
			set
			{
				// Cast to the enumeration
				RuntimeMode mode = value;

				// iterate through all controls in the patientTypeGroup
				foreach (Control c in patientTypeGroup.Controls)
				{
					// if the tag of this control matches the mode we want
					if ( (RuntimeMode)c.Tag == mode )
					{
						// cast as a radio button so we can modify the checked-ness
						RadioButton rb = (RadioButton)c;

						// if the radio button is already checked then we can simply
						// emit an event for this - otherwise, check it, and the event
						// will be handled by the Checked_Changed event-handler
						if ( rb.Checked ) 
						{
							OnPatientTypeChange( mode );
						}
						else
						{
							rb.Checked = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		// Handle the event of one of the radio buttons in the patientTypeGroup
		// being changed
		private void Checked_Changed(object sender, System.EventArgs e)
		{
			// The button that was unchecked raises this too; only the checked one reports.
			if ( !((RadioButton)sender).Checked ) return;

			// temp variable to hold the mode
			RuntimeMode mode = default(RuntimeMode);

			// find which checkbox is selected, and determine the corresponding RuntimeMode type
			foreach(Control c in patientTypeGroup.Controls)
			{
				RadioButton rb = c as RadioButton;
				if ( rb != null ) 
				{
					if ( rb.Checked )
					{
						mode = (RuntimeMode)rb.Tag;
					}
				}
			}
			OnPatientTypeChange( mode );
		}

		// Send the actual event to anyone listening, if anyone is
		private void OnPatientTypeChange(RuntimeMode type)
		{
			if( PatientTypeChange != null )
				PatientTypeChange(this,
					new PatientTypeChangeEventArgs(type));
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.patientTypeGroup = new System.Windows.Forms.GroupBox();
            this.alsSimRadioButton = new System.Windows.Forms.RadioButton();
            this.infantRadioButton = new System.Windows.Forms.RadioButton();
            this.childRadioButton = new System.Windows.Forms.RadioButton();
            this.femaleRadioButton = new System.Windows.Forms.RadioButton();
            this.maleRadioButton = new System.Windows.Forms.RadioButton();
            this.simJuniorRadioButton = new System.Windows.Forms.RadioButton();
            this.patientTypeGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // patientTypeGroup
            // 
            this.patientTypeGroup.AutoSize = true;
            this.patientTypeGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.patientTypeGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(220)))));
            this.patientTypeGroup.Controls.Add(this.alsSimRadioButton);
            this.patientTypeGroup.Controls.Add(this.infantRadioButton);
            this.patientTypeGroup.Controls.Add(this.childRadioButton);
            this.patientTypeGroup.Controls.Add(this.femaleRadioButton);
            this.patientTypeGroup.Controls.Add(this.maleRadioButton);
            this.patientTypeGroup.Controls.Add(this.simJuniorRadioButton);
            this.patientTypeGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.patientTypeGroup.Location = new System.Drawing.Point(0, 0);
            this.patientTypeGroup.Name = "patientTypeGroup";
            this.patientTypeGroup.Size = new System.Drawing.Size(93, 151);
            this.patientTypeGroup.TabIndex = 0;
            this.patientTypeGroup.TabStop = false;
            this.patientTypeGroup.Text = "Patient Type";
            // 
            // alsSimRadioButton
            // 
            this.alsSimRadioButton.AutoSize = true;
            this.alsSimRadioButton.Location = new System.Drawing.Point(8, 112);
            this.alsSimRadioButton.Name = "alsSimRadioButton";
            this.alsSimRadioButton.Size = new System.Drawing.Size(68, 17);
            this.alsSimRadioButton.TabIndex = 5;
            this.alsSimRadioButton.Text = "ALS Sim.";
            // 
            // infantRadioButton
            // 
            this.infantRadioButton.AutoSize = true;
            this.infantRadioButton.Location = new System.Drawing.Point(8, 88);
            this.infantRadioButton.Name = "infantRadioButton";
            this.infantRadioButton.Size = new System.Drawing.Size(52, 17);
            this.infantRadioButton.TabIndex = 3;
            this.infantRadioButton.Text = "Infant";
            // 
            // childRadioButton
            // 
            this.childRadioButton.AutoSize = true;
            this.childRadioButton.Location = new System.Drawing.Point(8, 64);
            this.childRadioButton.Name = "childRadioButton";
            this.childRadioButton.Size = new System.Drawing.Size(48, 17);
            this.childRadioButton.TabIndex = 2;
            this.childRadioButton.Text = "Child";
            // 
            // femaleRadioButton
            // 
            this.femaleRadioButton.AutoSize = true;
            this.femaleRadioButton.Location = new System.Drawing.Point(8, 40);
            this.femaleRadioButton.Name = "femaleRadioButton";
            this.femaleRadioButton.Size = new System.Drawing.Size(59, 17);
            this.femaleRadioButton.TabIndex = 1;
            this.femaleRadioButton.Text = "Female";
            // 
            // maleRadioButton
            // 
            this.maleRadioButton.AutoSize = true;
            this.maleRadioButton.Checked = true;
            this.maleRadioButton.Location = new System.Drawing.Point(8, 16);
            this.maleRadioButton.Name = "maleRadioButton";
            this.maleRadioButton.Size = new System.Drawing.Size(48, 17);
            this.maleRadioButton.TabIndex = 0;
            this.maleRadioButton.TabStop = true;
            this.maleRadioButton.Text = "Male";
            // 
            // simJuniorRadioButton
            // 
            this.simJuniorRadioButton.AutoSize = true;
            this.simJuniorRadioButton.Location = new System.Drawing.Point(8, 135);
            this.simJuniorRadioButton.Name = "simJuniorRadioButton";
            this.simJuniorRadioButton.Size = new System.Drawing.Size(70, 17);
            this.simJuniorRadioButton.TabIndex = 6;
            this.simJuniorRadioButton.Text = "SimJunior";
            // 
            // PatientTypeControl
            // 
            this.BackColor = System.Drawing.SystemColors.Info;
            this.Controls.Add(this.patientTypeGroup);
            this.Name = "PatientTypeControl";
            this.Size = new System.Drawing.Size(93, 151);
            this.patientTypeGroup.ResumeLayout(false);
            this.patientTypeGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}

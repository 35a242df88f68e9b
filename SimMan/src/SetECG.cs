/*
 * A dialog that edits one ECG scenario element: a rhythm, a QRS letter, a heart rate and a
 * three-way PEA/EMD setting. UnPackAttributes rebuilds the rhythm list and then restores the
 * controls from a semicolon-separated string. getAttributes writes the same four fields back in
 * the same order, so the two methods must be changed together. Picking a rhythm reloads the
 * allowed rates and QRS letters, keeping the earlier choice where the new lists permit it.
 * getAssociatedCode turns the selection into a code string, getIdentification builds a short
 * label, and Cancel re-unpacks the string saved by setAttributes.
 */
#region Using directives
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text;
using System.Resources;
#endregion

namespace SimMan
{
	/// <summary>
	/// ECG-Scenario Configuration Implementation.
	/// </summary>
	public class SetECG:ScenarioElement
	{

		/// <summary>
		/// Holds the three PEA/EMD radio buttons, so checking one clears the others.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxPEAEMD;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label heartrateLabel;
		private System.Windows.Forms.Label labelRhythm;
		private System.Windows.Forms.Label labelQRS;
		/// <summary>
		/// Items are rate strings supplied by Rhythms.getRates; getAssociatedCode and
		/// setRatesForRhythm parse the selected one back to an int.
		/// </summary>
		private System.Windows.Forms.ComboBox HeartRateChoice;
		/// <summary>
		/// Item i shows the localized name of rhythm id i+1, because addRhythms skips entry 0 of
		/// the rhythm table; every use of SelectedIndex here adds 1 to get the id.
		/// </summary>
		private System.Windows.Forms.ComboBox RhythmChoice;
		/// <summary>
		/// Holds either the letters A to G, the single letter G, or the single entry "-", depending
		/// on the rhythm.
		/// </summary>
		private System.Windows.Forms.ComboBox QRSChoice;
		/// <summary>
		/// Written as "P" in the attribute string and as "PEA,1" in the associated code.
		/// </summary>
		private System.Windows.Forms.RadioButton EMDRadio;
		/// <summary>
		/// Written as "p" in the attribute string and as "PEA,0" in the associated code.
		/// </summary>
		private System.Windows.Forms.RadioButton NoEMDRadio;
		/// <summary>
		/// Written as "-" in the attribute string; when checked, getAssociatedCode adds no PEA
		/// part.
		/// </summary>
		private System.Windows.Forms.RadioButton NoChangeRadio;


		[Obsolete("Do not use", false)]
			private void  setMoldECG(System.String basicRhythm, System.String QRStype, System.String prematureComplex, int PVCRate, bool electricalArtifacts, bool muscularArtifacts, bool emdPEA)
		{
			
			double vfAmpl = 1.0;
			double moldPVCRate = 0.0;
			int nrPVCs = 0;
			double PJCRate = 0.0;
			int nrPJCs = 0;
			double partialBigeminy = 0.0;
			double pvcRonT = 0.0;
			int movrate = 0;
			double movamp = 0;
			System.String sCode = "";
			System.String basicCode = "";
			
			if (basicRhythm == "Sinus")
			{
				if (QRStype == "A")
				{
					basicCode = "sinus";
				}
				else if (QRStype == "B")
				{
					basicCode = "sinusIschaemia";
				}
				else if (QRStype == "C")
				{
					basicCode = "sinusAMIAnterior";
				}
				else if (QRStype == "D")
				{
					basicCode = "sinusLBBB";
				}
				else if (QRStype == "E")
				{
					basicCode = "sinusLBBB";
				}
				else if (QRStype == "F")
				{
					basicCode = "sinusRBBB";
				}
				else if (QRStype == "G")
				{
					basicCode = "sinusRBBB";
				}				
			}
			
			else if (basicRhythm == "A. tach.")
			{
				basicCode = "svt";
			}
			else if (basicRhythm == "A. flutt.")
			{
				basicCode = "aFlutter";
			}
			else if (basicRhythm == "A. fib.")
			{
				basicCode = "aFib";
			}
			else if (basicRhythm == "Junct.")
			{
				basicCode = "ectopicAtrial";
			}
			else if (basicRhythm == "Idiov.")
			{
				basicCode = "asystoleIdeoventricular";
			}
			else if (basicRhythm == "V.tach")
			{
				basicCode = "vt";
			}
			else if (basicRhythm == "Torsade de Pointes")
			{
				basicCode = "torsadeDePoint";
			}
			else if (basicRhythm == "V.fibr. very coarse")
			{
				basicCode = "vf";
				vfAmpl = 5.0;
			}
			else if (basicRhythm == "V.fibr. coarse ")
			{
				basicCode = "vf";
				vfAmpl = 4.0;
			}
			else if (basicRhythm == "V.fibr.")
			{
				basicCode = "vf";
				vfAmpl = 3.0;
			}
			else if (basicRhythm == "V.fibr. fine ")
			{
				basicCode = "vf";
				vfAmpl = 2.0;
			}
			else if (basicRhythm == "V.fibr. very fine ")
			{
				basicCode = "vf";
				vfAmpl = 1.0;
			}
			else if (basicRhythm == "Asystole")
			{
				basicCode = "asystole";
			}
			else if (basicRhythm == "Agonal rhythm")
			{
				basicCode = "asystoleIdeoventricular";
			}
			else if (basicRhythm == "Ventr. standstill")
			{
				basicCode = "asystoleVentricular";
			}
			else if (basicRhythm == "1o AVB")
			{
				basicCode = "avBlock1";
			}
			else if (basicRhythm == "2o AVB Type-I")
			{
				basicCode = "avBlock2I";
			}
			else if (basicRhythm == "2o AVB Type-2")
			{
				basicCode = "avBlock2II";
			}
			else if (basicRhythm == "3o AVB")
			{
				basicCode = "avBlock3";
			}
			else if (basicRhythm == "Pacemaker Atr.")
			{
				basicCode = "pacerDDD";
			}
			else if (basicRhythm == "Pacem. AV-seq.")
			{
				basicCode = "pacerDDD";
			}
			else if (basicRhythm == "Pacemaker LOC ")
			{
				basicCode = "pacerVVIMalefunction";
			}
			else if (basicRhythm == "Pacemaker No Ps")
			{
				basicCode = "pacerVVI";
			}
			else if (basicRhythm == "Pacemaker P=90 Q=80")
			{
				basicCode = "pacerVVI";
			}
			else if (basicRhythm == "Pacemaker P=90 Q=100")
			{
				basicCode = "pacerVVI";
			}
			else if (basicRhythm == "Pacemaker A.fib")
			{
				basicCode = "pacerVVI";
			}
			else if (basicRhythm == "Supraventricular Tachycardia")
			{
				basicCode = "svt";
			}
			else
			{
			}


			sCode = basicCode;
			
			if (prematureComplex == "" || prematureComplex == " ")
			{
				moldPVCRate = 0.0;
				nrPVCs = 0;
				pvcRonT = 0.0;
				PJCRate = 0.0;
				nrPJCs = 0;
				partialBigeminy = 0.0;
			}
			else if (prematureComplex == "Unifocal PVC")
			{
				pvcRonT = 0.0;
				if (PVCRate == 999)
				{
					moldPVCRate = 1.0;
					nrPVCs = 1;	
				}
				else
				{
					moldPVCRate = PVCRate/60.0;
					nrPVCs = 1;	
				}
			}
			else if (prematureComplex == "PJC")
			{
				if (PVCRate == 999)
				{
					PJCRate = 1.0;
					nrPJCs = 1;	
				}
				else
				{
					PJCRate = PVCRate/60.0;
					nrPJCs = 1;	
				}
			}
			else if (prematureComplex == "PVC RonT")
			{
				pvcRonT = 1.0;
				if (PVCRate == 999)
				{
					moldPVCRate = 1.0;
					nrPVCs = 1;	
				}
				else
				{
					moldPVCRate = PVCRate/60.0;
					nrPVCs = 1;	
				}
			}
			else if (prematureComplex == "Coupled PVC")
			{
				pvcRonT = 0.0;
				if (PVCRate == 999)
				{
					moldPVCRate = 1.0;
					partialBigeminy = 1.0;
					nrPVCs = 1;	
				}
				else
				{
					moldPVCRate = PVCRate/60.0;
					partialBigeminy = 1.0;
					nrPVCs = 1;	
				}
			}
			else
			{
			}
			
			
			if (electricalArtifacts)
			{
				movrate = 20;
				movamp = -0.1;	
			}
			else if (muscularArtifacts)
			{
				movrate = 10;
				movamp = -0.05;	
			}
			else
			{
				movrate = 0;
				movamp = 0.0;	
			}
			
			
			if (vfAmpl > 0.0)
			{
			}
			if (moldPVCRate > 0.0)
			{
			}
			if (nrPVCs > 0)
			{
			}
			if (PJCRate > 0.0)
			{
			}
			if (nrPJCs > 0)
			{
			}
			if (partialBigeminy > 0.0)
			{
			}
			if (pvcRonT > 0.0)
			{
			}
			if (movamp > 0.0)
			{
			}
			if (movrate > 0)
			{
			}
		}
		
		/// <summary>
		/// Never assigned in InitializeComponent, which is why Dispose checks it for null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Creator.
		/// </summary>
		public SetECG(): base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// These run after InitializeComponent because the handlers and translated texts need
			// the controls to exist. TranslateGUIstrings comes last so its texts replace those
			// loaded from the resources.
			OKButton.Name = "OKButton";
			theCancelButton.Name = "theCancelButton";
			
			
			InitializeEventHandling();
			AdjustLayout();
			TranslateGUIstrings();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void  InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetECG));
            this.groupBoxPEAEMD = new System.Windows.Forms.GroupBox();
            this.EMDRadio = new System.Windows.Forms.RadioButton();
            this.NoEMDRadio = new System.Windows.Forms.RadioButton();
            this.NoChangeRadio = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.heartrateLabel = new System.Windows.Forms.Label();
            this.labelRhythm = new System.Windows.Forms.Label();
            this.labelQRS = new System.Windows.Forms.Label();
            this.HeartRateChoice = new System.Windows.Forms.ComboBox();
            this.RhythmChoice = new System.Windows.Forms.ComboBox();
            this.QRSChoice = new System.Windows.Forms.ComboBox();
            this.contentPanel.SuspendLayout();
            this.groupBoxPEAEMD.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panel1);
            this.contentPanel.Controls.Add(this.groupBoxPEAEMD);
            this.contentPanel.DockPadding.All = 8;
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = ((System.Drawing.Size)(resources.GetObject("contentPanel.Size")));
            // 
            // bottomPanel
            // 
            this.bottomPanel.DockPadding.Bottom = 8;
            this.bottomPanel.DockPadding.Left = 8;
            this.bottomPanel.DockPadding.Right = 8;
            this.bottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("bottomPanel.Location")));
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("bottomPanel.Size")));
            // 
            // OKButton
            // 
            this.OKButton.Location = ((System.Drawing.Point)(resources.GetObject("OKButton.Location")));
            this.OKButton.Name = "OKButton";
            this.OKButton.Text = resources.GetString("OKButton.Text");
            // 
            // theCancelButton
            // 
            this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
            this.theCancelButton.Name = "theCancelButton";
            this.theCancelButton.Text = resources.GetString("theCancelButton.Text");
            // 
            // groupBoxPEAEMD
            // 
            this.groupBoxPEAEMD.AccessibleDescription = resources.GetString("groupBoxPEAEMD.AccessibleDescription");
            this.groupBoxPEAEMD.AccessibleName = resources.GetString("groupBoxPEAEMD.AccessibleName");
            this.groupBoxPEAEMD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxPEAEMD.Anchor")));
            this.groupBoxPEAEMD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxPEAEMD.BackgroundImage")));
            this.groupBoxPEAEMD.Controls.Add(this.EMDRadio);
            this.groupBoxPEAEMD.Controls.Add(this.NoEMDRadio);
            this.groupBoxPEAEMD.Controls.Add(this.NoChangeRadio);
            this.groupBoxPEAEMD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxPEAEMD.Dock")));
            this.groupBoxPEAEMD.Enabled = ((bool)(resources.GetObject("groupBoxPEAEMD.Enabled")));
            this.groupBoxPEAEMD.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxPEAEMD.Font")));
            this.groupBoxPEAEMD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxPEAEMD.ImeMode")));
            this.groupBoxPEAEMD.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxPEAEMD.Location")));
            this.groupBoxPEAEMD.Name = "groupBoxPEAEMD";
            this.groupBoxPEAEMD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxPEAEMD.RightToLeft")));
            this.groupBoxPEAEMD.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxPEAEMD.Size")));
            this.groupBoxPEAEMD.TabIndex = ((int)(resources.GetObject("groupBoxPEAEMD.TabIndex")));
            this.groupBoxPEAEMD.TabStop = false;
            this.groupBoxPEAEMD.Text = resources.GetString("groupBoxPEAEMD.Text");
            this.groupBoxPEAEMD.Visible = ((bool)(resources.GetObject("groupBoxPEAEMD.Visible")));
            // 
            // EMDRadio
            // 
            this.EMDRadio.AccessibleDescription = resources.GetString("EMDRadio.AccessibleDescription");
            this.EMDRadio.AccessibleName = resources.GetString("EMDRadio.AccessibleName");
            this.EMDRadio.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("EMDRadio.Anchor")));
            this.EMDRadio.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("EMDRadio.Appearance")));
            this.EMDRadio.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("EMDRadio.BackgroundImage")));
            this.EMDRadio.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EMDRadio.CheckAlign")));
            this.EMDRadio.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("EMDRadio.Dock")));
            this.EMDRadio.Enabled = ((bool)(resources.GetObject("EMDRadio.Enabled")));
            this.EMDRadio.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("EMDRadio.FlatStyle")));
            this.EMDRadio.Font = ((System.Drawing.Font)(resources.GetObject("EMDRadio.Font")));
            this.EMDRadio.Image = ((System.Drawing.Image)(resources.GetObject("EMDRadio.Image")));
            this.EMDRadio.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EMDRadio.ImageAlign")));
            this.EMDRadio.ImageIndex = ((int)(resources.GetObject("EMDRadio.ImageIndex")));
            this.EMDRadio.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("EMDRadio.ImeMode")));
            this.EMDRadio.Location = ((System.Drawing.Point)(resources.GetObject("EMDRadio.Location")));
            this.EMDRadio.Name = "EMDRadio";
            this.EMDRadio.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("EMDRadio.RightToLeft")));
            this.EMDRadio.Size = ((System.Drawing.Size)(resources.GetObject("EMDRadio.Size")));
            this.EMDRadio.TabIndex = ((int)(resources.GetObject("EMDRadio.TabIndex")));
            this.EMDRadio.Text = resources.GetString("EMDRadio.Text");
            this.EMDRadio.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EMDRadio.TextAlign")));
            this.EMDRadio.Visible = ((bool)(resources.GetObject("EMDRadio.Visible")));
            // 
            // NoEMDRadio
            // 
            this.NoEMDRadio.AccessibleDescription = resources.GetString("NoEMDRadio.AccessibleDescription");
            this.NoEMDRadio.AccessibleName = resources.GetString("NoEMDRadio.AccessibleName");
            this.NoEMDRadio.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("NoEMDRadio.Anchor")));
            this.NoEMDRadio.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("NoEMDRadio.Appearance")));
            this.NoEMDRadio.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NoEMDRadio.BackgroundImage")));
            this.NoEMDRadio.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NoEMDRadio.CheckAlign")));
            this.NoEMDRadio.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("NoEMDRadio.Dock")));
            this.NoEMDRadio.Enabled = ((bool)(resources.GetObject("NoEMDRadio.Enabled")));
            this.NoEMDRadio.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("NoEMDRadio.FlatStyle")));
            this.NoEMDRadio.Font = ((System.Drawing.Font)(resources.GetObject("NoEMDRadio.Font")));
            this.NoEMDRadio.Image = ((System.Drawing.Image)(resources.GetObject("NoEMDRadio.Image")));
            this.NoEMDRadio.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NoEMDRadio.ImageAlign")));
            this.NoEMDRadio.ImageIndex = ((int)(resources.GetObject("NoEMDRadio.ImageIndex")));
            this.NoEMDRadio.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("NoEMDRadio.ImeMode")));
            this.NoEMDRadio.Location = ((System.Drawing.Point)(resources.GetObject("NoEMDRadio.Location")));
            this.NoEMDRadio.Name = "NoEMDRadio";
            this.NoEMDRadio.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("NoEMDRadio.RightToLeft")));
            this.NoEMDRadio.Size = ((System.Drawing.Size)(resources.GetObject("NoEMDRadio.Size")));
            this.NoEMDRadio.TabIndex = ((int)(resources.GetObject("NoEMDRadio.TabIndex")));
            this.NoEMDRadio.Text = resources.GetString("NoEMDRadio.Text");
            this.NoEMDRadio.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NoEMDRadio.TextAlign")));
            this.NoEMDRadio.Visible = ((bool)(resources.GetObject("NoEMDRadio.Visible")));
            // 
            // NoChangeRadio
            // 
            this.NoChangeRadio.AccessibleDescription = resources.GetString("NoChangeRadio.AccessibleDescription");
            this.NoChangeRadio.AccessibleName = resources.GetString("NoChangeRadio.AccessibleName");
            this.NoChangeRadio.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("NoChangeRadio.Anchor")));
            this.NoChangeRadio.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("NoChangeRadio.Appearance")));
            this.NoChangeRadio.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NoChangeRadio.BackgroundImage")));
            this.NoChangeRadio.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NoChangeRadio.CheckAlign")));
            this.NoChangeRadio.Checked = true;
            this.NoChangeRadio.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("NoChangeRadio.Dock")));
            this.NoChangeRadio.Enabled = ((bool)(resources.GetObject("NoChangeRadio.Enabled")));
            this.NoChangeRadio.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("NoChangeRadio.FlatStyle")));
            this.NoChangeRadio.Font = ((System.Drawing.Font)(resources.GetObject("NoChangeRadio.Font")));
            this.NoChangeRadio.Image = ((System.Drawing.Image)(resources.GetObject("NoChangeRadio.Image")));
            this.NoChangeRadio.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NoChangeRadio.ImageAlign")));
            this.NoChangeRadio.ImageIndex = ((int)(resources.GetObject("NoChangeRadio.ImageIndex")));
            this.NoChangeRadio.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("NoChangeRadio.ImeMode")));
            this.NoChangeRadio.Location = ((System.Drawing.Point)(resources.GetObject("NoChangeRadio.Location")));
            this.NoChangeRadio.Name = "NoChangeRadio";
            this.NoChangeRadio.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("NoChangeRadio.RightToLeft")));
            this.NoChangeRadio.Size = ((System.Drawing.Size)(resources.GetObject("NoChangeRadio.Size")));
            this.NoChangeRadio.TabIndex = ((int)(resources.GetObject("NoChangeRadio.TabIndex")));
            this.NoChangeRadio.TabStop = true;
            this.NoChangeRadio.Text = resources.GetString("NoChangeRadio.Text");
            this.NoChangeRadio.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NoChangeRadio.TextAlign")));
            this.NoChangeRadio.Visible = ((bool)(resources.GetObject("NoChangeRadio.Visible")));
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.heartrateLabel);
            this.panel1.Controls.Add(this.labelRhythm);
            this.panel1.Controls.Add(this.labelQRS);
            this.panel1.Controls.Add(this.HeartRateChoice);
            this.panel1.Controls.Add(this.RhythmChoice);
            this.panel1.Controls.Add(this.QRSChoice);
            this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
            this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
            this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
            this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
            this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
            this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
            this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
            this.panel1.Text = resources.GetString("panel1.Text");
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
            // 
            // heartrateLabel
            // 
            this.heartrateLabel.AccessibleDescription = resources.GetString("heartrateLabel.AccessibleDescription");
            this.heartrateLabel.AccessibleName = resources.GetString("heartrateLabel.AccessibleName");
            this.heartrateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("heartrateLabel.Anchor")));
            this.heartrateLabel.AutoSize = ((bool)(resources.GetObject("heartrateLabel.AutoSize")));
            this.heartrateLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("heartrateLabel.Dock")));
            this.heartrateLabel.Enabled = ((bool)(resources.GetObject("heartrateLabel.Enabled")));
            this.heartrateLabel.Font = ((System.Drawing.Font)(resources.GetObject("heartrateLabel.Font")));
            this.heartrateLabel.Image = ((System.Drawing.Image)(resources.GetObject("heartrateLabel.Image")));
            this.heartrateLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("heartrateLabel.ImageAlign")));
            this.heartrateLabel.ImageIndex = ((int)(resources.GetObject("heartrateLabel.ImageIndex")));
            this.heartrateLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("heartrateLabel.ImeMode")));
            this.heartrateLabel.Location = ((System.Drawing.Point)(resources.GetObject("heartrateLabel.Location")));
            this.heartrateLabel.Name = "heartrateLabel";
            this.heartrateLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("heartrateLabel.RightToLeft")));
            this.heartrateLabel.Size = ((System.Drawing.Size)(resources.GetObject("heartrateLabel.Size")));
            this.heartrateLabel.TabIndex = ((int)(resources.GetObject("heartrateLabel.TabIndex")));
            this.heartrateLabel.Text = resources.GetString("heartrateLabel.Text");
            this.heartrateLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("heartrateLabel.TextAlign")));
            this.heartrateLabel.Visible = ((bool)(resources.GetObject("heartrateLabel.Visible")));
            // 
            // labelRhythm
            // 
            this.labelRhythm.AccessibleDescription = resources.GetString("labelRhythm.AccessibleDescription");
            this.labelRhythm.AccessibleName = resources.GetString("labelRhythm.AccessibleName");
            this.labelRhythm.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelRhythm.Anchor")));
            this.labelRhythm.AutoSize = ((bool)(resources.GetObject("labelRhythm.AutoSize")));
            this.labelRhythm.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelRhythm.Dock")));
            this.labelRhythm.Enabled = ((bool)(resources.GetObject("labelRhythm.Enabled")));
            this.labelRhythm.Font = ((System.Drawing.Font)(resources.GetObject("labelRhythm.Font")));
            this.labelRhythm.Image = ((System.Drawing.Image)(resources.GetObject("labelRhythm.Image")));
            this.labelRhythm.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRhythm.ImageAlign")));
            this.labelRhythm.ImageIndex = ((int)(resources.GetObject("labelRhythm.ImageIndex")));
            this.labelRhythm.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelRhythm.ImeMode")));
            this.labelRhythm.Location = ((System.Drawing.Point)(resources.GetObject("labelRhythm.Location")));
            this.labelRhythm.Name = "labelRhythm";
            this.labelRhythm.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelRhythm.RightToLeft")));
            this.labelRhythm.Size = ((System.Drawing.Size)(resources.GetObject("labelRhythm.Size")));
            this.labelRhythm.TabIndex = ((int)(resources.GetObject("labelRhythm.TabIndex")));
            this.labelRhythm.Text = resources.GetString("labelRhythm.Text");
            this.labelRhythm.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRhythm.TextAlign")));
            this.labelRhythm.Visible = ((bool)(resources.GetObject("labelRhythm.Visible")));
            // 
            // labelQRS
            // 
            this.labelQRS.AccessibleDescription = resources.GetString("labelQRS.AccessibleDescription");
            this.labelQRS.AccessibleName = resources.GetString("labelQRS.AccessibleName");
            this.labelQRS.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelQRS.Anchor")));
            this.labelQRS.AutoSize = ((bool)(resources.GetObject("labelQRS.AutoSize")));
            this.labelQRS.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelQRS.Dock")));
            this.labelQRS.Enabled = ((bool)(resources.GetObject("labelQRS.Enabled")));
            this.labelQRS.Font = ((System.Drawing.Font)(resources.GetObject("labelQRS.Font")));
            this.labelQRS.Image = ((System.Drawing.Image)(resources.GetObject("labelQRS.Image")));
            this.labelQRS.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelQRS.ImageAlign")));
            this.labelQRS.ImageIndex = ((int)(resources.GetObject("labelQRS.ImageIndex")));
            this.labelQRS.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelQRS.ImeMode")));
            this.labelQRS.Location = ((System.Drawing.Point)(resources.GetObject("labelQRS.Location")));
            this.labelQRS.Name = "labelQRS";
            this.labelQRS.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelQRS.RightToLeft")));
            this.labelQRS.Size = ((System.Drawing.Size)(resources.GetObject("labelQRS.Size")));
            this.labelQRS.TabIndex = ((int)(resources.GetObject("labelQRS.TabIndex")));
            this.labelQRS.Text = resources.GetString("labelQRS.Text");
            this.labelQRS.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelQRS.TextAlign")));
            this.labelQRS.Visible = ((bool)(resources.GetObject("labelQRS.Visible")));
            // 
            // HeartRateChoice
            // 
            this.HeartRateChoice.AccessibleDescription = resources.GetString("HeartRateChoice.AccessibleDescription");
            this.HeartRateChoice.AccessibleName = resources.GetString("HeartRateChoice.AccessibleName");
            this.HeartRateChoice.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("HeartRateChoice.Anchor")));
            this.HeartRateChoice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("HeartRateChoice.BackgroundImage")));
            this.HeartRateChoice.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("HeartRateChoice.Dock")));
            this.HeartRateChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HeartRateChoice.Enabled = ((bool)(resources.GetObject("HeartRateChoice.Enabled")));
            this.HeartRateChoice.Font = ((System.Drawing.Font)(resources.GetObject("HeartRateChoice.Font")));
            this.HeartRateChoice.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("HeartRateChoice.ImeMode")));
            this.HeartRateChoice.IntegralHeight = ((bool)(resources.GetObject("HeartRateChoice.IntegralHeight")));
            this.HeartRateChoice.ItemHeight = ((int)(resources.GetObject("HeartRateChoice.ItemHeight")));
            this.HeartRateChoice.Location = ((System.Drawing.Point)(resources.GetObject("HeartRateChoice.Location")));
            this.HeartRateChoice.MaxDropDownItems = ((int)(resources.GetObject("HeartRateChoice.MaxDropDownItems")));
            this.HeartRateChoice.MaxLength = ((int)(resources.GetObject("HeartRateChoice.MaxLength")));
            this.HeartRateChoice.Name = "HeartRateChoice";
            this.HeartRateChoice.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("HeartRateChoice.RightToLeft")));
            this.HeartRateChoice.Size = ((System.Drawing.Size)(resources.GetObject("HeartRateChoice.Size")));
            this.HeartRateChoice.TabIndex = ((int)(resources.GetObject("HeartRateChoice.TabIndex")));
            this.HeartRateChoice.Text = resources.GetString("HeartRateChoice.Text");
            this.HeartRateChoice.Visible = ((bool)(resources.GetObject("HeartRateChoice.Visible")));
            // 
            // RhythmChoice
            // 
            this.RhythmChoice.AccessibleDescription = resources.GetString("RhythmChoice.AccessibleDescription");
            this.RhythmChoice.AccessibleName = resources.GetString("RhythmChoice.AccessibleName");
            this.RhythmChoice.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RhythmChoice.Anchor")));
            this.RhythmChoice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RhythmChoice.BackgroundImage")));
            this.RhythmChoice.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RhythmChoice.Dock")));
            this.RhythmChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RhythmChoice.Enabled = ((bool)(resources.GetObject("RhythmChoice.Enabled")));
            this.RhythmChoice.Font = ((System.Drawing.Font)(resources.GetObject("RhythmChoice.Font")));
            this.RhythmChoice.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RhythmChoice.ImeMode")));
            this.RhythmChoice.IntegralHeight = ((bool)(resources.GetObject("RhythmChoice.IntegralHeight")));
            this.RhythmChoice.ItemHeight = ((int)(resources.GetObject("RhythmChoice.ItemHeight")));
            this.RhythmChoice.Location = ((System.Drawing.Point)(resources.GetObject("RhythmChoice.Location")));
            this.RhythmChoice.MaxDropDownItems = ((int)(resources.GetObject("RhythmChoice.MaxDropDownItems")));
            this.RhythmChoice.MaxLength = ((int)(resources.GetObject("RhythmChoice.MaxLength")));
            this.RhythmChoice.Name = "RhythmChoice";
            this.RhythmChoice.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RhythmChoice.RightToLeft")));
            this.RhythmChoice.Size = ((System.Drawing.Size)(resources.GetObject("RhythmChoice.Size")));
            this.RhythmChoice.TabIndex = ((int)(resources.GetObject("RhythmChoice.TabIndex")));
            this.RhythmChoice.Text = resources.GetString("RhythmChoice.Text");
            this.RhythmChoice.Visible = ((bool)(resources.GetObject("RhythmChoice.Visible")));
            // 
            // QRSChoice
            // 
            this.QRSChoice.AccessibleDescription = resources.GetString("QRSChoice.AccessibleDescription");
            this.QRSChoice.AccessibleName = resources.GetString("QRSChoice.AccessibleName");
            this.QRSChoice.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("QRSChoice.Anchor")));
            this.QRSChoice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("QRSChoice.BackgroundImage")));
            this.QRSChoice.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("QRSChoice.Dock")));
            this.QRSChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.QRSChoice.Enabled = ((bool)(resources.GetObject("QRSChoice.Enabled")));
            this.QRSChoice.Font = ((System.Drawing.Font)(resources.GetObject("QRSChoice.Font")));
            this.QRSChoice.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("QRSChoice.ImeMode")));
            this.QRSChoice.IntegralHeight = ((bool)(resources.GetObject("QRSChoice.IntegralHeight")));
            this.QRSChoice.ItemHeight = ((int)(resources.GetObject("QRSChoice.ItemHeight")));
            this.QRSChoice.Location = ((System.Drawing.Point)(resources.GetObject("QRSChoice.Location")));
            this.QRSChoice.MaxDropDownItems = ((int)(resources.GetObject("QRSChoice.MaxDropDownItems")));
            this.QRSChoice.MaxLength = ((int)(resources.GetObject("QRSChoice.MaxLength")));
            this.QRSChoice.Name = "QRSChoice";
            this.QRSChoice.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("QRSChoice.RightToLeft")));
            this.QRSChoice.Size = ((System.Drawing.Size)(resources.GetObject("QRSChoice.Size")));
            this.QRSChoice.TabIndex = ((int)(resources.GetObject("QRSChoice.TabIndex")));
            this.QRSChoice.Text = resources.GetString("QRSChoice.Text");
            this.QRSChoice.Visible = ((bool)(resources.GetObject("QRSChoice.Visible")));
            // 
            // SetECG
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "SetECG";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.contentPanel.ResumeLayout(false);
            this.groupBoxPEAEMD.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Tells whether this element is an event element.
		/// </summary>
		/// <returns>
        /// False as there are two properties for the ECG element, rhythm and PEA/EMD yes or no.
		/// </returns>
		public override bool isEventType()
		{
			
			return false;
		}
		
		/// <summary>
		/// Sets the attributes based on the given string.
		/// </summary>
		/// <param name="attributes">String with String-ified attributes. Null is allowed, assumption is that the QRSChoice has been updated and so does any other attributes for the time being.</param>
		public override void  UnPackAttributes(System.String attributes)
		{		

			
			// Rebuilding the rhythm list selects index 0 and fires the rhythm handler, so rates
			// and QRS letters are reset for the first rhythm before any saved value is applied.
			addRhythms();
            // A null string becomes empty, the tokenizer yields nothing, and only the reset done
            // by addRhythms remains.
            if (attributes == null) attributes = String.Empty;
			try
			{
				// Expected layout is "flag;rhythm;qrs;rate;", for example "P;<rhythm name>;B;80;",
				// as written by getAttributes.
				SupportClass.Tokenizer localTokenizer = new SupportClass.Tokenizer(attributes, ";");
				
                if (localTokenizer.HasMoreTokens())
                {

                    String token = localTokenizer.NextToken();
                    
                    // Case-sensitive: "P" checks EMD, "p" checks no EMD, and anything else,
                    // including "-", checks no change.
                    if (token.Equals("P"))
                        EMDRadio.Checked = true;
                    else if (token.Equals("p"))
                        NoEMDRadio.Checked = true;
                    else
                        NoChangeRadio.Checked = true;

                    if (localTokenizer.HasMoreTokens())
                    {
                        String basicRhythm = localTokenizer.NextToken();

                        // The token is the unlocalized name from Rhythms.TextRhythm. Unknown names
                        // give an id below 1 and fall back to id 1, the first list entry.
                        int basicId = Rhythms.getBasicNameIDFromBasicName(basicRhythm);
                        if (basicId < 1) basicId = 1;
                        // Changing the index fires the handler, which resets both rates and QRS
                        // letters. The direct setRatesForRhythm call also covers the case where
                        // the index is already basicId-1 and no event fires.
                        RhythmChoice.SelectedIndex = basicId-1;
                        setRatesForRhythm(basicId);
                    }

                    if (localTokenizer.HasMoreTokens()) //QRS
                    {
                        token = localTokenizer.NextToken();
                        if (!token.Equals(String.Empty))
                        {
                            // The letter is applied only if the list just rebuilt for this rhythm
                            // contains it; otherwise the letter chosen by setQRSForRhythm stays.
                            if (QRSChoice.Items.Contains(token) == true)
                            {
                                QRSChoice.SelectedIndex = QRSChoice.Items.IndexOf(token);
                            }
                        }
                    }

                    if (localTokenizer.HasMoreTokens()) //Rate
                    {
                        token = localTokenizer.NextToken();
                        // A single space is the placeholder getAttributes writes when no rate was
                        // selected, so it maps to the first rate.
                        if (token.Equals(" ")) HeartRateChoice.SelectedIndex = 0;
                        else
                        {
                            if (!token.Equals(String.Empty))
                            {
                                if (HeartRateChoice.Items.Contains(token) == true)
                                {
                                    HeartRateChoice.SelectedIndex = HeartRateChoice.Items.IndexOf(token);
                                }
                            }
                        }
                    }
              }

			}
			catch (System.Exception ex)
			{
				// A failure part way through leaves the earlier fields restored and the rest at
				// their reset values; it is only logged.
				if (Log.IsErrorEnabled)
				{
					Log.Error("UnPackAttributes()", ex);
				}
			}
		}
		
		
		/// <summary>
		/// Packages all the set properties into one string and saves that string into theCancelAttributes
		/// in case the user cancells the operation
		/// <summary>
		public override void  setAttributes()
		{
			// The snapshot is what onCancel restores, so this must run before the user starts
			// editing.
			theCancelAttributes = this.getAttributes();
		}
		
		/// <summary>
		/// Packages all the set properties into one string
		/// <summary>
		/// <returns>
		/// An String with all the package properties.
		/// </returns>
		public override System.String getAttributes()
		{			
			System.String attributes = String.Empty;

            if (NoEMDRadio.Checked)
            {
                attributes += "p;";
            }
            else if (EMDRadio.Checked)
            {
                attributes += "P;";
            }
            else
            {
                attributes += "-;";
            }

			
			if (RhythmChoice.SelectedItem != null)
			{
                // Stores the language-independent name rather than the localized text shown in the
                // list. Index 0 writes TextRhythm[1], which getBasicNameIDFromBasicName maps back
                // to id 1.
                String t = Rhythms.TextRhythm[RhythmChoice.SelectedIndex + 1];
                attributes += t + ";";
			}
			else
			{
				// The placeholder keeps every field in its position, so UnPackAttributes still
				// reads the QRS and rate from the third and fourth tokens.
				attributes += " ;";
			}
			
			
			if (QRSChoice.SelectedItem != null)
			{
				attributes += QRSChoice.SelectedItem.ToString () + ";";
			}
			else
			{
				attributes += " ;";
			}
			
			if (HeartRateChoice.SelectedItem != null)
			{
				attributes += HeartRateChoice.SelectedItem.ToString () + ";";
			}
			else
			{
				attributes += " ;";
			}

			return attributes;
		}
		
		/// <summary>
		///  Returns a string with internal STI-code.
		/// <summary>
		/// <returns>
		/// An string with the internal code.
		/// </returns>
		public override System.String getAssociatedCode()
		{
			// Example: EMD checked, rhythm index 2, rate "80" and QRS "C" give
			// "PEA,1+RECG,3,80+Q,2".
			System.String associatedCode = String.Empty;
			
			try
			{
				if (NoChangeRadio.Checked == false)
				{
					associatedCode = associatedCode + "PEA," + ((EMDRadio.Checked == true)?("1"):("0"))+"+";
				}
				
                // With no selection SelectedIndex is -1, so the id written is 0.
                int basicRhythm = RhythmChoice.SelectedIndex+1;
				
				int rate = 0;
				try
				{
					// With no rate selected or a non-numeric item, the exception is logged and the
					// rate stays 0.
					rate = System.Int32.Parse(HeartRateChoice.SelectedItem.ToString());
				}
				catch (System.Exception ex)
				{
					if (Log.IsErrorEnabled)
						Log.Error("getAssociatedCode()", ex);
				}
				
				associatedCode = associatedCode + "RECG,"+basicRhythm+","+rate;
				
				// If no QRS item is selected this throws, and the outer catch returns the PEA and
				// RECG parts already built, without a Q part.
				System.String QRSTypeStr = QRSChoice.SelectedItem.ToString();
				if (!QRSTypeStr.Equals("-"))
				{
					// Converts the letter to a zero-based number: "A" gives 0 and "G" gives 6.
					int QRStype = (int) (QRSTypeStr[0]) - (int)'A';
					associatedCode = associatedCode + "+Q," + QRStype;
				}
			}
			catch (System.Exception ex)
			{			
				if (Log.IsErrorEnabled)
				{
					Log.Error("getAssociatedCode()", ex);
				}
			}
			
			return associatedCode;
		}
		
		/// <summary>
		///  Return an identification string, displayed next to icon in scenario view listbox.
		/// <summary>
		/// <returns>
		/// An string with the identification string.
		/// </returns>
		public override System.String getIdentification()
		{

			// Examples: "B:<rhythm> 80", or just "<rhythm> 80" when the QRS entry is "-", followed
			// by the translated PEA/EMD text if either EMD radio is checked. If no QRS item is
			// selected, the exception leaves the label empty.
			System.String identificationStr = String.Empty;
			try
			{
				identificationStr += QRSChoice.SelectedItem.ToString();
				if (identificationStr.Equals("-"))
				{
					identificationStr = RhythmChoice.SelectedItem.ToString();
				}
				else
				{
					if (RhythmChoice.SelectedItem != null)
						identificationStr = identificationStr + ":" + RhythmChoice.SelectedItem.ToString();
					else
						identificationStr += " :";
				}
				if (HeartRateChoice.SelectedItem != null)
					identificationStr = identificationStr + " " + HeartRateChoice.SelectedItem.ToString();
				if (EMDRadio.Checked)
					identificationStr = identificationStr + "   "+Params.resTranslate("EmdPeaFrameTextOn");
				if (NoEMDRadio.Checked)
					identificationStr = identificationStr + "   "+Params.resTranslate("EmdPeaFrameTextOff");
			}
			catch (System.Exception ex)
			{
				if (Log.IsErrorEnabled)
				{
					Log.Error("getIdentification()", ex);
				}
			}
			
			return identificationStr;
		}
		
		/// <summary>
		/// Standard Cancel button handler.
		/// Sets the attributes back, thus discarding changes.
		/// <summary>
		protected override void  onCancel()
		{
			// Restores the snapshot from setAttributes; a null snapshot is handled by
			// UnPackAttributes as an empty string.
			UnPackAttributes(theCancelAttributes);
		}
		
		/// <summary>
		/// Standard OK button handler. This method is called by base.OKButton_Click().
		/// <summary>
		public override void  onExit()
		{
			base.onExit();
		}
		
		/// <summary>
		/// Initialize the language translation of GUI
		/// </summary>
		private void  TranslateGUIstrings()
		{
			// These translated texts replace the ones InitializeComponent loaded from the
			// resources.
			labelRhythm.Text = Params.resTranslate("labelRhythmText");
			heartrateLabel.Text = Params.resTranslate("heartrateLabelText");
			groupBoxPEAEMD.Text = Params.resTranslate("EmdPeaRadioGroup");
			NoChangeRadio.Text = Params.resTranslate("NochangeTxt"); ;
			NoEMDRadio.Text = Params.resTranslate("EmdPeaRadioOff");
			EMDRadio.Text = Params.resTranslate("EmdPeaRadioOn");
			
			this.Text = Params.resTranslate("ecgActionToolText");
			OKButton.Text = Params.resTranslate("labelOkText");
			theCancelButton.Text = Params.resTranslate("labelCancelText");

			
		}
		
		#region Event mechanism
		/// Event mechanism
		
		/// <summary>
		/// Initializes events handlers.
		/// </summary>
		private void  InitializeEventHandling()
		{
            // Only the rhythm list cascades to other controls; QRS and rate changes need no
            // handler.
            RhythmChoice.SelectedIndexChanged += new EventHandler(this.RhythmChoice_SelectedIndexChanged);
		}
	
		/// <summary>
		/// Handles the selectedIndexChanged event for the RhythmChoice ComboBox.
		/// Updates the available heart rates and QRS types for the selected rhythm.
		/// </summary>
		private void  RhythmChoice_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
            // Both calls convert the zero-based list index to the one-based rhythm id.
            setRatesForRhythm(RhythmChoice.SelectedIndex + 1);
            setQRSForRhythm(RhythmChoice.SelectedIndex + 1);
		}
		/// <summary>
		/// Keeps the current letter if the new rhythm allows it. "-" is treated as "A", so leaving
		/// a rhythm without QRS choices starts at A. Ids 13 to 18 and 25 get only "-", id 23 gets
		/// only "G", and every other id gets A to G.
		/// </summary>
		void setQRSForRhythm(int basicNameId)
		{
			System.String originalQRSstring = String.Empty;
			
			if (QRSChoice.SelectedItem != null)
			{
				originalQRSstring = QRSChoice.SelectedItem.ToString();
			} 
			
			if (originalQRSstring.Equals("-")) originalQRSstring = "A";
			if (((basicNameId > 12) && (basicNameId < 19))||(basicNameId == 25))
			{
				//the rhythm has implicit QRS, choose none.
				setNoQRS();
			}
			else if (basicNameId == 23)
			{
				//the rhythm has must have G type QRS
				setGQRS();				
			}
			else
			{
				//Asystole, AFib, Aflutter, Sinus,ect.
				makeQRSTable(originalQRSstring);
			}
		}
		/// <summary>
		/// Selects the given letter if present, otherwise the first entry "A".
		/// </summary>
		internal virtual void  makeQRSTable(System.String selectedQRS)
		{
			try
			{
				QRSChoice.Items.Clear();
				QRSChoice.Items. Add("A");
				QRSChoice.Items. Add("B");
				QRSChoice.Items. Add("C");
				QRSChoice.Items. Add("D");
				QRSChoice.Items. Add("E");
				QRSChoice.Items. Add("F");
				QRSChoice.Items. Add("G");
				
				if (QRSChoice.Items.Contains(selectedQRS) == true)
				{
					QRSChoice.SelectedIndex = QRSChoice.Items.IndexOf(selectedQRS);
				}
				else
				{
					QRSChoice.SelectedIndex = 0;
				}
			}
			catch (System.Exception ex)
			{
				if (Log.IsErrorEnabled)
				{
					Log.Error("makeQRSTable", ex);
				}
			}
		}
		internal virtual void  setNoQRS()
		{
			try
			{
				QRSChoice.Items.Clear();
				QRSChoice.Items. Add("-");
				QRSChoice.SelectedIndex = 0;
			}
			catch (System.Exception ex)
			{
				if (Log.IsErrorEnabled)
				{
					Log.Error("setNoQRS()", ex);
				}
			}
		}
		internal virtual void  setGQRS()
		{
			try
			{
				QRSChoice.Items.Clear();
				QRSChoice.Items. Add("G");
				QRSChoice.SelectedIndex = 0;
			}
			catch (System.Exception ex)
			{
				if (Log.IsErrorEnabled)
				{
					Log.Error("setGQRS()", ex);
				}
			}
		}
		internal virtual void  addRhythms()
		{
			try
			{
                // The handler is detached while clearing so the empty list does not trigger a rate
                // and QRS rebuild. It is reattached before index 0 is set so that this selection
                // does fire it.
                RhythmChoice.SelectedIndexChanged -= new System.EventHandler(this.RhythmChoice_SelectedIndexChanged);
                RhythmChoice.Items.Clear();
                // Starts at 1 so that list index i holds table entry i+1, which the rest of the
                // class relies on.
                for (int i = 1; i < Rhythms.TextRhythmLocalized.Length; i++)
                {
                    RhythmChoice.Items.Add(Rhythms.TextRhythmLocalized[i]);
                }
                RhythmChoice.SelectedIndexChanged += new System.EventHandler(this.RhythmChoice_SelectedIndexChanged);
                RhythmChoice.SelectedIndex = 0;
			}
			catch (System.Exception ex)
			{
				if (Log.IsErrorEnabled)
				{
					Log.Error("addRhythms()", ex);
				}
			}
		}

        internal void selectDefaultRate(int basicNameId)
        {
            try
            {
                // Matches the default rate by its text form against the rate strings; if it is
                // absent, the first rate is chosen.
                System.String DefaultRateStr = System.Convert.ToString(Rhythms.getDefaultRate(basicNameId));
                if (HeartRateChoice.Items.Contains(DefaultRateStr) == true)
                {
                    HeartRateChoice.SelectedIndex = HeartRateChoice.Items.IndexOf(DefaultRateStr);
                }
                else
                {
                    HeartRateChoice.SelectedIndex = 0;
                }
            }
            catch (System.Exception ex)
            {
                if (Log.IsErrorEnabled)
                {
                    Log.Error("selectDefaultRate()", ex);
                }
                HeartRateChoice.SelectedIndex = 0;
            }
        }
        internal void setRatesForRhythm(int basicNameId)
        {
            try
            {

                // -1 marks that no rate was selected before the list is replaced.
                int oldRate = -1;
                if (HeartRateChoice.SelectedItem != null)
                {
                    // If the old item does not parse, the catch logs it and the old rate list
                    // stays, because Clear is never reached.
                    oldRate = System.Int32.Parse(HeartRateChoice.SelectedItem.ToString());
                }
                HeartRateChoice.Items.Clear();

                HeartRateChoice.Items.AddRange(Rhythms.getRates(basicNameId));

                // When Rhythms.correctRate returns the old rate unchanged, that rate stays
                // selected; any other result switches to the rhythm's default. For example, an old
                // rate of 80 that comes back as 80 stays selected.
                int correctedRate = Rhythms.correctRate(basicNameId, oldRate);

                if (correctedRate != oldRate)
                {
                    selectDefaultRate(basicNameId);
                }
                else
                {
                    HeartRateChoice.SelectedItem = System.Convert.ToString(oldRate);
                }


            }
            catch (System.Exception ex)
            {
                if (Log.IsErrorEnabled)
                {
                    Log.Error("setRatesForRhythm()", ex);
                }
            }
        }
		
		//Get the logger
		private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(SetECG)); 
		#endregion
	}
}

/*
 * A Windows Forms save dialog that shows a folder path, a file list, file-name and type pickers,
 * Save and Cancel buttons and a comment box. The constructor builds the controls, seeds a
 * one-entry filter list and fills the file list from a fixed folder. UpdateView lists a folder's
 * files through the filter at selectedFilterIndex, and UpdateFileTypes copies the filters into the
 * type picker.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
namespace OpenSaveLibrary
{
	public class CustomSaveDialog : System.Windows.Forms.Form
	{
		SaveFileDialog sfd = new SaveFileDialog();
		
		/// <summary>
		/// Starts at 0, which picks the first filter; it must stay below filters.Count or
		/// UpdateView's index throws.
		/// </summary>
		private int selectedFilterIndex;
		private System.Collections.ArrayList filters;
		
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox saveInTextBox;
		private System.Windows.Forms.Button upButton;
		private System.Windows.Forms.Label saveAsTypeLabel;
		private System.Windows.Forms.Label fileNameLabel;
		private System.Windows.Forms.ComboBox saveAsTypeComboBox;
		private System.Windows.Forms.ComboBox fileNameComboBox;
		private System.Windows.Forms.ListView filesListView;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.TextBox commentBox;
		private System.Windows.Forms.Label commentLabel;
		private System.Windows.Forms.Panel bottomPanel;
		
		// Required designer variable.
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panel1;

		public CustomSaveDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.filesListView.View = System.Windows.Forms.View.List;

			// Must come before UpdateView, which indexes into this list.
			filters = new ArrayList();
			filters.Add("*.*");

			UpdateView("c:\\gs\\fonts");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.saveInTextBox = new System.Windows.Forms.TextBox();
			this.upButton = new System.Windows.Forms.Button();
			this.saveAsTypeLabel = new System.Windows.Forms.Label();
			this.fileNameLabel = new System.Windows.Forms.Label();
			this.saveAsTypeComboBox = new System.Windows.Forms.ComboBox();
			this.fileNameComboBox = new System.Windows.Forms.ComboBox();
			this.filesListView = new System.Windows.Forms.ListView();
			this.saveButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.commentBox = new System.Windows.Forms.TextBox();
			this.commentLabel = new System.Windows.Forms.Label();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.bottomPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "save in:";
			// 
			// saveInTextBox
			// 
			this.saveInTextBox.Location = new System.Drawing.Point(84, 4);
			this.saveInTextBox.Name = "saveInTextBox";
			this.saveInTextBox.Size = new System.Drawing.Size(196, 20);
			this.saveInTextBox.TabIndex = 1;
			this.saveInTextBox.Text = "";
			// 
			// upButton
			// 
			this.upButton.Location = new System.Drawing.Point(288, 4);
			this.upButton.Name = "upButton";
			this.upButton.Size = new System.Drawing.Size(28, 20);
			this.upButton.TabIndex = 2;
			this.upButton.Text = "up";
			// 
			// saveAsTypeLabel
			// 
			this.saveAsTypeLabel.Location = new System.Drawing.Point(4, 32);
			this.saveAsTypeLabel.Name = "saveAsTypeLabel";
			this.saveAsTypeLabel.Size = new System.Drawing.Size(100, 16);
			this.saveAsTypeLabel.TabIndex = 3;
			this.saveAsTypeLabel.Text = "Save as type:";
			// 
			// fileNameLabel
			// 
			this.fileNameLabel.Location = new System.Drawing.Point(4, 8);
			this.fileNameLabel.Name = "fileNameLabel";
			this.fileNameLabel.Size = new System.Drawing.Size(100, 16);
			this.fileNameLabel.TabIndex = 4;
			this.fileNameLabel.Text = "File name:";
			// 
			// saveAsTypeComboBox
			// 
			this.saveAsTypeComboBox.Items.AddRange(new object[] {
																	"mongo",
																	"mgon1",
																	"12e23"});
			this.saveAsTypeComboBox.Location = new System.Drawing.Point(108, 28);
			this.saveAsTypeComboBox.Name = "saveAsTypeComboBox";
			this.saveAsTypeComboBox.Size = new System.Drawing.Size(176, 21);
			this.saveAsTypeComboBox.TabIndex = 5;
			// 
			// fileNameComboBox
			// 
			this.fileNameComboBox.Location = new System.Drawing.Point(108, 4);
			this.fileNameComboBox.Name = "fileNameComboBox";
			this.fileNameComboBox.Size = new System.Drawing.Size(176, 21);
			this.fileNameComboBox.TabIndex = 6;
			// 
			// filesListView
			// 
			this.filesListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.filesListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.filesListView.Location = new System.Drawing.Point(20, 48);
			this.filesListView.Name = "filesListView";
			this.filesListView.Size = new System.Drawing.Size(392, 192);
			this.filesListView.TabIndex = 7;
			// 
			// saveButton
			// 
			this.saveButton.Location = new System.Drawing.Point(316, 4);
			this.saveButton.Name = "saveButton";
			this.saveButton.TabIndex = 8;
			this.saveButton.Text = "Save";
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(316, 32);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 9;
			this.cancelButton.Text = "Cancel";
			// 
			// commentBox
			// 
			this.commentBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.commentBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.commentBox.Location = new System.Drawing.Point(428, 48);
			this.commentBox.Multiline = true;
			this.commentBox.Name = "commentBox";
			this.commentBox.Size = new System.Drawing.Size(240, 252);
			this.commentBox.TabIndex = 10;
			this.commentBox.Text = "";
			// 
			// commentLabel
			// 
			this.commentLabel.Location = new System.Drawing.Point(412, 8);
			this.commentLabel.Name = "commentLabel";
			this.commentLabel.Size = new System.Drawing.Size(116, 16);
			this.commentLabel.TabIndex = 11;
			this.commentLabel.Text = "comment:";
			// 
			// bottomPanel
			// 
			this.bottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bottomPanel.Controls.Add(this.cancelButton);
			this.bottomPanel.Controls.Add(this.saveButton);
			this.bottomPanel.Controls.Add(this.fileNameComboBox);
			this.bottomPanel.Controls.Add(this.saveAsTypeComboBox);
			this.bottomPanel.Controls.Add(this.fileNameLabel);
			this.bottomPanel.Controls.Add(this.saveAsTypeLabel);
			this.bottomPanel.Location = new System.Drawing.Point(20, 244);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(392, 56);
			this.bottomPanel.TabIndex = 12;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.commentLabel);
			this.panel1.Controls.Add(this.saveInTextBox);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.upButton);
			this.panel1.Location = new System.Drawing.Point(20, 12);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(576, 28);
			this.panel1.TabIndex = 13;
			// 
			// CustomSaveDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(672, 306);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.bottomPanel);
			this.Controls.Add(this.commentBox);
			this.Controls.Add(this.filesListView);
			this.Name = "CustomSaveDialog";
			this.Text = "Save Scenario...";
			this.bottomPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		private void InitializeEventHandlers()
		{
		}

		#region Properties
		#endregion
		
		private void UpdateView(string _dir)
		{
			// A folder that does not exist lists nothing. Each filter entry must be a string, or
			// this cast fails.
			if (!Directory.Exists(_dir)) return;
			string [] fileArray = Directory.GetFiles(_dir, (string)filters[selectedFilterIndex]);
			foreach (string file in fileArray)
			{
				// Items are appended, so a second call adds to the entries already shown; each
				// item holds the full path GetFiles returns.
				this.filesListView.Items.Add(new ListViewItem(file));
			}
		}

		private void UpdateFileTypes()
		{
			foreach (string filter in filters)
			{
				// Appends after the three designer items, so calling this twice duplicates every
				// filter.
				this.saveAsTypeComboBox.Items.Add(filter);
			}
		}
	}
}

using System.Collections;
namespace MySpinBoxControl {
	public partial class MySpinBoxControl {
		private System.Windows.Forms.DomainUpDown domainUpDown1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label textLabel;
		private System.Windows.Forms.Label unitLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		// First values are set in the constructor, before InitializeComponent.
		private ArrayList intItems;
		private decimal min;
		private decimal max;
		private decimal step;
		private decimal defaultValue;
		private int decimalPlaces;
		private char delimiter;
		private string noChangeText;
		private string checkText;
		private bool change;
	}
}

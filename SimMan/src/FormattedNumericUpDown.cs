using System.Windows.Forms;

namespace SimMan
{
	/// <summary>
	/// FormattedNumericUpDown displays digits padded with leading zeros.
	/// </summary>
	public class FormattedNumericUpDown : NumericUpDown
	{
		public FormattedNumericUpDown() : base() { Maximum = 59; Minimum = 0; TextAlign = HorizontalAlignment.Right; }

		protected override void UpdateEditText()
		{
			// Two-digit padding only when the range reaches 10, e.g. 5 shows as "05" with the
			// default maximum 59.
			if (Maximum >= 10)
			{
				Text = string.Format("{0:00}", Value);
			}
			else
			{
				Text = string.Format("{0:0}", Value);
			}
		}
	}//class FormattedNumericUpDown
}//namespace SimMan

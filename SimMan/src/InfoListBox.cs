using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SimMan
{
	/// <summary>
	/// Erstellt einen Infobereich, einschließlich den Ereignis-Methoden. 
	/// Dies ist der Log-Bereich bzw. der Control-Bereich um weitere Informationen 
	/// im Szenario-Editor zu erhalten.
	/// </summary>
	public class InfoListBox :  System.Windows.Forms.ListBox
	{
		public InfoListBox()
		{
			// Fixed item height is required so the OnDrawItem override runs and DrawToPrint can
			// place rows at Font.Height spacing.
			DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		}
		public void AddInfoItem(InfoItem ii)
		{
			Items.Add(ii);
		}

		public void Clear()
		{
			Items.Clear();
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// An empty list is drawn with Index -1, and indexing Items with it would throw.
			if(e.Index == -1)
				return;

			//draw background
			e.Graphics.FillRectangle(Brushes.DarkGray, e.Bounds);
			//write item string to display
			e.Graphics.DrawString(Items[e.Index].ToString(), this.Font, Brushes.WhiteSmoke, new Point(0,e.Bounds.Y));

			base.OnDrawItem (e);
		}

		/// <summary>
		/// Draws every item, one Font.Height apart from _bounds.Y, and does not stop at the bottom
		/// of _bounds. Each string is clipped to its own one-line rectangle.
		/// </summary>
		public void DrawToPrint(Graphics _gfx, Rectangle _bounds)
		{
			//draw background
			_gfx.FillRectangle(Brushes.DarkGray, _bounds);

			//write item string to display
			for(int i=0; i<Items.Count; i++)
			{
				_gfx.DrawString(Items[i].ToString(), this.Font, Brushes.White, 
					new RectangleF(Convert.ToSingle(_bounds.X), 
					Convert.ToSingle(_bounds.Y+this.Font.Height*i), 
					Convert.ToSingle(_bounds.Width), 
					Convert.ToSingle(this.Font.Height)));
			}
		}

		public void RefreshView()
		{
			// The foreach casts each item to InfoItem, so anything else added through Items throws
			// here.
			foreach(InfoItem ii in Items)
				ii.RefreshView();
		}
	}

	/** PatientInfoItem **/
	/// <summary>
	/// Erstellt einen PatientInfoBereich.
	/// </summary>
	public class PatientInfoItem : InfoItem
	{
		public PatientInfoItem(ScenEdit _ref, String _desc) : base(_ref, _desc)
		{
		}
		
		public override void Action()
		{
        }

        /// <summary>
        /// Rebuilds the label from the current localization, so any description passed to the
        /// constructor is replaced on refresh.
        /// </summary>
        public override void RefreshView()
        {
            Description = Params.resTranslate("Patient") + ": ";
        }
	}

}

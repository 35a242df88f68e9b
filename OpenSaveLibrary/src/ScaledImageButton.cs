/*
 * A button that paints its up or down image, stretched over the whole client area, in place of the
 * normal button look. A mouse press selects the down image and a release selects the up image.
 * OnPaint never calls the base, so no default background, border or text is drawn. The inherited
 * Image property is hidden from the designer.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace OpenSaveLibrary
{
	public class ScaledImageButton : Button
	{
		private enum States
		{
			DOWN = 0,
			UP = 1,
		}

		private Image upImage;
		private Image downImage;

		private States state = States.UP;

		[Description("Image painted when button not pressed")]
		public Image UpImage
		{
			get
			{ return this.upImage; }
			set
			{ this.upImage = value; }
		}

		[Description("Image painted when button pressed")]
		public Image DownImage
		{
			get
			{ return this.downImage; }
			set
			{ this.downImage = value; }
		}

		/// <summary>
		/// The property is hidden from the property grid and is not serialized, so the designer
		/// never sets it.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Image Image
		{
			get
			{ return base.Image; }
			set
			{ base.Image = value; }
		}
        
		public ScaledImageButton() : base()
		{
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			state = States.DOWN;
			base.OnMouseDown (e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			state = States.UP;
			base.OnMouseUp (e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			switch (state)
			{
				case States.DOWN:
				// While the button is pressed and no down image is set, the up image is shown
				// instead.
				if (downImage != null)
					e.Graphics.DrawImage(downImage, ClientRectangle);
				else if (upImage != null)
					e.Graphics.DrawImage(upImage, ClientRectangle);
				break;

				case States.UP:
				// With no up image set, the button draws nothing at all.
				if (upImage != null)
					e.Graphics.DrawImage(upImage, ClientRectangle);
				break;
			}
		}
	}
}

/*
 * An icon-sized panel whose picture cycles through images on each click. While the pointer hovers
 * over the picture, it shows a borderless popup window. The popup lists each item's icon and
 * caption in one row. Callers fill SelectFormItems and SelectFormImages through their getters. The
 * popup is rebuilt from those lists on every hover, so changes appear at the next hover. The
 * clicked picture takes its image by state number from the same image list that the popup items
 * index into.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace OpenSaveLibrary
{
 /// <summary>
 /// Summary description for MultiStateCheckBox.
 /// </summary>
 public class MultiStateCheckBox : System.Windows.Forms.Panel
 {
   /// <summary>
   /// The size is fixed at the small icon size. It sizes the panel, the picture, the image list and
   /// every popup entry.
   /// </summary>
   private int ICON_SIZE = SMALL_ICON_SIZE;
   private const int SMALL_ICON_SIZE = 16;
   private const int LARGE_ICON_SIZE = 32;
   private const int DEFAULT_SEL_FORM_WIDTH = 200;
   private const int DEFAULT_SEL_FORM_HEIGHT = 24;
   private const int DEFAULT_SEL_FORM_BORDER= 4;

   private Form selectForm;
   private PictureBox thePicture;
   private Label theLabel;
   /// <summary>
   /// The state starts at -1 so that the first click lands on image 0.
   /// </summary>
   private int state = -1;
   private ImageList selectFormImages;
   private ArrayList selectFormItems;
   private int selectFormBorder = DEFAULT_SEL_FORM_BORDER;
   
   public ImageList SelectFormImages
     {
       get
	 {
	   return selectFormImages;
	 }
     }

   public ArrayList SelectFormItems
   {
     get
       {
	 return selectFormItems;
       }
   }

   public int SelectFormWidth
     {
       get
	 {
	   return selectForm.Size.Width;
	 }
       set
	 {
	   // Only the width changes here. The height and the label widths are recomputed from this
	   // width at the next rebuild.
	   selectForm.Size = new Size(value, selectForm.Height);
	 }
     }

   public int SelectFormBorder
     {
       get
	 {
	   return selectFormBorder;
	 }
       set
	 {
	   selectFormBorder = value;
	 }
     }
 
   public MultiStateCheckBox()
   {
     Size = new Size(ICON_SIZE, ICON_SIZE);
     selectFormItems = new ArrayList();
     
     selectFormImages = new ImageList();
     selectFormImages.ImageSize = new Size(ICON_SIZE, ICON_SIZE);

     thePicture = new PictureBox();
     thePicture.Size = new Size(ICON_SIZE, ICON_SIZE);
     thePicture.Location = new Point(0,0);
     thePicture.Visible = true;
     thePicture.Click += new EventHandler(OnClickPicture);
     thePicture.MouseHover += new EventHandler(OnMouseHoverPicture);
     thePicture.MouseLeave += new EventHandler(OnMouseLeavePicture);
     this.Controls.Add(thePicture);

     selectForm = new Form();
     selectForm.Size = new Size(DEFAULT_SEL_FORM_WIDTH, DEFAULT_SEL_FORM_HEIGHT);
     selectForm.FormBorderStyle = FormBorderStyle.None;
     // Manual, or the first Show ignores the Location given on hover.
     selectForm.StartPosition = FormStartPosition.Manual;
     selectForm.Visible = false;
     selectForm.BackColor = Color.FromKnownColor(KnownColor.FloralWhite);
     // The item list is still empty at this point, so this call returns at once; the real layout
     // happens on hover.
     calculateSelectForm();
   }

   private void calculateSelectForm()
   {
     if (SelectFormItems.Count == 0)
       return;

     // The loop runs from the end so that indices stay valid if disposing a child removes it from
     // the collection. Clear then drops anything left.
     for (int i = selectForm.Controls.Count - 1; i >= 0; i--)
       selectForm.Controls[i].Dispose();
     selectForm.Controls.Clear();

     // The popup holds one row of icons with a border above and below: 2*4 + 16 = 24 with the
     // defaults.
     selectForm.Height = 2*SelectFormBorder + ICON_SIZE;
     // For example, with a popup width of 200, two items, 16 px icons and a border of 4: (200 - 32
     // - 12) / 2 = 78 px per label.
     int labelWidth = selectForm.Width - ICON_SIZE*SelectFormItems.Count - (SelectFormItems.Count+1)*selectFormBorder;
     labelWidth /= SelectFormItems.Count;
     int posx = SelectFormBorder;

     foreach (SelectFormItem s in SelectFormItems)
       {
	 PictureBox pb = new PictureBox();
	 pb.Size = new Size(ICON_SIZE, ICON_SIZE);
	 // ImageIndex must be a valid index into SelectFormImages, or the image lookup throws.
	 pb.Image = selectFormImages.Images[s.ImageIndex];
	 pb.Location = new Point(posx, SelectFormBorder);
	 posx+= ICON_SIZE;
	 posx += SelectFormBorder;
	 selectForm.Controls.Add(pb);

	 Label l = new Label();
	 l.Text = s.Text;
	 l.TextAlign = ContentAlignment.MiddleLeft;
	 l.Location = new Point(posx, SelectFormBorder);
	 l.Size = new Size(labelWidth, ICON_SIZE);
	 l.BackColor = Color.FromKnownColor(KnownColor.FloralWhite);
	 posx += labelWidth;
	 posx += SelectFormBorder;
	 selectForm.Controls.Add(l);
       }

   }
     
   /// <summary>
   /// Each click moves to the next state and wraps around. The image index equals the state number,
   /// not the item's ImageIndex. With no items, a click does nothing.
   /// </summary>
   protected void OnClickPicture(Object sender, EventArgs e)
   {
     if (SelectFormItems.Count == 0)
       return;
     state = (state + 1)%SelectFormItems.Count;
     // The image list must hold at least as many images as there are items, or this lookup fails.
     thePicture.Image = selectFormImages.Images[state];
     this.Invalidate(true);
   }

   protected void OnMouseHoverPicture(Object sender, EventArgs e)
   {
     // The popup is placed on screen just below this control, so it leaves the picture uncovered
     // and leaving the picture hides it.
     selectForm.Location = PointToScreen(new Point(0, Height));
     calculateSelectForm();
     selectForm.Show();

     // This raises the panel's own MouseHover event, so the panel's subscribers also see hovers
     // over the picture.
     base.OnMouseHover (e);
   }

   protected void OnMouseLeavePicture(Object sender, EventArgs e)
   {
     selectForm.Hide();

     // This likewise raises the panel's MouseLeave event when the pointer leaves the picture.
     base.OnMouseLeave (e);
   }

   #region overrides
   protected override void OnMouseLeave(EventArgs e)
   {
     base.OnMouseLeave (e);
   }

   #endregion
 }
}

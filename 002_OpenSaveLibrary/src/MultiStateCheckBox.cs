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
   private int ICON_SIZE = 16;
   private const int SMALL_ICON_SIZE = 16;
   private const int LARGE_ICON_SIZE = 32;
   private const int DEFAULT_SEL_FORM_WIDTH = 200;
   private const int DEFAULT_SEL_FORM_HEIGHT = 24;
   private const int DEFAULT_SEL_FORM_BORDER= 4;

   private Form selectForm;
   private PictureBox thePicture;
   private Label theLabel;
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
 
   /// <summary>
   /// With no items, the popup layout is skipped until items are added.
   /// </summary>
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
     this.Controls.Add(thePicture);

     selectForm = new Form();
     selectForm.Size = new Size(DEFAULT_SEL_FORM_WIDTH, DEFAULT_SEL_FORM_HEIGHT);
     selectForm.FormBorderStyle = FormBorderStyle.None;
     selectForm.Visible = false;
     selectForm.BackColor = Color.FromKnownColor(KnownColor.FloralWhite);
     calculateSelectForm();
   }

   /// <summary>
   /// Lays out icon and label pairs in one row. Each label gets an equal share of what remains
   /// after icons and borders. For example, width 200 with 2 items and border 4 gives (200 - 32 -
   /// 12) / 2 = 78.
   /// </summary>
   private void calculateSelectForm()
   {
     if (SelectFormItems.Count == 0)
       return;

     selectForm.Controls.Clear();

     selectForm.Height = 2*SelectFormBorder + ICON_SIZE;
     int labelWidth = selectForm.Width - ICON_SIZE*SelectFormItems.Count - (SelectFormItems.Count+1)*selectFormBorder;
     labelWidth /= SelectFormItems.Count;
     // The start offset includes this control's Left position inside its parent.
     int posx = Left + SelectFormBorder;

     foreach (SelectFormItem s in SelectFormItems)
       {
	 PictureBox pb = new PictureBox();
	 pb.Size = new Size(ICON_SIZE, ICON_SIZE);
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
   /// not the item's ImageIndex. With no items, the modulo divides by zero.
   /// </summary>
   protected void OnClickPicture(Object sender, EventArgs e)
   {
     state = (state + 1)%SelectFormItems.Count;
     thePicture.Image = selectFormImages.Images[state];
     this.Invalidate(true);
   }

   protected void OnMouseHoverPicture(Object sender, EventArgs e)
   {
     // The popup is placed at the control's parent-relative location, which is used here as a
     // screen position.
     selectForm.Location = Location;
     calculateSelectForm();
     selectForm.Show();

     base.OnMouseHover (e);
   }

   #region overrides
   protected override void OnMouseLeave(EventArgs e)
   {
     base.OnMouseLeave (e);
   }

   #endregion
 }
}

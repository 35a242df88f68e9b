/*
 * Pairs an image list index with caption text for one MultiStateCheckBox popup entry.
 */
namespace OpenSaveLibrary
{
  public class SelectFormItem
  {
    public int ImageIndex;
    public string Text;

    public SelectFormItem(int imageIndex, string text)
    {
      ImageIndex = imageIndex;
      Text = text;
    }
  }
}

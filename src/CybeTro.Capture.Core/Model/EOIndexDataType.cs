/*
 * Two-letter string codes for index data types; as const strings they are compiled into each
 * caller's code.
 */
namespace CybeTro.Capture.Core.Model
{
      [System.Serializable]
  public static class EOIndexDataType
  {
    public const string Text = "TX";
    public const string Numeric = "NU";
    public const string DateTime = "DT";
    public const string Boolean = "BO";
    public const string Memo = "MM";
    public const string ListBox = "LB";
    public const string LinkedListBox = "LL";
    public const string Link = "LK";
  }
}

using System;
using System.Collections;
using System.Text;

namespace CybeTro.Capture.Core.Globalization
{
  /// <summary>
  /// Contains helper methods for working with collections.
  /// </summary>
  internal static class CollectionTool
  {
    /// <summary>
    /// Returns a <see cref="string"/> representation of a specified <see cref="IEnumerable"/> collection.
    /// </summary>
    /// <param name="enumerable"></param>
    /// <returns>Returns <see cref="string"/> value representing a specified <see cref="IEnumerable"/> collection.</returns>    
    public static string ToString(IEnumerable enumerable)
    {
      // The default format brackets items and shows nulls, e.g. items 1, null, 2 give
      // "[1,null,2]".
      return ToString(enumerable, "[", "]", ",", "null");
    }

    /// <summary>
    /// Returns a <see cref="string"/> representation of a specified <see cref="IEnumerable"/> collection using the specified parameters.
    /// </summary>
    /// <param name="enumerable"></param>
    /// <param name="delimiterText"></param>
    /// <returns>Returns <see cref="string"/> value representing a specified <see cref="IEnumerable"/> collection.</returns>
    public static string ToString(IEnumerable enumerable, string delimiterText)
    {
      return ToString(enumerable, string.Empty, string.Empty, delimiterText, string.Empty);
    }

    /// <summary>
    /// Returns a <see cref="string"/> representation of a specified <see cref="IEnumerable"/> collection using the specified parameters.
    /// </summary>
    /// <param name="enumerable"></param>
    /// <param name="startText"></param>
    /// <param name="endText"></param>
    /// <param name="delimiterText"></param>
    /// <param name="undefinedValueText"></param>
    /// <returns>Returns a <see cref="string"/> representation of a specified <see cref="IEnumerable"/> collection.</returns>
    public static string ToString(IEnumerable enumerable, string startText, string endText, string delimiterText, string undefinedValueText)
    {
      // An empty collection yields just startText followed by endText, e.g. "[]".
      if (enumerable == null)
        throw new ArgumentNullException("enumerable");

      StringBuilder sb = new StringBuilder(startText);
      bool isFirst = true;
      foreach (object item in enumerable)
      {
        // With no undefinedValueText a null item is dropped along with its delimiter, so 1, null,
        // 2 with "," give "1,2".
        if ((item == null) && (string.IsNullOrEmpty(undefinedValueText)))
          continue;

        // This is tested after the skip above, so dropped nulls never leave a leading or doubled
        // delimiter.
        if (isFirst)
          isFirst = false;
        else
          sb.Append(delimiterText);

        if (item == null)
          sb.Append(undefinedValueText);
        else if (item is DictionaryEntry)
        {
          // Dictionary entries are written as Key=Value; a null value uses undefinedValueText even
          // when it is empty, giving "k=".
          DictionaryEntry de = (DictionaryEntry)item;
          sb.Append(de.Key.ToString());
          sb.Append("=");
          sb.Append(de.Value == null ? undefinedValueText : de.Value.ToString());
        }
        else
          sb.Append(item.ToString());
      }
      sb.Append(endText);

      return sb.ToString();
    }
  }
}

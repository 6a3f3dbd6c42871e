/*
 * Read-only list of EnumItem values for enum T, with descriptions taken from a
 * StringsResourceManager.
 */
using System.Collections.ObjectModel;

namespace CybeTro.Capture.Core.Globalization
{
  /// <summary>
  /// Represents the collection of <see cref="EnumItem{T}"/> structures.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  public sealed class EnumItemCollection<T> : ReadOnlyCollection<EnumItem<T>> where T : struct
  {
    /// <summary>
    /// A null resourceManager or a non-enum T makes GetEnumItems throw before the base list is
    /// filled.
    /// </summary>
    internal EnumItemCollection(StringsResourceManager resourceManager)
      : base(EnumTool.GetEnumItems<T>(resourceManager))
    {
    }

    /// <summary>
    /// Searches the items in order and returns the first match, or null if none matches.
    /// </summary>
    public EnumItem<T> this[T value]
    {
      get
      {
        foreach (EnumItem<T> item in this)
          if (item.Value.Equals(value))
            return item;

        return null;
      }
    }

    public override string ToString()
    {
      return CollectionTool.ToString(this);
    }
  }
}

using System;

namespace CybeTro.Capture.Core.Globalization
{
  /// <summary>
  /// Represents the enumeration member with a specified value and description read from corresponding string resources.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  public sealed class EnumItem<T> where T : struct
  {
    readonly T value;
    readonly string description;

    internal EnumItem(T value, string description)
    {
      // An empty description is rejected; GetEnumItems falls back to the member name, so it never
      // passes one.
      if (string.IsNullOrEmpty(description))
        throw new ArgumentNullException("description");

      EnumTool.CheckEnumType(typeof(T));
      this.value = value;
      this.description = description;
    }

    /// <summary>
    /// Gets the value of enumeration member.
    /// </summary>
    public T Value
    {
      get { return value; }
    }

    /// <summary>
    /// Gets the description of enumeration member read from corresponding string resources.
    /// </summary>
    public string Description
    {
      get { return description; }
    }

    public override bool Equals(object obj)
    {
      if (obj == this)
        return true;
      if (obj == null)
        return false;

      Type objType = obj.GetType();
      // A bare T value equal to the held value also counts as equal, not only another EnumItem<T>.
      if (typeof(T) == objType)
        return this.value.Equals(obj);

      return (typeof(EnumItem<T>) == objType) ? this.value.Equals(((EnumItem<T>)obj).value) : false;
    }
    /// <summary>
    /// The hash comes from the value alone, matching Equals.
    /// </summary>
    public override int GetHashCode()
    {
      return this.value.GetHashCode();
    }
    /// <summary>
    /// Shows the localized description, not the member name.
    /// </summary>
    public override string ToString()
    {
      return this.description;
    }
  }
}

using System;
using System.Reflection;
using System.Text;

namespace CybeTro.Capture.Core.Globalization
{
  /// <summary>
  /// Contains helper methods for working with enum types.
  /// </summary>
  static class EnumTool
  {
    /// <summary>
    /// The separator character (.) used between the enum type name and enum member name.
    /// </summary>
    public const char EnumNameSeparator = '.';

    /// <summary>
    /// Returns a <see cref="string"/> representation of the names of constants in a specified structure type, using the default parameters.
    /// </summary>
    /// <returns>A <see cref="string"/> representation of the names of constants in a specified enumeration type, using the default parameters.</returns>
    public static string EnumValuesToString<T>() where T : struct
    {
      // Default output looks like "[Default|ListItems]" for EOTypeMode.
      return EnumValuesToString<T>("[", "]", "|");
    }

    /// <summary>
    /// Checks the specified type to determine whether it is a valid enum type.
    /// </summary>
    /// <param name="type"></param>
    public static void CheckEnumType(Type type)
    {
      if (!type.IsEnum)
        throw new ArgumentException(Strings.InvalidEnumType(type.FullName));
    }

    /// <summary>
    /// Returns a <see cref="string"/> representation of the names of constants in a specified structure type, using the specified delimiter.
    /// </summary>
    /// <param name="delimiter">A delimiter used to separate the enum names.</param>
    /// <returns>A <see cref="string"/> representation of the names of constants in a specified structure type, using the specified delimiter.</returns>
    public static string EnumValuesToString<T>(string delimiter) where T : struct
    {
      return EnumValuesToString<T>(string.Empty, string.Empty, delimiter);
    }

    /// <summary>
    /// Returns a <see cref="string"/> representation of the names of constants in a specified structure type, using the specified parameters.
    /// </summary>
    /// <param name="start">A <see cref="string"/> used to begin a <see cref="string"/> of enum names.</param>
    /// <param name="end">A <see cref="string"/> used to end a <see cref="string"/> of enum names.</param>
    /// <param name="delimiter">A delimiter used to separate the enum names.</param>
    /// <returns>A <see cref="string"/> representation of the names of constants in a specified structure type, using the specified parameters.</returns>
    public static string EnumValuesToString<T>(string start, string end, string delimiter) where T : struct
    {
      CheckEnumType(typeof(T));
      StringBuilder sb = new StringBuilder(start);
      string[] names = GetNames<T>(false);

      for (int i = 0; i < names.Length; ++i)
      {
        if (i > 0)
          sb.Append(delimiter);

        sb.Append(names[i]);
      }
      sb.Append(end);

      return sb.ToString();
    }

    /// <summary>
    /// Returns a <see cref="string"/> representation of the enum value.
    /// </summary>
    /// <param name="value">Value for which its <see cref="string"/> representation is needed.</param>
    /// <returns></returns>
    public static string Format<T>(T value) where T : struct
    {
      Type enumType = GetValidEnumType<T>();
      // Enum.GetName returns null for a value with no single named member, such as combined flags
      // or an undeclared number.
      return Enum.GetName(enumType, value);
    }

    /// <summary>
    /// Converts a <see cref="string"/> representation of the name of one or more enumerated constants to an equivalent enumerated structure.
    /// </summary>
    /// <param name="value">A <see cref="string"/> of name or names representing the value.</param>
    /// <param name="ignoreCase">Whether parsing should ignore case</param>
    /// <returns></returns>
    public static T Parse<T>(string value, bool ignoreCase = true) where T : struct
    {
      Type enumType = GetValidEnumType<T>();
      try
      {
        // Enum.Parse also accepts comma-separated names and numeric strings, including numbers
        // with no declared member.
        return (T)Enum.Parse(enumType, value, ignoreCase);
      }
      catch (ArgumentException)
      {
        // A null value raises ArgumentNullException, which derives from ArgumentException, so it
        // is reported here too.
        throw new ArgumentException(Strings.InvalidEnumValue(value, enumType.Name, EnumValuesToString<T>()));
      }
    }

    /// <summary>
    /// Converts a <see cref="string"/> representation of a type name and name of an enumerated structure to an equivalent enumerated structure.
    /// </summary>
    /// <param name="value">A <see cref="string"/> of type name and structure name representing the value.</param>
    /// <param name="ignoreCase">Whether parsing should ignore case</param>
    /// <returns></returns>
    public static T ParseTypeName<T>(string value, bool ignoreCase = true) where T : struct
    {
      Type enumType = GetValidEnumType<T>();

      // The type-name prefix is matched case-sensitively whatever ignoreCase says;
      // "EOTypeMode.ListItems" passes this check.
      if (!value.StartsWith(enumType.Name + "."))
        throw new ArgumentException(Strings.MissingEnumTypeName(enumType.Name));

      // Skips the type name and the dot.
      return Parse<T>(value.Substring(enumType.Name.Length + 1), ignoreCase);
    }

    /// <summary>
    /// Returns an array of the names of the enum members.
    /// </summary>
    /// <param name="includeTypeName">Whether names should include enum type name</param>
    /// <returns></returns>
    public static string[] GetNames<T>(bool includeTypeName = false) where T : struct
    {
      Type enumType = GetValidEnumType<T>();
      FieldInfo[] fields = GetEnumFields<T>();

      // A null field array yields an empty names array.
      int length = (fields == null) ? 0 : fields.Length;
      string[] names = new string[length];

      if (fields == null)
        return names;

      for (int i = 0; i < length; ++i)
      {
        // With the type name included, a member reads "EOTypeMode.Default".
        if (includeTypeName)
          names[i] = enumType.Name + EnumNameSeparator + fields[i].Name;
        else
          names[i] = fields[i].Name;
      }

      return names;
    }

    /// <summary>
    /// Returns an array of the new <see cref="EnumItem{T}"/> structures based on <see cref="Enum"/> type fields.
    /// </summary>
    /// <param name="resourceManager">The enum string resource source.</param>
    /// <returns></returns>
    internal static EnumItem<T>[] GetEnumItems<T>(StringsResourceManager resourceManager) where T : struct
    {
      if (resourceManager == null)
        throw new ArgumentNullException("resourceManager");

      CheckEnumType(typeof(T));
      // One item per public static field, in reflection order; members sharing a value each get
      // their own item.
      FieldInfo[] fields = GetEnumFields<T>();
      int count = (fields == null) ? 0 : fields.Length;
      EnumItem<T>[] items = new EnumItem<T>[count];

      if (fields == null)
        return items;

      for (int i = 0; i < count; ++i)
      {
        FieldInfo fi = fields[i];
        T enumValue = (T)fi.GetValue(null);
        string description = resourceManager.GetEnumValue<T>(enumValue);
        // Missing resources normally come back as marked keys like "?EOTypeMode.Default?" rather
        // than empty, so this fallback covers only an empty result.
        if (string.IsNullOrEmpty(description))
          description = fi.Name;
        items[i] = new EnumItem<T>(enumValue, description);
      }

      return items;
    }

    public static FieldInfo[] GetEnumFields<T>()
    {
      // Only the declared members are public static fields; the instance field holding an enum's
      // value is excluded.
      return GetValidEnumType<T>().GetFields(BindingFlags.Static | BindingFlags.Public);
    }

    static Type GetValidEnumType<T>()
    {
      Type enumType = typeof(T);
      CheckEnumType(enumType);
      return enumType;
    }
  }
}

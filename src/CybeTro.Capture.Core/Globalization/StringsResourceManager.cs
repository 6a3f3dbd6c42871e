using System;
using System.Globalization;
using System.Resources;

namespace CybeTro.Capture.Core.Globalization
{
  /// <summary>
  /// Provides access to resources without the need for creating a new resource file.
  /// </summary>
  public class StringsResourceManager : ResourceManager
  {
    /// <summary>
    /// Placeholders mark failures: "?key?" when the resource does not exist, "*key*" when it is
    /// empty, "!key!" when formatting fails.
    /// </summary>
    private bool useStringIndicators = true;
    private string unknowResFormat = "?{0}?";
    private string missingResFormat = "*{0}*";
    private string invalidResFormat = "!{0}!";

    public StringsResourceManager(System.Type resourceSource)
      : base(resourceSource)
    {

    }

    /// <summary>
    /// Gets or sets a boolean value indicating whether the string indicators like *?! should be used in cases where obtaining a string resource fails.
    /// </summary>
    public bool UseStringIndicators
    {
      get { return this.useStringIndicators; }
      set { this.useStringIndicators = value; }
    }

    /// <summary>
    /// Gets or sets the format string to be used if a requested string resource does not exist.
    /// </summary>
    public string UnknowResFormat
    {
      get { return unknowResFormat; }
      set { unknowResFormat = value; }
    }

    /// <summary>
    /// Gets or sets the format string to be used if a requested string resource is empty.
    /// </summary>
    public string MissingResFormat
    {
      get { return missingResFormat; }
      set { missingResFormat = value; }
    }

    /// <summary>
    /// Gets or sets the format string to be used if a <see cref="string"/> value is wrongly formated.
    /// </summary>
    public string InvalidResFormat
    {
      get { return invalidResFormat; }
      set { invalidResFormat = value; }
    }

    /// <summary>
    /// Returns a value of the enum string resource.    
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="enumValue">The enum value.</param>
    /// <returns></returns>
    internal string GetEnumValue<T>(T enumValue) where T : struct
    {
      // The key is the type name and the member name, e.g. "EOTypeMode.ListItems"; a value without
      // a single member name gives "EOTypeMode.".
      return GetString(typeof(T).Name + "." + EnumTool.Format(enumValue));
    }

    public EnumItemCollection<T> GetEnumItems<T>() where T : struct
    {
      return new EnumItemCollection<T>(this);
    }

    public override string GetString(string name)
    {
      // The base class returns null for a resource that does not exist; it is replaced here, so
      // callers never receive null.
      string resValue = base.GetString(name);
      if (resValue == null)
        return GetUnknownResName(name);

      if (string.IsNullOrEmpty(resValue))
        resValue = GetMissingResName(name);

      return resValue;
    }

    public override string GetString(string name, CultureInfo culture)
    {
      string resValue = base.GetString(name, culture);
      if (resValue == null)
        return GetUnknownResName(name);

      if (string.IsNullOrEmpty(resValue))
        resValue = GetMissingResName(name);

      return resValue;
    }

    public string GetLanguageString<T>(string name, T language) where T : struct
    {
      if (name == null)
        throw new ArgumentNullException("name");

      // The key is name, a dot and the member name of language.
      return GetString(name + "." + EnumTool.Format<T>(language));
    }

    public string Format(string name, params object[] args)
    {
      // Arguments are formatted with the invariant culture, not the current UI culture.
      return Format(CultureInfo.InvariantCulture, name, args);
    }

    public string Format(IFormatProvider provider, string name, params object[] args)
    {
      // GetString above already replaces missing or empty values with placeholders before these
      // checks.
      string formatString = GetString(name);
      if (formatString == null)
        return GetUnknownResName(name);

      if (string.IsNullOrEmpty(formatString))
        formatString = GetMissingResName(name);

      try
      {
        return string.Format(provider, formatString, args);
      }
      catch (FormatException)
      {
        // Malformed braces or a placeholder index beyond args give "!name!" instead of throwing.
        return GetInvalidResName(name);
      }
    }

    protected string GetUnknownResName(string name)
    {
      // A custom format without {0} drops the name from the output.
      return UseStringIndicators ? string.Format(this.unknowResFormat, name) : name;
    }

    protected string GetMissingResName(string name)
    {
      return UseStringIndicators ? string.Format(this.missingResFormat, name) : name;
    }

    protected string GetInvalidResName(string name)
    {
      return UseStringIndicators ? string.Format(this.invalidResFormat, name) : name;
    }
  }
}

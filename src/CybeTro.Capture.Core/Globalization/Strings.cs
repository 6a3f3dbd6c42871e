namespace CybeTro.Capture.Core.Globalization
{
    /// <summary>
    /// The programs' texts. The key of a screen text is its Portuguese text, which is shown as it is
    /// where the UI culture has no translation of it.
    /// </summary>
    public static class Strings
    {
        private static readonly StringsResourceManager resourceManager = new StringsResourceManager(typeof(Strings)) { UseStringIndicators = false };

        public static StringsResourceManager ResourceManager
        {
            get { return resourceManager; }
        }

        public static string GetString(string name)
        {
            return resourceManager.GetString(name);
        }

        internal static string InvalidEnumType(string typeFullName)
        {
            return resourceManager.Format("InvalidEnumType", typeFullName);
        }

        internal static string InvalidEnumValue(string value, string enumName, string validValues)
        {
            return resourceManager.Format("InvalidEnumValue", value, enumName, validValues);
        }

        internal static string MissingEnumTypeName(string enumName)
        {
            return resourceManager.Format("MissingEnumTypeName", enumName);
        }
    }
}

/*
 * Exposes the running program's version and display names, read from attributes of the assembly
 * that holds this class, each name falling back to a less specific one.
 */
using System.Reflection;

namespace CybeTro.Capture
{
    /// <summary>
    /// Dados do programa em execução, lidos dos atributos do assembly.
    /// </summary>
    public static class ApplicationInstance
    {
        private static Assembly Assembly
        {
            get { return typeof(ApplicationInstance).Assembly; }
        }

        public static string Version
        {
            get { return Assembly.GetName().Version.ToString(); }
        }

        public static string AssemblyTitle
        {
            get
            {
                var title = Assembly.GetCustomAttribute<AssemblyTitleAttribute>();
                // An absent or empty title attribute falls back to the assembly's simple name.
                return title != null && title.Title.Length > 0 ? title.Title : Assembly.GetName().Name;
            }
        }

        public static string Title
        {
            get
            {
                var product = Assembly.GetCustomAttribute<AssemblyProductAttribute>();
                // Fallback order is product, then title, then assembly name.
                return product != null && product.Product.Length > 0 ? product.Product : AssemblyTitle;
            }
        }
    }
}

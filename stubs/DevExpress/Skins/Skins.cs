// Stand-in for DevExpress.Skins (DevExpress WinForms, not served): the skins a program can choose and the elements
// a painter asks a skin for. The skins are those that the user-skin assemblies (namespace DevExpress.UserSkins, such
// as DevExpress.UserSkins.CybeTro) describe with their SkinInfo properties ({ skin name, resource prefix }), found
// among the loaded assemblies and the DevExpress.UserSkins.*.dll files of the program folder. A skin has a "Button"
// element, drawn in the system button colours.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DevExpress.Skins
{
    public interface ISkinProvider
    {
        string SkinName { get; }
    }

    public class SkinElement
    {
        internal SkinElement(string name, Color backColor, Color backColor2, Color borderColor, Color foreColor)
        {
            Name = name;
            BackColor = backColor;
            BackColor2 = backColor2;
            BorderColor = borderColor;
            ForeColor = foreColor;
        }

        internal string Name { get; private set; }
        internal Color BackColor { get; private set; }
        internal Color BackColor2 { get; private set; }
        internal Color BorderColor { get; private set; }
        internal Color ForeColor { get; private set; }
    }

    public class Skin
    {
        private readonly Dictionary<string, SkinElement> _elements = new Dictionary<string, SkinElement>(StringComparer.OrdinalIgnoreCase);

        internal Skin(string name)
        {
            Name = name;
            Add(new SkinElement("Button", SystemColors.ControlLightLight, SystemColors.Control, SystemColors.ControlDark, SystemColors.ControlText));
        }

        internal string Name { get; private set; }

        /// <summary>
        /// The element of that name, or null when the skin has none.
        /// </summary>
        public SkinElement this[string elementName]
        {
            get
            {
                SkinElement element;
                return _elements.TryGetValue(elementName, out element) ? element : null;
            }
        }

        internal void Add(SkinElement element)
        {
            _elements[element.Name] = element;
        }
    }

    public static class CommonSkins
    {
        /// <summary>
        /// The skin the provider names, or null when no such skin is registered.
        /// </summary>
        public static Skin GetSkin(ISkinProvider provider)
        {
            SkinContainer container = SkinManager.Default.Skins.FirstOrDefault(s => string.Equals(s.SkinName, provider.SkinName, StringComparison.OrdinalIgnoreCase));
            return container != null ? container.Skin : null;
        }
    }

    public class SkinContainer
    {
        internal SkinContainer(string skinName)
        {
            SkinName = skinName;
            Skin = new Skin(skinName);
        }

        public string SkinName { get; private set; }

        internal Skin Skin { get; private set; }

        public override string ToString()
        {
            return SkinName;
        }
    }

    public class SkinContainerCollection : ReadOnlyCollection<SkinContainer>
    {
        internal SkinContainerCollection(IList<SkinContainer> skins)
            : base(skins)
        {
        }
    }

    public class SkinManager
    {
        private const string UserSkinsNamespace = "DevExpress.UserSkins";
        private static readonly Lazy<SkinManager> _default = new Lazy<SkinManager>(() => new SkinManager());

        private SkinManager()
        {
            List<SkinContainer> skins = new List<SkinContainer>();
            foreach (Assembly assembly in FindUserSkinAssemblies())
            {
                foreach (string name in ReadSkinNames(assembly))
                {
                    if (!skins.Any(s => string.Equals(s.SkinName, name, StringComparison.OrdinalIgnoreCase)))
                    {
                        skins.Add(new SkinContainer(name));
                    }
                }
            }
            Skins = new SkinContainerCollection(skins);
        }

        public static SkinManager Default
        {
            get { return _default.Value; }
        }

        public SkinContainerCollection Skins { get; private set; }

        private static IEnumerable<Assembly> FindUserSkinAssemblies()
        {
            List<Assembly> assemblies = AppDomain.CurrentDomain.GetAssemblies().ToList();
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, UserSkinsNamespace + ".*.dll"))
                {
                    try
                    {
                        Assembly assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
                        if (!assemblies.Contains(assembly))
                        {
                            assemblies.Add(assembly);
                        }
                    }
                    catch (Exception)
                    {
                        // Not a loadable assembly: it describes no skin.
                    }
                }
            }
            return assemblies;
        }

        /// <summary>
        /// Skin names from the public string[] properties named SkinInfo* of the assembly's DevExpress.UserSkins types.
        /// </summary>
        private static IEnumerable<string> ReadSkinNames(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }

            foreach (Type type in types.Where(t => t.IsPublic && t.Namespace == UserSkinsNamespace && t.GetConstructor(Type.EmptyTypes) != null))
            {
                object descriptor = Activator.CreateInstance(type);
                foreach (PropertyInfo property in type.GetProperties().Where(p => p.Name.StartsWith("SkinInfo", StringComparison.Ordinal) && p.PropertyType == typeof(string[])))
                {
                    string[] info = (string[])property.GetValue(descriptor, null);
                    if (info != null && info.Length > 0 && !string.IsNullOrEmpty(info[0]))
                    {
                        yield return info[0];
                    }
                }
            }
        }
    }
}

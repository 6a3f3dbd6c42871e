// Stand-in for Nini.Config (the Nini INI reader, not served): reads an INI text into its sections ("[Name]") of
// "key = value" lines. Section and key names match without regard to case; blank lines and lines starting with ';'
// or '#' are skipped; lines before the first section belong to none; a value may be put in double quotes; a later
// key of the same name wins.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Nini.Config
{
    public interface IConfigSource
    {
        ConfigCollection Configs { get; }
    }

    public interface IConfig
    {
        /// <summary>
        /// The key's value, or null when the section has no such key.
        /// </summary>
        string GetString(string key);

        /// <summary>
        /// The key's value as a whole number; throws when the key is absent or not a number.
        /// </summary>
        int GetInt(string key);
    }

    public class ConfigCollection
    {
        private readonly Dictionary<string, IniConfig> _configs = new Dictionary<string, IniConfig>(StringComparer.OrdinalIgnoreCase);

        internal ConfigCollection()
        {
        }

        /// <summary>
        /// The section of that name, or null when there is none.
        /// </summary>
        public IConfig this[string name]
        {
            get
            {
                IniConfig config;
                return _configs.TryGetValue(name, out config) ? config : null;
            }
        }

        internal IniConfig GetOrAdd(string name)
        {
            IniConfig config;
            if (!_configs.TryGetValue(name, out config))
            {
                config = new IniConfig();
                _configs.Add(name, config);
            }
            return config;
        }
    }

    public class IniConfigSource : IConfigSource
    {
        public IniConfigSource(TextReader reader)
        {
            Configs = new ConfigCollection();
            IniConfig section = null;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                {
                    continue;
                }
                if (line[0] == '[')
                {
                    int end = line.IndexOf(']');
                    section = end > 1 ? Configs.GetOrAdd(line.Substring(1, end - 1).Trim()) : null;
                    continue;
                }
                int equals = line.IndexOf('=');
                if (section == null || equals <= 0)
                {
                    continue;
                }
                string value = line.Substring(equals + 1).Trim();
                if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                {
                    value = value.Substring(1, value.Length - 2);
                }
                section.Set(line.Substring(0, equals).Trim(), value);
            }
        }

        public ConfigCollection Configs { get; private set; }
    }

    internal class IniConfig : IConfig
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string GetString(string key)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : null;
        }

        public int GetInt(string key)
        {
            string value = GetString(key);
            if (value == null)
            {
                throw new ArgumentException(string.Format("Key '{0}' not found.", key), "key");
            }
            return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        internal void Set(string key, string value)
        {
            _values[key] = value;
        }
    }
}

using System;
using System.IO;

namespace Ini
{
    /// <summary>
    /// Reads values from an ini file: [section] headers and key=value lines. Section and key names
    /// match in any case; lines starting with ';' or '#' are comments.
    /// </summary>
    public class IniFile
    {
        private String path;

        public IniFile(String path)
        {
            this.path = path;
        }

        /// <summary>
        /// Returns the value of key in section, trimmed when trim is set, or null where the key is
        /// absent.
        /// </summary>
        public String IniReadValue(String section, String key, bool trim)
        {
            String current = null;
            foreach (String raw in File.ReadAllLines(path))
            {
                String line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    current = line.Substring(1, line.Length - 2).Trim();
                else if (line.Length > 0 && line[0] != ';' && line[0] != '#' && line.Contains("=")
                    && String.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && String.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    String value = raw.Substring(raw.IndexOf('=') + 1);
                    return trim ? value.Trim() : value;
                }
            }
            return null;
        }
    }
}

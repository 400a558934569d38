using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Lorrorio.Localization
{
    /// <summary>
    /// The game's texts by key, for the current locale. The localization file is a UTF-8 table with
    /// one row a line and tab-separated columns: the first row is "KEY" followed by the locale codes
    /// (EN-US, FR-FR...), every other row a key followed by its text in each locale.
    /// </summary>
    public static class Localization
    {
        private static string[] _locales;
        private static Dictionary<string, string[]> _table;
        private static Dictionary<string, string> _data;

        /// <summary>
        /// The texts of the current locale by key; null until a file is loaded and a locale set.
        /// </summary>
        public static Dictionary<string, string> Data
        {
            get { return _data; }
        }

        /// <summary>
        /// Reads the localization file at path. The current locale is cleared until SetLocale.
        /// </summary>
        public static void Load(string path)
        {
            string[] lines = Encoding.UTF8.GetString(File.ReadAllBytes(path)).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            _locales = lines[0].TrimStart('\uFEFF').Split('\t');
            _table = new Dictionary<string, string[]>();
            for (int i = 1; i < lines.Length; i++)
            {
                string[] columns = lines[i].Split('\t');
                if (columns[0].Length > 0)
                {
                    _table[columns[0]] = columns;
                }
            }
            _data = null;
        }

        /// <summary>
        /// Makes the column of the locale (case ignored) current; a locale the file lacks gives the
        /// file's first locale.
        /// </summary>
        public static void SetLocale(string locale)
        {
            int column = 1;
            for (int i = 1; i < _locales.Length; i++)
            {
                if (string.Equals(_locales[i], locale, StringComparison.OrdinalIgnoreCase))
                {
                    column = i;
                    break;
                }
            }

            var data = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string[]> row in _table)
            {
                data[row.Key] = column < row.Value.Length ? row.Value[column] : string.Empty;
            }
            _data = data;
        }

        /// <summary>
        /// The text of key in the current locale. A key without text, or any key before a locale is
        /// set, returns the key itself.
        /// </summary>
        public static string GetString(string key)
        {
            string text;
            if (key == null || _data == null || !_data.TryGetValue(key, out text))
            {
                return key;
            }
            return text;
        }
    }
}

// Part of the stand-in for the Unity engine (UnityEngine.dll): PlayerPrefs, kept in a file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Key/value preferences, read from persistentDataPath/PlayerPrefs.txt on first use and written by Save
    /// (and when the application quits). One line a key: type (i or s), key and value, tab-separated and escaped.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, object> _values;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = Load();
                }
                return _values;
            }
        }

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, FileName); }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static int GetInt(string key, int defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? "";
        }

        public static string GetString(string key, string defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        /// <summary>Writes every preference to the file.</summary>
        public static void Save()
        {
            if (_values == null)
            {
                return;
            }
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in _values)
            {
                string type = pair.Value is int ? "i" : "s";
                string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                text.Append(type).Append('\t').Append(Uri.EscapeDataString(pair.Key)).Append('\t').Append(Uri.EscapeDataString(value)).Append('\n');
            }
            File.WriteAllText(FilePath, text.ToString());
        }

        /// <summary>Forgets the values held in memory: the next use reads the file again.</summary>
        internal static void Reload()
        {
            _values = null;
        }

        private static Dictionary<string, object> Load()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            if (!File.Exists(FilePath))
            {
                return values;
            }
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                {
                    continue;
                }
                string key = Uri.UnescapeDataString(parts[1]);
                string value = Uri.UnescapeDataString(parts[2]);
                switch (parts[0])
                {
                    case "i":
                        values[key] = int.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    default:
                        values[key] = value;
                        break;
                }
            }
            return values;
        }
    }
}

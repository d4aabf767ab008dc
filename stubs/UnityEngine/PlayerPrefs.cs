// Stand-in for Unity's engine API: PlayerPrefs, kept in a file that the host names.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        // Stand-in only: where the prefs are kept; setting it reads what the file holds. Null keeps them in memory.
        public static string filePath
        {
            get => file;
            set
            {
                file = value;
                values.Clear();
                if (file != null && File.Exists(file))
                {
                    foreach (string[] entry in File.ReadAllLines(file).Select(line => line.Split('\t', 3)))
                    {
                        values[entry[1]] = entry[0] == "int" ? int.Parse(entry[2], CultureInfo.InvariantCulture)
                            : entry[0] == "float" ? float.Parse(entry[2], CultureInfo.InvariantCulture)
                            : (object)entry[2];
                    }
                }
            }
        }

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;

        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value);

        public static void SetFloat(string key, float value) => Set(key, value);

        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        /// <summary>
        /// In this stub every set rewrites the whole file at once; Unity keeps changes in memory
        /// and writes them to disk only on PlayerPrefs.Save or when the application quits.
        /// </summary>
        static void Set(string key, object value)
        {
            values[key] = value;
            Save();
        }

        static void Save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(pair => (pair.Value is int ? "int" : pair.Value is float ? "float" : "string")
                    + "\t" + pair.Key + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value)));
            }
        }
    }
}

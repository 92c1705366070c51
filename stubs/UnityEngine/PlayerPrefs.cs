// Stand-in for the Unity engine: only the members this project calls.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // Kept in memory as text; with a file in use, read from it by UseFile and written by Save (one key=value a line).
    public static class PlayerPrefs
    {
        /// <summary>
        /// Without UseFile, Save writes nothing, unlike Unity, which writes the prefs to disk.
        /// </summary>
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1);
                }
            }
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out string s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;
        }

        public static float GetFloat(string key)
        {
            // A key saved with SetInt reads back here as its number, since values are kept as
            // text; Unity gives 0 when the stored type differs.
            return values.TryGetValue(key, out string s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out string s) ? s : "";
        }

        public static void SetInt(string key, int value) => values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static void SetFloat(string key, float value) => values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static void SetString(string key, string value) => values[key] = value;

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void DeleteAll() => values.Clear();

        public static void Save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, values.OrderBy(p => p.Key, System.StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value));
            }
        }

        internal static void Detach()
        {
            file = null;
            values.Clear();
        }
    }
}

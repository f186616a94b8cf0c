// Stand-in for Unity's PlayerPrefs: a text file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Values live in a dictionary read from a text file on first use and written back only by
    /// Save, whereas Unity keeps PlayerPrefs in platform storage such as the Windows registry or a
    /// macOS plist.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> d;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        // Each line: escaped key, tab, type letter (i, f, s) and escaped value.
        static Dictionary<string, string> D
        {
            get
            {
                if (d != null) return d;
                d = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (var l in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(l => l.Length == 2))
                        d[Uri.UnescapeDataString(l[0])] = Uri.UnescapeDataString(l[1]);
                return d;
            }
        }

        static string Get(string key, char type) => D.TryGetValue(key, out var v) && v[0] == type ? v.Substring(1) : null;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string v ? int.Parse(v) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, 'f') is string v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
        public static void SetInt(string key, int value) => D[key] = "i" + value;
        public static void SetFloat(string key, float value) => D[key] = "f" + value.ToString("R", CultureInfo.InvariantCulture);
        public static void SetString(string key, string value) => D[key] = "s" + value;
        public static bool HasKey(string key) => D.ContainsKey(key);
        public static void DeleteKey(string key) => D.Remove(key);
        public static void DeleteAll() => D.Clear();

        public static void Save()
        {
            if (d == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, d.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
        }
    }
}

// Stand-in for the Unity engine (not Unity's code): PlayerPrefs kept in a plain file between runs.
// The file is the setting PLAYERPREFS, by default PlayerPrefs.txt in the working folder; each
// line holds a key, its kind (i, f or s) and its value, split by tabs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string loadedPath;
        static Dictionary<string, object> data;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";

        // Read once for each file the setting names.
        static Dictionary<string, object> Data
        {
            get
            {
                if (loadedPath != FilePath)
                {
                    loadedPath = FilePath;
                    data = new Dictionary<string, object>();
                    foreach (string[] line in File.Exists(loadedPath) ? File.ReadAllLines(loadedPath).Select(l => l.Split('\t', 3)) : new string[0][])
                    {
                        data[line[0]] = line[1] == "i" ? int.Parse(line[2]) : line[1] == "f" ? float.Parse(line[2], CultureInfo.InvariantCulture) : line[2];
                    }
                }
                return data;
            }
        }

        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static int GetInt(string key) => Data.TryGetValue(key, out object value) && value is int i ? i : 0;
        public static float GetFloat(string key) => Data.TryGetValue(key, out object value) && value is float f ? f : 0;
        public static string GetString(string key) => Data.TryGetValue(key, out object value) && value is string s ? s : "";
        public static void SetInt(string key, int value) => Data[key] = value;
        public static void SetFloat(string key, float value) => Data[key] = value;
        public static void SetString(string key, string value) => Data[key] = value;

        public static void Save()
        {
            File.WriteAllLines(FilePath, Data.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }
}

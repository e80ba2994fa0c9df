// Stand-in for Unity's UnityEngine.PlayerPrefs (no Unity on this machine): a JSON file
// <Application.persistentDataPath>/PlayerPrefs.json; changes are kept in memory until Save writes them, as in Unity.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";

        private static Dictionary<string, int> s_Values;
        private static string s_LoadedFrom;

        private static Dictionary<string, int> Values
        {
            get
            {
                string dir = Application.persistentDataPath;
                if (s_Values == null || s_LoadedFrom != dir)
                {
                    s_LoadedFrom = dir;
                    s_Values = Read(Path.Combine(dir, FileName));
                }
                return s_Values;
            }
        }

        private static Dictionary<string, int> Read(string file)
        {
            Dictionary<string, int> values = new Dictionary<string, int>();
            if (!File.Exists(file))
            {
                return values;
            }
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                {
                    int i;
                    values[p.Name] = p.Value.TryGetInt32(out i) ? i : (int)p.Value.GetDouble();
                }
            }
            return values;
        }

        public static void Save()
        {
            Dictionary<string, int> values = Values;
            string dir = s_LoadedFrom;
            Directory.CreateDirectory(dir);
            using (MemoryStream ms = new MemoryStream())
            {
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = true }))
                {
                    w.WriteStartObject();
                    foreach (KeyValuePair<string, int> kv in values)
                    {
                        w.WriteNumber(kv.Key, kv.Value);
                    }
                    w.WriteEndObject();
                }
                File.WriteAllText(Path.Combine(dir, FileName), Encoding.UTF8.GetString(ms.ToArray()));
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }
    }
}

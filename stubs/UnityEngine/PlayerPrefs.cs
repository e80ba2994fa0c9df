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

        // int or string values.
        private static Dictionary<string, object> s_Values;
        private static string s_LoadedFrom;

        private static Dictionary<string, object> Values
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

        private static Dictionary<string, object> Read(string file)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            if (!File.Exists(file))
            {
                return values;
            }
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                {
                    foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                    {
                        if (p.Value.ValueKind == JsonValueKind.Number)
                        {
                            int i;
                            values[p.Name] = p.Value.TryGetInt32(out i) ? i : (int)p.Value.GetDouble();
                        }
                        else if (p.Value.ValueKind == JsonValueKind.String)
                        {
                            values[p.Name] = p.Value.GetString();
                        }
                    }
                }
            }
            catch (JsonException e)
            {
                Debug.LogError("PlayerPrefs: cannot read " + file + ": " + e.Message);
            }
            return values;
        }

        public static void Save()
        {
            Dictionary<string, object> values = Values;
            string dir = s_LoadedFrom;
            Directory.CreateDirectory(dir);
            using (MemoryStream ms = new MemoryStream())
            {
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = true }))
                {
                    w.WriteStartObject();
                    foreach (KeyValuePair<string, object> kv in values)
                    {
                        if (kv.Value is int)
                        {
                            w.WriteNumber(kv.Key, (int)kv.Value);
                        }
                        else
                        {
                            w.WriteString(kv.Key, (string)kv.Value);
                        }
                    }
                    w.WriteEndObject();
                }
                string file = Path.Combine(dir, FileName);
                string temp = file + ".tmp";
                File.WriteAllText(temp, Encoding.UTF8.GetString(ms.ToArray()));
                File.Move(temp, file, true);
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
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

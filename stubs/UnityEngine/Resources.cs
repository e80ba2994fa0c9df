// Stand-in for Unity's UnityEngine.Resources (no Unity on this machine): reads <Application.dataPath>/Resources/.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private sealed class Entry
        {
            public DateTime stamp;
            public Object asset;
        }

        private static readonly Dictionary<string, Entry> s_Cache = new Dictionary<string, Entry>();
        /// <summary>
        /// Only .json loads as a TextAsset here; Unity also loads .txt, .bytes and other text
        /// extensions as TextAsset.
        /// </summary>
        private static readonly string[] TextExtensions = { ".json" };
        private static readonly string[] ImageExtensions = { ".png" };
        private static readonly string[] AudioExtensions = { ".wav" };
        private static readonly string[] PrefabExtensions = { ".json" };
        private static readonly string[] AnyExtensions = { ".json", ".png", ".wav" };

        private static string Root
        {
            get { return Path.Combine(Application.dataPath, "Resources"); }
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            Type type = systemTypeInstance ?? typeof(Object);
            if (type == typeof(TextAsset))
            {
                return LoadFile(FindFile(path, TextExtensions), "text");
            }
            if (type == typeof(Sprite))
            {
                return LoadFile(FindFile(path, ImageExtensions), "sprite");
            }
            if (type == typeof(AudioClip))
            {
                return LoadFile(FindFile(path, AudioExtensions), "audio");
            }
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = LoadFile(FindFile(path, PrefabExtensions), "prefab") as GameObject;
                if (ReferenceEquals(prefab, null) || type == typeof(GameObject))
                {
                    return prefab;
                }
                return prefab.GetComponent(type);
            }
            // Any other type, Object itself included, gives null in this stub; Unity returns an
            // asset of that type found at the path.
            return null;
        }

        // Every asset of type T in the folder and its subfolders, ordered by path.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> found = new List<T>();
            string dir = Path.Combine(Root, (path ?? "").Trim('/'));
            if (!Directory.Exists(dir))
            {
                return found.ToArray();
            }
            List<string> files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
            files.Sort(StringComparer.Ordinal);
            HashSet<string> seen = new HashSet<string>();
            string root = Root;
            foreach (string file in files)
            {
                if (Array.IndexOf(AnyExtensions, Path.GetExtension(file).ToLowerInvariant()) < 0)
                {
                    continue;
                }
                string relative = Path.GetRelativePath(root, file).Replace('\\', '/');
                relative = relative.Substring(0, relative.Length - Path.GetExtension(file).Length);
                if (seen.Add(relative))
                {
                    T asset = Load(relative, typeof(T)) as T;
                    if (asset != null)
                    {
                        found.Add(asset);
                    }
                }
            }
            return found.ToArray();
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return new ResourceRequest(path, typeof(T));
        }

        // The file for a Resources path with one of the extensions.
        private static string FindFile(string path, string[] extensions)
        {
            string relative = path.Replace('\\', '/').Trim('/');
            foreach (string ext in extensions)
            {
                string file = Path.Combine(Root, relative + ext);
                if (File.Exists(file))
                {
                    return file;
                }
            }
            return null;
        }

        private static Object LoadFile(string file, string kind)
        {
            if (file == null)
            {
                return null;
            }
            string key = kind + "|" + file;
            DateTime stamp = File.GetLastWriteTimeUtc(file);
            Entry entry;
            if (s_Cache.TryGetValue(key, out entry) && entry.stamp == stamp)
            {
                return entry.asset;
            }
            string name = Path.GetFileNameWithoutExtension(file);
            Object asset = null;
            switch (kind)
            {
                case "text":
                    asset = new TextAsset(File.ReadAllText(file));
                    asset.name = name;
                    break;
                case "sprite":
                    asset = new Sprite(name);
                    break;
                case "audio":
                    asset = new AudioClip(name, AudioClip.WavLength(file));
                    break;
                case "prefab":
                    asset = PrefabLoader.Load(file);
                    break;
            }
            s_Cache[key] = new Entry { stamp = stamp, asset = asset };
            return asset;
        }
    }
}

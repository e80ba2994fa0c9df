// Stand-in for Unity's UnityEngine.Application (no Unity on this machine).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string s_PersistentDataPath;
        private static string s_Created;

        // The folder that holds Resources/.
        public static string dataPath
        {
            get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
        }

        // Settable by the host (tests point it at a temporary folder).
        public static string persistentDataPath
        {
            get
            {
                if (s_PersistentDataPath == null)
                {
                    string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    if (string.IsNullOrEmpty(root))
                    {
                        root = Path.GetTempPath();
                    }
                    s_PersistentDataPath = Path.Combine(root, "DrawLineGame");
                }
                if (s_Created != s_PersistentDataPath)
                {
                    Directory.CreateDirectory(s_PersistentDataPath);
                    s_Created = s_PersistentDataPath;
                }
                return s_PersistentDataPath;
            }
            set { s_PersistentDataPath = value; }
        }
    }
}

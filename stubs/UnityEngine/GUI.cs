// Stand-in for Unity's UnityEngine.GUI (no Unity on this machine): labels are recorded, not drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        // Host hook: texts drawn by GUI.Label during the last frame's OnGUI.
        public static List<string> Labels { get; } = new List<string>();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Labels.Add(text);
        }

        // Host hook: called by the frame loop before OnGUI.
        internal static void ClearLabels()
        {
            Labels.Clear();
        }
    }
}

// Stand-in for Unity's UnityEngine.GUIStyle (no Unity on this machine).
namespace UnityEngine
{
    public class GUIStyle
    {
        private GUIStyleState m_Normal = new GUIStyleState();

        public TextAnchor alignment { get; set; }

        public int fontSize { get; set; }

        public GUIStyleState normal
        {
            get { return m_Normal; }
        }
    }
}

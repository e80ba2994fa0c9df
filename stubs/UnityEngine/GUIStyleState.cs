// Stand-in for Unity's UnityEngine.GUIStyleState (no Unity on this machine).
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background { get; set; }

        public Color textColor { get; set; }
    }
}

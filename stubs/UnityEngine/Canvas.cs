// Stand-in for Unity's UnityEngine.Canvas (no Unity on this machine); holds state only.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        // Null means a screen-overlay canvas.
        public Camera worldCamera { get; }

        public bool overrideSorting { get; set; }

        public int sortingOrder { get; set; }
    }
}

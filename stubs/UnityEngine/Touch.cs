// Stand-in for Unity's UnityEngine.Touch (no Unity on this machine).
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; set; }

        public TouchPhase phase { get; set; }
    }
}

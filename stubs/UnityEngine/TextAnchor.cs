// Stand-in for Unity's UnityEngine.TextAnchor (no Unity on this machine).
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0
    }
}

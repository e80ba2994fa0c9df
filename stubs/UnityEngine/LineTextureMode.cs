// Stand-in for Unity's UnityEngine.LineTextureMode (no Unity on this machine).
namespace UnityEngine
{
    public enum LineTextureMode
    {
        RepeatPerSegment = 3
    }
}

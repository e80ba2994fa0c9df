// Stand-in for Unity's UnityEngine.LineTextureMode (no Unity on this machine).
namespace UnityEngine
{
    public enum LineTextureMode
    {
        Stretch = 0,
        Tile = 1,
        DistributePerSegment = 2,
        RepeatPerSegment = 3
    }
}

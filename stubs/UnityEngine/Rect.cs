// Stand-in for Unity's UnityEngine.Rect (no Unity on this machine); GUI.Label ignores positions, so nothing is kept.
namespace UnityEngine
{
    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }
}

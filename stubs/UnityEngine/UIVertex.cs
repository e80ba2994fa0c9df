// Stand-in for Unity's UnityEngine.UIVertex (no Unity on this machine).
namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
    }
}

// Stand-in for Unity's UnityEngine.MeshRenderer (no Unity on this machine); holds state only.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}

// Stand-in for Unity's UnityEngine.Renderer (no Unity on this machine); holds state only, nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        public int sortingOrder { get; set; }

        public Material material { get; set; }

        public bool receiveShadows { get; set; } = true;
    }
}

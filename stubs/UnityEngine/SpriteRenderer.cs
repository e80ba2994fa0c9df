// Stand-in for Unity's UnityEngine.SpriteRenderer (no Unity on this machine); holds state only.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;
    }
}

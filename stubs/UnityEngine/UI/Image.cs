// Stand-in for Unity's UnityEngine.UI.Image (no Unity on this machine); holds state only.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }
}

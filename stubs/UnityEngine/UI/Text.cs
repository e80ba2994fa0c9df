// Stand-in for Unity's UnityEngine.UI.Text (no Unity on this machine); holds state only.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
    }
}

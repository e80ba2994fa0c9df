// Stand-in for Unity's UnityEngine.UI.MaskableGraphic (no Unity on this machine).
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}

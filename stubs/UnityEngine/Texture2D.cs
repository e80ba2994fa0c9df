// Stand-in for Unity's UnityEngine.Texture2D (no Unity on this machine); no pixel data.
namespace UnityEngine
{
    public class Texture2D : Object
    {
    }
}

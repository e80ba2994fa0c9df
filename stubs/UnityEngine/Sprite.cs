// Stand-in for Unity's UnityEngine.Sprite (no Unity on this machine); loaded from a .png by Resources.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        internal Sprite(string name)
        {
            this.name = name;
        }
    }
}

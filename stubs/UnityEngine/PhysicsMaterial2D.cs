// Stand-in for Unity's UnityEngine.PhysicsMaterial2D (no Unity on this machine).
namespace UnityEngine
{
    public sealed class PhysicsMaterial2D : Object
    {
        public PhysicsMaterial2D(string name)
        {
            this.name = name;
        }
    }
}

// Stand-in for Unity's UnityEngine.PhysicsMaterial2D (no Unity on this machine).
namespace UnityEngine
{
    public sealed class PhysicsMaterial2D : Object
    {
        public PhysicsMaterial2D()
        {
            name = "";
        }

        public PhysicsMaterial2D(string name)
        {
            this.name = name;
        }

        public float friction { get; set; } = 0.4f;
        public float bounciness { get; set; }
    }
}

// Stand-in for Unity's UnityEngine.RigidbodyType2D (no Unity on this machine).
namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic = 0,
        Kinematic = 1
    }
}

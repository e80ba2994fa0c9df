// Stand-in for Unity's UnityEngine.TouchPhase (no Unity on this machine).
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3
    }
}

// Stand-in for Unity's UnityEngine.YieldInstruction (no Unity on this machine).
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}

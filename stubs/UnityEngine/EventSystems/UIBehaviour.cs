// Stand-in for Unity's UnityEngine.EventSystems.UIBehaviour (no Unity on this machine).
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return enabled && gameObject.activeInHierarchy;
        }
    }
}

// Stand-in for Unity's UnityEngine.EventSystems.EventSystem (no Unity on this machine): no pointer hit testing.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current
        {
            get { return Object.FindObjectOfType<EventSystem>(); }
        }

        public bool IsPointerOverGameObject()
        {
            return false;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            return false;
        }
    }
}

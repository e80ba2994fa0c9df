// Stand-in for Unity's UnityEngine.UI.Selectable (no Unity on this machine).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;

        // The Image on the same object.
        public Image image
        {
            get { return GetComponent<Image>(); }
        }
    }
}

// Stand-in for Unity's UnityEngine.UI.BaseMeshEffect (no Unity on this machine): nothing calls ModifyMesh by itself.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
}

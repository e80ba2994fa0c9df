// Stand-in for SuperScrollView's LoopListViewItem2: marks one row object of a LoopListView2.
using UnityEngine;

namespace SuperScrollView
{
    public class LoopListViewItem2 : MonoBehaviour
    {
        public bool IsInitHandlerCalled { get; set; }
    }
}

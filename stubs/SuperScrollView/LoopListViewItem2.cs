// Stand-in for SuperScrollView's LoopListViewItem2: marks one row object of a LoopListView2.
using UnityEngine;

namespace SuperScrollView
{
    public class LoopListViewItem2 : MonoBehaviour
    {
        /// <summary>Set by the game once it has initialised this (pooled) row.</summary>
        public bool IsInitHandlerCalled { get; set; }

        /// <summary>Name of the template this row was copied from (its pool).</summary>
        public string ItemPrefabName { get; internal set; }
    }
}

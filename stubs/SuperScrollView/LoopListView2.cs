// Stand-in for SuperScrollView's LoopListView2: a list without viewport or scrolling; every row is built and shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SuperScrollView
{
    public class LoopListView2 : MonoBehaviour
    {
        private Func<LoopListView2, int, LoopListViewItem2> mOnGetItemByIndex;
        private readonly List<LoopListViewItem2> mShownItems = new List<LoopListViewItem2>();

        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex)
        {
            for (int i = 0; i < mShownItems.Count; i++)
            {
                Release(mShownItems[i]);
            }
            mShownItems.Clear();
            mOnGetItemByIndex = onGetItemByIndex;
            // Builds every row now. The real LoopListView2 asks only for the rows that fit the
            // viewport, and for more as it scrolls.
            for (int i = 0; i < itemTotalCount; i++)
            {
                mShownItems.Add(GetItem(i));
            }
        }

        public LoopListViewItem2 NewListViewItem(string itemName)
        {
            Transform template = FindDescendant(transform, itemName);
            // This makes a fresh copy each time and never pools it. The real view reuses recycled
            // items of the same prefab.
            GameObject copy = Instantiate(template.gameObject);
            copy.transform.SetParent(Content());
            LoopListViewItem2 item = copy.GetComponent<LoopListViewItem2>();
            if (item == null)
            {
                item = copy.AddComponent<LoopListViewItem2>();
            }
            copy.SetActive(true);
            return item;
        }

        public void RefreshAllShownItem()
        {
            if (mOnGetItemByIndex == null)
            {
                return;
            }
            for (int i = 0; i < mShownItems.Count; i++)
            {
                if (mShownItems[i] == null)
                {
                    continue;
                }
                Release(mShownItems[i]);
                mShownItems[i] = GetItem(i);
            }
        }

        private LoopListViewItem2 GetItem(int index)
        {
            LoopListViewItem2 item = mOnGetItemByIndex(this, index);
            if (item != null && item.transform.parent != Content())
            {
                item.transform.SetParent(Content());
            }
            return item;
        }

        private void Release(LoopListViewItem2 item)
        {
            if (item == null)
            {
                return;
            }
            Destroy(item.gameObject);
        }

        private Transform Content()
        {
            Transform content = FindDescendant(transform, "Content");
            return content != null ? content : transform;
        }

        private static Transform FindDescendant(Transform root, string childName)
        {
            for (int i = 0; i < root.childCount; i++)
            {
                Transform child = root.GetChild(i);
                if (child.gameObject.name == childName)
                {
                    return child;
                }
                Transform found = FindDescendant(child, childName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}

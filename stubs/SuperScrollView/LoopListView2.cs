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
        private readonly Dictionary<string, List<LoopListViewItem2>> mReleasedItems =
            new Dictionary<string, List<LoopListViewItem2>>();
        private readonly Dictionary<string, Transform> mTemplates = new Dictionary<string, Transform>();

        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex)
        {
            for (int i = 0; i < mShownItems.Count; i++)
            {
                Release(mShownItems[i]);
            }
            mShownItems.Clear();
            mOnGetItemByIndex = onGetItemByIndex;
            for (int i = 0; i < itemTotalCount; i++)
            {
                mShownItems.Add(GetItem(i));
            }
        }

        public LoopListViewItem2 NewListViewItem(string itemName)
        {
            List<LoopListViewItem2> pool;
            if (mReleasedItems.TryGetValue(itemName, out pool))
            {
                while (pool.Count > 0)
                {
                    LoopListViewItem2 reused = pool[0];
                    pool.RemoveAt(0);
                    if (reused != null)
                    {
                        reused.gameObject.SetActive(true);
                        return reused;
                    }
                }
            }

            Transform template = FindTemplate(itemName);
            if (template == null)
            {
                Debug.LogError("LoopListView2: no item template named " + itemName + " under " + gameObject.name);
                return null;
            }
            GameObject copy = Instantiate(template.gameObject);
            copy.transform.SetParent(Content());
            LoopListViewItem2 item = copy.GetComponent<LoopListViewItem2>();
            if (item == null)
            {
                item = copy.AddComponent<LoopListViewItem2>();
            }
            item.ItemPrefabName = itemName;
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
            item.gameObject.SetActive(false);
            string key = item.ItemPrefabName ?? string.Empty;
            List<LoopListViewItem2> pool;
            if (!mReleasedItems.TryGetValue(key, out pool))
            {
                pool = new List<LoopListViewItem2>();
                mReleasedItems[key] = pool;
            }
            pool.Add(item);
        }

        private Transform Content()
        {
            Transform content = FindDescendant(transform, "Content");
            return content != null ? content : transform;
        }

        private Transform FindTemplate(string itemName)
        {
            Transform template;
            if (!mTemplates.TryGetValue(itemName, out template) || template == null)
            {
                template = FindDescendant(transform, itemName);
                if (template == null)
                {
                    return null;
                }
                template.gameObject.SetActive(false);
                mTemplates[itemName] = template;
            }
            return template;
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

/*
 * Shows the level-select screen. A LoopListView2 shows the level data in rows of three, and the
 * row count is worked out from the LevelDataModule count when the elements are bound. Each row is
 * a GroupItem whose three slots are filled by level ID, starting from 1. "Event_RefreshLevelItem"
 * redraws the visible rows. Its listener is added in BindElement and removed in OnDestroy, not in
 * the register pair. The home button fades through LoadMask before reopening StartView.
 */
using System.Collections.Generic;
using SuperScrollView;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LevelView : UIMediator
{
    private Transform content;
    private Button btnHome;
    private List<LevelItem> listLevelItem =new List<LevelItem>();

    private int listCount = 0;
    private const int mItemCountPerRow = 3;

    private int mListItemTotalCount=0;
    public LoopListView2 mLoopListView;

    public override void BindElement()
    {
        base.BindElement();

        content = FindComponent<Transform>("Content");
        btnHome = FindComponent<Button>("btnHome");
        SetBtnFunc(btnHome, OnBtnHomeClick);
        mLoopListView = FindComponent<LoopListView2>("Scroll View");
        mListItemTotalCount = DataModuleManager.Instance.GetDataModule<LevelDataModule>().listData.Count;
        // This is ceiling division: 10 levels give 10 / 3 = 3 full rows, and the remainder of 1
        // adds a fourth row.
        listCount = mListItemTotalCount / mItemCountPerRow;
        if (mListItemTotalCount % mItemCountPerRow > 0)
        {
            listCount++;
        }

        // The row count is fixed here, so a later change in the number of levels does not resize
        // the list through this code.
        mLoopListView.InitListView(listCount, OnGetItemByIndex);
        EventDispatcher.Instance.AddListenerTrigger("Event_RefreshLevelItem", OnRefreshAllShownItems);

    }

    public override void OnRegister()
    {
        base.OnRegister();
    }
    public override void OnUnRegister()
    {
        base.OnUnRegister();

    }
    public override void OnOpen()
    {
        base.OnOpen();
    }

    /// <summary>
    /// Maps a row index to level IDs index * 3 + i + 1. For example, row 2 holds IDs 7, 8 and 9. A
    /// slot is hidden when its ID is past the total or when no record exists for that ID.
    /// </summary>
    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            return null;
        }

        LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab1");

        GroupItem itemScript = item.GetComponent<GroupItem>();

        // Items are pooled, so Init runs only once per item instance, and reused items skip it.
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }

        for (int i = 0; i < mItemCountPerRow; ++i)
        {
            int curItemDataIndex = index * mItemCountPerRow + i + 1;
            if (curItemDataIndex > mListItemTotalCount)
            {
                itemScript.mItemList[i].gameObject.SetActive(false);
                continue;
            }

            var dataItem = DataModuleManager.Instance.GetDataModule<LevelDataModule>().GetDataByID(curItemDataIndex);
            if (dataItem != null)
            {
                itemScript.mItemList[i].gameObject.SetActive(true);
                itemScript.mItemList[i].SetItemData(dataItem, curItemDataIndex);
            }
            else
            {
                itemScript.mItemList[i].gameObject.SetActive(false);
            }
        }
        return item;
    }


    private void OnBtnHomeClick()
    {
        CommonTools.PlayButtonSound();
        // The screen swap runs in the callback, which LoadMask calls once the mask is fully black,
        // so the change happens out of sight.
        LoadMask.Load(() =>
        {
            ToCloseMenu();
            UIManager.Instance.OpenUI(typeof(StartView).ToString(), "Prefabs/UI/");
            GameControl.Instance.ShowMainCoffeeAni(true);
        });
    }

    private void OnRefreshAllShownItems(object value)
    {
        mLoopListView.RefreshAllShownItem();
    }
    public override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Removing the listener here ties its lifetime to the GameObject, not to OnRegister and
    /// OnUnRegister.
    /// </summary>
    private void OnDestroy()
    {
        EventDispatcher.Instance.RemoveListenerTrigger("Event_RefreshLevelItem", OnRefreshAllShownItems);
    }
}

/*
 * Shows the shop as three tabbed, recycling lists of water, flower and pen items. BindElement
 * loads each category's ShopItemData once, caches its count and starts each list with rows of
 * three. Each list calls back into its per-type item callback, and SetItem fills the three slots
 * of each row. OpenList switches the visible tab and tints its button. The lists are redrawn on
 * open, on Event_SelectItemID and, for the visible tab only, on Event_GoldChange. A rewarded ad
 * started from the gold button pays GameConfigSelf.Video_GetGold through the shared OnViewVideo
 * event.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using SuperScrollView;

public class ShopView : UIMediator
{
    LoopListView2 waterList;
    LoopListView2 flowerList;
    LoopListView2 penList;

    Button btnHome;
    Image picGoldIcon;
    Text lblMoney;

    Button btnWater;
    Button btnFlower;
    Button btnPen;

    /// <summary>
    /// Item counts cached at bind time; SetItem uses them as the bound for slot indexes.
    /// </summary>
    int waterListCount;
    int penListCount;
    int flowerListCount;

    List<ShopItemData> listWaterData = new List<ShopItemData>();
    List<ShopItemData> listPenData = new List<ShopItemData>();
    List<ShopItemData> listFlowerData = new List<ShopItemData>();
    Button btnAddGold;

    /// <summary>
    /// The member order gives Flower 0, Water 1 and Pen 2. OnGoldChange passes these where an
    /// ItemTempType is unboxed, so the order must stay as it is.
    /// </summary>
    public enum ListType
    {
        Flower,
        Water,
        Pen
    }

    /// <summary>
    /// 绑定
    /// </summary>
    public override void BindElement()
    {
        base.BindElement();

        waterList = FindComponent<LoopListView2>("WaterList");
        flowerList = FindComponent<LoopListView2>("FlowerList");
        penList = FindComponent<LoopListView2>("PenList");

        btnHome = FindComponent<Button>("btnHome");
        picGoldIcon = FindComponent<Image>("picGoldIcon");
        lblMoney = FindComponent<Text>("lblGoldValue");

        btnWater = FindComponent<Button>("btnWater");
        btnFlower = FindComponent<Button>("btnFlower");
        btnPen = FindComponent<Button>("btnPen");

        SetBtnFunc(btnWater, OnBtnWaterClick);
        SetBtnFunc(btnFlower, OnBtnFlowerClick);
        SetBtnFunc(btnPen, OnBtnPenClick);
        SetBtnFunc(btnHome, OnBtnHomeClick);

        listWaterData = DataModuleManager.Instance.GetDataModule<ShopDataModule>().GetDataListByType(ItemTempType.Water);
        listPenData = DataModuleManager.Instance.GetDataModule<ShopDataModule>().GetDataListByType(ItemTempType.Pen);
        listFlowerData = DataModuleManager.Instance.GetDataModule<ShopDataModule>().GetDataListByType(ItemTempType.Flower);

        waterListCount = listWaterData.Count;
        penListCount = listPenData.Count;
        flowerListCount = listFlowerData.Count;

        // The event payload must be an ItemTempType, because OnRefreshItemByType casts it.
        EventDispatcher.Instance.AddListenerTrigger("Event_SelectItemID", OnRefreshItemByType);

        // The list views are started with row counts, three items a row; SetItem hides the slots
        // past the data in the last row.
        waterList.InitListView((waterListCount + 2) / 3, OnGetItemByIndexForWater);
        penList.InitListView((penListCount + 2) / 3, OnGetItemByIndexForPen);
        flowerList.InitListView((flowerListCount + 2) / 3, OnGetItemByIndexForFlower);

        // Water is the tab shown first.
        OpenList(ListType.Water);

        // Removed again in OnDestroy, like Event_SelectItemID.
        EventDispatcher.Instance.AddListenerTrigger("Event_GoldChange", OnGoldChange);

        btnAddGold = FindComponent<Button>("Get Gold");
        SetBtnFunc(btnAddGold, OnBtnAddGold);
    }
    /// <summary>
    /// The video listener lives only while the view is registered; OnUnRegister removes it.
    /// </summary>
    public override void OnRegister()
    {
        base.OnRegister();
        EventDispatcher.Instance.AddListenerTrigger("OnViewVideo", OnViewVideoCallBack);
    }

    public override void OnUnRegister()
    {
        base.OnUnRegister();
        EventDispatcher.Instance.RemoveListenerTrigger("OnViewVideo", OnViewVideoCallBack);
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public override void OnOpen()
    {
        base.OnOpen();
        // The gold label is set directly from GameManager here, because OnGoldChange needs an int
        // payload.
        lblMoney.text = GameManager.Instance.Gold.ToString();
        // All three lists are redrawn, the hidden ones included.
        OnRefreshItemByType(ItemTempType.Flower);
        OnRefreshItemByType(ItemTempType.Water);
        OnRefreshItemByType(ItemTempType.Pen);
    }

    private void OnViewVideoCallBack(object call)
    {
        // The payload must be a VideoCallBack. Any Reward result while the view is registered
        // plays the gold tween, logs the event and passes Video_GetGold to DoConsume.
        VideoCallBack callBack = (VideoCallBack)call;
        if (callBack == VideoCallBack.Reward)
        {
            GetGoldTween.Play(string.Empty);
            FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Video_GoldSucceedCount, true);
            GameManager.Instance.DoConsume(ItemType.Gold, GameConfigSelf.Video_GetGold);
        }
    }

    #region 按钮点击


    /// <summary>
    /// 获得金币
    /// </summary>
    private void OnBtnAddGold()
    {
        FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Video_GoldClickCount, true);
        // The ad is shown only when one is ready; otherwise a tip appears and no reward follows.
        if (SDKManager.Instance.IsRewardAdReady(true))
        {
            SDKManager.Instance.ShowRewardAd();
        }
        else
        {
            TipsView.ShowTips(GameConfigSelf.Tips_NoneVideo);
        }
    }
    private void OnBtnWaterClick()
    {
        OpenList(ListType.Water);
    }

    private void OnBtnFlowerClick()
    {
        OpenList(ListType.Flower);
    }

    private void OnBtnPenClick()
    {
        OpenList(ListType.Pen);
    }

    private void OnBtnHomeClick()
    {

        CommonTools.PlayButtonSound();

        LoadMask.Load(() =>
        {
            ToCloseMenu();
            UIManager.Instance.OpenUI("StartView", "Prefabs/UI/");
            GameControl.Instance.ShowMainCoffeeAni(true);
        });
    }
    #endregion

    /// <summary>
    /// 钱发生变化的回调
    /// </summary>
    private void OnGoldChange(object value)
    {
        // The payload must be a boxed int gold value.
        int gold = (int)value;
        lblMoney.text = gold.ToString();

        // Only the visible list is redrawn, checked in the order flower, water, pen; when none is
        // active, nothing is refreshed.
        if (flowerList.gameObject.activeSelf)
        {
            // A ListType is passed where an ItemTempType is expected; both enums have the same
            // underlying values, so it unboxes to the matching item type.
            OnRefreshItemByType(ListType.Flower);
        }
        else if (waterList.gameObject.activeSelf)
        {
            OnRefreshItemByType(ListType.Water);
        }
        else if (penList.gameObject.activeSelf)
        {
            OnRefreshItemByType(ListType.Pen);
        }

    }

    /// <summary>
    /// 打开指定列表
    /// </summary>
    /// <param name="type"></param>
    private void OpenList(ListType type)
    {
        // Activates exactly one list, tints its tab button green and the other two white, then
        // redraws the chosen list.
        switch (type)
        {
            case ListType.Flower:
                flowerList.gameObject.SetActive(true);
                waterList.gameObject.SetActive(false);
                penList.gameObject.SetActive(false);
                btnFlower.image.color = Color.green;
                btnPen.image.color = Color.white;
                btnWater.image.color = Color.white;
                break;
            case ListType.Pen:
                flowerList.gameObject.SetActive(false);
                waterList.gameObject.SetActive(false);
                penList.gameObject.SetActive(true);
                btnFlower.image.color = Color.white;
                btnPen.image.color = Color.green;
                btnWater.image.color = Color.white;
                break;
            case ListType.Water:
                flowerList.gameObject.SetActive(false);
                waterList.gameObject.SetActive(true);
                penList.gameObject.SetActive(false);
                btnFlower.image.color = Color.white;
                btnPen.image.color = Color.white;
                btnWater.image.color = Color.green;
                break;
        }
        OnRefreshItemByType(type);
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Removes the two listeners that BindElement added; OnViewVideo is removed in OnUnRegister.
    /// </summary>
    private void OnDestroy()
    {
        EventDispatcher.Instance.RemoveListenerTrigger("Event_SelectItemID", OnRefreshItemByType);
        EventDispatcher.Instance.RemoveListenerTrigger("Event_GoldChange", OnGoldChange);
    }

    /// <summary>
    /// 根据类型刷新列表中的数据
    /// </summary>
    private void OnRefreshItemByType(object value)
    {
        // The value must unbox to ItemTempType or to an enum with the same underlying type. Types
        // other than the three list types are ignored.
        ItemTempType type = (ItemTempType)value;
        switch (type)
        {
            case ItemTempType.Flower:
                flowerList.RefreshAllShownItem();
                break;
            case ItemTempType.Pen:
                penList.RefreshAllShownItem();
                break;
            case ItemTempType.Water:
                waterList.RefreshAllShownItem();
                break;
        }
    }

    LoopListViewItem2 OnGetItemByIndexForWater(LoopListView2 listView, int index)
    {
        // A negative index gets no item.
        if (index < 0)
        {
            return null;
        }

        // Pooled items are reused, so Init runs only on an item's first use, tracked by
        // IsInitHandlerCalled.
        LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab1");

        GroupItem itemScript = item.GetComponent<GroupItem>();

        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        // index is a row number; SetItem maps it to three data indexes.
        SetItem(itemScript, index, ListType.Water, waterListCount);

        return item;
    }

    LoopListViewItem2 OnGetItemByIndexForPen(LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            return null;
        }

        LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab1");

        GroupItem itemScript = item.GetComponent<GroupItem>();

        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        SetItem(itemScript, index, ListType.Pen, penListCount);

        return item;
    }

    LoopListViewItem2 OnGetItemByIndexForFlower(LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            return null;
        }

        LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab1");

        GroupItem itemScript = item.GetComponent<GroupItem>();

        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }

        SetItem(itemScript, index, ListType.Flower, flowerListCount);

        return item;
    }

    /// <summary>
    /// 设置列表项的内容
    /// </summary>
    private void SetItem(GroupItem itemScript, int index, ListType type, int count)
    {

        // Slot i of row index shows data entry index*3+i. For example, with 7 items, row 2 covers
        // entries 6, 7 and 8: slot 0 shows item 6, and slots 1 and 2 are hidden.
        for (int i = 0; i < 3; i++)
        {
            int _index = index * 3 + i;
            if (_index >= count)
            {
                // Slots past the end of the data are hidden.
                itemScript.mItemList[i].gameObject.SetActive(false);
                continue;
            }

            ShopItemData data = null;

            switch (type)
            {
                case ListType.Flower:
                    data = listFlowerData[_index];
                    break;
                case ListType.Pen:
                    data = listPenData[_index];
                    break;
                case ListType.Water:
                    data = listWaterData[_index];
                    break;
            }


            // A null entry in the data list also hides its slot.
            if (data != null)
            {
                itemScript.mItemList[i].gameObject.SetActive(true);
                itemScript.mItemList[i].SetItemData(data, _index);
            }
            else
            {
                itemScript.mItemList[i].gameObject.SetActive(false);
            }
        }
    }
}

/*
 * Drives one shop cell, with three empty subclasses for the pen, water and flower categories.
 * SetItemData pairs the shop entry with its item record from the item module. It shows the
 * selection marker and a mask while the item is not owned. The label is blank for the selected
 * item, "Use" for other owned items, or the price, in red when gold is short. A click on an owned
 * item makes it the only selected one of its type and saves its ID. On an unowned item it charges
 * gold, marks it owned and shows a reward box. Both paths then raise Event_SelectItemID with the
 * item type.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PenItem : ShopItemBase
{
}

public class WaterItem : ShopItemBase
{
}

public class FlowerItem : ShopItemBase
{
}

public class ShopItemBase : ViewItemBase
{
    public Image picSelect;
    public Text lblMoney;
    public Image picIcon;
    public Button btnClick;
    public GameObject picMask;
    /// <summary>
    /// Set by SetItemData; its item ID looks up itemData, whose ownership and selection flags the
    /// view reads and the click writes.
    /// </summary>
    private ShopItemData shopItemData;
    private ItemTempData itemData;
    public override void InitView()
    {
        btnClick.onClick.AddListener(OnBtnClick);
    }

    public override void SetItemData(DataItemBase data, int itemIndex)
    {
        shopItemData = (ShopItemData)data;
        itemData = DataModuleManager.Instance.GetDataModule<ItemTempDataModule>().GetDataByID(shopItemData.Data.ItemId);
        picSelect.gameObject.SetActive(itemData.IsSelect);
        picMask.SetActive(!itemData.IsHave);

        if (itemData.IsHave)
        {
            lblMoney.color = Color.black;
            if (itemData.IsSelect)
            {
                lblMoney.text = string.Empty;
            }
            else
            {
                lblMoney.text = "Use";
            }
            lblMoney.color = Color.black;
        }
        else
        {
            lblMoney.text = shopItemData.Data.Price.ToString();
            if (GameManager.Instance.Gold < shopItemData.Data.Price)
            {
                lblMoney.color = Color.red;
            }
            else
            {
                lblMoney.color = Color.white;
            }
        }

        // Water items use their Icon field as a hex colour that tints the icon; other types load a
        // sprite of that name from the Texture folder.
        if (itemData.Type == ItemTempType.Water)
        {
            picIcon.color = CommonTools.HexToColor(itemData.Data.Icon);
        }
        else
        {
            picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + itemData.Data.Icon);
        }
    }

    void OnBtnClick()
    {
        if (itemData.IsHave)
        {
            // Clearing every item of this type before setting this one leaves one selected item
            // per type.
            List<ItemTempData> datas = DataModuleManager.Instance.GetDataModule<ItemTempDataModule>().GetDataListByType(itemData.Type);
            for (int i = 0; i < datas.Count; i++)
            {
                datas[i].IsSelect = false;
            }
            itemData.IsSelect = true;

            switch (itemData.Type)
            {
                case ItemTempType.Flower:
                    FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Used_Flower, true);
                    PlayerPrefsTools.SetData("Player_Select_Flower_ID_", itemData.Data.ID);
                    break;
                case ItemTempType.Pen:
                    FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Used_Pen, true);
                    PlayerPrefsTools.SetData("Player_Select_Pen_ID_", itemData.Data.ID);
                    break;
                case ItemTempType.Water:
                    FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Used_Water, true);
                    // Choosing a water also raises Event_SelectWaterColorChange with the item's
                    // hex colour string.
                    EventDispatcher.Instance.InvokeTrigger("Event_SelectWaterColorChange", itemData.Data.Icon);
                    PlayerPrefsTools.SetData("Player_Select_Water_ID_", itemData.Data.ID);
                    break;
            }
        }
        else
        {
            // Short gold stops here, before the ownership flag, analytics or any event change, so
            // nothing is bought.
            if (GameManager.Instance.Gold < shopItemData.Data.Price)
            {
                TipsView.ShowTips(GameConfigSelf.Tip_NoGold);
                return;
            }

            switch (itemData.Type)
            {
                case ItemTempType.Flower:
                    FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Buy_Flower, true);
                    break;
                case ItemTempType.Pen:
                    FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Buy_Pen, true);
                    break;
                case ItemTempType.Water:
                    FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Buy_Water, true);
                    break;
            }
            itemData.IsHave = true;
            RewardBoxView.Show(itemData.Data.Icon, (int)itemData.Type, 0, null);
            // The price is passed negated, e.g. 100 becomes -100, so the call takes gold away; the
            // turntable passes a positive amount to add gold.
            GameManager.Instance.DoConsume(ItemType.Gold, -shopItemData
                .Data.Price, false);
        }
        EventDispatcher.Instance.InvokeTrigger("Event_SelectItemID", itemData.Type);
    }

}

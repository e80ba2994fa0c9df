/*
 * Loads every shop row from local configuration once, at construction, and wraps each in
 * ShopItemData. It answers lookups by list position, row ID, item ID or item type. The ID lookups
 * scan in order and return the first match or null.
 */
using System.Collections.Generic;
public class ShopDataModule : DataModule
{
    private IList<LocalModels.Bean.Shop_Shop> list;
    public List<ShopItemData> listData = new List<ShopItemData>();
    public ShopDataModule()
    {
        // 从本地配置表中获取数据
        list = DataModuleManager.Instance.localModelManager.GetShop_ShopModelInstance().GetAllElements();
        for (int i = 0; i < list.Count; i++)
        {
            listData.Add(new ShopItemData(list[i]));
        }
    }

    /// <summary>
    /// 根据ID获取数据
    /// </summary>
    public ShopItemData GetDataByID(int id)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.ID == id)
            {
                return listData[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 根据index来获取数据
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public ShopItemData GetDataByIndex(int index)
    {
        // No bounds check; an out-of-range index throws ArgumentOutOfRangeException.
        return listData[index];
    }

    /// <summary>
    /// 根据类型获取道具数据列表
    /// </summary>
    /// <param name="type"></param>
    public List<ShopItemData> GetDataListByType(ItemTempType type)
    {
        List<ShopItemData> temp = new List<ShopItemData>();
        for (int i = 0; i < listData.Count; i++)
        {
            // Each row's type is read from its item template, and matching rows keep their list
            // order.
            ItemTempData itemTempData = DataModuleManager.Instance.GetDataModule<ItemTempDataModule>().GetDataByID(listData[i].Data.ItemId);
            if (itemTempData.Type == type)
            {
                temp.Add(listData[i]);
            }
        }
        return temp;
    }

    /// <summary>
    /// 根据道具ID获取道具数据
    /// </summary>
    public ShopItemData GetDataByItemID(int itemID)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.ItemId == itemID)
            {
                return listData[i];
            }
        }
        // Logs the missing item ID before returning null.
        UnityEngine.Debug.Log("itemID = " + itemID);
        return null;
    }
}

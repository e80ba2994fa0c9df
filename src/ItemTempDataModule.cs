/*
 * Builds one ItemTempData for each ItemTemp_Award row when constructed. All lookups are linear
 * scans over listData.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemTempDataModule : DataModule
{
    IList<LocalModels.Bean.ItemTemp_Award> list;
    public List<ItemTempData> listData = new List<ItemTempData>();

    public ItemTempDataModule()
    {
        list = SingletonClass<DataModuleManager>.Instance.localModelManager.GetItemTemp_AwardModelInstance().GetAllElements();

        for (int i = 0; i < list.Count; i++)
        {
            // Rows are built in table order, so a default item's first-run selection write is seen
            // by the rows that come after it.
            listData.Add(new ItemTempData(list[i]));
        }
    }

    public List<ItemTempData> GetDataListByType(ItemTempType type)
    {
        // Returns a new list each call; changing it does not change listData.
        List<ItemTempData> l = new List<ItemTempData>();
        for(int i = 0; i < listData.Count; i++)
        {
            if(listData[i].Type == type)
            {
                l.Add(listData[i]);
            }
        }

        return l;
    }

    public ItemTempData GetDataByID(int id)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Data.ID == id)
            {
                return listData[i];
            }
        }

        // Null when no row has the ID.
        return null;
    }

    public ItemTempData GetDataByType(ItemTempType type)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Type == type)
            {
                return listData[i];
            }
        }

        return null;
    }

    public ItemTempData GetSelectData(ItemTempType type)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Type == type && listData[i].IsSelect)
            {
                return listData[i];
            }
        }

        // Falls back to the type's default item when none is selected.
        return GetNormalData(type);
    }

    //获取类型下的默认数据
    public ItemTempData GetNormalData(ItemTempType type)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Type == type && listData[i].Data.IsNormar == 1)
            {
                return listData[i];
            }
        }

        // If the type has no default row, the first item of any type is returned. An empty list
        // throws here.
        return listData[0];
    }
}

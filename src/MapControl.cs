/*
 * Keeps one instantiated map per map ID. LoadMap builds a map from its prefab and replaces any
 * earlier map with that ID, and ClearAll destroys every map held.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//地图管理
public class MapControl : SingletonSelf<MapControl>
{
    //地图生成和存储
    public Dictionary<int, MapElement> mapDic = new Dictionary<int, MapElement>();

    public int MapID
    {
        get
        {
            return SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().NowSelectLevelMapID;
        }
    }

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
		
	}

    //加载地图
    public MapElement LoadMap(int mapID)
    {
        // Map 7, for example, loads "Prefabs/Map/map7".
        string path = "Prefabs/Map/map" + mapID;
        MapElement item = Instantiate(ResourceManager.Load<MapElement>(path));
        // The new copy exists before the old one with the same ID is destroyed; a null entry is
        // skipped.
        if(mapDic.ContainsKey(mapID) && mapDic[mapID] != null)
        {
            mapDic[mapID].DestroySelf();
        }
        mapDic[mapID] = item;
        item.transform.localScale = Vector3.one;
        return item;
    }

    //删除所有
    public void ClearAll()
    {
        foreach(var v in mapDic)
        {
            v.Value.DestroySelf();
        }
        // Cleared after the loop, because changing a Dictionary during foreach throws.
        mapDic.Clear();
    }
}

/*
 * Holds the level data item assigned to a map object and can destroy its GameObject.
 */
using DG.Tweening;
using UnityEngine;

public class MapElement : MonoBehaviour
{
    private LevelDataItem levelData;

    public LevelDataItem LevelData
    {
        get { return levelData; }
    }

    public void SetData(LevelDataItem data)
    {
        levelData = data;
    }

    public void DestroySelf()
    {
        Destroy(gameObject);
    }
}

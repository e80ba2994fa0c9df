/*
 * Links a cup to its flower object, icon renderer and tweeners. Play restarts every tweener in
 * every group, and SetFlowerIcon loads the icon sprite from the Texture folder.
 */
using System.Collections.Generic;
using UnityEngine;

// ReSharper disable once InconsistentNaming
public class FlowerInfo
{
    public ObsCup own;
    public GameObject go;

    // ReSharper disable once InconsistentNaming
    public SpriteRenderer picFlowerIcon;
    /// <summary>
    /// Tweeners are grouped by key, but Play ignores the keys and restarts all lists.
    /// </summary>
    public Dictionary<int, List<UITweener>> tws = new Dictionary<int, List<UITweener>>();

    public void Play()
    {
        foreach (var item in tws)
        {
            for (int i = 0, len = item.Value.Count; i < len; i++)
            {
                item.Value[i].enabled = true;
                item.Value[i].ResetToBeginning();
            }
        }
    }

    public void SetFlowerIcon(string iconName)
    {
        picFlowerIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + iconName);
    }
}

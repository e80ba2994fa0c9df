/*
 * Sponge that absorbs flow particles: any FlowObject touching it by trigger or collision ends its
 * life. The first absorption plays colour tweens on the listed sprites, running from their colour
 * at register time to the selected water colour.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObsSponge : ObsBase, ICollisionEnter2D, ITriggerEnter2D
{
    public List<TweenColor> listChange = new List<TweenColor>();
    private bool isChange;

    public override void Register()
    {
        base.Register();
        isChange = false;
        ItemTempData itd = SingletonClass<DataModuleManager>.Instance.GetDataModule<ItemTempDataModule>()
            .GetSelectData(ItemTempType.Water);
        for (int i = 0; i < listChange.Count; i++)
        {
            // Each TweenColor needs a SpriteRenderer on the same object, and its colour is read
            // once per Register.
            listChange[i].from = listChange[i].GetComponent<SpriteRenderer>().color;
            listChange[i].to = CommonTools.HexToColor(itd.Data.Icon);
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        FlowObject fo = other.gameObject.GetComponent<FlowObject>();
        if(fo!=null)
        {
            fo.EndLife();
            // isChange makes the tweens play only once per registration.
            if (!isChange)
            {
                OnColorChange();
            }
        }
    }

    public void OnCollisionEnter2D(Collision2D other)
    {
        FlowObject fo = other.gameObject.GetComponent<FlowObject>();
        if(fo!=null)
        {
            fo.EndLife();
            if (!isChange)
            {
                OnColorChange();
            }
        }
    }

    void OnColorChange()
    {
        isChange = true;
        for (int i = 0; i < listChange.Count; i++)
        {
            listChange[i].ResetToBeginning();
            listChange[i].PlayForward();
        }
    }
}

/*
 * Holds the icon image and number label for one turntable reward slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class TurntableRewardItem : ViewItemBase {

    public Image icon;
    public Text text;
}

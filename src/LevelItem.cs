/*
 * Renders one entry of the level list. SetItemData shows the level number, a lock overlay and the
 * earned crowns. A click on an unlocked level stores it as the selected level, requests the Load
 * game state and logs an analytics event with the level number.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelItem : ViewItemBase
{
    public Text lblLevel;
    public Image picBg;
    public Button btnLevel;
    public Image picLock;
    public CrownItem[] crownArray = new CrownItem[3];
    private LevelDataItem levelItem;
    public int mItemDataIndex = -1;

    public override void InitView()
    {
        btnLevel.onClick.AddListener(OnBtnLevelClick);
    }

    public override void SetItemData(DataItemBase data, int itemIndex)
    {
        levelItem = (LevelDataItem)data;
        lblLevel.text = levelItem.Data.Level.ToString();
        // A locked level's background stops receiving raycasts, so it takes no pointer input.
        picBg.raycastTarget = levelItem.IsUnLock;
        picLock.transform.gameObject.SetActive(!levelItem.IsUnLock);
        // All crowns are hidden first because the same item can show different levels; then the
        // first CrownCount are shown, e.g. CrownCount 2 lights indices 0 and 1.
        for (var i = 0; i < crownArray.Length; i++)
        {
            crownArray[i].objCronwIcon.SetActive(false);
        }
        for (var i = 0; i < levelItem.CrownCount; i++)
        {
            crownArray[i].objCronwIcon.SetActive(true);
        }
    }

    void OnBtnLevelClick()
    {
        CommonTools.PlayButtonSound();
        if (levelItem.IsUnLock)
        {
            DataModuleManager.Instance.GetDataModule<LevelDataModule>().NowSelectLevel = levelItem.Data.Level;
            EventDispatcher.Instance.InvokeTrigger("Event_RefreshGameState", GameState.Load);

            FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Level_EnterCount, levelItem.Data.Level.ToString(), true);
        }
    }
}

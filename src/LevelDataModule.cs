/*
 * Wraps the Level_Item table rows as LevelDataItem objects and keeps the highest passed level and
 * the selected level in player prefs. Levels are found by ID with a binary search. OnLevelPassed
 * logs analytics, raises the level's crowns (adding the gain to GameControl.StarNum) and unlocks
 * the next level when its prerequisite is the one just passed.
 */
using System.Collections;
using UnityEngine;
using LocalModels.Bean;
using System.Collections.Generic;

public class LevelDataM : DataModule
{
    public LevelDataM()
    {

    }
}

public class LevelDataModule : DataModule
{
    IList<Level_Item> list;

    public List<LevelDataItem> listData = new List<LevelDataItem>();

    /// <summary>
    /// Static, so it is shared across instances; each constructor reloads it from prefs.
    /// </summary>
    private static int maxUnLockLevel;//真实解锁最大关卡
    public static int MaxUnLockLevel
    {
        get { return maxUnLockLevel; }
        set
        {
            maxUnLockLevel = value;
            PlayerPrefsTools.SetData("MaxUnLockLevel_", maxUnLockLevel);
        }
    }

    private int nowSelectLevel;//当前选择关卡
    public int NowSelectLevel
    {
        get
        {
            // Having no saved selection (0) is read as level 1.
            if (nowSelectLevel == 0)
                nowSelectLevel = 1;
            return nowSelectLevel;
        }
        set
        {
            if(nowSelectLevel != value)
            {
                SingletonSelf<GameControl>.Instance.isShowPromptLine = false;
            }
            nowSelectLevel = value;
            // Values past the last row's Level are clamped: with 60 as the last level, setting 61
            // stores 60.
            if (nowSelectLevel > listData[listData.Count - 1].Data.Level)
            {
                nowSelectLevel = listData[listData.Count - 1].Data.Level;
            }
            PlayerPrefsTools.SetData("NowSelectLevel_", nowSelectLevel);
        }
    }

    public int NowSelectLevelMapID
    {
        get
        {
            // Throws if no row has the selected ID.
            return GetDataByID(NowSelectLevel).Data.Map;
        }
    }

    public int AllLevelStarNum
    {
        get
        {
            // Three crowns per level: 20 levels give 60.
            return listData.Count * 3;
        }
    }

    public LevelDataModule()
    {
        list = SingletonClass<DataModuleManager>.Instance.localModelManager.GetLevel_ItemModelInstance().GetAllElements();

        // Writes the backing fields directly, so loading does not write the values back or touch
        // GameControl.
        maxUnLockLevel = PlayerPrefsTools.GetInt("MaxUnLockLevel_", 0);
        nowSelectLevel = PlayerPrefsTools.GetInt("NowSelectLevel_", 0);
        for (int i = 0; i < list.Count; i++)
        {
            listData.Add(new LevelDataItem(list[i]));
        }
    }

    //获取当前选定的关卡数据
    public LevelDataItem GetSelectLevelData()
    {
        // The selected level number is matched against Data.ID.
        return BinarySearch(listData, 0, listData.Count - 1, NowSelectLevel);
    }

    public LevelDataItem GetDataByID(int levelID)
    {
        return BinarySearch(listData, 0, listData.Count - 1, levelID);
    }

    /// <summary>
    /// 二分法获取数据
    /// </summary>
    /// <param name="list"></param>
    /// <param name="startIndex"></param>
    /// <param name="endIndex"></param>
    /// <returns></returns>
    private LevelDataItem BinarySearch(List<LevelDataItem> list, int startIndex, int endIndex, int levelID)
    {
        // Needs listData sorted ascending by Data.ID. For IDs 1 to 5, searching 4 checks index 2
        // (ID 3), moves right, then finds index 3. A missing ID ends with start > end and returns
        // null.
        int midIndex = (startIndex + endIndex) / 2;
        if (startIndex > endIndex)
        {
            return null;
        }
        else if (list[midIndex].Data.ID == levelID)
        {
            return list[midIndex];
        }
        else if (list[midIndex].Data.ID > levelID)
        {
            return BinarySearch(list, startIndex, midIndex - 1, levelID);
        }
        else
        {
            return BinarySearch(list, midIndex + 1, endIndex, levelID);
        }
    }

    //当关卡通关，保存，下一关卡解锁等数据修改
    public void OnLevelPassed(int levelID, int crownCount)
    {
        string key = string.Format("Level_{0}_SucceedNum", levelID);
        // The "SucceedNum" key is logged only on the level's first pass.
        if (!PlayerPrefsTools.HasKey(key))
        {
            PlayerPrefsTools.SetData(key, 1);
            FlurryTools.m_instance.FlurryLogEvent(key, levelID % 5 == 0 && levelID <= 20);
        }

        // Only raises the stored maximum; replays of lower levels leave it alone.
        if (levelID > MaxUnLockLevel)
        {
            MaxUnLockLevel = levelID;
        }
        LevelDataItem nowLevelData = GetDataByID(levelID);
        // Checked before SetLevelCrown, since a crown count of 0 marks a level never passed.
        if (nowLevelData.CrownCount == 0)
        {   //第一次通过
            FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Level_SucceedNum, levelID.ToString(), true);
        }
        FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Level_SucceedCount, levelID.ToString(), true);

        SetLevelCrown(levelID, crownCount);
        switch (crownCount)
        {
            case 1:
                FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Level_Succeed_Star_One, levelID.ToString(), true);
                break;
            case 2:
                FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Level_Succeed_Star_Two, levelID.ToString(), true);
                break;
            case 3:
                FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Level_Succeed_Star_Three, levelID.ToString(), true);
                break;
        }

        //通关关卡的皇冠数需要保存，解锁下一关
        LevelDataItem nextLevelData = GetDataByID(levelID + 1);
        // Unlocks only when the next row's UnlockPreposition names the level just passed. A null
        // result means there is no next level.
        if(nextLevelData != null && nextLevelData.Data.UnlockPreposition == levelID)
        {
            nextLevelData.IsUnLock = true;
        }
    }

    public void SetLevelCrown(int levelID, int crownCount)
    {
        LevelDataItem levelData = GetDataByID(levelID);
        // Only improvements count. With 2 stored and 3 earned, the gain is 1, so StarNum rises by
        // 1 and the crowns become 3. Earning 1 clamps the gain to 0 and changes nothing.
        int crownGain = crownCount - levelData.CrownCount;
        if(crownGain < 0)
        {
            crownGain = 0;
        }

        if(crownGain > 0)
        {
            SingletonSelf<GameControl>.Instance.StarNum += crownGain;
        }
        levelData.CrownCount = levelData.CrownCount + crownGain;
    }
}

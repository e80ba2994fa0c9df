/*
 * Wraps one level configuration row together with its saved progress: crown count, whether the
 * level was entered, and whether its prompt was used. Each value is stored through
 * PlayerPrefsTools under a key built from a prefix and the level ID. Crown thresholds are parsed
 * from the row's Crown text. The setters write back to storage and raise Event_RefreshLevelItem
 * with the level number.
 */
using System.Collections.Generic;

public class LevelDataItem : DataItemBase
{
    public Dictionary<int, float> dicCrown = new Dictionary<int, float>();
    public LevelDataItem(LocalModels.Bean.Level_Item item)
    {
        this.Data = item;
        // Keys take the form prefix, ID, underscore; for example, ID 12 gives
        // "LevelCrownCount_12_".
        this.saveCrownKey = string.Format("{0}{1}_", "LevelCrownCount_", data.ID);
        this.saveEnterLevelKey = string.Format("{0}{1}_", "LevelEnterLevel_", data.ID);
        this.savePromptKey = string.Format("{0}{1}_", "LevelPromptUsed_", data.ID);
        this.crownCount = PlayerPrefsTools.GetInt(saveCrownKey, 0);
        this.IsEnterLevel = PlayerPrefsTools.GetBool(saveEnterLevelKey, false);
        // The level is unlocked once the highest unlocked level reaches this level's prerequisite.
        this.isUnLock = LevelDataModule.MaxUnLockLevel >= data.UnlockPreposition;
        // Crown text holds "id,value" entries separated by ';'. Empty entries such as a trailing
        // ';' are skipped, and a repeated id keeps its last value. For example, "1,30;2,60;" gives
        // {1: 30, 2: 60}.
        string[] arrayStr = item.Crown.Split(';');
        for (int i = 0; i < arrayStr.Length; i++)
        {
            if (!string.IsNullOrEmpty(arrayStr[i]))
            {
                string[] array = arrayStr[i].Split(',');
                int id = int.Parse(array[0]);
                float count = float.Parse(array[1]);
                dicCrown[id] = count;
            }
        }

    }
    private bool isEnterLevel;
    private string saveCrownKey;
    private string saveEnterLevelKey;
    private string savePromptKey;
    public bool IsEnterLevel
    {
        set { isEnterLevel = value; PlayerPrefsTools.SetData(saveEnterLevelKey, value); }
        get { return isEnterLevel; }
    }

    private LocalModels.Bean.Level_Item data;

    public LocalModels.Bean.Level_Item Data
    {
        get { return data; }
        set { data = value; }
    }

    private int crownCount;

    public int CrownCount
    {
        get { return crownCount; }
        set { crownCount = value; EventDispatcher.Instance.InvokeTrigger("Event_RefreshLevelItem", data.Level); PlayerPrefsTools.SetData(saveCrownKey, crownCount); }
    }

    private bool isUnLock;
    public bool IsUnLock
    {
        get { return isUnLock; }
        set { isUnLock = value; EventDispatcher.Instance.InvokeTrigger("Event_RefreshLevelItem", data.Level); }
    }
    /// <summary>
    /// True until PromptLvl stores the used flag for this level.
    /// </summary>
    public bool IsPromptFirst()
    {
        return !PlayerPrefsTools.GetBool(savePromptKey, false);
    }

    public void PromptLvl()
    {
        PlayerPrefsTools.SetData(savePromptKey, true);
    }
}

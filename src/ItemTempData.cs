/*
 * Wraps one ItemTemp_Award row with owned and selected flags kept in player prefs. Ownership is
 * stored per item under "Player_IsHave_<ID>". Selection is stored as one item ID per type (Flower,
 * Pen or Water).
 */
using UnityEngine;

public class ItemTempData
{
    private LocalModels.Bean.ItemTemp_Award data;
    private ItemTempType type;
    private bool isSelect;
    private bool isHave;
    private string isHaveKey = string.Empty;

    public ItemTempData(LocalModels.Bean.ItemTemp_Award data)
    {
        Data = data;
        Type = (ItemTempType)data.Type;
        string key = string.Empty;
        // Must be set before IsHave is assigned, because the IsHave setter writes to this key.
        isHaveKey = "Player_IsHave_" + data.ID.ToString();
        // Reads the type field, which the Type assignment above has already set. Other types leave
        // the key empty.
        switch (type)
        {
            case ItemTempType.Flower:
                key = "Player_Select_Flower_ID_";
                break;
            case ItemTempType.Pen:
                key = "Player_Select_Pen_ID_";
                break;
            case ItemTempType.Water:

                key = "Player_Select_Water_ID_";
                break;
        }

        IsHave = PlayerPrefsTools.GetBool(isHaveKey, false);
        // A stored ID selects only the matching item. If nothing is stored yet, the default row
        // (IsNormar == 1) becomes owned and selected and stores its ID, so rows of the same type
        // built after it read that key.
        if (PlayerPrefsTools.HasKey(key))
            IsSelect = PlayerPrefsTools.GetInt(key,0) == Data.ID;
        else if (data.IsNormar == 1)
        {
            IsHave = true;
            IsSelect = true;
            PlayerPrefsTools.SetData(key, Data.ID);
        }
    }

    public LocalModels.Bean.ItemTemp_Award Data
    {
        set { data = value; }
        get
        {
            return data;
        }
    }

    public ItemTempType Type
    {
        set { type = value; }
        get
        {
            return type;
        }
    }

    public bool IsSelect
    {
        set { isSelect = value; }
        get { return isSelect; }
    }

    public bool IsHave
    {
        set
        {
            isHave = value;
            // Each assignment persists, including the one made by the constructor.
            PlayerPrefsTools.SetData(isHaveKey,value);
        }
        get { return isHave; }
    }
}

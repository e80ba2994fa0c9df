/// <summary>
/// Wraps one shop configuration row and casts its numeric Type to ItemType once, so later changes
/// to Data do not update Type.
/// </summary>
public class ShopItemData : DataItemBase
{
    public ShopItemData(LocalModels.Bean.Shop_Shop data)
    {
        this.Data = data;
        this.Type = (ItemType)data.Type;
    }

    private LocalModels.Bean.Shop_Shop data;

    public LocalModels.Bean.Shop_Shop Data
    {
        get { return data; }
        set { data = value; }
    }

    private ItemType type;

    public ItemType Type
    {
        get { return type; }
        set { type = value; }
    }
}

using UnityEngine;

/// <summary>
/// Base of a list item's view.
/// </summary>
public class ViewItemBase : MonoBehaviour, IViewItemBase
{
    public virtual void InitView()
    {
    }

    public virtual void SetItemData(DataItemBase data, int itemIndex)
    {
    }
}

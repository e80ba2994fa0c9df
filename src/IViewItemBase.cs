using UnityEngine;

/// <summary>
/// Content Item(不要用它名称导致UI的Viewbase混淆)
/// </summary>
public interface IViewItemBase
{
    void InitView();
    /// <summary>
    /// itemIndex is passed alongside data so an item knows its position as well as its content.
    /// </summary>
    void SetItemData(DataItemBase data, int itemIndex);
}

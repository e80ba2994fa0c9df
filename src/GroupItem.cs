/*
 * Init calls InitView on each item in mItemList, in list order.
 */
using UnityEngine;
using System.Collections.Generic;

public class GroupItem : MonoBehaviour
{
	public List<ViewItemBase> mItemList;


	public void Init()
	{
		foreach (ViewItemBase curItem in mItemList)
		{
			curItem.InitView();
		}
	}
}

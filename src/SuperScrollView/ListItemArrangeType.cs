/*
 * Four directions for laying out list items, two vertical and two horizontal.
 */
using UnityEngine;

namespace SuperScrollView
{
    public enum ListItemArrangeType
    {
        TopToBottom,
        BottomToTop,
        LeftToRight,
        RightToLeft,
    }
}

/*
 * Snap states with explicit values 0 to 3: no target, target set, moving and finished.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

namespace SuperScrollView
{
    public enum SnapStatus
    {
        NoTargetSet = 0,
        TargetHasSet = 1,
        SnapMoving = 2,
        SnapMoveFinish = 3,
    }
}

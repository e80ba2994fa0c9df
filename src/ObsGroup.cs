/*
 * Grouping object that disables its own component after registering.
 */
using UnityEngine;

public class ObsGroup : ObsBase {

    public override void Register()
    {
        base.Register();
        enabled = false;
    }
}

/*
 * Body that stays in its start state until the flow-generation event makes it dynamic. The
 * listener is added on Register and removed on Unregister.
 */
using UnityEngine;

public class ObsDrop : ObsRigidbody
{
    public override void Register()
    {
        base.Register();
        EventDispatcher.Instance.AddListenerTrigger("Event_StartGeneratorFlowObj", OnGeneratorFlowObj);
    }

    public override void Unregister()
    {
        base.Unregister();
        EventDispatcher.Instance.RemoveListenerTrigger("Event_StartGeneratorFlowObj", OnGeneratorFlowObj);
    }

    void OnGeneratorFlowObj(object obj)
    {
        SetRigidbodyState(true);
    }
}

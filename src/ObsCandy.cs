/*
 * Candy that plays a sound on every collision and draws at sorting order 20. It keeps its
 * onStartBody state until the flow-generation event makes it dynamic, and its listener is removed
 * on Unregister.
 */
using UnityEngine;

public class ObsCandy : ObsRigidbody, ICollisionEnter2D
{
    public void OnCollisionEnter2D(Collision2D other)
    {
        PlaySoundManager.Instance.PlayAudio("candy", 1f, false);
    }

    public override void Register()
    {
        base.Register();
        var sr = GetComponent<SpriteRenderer>();
        if (sr != null)
        {
            sr.sortingOrder = 20;
        }
        EventDispatcher.Instance.AddListenerTrigger("Event_StartGeneratorFlowObj", OnGeneratorFlowObj );
    }

    public override void Unregister()
    {
        base.Unregister();
        EventDispatcher.Instance.RemoveListenerTrigger("Event_StartGeneratorFlowObj", OnGeneratorFlowObj );
    }

    void OnGeneratorFlowObj(object obj)
    {
        SetRigidbodyState(true);
    }
}

/*
 * Boundary that restarts the level when an object whose name contains "Obs_Candy" enters its
 * trigger while line drawing is enabled. It locks input, plays the monster's fail animation, waits
 * one second and then restarts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObsBoundRestartGame : ObsBase,ITriggerEnter2D
{
    public void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.name.Contains("Obs_Candy"))
        {
            if(DrawLineManager.Instance.IsDrawLineEnable)
                StartCoroutine(DelayRestart());
        }
    }

    IEnumerator DelayRestart()
    {
        EventDispatcher.Instance.InvokeTrigger("Event_RefreshGameState",GameState.LockOperate);
        EventDispatcher.Instance.InvokeTrigger("Event_Monster_Animation",ObsMonster.MosterAnimState.Fail);
        yield return new WaitForSeconds(1f);
        SingletonSelf<GameControl>.Instance.RestartGame();
    }
}

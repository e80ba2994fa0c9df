/*
 * Monster that reacts to nearby bodies with animation and sound. A candy entering its trigger sets
 * the animator's InRange flag and opens the mouth, and leaving clears the flag. Any other body
 * colliding for the first time plays Up, which is skipped while InRange is set. A colliding candy
 * starts WinGame, which locks input, pulls the candy in, plays Eat and broadcasts the win. Other
 * code can drive animations through Event_Monster_Animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class ObsMonster : ObsRigidbody, ICollisionEnter2D, ITriggerEnter2D, ITriggerExit2D
{
	private List<GameObject> hitObj = new List<GameObject>();
	public MosterAnimState animState = MosterAnimState.Idle;
	public Animator animatorControl;
	private GameObject candy;

	public enum MosterAnimState
	{
		Idle,
		Up,
		Open,
		Eat,
		Fail
	}

	public override void Register()
	{
		base.Register();
		if (animatorControl == null)
		{
			animatorControl = GetComponentInChildren<Animator>();
		}

		EventDispatcher.Instance.AddListenerTrigger("Event_StartGeneratorFlowObj", OnGeneratorFlowObj);
		EventDispatcher.Instance.AddListenerTrigger("Event_Monster_Animation", OnAnimation);
	}

    public override void Unregister()
    {
        base.Unregister();
        EventDispatcher.Instance.RemoveListenerTrigger("Event_StartGeneratorFlowObj", OnGeneratorFlowObj);
        EventDispatcher.Instance.RemoveListenerTrigger("Event_Monster_Animation", OnAnimation);
    }

    void OnAnimation(object obj)
    {
        // The payload must be a boxed MosterAnimState, otherwise the cast throws.
        PlayAnim((MosterAnimState)obj);
    }

    void OnGeneratorFlowObj(object obj)
    {
        SetRigidbodyState(true);
    }

    public bool IsCandy(GameObject obj)
    {
        // Exact name match, unlike the Contains check in ObsBoundRestartGame, so an object named
        // "Obs_Candy(Clone)" does not count.
        return obj.name == "Obs_Candy";
    }
    
    public void OnCollisionEnter2D(Collision2D other)
    {
        // Ignores objects with no Rigidbody2D on themselves or their children.
        if (other.transform.GetComponentInChildren<Rigidbody2D>() == null)
            return;
        
        if (IsCandy(other.gameObject))
        {
            candy = other.gameObject;
            StartCoroutine(WinGame());
        }
        else if (!hitObj.Contains(other.gameObject))
        {
            hitObj.Add(other.gameObject);
            PlayAnim(MosterAnimState.Up);
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.GetComponentInChildren<Rigidbody2D>() == null)
            return;

        if (IsCandy(other.gameObject))
        {
            animatorControl.SetBool("InRange", true);
            PlayAnim(MosterAnimState.Open);
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.GetComponentInChildren<Rigidbody2D>() == null)
            return;

        if (IsCandy(other.gameObject))
        {
            animatorControl.SetBool("InRange", false);
        }
    }

    public void PlayAnim(MosterAnimState state,bool playName = true)
    {
        if (animatorControl != null)
        {
            // Up is suppressed while a candy is in range, so it cannot replace the open-mouth
            // animation.
            if (animatorControl.GetBool("InRange") && state == MosterAnimState.Up)
            {
                return;
            }

            // Every state except Eat plays the monster sound. Eat plays the tongue sound, then
            // PlayEat adds the eat sound 0.5 s later.
            if (state != MosterAnimState.Eat)
            {
                PlaySoundManager.Instance.PlayAudio("monster", 1f, false);
            }
            else
            {
                PlaySoundManager.Instance.PlayAudio("tongue", 1f, false);
                StartCoroutine(PlayEat());
            }
            animState = state;
            // true plays the animator state named after the enum; false sets the integer "state"
            // parameter instead (Idle 0 through Fail 4).
            if(playName)
                animatorControl.Play(state.ToString());
            else
                animatorControl.SetInteger("state", (int)state);
        }
    }

    IEnumerator PlayEat()
    {
        yield return new WaitForSeconds(0.5f);
        PlaySoundManager.Instance.PlayAudio("eat", 1f, true);
    }

    /// <summary>
    /// Timeline: at 0 s input is locked and the candy tweens in, at 0.5 s Eat plays, and at 1.0 s
    /// WinLVL is broadcast.
    /// </summary>
    IEnumerator WinGame()
    {
        animatorControl.SetInteger("win",1);
        EventDispatcher.Instance.InvokeTrigger("Event_RefreshGameState",GameState.LockOperate);
        // The candy needs a Rigidbody2D and a CircleCollider2D. Making it kinematic and turning
        // off its collider keeps physics from moving it during the tween.
        candy.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        candy.GetComponent<CircleCollider2D>().enabled = false;
        candy.transform.DOMove(transform.position, 0.5f);
        candy.transform.DOScale(Vector3.zero, 0.5f);
        yield return new WaitForSeconds(0.5f);
        PlayAnim(MosterAnimState.Eat);
        yield return new WaitForSeconds(0.5f);
        EventDispatcher.Instance.InvokeTrigger("Event_RefreshGameState",GameState.WinLVL);
    }
}

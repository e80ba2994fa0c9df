// Stand-in for NGUI's UITweener: a one-shot tween that plays while enabled and disables itself when done.
using AnimationOrTween;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;

    private float mFactor;
    private Direction mDirection = Direction.Forward;

    protected virtual void Update()
    {
        // Uses scaled time. NGUI's UITweener ignores Time.timeScale by default, so pausing the
        // game stops this tween only.
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        mFactor = Mathf.Clamp01(mFactor + (mDirection == Direction.Reverse ? -step : step));
        Sample(mFactor);
        bool finished = mDirection == Direction.Reverse ? mFactor <= 0f : mFactor >= 1f;
        if (finished)
        {
            enabled = false;
        }
    }

    public void ResetToBeginning()
    {
        mFactor = mDirection == Direction.Reverse ? 1f : 0f;
        Sample(mFactor);
    }

    public void PlayForward()
    {
        Play(Direction.Forward);
    }

    public void PlayReverse()
    {
        Play(Direction.Reverse);
    }

    private void Play(Direction playDirection)
    {
        mDirection = playDirection;
        enabled = true;
    }

    protected abstract void Sample(float factor);
}

// Stand-in for DOTween's tween engine: a hidden per-object MonoBehaviour that advances one tween each frame.
using UnityEngine;

namespace DG.Tweening
{
    internal abstract class TweenDriver : MonoBehaviour
    {
        // Not serialised, so a copied object gets an idle driver that removes itself.
        private Transform target;
        private Vector3 startValue;
        private Vector3 endValue;
        private float duration;
        private float elapsed;

        public bool Finished { get; private set; }

        public Tweener Begin(Transform tweenTarget, Vector3 end, float seconds)
        {
            target = tweenTarget;
            startValue = Read(target);
            endValue = end;
            duration = seconds;
            elapsed = 0f;
            Finished = false;
            return new Tweener();
        }

        protected abstract Vector3 Read(Transform t);

        protected abstract void Write(Transform t, Vector3 value);

        protected void Update()
        {
            if (Finished)
            {
                return;
            }
            if (target == null)
            {
                Finish();
                return;
            }
            elapsed += Time.deltaTime;
            float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
            // Linear blend. DOTween's default ease is OutQuad, so the same call moves at a steady
            // speed here instead of slowing near the end.
            Write(target, startValue + (endValue - startValue) * t);
            if (t >= 1f)
            {
                Finish();
            }
        }

        private void Finish()
        {
            Finished = true;
            Destroy(this);
        }
    }

    internal sealed class MoveTweenDriver : TweenDriver
    {
        protected override Vector3 Read(Transform t)
        {
            return t.position;
        }

        protected override void Write(Transform t, Vector3 value)
        {
            t.position = value;
        }
    }

    internal sealed class ScaleTweenDriver : TweenDriver
    {
        protected override Vector3 Read(Transform t)
        {
            return t.localScale;
        }

        protected override void Write(Transform t, Vector3 value)
        {
            t.localScale = value;
        }
    }
}

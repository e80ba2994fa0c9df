// Stand-in for DOTween's DG.Tweening.ShortcutExtensions (only DOMove and DOScale on Transform).
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>Moves the world position to endValue over duration seconds (linear).</summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            MoveTweenDriver driver = Driver<MoveTweenDriver>(target);
            driver.snapping = snapping;
            return driver.Begin(target, endValue, duration);
        }

        /// <summary>Scales localScale to endValue over duration seconds (linear).</summary>
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Driver<ScaleTweenDriver>(target).Begin(target, endValue, duration);
        }

        // A running tween of the same kind on the same object is replaced; a finished one is
        // awaiting its destruction, so a new driver is added instead.
        private static T Driver<T>(Transform target) where T : TweenDriver, new()
        {
            T driver = target.gameObject.GetComponent<T>();
            if (driver == null || driver.Finished)
            {
                driver = target.gameObject.AddComponent<T>();
            }
            return driver;
        }
    }
}

// Stand-in for DOTween's DG.Tweening.ShortcutExtensions (only DOMove and DOScale on Transform).
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Driver<MoveTweenDriver>(target).Begin(target, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Driver<ScaleTweenDriver>(target).Begin(target, endValue, duration);
        }

        // A finished driver awaits its Destroy, so a new one is added.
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

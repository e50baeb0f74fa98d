// Replacement of DOTween (DG.Tweening): the shortcut, control and settings extension methods.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Every shortcut here ignores snapping, whereas DOTween rounds the tweened values to whole
        /// numbers when snapping is true.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, -1, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, new Vector3(endValue, 0f, 0f), 0, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, new Vector3(0f, endValue, 0f), 1, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.position, v => target.position = v, new Vector3(0f, endValue, 0f), 1, duration);
        }

        // Kills every tween of this target; returns how many. (No caller completes them.)
        public static int DOKill(this Component target, bool complete = false)
        {
            // The complete flag is ignored, so tweens stop where they stand; DOTween with complete
            // set to true first sends them to their end values.
            int count = 0;
            foreach (Tween t in DOTweenComponent.tweens.ToArray())
            {
                if (ReferenceEquals(t.target, target))
                {
                    t.Kill();
                    count++;
                }
            }
            return count;
        }
    }

    public static class TweenExtensions
    {
        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && t.playing;
        }

        public static bool IsActive(this Tween t)
        {
            return t != null && t.active;
        }

        // No caller passes complete = true.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null && t.active)
                t.Release();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }
    }
}

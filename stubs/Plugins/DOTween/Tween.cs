// Replacement of DOTween (DG.Tweening): tweens of a transform's position, run on the engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    // Values as in DOTween, so a serialized Ease keeps its meaning.
    public enum Ease
    {
        Unset = 0,
        Linear = 1,
        OutQuad = 6,
        InOutCubic = 10
    }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        public TweenCallback onComplete;
        internal TweenCallback onUpdate;
        internal Component target;
        internal float duration;
        internal float elapsed;
        internal Ease easeType = Ease.OutQuad;
        internal bool autoKill = true;
        internal bool active = true;
        internal bool playing = true;

        internal abstract void Apply(float t);

        internal void Advance(float deltaTime)
        {
            elapsed = Math.Min(elapsed + deltaTime, duration);
            Apply(duration > 0f ? Evaluate(easeType, elapsed / duration) : 1f);
            if (onUpdate != null)
                onUpdate();
            if (elapsed >= duration)
                Complete();
        }

        internal void Complete()
        {
            playing = false;
            if (autoKill)
                Release();
            if (onComplete != null)
                onComplete();
        }

        internal void Release()
        {
            active = false;
            playing = false;
            DOTweenComponent.tweens.Remove(this);
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InOutCubic:
                    return t < 0.5f ? 4f * t * t * t : 1f - (float)Math.Pow(-2f * t + 2f, 3) / 2f;
                default: // Unset and OutQuad: DOTween's default ease
                    return -t * (t - 2f);
            }
        }
    }

    public class Tweener : Tween
    {
        internal Func<Vector3> getter;
        internal Action<Vector3> setter;
        internal Vector3 startValue;
        internal Vector3 endValue;
        internal int axis; // -1: all axes, 0: x only, 1: y only

        internal Tweener(Component target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, int axis, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            // The start value is read when the tween is made, whereas DOTween reads it when the
            // tween starts, normally on the following update.
            this.startValue = getter();
            this.endValue = endValue;
            this.axis = axis;
            this.duration = duration;
            DOTweenComponent.Add(this);
        }

        // Restarts toward the new end value (a Vector3).
        public Tweener ChangeEndValue(object newEndValue, bool snapStartValue)
        {
            endValue = (Vector3)newEndValue;
            if (snapStartValue)
                startValue = getter();
            elapsed = 0f;
            playing = active;
            return this;
        }

        internal override void Apply(float t)
        {
            Vector3 v = axis < 0 ? new Vector3(0f, 0f, 0f) : getter();
            if (axis != 1)
                v.x = startValue.x + (endValue.x - startValue.x) * t;
            if (axis != 0)
                v.y = startValue.y + (endValue.y - startValue.y) * t;
            if (axis < 0)
                v.z = startValue.z + (endValue.z - startValue.z) * t;
            setter(v);
        }
    }

    // The hidden "[DOTween]" object whose Update advances every live tween.
    internal class DOTweenComponent : MonoBehaviour
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent instance;

        internal static void Add(Tween t)
        {
            if (instance == null)
            {
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                instance = go.AddComponent<DOTweenComponent>();
                DontDestroyOnLoad(go);
            }
            tweens.Add(t);
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active)
                    continue;
                if (t.target == null)
                    t.Release();
                else if (t.playing)
                    t.Advance(Time.deltaTime);
            }
        }
    }
}

// Stand-in for DOTween (DG.Tweening), not DOTween itself: the delayed call and the audio fade that
// src/ uses. Tweens advance on scaled time once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear }

    public class Tween
    {
        internal static readonly List<Tween> all = new List<Tween>();
        internal float duration, elapsed;
        internal bool started;
        internal TweenCallback onStart, onComplete;

        internal Tween(float duration)
        {
            this.duration = duration;
            all.Add(this);
        }

        internal virtual void Begin() { }
        internal virtual void Apply(float t) { }

        internal static void StepAll(float dt)
        {
            foreach (Tween t in all.ToArray())
            {
                t.Step(dt);
            }
        }

        void Step(float dt)
        {
            if (!all.Contains(this))
            {
                return;
            }
            Launch();
            elapsed += dt;
            if (elapsed < duration)
            {
                Apply(elapsed / duration);
            }
            else
            {
                Complete();
            }
        }

        void Launch()
        {
            if (!started)
            {
                started = true;
                Begin();
                onStart?.Invoke();
            }
        }

        /// <summary>Jumps to the end and fires OnComplete.</summary>
        public void Complete()
        {
            if (!all.Remove(this))
            {
                return;
            }
            Launch();
            Apply(1f);
            onComplete?.Invoke();
        }
    }

    public class Tweener : Tween
    {
        readonly Func<float> getter;
        readonly Action<float> setter;
        readonly float to;
        float from;

        internal Tweener(Func<float> getter, Action<float> setter, float to, float duration) : base(duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.to = to;
        }

        internal override void Begin() => from = getter();
        internal override void Apply(float t) => setter(from + (to - from) * t);
    }

    public static class TweenSettingsExtensions
    {
        // Linear is the only ease this game asks for, and the only one the stand-in runs.
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class DOVirtual
    {
        /// <summary>
        /// Here the delay advances on scaled time, so a timeScale of 0 holds it. DOTween's
        /// DelayedCall ignores Time.timeScale by default.
        /// </summary>
        public static Tween DelayedCall(float delay, TweenCallback callback)
        {
            return new Tween(delay).OnComplete(callback);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            return new Tweener(() => target.volume, v => target.volume = v, endValue, duration);
        }
    }
}

// Stand-in for DOTween (DG.Tweening): the members the game calls, with real interpolation and easing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { Linear, OutQuad, InBack, OutBack, OutBounce }

    public class Tween
    {
        internal object target;
        internal float duration, delay, elapsed;
        internal bool unscaled, started, dead;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onStart, onUpdate, onComplete;
        // Reads the start value when the tween starts; returns the setter taking eased progress.
        internal Func<Action<float>> begin;
        internal Action<float> apply;
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(null, duration, () => { float s = getter(); return p => setter(s + (endValue - s) * p); });
        }

        public static bool IsTweening(object target)
        {
            return tweens.Exists(t => !t.dead && ReferenceEquals(t.target, target));
        }

        public static void KillAll()
        {
            foreach (var t in tweens) t.dead = true;
            tweens.Clear();
        }

        internal static int Kill(Func<object, bool> match)
        {
            int n = 0;
            foreach (var t in tweens)
                if (!t.dead && match(t.target)) { t.dead = true; n++; }
            tweens.RemoveAll(t => t.dead);
            return n;
        }

        internal static Tweener Add(object target, float duration, Func<Action<float>> begin)
        {
            var t = new Tweener { target = target, duration = duration, begin = begin };
            tweens.Add(t);
            return t;
        }

        internal static void Tick(float deltaTime, float unscaledDeltaTime)
        {
            const float eps = 1e-4f;
            foreach (var t in tweens.ToArray())
            {
                if (t.dead) continue;
                if (t.target is UnityEngine.Object o && o == null) { t.dead = true; continue; }
                t.elapsed += t.unscaled ? unscaledDeltaTime : deltaTime;
                if (t.elapsed + eps < t.delay) continue;
                if (!t.started)
                {
                    t.started = true;
                    Run(() => t.apply = t.begin());
                    Call(t.onStart);
                    if (t.dead) continue;
                }
                float run = t.elapsed - t.delay;
                float p = run + eps >= t.duration ? 1 : Math.Max(0, run) / t.duration;
                if (t.apply != null) Run(() => t.apply(Evaluate(t.ease, p)));
                Call(t.onUpdate);
                if (p >= 1 && !t.dead)
                {
                    t.dead = true;
                    Call(t.onComplete);
                }
            }
            tweens.RemoveAll(t => t.dead);
        }

        static void Run(Action a)
        {
            if (a == null) return;
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static void Call(TweenCallback c)
        {
            if (c != null) Run(() => c());
        }

        static float Evaluate(Ease ease, float p)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return p;
                case Ease.InBack: return p * p * ((s + 1) * p - s);
                case Ease.OutBack: p -= 1; return p * p * ((s + 1) * p + s) + 1;
                case Ease.OutBounce:
                    if (p < 1 / 2.75f) return 7.5625f * p * p;
                    if (p < 2 / 2.75f) { p -= 1.5f / 2.75f; return 7.5625f * p * p + 0.75f; }
                    if (p < 2.5f / 2.75f) { p -= 2.25f / 2.75f; return 7.5625f * p * p + 0.9375f; }
                    p -= 2.625f / 2.75f; return 7.5625f * p * p + 0.984375f;
                default: return -p * (p - 2);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween where it is, without its OnComplete; a null tween is ignored.</summary>
        public static void Kill(this Tween t) { if (t != null) t.dead = true; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(target, duration, () => { var s = target.position; return p => target.position = s + (endValue - s) * p; });
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Add(target, duration, () =>
            {
                float s = target.position.y;
                return p => { var v = target.position; v.y = s + (endValue - s) * p; target.position = v; };
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Add(target, duration, () =>
            {
                float s = target.localPosition.y;
                return p => { var v = target.localPosition; v.y = s + (endValue - s) * p; target.localPosition = v; };
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(target, duration, () => { var s = target.localScale; return p => target.localScale = s + (endValue - s) * p; });
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return DOTween.Add(target, duration, () =>
            {
                float s = target.localScale.y;
                return p => { var v = target.localScale; v.y = s + (endValue - s) * p; target.localScale = v; };
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Add(target, duration, () => { float s = target.alpha; return p => target.alpha = s + (endValue - s) * p; });
        }

        /// <summary>Kills the tweens whose target is this component or its transform.</summary>
        public static int DOKill(this Component target)
        {
            object tr = target == null ? null : target.transform;
            // Unlike DOTween, whose Component.DOKill kills only tweens whose target or id is that
            // component, this stub also kills tweens on the component's transform. So a script's
            // DOKill stops DOMove or DOScale tweens on its object too.
            return DOTween.Kill(o => o != null && (ReferenceEquals(o, target) || ReferenceEquals(o, tr)));
        }
    }
}

// Stand-in for the DOTween plug-in: tweens run over game time on the player loop, apply their end
// value, honour SetDelay and Sequence.Append order, and call OnStart, OnStepComplete and OnComplete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Tweens join a shared active list, and one updater, hooked into the scene on first use,
    /// drives them each frame: it adds Time.deltaTime to a tween's elapsed time and calls Goto,
    /// which starts the tween, applies the eased value and fires its callbacks at the end. Append
    /// takes a tween off that list, so its sequence drives it on the sequence's own timeline. Only
    /// five eases exist, and after Linear their numbers differ from the plug-in's.
    /// </summary>
    public enum Ease { Linear = 1, OutSine, InOutSine, OutQuad, InOutCubic }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal float delay, elapsed;
        internal bool started, completed, killed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onStart, onComplete, onStepComplete;
        internal abstract float Duration { get; }
        internal float FullDuration { get { return delay + Duration; } }

        internal static float Eval(Ease e, float t)
        {
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
                case Ease.InOutCubic: return t < .5f ? 4 * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 3) / 2;
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        /// <summary>Moves the tween to a time position (delay included).</summary>
        internal void Goto(float pos)
        {
            if (killed || completed || pos < delay) return;
            if (!started)
            {
                started = true;
                if (!Begin()) { killed = true; return; }
                onStart?.Invoke();
            }
            float local = pos - delay;
            Apply(local);
            if (local >= Duration && !completed)
            {
                completed = true;
                onStepComplete?.Invoke();
                onComplete?.Invoke();
            }
        }
        internal abstract bool Begin();
        internal abstract void Apply(float local);
    }

    public sealed class Tweener : Tween
    {
        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> setter;
        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            this.target = target; this.duration = duration; this.begin = begin;
            DOTween.active.Add(this);
        }
        internal override float Duration { get { return duration; } }
        internal override bool Begin() { if (target == null) return false; setter = begin(); return true; }
        internal override void Apply(float local)
        {
            if (target == null) { killed = true; return; }
            float t = duration <= 0 ? 1f : Math.Min(1f, local / duration);
            setter(Eval(ease, t));
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float length;
        internal Sequence() { ease = Ease.Linear; DOTween.active.Add(this); }
        internal override float Duration { get { return length; } }
        internal override bool Begin() { return true; }
        internal override void Apply(float local)
        {
            foreach (var (at, tween) in items.ToList()) if (local >= at) tween.Goto(local - at);
        }
        public Sequence Append(Tween t)
        {
            DOTween.active.Remove(t);
            items.Add((length, t));
            length += t.FullDuration;
            return this;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();
        static bool hooked;

        static void Hook()
        {
            if (hooked) return;
            hooked = true;
            UnityEngine.Scene.AddUpdater(() =>
            {
                foreach (var t in active.ToList())
                {
                    t.elapsed += Time.deltaTime;
                    t.Goto(t.elapsed);
                    if (t.completed || t.killed) active.Remove(t);
                }
            });
        }

        public static Sequence Sequence() { Hook(); return new Sequence(); }
        /// <summary>
        /// The plug-in's KillAll returns how many tweens it killed and can complete them first.
        /// Here it returns nothing and only marks the listed tweens killed, without calling any
        /// callbacks.
        /// </summary>
        public static void KillAll() { foreach (var t in active) t.killed = true; active.Clear(); }
        internal static Tweener To(UnityEngine.Object target, float duration, Func<Action<float>> begin) { Hook(); return new Tweener(target, duration, begin); }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T OnStart<T>(this T t, TweenCallback cb) where T : Tween { t.onStart = cb; return t; }
        public static T OnComplete<T>(this T t, TweenCallback cb) where T : Tween { t.onComplete = cb; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback cb) where T : Tween { t.onStepComplete = cb; return t; }
    }

    public static class ShortcutExtensions
    {
        static Func<Action<float>> Lerp(Func<float> get, Action<float> set, float to)
        {
            return () => { float from = get(); return k => set(from + (to - from) * k); };
        }
        static Func<Action<float>> Lerp(Func<Color> get, Action<Color> set, Color to)
        {
            return () => { Color from = get(); return k => set(new Color(from.r + (to.r - from.r) * k, from.g + (to.g - from.g) * k, from.b + (to.b - from.b) * k, from.a + (to.a - from.a) * k)); };
        }

        public static Tweener DOLocalMoveX(this Transform t, float to, float d)
        {
            return DOTween.To(t, d, Lerp(() => t.localPosition.x, v => { var p = t.localPosition; p.x = v; t.localPosition = p; }, to));
        }
        public static Tweener DOLocalMoveY(this Transform t, float to, float d)
        {
            return DOTween.To(t, d, Lerp(() => t.localPosition.y, v => { var p = t.localPosition; p.y = v; t.localPosition = p; }, to));
        }
        public static Tweener DOScale(this Transform t, float to, float d)
        {
            return DOTween.To(t, d, () =>
            {
                var from = t.localScale;
                return k => t.localScale = from + (new Vector3(to, to, to) - from) * k;
            });
        }
        public static Tweener DOColor(this SpriteRenderer r, Color to, float d) { return DOTween.To(r, d, Lerp(() => r.color, c => r.color = c, to)); }
        public static Tweener DOFade(this SpriteRenderer r, float to, float d)
        {
            return DOTween.To(r, d, Lerp(() => r.color.a, a => { var c = r.color; c.a = a; r.color = c; }, to));
        }
        public static Tweener DOFade(this TMPro.TMP_Text r, float to, float d)
        {
            return DOTween.To(r, d, Lerp(() => r.color.a, a => { var c = r.color; c.a = a; r.color = c; }, to));
        }
    }
}

namespace DG.Tweening.Core
{
    /// <summary>Typed tweener base of the plug-in; the scripts only import its namespace.</summary>
    public abstract class TweenerCore { }
}

// Stand-in for DOTween (DG.Tweening): transform, text and colour tweens over game time, with ease, loops, pause and completion callbacks.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Moves transforms, Text colours and typed Text along a tween: each shortcut records the start
    /// value and adds a Tweener whose apply delegate TweenRunner calls once a frame, from
    /// Engine.Tick, with the eased progress. Finished, killed and orphaned tweens are dropped after
    /// each pass.
    /// </summary>
    public delegate void TweenCallback();

    /// <summary>
    /// This stub has only these two eases, unlike DOTween, which offers many more.
    /// </summary>
    public enum Ease { Linear, OutQuad }

    public enum LoopType { Restart, Yoyo }

    /// <summary>One running tween. It advances in Engine.Tick by Time.deltaTime while playing.</summary>
    public class Tween
    {
        internal object target;
        internal float duration;
        internal float elapsed;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal bool playing = true;
        internal bool killed;
        internal TweenCallback onComplete;
        internal Action<float> apply;   // sets the target for an eased progress 0..1

        internal static float Eased(Ease ease, float t)
        {
            return ease == Ease.Linear ? t : t * (2f - t);
        }

        /// <summary>Sets the end value: the start after an even number of yoyo loops.</summary>
        internal void ApplyEnd()
        {
            bool backAtStart = loopType == LoopType.Yoyo && loops > 0 && (loops - 1) % 2 == 1;
            apply(backAtStart ? 0f : 1f);
        }

        /// <summary>Moves this tween on by dt; returns true when it has just ended.</summary>
        internal bool Advance(float dt)
        {
            elapsed += dt;
            if (loops >= 0 && elapsed >= duration * loops)
            {
                ApplyEnd();
                return true;
            }
            float local = elapsed;
            int loop = 0;
            if (duration > 0f)
            {
                loop = (int)(elapsed / duration);
                local = elapsed - loop * duration;
            }
            float t = duration > 0f ? local / duration : 1f;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
            apply(Eased(ease, t));
            return false;
        }
    }

    public class Tweener : Tween
    {
    }

    /// <summary>The running tweens, advanced once a frame from Engine.Tick.</summary>
    internal static class TweenRunner
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static TweenRunner()
        {
            Engine.Tick += Update;
            Engine.Resetting += () => tweens.Clear();
        }

        internal static Tweener Add(object target, float duration, Action<float> apply)
        {
            Tweener t = new Tweener { target = target, duration = duration, apply = apply };
            tweens.Add(t);
            return t;
        }

        static bool TargetGone(object target)
        {
            UnityEngine.Object o = target as UnityEngine.Object;
            return o == null;
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            // By index: tweens made by a callback during this pass start this frame too.
            for (int i = 0; i < tweens.Count; i++)
            {
                Tween t = tweens[i];
                if (t.killed) continue;
                if (TargetGone(t.target)) { t.killed = true; continue; }
                if (!t.playing) continue;
                if (!t.Advance(dt)) continue;
                t.killed = true;
                Complete(t);
            }
            tweens.RemoveAll(t => t.killed);
        }

        internal static void Complete(Tween t)
        {
            if (t.onComplete == null) return;
            try { t.onComplete(); }
            catch (Exception e) { Engine.Report(e); }
        }

        internal static void ForTarget(object target, Action<Tween> action)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.killed && ReferenceEquals(t.target, target)) action(t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float p)
        {
            return a + (b - a) * p;
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.position;
            return TweenRunner.Add(target, duration, p => target.position = Lerp(start, endValue, p));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localPosition;
            return TweenRunner.Add(target, duration, p => target.localPosition = Lerp(start, endValue, p));
        }

        /// <summary>Turns each axis the shorter way round to the end angles.</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localEulerAngles;
            Vector3 delta = new Vector3(Shortest(start.x, endValue.x), Shortest(start.y, endValue.y), Shortest(start.z, endValue.z));
            return TweenRunner.Add(target, duration, p => target.localEulerAngles = start + delta * p);
        }

        static float Shortest(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return d;
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localScale;
            return TweenRunner.Add(target, duration, p => target.localScale = Lerp(start, endValue, p));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOColor(this Text target, Color endValue, float duration)
        {
            Color a = target.color;
            return TweenRunner.Add(target, duration, p => target.color = new Color(
                a.r + (endValue.r - a.r) * p, a.g + (endValue.g - a.g) * p,
                a.b + (endValue.b - a.b) * p, a.a + (endValue.a - a.a) * p));
        }

        /// <summary>Types endValue out character by character. A rich-text tag counts as no character
        /// and is written whole; tags still open at the cut are closed.</summary>
        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            endValue = endValue ?? "";
            int visible = 0;
            for (int i = 0; i < endValue.Length; i++)
            {
                int close = endValue[i] == '<' ? endValue.IndexOf('>', i) : -1;
                if (close >= 0) i = close; else visible++;
            }
            return TweenRunner.Add(target, duration, p => target.text = Typed(endValue, (int)(visible * p + 0.0001f)));
        }

        static string Typed(string s, int count)
        {
            StringBuilder sb = new StringBuilder();
            List<string> open = new List<string>();
            int shown = 0;
            for (int i = 0; i < s.Length; i++)
            {
                int close = s[i] == '<' ? s.IndexOf('>', i) : -1;
                if (close < 0)
                {
                    if (shown == count) break;
                    sb.Append(s[i]);
                    shown++;
                    continue;
                }
                string tag = s.Substring(i, close - i + 1);
                i = close;
                if (tag.StartsWith("</"))
                {
                    if (open.Count > 0) open.RemoveAt(open.Count - 1);
                    sb.Append(tag);
                }
                else if (shown < count)
                {
                    open.Add(tag.Substring(1, tag.Length - 2).Split('=')[0]);
                    sb.Append(tag);
                }
            }
            for (int k = open.Count - 1; k >= 0; k--) sb.Append("</" + open[k] + ">");
            return sb.ToString();
        }

        public static void DOPlay(this Transform target)
        {
            TweenRunner.ForTarget(target, t => t.playing = true);
        }

        public static void DOPause(this Transform target)
        {
            TweenRunner.ForTarget(target, t => t.playing = false);
        }

        public static void DOKill(this Transform target)
        {
            TweenRunner.ForTarget(target, t => t.killed = true);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        /// <summary>loops -1 repeats forever and never completes.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops < 0 ? -1 : Math.Max(1, loops);
            t.loopType = loopType;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null) t.playing = true;
            return t;
        }

        /// <summary>Stops the tween where it is; a null tween is left alone.</summary>
        public static void Kill(this Tween t, bool complete)
        {
            // This stub ignores complete: the tween stops where it is and onComplete never runs.
            // In DOTween, Kill(true) first jumps the tween to its end value and fires its
            // completion callback.
            if (t != null) t.killed = true;
        }
    }
}

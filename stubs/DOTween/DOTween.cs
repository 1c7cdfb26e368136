// Stand-in for DOTween (DG.Tweening), written for this game as a working replacement: a tween moves
// one property of its target from the value it has when the tween first plays to its end value,
// over its duration in game time, eased; it can be played forward and backward by its target. A
// hidden behaviour advances the tweens each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only six eases are defined here, numbered from 1 in this order, while DOTween's own Ease has
    /// many more, so a stored ease number need not match DOTween's.
    /// </summary>
    public enum Ease
    {
        Linear = 1,
        InQuad = 2,
        OutQuad = 3,
        InOutQuad = 4,
        InOutCirc = 5,
        OutBack = 6,
    }

    public class Tween
    {
        internal object target;
        internal float duration;
        internal float elapsed;
        internal bool forward = true;
        internal bool playing = true;
        internal bool started;
        internal bool autoKill = true;
        internal bool killed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal TweenCallback onStepComplete;
        internal Action capture;
        internal Action<float> apply;

        public bool IsPlaying()
        {
            return playing && !killed;
        }

        /// <summary>
        /// Advances the tween; at either end it stops and fires OnStepComplete, and at the forward
        /// end also OnComplete, after which an auto-killed tween is gone.
        /// </summary>
        internal void Update(float deltaTime)
        {
            if (!playing || killed)
            {
                return;
            }
            if (!started)
            {
                started = true;
                capture();
            }
            elapsed = Mathf.Clamp(elapsed + (forward ? deltaTime : -deltaTime), 0, duration);
            apply(Eased(duration <= 0 ? 1 : elapsed / duration));
            bool atEnd = forward ? elapsed >= duration : elapsed <= 0;
            if (!atEnd)
            {
                return;
            }
            playing = false;
            if (onStepComplete != null)
            {
                onStepComplete();
            }
            if (forward)
            {
                if (onComplete != null)
                {
                    onComplete();
                }
                if (autoKill)
                {
                    killed = true;
                }
            }
        }

        private float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InQuad:
                    return t * t;
                case Ease.InOutQuad:
                    return t < 0.5f ? 2 * t * t : 1 - Mathf.Pow(-2 * t + 2, 2) / 2;
                case Ease.InOutCirc:
                    return t < 0.5f ? (1 - Mathf.Sqrt(1 - Mathf.Pow(2 * t, 2))) / 2 : (Mathf.Sqrt(1 - Mathf.Pow(-2 * t + 2, 2)) + 1) / 2;
                case Ease.OutBack:
                    const float c1 = 1.70158f;
                    return 1 + (c1 + 1) * Mathf.Pow(t - 1, 3) + c1 * Mathf.Pow(t - 1, 2);
                default:
                    return 1 - (1 - t) * (1 - t);
            }
        }

        /// <summary>
        /// Plays toward the given end; a tween already there stays still.
        /// </summary>
        internal void PlayToward(bool toForward)
        {
            if (killed)
            {
                return;
            }
            forward = toForward;
            bool atEnd = forward ? elapsed >= duration && started : elapsed <= 0;
            playing = !atEnd;
        }
    }

    public class Tweener : Tween
    {
    }

    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }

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

        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStepComplete = action;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            t.playing = false;
            return t;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        private static GameObject runner;

        internal static Tweener To<TV>(object target, Func<TV> getter, Action<TV> setter, TV endValue, float duration, Func<TV, TV, float, TV> lerp)
        {
            if (runner == null)
            {
                runner = new GameObject("[DOTween]");
                runner.AddComponent<TweenRunner>();
            }
            TV start = default(TV);
            var tween = new Tweener { target = target, duration = duration };
            tween.capture = () => start = getter();
            tween.apply = t => setter(lerp(start, endValue, t));
            tweens.Add(tween);
            return tween;
        }

        /// <summary>
        /// The complete argument is ignored in this stub: every tween is killed where it stands,
        /// while DOTween's KillAll(true) first completes the tweens, firing their OnComplete.
        /// </summary>
        public static int KillAll(bool complete = false)
        {
            int count = tweens.Count(t => !t.killed);
            foreach (Tween t in tweens)
            {
                t.killed = true;
            }
            tweens.Clear();
            return count;
        }

        internal static int Play(object target, bool? toForward)
        {
            int count = 0;
            foreach (Tween t in tweens.Where(t => ReferenceEquals(t.target, target) && !t.killed).ToList())
            {
                t.PlayToward(toForward ?? t.forward);
                count++;
            }
            return count;
        }

        /// <summary>
        /// Kills the live tweens of a target; with complete, each one not yet at its forward end
        /// first goes there, firing its callbacks.
        /// </summary>
        internal static int Kill(object target, bool complete)
        {
            int count = 0;
            foreach (Tween t in tweens.Where(t => ReferenceEquals(t.target, target) && !t.killed).ToList())
            {
                if (complete && !(t.started && t.elapsed >= t.duration))
                {
                    t.forward = t.playing = true;
                    t.Update(t.duration);
                }
                t.killed = true;
                count++;
            }
            return count;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in tweens.ToList())
            {
                t.Update(deltaTime);
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    internal class TweenRunner : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }

    public static class ShortcutExtensions
    {
        private static Vector3 Lerp3(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * t;
        }

        /// <summary>
        /// Snapping is ignored in this stub, while DOTween rounds the tweened values to whole
        /// numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, () => target.position, v => target.position = v, endValue, duration, Lerp3);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, () => target.localScale, v => target.localScale = v, endValue, duration, Lerp3);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static int DOPlay(this Component target)
        {
            return DOTween.Play(target, null);
        }

        public static int DOPlayForward(this Component target)
        {
            return DOTween.Play(target, true);
        }

        public static int DOPlayBackwards(this Component target)
        {
            return DOTween.Play(target, false);
        }
    }

    public static class ShortcutExtensions46
    {
        private static Vector3 Lerp3(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * t;
        }

        private static float LerpF(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        /// <summary>
        /// As with DOMove, snapping is ignored here and in DOAnchorPos3D and DOSizeDelta, while
        /// DOTween rounds the tweened values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, () => target.anchoredPosition3D, v => target.anchoredPosition3D = v, new Vector3(endValue.x, endValue.y, target.anchoredPosition3D.z), duration, Lerp3);
        }

        public static Tweener DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, () => target.anchoredPosition3D, v => target.anchoredPosition3D = v, endValue, duration, Lerp3);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, () => (Vector3)target.sizeDelta, v => target.sizeDelta = v, (Vector3)endValue, duration, Lerp3);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.alpha, v => target.alpha = v, endValue, duration, LerpF);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.color.a, v => target.color = new Color(target.color.r, target.color.g, target.color.b, v), endValue, duration, LerpF);
        }
    }
}

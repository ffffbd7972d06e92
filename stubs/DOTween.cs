// Stand-in for DOTween (DG.Tweening), which no registry serves: a small working replacement for the
// three tweens the scripts use. Each moves its value frame by frame over the duration (scaled time),
// ends exactly on the target, then runs its OnComplete callback.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        readonly Transform target;
        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        Action onComplete;

        internal Tween(Transform target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        internal static void UpdateAll(float deltaTime)
        {
            foreach (var tween in running.ToList())
            {
                if (tween.target == null)
                {
                    running.Remove(tween);
                    continue;
                }
                tween.elapsed += deltaTime;
                float progress = Math.Min(1, tween.elapsed / tween.duration);
                tween.apply(progress);
                if (progress >= 1)
                {
                    running.Remove(tween);
                    tween.onComplete?.Invoke();
                }
            }
        }

        /// <summary>
        /// Progress is applied linearly in this stub, while DOTween eases by default (OutQuad), so
        /// in-between values differ. The end values are the same.
        /// </summary>
        internal static float Lerp(float from, float to, float progress) => progress >= 1 ? to : from + (to - from) * progress;

        internal static Vector3 Lerp(Vector3 from, Vector3 to, float progress) => progress >= 1 ? to : from + (to - from) * progress;
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = target.localPosition.y;
            return new Tween(target, duration, p => target.localPosition.y = Tween.Lerp(from, endValue, p));
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            var from = target.localScale;
            return new Tween(target, duration, p => target.localScale = Tween.Lerp(from, new Vector3(endValue, endValue, endValue), p));
        }

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration)
        {
            var from = target.rotation.eulerAngles;
            return new Tween(target, duration, p => target.rotation.eulerAngles = Tween.Lerp(from, endValue, p));
        }
    }
}

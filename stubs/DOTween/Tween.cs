// Stand-in for DOTween (not served): a tween moves one value over the frame loop, in unscaled time, and
// calls OnComplete at its end; it stops when its target is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        readonly Component target;
        readonly Action<float> set;
        readonly float from, to, duration;
        float elapsed;
        TweenCallback complete;

        internal Tween(Component target, float from, float to, float duration, Action<float> set)
        {
            this.target = target;
            this.from = from;
            this.to = to;
            this.duration = duration;
            this.set = set;
            running.Add(this);
        }

        public Tween OnComplete(TweenCallback action)
        {
            complete = action;
            return this;
        }

        internal static void StepAll(float dt)
        {
            foreach (var t in running.ToArray())
            {
                if (t.target.gameObject.destroyed)
                {
                    running.Remove(t);
                    continue;
                }
                t.elapsed += dt;
                float k = Math.Min(1, t.elapsed / t.duration);
                t.set(t.from + (t.to - t.from) * k);
                if (k >= 1)
                {
                    running.Remove(t);
                    t.complete?.Invoke();
                }
            }
        }
    }
}

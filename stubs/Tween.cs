// Stand-in for the tween plug-ins HOTween (Holoville.HOTween) and DOTween (DG.Tweening): one linear
// tween core, run by the engine stand-in's frame loop, moves a Vector3 or Color field or property of
// its target from its value now to the given one. Eases are taken and not applied.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween.Core
{
    public class Tweener
    {
        internal static List<Tweener> Running = new List<Tweener>();
        internal object target, id;
        internal Action onComplete;
        internal int loops = 1;
        internal bool yoyo;
        MemberInfo member;
        object from, to;
        float duration, time;

        internal Tweener(object target, float duration, string property, object to)
        {
            this.target = target;
            this.duration = duration;
            this.to = to;
            member = target.GetType().GetMember(property)[0];
            from = member is PropertyInfo p ? p.GetValue(target) : ((FieldInfo)member).GetValue(target);
            Running.Add(this);
        }

        internal static void StepAll(float dt)
        {
            foreach (Tweener t in Running.ToArray())
            {
                if (Running.Contains(t))
                {
                    t.Step(dt);
                }
            }
        }

        void Step(float dt)
        {
            time = Math.Min(time + dt, duration);
            float k = duration > 0 ? time / duration : 1f;
            // Only Color and Vector3 end values are blended; any other type fails the Vector3 cast
            // on a frame before the end, whereas HOTween and DOTween also tween floats and other
            // types.
            object value = k >= 1f ? to : to is Color c ? Color.Lerp((Color)from, c, k) : Vector3.Lerp((Vector3)from, (Vector3)to, k);
            if (member is PropertyInfo p)
            {
                p.SetValue(target, value);
            }
            else
            {
                ((FieldInfo)member).SetValue(target, value);
            }
            if (k < 1f)
            {
                return;
            }
            // A loop count of -1 or 0 runs the tween once here (-1 becomes -2, not above 0),
            // whereas HOTween takes -1 as looping forever.
            if (--loops > 0)
            {
                time = 0;
                if (yoyo)
                {
                    (from, to) = (to, from);
                }
                return;
            }
            Running.Remove(this);
            onComplete?.Invoke();
        }

        /// <summary>
        /// Stops, without completing, the tweens of a target or of an id.
        /// </summary>
        internal static void Kill(object targetOrId)
        {
            Running.RemoveAll(t => t.target == targetOrId || Equals(t.id, targetOrId));
        }
    }
}

namespace Holoville.HOTween
{
    public enum EaseType { EaseOutElastic, EaseInOutBack, EaseInQuint }

    public enum LoopType { Yoyo }

    public class TweenParms
    {
        internal string property;
        internal object endValue;
        internal Action onComplete;

        public TweenParms Prop(string property, object endValue)
        {
            this.property = property;
            this.endValue = endValue;
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            return this;
        }

        public TweenParms OnComplete(Action function)
        {
            onComplete = function;
            return this;
        }
    }

    public static class HOTween
    {
        public static Tweener To(object target, float duration, TweenParms parms)
        {
            return new Tweener(target, duration, parms.property, parms.endValue) { onComplete = parms.onComplete };
        }

        public static void Kill(object target)
        {
            Tweener.Kill(target);
        }
    }

    public class SequenceParms
    {
        internal int loops;
        internal LoopType loopType;

        public SequenceParms Loops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }
    }

    /// <summary>
    /// A sequence of the one tween its callers append.
    /// </summary>
    public class Sequence
    {
        SequenceParms parms;
        Tweener tween;

        public Sequence(SequenceParms parms)
        {
            this.parms = parms;
        }

        public void Append(Tweener t)
        {
            Tweener.Running.Remove(t);
            t.id = this;
            // A later Append replaces this tween and drops the earlier one, unlike HOTween, whose
            // sequences play appended tweens one after another.
            tween = t;
        }

        public void Play()
        {
            tween.loops = parms.loops;
            tween.yoyo = parms.loopType == LoopType.Yoyo;
            Tweener.Running.Add(tween);
        }
    }
}

namespace DG.Tweening
{
    public enum Ease { OutElastic, OutBack, InOutBack }

    public static class DOTween
    {
        public static void Kill(object targetOrId)
        {
            Tweener.Kill(targetOrId);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, "localScale", endValue);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, "localPosition", endValue);
        }

        public static Tweener SetEase(this Tweener t, Ease ease)
        {
            return t;
        }

        public static Tweener SetId(this Tweener t, object id)
        {
            t.id = id;
            return t;
        }

        public static Tweener OnComplete(this Tweener t, Action action)
        {
            t.onComplete = action;
            return t;
        }
    }
}

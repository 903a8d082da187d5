// Replacement for DOTween (DG.Tweening): linear tweens of Vector3 values, yoyo loops and sequences,
// stepped each frame with Time.deltaTime by a hidden GameObject's script, as in the player.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LogBehaviour { ErrorsOnly }

    // The one loop type the scripts use: every second loop runs back.
    public enum LoopType { Yoyo }

    public static class DOTween
    {
        static readonly List<Tween> playing = new List<Tween>(), made = new List<Tween>();
        static Stepper stepper;

        // Pooling, safe mode and logging are the library's own concerns: tweens here are plain objects.
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            return Play(new Tweener(getter, setter, endValue, duration));
        }

        public static Sequence Sequence() => Play(new Sequence());

        // A tween plays from the frame after the one that made it.
        static T Play<T>(T tween) where T : Tween
        {
            if (stepper == null)
                stepper = new GameObject("Tweens").AddComponent<Stepper>();
            made.Add(tween);
            return tween;
        }

        // A tween put in a sequence plays only as its part.
        internal static void Nest(Tween tween)
        {
            made.Remove(tween);
            playing.Remove(tween);
        }

        static void TakeMade()
        {
            playing.AddRange(made);
            made.Clear();
        }

        sealed class Stepper : MonoBehaviour
        {
            // The tweens made in the frame that made this script play from its first frame, as later ones do.
            void Start() => TakeMade();

            void Update()
            {
                playing.RemoveAll(t => t.Step(Time.deltaTime));
                TakeMade();
            }
        }
    }

    public abstract class Tween
    {
        internal float duration;
        int loops = 1;
        float elapsed;

        // -1 loops: forever.
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            return this;
        }

        // Moves on by dt, every second loop running back; true once the last loop has ended.
        internal bool Step(float dt)
        {
            elapsed += dt;
            bool done = loops >= 0 && elapsed >= duration * loops;
            if (done)
                elapsed = duration * loops;
            float p = elapsed % (2 * duration);
            Goto(p > duration ? 2 * duration - p : p);
            return done;
        }

        // Shows the tween at the given time of one loop.
        internal abstract void Goto(float time);
    }

    public sealed class Tweener : Tween
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        Vector3 from, to;
        bool relative, begun;

        internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            to = endValue;
            this.duration = duration;
        }

        // The end value counts from the start value.
        public Tweener SetRelative()
        {
            relative = true;
            return this;
        }

        // Starts from what the target holds the first time it is shown.
        internal override void Goto(float time)
        {
            if (!begun)
            {
                begun = true;
                from = getter();
                if (relative)
                    to = from + to;
            }
            setter(from + (to - from) * (time / duration));
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float start, Tween tween)> parts = new List<(float, Tween)>();
        float lastAppended, shown, reached;

        public Sequence Append(Tween tween)
        {
            lastAppended = duration;
            return Insert(duration, tween);
        }

        public Sequence Join(Tween tween) => Insert(lastAppended, tween);

        public Sequence Insert(float atPosition, Tween tween)
        {
            DOTween.Nest(tween);
            parts.Add((atPosition, tween));
            duration = Math.Max(duration, atPosition + tween.duration);
            return this;
        }

        // One loop's length.
        public float Duration() => duration;

        // Shows every part the sequence has reached at its own time; running back, the later parts first,
        // so that parts set one after another on one value leave it as the earlier one has it.
        internal override void Goto(float time)
        {
            bool back = time < shown;
            shown = time;
            reached = Math.Max(reached, time);
            for (int i = 0; i < parts.Count; i++)
            {
                (float start, Tween tween) = parts[back ? parts.Count - 1 - i : i];
                if (reached >= start)
                    tween.Goto(Math.Clamp(time - start, 0, tween.duration));
            }
        }
    }

    // Tweens of a Transform; a one-axis tween carries its axis alone and writes back only that axis.
    public static class TransformTweens
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => new Vector3(target.position.x, 0, 0),
                v => target.position = new Vector3(v.x, target.position.y, target.position.z), new Vector3(endValue, 0, 0), duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => new Vector3(0, target.position.y, 0),
                v => target.position = new Vector3(target.position.x, v.y, target.position.z), new Vector3(0, endValue, 0), duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => new Vector3(0, target.localScale.y, 0),
                v => target.localScale = new Vector3(target.localScale.x, v.y, target.localScale.z), new Vector3(0, endValue, 0), duration);
        }
    }
}

// Stand-in for DOTween; not the real library. A tween moves one value from where it is when made to
// its end value, in step with the frames, ticked by one hidden updater component.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public enum LoopType { Yoyo }

    public enum Ease { InOutSine }

    public enum RotateMode { Fast, LocalAxisAdd }

    public class Tween
    {
        internal Object target;
        internal Action<float> apply;
        internal float duration;
        internal bool done;
        double elapsed;
        int loops = 1;
        bool yoyo, sine;
        Action onUpdate, onComplete;

        /// <summary>Yoyo: each of the loops legs reverses the last; -1 loops forever.</summary>
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            yoyo = true;
            return this;
        }

        public Tween SetEase(Ease ease)
        {
            sine = true;
            return this;
        }

        public Tween OnUpdate(Action action)
        {
            onUpdate = action;
            return this;
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>Stops where it is, without callbacks (the callers never ask to complete).</summary>
        public void Kill(bool complete = false)
        {
            // Kill(true) also stops here without reaching the end value or calling OnComplete,
            // unlike DOTween, which completes the tween before killing it.
            done = true;
        }

        internal void Step(float deltaTime)
        {
            if (!ReferenceEquals(target, null) && !target)
            {
                done = true;
                return;
            }
            elapsed += deltaTime;
            double legs = duration > 0f ? (elapsed + 1e-6) / duration : double.MaxValue;
            bool end = loops >= 0 && legs >= Math.Max(loops, 1);
            float p;
            if (end) p = yoyo && loops % 2 == 0 ? 0f : 1f;
            else
            {
                int leg = (int)legs;
                p = (float)(legs - leg);
                if (yoyo && leg % 2 == 1) p = 1f - p;
            }
            // Without SetEase, progress stays linear here, while DOTween eases tweens that set no
            // ease with its default, OutQuad.
            if (sine) p = (1f - MathF.Cos(MathF.PI * p)) / 2f;
            apply(p);
            onUpdate?.Invoke();
            if (end)
            {
                done = true;
                onComplete?.Invoke();
            }
        }
    }

    public static class DOTween
    {
        static List<Tween> tweens = new List<Tween>();
        static Updater updater;

        /// <summary>Made on first use and kept over scene loads.</summary>
        class Updater : MonoBehaviour
        {
            void Update()
            {
                foreach (Tween t in tweens.ToArray())
                {
                    if (!t.done) Player.Safe(() => t.Step(Time.deltaTime));
                }
                tweens.RemoveAll(t => t.done);
            }
        }

        internal static Tween Add(Object target, float duration, Action<float> apply)
        {
            if (!updater)
            {
                tweens.Clear();
                updater = new GameObject("[DOTween]").AddComponent<Updater>();
                Object.DontDestroyOnLoad(updater);
            }
            Tween t = new Tween { target = target, duration = duration, apply = apply };
            tweens.Add(t);
            return t;
        }

        internal static Tween Float(Object target, float from, float to, float duration, Action<float> set)
        {
            return Add(target, duration, p => set(from + (to - from) * p));
        }

        public static Tween To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return Float(null, getter(), endValue, duration, setter);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOFade(this AudioSource target, float endValue, float duration)
        {
            return DOTween.Float(target, target.volume, endValue, duration, v => target.volume = v);
        }

        public static Tween DOIntensity(this Light target, float endValue, float duration)
        {
            return DOTween.Float(target, target.intensity, endValue, duration, v => target.intensity = v);
        }

        public static Tween DOFloat(this Material target, float endValue, string property, float duration)
        {
            return DOTween.Float(target, target.GetFloat(property), endValue, duration, v => target.SetFloat(property, v));
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.position;
            return DOTween.Add(target, duration, p => target.position = from + (endValue - from) * p);
        }

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Quaternion from = target.rotation, to = Quaternion.Euler(endValue);
            return DOTween.Add(target, duration, p => target.rotation = Quaternion.Lerp(from, to, p));
        }

        /// <summary>LocalAxisAdd adds the turn to the local rotation; Fast turns to it.</summary>
        public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion from = target.localRotation, to = Quaternion.Euler(endValue);
            if (mode == RotateMode.LocalAxisAdd)
            {
                return DOTween.Add(target, duration, p => target.localRotation = from * Quaternion.Euler(endValue * p));
            }
            return DOTween.Add(target, duration, p => target.localRotation = Quaternion.Lerp(from, to, p));
        }

        /// <summary>Random offsets within strength, fading out if asked, ending where it started.</summary>
        public static Tween DOShakePosition(this Camera target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            Transform t = target.transform;
            Vector3 from = t.position;
            return DOTween.Add(target, duration, p =>
            {
                // Vibrato and randomness are ignored: every frame draws a fresh offset in x and y
                // only, whereas DOTween uses both to shape the shake.
                Vector3 shake = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), 0f);
                t.position = p >= 1f ? from : from + shake * strength * (fadeOut ? 1f - p : 1f);
            });
        }

        public static Tween DOColor(this Graphic target, Color endValue, float duration)
        {
            Color from = target.color;
            return DOTween.Add(target, duration, p => target.color = new Color(
                from.r + (endValue.r - from.r) * p, from.g + (endValue.g - from.g) * p,
                from.b + (endValue.b - from.b) * p, from.a + (endValue.a - from.a) * p));
        }
    }
}

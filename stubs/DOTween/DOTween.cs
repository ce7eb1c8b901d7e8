using UnityEngine;

/// <summary>
/// Script Name: DOTween.cs
/// Script Function:
///     Small working replacement for the DOTween calls the scripts make: a tween takes effect at once,
///     setting its end value, and its callbacks run when attached, in order.
/// </summary>
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        OutBack
    }

    public class Tween
    {
        public Tween SetEase(Ease ease)
        {
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            action();
            return this;
        }
    }

    public class Sequence : Tween
    {
        public Sequence AppendInterval(float interval)
        {
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            callback();
            return this;
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            target.localScale = new Vector3(endValue, endValue, endValue);
            return new Tween();
        }

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            Vector3 position = target.localPosition;
            target.localPosition = new Vector3(position.x, endValue, position.z);
            return new Tween();
        }
    }
}

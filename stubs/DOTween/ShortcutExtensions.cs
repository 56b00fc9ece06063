// Stand-in for DOTween (not served): the shortcuts the game calls.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform t, float endValue, float duration) =>
            new Tween(t, t.localScale.x, endValue, duration, v => t.localScale = new Vector3(v, v, v));

        public static Tween DOFade(this Image image, float endValue, float duration) =>
            new Tween(image, image.color.a, endValue, duration, v => image.color = new Color(image.color.r, image.color.g, image.color.b, v));

        public static Tween DOFade(this CanvasGroup group, float endValue, float duration) =>
            new Tween(group, group.alpha, endValue, duration, v => group.alpha = v);
    }
}

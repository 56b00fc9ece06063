// Stand-in for DOTween (not served): the callback of a finished tween.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}

/*
 * A bare fade overlay with an optional callback after fading in, or after fading out.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadUIView : MonoBehaviour
{

    public CanvasGroup canv;
    public void StartLoadView(System.Action _callback = null)
    {
        gameObject.SetActive(true);
        canv.DOFade(1, 0.3f).OnComplete(() =>
        {
            if (_callback != null)
                _callback();
        });
    }
    public void EndLoadView(System.Action _callback = null)
    {
        canv.DOFade(0, 0.3f).OnComplete(() =>
        {
            if (_callback != null)
                _callback();
            gameObject.SetActive(false);
        });
    }

}

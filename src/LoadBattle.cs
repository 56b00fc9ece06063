/*
 * A full-screen loading overlay for the battle scene. It fades in, starts the battle scene loading
 * in the background, and shows its progress as a percentage. HideLoadBattle fades it out and then
 * deactivates it.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadBattle : MonoBehaviour
{

    public CanvasGroup canv;
    public Text progressTx;
    public Image LoadingImage;

    /// <summary>
    /// The callback runs right after loading starts, not when loading ends. It must not be null,
    /// because it is called without a check.
    /// </summary>
    public void EnterBattle(System.Action _callback)
    {
        gameObject.SetActive(true);
        LoadingImage.DOFade(1f, 0.3f);
        canv.DOFade(1, 0.3f).OnComplete(() =>
        {
            StartCoroutine(StartLoadScene());
            _callback();
        });
    }
    public void HideLoadBattle()
    {
        LoadingImage.DOFade(0, 0.3f);
        canv.DOFade(0, 0.3f).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }
    IEnumerator StartLoadScene()
    {
        var async = SceneManager.LoadSceneAsync(SceneIndex.Battle);
        int percent = 0;
        // The percent is truncated, so a progress of 0.456 shows as "45%".
        while (percent < 100f)
        {
            percent = (int)(async.progress * 100f);
            progressTx.text = string.Format("{0}%", percent);
            yield return null;
        }
    }
}

/*
 * A loading overlay used when changing to the scene at a given build index. It fades in, then
 * loads that scene in the background while showing progress as a whole percent. UI2DManager hides
 * it when the menu scene starts.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadMainMenu : MonoBehaviour
{

    public CanvasGroup canv;
    public Text progressTx;
    public Image LoadingImage;
    /// <summary>
    /// The load only begins once the canvas has fully faded in, 0.3 seconds later.
    /// </summary>
    public void ShowBackground(int _insceneIndex)
    {
        gameObject.SetActive(true);
        LoadingImage.DOFade(1f, 0.3f);
        canv.DOFade(1, 0.3f).OnComplete(() =>
        {
            StartCoroutine(LoadScene(_insceneIndex));
        });
    }
    public void HideBackground()
    {
        LoadingImage.DOFade(0, 0.3f);
        canv.DOFade(0, 0.3f).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }
    IEnumerator LoadScene(int _index)
    {
        var async = SceneManager.LoadSceneAsync(_index);
        int percent = 0;
        while (percent < 100f)
        {
            percent = (int)(async.progress * 100f);
            progressTx.text = string.Format("{0}%",percent);
            yield return null;
        }
    }

}

/*
 * Plays the in-battle banner animations (ready, fight, KO, win, lose) as DOTween-driven
 * coroutines. At the end of a fight or an enemy change it points the camera at the fighters. Those
 * coroutines wait until some other code sets the public startShowDeadOne flag, and only then move
 * on to the reward view or spawn the next enemy. Starting one of those sequences resets the flag
 * first, so every sequence needs a fresh signal.
 */
using DG.Tweening;
using UnityEngine;

public class InGameGUI : SingletonMono<InGameGUI>
{
    public Hub p1Hub;
    public Hub p2Hub;
    public Transform readyImg;
    public Transform fightImg;
    public Transform koImg;
    public Transform winImg;
    public Transform loseImg;

    public GameObject menuBtn;
    public GameObject pushBtn;

    /// <summary>
    /// Set to true from outside to release the waiting camera sequences. It is cleared each time
    /// one of those sequences starts.
    /// </summary>
    public bool startShowDeadOne = false;
    public void ExcuteReadyFX()
    {
        StartCoroutine(ReadyFX());
    }

    /// <summary>
    /// Does not activate readyImg, so the image must already be active. It grows in, holds, shrinks
    /// away, and is then hidden.
    /// </summary>
    System.Collections.IEnumerator ReadyFX()
    {
        readyImg.DOScale(1.0f, 0.2f);
        yield return new WaitForSeconds(1f);
        readyImg.DOScale(0f, 0.2f);
        yield return new WaitForSeconds(0.5f);
        readyImg.gameObject.SetActive(false);
    }

    public void ExcuteFightFX()
    {
        StartCoroutine(FightFX());
    }

    System.Collections.IEnumerator FightFX()
    {
        fightImg.gameObject.SetActive(true);
        // Starts from zero scale so that each call animates in from nothing.
        fightImg.transform.localScale = Vector3.zero;
        fightImg.DOScale(1.0f, 0.2f);
        yield return new WaitForSeconds(1f);
        fightImg.gameObject.SetActive(false);
    }

    public void ExcuteWinFX()
    {
        StartCoroutine(WinFX());
    }

    /// <summary>
    /// The KO banner appears, grows in after 1 second, then 2 seconds later gives way to the win
    /// image. LoseFX follows the same timing but ends on the lose image.
    /// </summary>
    System.Collections.IEnumerator WinFX()
    {
        koImg.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        koImg.DOScale(1.0f, 0.2f);
        yield return new WaitForSeconds(2f);
        koImg.gameObject.SetActive(false);
        winImg.gameObject.SetActive(true);
    }

    public void ExcuteLoseFX()
    {
        StartCoroutine(LoseFX());
    }

    System.Collections.IEnumerator LoseFX()
    {
        koImg.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        koImg.DOScale(1.0f, 0.2f);
        yield return new WaitForSeconds(2f);
        koImg.gameObject.SetActive(false);
        loseImg.gameObject.SetActive(true);
    }

    public void OnPause()
    {
        ViewManager.SwitchView(ViewIndex.PauseView);
    }

    /// <summary>
    /// Clears only the end-of-fight banners; ready and fight are left as they are.
    /// </summary>
    public void HideAll()
    {
        koImg.gameObject.SetActive(false);
        loseImg.gameObject.SetActive(false);
        winImg.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the menu button and clears the flag, then starts the camera sequence for whichever
    /// side won.
    /// </summary>
    public void ActEndFight(bool isPlayerWin)
    {
        startShowDeadOne = false;
        menuBtn.SetActive(false);
        if (isPlayerWin)
        {
            StartCoroutine(ActPlayerWin());
        }
        else
        {
            StartCoroutine(ActNPCWin());
        }
    }

    /// <summary>
    /// Shows P2 and waits for the flag. Three seconds later it shows P1, and three seconds after
    /// that it opens the reward view. ActNPCWin runs the same steps with P1 and P2 swapped.
    /// </summary>
    System.Collections.IEnumerator ActPlayerWin()
    {
        SingletonMono<CameraFxHandle>.I.ShowP2();
        while (!startShowDeadOne)
        {
            yield return null;
        }
        yield return new WaitForSeconds(3f);
        SingletonMono<CameraFxHandle>.I.ShowP1();
        yield return new WaitForSeconds(3f);
        ViewManager.SwitchView(ViewIndex.RewardView);
    }

    System.Collections.IEnumerator ActNPCWin()
    {
        SingletonMono<CameraFxHandle>.I.ShowP1();
        while (!startShowDeadOne)
        {
            yield return null;
        }
        yield return new WaitForSeconds(3f);
        SingletonMono<CameraFxHandle>.I.ShowP2();
        yield return new WaitForSeconds(3f);
        ViewManager.SwitchView(ViewIndex.RewardView);
    }

    public void ActShowNewEnemy()
    {
        startShowDeadOne = false;
        StartCoroutine(ShowNewEnemy());
    }

    /// <summary>
    /// Keeps the camera on P2 until the flag is set, then waits 1 second before InGameManager
    /// spawns the next NPC enemy.
    /// </summary>
    System.Collections.IEnumerator ShowNewEnemy()
    {
        SingletonMono<CameraFxHandle>.I.ShowP2();
        while (!startShowDeadOne)
        {
            yield return null;
        }
        yield return new WaitForSeconds(1f);
        SingletonMono<InGameManager>.I.CreateNewNpcEnemy();
    }
}

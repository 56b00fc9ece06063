using UnityEngine;

/// <summary>
/// The battle stays paused while this panel is shown.
/// </summary>
public class PauseView : MonoBehaviour
{
    void OnEnable()
    {
        SingletonMono<InGameManager>.I.PauseGame(true);
    }

    void OnDisable()
    {
        SingletonMono<InGameManager>.I.PauseGame(false);
    }

    public void Resume()
    {
        gameObject.SetActive(false);
    }
}

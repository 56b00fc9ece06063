using UnityEngine;

public class UI2DManager : SingletonMono<UI2DManager>
{
    /// <summary>
    /// Enum order must match UIList order; each value is used as an index.
    /// </summary>
    public enum UI2D
    {
        MENU,
        ARCADE,
        VERSUS,
        SHOP,
        SELECTMODE
    }
    public GameObject[] UIList;

    /// <summary>
    /// The menu scene is in: the loading screen that brought it goes.
    /// </summary>
    void Start()
    {
        SingletonMono<GlobalGUI>.I.loadMainMenu.HideBackground();
    }

    /// <summary>
    /// Activates exactly one entry and hides all others; a value past the array end hides every
    /// page.
    /// </summary>
    public void ShowUI(UI2D ui)
    {
        var length =  UIList.Length;
        int index = (int)ui;
        for (int i = 0; i < length; i++)
        {
            UIList[i].SetActive(i==index);
        }
    }
}

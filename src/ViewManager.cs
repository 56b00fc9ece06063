using UnityEngine;

public class ViewManager : SingletonMono<ViewManager>
{
    /// <summary>
    /// Order must match ViewIndex; each value is used as an index.
    /// </summary>
    public GameObject[] views;

    /// <summary>
    /// The view changes behind the fade of GlobalGUI's loadUIView.
    /// </summary>
    public static void SwitchView(ViewIndex index)
    {
        var loadView = SingletonMono<GlobalGUI>.I.loadUIView;
        loadView.StartLoadView(() =>
        {
            for (int i = 0; i < I.views.Length; i++)
            {
                I.views[i].SetActive(i == (int)index);
            }
            loadView.EndLoadView();
        });
    }

    public void BackToMenu()
    {
        SingletonMono<GlobalGUI>.I.loadMainMenu.ShowBackground(SceneIndex.Menu);
    }
}

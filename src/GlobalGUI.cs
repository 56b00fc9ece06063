/*
 * A singleton that gives shared access to the loading screens, a mask object and a grayscale
 * material.
 */
using UnityEngine;
using UnityEngine.UI;
public class GlobalGUI : SingletonMono<GlobalGUI>
{
    public LoadBattle loadBattle;
    public LoadMainMenu loadMainMenu;
    public LoadUIView loadUIView;
    public GameObject cheatMask;
    public Material GrayscaleMaterial;
}

// The engine's part of the start: boots the scenes, runs the frame loop at 60 frames a second on typed
// commands, and prints what a player would see change.
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Last value printed for each key; Print compares against it so that only changes reach the
    /// console.
    /// </summary>
    static readonly Dictionary<string, string> shown = new Dictionary<string, string>();
    /// <summary>
    /// How many entries of FB.sent have already been echoed; Show moves it forward.
    /// </summary>
    static int sent;

    /// <summary>
    /// Boots the scenes, then runs one frame so the starting state is printed before any command.
    /// Input lines run in order until the end of input, and each line is echoed before it runs.
    /// </summary>
    public static void Main()
    {
        Scenes.Boot();
        Frames(1);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine("> " + line);
            Run(line);
        }
    }

    public static void Run(string line)
    {
        // The first word picks the command. A blank line gives FirstOrDefault null, and null or an
        // unknown word matches no case, so the line does nothing.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case "press":
                // Keys are joined by '+' and parsed without regard to case. "press a+j 3" holds A
                // and J for 3 frames, then releases both and runs 1 more frame so the release is
                // seen.
                var keys = w[1].Split('+').Select(k => Enum.Parse<KeyCode>(k, true)).ToList();
                keys.ForEach(k => Input.SetKey(k, true));
                Frames(w.Length > 2 ? int.Parse(w[2]) : 1);
                keys.ForEach(k => Input.SetKey(k, false));
                Frames(1);
                break;
            case "wait":
                // Seconds become frames at 60 a second and are truncated: "wait 1.5" runs 90
                // frames, and "wait 0.01" runs 0 frames.
                Frames((int)(float.Parse(w[1]) * 60));
                break;
            case "page":
                UI2DManager.I.ShowUI(Enum.Parse<UI2DManager.UI2D>(w[1], true));
                break;
            case "mode":
                GameManager.I.StartBattle(Enum.Parse<GameMode>(w[1], true));
                break;
            case "difficulty":
                GameManager.I.saveData.gameDifficult = Enum.Parse<GameDifficult>(w[1], true);
                GameManager.I.SaveGameData();
                break;
            case "pause":
                InGameGUI.I.OnPause();
                break;
            case "resume":
                ViewManager.I.views[(int)ViewIndex.PauseView].GetComponent<PauseView>().Resume();
                break;
            case "menu":
                ViewManager.I.BackToMenu();
                break;
            case "background":
            case "foreground":
                // Both words send OnApplicationPause to every object; the flag is true only for
                // "background".
                Engine.SendToAll("OnApplicationPause", w[0] == "background");
                break;
            case "look":
                foreach (var f in UnityEngine.Object.FindObjectsOfType<BaseCharacter>())
                    Console.WriteLine($"  {f.name} at {f.transform.position} HP {f.HP} KI {f.KI:0} level {f.currentPowerLevel} state {f.stateID}");
                // Only sprites whose texture offset has moved from zero are listed, such as
                // scrolling layers.
                foreach (var r in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().Where(r => r.material.mainTextureOffset != Vector2.zero))
                    Console.WriteLine($"  {r.name} offset {r.material.mainTextureOffset}");
                break;
        }
    }

    /// <summary>
    /// Each frame advances the engine by a fixed 1/60 s and then reports changes. A count of 0 or
    /// less runs no frames.
    /// </summary>
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step(1f / 60);
            Show();
        }
    }

    /// <summary>
    /// Gathers what a player would see: the watched objects, the hub bars, the playing animators,
    /// the camera focus and new analytics events. Print drops any value that has not changed.
    /// </summary>
    static void Show()
    {
        foreach (var go in Scenes.watched)
        {
            Print(go.name, go.activeInHierarchy ? "shown" : "hidden");
            if (go.activeInHierarchy && go.GetComponent<Text>() != null)
                Print(go.name + " text", go.GetComponent<Text>().text);
        }
        foreach (var hub in UnityEngine.Object.FindObjectsOfType<Hub>())
            Print(hub.name, $"HP {hub.IMG_HP.fillAmount:0.00} (delayed {hub.IMG_DELAYHP.fillAmount:0.0}) KI {hub.TXT_KI.text} avatar {hub.IMG_AVATAR.sprite?.name}");
        foreach (var animator in UnityEngine.Object.FindObjectsOfType<Animator>())
            Print(animator.name, animator.playing);
        if (CameraFxHandle.I != null)
            Print("camera on", CameraFxHandle.I.focus?.name);
        for (; sent < FB.sent.Count; sent++)
            Console.WriteLine($"[{Time.time:0.00}] analytics: {FB.sent[sent]}");
    }

    /// <summary>
    /// Writes a key only when its value differs from the last one printed for it, so the first
    /// value of every key is always printed.
    /// </summary>
    static void Print(string key, string value)
    {
        if (shown.TryGetValue(key, out var last) && last == value)
            return;
        shown[key] = value;
        Console.WriteLine($"[{Time.time:0.00}] {key}: {value}");
    }
}

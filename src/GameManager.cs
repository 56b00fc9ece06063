/*
 * Game-wide singleton that survives scene loads, loads config and the JSON save at startup, and
 * starts battles. When save.json is missing, fresh save data is built and written at once.
 * StartBattle records the mode and resets the carried HP before the battle loader runs; the
 * analytics event is sent from the loader's callback.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using RalraLia.Analytics;
using UnityEngine;

public class GameManager : SingletonMono<GameManager>
{
    [HideInInspector]
    public GameMode gameMode;
    [HideInInspector]
    public float currentHP;
    [HideInInspector]
    public GameSaveData saveData;

    static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "save.json"); }
    }

    /// <summary>
    /// Config first, since new save data reads the fighter table; then the save, then analytics.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        ConfigDataManager.LoadConfig();
        if (File.Exists(SavePath))
        {
            saveData = JsonConvert.DeserializeObject<GameSaveData>(File.ReadAllText(SavePath));
        }
        else
        {
            saveData = new GameSaveData();
            saveData.InitData();
            SaveGameData();
        }
        GameAnalytics.Init();
    }

    public void SaveGameData()
    {
        // CreateDirectory does nothing when the folder already exists, so it can run before every
        // write.
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(SavePath, JsonConvert.SerializeObject(saveData));
    }

    public void StartBattle(GameMode mode)
    {
        gameMode = mode;
        currentHP = 0;
        SingletonMono<GlobalGUI>.I.loadBattle.EnterBattle(() =>
        {
            GameAnalytics.TrackEvent("start_battle", new Dictionary<string, object> { { "mode", mode.ToString() } });
        });
    }

    void OnApplicationPause(bool isPaused)
    {
        GameAnalytics.ApplicationOnPause(isPaused);
    }
}

/*
 * Runs one battle scene. On Start it hides the loading screen, spawns the player and the NPC at
 * the map's spawn points, links each as the other's opponent, and initializes both from their
 * power info. A coroutine then plays the ready effect, waits 1.5 seconds, plays the fight effect,
 * and only then calls StartFight on both fighters, so neither acts before that point. BattleEnd
 * picks the win or lose effect. CreateNewNpcEnemy rebuilds both fighters for the next survival
 * round, and PauseGame freezes time and flags both fighters.
 */
using System.Collections;
using UnityEngine;

public class InGameManager : SingletonMono<InGameManager>
{
    public PlayerControl playerPrefab;
    public NpcControl npcPrefab;
    public CharacterInfo[] playerInfo;
    public CharacterInfo[] npcInfo;
    public MapInfo mapInfo;

    [HideInInspector]
    public PlayerControl player;
    [HideInInspector]
    public NpcControl npc;

    void Start()
    {
        SingletonMono<GlobalGUI>.I.loadBattle.HideLoadBattle();
        SetupFight();
    }

    void SetupFight()
    {
        player = Instantiate(playerPrefab);
        player.transform.position = mapInfo.p1SpawmPoint.position;
        npc = Instantiate(npcPrefab);
        npc.transform.position = mapInfo.p2SpawmPoint.position;
        player._oppenent = npc;
        npc._oppenent = player;

        player.InitFighter(playerInfo);
        npc.InitFighter(npcInfo);
        player.hub.SetAvatar(player.currentPowerData.fighterName);
        npc.hub.SetAvatar(npc.currentPowerData.fighterName);
        SingletonMono<CameraFxHandle>.I.focus = null;
        StartCoroutine(ReadyFight());
    }

    IEnumerator ReadyFight()
    {
        var gui = SingletonMono<InGameGUI>.I;
        gui.readyImg.gameObject.SetActive(true);
        gui.readyImg.localScale = Vector3.zero;
        gui.ExcuteReadyFX();
        // WaitForSeconds runs on scaled time, so pausing during the countdown (timeScale 0) holds
        // it.
        yield return new WaitForSeconds(1.5f);
        gui.ExcuteFightFX();
        player.StartFight();
        npc.StartFight();
    }

    public void BattleEnd(bool isPlayerWin)
    {
        if (isPlayerWin)
        {
            SingletonMono<InGameGUI>.I.ExcuteWinFX();
        }
        else
        {
            SingletonMono<InGameGUI>.I.ExcuteLoseFX();
        }
    }

    /// <summary>
    /// Survival: the player's HP is kept in GameManager, then both fighters are made again the way
    /// the first fight was, and the player's LoadLevelPower takes that HP back.
    /// </summary>
    public void CreateNewNpcEnemy()
    {
        SingletonMono<GameManager>.I.currentHP = player.HP;
        Destroy(player.gameObject);
        Destroy(npc.gameObject);
        SetupFight();
    }

    public void PauseGame(bool isPause)
    {
        Time.timeScale = isPause ? 0 : 1;
        // Time.timeScale 0 stops deltaTime-driven timers, and the _isPause flag makes a fighter's
        // Update skip its state entirely.
        foreach (var fighter in new BaseCharacter[] { player, npc })
        {
            fighter._isPause = isPause;
            if (isPause)
            {
                fighter.OnPause();
            }
            else
            {
                fighter.OnResume();
            }
        }
    }
}

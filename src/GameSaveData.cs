/*
 * Holds one player's persistent progress and is serialized with Newtonsoft.Json through its public
 * properties, three of which use the short keys cv, dt and iap. The constructor only creates empty
 * daily task and purchase dictionaries and seeds the starter pack time. InitData then fills a new
 * save with starting values and reads ConfigDataManager.configFighter, so fighter config must be
 * loaded before it runs. During deserialization Json.NET runs the constructor first and then the
 * property setters, so saved values replace the constructor defaults.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public class GameSaveData
{
    private int codeVersion_;

    [JsonProperty(PropertyName = "cv")]
    public int codeVersion
    {
        get { return codeVersion_; }
        set { codeVersion_ = value; }
    }

    private List<string> unlockCharacter_;

    public List<string> unlockCharacter
    {
        get { return unlockCharacter_; }
        set { unlockCharacter_ = value; }
    }

    private bool isUnlockAds_;

    public bool isUnlockAds
    {
        get { return isUnlockAds_; }
        set { isUnlockAds_ = value; }
    }

    private int zeni_;

    public int zeni
    {
        get { return zeni_; }
        set
        {
            zeni_ = value;
        }
    }

    private int diamond_;

    public int diamond
    {
        get { return diamond_; }
        set
        {
            diamond_ = value;
        }
    }
    private bool buffgold_;

    public bool buffgold
    {
        get { return buffgold_; }
        set { buffgold_ = value; }
    }

    private int dayLogin_ = 0;

    public int dayLogin
    {
        get { return dayLogin_; }
        set { dayLogin_ = value; }
    }

    private int rewardVideoView_ = 0;

    public int rewardVideoView
    {
        get { return rewardVideoView_; }
        set { rewardVideoView_ = value; }
    }

    private Dictionary<int, DailyTaskData> dailyTask_;

    [JsonProperty(PropertyName = "dt")]
    public Dictionary<int, DailyTaskData> dailyTask
    {
        get { return dailyTask_; }
        set { dailyTask_ = value; }
    }

    private Dictionary<string, int> iapPurchased_;

    [JsonProperty(PropertyName = "iap")]
    public Dictionary<string, int> iapPurchased
    {
        get { return iapPurchased_; }
        set { iapPurchased_ = value; }
    }

    private int vegetaAdsWatched_;

    public int vegetaAdsWatched
    {
        get { return vegetaAdsWatched_; }
        set { vegetaAdsWatched_ = value; }
    }

    private int friezaAdsWatched_;

    public int friezaAdsWatched
    {
        get { return friezaAdsWatched_; }
        set { friezaAdsWatched_ = value; }
    }

    private GameDifficult gameDifficult_ = GameDifficult.EASY;

    public GameDifficult gameDifficult
    {
        get { return gameDifficult_; }
        set { gameDifficult_ = value; }
    }

    private int lastHeroChoose_;

    public int lastHeroChoose
    {
        get { return lastHeroChoose_; }
        set { lastHeroChoose_ = value; }
    }

    private DateTime lastLogin_;

    public DateTime lastLogin
    {
        get { return lastLogin_; }
        set { lastLogin_ = value; }
    }

    /// <summary>
    /// Starts one year before construction; InitData sets the same value again.
    /// </summary>
    private DateTime lastFreeCasino_ = DateTime.Now.AddYears(-1);

    public DateTime lastFreeCasino
    {
        get { return lastFreeCasino_; }
        set { lastFreeCasino_ = value; }
    }

    private DateTime starterPackTime_;

    public DateTime starterPackTime
    {
        get { return starterPackTime_; }
        set { starterPackTime_ = value; }
    }

    /// <summary>
    /// Resets a fresh save: 40 diamonds, zero counters, starter pack time set to now, and only the
    /// free fighters unlocked. It replaces the unlock list rather than clearing it.
    /// </summary>
    public void InitData()
    {
        dayLogin_ = 0;
        zeni_ = 0;
        diamond_ = 40;
        rewardVideoView_ = 0;
        lastHeroChoose_ = 0;
        lastFreeCasino_ = DateTime.Now.AddYears(-1);
        starterPackTime_ = DateTime.Now;

        unlockCharacter_ = new List<string>();

        var listFighter = ConfigDataManager.configFighter.records;

        // Unlocks each fighter whose unlock_price is 0; with prices 0, 500, 0 the first and third
        // names are added.
        for(int i=0; i < listFighter.Count; ++i)
        {
            if(listFighter[i].unlock_price == 0)
            {
                unlockCharacter_.Add(ConfigDataManager.configFighter.records[i].name);
            }
        }
    }

    public GameSaveData()
    {
        dailyTask_ = new Dictionary<int, DailyTaskData>();
        iapPurchased_ = new Dictionary<string, int>();


        // Right after field initialization starterPackTime_ is default(DateTime), year 1, so this
        // sets it to now; a deserialized value assigned later replaces it.
        if (starterPackTime_.Year < 2000)
            starterPackTime_ = DateTime.Now;
    }

    /// <summary>
    /// Appends without checking for an existing entry, so repeated calls store duplicates; it
    /// throws if unlockCharacter_ is still null because neither InitData nor a loaded list has set
    /// it.
    /// </summary>
    public void UnlockNewCharacter(string name)
    {
        unlockCharacter_.Add(name);
    }
}

/*
 * Reads two JSON text assets from Resources with Newtonsoft. LoadConfig must run before an
 * AIControl is built, because its constructor reads configAI.
 */
using Newtonsoft.Json;
using UnityEngine;

public static class ConfigDataManager
{
    public static BNDataTable<ConfigFighterRecord> configFighter;
    public static ConfigAI configAI;

    public static void LoadConfig()
    {
        configFighter = Load<BNDataTable<ConfigFighterRecord>>("Config/ConfigFighter");
        configAI = Load<ConfigAI>("Config/ConfigAI");
    }

    static T Load<T>(string path)
    {
        return JsonConvert.DeserializeObject<T>(Resources.Load<TextAsset>(path).text);
    }
}

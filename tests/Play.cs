/*
 * Shared setup for the tests: starts the menu on a reset engine, or goes on into a battle, and
 * looks up views and live clones by name.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static void Menu(string dataPath = null)
    {
        Engine.Reset();
        Application.persistentDataPath = dataPath ?? Directory.CreateTempSubdirectory().FullName;
        // The fixed seed 7 gives every test the same random sequence from the start.
        Random.InitState(7);
        Scenes.Boot();
        Program.Frames(1);
    }

    public static InGameManager Battle(GameMode mode = GameMode.NORMAL, bool npcStill = true)
    {
        Menu();
        Program.Run("mode " + mode);
        Program.Frames(130);
        InGameManager.I.npc._isPause = npcStill;
        return InGameManager.I;
    }

    public static bool Shown(string name) => Scenes.watched.Last(g => g.name == name).activeInHierarchy;

    /// <summary>
    /// Spawned copies are counted by the "(Clone)" suffix on their names.
    /// </summary>
    public static int Active(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name + "(Clone)");
}

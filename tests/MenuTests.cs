/*
 * Runs the menu scene to check that a first run writes a profile and a later run reads it back. It
 * also checks page and mode switching into a battle and back to the menu, and the Facebook events
 * collected in FB.sent.
 */
using System.IO;
using Facebook.Unity;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstRunWritesANewProfileAndTheNextReadsItBack()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        Play.Menu(dir);
        Assert.Equal(40, GameManager.I.saveData.diamond);
        Assert.Equal(new[] { "Hero", "Rival" }, GameManager.I.saveData.unlockCharacter);
        GameManager.I.saveData.UnlockNewCharacter("Tyrant");
        // The same temporary directory goes to the second Menu call, so it must read back the
        // save.json just written, with Tyrant added.
        GameManager.I.SaveGameData();
        Assert.Contains("\"cv\":0", File.ReadAllText(Path.Combine(dir, "save.json")));
        Play.Menu(dir);
        Assert.Equal(new[] { "Hero", "Rival", "Tyrant" }, GameManager.I.saveData.unlockCharacter);
    }

    [Fact]
    public void PagesThenAModeLoadsTheBattleAndTheRewardButtonBringsTheMenuBack()
    {
        Play.Menu();
        Program.Run("page SHOP");
        Assert.True(Play.Shown("SHOP") && !Play.Shown("MENU"));
        Program.Run("mode TRANING");
        Program.Frames(22);
        Assert.Equal("100%", GlobalGUI.I.loadBattle.progressTx.text);
        Assert.True(InGameManager.I.player.trainingMode);
        Assert.Contains("LogAppEvent start_battle mode=TRANING", FB.sent);
        Program.Run("menu");
        Program.Frames(45);
        Assert.True(Play.Shown("MENU") && !Play.Shown("LoadMainMenu"));
        Program.Run("background");
        // Clearing between the two calls leaves only what returning to the foreground sends, which
        // must be a single ActivateApp.
        FB.sent.Clear();
        Program.Run("foreground");
        Assert.Equal(new[] { "ActivateApp" }, FB.sent);
    }
}

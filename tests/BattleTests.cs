/*
 * Drives full battles through Play.Battle and counted frame steps, then asserts what the views,
 * health bars and camera show for the round flow, survival mode and pause. The frame counts
 * between steps are the timing limits each behaviour must meet.
 */
using UnityEngine;
using Xunit;

public class BattleTests
{
    [Fact]
    public void ReadyFightThenKoWinTheCameraAndTheRewardView()
    {
        var g = Play.Battle();
        Assert.True(Play.Shown("FIGHT") && !Play.Shown("READY"));
        g.npc.OnGetHit(g.player.GetHitData(HitDataIndexName.NORMAL_ATK), Vector3.zero);
        // The health bar must drop at once while the delayed bar still reads full; the delayed bar
        // then has 110 frames to catch up to the same value.
        Assert.Equal((0.95f, 1f), (g.npc.hub.IMG_HP.fillAmount, g.npc.hub.IMG_DELAYHP.fillAmount));
        Program.Frames(110);
        Assert.Equal(0.95f, g.npc.hub.IMG_DELAYHP.fillAmount);
        // Setting HP to zero is enough to end the round: KO must show within two frames with the
        // camera on the loser, then WIN must replace it with the camera on the winner.
        g.npc.HP = 0;
        Program.Frames(2);
        Assert.True(Play.Shown("KO"));
        Assert.Equal(g.npc.transform, CameraFxHandle.I.focus);
        Program.Frames(180);
        Assert.True(Play.Shown("WIN") && !Play.Shown("KO"));
        Assert.Equal(g.player.transform, CameraFxHandle.I.focus);
        Program.Frames(200);
        Assert.True(Play.Shown("RewardView"));
    }

    [Fact]
    public void SurvivalBringsANewEnemyAndThePlayerKeepsItsHp()
    {
        var g = Play.Battle(GameMode.SURVIVAL);
        var first = g.npc;
        g.player.HP = 60;
        g.npc.HP = 0;
        Program.Frames(160);
        Assert.NotSame(first, g.npc);
        Assert.Equal((60f, 100f), (g.player.HP, g.npc.HP));
        Assert.False(Play.Shown("WIN"));
    }

    [Fact]
    public void PauseStopsFightersGhostsAndTimeUntilResume()
    {
        var g = Play.Battle();
        g.player.ghostEffect.RunGhostFx(Color.white);
        Input.SetKey(KeyCode.D, true);
        // D stays held through the pause, so any movement would show; position and Time.time
        // sampled after 30 paused frames must not change over 30 more.
        Program.Run("pause");
        Program.Frames(30);
        Assert.True(Play.Shown("PauseView"));
        var (x, time) = (g.player.transform.position.x, Time.time);
        Program.Frames(30);
        Assert.Equal((x, time, 0), (g.player.transform.position.x, Time.time, Play.Active("Ghost")));
        Program.Run("resume");
        Program.Frames(5);
        Assert.True(g.player.transform.position.x > x && Play.Active("Ghost") > 0);
        Assert.NotEqual(Vector2.zero, GameObject.FindObjectsOfType<Parallax>()[0].GetComponent<SpriteRenderer>().material.mainTextureOffset);
    }
}

/*
 * Checks player control in a started battle: key presses that move and chain attacks, holding
 * charge until the player transforms, holding block against the npc's attack, and falling and
 * losing at zero HP.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void KeysMoveThePlayerAndThreeAttackPressesChainACombo()
    {
        var g = Play.Battle();
        Program.Run("press D 50");
        // With precision 0 the position is rounded, so any x that rounds to 13 after "press D 50"
        // passes.
        Assert.Equal(13, g.player.transform.position.x, 0);
        Program.Run("press J");
        Program.Frames(12);
        Program.Run("press J");
        Program.Frames(12);
        Program.Run("press J");
        Assert.Equal(AnimationIndex.ATK_COMBO_2, g.player.animator.playing);
        Program.Frames(30);
        Assert.Equal(0.85f, g.npc.hub.IMG_HP.fillAmount, 3);
        Assert.Equal(StateID.IdleStateID, g.player.stateID);
    }

    [Fact]
    public void HoldingChargeFillsKiThenTransforms()
    {
        var g = Play.Battle();
        Input.SetKey(KeyCode.L, true);
        string ki = null;
        // The text is read before each frame step, so when the loop stops on the level change, ki
        // holds the last text shown at level 0. That text must read full, and the loop allows at
        // most 200 frames.
        for (int i = 0; i < 200 && g.player.currentPowerLevel == 0; i++, Program.Frames(1))
            ki = g.player.hub.TXT_KI.text;
        Assert.Equal("100%", ki);
        Assert.Equal((1, 150f, AnimationIndex.TRANSFORM), (g.player.currentPowerLevel, g.player.HP, g.player.animator.playing));
        Input.SetKey(KeyCode.L, false);
        Program.Frames(2);
        Assert.Equal(StateID.IdleStateID, g.player.stateID);
    }

    [Fact]
    public void HeldBlockTakesNoDamageFromTheNpcsHit()
    {
        var g = Play.Battle(npcStill: false);
        g.npc.transform.position = new Vector3(-60, 0);
        Input.SetKey(KeyCode.K, true);
        Program.Frames(2);
        g.npc.ChangeState(g.npc.atkComboState[0]);
        Program.Frames(30);
        Assert.Equal((100f, StateID.BlockStateID), (g.player.HP, g.player.stateID));
        Input.SetKey(KeyCode.K, false);
        // With block released, the same first combo attack must now cost the player 5 HP.
        g.npc.ChangeState(g.npc.atkComboState[0]);
        Program.Frames(10);
        Assert.Equal(95, g.player.HP);
    }

    [Fact]
    public void PlayerAtZeroHpFallsAndLoseShowsAfterKo()
    {
        var g = Play.Battle();
        // Dying in mid-air at y 100 must start a fall at once, with the npc switched to its win
        // state. Within 60 frames the player must lie at y 0, pushed left past -160.
        g.player.transform.position = new Vector3(-150, 100);
        g.player.HP = 0;
        Assert.Equal((StateID.NullStateID, StateID.WinStateID), (g.player.stateID, g.npc.stateID));
        Assert.Equal(AnimationIndex.FALL, g.player.animator.playing);
        Program.Frames(60);
        Assert.Equal((0f, AnimationIndex.DEAD), (g.player.transform.position.y, g.player.animator.playing));
        Assert.True(g.player.transform.position.x < -160);
        Assert.True(Play.Shown("KO"));
        Program.Frames(150);
        Assert.True(Play.Shown("LOSE"));
    }
}

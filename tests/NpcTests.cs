/*
 * Lets the npc's AI and states run on their own in a battle. Checks which animations the npc
 * plays, whether its chosen tasks come from the selected difficulty, and how long each state lasts
 * before it hands on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class NpcTests
{
    [Fact]
    public void NpcLeftAloneChoosesItsTasksAndWearsThePlayerDown()
    {
        var g = Play.Battle(npcStill: false);
        var seen = new HashSet<string>();
        for (int i = 0; i < 1800; i++, Program.Frames(1))
            seen.Add(g.npc.animator.playing);
        Assert.True(seen.IsSupersetOf(new[] { AnimationIndex.IDLE, AnimationIndex.BLOCK, AnimationIndex.CHARGE, AnimationIndex.DASH, AnimationIndex.ATK_COMBO_1 }));
        Assert.True(g.player.HP < 100);
    }

    [Fact]
    public void EasyAndHardSavesChooseFromTheirOwnRecords()
    {
        foreach (var level in new[] { GameDifficult.EASY, GameDifficult.HARD })
        {
            Play.Menu();
            Program.Run("difficulty " + level);
            Program.Run("mode NORMAL");
            Program.Frames(30);
            for (int i = 0; i < 30; i++)
                Assert.Equal((int)level, InGameManager.I.npc.aiControl.ChooseTask().diffcult);
        }
    }

    [Fact]
    public void EachNpcStateHandsOnWhenItsTimeIsUp()
    {
        var g = Play.Battle(npcStill: false);
        // The player is paused so it cannot cut into the npc's states. Each case pairs a state to
        // enter with its expected length in frames.
        g.player._isPause = true;
        var cases = new (Func<BasicState> enter, int frames)[]
        {
            (() => g.npc.atkComboState[0], 31),
            (() => { g.npc.blockState.SetBlockTime(0.2f); return g.npc.blockState; }, 13),
            (() => { g.npc.currentPowerLevel = 1; g.npc.KI = 100; return g.npc.chargeEnergyState; }, 3),
            (() => g.npc.counterState, 37),
            (() => { g.npc.hitHardState.hitData = g.npc.GetHitData(HitDataIndexName.NORMAL_ATK); return g.npc.hitHardState; }, 25),
            (() => g.npc.dashState, 19),
        };
        foreach (var c in cases)
        {
            // KI and position are reset on each pass, so no case inherits the previous case's
            // leftovers.
            g.npc.KI = 50;
            g.npc.transform.position = new Vector3(150, 0);
            var state = c.enter();
            g.npc.ChangeState(state);
            // The state must still hold three frames before its expected end and be gone three
            // frames after it, a six-frame window. For the 31-frame combo, that means 28 frames in
            // and 34 out.
            Program.Frames(c.frames - 3);
            Assert.Equal(state.ID, g.npc.stateID);
            Program.Frames(6);
            Assert.NotEqual(state.ID, g.npc.stateID);
        }
        // The dash is the last case, and it must hand on to the attack combo.
        Assert.Equal(StateID.AtkComboStateID, g.npc.stateID);
    }
}

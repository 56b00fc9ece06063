/*
 * Checks the ki blast, beam clash, ghost trail, spawned effects and hit rules in a started battle.
 * Tests press keys, make the npc fire its own projectiles through SpawnAtOffset and StartSkill, or
 * call the hit handlers directly. After fixed frame steps they read HP, states, hit data and
 * counts of live clones, so each frame count is the time a behaviour must fit in.
 */
using UnityEngine;
using Xunit;

public class FighterTests
{
    [Fact]
    public void KiBlastHitsGoesOnAnOpposingBlastAndExpiresUnhit()
    {
        var g = Play.Battle();
        Program.Run("press U");
        Program.Frames(60);
        // One player blast must land within 60 frames, leaving the npc at 92 HP with the hit
        // recorded as NORMAL_MOVE.
        Assert.Equal(92, g.npc.HP);
        Assert.Equal(HitDataIndexName.NORMAL_MOVE, g.npc.hitNormalState.hitData.index);
        Program.Run("press U");
        var prefab = g.npcInfo[0].normalMoveData.projectile.prefab;
        // The npc's blast meets the player's second one, and both must vanish: HP stays at 92 and
        // no blast clone is left.
        g.npc.SpawnAtOffset(prefab, new Vector3(25, 25)).GetComponent<BaseSkill>().StartSkill(g.npc);
        Program.Frames(60);
        Assert.Equal(92, g.npc.HP);
        Assert.Equal(0, Play.Active("KiBlast"));
        var away = g.npc.SpawnAtOffset(prefab, Vector3.zero);
        away.GetComponent<BaseSkill>().StartSkill(g.npc);
        // With nothing asserted as hit, this blast must still exist after 110 frames and be gone
        // 15 frames later, which bounds an unhit blast's lifetime.
        away.right = Vector3.right;
        Program.Frames(110);
        Assert.Equal(1, Play.Active("KiBlast"));
        Program.Frames(15);
        Assert.Equal(0, Play.Active("KiBlast"));
    }

    [Fact]
    public void BeamLandsFiveSpacedSmallHitsThenTheFinalOne()
    {
        var g = Play.Battle();
        g.player.KI = 100;
        Program.Run("press I");
        var hits = new System.Collections.Generic.List<float>();
        // HP is sampled once per frame and Time.time is recorded at each drop until six drops; the
        // ten-second cap ends the loop if hits fall short, and the asserts below then fail.
        for (float hp = g.npc.HP; hits.Count < 6 && Time.time < 10; Program.Frames(1))
        {
            if (g.npc.HP < hp)
                hits.Add(Time.time);
            hp = g.npc.HP;
        }
        Assert.Equal(65, g.npc.HP);
        for (int i = 1; i < 5; i++)
            Assert.True(hits[i] - hits[i - 1] >= 0.15f);
        Program.Frames(2);
        Assert.Equal(StateID.IdleStateID, g.player.stateID);
        Assert.Equal(0, Play.Active("Kameha"));
    }

    [Fact]
    public void BeamClashIsWonByPushingAndTheLoserIsTold()
    {
        var g = Play.Battle();
        g.player.KI = 100;
        Program.Run("press I");
        Program.Frames(17);
        // The npc's beam starts 17 frames after the player's. Twenty frames later the push prompt
        // must show, and the npc must not yet have taken damage.
        var beam = g.npc.SpawnAtOffset(g.npcInfo[0].ultimateMoveData.projectile.prefab, new Vector3(25, 25)).GetComponent<Kameha>();
        beam.StartSkill(g.npc);
        Program.Frames(20);
        Assert.True(Play.Shown("PushButton"));
        Assert.Equal(100, g.npc.HP);
        // Raising the npc beam's push speed decides the clash against the player. The player must
        // then leave the ultimate state, lose the prompt and take damage.
        beam.OwnerPushSpeed(300);
        Program.Frames(60);
        Assert.NotEqual(StateID.UltimateMoveStateID, g.player.stateID);
        Assert.False(Play.Shown("PushButton"));
        Assert.True(g.player.HP < 100);
    }

    [Fact]
    public void GhostsTrailAndGoBackAfterFifteenFramesAndEffectsAfterTheirLife()
    {
        var g = Play.Battle();
        g.player.ghostEffect.RunGhostFx(Color.white);
        Program.Frames(9);
        Assert.Equal(3, Play.Active("Ghost"));
        g.player.ghostEffect.StopGhostFx();
        Program.Frames(15);
        Assert.Equal(0, Play.Active("Ghost"));
        g.player.effectSpam.SpawnPrefab(g.playerInfo[0].hitDataList[0].hitFx);
        Program.Frames(20);
        Assert.Equal(1, Play.Active("HitFx"));
        Program.Frames(12);
        Assert.Equal(0, Play.Active("HitFx"));
    }

    [Fact]
    public void HitRulesBlockCounterNormalHardBrokenAndTraining()
    {
        var g = Play.Battle();
        HitData Hit(HitDataIndexName i) => g.npc.GetHitData(i);
        Input.SetKey(KeyCode.K, true);
        Program.Frames(2);
        g.npc.ChangeState(g.npc.atkComboState[0]);
        g.npc.hitOpponent(g.player.transform.position);
        Assert.Equal(100, g.player.HP);
        Assert.Equal(1, Play.Active("GuardSpark"));
        Input.SetKey(KeyCode.K, false);
        // The hit data comes from the npc, so the npc's numbers are applied to the player: a
        // counter hit costs 10 HP and causes the normal hit state.
        g.player.OnGetHit(Hit(HitDataIndexName.COUNTER), Vector3.zero);
        Assert.Equal((90, StateID.HitNormalStateID), (g.player.HP, g.player.stateID));
        g.player.ChangeState(g.player.counterState);
        g.player.OnGetHit(Hit(HitDataIndexName.NORMAL_ATK), Vector3.zero);
        // In its counter state the player takes nothing from a normal attack, and the npc drops to
        // 90 instead.
        Assert.Equal((90, 90f), (g.player.HP, g.npc.HP));
        g.player.OnGetHit(Hit(HitDataIndexName.SUPER_ATK_PUSH), Vector3.zero);
        Assert.Equal((75, StateID.HitHardStateID), (g.player.HP, g.player.stateID));
        g.player.trainingMode = true;
        g.player.OnGetHit(Hit(HitDataIndexName.NORMAL_ATK), Vector3.zero);
        Assert.Equal(75, g.player.HP);
    }
}

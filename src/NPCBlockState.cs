/*
 * Holds an NPC in a blocking pose while a countdown runs, and tells the AI to end its task once
 * the countdown drops below zero.
 */
using UnityEngine;

public class NPCBlockState : BasicState
{
	private NpcControl _parent;

	private float blockTime;

	public NPCBlockState(NpcControl fighter)
	{
		_stateID = StateID.BlockStateID;
		_parent = fighter;
	}

	public void SetBlockTime(float time)
	{
		// This only extends the block: a shorter time never cuts the countdown, so 0.3 then 0.5
		// keeps 0.5.
		if (blockTime < time)
		{
			blockTime = time;
		}
	}

	public override void ReloadState(ReloadStateParam reloadData = null)
	{
		_parent.ForceFacingEnemy();
		_parent.aiControl.BlockStateThinking();
	}

	public override void EnterState()
	{
		_parent.audioHandle.PlaySound(SoundIndex.JUMP);
		_parent.animator.Play(AnimationIndex.BLOCK);
	}

	public override void ExecuteState()
	{
		blockTime -= Time.deltaTime;
	}

	public override void CheckNextState()
	{
		if (blockTime < 0f)
		{
			_parent.aiControl.EndCurrentTask();
		}
	}

	public override void ExitState()
	{
	}
}

using UnityEngine;

/// <summary>
/// Waits facing the opponent while the AI picks the next task.
/// </summary>
public class NPCIdleState : BasicState
{
	private NpcControl _parent;

	public NPCIdleState(NpcControl fighter)
	{
		_stateID = StateID.IdleStateID;
		_parent = fighter;
	}

	public override void EnterState()
	{
		_parent.animator.Play(AnimationIndex.IDLE);
	}

	public override void ExecuteState()
	{
		_parent.UpdateFacingEnemy();
	}

	public override void CheckNextState()
	{
		_parent.aiControl.IdleThinking();
	}
}

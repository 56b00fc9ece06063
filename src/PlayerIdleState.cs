/*
 * The player's resting state: faces the opponent each frame and starts whatever action
 * InputManager.CheckAction finds in the current input.
 */
using UnityEngine;

public class PlayerIdleState : BasicState
{
	private PlayerControl _parent;

	public PlayerIdleState(PlayerControl fighter)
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
		_parent.inputCtr.CheckAction(_parent);
	}
}

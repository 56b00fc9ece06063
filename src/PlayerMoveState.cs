/*
 * Moves the player in the input direction at the power level's moveSpeed while facing the
 * opponent.
 */
using UnityEngine;

public class PlayerMoveState : BasicState
{
	private PlayerControl _parent;

	private float _moveSpeed;

	public PlayerMoveState(PlayerControl fighter)
	{
		_stateID = StateID.MoveStateID;
		_parent = fighter;
	}

	public override void LoadData()
	{
		_moveSpeed = _parent.currentPowerData.moveSpeed;
	}

	public override void EnterState()
	{
		_parent.animator.Play(AnimationIndex.MOVE);
	}

	public override void ExecuteState()
	{
		_parent.moveHandler.move(_parent.inputCtr.moveDir * _moveSpeed * Time.deltaTime);
		_parent.UpdateFacingEnemy();
	}

	public override void CheckNextState()
	{
		// Other actions take priority; the state goes idle only when none starts and no direction
		// is held. CheckAction never re-enters this state while it is already current.
		if (!_parent.inputCtr.CheckAction(_parent) && _parent.inputCtr.moveDir == Vector2.zero)
		{
			_parent.ChangeState(_parent.idleState);
		}
	}
}

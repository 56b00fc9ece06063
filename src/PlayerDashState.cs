/*
 * Teleport dash that puts the player beside the opponent for a dash attack. Each dash costs kiCost
 * KI, plays the dash animation and waits waitTime. It then jumps to the spot CalDashPosition gives
 * and plays the back or forward attack animation for the side it landed on. After changeTime, an
 * attack press starts the first combo link and a dash press chains another dash if allowed; after
 * endTime it returns to idle.
 */
using UnityEngine;

public class PlayerDashState : BasicState
{
	private PlayerControl _parent;

	private DashStateData stateData;

	private float _runStateTime;

	private bool isAtk;

	public PlayerDashState(PlayerControl fighter)
	{
		_stateID = StateID.DashStateID;
		_parent = fighter;
	}

	public override void LoadData()
	{
		stateData = _parent.currentPowerData.dashStateData;
	}

	public override void EnterState()
	{
		_parent.ghostEffect.RunGhostFx(_parent.currentPowerData.ghostColor);
		ResetDash();
	}

	public override void ExecuteState()
	{
		if (!isAtk && _runStateTime > stateData.waitTime)
		{
			Vector3 position = _parent._oppenent._trans.position;
			Vector2 dashOffset = _parent.moveHandler.CalDashPosition(position);
			position.x += dashOffset.x;
			position.y += dashOffset.y;
			// CalDashPosition returns a zero y offset, so the player lands at the opponent's
			// height.
			_parent._trans.position = position;
			_parent.UpdateFacingEnemy();
			_parent.animator.Play(dashOffset.x > 0f ? AnimationIndex.DASH_ATK_BACK : AnimationIndex.DASH_ATK_FORWARD);
			isAtk = true;
		}
		_runStateTime += Time.deltaTime;
	}

	public override void CheckNextState()
	{
		if (_runStateTime > stateData.endTime)
		{
			_parent.ChangeState(_parent.idleState);
		}
		else if (_runStateTime > stateData.changeTime)
		{
			if (_parent.inputCtr.atk)
			{
				_parent.ChangeState(_parent.atkComboState[0]);
			}
			else if (_parent.inputCtr.dash && CanEnterState())
			{
				// A chained dash pays kiCost again and restarts the timer, without passing through
				// ExitState or EnterState.
				ResetDash();
			}
		}
	}

	public override void ExitState()
	{
		_parent.ghostEffect.StopGhostFx();
	}

	public override bool CanEnterState()
	{
		// Needs the opponent to allow dash attacks and enough KI: kiCost 25 with 30 KI passes.
		return _parent._oppenent.canBeDashAtk && _parent.KI >= stateData.kiCost;
	}

	private void ResetDash()
	{
		_parent.animator.Play(AnimationIndex.DASH);
		_runStateTime = 0f;
		isAtk = false;
		_parent.audioHandle.PlaySound(SoundIndex.TELEPORT);
		_parent.KI -= stateData.kiCost;
	}
}

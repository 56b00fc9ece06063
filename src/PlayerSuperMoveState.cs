using UnityEngine;

public class PlayerSuperMoveState : BasicState
{
	private PlayerControl _parent;

	private AtkStateData stateData;

	private float _runStateTime;

	private Vector2 _atkDirection;

	private float _atkSpeed;

	private bool _isHit;

	public PlayerSuperMoveState(PlayerControl fighter)
	{
		_stateID = StateID.SuperMoveStateID;
		_parent = fighter;
	}

	public override void LoadData()
	{
		stateData = _parent.currentPowerData.superMoveData;
	}

	public override bool CanEnterState()
	{
		return _parent.KI >= stateData.kiCost;
	}

	public override void EnterState()
	{
		_parent.KI -= stateData.kiCost;
		_parent.currentHitDataIndex = HitDataIndexName.SUPER_ATK_PUSH;
		_runStateTime = 0f;
		_atkSpeed = stateData.spdMax;
		_atkDirection = _parent.GetAtkDirection();
		_isHit = false;
		_parent.UpdateFacingEnemy();
		_parent.animator.Play(AnimationIndex.SUPER_MOVE);
		_parent.ghostEffect.RunGhostFx(_parent.currentPowerData.ghostColor);
		_parent.audioHandle.PlaySound(stateData.atkSound);
	}

	public override void ReloadState(ReloadStateParam reloadData = null)
	{
		_isHit = true;
	}

	public override void ExecuteState()
	{
		if (!_isHit && _runStateTime < stateData.moveTime)
		{
			_parent.moveHandler.moveATK(_atkDirection * _atkSpeed * Time.deltaTime);
			_atkSpeed = Mathf.Max(0f, _atkSpeed - stateData.friction * Time.deltaTime);
		}
		else
		{
			_parent.ghostEffect.StopGhostFx();
		}
		_runStateTime += Time.deltaTime;
	}

	public override void CheckNextState()
	{
		if (_runStateTime > stateData.endTime)
		{
			_parent.ChangeState(_parent.idleState);
		}
	}

	public override void ExitState()
	{
		_parent.currentHitDataIndex = HitDataIndexName.NORMAL_ATK;
		_parent.ghostEffect.StopGhostFx();
	}
}

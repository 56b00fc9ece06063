/*
 * One link of the player's melee chain. The combo index, 0 to 3, picks its attack data and
 * animation. On entry it aims at the opponent and lunges, slowing by friction, until it connects,
 * is blocked, or moveTime runs out; hit and block results arrive through ReloadState. It returns
 * to idle after endTime, or after changeTime it moves to the next link on an attack press. A link
 * that connected restores KI on exit when KI is below max.
 */
using UnityEngine;

public class PlayerAtkComboState : BasicState
{
	/// <summary>
	/// Four animations, so comboIndex must stay between 0 and 3.
	/// </summary>
	private static readonly string[] animations = { AnimationIndex.ATK_COMBO_0, AnimationIndex.ATK_COMBO_1, AnimationIndex.ATK_COMBO_2, AnimationIndex.ATK_COMBO_3 };

	private int _comboIndex;

	private PlayerControl _parent;

	private float _runStateTime;

	private AtkStateData stateData;

	private Vector2 _atkDirection = Vector2.zero;

	private float _atkSpeed;

	private bool _isHitOP;

	private bool _isHitBlock;

	public PlayerAtkComboState(PlayerControl fighter, int comboIndex)
	{
		_stateID = StateID.AtkComboStateID;
		_parent = fighter;
		_comboIndex = comboIndex;
	}

	public override void LoadData()
	{
		stateData = _parent.currentPowerData.atkData[_comboIndex];
	}

	public override void EnterState()
	{
		_runStateTime = 0f;
		_atkSpeed = stateData.spdMax;
		_atkDirection = _parent.GetAtkDirection();
		_isHitOP = false;
		_isHitBlock = false;
		_parent.animator.Play(animations[_comboIndex]);
		_parent.UpdateFacingEnemy();
		_parent.ghostEffect.RunGhostFx(_parent.currentPowerData.ghostColor);
		_parent.audioHandle.PlaySound(stateData.atkSound);
	}

	public override void ReloadState(ReloadStateParam reloadData)
	{
		// The argument must be an AtkReloadParam carrying the hit and block results.
		AtkReloadParam atkReloadParam = reloadData as AtkReloadParam;
		_isHitOP = atkReloadParam.isHitOP;
		_isHitBlock = atkReloadParam.isHitBlock;
	}

	public override void ExecuteState()
	{
		if (!_isHitOP && !_isHitBlock && _runStateTime < stateData.moveTime)
		{
			_parent.moveHandler.moveATK(_atkDirection * _atkSpeed * Time.deltaTime);
			// Speed drops linearly and stops at zero: spdMax 10 with friction 20 reaches 0 after
			// 0.5 s.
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
		// The next hit of the chain starts on an attack press once changeTime has passed.
		if (_runStateTime > stateData.endTime)
		{
			_parent.ChangeState(_parent.idleState);
		}
		else if (_runStateTime > stateData.changeTime && _parent.inputCtr.atk && _parent.atkComboState[_comboIndex + 1] != null)
		{
			_parent.ChangeState(_parent.atkComboState[_comboIndex + 1]);
		}
	}

	public override void ExitState()
	{
		if (_isHitOP && _parent.KI < _parent.currentPowerData.maxKI)
		{
			_parent.RecoveryKI();
		}
		_parent.ghostEffect.StopGhostFx();
	}
}

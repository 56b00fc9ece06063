/*
 * Drives one hit of an NPC attack combo, with the combo step fixed by the constructor and its
 * tuning read by LoadData from the current power data. EnterState resets the timer, speed and
 * direction, then starts the matching animation, ghost trail and sound. Each frame, ExecuteState
 * lunges along the attack direction with falling speed until a hit or block is reported or
 * moveTime passes. CheckNextState sends the NPC to idle after endTime, or asks the AI once for its
 * next move after changeTime. ReloadState brings in hit results, and ExitState uses them to
 * restore KI.
 */
using UnityEngine;

public class NPCAtkComboState : BasicState
{
	private int _comboIndex;

	private NpcControl _parent;

	private float _runStateTime;

	private AtkStateData stateData;

	private Vector2 _atkDirection = Vector2.zero;

	private float _atkSpeed;

	private bool _isHitOP;

	private bool _isHitBlock;

	private bool isAiThinking;

	public NPCAtkComboState(NpcControl fighter, int comboIndex)
	{
		_stateID = StateID.AtkComboStateID;
		_parent = fighter;
		_comboIndex = comboIndex;
	}

	public override void LoadData()
	{
		// EnterState reads stateData, so this must run first for the current power data.
		stateData = _parent.currentPowerData.atkData[_comboIndex];
	}

	public override void EnterState()
	{
		isAiThinking = false;
		_runStateTime = 0f;
		_atkSpeed = stateData.spdMax;
		_atkDirection = _parent.GetAtkDirection();
		_isHitOP = false;
		_isHitBlock = false;
		// An index above 3 plays no animation, but the rest of the entry still runs.
		if (_comboIndex == 0)
		{
			_parent.animator.Play(AnimationIndex.ATK_COMBO_0);
		}
		else if (_comboIndex == 1)
		{
			_parent.animator.Play(AnimationIndex.ATK_COMBO_1);
		}
		else if (_comboIndex == 2)
		{
			_parent.animator.Play(AnimationIndex.ATK_COMBO_2);
		}
		else if (_comboIndex == 3)
		{
			_parent.animator.Play(AnimationIndex.ATK_COMBO_3);
		}
		_parent.UpdateFacingEnemy();
		_parent.ghostEffect.RunGhostFx(_parent.currentPowerData.ghostColor);
		_parent.audioHandle.PlaySound(stateData.atkSound);
	}

	public override void ReloadState(ReloadStateParam reloadData)
	{
		AtkReloadParam atkReloadParam = reloadData as AtkReloadParam;
		_isHitOP = atkReloadParam.isHitOP;
		_isHitBlock = atkReloadParam.isHitBlock;
	}

	public override void ExecuteState()
	{
		if (!_isHitOP && !_isHitBlock && _runStateTime < stateData.moveTime)
		{
			Vector2 vb = _atkDirection * _atkSpeed * Time.deltaTime;
			_parent.moveHandler.moveATK(vb);
			if (_atkSpeed > 0f)
			{
				// Speed drops by friction per second. For example, spdMax 600 with friction 1200
				// reaches zero after 0.5 s, and then the else branch clamps it.
				_atkSpeed -= stateData.friction * Time.deltaTime;
			}
			else
			{
				_atkSpeed = 0f;
			}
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
		else if (_runStateTime > stateData.changeTime && !isAiThinking)
		{
			// The flag makes the AI think only once per entry, although this check runs every
			// frame.
			isAiThinking = true;
			_parent.aiControl.AtkComboThinking(_comboIndex, _isHitOP, _isHitBlock);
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

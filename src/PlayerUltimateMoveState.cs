using UnityEngine;

public class PlayerUltimateMoveState : PlayerNormalMoveState
{
	private float pushSpeed = 60f;

	private bool isClash;

	private bool isEnd;

	public PlayerUltimateMoveState(PlayerControl fighter) : base(fighter)
	{
		_stateID = StateID.UltimateMoveStateID;
		animation = AnimationIndex.ULTIMATE_MOVE;
		sound = SoundIndex.KAMEHA;
	}

	protected override NormalMoveData GetData()
	{
		return _parent.currentPowerData.ultimateMoveData;
	}

	public override void EnterState()
	{
		base.EnterState();
		isClash = false;
		isEnd = false;
	}

	public override void ReloadState(ReloadStateParam reloadData = null)
	{
		var param = reloadData as SuperSkillReloadParam;
		if (param == null)
		{
			return;
		}
		if (param.isEnd)
		{
			isEnd = true;
		}
		else if (param.isClash)
		{
			isClash = true;
			SingletonMono<InGameGUI>.I.pushBtn.SetActive(true);
		}
	}

	public override void ExecuteState()
	{
		base.ExecuteState();
		// In a clash each attack press pushes the beam harder.
		if (isClash && _parent.inputCtr.atk)
		{
			skill.OwnerPushSpeed(pushSpeed);
		}
	}

	public override void CheckNextState()
	{
		// The beam holds the state until it ends or loses; endTime only counts when nothing was met.
		if (isEnd || (!isClash && _runStateTime > stateData.endTime))
		{
			_parent.ChangeState(_parent.idleState);
		}
	}

	public override void ExitState()
	{
		SingletonMono<InGameGUI>.I.pushBtn.SetActive(false);
		if (skill != null)
		{
			skill.GetDestroy();
		}
	}
}

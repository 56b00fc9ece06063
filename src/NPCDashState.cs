/*
 * Runs an NPC teleport dash, which costs kiCost KI on entry. After waitTime the NPC jumps once to
 * the opponent's position plus the move handler's offset, faces them, and plays a dash-attack
 * animation chosen by the offset. CheckNextState asks the AI for a follow-up after changeTime and
 * ends the task after endTime. CanEnterState requires a dash-attackable opponent and enough KI,
 * and ResetDash repeats the entry steps to chain another dash.
 */
using UnityEngine;

public class NPCDashState : BasicState
{
	private NpcControl _parent;

	private DashStateData stateData;

	private float _runStateTime;

	private bool isAtk;

	public NPCDashState(NpcControl fighter)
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
		_parent.animator.Play(AnimationIndex.DASH);
		_runStateTime = 0f;
		isAtk = false;
		_parent.audioHandle.PlaySound(SoundIndex.TELEPORT);
		_parent.KI -= stateData.kiCost;
	}

	public override void ExecuteState()
	{
		if (!isAtk && _runStateTime > stateData.waitTime)
		{
			Vector3 position = _parent._oppenent._trans.position;
			Vector2 dashOffset = _parent.moveHandler.CalDashPosition(position);
			position.x += dashOffset.x;
			position.y += dashOffset.y;
			_parent._trans.position = position;
			_parent.UpdateFacingEnemy();
			// The larger axis wins: a larger x picks back or forward by its sign, otherwise the y
			// sign picks down or up. For example, offset (40, -10) plays DASH_ATK_BACK.
			if (Mathf.Abs(dashOffset.x) > Mathf.Abs(dashOffset.y))
			{
				if (dashOffset.x > 0f)
				{
					_parent.animator.Play(AnimationIndex.DASH_ATK_BACK);
				}
				else
				{
					_parent.animator.Play(AnimationIndex.DASH_ATK_FORWARD);
				}
			}
			else if (dashOffset.y > 0f)
			{
				_parent.animator.Play(AnimationIndex.DASH_ATK_DOWN);
			}
			else
			{
				_parent.animator.Play(AnimationIndex.DASH_ATK_UP);
			}
			isAtk = true;
		}
		_runStateTime += Time.deltaTime;
	}

	public override void CheckNextState()
	{
		if (_runStateTime > stateData.endTime)
		{
			_parent.aiControl.EndCurrentTask();
		}
		else if (_runStateTime > stateData.changeTime)
		{
			_parent.aiControl.DashAtkThinging();
		}
	}

	public override bool CanEnterState()
	{
		if (_parent._oppenent.canBeDashAtk && _parent.KI >= stateData.kiCost)
		{
			return true;
		}
		return false;
	}

	public void ResetDash()
	{
		_parent.animator.Play(AnimationIndex.DASH);
		_runStateTime = 0f;
		isAtk = false;
		_parent.audioHandle.PlaySound(SoundIndex.TELEPORT);
		_parent.KI -= stateData.kiCost;
	}
}

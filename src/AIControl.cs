using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives an NpcControl: each next task is picked by weighted chance from the AI records of the
/// saved difficulty, and the NPC states hand their decisions here.
/// </summary>
public class AIControl
{
	private NpcControl _parent;

	private List<ConfigAIRecord> tasks;

	private float waitTime;

	private float taskTime;

	private float atkRange = 150f;

	public AIControl(NpcControl fighter)
	{
		_parent = fighter;
		tasks = ConfigDataManager.configAI.GetAiLevel((int)SingletonMono<GameManager>.I.saveData.gameDifficult);
	}

	public ConfigAIRecord ChooseTask()
	{
		int total = 0;
		foreach (var task in tasks)
		{
			total += task.rate;
		}
		int pick = Random.Range(0, total);
		foreach (var task in tasks)
		{
			pick -= task.rate;
			if (pick < 0)
			{
				return task;
			}
		}
		return null;
	}

	public void IdleThinking()
	{
		waitTime -= Time.deltaTime;
		if (waitTime < 0f)
		{
			var task = ChooseTask();
			waitTime = task.time;
			StartTask(task);
		}
	}

	private void StartTask(ConfigAIRecord task)
	{
		taskTime = task.time;
		BasicState next = null;
		switch (task.task)
		{
		case "ATK":
			// Out of reach, the attack opens with a dash beside the opponent.
			bool isFar = Vector3.Distance(_parent._trans.position, _parent._oppenent._trans.position) > atkRange;
			next = isFar && _parent.dashState.CanEnterState() ? _parent.dashState : _parent.atkComboState[0];
			break;
		case "DASH":
			next = _parent.dashState;
			break;
		case "BLOCK":
			_parent.blockState.SetBlockTime(task.time);
			next = _parent.blockState;
			break;
		case "CHARGE":
			next = _parent.chargeEnergyState;
			break;
		case "COUNTER":
			next = _parent.counterState;
			break;
		}
		if (next != null && next.CanEnterState())
		{
			_parent.ChangeState(next);
		}
	}

	public void EndCurrentTask()
	{
		_parent.ChangeState(_parent.idleState);
	}

	public void DashAtkThinging()
	{
		_parent.ChangeState(_parent.atkComboState[0]);
	}

	public void AtkComboThinking(int comboIndex, bool isHitOP, bool isHitBlock)
	{
		// Only a landed hit chains into the next one; otherwise the hit runs to its end.
		if (isHitOP && _parent.atkComboState[comboIndex + 1] != null)
		{
			_parent.ChangeState(_parent.atkComboState[comboIndex + 1]);
		}
	}

	public void ChargeEnergyStateThinking(bool isMaxKi)
	{
		taskTime -= Time.deltaTime;
		if (isMaxKi || taskTime < 0f)
		{
			EndCurrentTask();
		}
	}

	public void CounterThinging()
	{
		EndCurrentTask();
	}

	public void BlockStateThinking()
	{
		_parent.blockState.SetBlockTime(taskTime);
	}

	public void OpponentChangeState(StateID opponentState)
	{
		// An attack begun against an idle NPC may be met with a block or a counter, as the task
		// weights decide.
		if (_parent.stateID != StateID.IdleStateID)
		{
			return;
		}
		if (opponentState == StateID.AtkComboStateID || opponentState == StateID.SuperMoveStateID || opponentState == StateID.NormalMoveStateID || opponentState == StateID.DashStateID)
		{
			var task = ChooseTask();
			if (task.task == "BLOCK" || task.task == "COUNTER")
			{
				StartTask(task);
			}
		}
	}
}

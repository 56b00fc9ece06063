/*
 * The player's counter: a short lunge that opens a counter window, then, on a successful counter,
 * a strike that spawns projectiles and effects on a timeline. EnterState sets canCounterAtk and
 * starts the lunge. Hit handling calls ReloadState when a counterable hit lands, as
 * NpcControl.OnGetNormalHit does; that switches to the strike and restarts the timer. Until then
 * the lunge slows each frame and the state ends after endTime; once striking, it ends after
 * counterTime. ExitState closes the window.
 */
using UnityEngine;

public class PlayerCounterState : BasicState
{
	private PlayerControl _parent;

	private float _runStateTime;

	private float _counterSpeed;

	private Vector2 _counterDirection;

	private bool counterActive;

	private CounterStateData stateData;

	private int spawnProjectileIndex;

	private int spawnFXIndex;

	public PlayerCounterState(PlayerControl fighter)
	{
		_stateID = StateID.CounterStateID;
		_parent = fighter;
	}

	public override void LoadData()
	{
		stateData = _parent.currentPowerData.counterStateData;
		foreach (var fx in stateData.particleFx)
		{
			_parent.effectSpam.AddNewPrefab(fx.prefab, 1, 5);
		}
		foreach (var projectile in stateData.projectile)
		{
			_parent.effectSpam.AddNewPrefab(projectile.prefab, 1, 5);
		}
	}

	public override void EnterState()
	{
		_parent.canCounterAtk = true;
		_parent.animator.Play(AnimationIndex.COUNTER_PREPARE);
		_parent.ghostEffect.RunGhostFx(_parent.currentPowerData.ghostColor);
		_parent.audioHandle.PlaySound(SoundIndex.COUNTER);
		counterActive = false;
		_runStateTime = 0f;
		spawnProjectileIndex = 0;
		spawnFXIndex = 0;
		_counterSpeed = stateData.spd;
		_counterDirection = _parent.GetAtkDirection();
	}

	public override void ReloadState(ReloadStateParam reloadData = null)
	{
		counterActive = true;
		_runStateTime = 0f;
		_parent.animator.Play(AnimationIndex.COUNTER);
		_parent.ForceFacingEnemy();
		_parent.ghostEffect.StopGhostFx();
	}

	public override void ExecuteState()
	{
		if (counterActive)
		{
			// Each entry spawns once, in timeCreate order, counted from the strike.
			for (int i = spawnProjectileIndex; i < stateData.projectile.Length && stateData.projectile[i].timeCreate < _runStateTime; i++)
			{
				// The loops stop at the first entry that is not yet due, so a later-listed entry
				// with an earlier time waits for the ones before it.
				var skill = _parent.SpawnAtOffset(stateData.projectile[i].prefab, stateData.projectile[i].offset);
				skill.GetComponent<BaseSkill>().StartSkill(_parent);
				spawnProjectileIndex++;
			}
			for (int j = spawnFXIndex; j < stateData.particleFx.Length && stateData.particleFx[j].timeCreate < _runStateTime; j++)
			{
				_parent.SpawnAtOffset(stateData.particleFx[j].prefab, stateData.particleFx[j].offset);
				spawnFXIndex++;
			}
		}
		else if (_runStateTime < stateData.moveTime)
		{
			_parent.moveHandler.moveATK(_counterDirection * _counterSpeed * Time.deltaTime);
			// Friction here is a per-frame multiplier: spd 10 with friction 0.9 gives 10, 9, 8.1
			// over three frames, so the slowdown depends on frame rate.
			_counterSpeed *= stateData.friction;
		}
		else
		{
			_parent.ghostEffect.StopGhostFx();
		}
		_runStateTime += Time.deltaTime;
	}

	public override void CheckNextState()
	{
		// Two end times apply, counterTime once striking and endTime for an unanswered lunge, both
		// counted from the latest timer reset.
		if (counterActive ? _runStateTime > stateData.counterTime : _runStateTime > stateData.endTime)
		{
			_parent.ChangeState(_parent.idleState);
		}
	}

	public override void ExitState()
	{
		_parent.canCounterAtk = false;
		_parent.ghostEffect.StopGhostFx();
	}
}

/*
 * Runs an NPC counter in two phases. On entry it marks the character as able to counter and lunges
 * along the attack direction, multiplying speed by friction each frame until moveTime. If nothing
 * triggers the counter, the AI ends the task after endTime. ReloadState switches to the active
 * phase and restarts the timer. ExecuteState then spawns each configured projectile and particle
 * effect once its timeCreate passes, and after counterTime the AI picks the next move. LoadData
 * must run first, since it caches the state data and registers every prefab with effectSpam.
 */
using UnityEngine;

public class NPCCounterState : BasicState
{
	private NpcControl _parent;

	private float _runStateTime;

	private float _counterSpeed;

	private Vector2 _counterDirection;

	private bool counterActive;

	private CounterStateData stateData;

	private int spawnProjectileIndex;

	private int spawnFXIndex;

	public NPCCounterState(NpcControl fighter)
	{
		_stateID = StateID.CounterStateID;
		_parent = fighter;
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

	public override void LoadData()
	{
		stateData = _parent.currentPowerData.counterStateData;
		AddPrefabs();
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
			for (int i = 0; i < stateData.projectile.Length; i++)
			{
				// The counter, not i, tracks progress: entry i fires when its time has passed and
				// the counter is at or below i. With rising times such as 0.1 and 0.3, entry 0
				// spawns after 0.1 s and entry 1 after 0.3 s, each once.
				if (stateData.projectile[i].timeCreate < _runStateTime && spawnProjectileIndex <= i)
				{
					SpawnProjectile(i);
					spawnProjectileIndex++;
				}
			}
			for (int j = 0; j < stateData.particleFx.Length; j++)
			{
				if (stateData.particleFx[j].timeCreate < _runStateTime && spawnFXIndex <= j)
				{
					SpawnFX(j);
					spawnFXIndex++;
				}
			}
		}
		else if (_runStateTime < stateData.moveTime)
		{
			Vector2 v = _counterDirection * _counterSpeed * Time.deltaTime;
			_parent.moveHandler.moveATK(v);
			// Friction is a per-frame multiplier here, so 0.9 leaves 0.81 of the speed after two
			// frames.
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
		if (counterActive)
		{
			if (_runStateTime > stateData.counterTime)
			{
				_parent.aiControl.CounterThinging();
			}
		}
		else if (_runStateTime > stateData.endTime)
		{
			_parent.aiControl.EndCurrentTask();
		}
	}

	public override void ExitState()
	{
		_parent.canCounterAtk = false;
		_parent.ghostEffect.StopGhostFx();
	}

	private void AddPrefabs()
	{
		for (int i = 0; i < stateData.particleFx.Length; i++)
		{
			_parent.effectSpam.AddNewPrefab(stateData.particleFx[i].prefab, 1, 5);
		}
		for (int j = 0; j < stateData.projectile.Length; j++)
		{
			_parent.effectSpam.AddNewPrefab(stateData.projectile[j].prefab, 1, 5);
		}
	}

	private void SpawnProjectile(int _index)
	{
		Transform projectile = _parent.effectSpam.SpawnPrefab(stateData.projectile[_index].prefab);
		projectile.position = _parent.CalculatorSpawnPosition(stateData.projectile[_index].offset);
		projectile.right = _parent.GetAtkDirection();
		// Only projectiles start a BaseSkill with this NPC passed in, while effects from SpawnFX
		// are just placed and aimed.
		projectile.GetComponent<BaseSkill>().StartSkill(_parent);
	}

	private void SpawnFX(int _index)
	{
		Transform fx = _parent.effectSpam.SpawnPrefab(stateData.particleFx[_index].prefab);
		fx.position = _parent.CalculatorSpawnPosition(stateData.particleFx[_index].offset);
		fx.right = _parent.GetAtkDirection();
	}
}

/*
 * Ki-blast special move. It pays kiCost on entry, then after set delays spawns one projectile,
 * started as a skill, and one particle effect, both at offsets from the player. It returns to idle
 * after endTime. Subclasses can change the data source through GetData and can change the
 * animation and sound fields.
 */
using UnityEngine;

public class PlayerNormalMoveState : BasicState
{
	protected PlayerControl _parent;

	protected NormalMoveData stateData;

	protected float _runStateTime;

	protected BaseSkill skill;

	protected string animation = AnimationIndex.NORMAL_MOVE;

	protected SoundIndex sound = SoundIndex.KI_BLAST;

	private bool isSpawnFx;

	public PlayerNormalMoveState(PlayerControl fighter)
	{
		_stateID = StateID.NormalMoveStateID;
		_parent = fighter;
	}

	protected virtual NormalMoveData GetData()
	{
		return _parent.currentPowerData.normalMoveData;
	}

	public override void LoadData()
	{
		// Data is read once at load, so an override of GetData takes effect only through LoadData.
		stateData = GetData();
		_parent.effectSpam.AddNewPrefab(stateData.projectile.prefab, 1, 5);
		_parent.effectSpam.AddNewPrefab(stateData.particleFx.prefab, 1, 5);
	}

	public override bool CanEnterState()
	{
		// Guards the cost paid in EnterState: kiCost 30 needs at least 30 KI.
		return _parent.KI >= stateData.kiCost;
	}

	public override void EnterState()
	{
		_parent.KI -= stateData.kiCost;
		_runStateTime = 0f;
		skill = null;
		isSpawnFx = false;
		_parent.UpdateFacingEnemy();
		_parent.animator.Play(animation);
		_parent.audioHandle.PlaySound(sound);
	}

	public override void ExecuteState()
	{
		// skill stays set after spawning, so each use fires one projectile; EnterState clears it
		// for the next use.
		if (skill == null && _runStateTime > stateData.projectile.timeCreate)
		{
			skill = _parent.SpawnAtOffset(stateData.projectile.prefab, stateData.projectile.offset).GetComponent<BaseSkill>();
			skill.StartSkill(_parent);
		}
		if (!isSpawnFx && _runStateTime > stateData.particleFx.timeCreate)
		{
			isSpawnFx = true;
			_parent.SpawnAtOffset(stateData.particleFx.prefab, stateData.particleFx.offset);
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
}

/*
 * Drives the player fighter. InitFighter builds the fighter and all of its states, then loads
 * power-level stats. StartFight switches from the initial NullState to idle. Each unpaused frame,
 * the input is polled, then the current state executes and checks its transition. Incoming hits
 * are routed by hit type and current state: blocking absorbs them, a counter sends a COUNTER hit
 * back, and any other case takes damage and enters or restarts a hit state.
 */
using UnityEngine;
using System;

public class PlayerControl : BaseCharacter
{
	[HideInInspector]
	public InputManager inputCtr;

	public PlayerIdleState idleState;
	public PlayerMoveState moveState;
	public PlayerAtkComboState[] atkComboState;

	public PlayerDashState dashState;
	public PlayerBlockState blockState;
	public PlayerCounterState counterState;

	public PlayerChargeEnergyState chargeEnergyState;

	public PlayerNormalMoveState normalMoveState;
	public PlayerUltimateMoveState ultimateMoveState;
	public PlayerSuperMoveState superMoveState;

	public PlayerHitNormalState hitNormalState;
	public PlayerHitHardState hitHardState;
	public PlayerDeadState deadState;
	public PlayerWinState winState;

	#region Init
	public override void InitFighter (CharacterInfo[] _lvPowerInfo)
	{
		// In training mode, OnGetDame skips every HP change.
		trainingMode = SingletonMono<GameManager>.I.gameMode == GameMode.TRANING;
		levelPowerInfo = _lvPowerInfo;
		hub = SingletonMono<InGameGUI>.I.p1Hub;

		MakeFighter ();
		MakeFSM ();
	}

	public override void StartFight ()
	{
		ChangeState (idleState);
		// Reads the body size from the child named SPRITE for effect placement.
		effectSpam.SetBodySize (bodyTrans.Find ("SPRITE").GetComponent<SpriteRenderer> ().bounds.size);
	}

	protected override void MakeFighter ()
	{
		gameObject.name = "Player_" + currentPowerData.fighterName;

		base.MakeFighter ();

		inputCtr = new InputManager ();
	}

	void MakeFSM ()
	{
		idleState = new PlayerIdleState (this);
		moveState = new PlayerMoveState (this);

		atkComboState = new PlayerAtkComboState[6];
		// Only indices 0 to 3 of the six-slot array are filled; LoadStateData walks the same four.
		for (int i = 0; i < (6 - 2); i++) {
			atkComboState [i] = new PlayerAtkComboState (this, i);
		}

		dashState = new PlayerDashState (this);
		blockState = new PlayerBlockState (this);
		counterState = new PlayerCounterState (this);

		chargeEnergyState = new PlayerChargeEnergyState (this);

		normalMoveState = new PlayerNormalMoveState (this);
		ultimateMoveState = new PlayerUltimateMoveState (this);
		superMoveState = new PlayerSuperMoveState (this);

		hitNormalState = new PlayerHitNormalState (this);
		hitHardState = new PlayerHitHardState (this);
		deadState = new PlayerDeadState (this);
		winState = new PlayerWinState (this);

		LoadLevelPower ();
		// Stays a NullState until StartFight changes to idleState, so Update does nothing
		// meaningful before the fight starts.
		currentState = new NullState ();
	}

	protected override void LoadStateData ()
	{
		/*
		 * Load Skill state
		 * Load Attack state
		 */
		idleState.LoadData ();
		moveState.LoadData ();

		for (int i = 0; i < (6 - 2); i++) {
			atkComboState [i].LoadData ();
		}
		dashState.LoadData ();
		superMoveState.LoadData ();

		counterState.LoadData ();
		normalMoveState.LoadData ();
		ultimateMoveState.LoadData ();

		// Registers each hit effect prefab with the effect pool so spawns during hits can reuse
		// pooled copies.
		var count = currentPowerData.hitDataList.Length;
		for (int i = 0; i < count; i++) {
			if (currentPowerData.hitDataList [i].hitFx != null) {
				effectSpam.AddNewPrefab (currentPowerData.hitDataList [i].hitFx, 1, 10);
			}
		}
	}

	public void LoadLevelPower ()
	{
		ChangeAnimationController (currentPowerData.animatorController);

		maxKI = currentPowerData.maxKI;
		// KI starts at half of its maximum.
		KI = maxKI / 2.0f;

		maxHP = currentPowerData.maxHP;

		HP = maxHP;
		// In survival mode, a positive HP carried on GameManager replaces the full maximum.
		if (SingletonMono<GameManager>.I.gameMode == GameMode.SURVIVAL) {
			if (SingletonMono<GameManager>.I.currentHP > 0) {
				HP = SingletonMono<GameManager>.I.currentHP;
			}
		}

		def = currentPowerData.def;

		LoadStateData ();
	}
	#endregion

	void Update ()
	{
		if (_isPause) {
			return;
		}

		inputCtr.UpdateInput ();
		// Executes before checking transitions, so a state runs at least one frame before it can
		// be left.
		currentState.ExecuteState ();
		currentState.CheckNextState ();
	}

	#region OnHit
	/***********************/
	/********OnHit**********/
	/***********************/

	#region GetHit
	void OnGetDame (int dame)
	{
		if (trainingMode) {
			return;
		}
		HP -= dame;
	}

	public override void OnWin ()
	{
		ChangeState (winState);
	}

	public override void OnDead ()
	{
		SingletonMono<InGameManager>.I.BattleEnd (false);
		SingletonMono<InGameGUI>.I.ActEndFight (false);
		_oppenent.OnWin ();
		ChangeState (deadState);
		base.OnDead ();
	}

	public override void OnGetHit (HitData hit, Vector3 position)
	{ 
		if (hit.hitType == HitType.Normal) {
			OnGetNormalHit (hit, position);
		} else if (hit.hitType == HitType.Hard) {
			OnGetHardHit (hit, position);
		} else if (hit.hitType == HitType.Broken) {
			OnGetBrokenHit (hit, position); 
		}

		//Rung  man hinh
		if (hit.hitDirection != HitDirection.None) {
			SingletonMono<CameraFxHandle>.I.ShakeShort ();
		}
	}

	void OnGetNormalHit (HitData hit, Vector3 position)
	{
		// Blocking takes no damage; only the block state is reloaded.
		if (currentState.ID == StateID.BlockStateID) {
			currentState.ReloadState (null);
		} else if (canCounterAtk && (currentState.ID == StateID.CounterStateID) && hit.canCounter) {
			var tmpHit = GetHitData (HitDataIndexName.COUNTER);
			_oppenent.OnGetHit (tmpHit, Vector3.zero);
			currentState.ReloadState (null);
			if (tmpHit.hitFx != null) {
				var tmpFx = effectSpam.SpawnPrefab (tmpHit.hitFx);
				tmpFx.position = position + GetOpDirection ();
			}
		} else if (currentState.ID == StateID.HitNormalStateID) {
			// When already in the hit state, the state is reloaded with the new data instead of
			// being entered again.
			OnGetDame (hit.dame);
			hitNormalState.hitData = hit;
			hitNormalState.ReloadState (null);
		} else {
			OnGetDame (hit.dame);
			hitNormalState.hitData = hit;
			ChangeState (hitNormalState); 
		}	
	}

	void OnGetHardHit (HitData hit, Vector3 position)
	{
		if (currentState.ID == StateID.BlockStateID) {
			currentState.ReloadState (null);
		} else if (canCounterAtk && (currentState.ID == StateID.CounterStateID) && hit.canCounter) {
			var tmpHit = GetHitData (HitDataIndexName.COUNTER);
			_oppenent.OnGetHit (tmpHit, Vector3.zero);
			currentState.ReloadState (null);
		} else if (currentState.ID == StateID.HitHardStateID) {
			OnGetDame (hit.dame);
			hitHardState.hitData = hit;
			hitHardState.ReloadState (null);
		} else {
			OnGetDame (hit.dame);
			hitHardState.hitData = hit;
			ChangeState (hitHardState); 
		}
	}

	/// <summary>
	/// Broken hits bypass block and counter and always deal damage, using the normal hit state.
	/// </summary>
	void OnGetBrokenHit (HitData hit, Vector3 position)
	{
		if (currentState.ID == StateID.HitNormalStateID) {
			OnGetDame (hit.dame);
			hitNormalState.hitData = hit;
			hitNormalState.ReloadState (null);
		} else {
			OnGetDame (hit.dame);
			hitNormalState.hitData = hit;
			ChangeState (hitNormalState);
		}	
	}
	#endregion
	#endregion
}

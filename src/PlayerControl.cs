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
		// Training mode is cached once here; OnGetDame checks it so the player takes no damage
		// while it is set.
		trainingMode = SingletonMono<GameManager>.I.gameMode == GameMode.TRANING;
		levelPowerInfo = _lvPowerInfo;
		hub = SingletonMono<InGameGUI>.I.p1Hub;

		// MakeFighter must run before MakeFSM, because LoadLevelPower calls into animator,
		// effectSpam and audioHandle, which MakeFighter assigns.
		MakeFighter ();
		MakeFSM ();
	}

	public override void StartFight ()
	{
		ChangeState (idleState);
		effectSpam.SetBodySize (bodyTrans.Find ("SPRITE").GetComponent<SpriteRenderer> ().bounds.size);
	}

	void MakeFighter ()
	{
		gameObject.name = "Player_" + currentPowerData.fighterName;

		_trans = transform;
		bodyTrans = _trans.Find ("BODY");

		// Child of BODY reused by CalculatorSpawnPosition to turn a body-local offset into a world
		// position, so offsets follow the body's flip and rotation.
		var tmpObj = new GameObject ();
		tmpObj.transform.SetParent (bodyTrans);
		tmpObj.transform.localPosition = Vector3.zero;
		tmpObj.transform.localScale = Vector3.one;
		tmpTrans = tmpObj.transform;

		effectSpam = GetComponent<FighterEffectSpam> ();
		effectSpam.Init ();

		audioHandle = GetComponent<AudioHandle> ();
		audioHandle.InitAudio (currentPowerData.soundData);

		ghostEffect = GetComponentInChildren<GhostEffect> ();
		animator = GetComponent<Animator> ();
		moveHandler = GetComponent<FighterMoveController2D> ();

		inputCtr = new InputManager ();

		bodyTrans.Find ("SPRITE").transform.localScale = new Vector3 (0.3f, 0.3f, 1);

		var tmpScale = bodyTrans.localScale;
		// Keeps the sign of each axis but forces magnitude 2, e.g. (-0.5, 1, 1) becomes (-2, 2,
		// 1), matching the scales UpdateFacingEnemy sets.
		bodyTrans.localScale = new Vector3 (tmpScale.x / Mathf.Abs (tmpScale.x) * 2f, tmpScale.y / Mathf.Abs (tmpScale.y) * 2f, tmpScale.z);
	}

	void MakeFSM ()
	{
		idleState = new PlayerIdleState (this);
		moveState = new PlayerMoveState (this);

		// Six slots are allocated but only the first four are built and loaded; indexes 4 and 5
		// stay null.
		atkComboState = new PlayerAtkComboState[6];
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
		// NullState gives ChangeState a current state to exit on the first switch made by
		// StartFight.
		currentState = new NullState ();
	}

	void LoadStateData ()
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

		// Each hit effect is registered with effectSpam so SpawnPrefab can serve it on a hit.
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
		// Every fight starts with KI at half its maximum.
		KI = maxKI / 2.0f;

		maxHP = currentPowerData.maxHP;

		HP = maxHP;
		if (SingletonMono<GameManager>.I.gameMode == GameMode.SURVIVAL) {
			// In survival mode, HP carried from the last round replaces full HP; a stored value of
			// zero or less means start at maxHP.
			if (SingletonMono<GameManager>.I.currentHP > 0) {
				HP = SingletonMono<GameManager>.I.currentHP;
			}
		}

		def = currentPowerData.def;

		LoadStateData ();
	}

	public void PowerUpLevel ()
	{
		// Incrementing first makes currentPowerData point at the new level while previousPowerData
		// still holds the old one, which the deltas below rely on.
		currentPowerLevel++;

		if (currentPowerLevel < levelPowerInfo.Length) {
			if (!previousPowerData.animatorController.Equals (currentPowerData.animatorController)) {
				ChangeAnimationController (currentPowerData.animatorController);
			}

			maxKI = currentPowerData.maxKI;

			maxHP = currentPowerData.maxHP;
			// Only the gain in maxHP is added, so damage already taken is kept, e.g. HP 60 of 100
			// with a new max of 150 gives 110.
			HP += (maxHP - previousPowerData.maxHP);

			def = currentPowerData.def;

			LoadStateData ();

			audioHandle.LoadAudio (currentPowerData.soundData);
		} else {
			// Past the last level the index is clamped back, so the call does nothing beyond that
			// point.
			currentPowerLevel = levelPowerInfo.Length - 1;
		}
	}

	void ChangeAnimationController (string animatorController)
	{
		var path = string.Format ("Animator/{0}", animatorController);
		// Loaded from a Resources folder under Animator/; a wrong name gives a null controller.
		RuntimeAnimatorController tmpRuntimeAnimatorController = (RuntimeAnimatorController)Resources.Load (path);
		animator.runtimeAnimatorController = tmpRuntimeAnimatorController;
	}
	#endregion

	void Update ()
	{
		if (_isPause) {
			return;
		}

		inputCtr.UpdateInput ();
		// The current state runs its frame work before choosing a transition, so a switch takes
		// effect from the next frame.
		currentState.ExcuseState ();
		currentState.CheckNextState ();
	}

	public void UpdateFacingEnemy ()
	{
		Vector3 tmpDir;
		if (_oppenent._trans.position.x > _trans.position.x) {
			isFacingRight = true;
			// Scale x of +2 or -2 mirrors the body to face the opponent; the rotation below aims
			// it.
			bodyTrans.localScale = new Vector3 (2, 2, 1);

			if (moveHandler.isGrounded) {
				tmpDir = Vector3.right;
			} else {
				tmpDir = _oppenent._trans.position - _trans.position;
				tmpDir.Normalize ();
			}
		} else {
			isFacingRight = false;
			bodyTrans.localScale = new Vector3 (-2, 2, 1);

			if (moveHandler.isGrounded) {
				tmpDir = Vector3.right;
			} else {
				tmpDir = _trans.position - _oppenent._trans.position;
				tmpDir.Normalize ();
			}
		}
		bodyTrans.right = tmpDir;
	}

	public void ForceFacingEnemy ()
	{
		Vector3 tmpDir;
		if (_oppenent._trans.position.x > _trans.position.x) {
			bodyTrans.localScale = new Vector3 (2, 2, 1);
			tmpDir = _oppenent._trans.position - _trans.position;
		} else {
			bodyTrans.localScale = new Vector3 (-2, 2, 1);
			tmpDir = _trans.position - _oppenent._trans.position;
		}
		tmpDir.Normalize ();
		bodyTrans.right = tmpDir;
	}

	public void StopFacingEnemy ()
	{
		bodyTrans.right = Vector3.right;
	}
		
	public void RecoveryKI ()
	{
		KI += 5;
	}

	public void ChangeState (BasicState nextState)
	{
		// A dead fighter never leaves the dead state.
		if (_isDead) {
			return;
		}

		currentState.ExitState ();
		currentState = nextState;
		currentState.EnterState ();
		// Each state change is reported so the opponent's AI can react to it.
		_oppenent.AlertAI (currentState.ID);
	}

	public Vector3 CalculatorSpawnPosition (Vector3 offset)
	{
		tmpTrans.localPosition = offset;
		return tmpTrans.position;
	}

	public Vector3 GetAtkDirection ()
	{
		if (moveHandler.isGrounded) {
			if (isFacingRight) {
				return _trans.right;
			} else {
				return -_trans.right;
			}
		} else {
			return (_oppenent._trans.position - _trans.position).normalized;
		}
	}

	public Vector3 GetOpDirection ()
	{
		return (_oppenent._trans.position - _trans.position).normalized;
	}

	#region OnHit
	/***********************/
	/********OnHit**********/
	/***********************/
	#region hitOpponent
	public override void hitOpponent (Vector3 position)
	{
		// A super move does not land on an opponent who is in an attack combo.
		if (stateID == StateID.SuperMoveStateID && _oppenent.stateID == StateID.AtkComboStateID) {
			return;
		}

		var hit = GetHitData (currentHitDataIndex);
		// A counterable hit into an active counter does nothing here; the opponent's OnGetHit
		// handles the counter.
		if (_oppenent.canCounterAtk && (_oppenent.stateID == StateID.CounterStateID) && hit.canCounter) {
		} else if (_oppenent.stateID == StateID.BlockStateID && !hit.canBreakBlock) {
			var reload = new AtkReloadParam (false, true);
			currentState.ReloadState (reload);

			if (stateID == StateID.AtkComboStateID) {
				effectSpam.SpawnBlockFX (position);
				audioHandle.PlaySound (SoundIndex.HIT_3);
			}
		} else {
			if (hit.hitFx != null) {
				var tmpFx = effectSpam.SpawnPrefab (hit.hitFx);
				tmpFx.position = position + GetOpDirection () * 10;
			}

			audioHandle.PlaySound (hit.hitSound);

			if (stateID == StateID.AtkComboStateID) {
				var reload = new AtkReloadParam (true, false);
				currentState.ReloadState (reload);
			}
		}

		if (currentHitDataIndex == HitDataIndexName.SUPER_ATK_PUSH) {
			currentState.ReloadState (null);
		}
		// The opponent is always notified, even when blocked, so its block or counter state can
		// react.
		_oppenent.OnGetHit (hit, position);
	}
	#endregion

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

	public override void OnPause ()
	{
		audioHandle.PauseSound (SoundIndex.KI_CHARGE_LOOP);
	}

	public override void OnResume ()
	{
		audioHandle.ResumeSound (SoundIndex.KI_CHARGE_LOOP);
	}
}

/*
 * Builds and drives the computer-controlled fighter. InitFighter stores the per-level power info,
 * takes the second HUD, names the object and builds the state machine. MakeFSM creates every state
 * and the AI, loads stats and state data, and leaves a NullState current, so nothing runs until
 * StartFight switches to idle. Each unpaused Update executes the current state and then lets it
 * choose the next one. Incoming hits are routed by hit type and by what the NPC is doing: a block
 * takes no damage, an open counter window strikes back, and otherwise damage lands and a hit state
 * starts or restarts.
 */
using UnityEngine;

public class NpcControl : BaseCharacter
{
	[HideInInspector]
	public AIControl aiControl;

	public NPCIdleState idleState;
	public NPCAtkComboState[] atkComboState;

	public NPCDashState dashState;
	public NPCBlockState blockState;
	public NPCCounterState counterState;

	public NPCChargeEnergyState chargeEnergyState;

	public NPCHitNormalState hitNormalState;
	public NPCHitHardState hitHardState;
	public NPCDeadState deadState;
	public NPCWinState winState;

	#region Init
	public override void InitFighter (CharacterInfo[] _lvPowerInfo)
	{
		levelPowerInfo = _lvPowerInfo;
		hub = SingletonMono<InGameGUI>.I.p2Hub;

		MakeFighter ();
		MakeFSM ();
	}

	public override void StartFight ()
	{
		ChangeState (idleState);
		// Body size comes from the child named SPRITE; FighterEffectSpam uses half its height to
		// place the ground smash at the feet.
		effectSpam.SetBodySize (bodyTrans.Find ("SPRITE").GetComponent<SpriteRenderer> ().bounds.size);
	}

	protected override void MakeFighter ()
	{
		// Names the object after the current power level's fighter, as "NPC_" plus that name.
		gameObject.name = "NPC_" + currentPowerData.fighterName;

		base.MakeFighter ();
	}

	void MakeFSM ()
	{
		idleState = new NPCIdleState (this);

		// Six slots are allocated, but only indices 0 to 3 (6 - 2) get states; slots 4 and 5 stay
		// null.
		atkComboState = new NPCAtkComboState[6];
		for (int i = 0; i < (6 - 2); i++) {
			atkComboState [i] = new NPCAtkComboState (this, i);
		}

		dashState = new NPCDashState (this);
		blockState = new NPCBlockState (this);
		counterState = new NPCCounterState (this);

		chargeEnergyState = new NPCChargeEnergyState (this);

		hitNormalState = new NPCHitNormalState (this);
		hitHardState = new NPCHitHardState (this);
		deadState = new NPCDeadState (this);
		winState = new NPCWinState (this);

		aiControl = new AIControl (this);

		// LoadLevelPower must follow the state construction above, because LoadStateData calls
		// LoadData on those states.
		LoadLevelPower ();
		// Set last, so no real state executes before StartFight.
		currentState = new NullState ();
	}

	protected override void LoadStateData ()
	{
		for (int i = 0; i < (6 - 2); i++) {
			atkComboState [i].LoadData ();
		}
		dashState.LoadData ();
		counterState.LoadData ();

		var count = currentPowerData.hitDataList.Length;
		for (int i = 0; i < count; i++) {
			// Registers each hit's effect prefab with the pool so it can be spawned when that hit
			// lands; entries without an effect are skipped.
			if (currentPowerData.hitDataList [i].hitFx != null) {
				effectSpam.AddNewPrefab (currentPowerData.hitDataList [i].hitFx, 1, 10);
			}
		}
	}

	void LoadLevelPower ()
	{
		ChangeAnimationController (currentPowerData.animatorController);

		maxKI = currentPowerData.maxKI;
		// Starts at half the gauge: with maxKI 100, KI begins at 50.
		KI = maxKI / 2.0f;

		maxHP = currentPowerData.maxHP;
		// The NPC always starts each fight at full HP.
		HP = maxHP;

		def = currentPowerData.def;

		LoadStateData ();
	}
	#endregion

	void Update ()
	{
		if (_isPause) {
			return;
		}

		// Execute runs before CheckNextState, so a state's timers advance before it decides
		// whether to leave.
		currentState.ExecuteState ();
		currentState.CheckNextState ();
	}

	public override void AlertAI (StateID opponentState)
	{
		aiControl.OpponentChangeState (opponentState);
	}

	#region OnHit
	#region GetHit
	void OnGetDame (int dame)
	{
		HP -= dame;
	}

	public override void OnWin ()
	{
		ChangeState (winState);
	}

	/// <summary>
	/// The opponent is switched to its win state before this NPC enters its dead state.
	/// </summary>
	public override void OnDead ()
	{
		// In survival the player's win brings the next enemy instead of the end of the fight.
		if (SingletonMono<GameManager>.I.gameMode == GameMode.SURVIVAL) {
			SingletonMono<InGameGUI>.I.ActShowNewEnemy ();
		} else {
			SingletonMono<InGameManager>.I.BattleEnd (true);
			SingletonMono<InGameGUI>.I.ActEndFight (true);
		}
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
		// While blocking, the block state is only refreshed and no damage is taken.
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

	/// <summary>
	/// Follows the same order as a normal hit but uses the hard-hit state, and a counter here
	/// spawns no effect.
	/// </summary>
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
		// A broken hit skips the block and counter checks: damage lands in both branches and the
		// normal hit state is used.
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

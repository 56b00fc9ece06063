/*
 * Base of both fighter kinds. It keeps the power levels, HP and KI that update the hub, the
 * current state and the link to the opponent. Per-level values come from
 * levelPowerInfo[currentPowerLevel]. Every state change goes through ChangeState, which exits the
 * old state, enters the new one and tells the opponent. hitOpponent settles one hit against the
 * opponent's state, then hands it to the opponent's OnGetHit.
 */
using UnityEngine;
using System;

public abstract class BaseCharacter : MonoBehaviour
{
	[HideInInspector]
	public bool trainingMode;
	public CharacterInfo[] levelPowerInfo;
	public Hub hub;
	public int currentPowerLevel;

	public FighterEffectSpam effectSpam;
	public AudioHandle audioHandle;
	public GhostEffect ghostEffect;
	public Animator animator;
	public FighterMoveController2D moveHandler;

	public Transform _trans;
	public Transform bodyTrans;
	public Transform tmpTrans;
	public bool isFacingRight;

	public float maxKI;
	public float maxHP;
	public float def;

	public BasicState currentState;
	public bool _isPause;
	public bool _isDead;
	public BaseCharacter _oppenent;

	public bool canCounterAtk;
	public bool canBeDashAtk = true;
	public HitDataIndexName currentHitDataIndex;

	float ki;
	float hp;

	public CharacterInfo currentPowerData {
		get { return levelPowerInfo [currentPowerLevel]; }
	}

	public CharacterInfo previousPowerData {
		// At level 0 this returns level 0 itself.
		get { return levelPowerInfo [currentPowerLevel > 0 ? currentPowerLevel - 1 : 0]; }
	}

	public bool isMaxPowerLevel {
		get { return currentPowerLevel >= levelPowerInfo.Length - 1; }
	}

	public StateID stateID {
		get { return currentState.ID; }
	}

	public float KI {
		get { return ki; }
		set {
			// Clamped to 0..maxKI, then sent to the hub as a percent: with maxKI 100, KI 40 shows
			// as 40. The hub must be set before the first assignment.
			ki = Mathf.Clamp (value, 0, maxKI);
			hub.SetKi (ki / maxKI * 100f);
		}
	}

	public float HP {
		get { return hp; }
		set {
			// The hub gets a fraction from 0 to 1. OnDead runs only on the first set that reaches
			// 0, because _isDead then blocks it.
			hp = Mathf.Clamp (value, 0, maxHP);
			hub.SetHp (hp / maxHP);
			if (hp <= 0 && !_isDead) {
				OnDead ();
			}
		}
	}

	public abstract void InitFighter (CharacterInfo[] _lvPowerInfo);

	public abstract void StartFight ();

	protected abstract void LoadStateData ();

	/// <summary>
	/// Needs a BODY child with SPRITE under it, the effect, audio, animator and movement components
	/// on this object, and levelPowerInfo set for the sound data.
	/// </summary>
	protected virtual void MakeFighter ()
	{
		_trans = transform;
		bodyTrans = _trans.Find ("BODY");

		// An empty child at the body's origin. CalculatorSpawnPosition moves it so that spawn
		// offsets follow the body's flip and tilt.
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

		bodyTrans.Find ("SPRITE").transform.localScale = new Vector3 (0.3f, 0.3f, 1);

		var tmpScale = bodyTrans.localScale;
		// Keeps the sign of each axis and sets its size to 2: (-0.5, 3, 1) becomes (-2, 2, 1).
		bodyTrans.localScale = new Vector3 (tmpScale.x / Mathf.Abs (tmpScale.x) * 2f, tmpScale.y / Mathf.Abs (tmpScale.y) * 2f, tmpScale.z);
	}

	public abstract void OnGetHit (HitData hit, Vector3 position);

	public abstract void OnWin ();

	public virtual void OnDead ()
	{
		_isDead = true;
	}

	public virtual void AlertAI (StateID opponentState)
	{
	}

	public HitData GetHitData (HitDataIndexName index)
	{
		return Array.Find (currentPowerData.hitDataList, h => h.index == index);
	}

	/// <summary>
	/// Past the last level, the level is put back to the last one and nothing else changes.
	/// Otherwise the animator is swapped only if its name differs, the new maxima and def are
	/// taken, and states and sounds are reloaded.
	/// </summary>
	public void PowerUpLevel ()
	{
		currentPowerLevel++;

		if (currentPowerLevel < levelPowerInfo.Length) {
			if (!previousPowerData.animatorController.Equals (currentPowerData.animatorController)) {
				ChangeAnimationController (currentPowerData.animatorController);
			}

			maxKI = currentPowerData.maxKI;

			maxHP = currentPowerData.maxHP;
			// Set after maxHP so the clamp uses the new maximum. Going from 100 to 150 adds 50 HP.
			HP += (maxHP - previousPowerData.maxHP);

			def = currentPowerData.def;

			LoadStateData ();

			audioHandle.LoadAudio (currentPowerData.soundData);
		} else {
			currentPowerLevel = levelPowerInfo.Length - 1;
		}
	}

	protected void ChangeAnimationController (string animatorController)
	{
		var path = string.Format ("Animator/{0}", animatorController);
		RuntimeAnimatorController tmpRuntimeAnimatorController = (RuntimeAnimatorController)Resources.Load (path);
		animator.runtimeAnimatorController = tmpRuntimeAnimatorController;
	}

	/// <summary>
	/// The sign of the x scale mirrors the body toward the opponent. On the ground the body stays
	/// level. In the air it tilts along the line to the opponent, reversed when facing left because
	/// the mirror flips it.
	/// </summary>
	public void UpdateFacingEnemy ()
	{
		Vector3 tmpDir;
		if (_oppenent._trans.position.x > _trans.position.x) {
			isFacingRight = true;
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

	/// <summary>
	/// Like UpdateFacingEnemy, but it always tilts toward the opponent, even on the ground, and
	/// leaves isFacingRight as it is.
	/// </summary>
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

	/// <summary>
	/// Does nothing once dead, and needs currentState to be set. The opponent is told the new ID
	/// after entry; an NPC passes it to AIControl.OpponentChangeState.
	/// </summary>
	public void ChangeState (BasicState nextState)
	{
		if (_isDead) {
			return;
		}

		currentState.ExitState ();
		currentState = nextState;
		currentState.EnterState ();
		_oppenent.AlertAI (currentState.ID);
	}

	/// <summary>
	/// Moves the helper to the offset inside the body, then reads its world position, so (25, 25)
	/// lands in front of the fighter whichever way the body faces.
	/// </summary>
	public Vector3 CalculatorSpawnPosition (Vector3 offset)
	{
		tmpTrans.localPosition = offset;
		return tmpTrans.position;
	}

	public Transform SpawnAtOffset (Transform prefab, Vector3 offset)
	{
		var spawned = effectSpam.SpawnPrefab (prefab);
		spawned.position = CalculatorSpawnPosition (offset);
		spawned.right = GetAtkDirection ();
		return spawned;
	}

	/// <summary>
	/// On the ground this is the own right axis, negated when facing left. In the air it points
	/// straight at the opponent.
	/// </summary>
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

	#region hitOpponent
	/// <summary>
	/// A super move that meets the opponent mid-combo does nothing. A counterable hit into an
	/// active counter skips both branches below. An unbreakable hit into a block reloads the state
	/// as blocked. Any other hit spawns its effect 10 units toward the opponent, plays its sound
	/// and, in a combo, reloads the state as landed. Every hit that gets past the first check
	/// reaches OnGetHit.
	/// </summary>
	public void hitOpponent (Vector3 position)
	{
		if (stateID == StateID.SuperMoveStateID && _oppenent.stateID == StateID.AtkComboStateID) {
			return;
		}

		var hit = GetHitData (currentHitDataIndex);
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

		// The push hit always reloads its state with no data, whatever the branch above.
		if (currentHitDataIndex == HitDataIndexName.SUPER_ATK_PUSH) {
			currentState.ReloadState (null);
		}
		_oppenent.OnGetHit (hit, position);
	}
	#endregion

	/// <summary>
	/// Pauses the charge loop only if it is the loaded clip.
	/// </summary>
	public void OnPause ()
	{
		audioHandle.PauseSound (SoundIndex.KI_CHARGE_LOOP);
	}

	public void OnResume ()
	{
		audioHandle.ResumeSound (SoundIndex.KI_CHARGE_LOOP);
	}
}

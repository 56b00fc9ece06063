/*
 * Charges KI while the charge key is held, and powers the player up when the gauge is already
 * full. Entry picks one of three paths. Below max KI, it waits and then fills. At max KI on the
 * top power level, it just idles. Otherwise it spends 50 KI, raises the power level and plays a
 * transform before charging. After waitTime the aura shows and KI rises by recoverySpd per second.
 * Reaching max re-runs EnterState to choose again, and leaving hides both auras.
 */
using UnityEngine;

public class PlayerChargeEnergyState : BasicState
{
	private PlayerControl _parent;

	private bool isActiveCharge;

	private float waitTime;

	private bool isMaxKi;

	public PlayerChargeEnergyState(PlayerControl fighter)
	{
		_stateID = StateID.ChargeEnergyStateID;
		_parent = fighter;
	}

	public override void EnterState()
	{
		isMaxKi = false;
		isActiveCharge = false;
		if (_parent.KI < _parent.currentPowerData.maxKI)
		{
			_parent.animator.Play(AnimationIndex.CHARGE);
			waitTime = _parent.currentPowerData.chargeEnergyData.waitTime;
		}
		else if (_parent.isMaxPowerLevel)
		{
			isMaxKi = true;
			_parent.animator.Play(AnimationIndex.IDLE);
		}
		else
		{
			// A full gauge pays 50 KI to move up a power level, then charging goes on.
			_parent.KI -= 50f;
			_parent.PowerUpLevel();
			_parent.effectSpam.ShowAuraTranform(true, _parent.currentPowerData.kiColor);
			_parent.animator.Play(AnimationIndex.TRANSFORM);
			_parent.audioHandle.PlaySound(SoundIndex.TRANSFORM);
			_parent.effectSpam.ActiveSuperAuraFX();
			waitTime = _parent.currentPowerData.chargeEnergyData.tranformTime;
		}
	}

	public override void ExecuteState()
	{
		if (!isMaxKi)
		{
			if (!isActiveCharge)
			{
				// waitTime is checked before it is lowered, so the switch happens on the frame
				// after it drops below zero.
				if (waitTime < 0f)
				{
					isActiveCharge = true;
					SingletonMono<CameraFxHandle>.I.ShakeNormal();
					_parent.animator.Play(AnimationIndex.CHARGE);
					_parent.effectSpam.ShowAuraTranform(false, Color.white);
					_parent.effectSpam.ShowAura(true, _parent.moveHandler.isGrounded, _parent.currentPowerData.kiColor);
				}
				waitTime -= Time.deltaTime;
			}
			else if (_parent.KI < _parent.currentPowerData.maxKI)
			{
				// For example, recoverySpd 20 held for 0.5 s adds 10 KI.
				_parent.KI += Time.deltaTime * _parent.currentPowerData.chargeEnergyData.recoverySpd;
			}
			else
			{
				_parent.effectSpam.ShowAura(false, true, Color.white);
				// Re-entering at max KI takes the power-up path, or the idle path on the top
				// level.
				EnterState();
			}
		}
		_parent.UpdateFacingEnemy();
	}

	public override void CheckNextState()
	{
		if (!_parent.inputCtr.charge)
		{
			_parent.ChangeState(_parent.idleState);
		}
	}

	public override void ExitState()
	{
		_parent.effectSpam.ShowAuraTranform(false, Color.white);
		_parent.effectSpam.ShowAura(false, true, Color.white);
	}
}

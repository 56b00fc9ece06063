/*
 * Runs an NPC charge action in one of three modes chosen on entry. At full KI and top power it
 * only idles. At full KI below top power it spends 50 KI to transform. Otherwise it charges. After
 * a wait, ExecuteState shows the aura and refills KI at recoverySpd per second until full, then
 * sets isMaxKi and idles. CheckNextState passes isMaxKi to the AI every frame, and ExitState hides
 * both auras.
 */
using UnityEngine;

public class NPCChargeEnergyState : BasicState
{
	private NpcControl _parent;

	private bool isActiveCharge;

	private float waitTime;

	private bool isMaxKi;

	public NPCChargeEnergyState(NpcControl fighter)
	{
		_stateID = StateID.ChargeEnergyStateID;
		_parent = fighter;
	}

	public override void EnterState()
	{
		isMaxKi = false;
		if (_parent.KI >= _parent.currentPowerData.maxKI)
		{
			if (_parent.isMaxPowerLevel)
			{
				isMaxKi = true;
				_parent.animator.Play(AnimationIndex.IDLE);
			}
			else
			{
				_parent.KI -= 50f;
				_parent.PowerUpLevel();
				_parent.effectSpam.ShowAuraTranform(true, _parent.currentPowerData.kiColor);
				_parent.animator.Play(AnimationIndex.TRANSFORM);
				_parent.audioHandle.PlaySound(SoundIndex.TRANSFORM);
				_parent.effectSpam.ActiveSuperAuraFX();
				// isMaxKi stays false here, so once the transform wait ends, the same path starts
				// charging KI.
				waitTime = _parent.currentPowerData.chargeEnergyData.tranformTime;
				isActiveCharge = false;
			}
		}
		else
		{
			_parent.animator.Play(AnimationIndex.CHARGE);
			waitTime = _parent.currentPowerData.chargeEnergyData.waitTime;
			isActiveCharge = false;
		}
	}

	public override void ExecuteState()
	{
		if (!isMaxKi)
		{
			if (!isActiveCharge)
			{
				// The wait is checked before it is decremented, so the aura starts on the frame
				// after waitTime goes negative.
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
				_parent.KI += Time.deltaTime * _parent.currentPowerData.chargeEnergyData.recoverySpd;
			}
			else
			{
				isMaxKi = true;
				_parent.effectSpam.ShowAura(false, true, Color.white);
				_parent.animator.Play(AnimationIndex.IDLE);
			}
		}
		_parent.UpdateFacingEnemy();
	}

	public override void CheckNextState()
	{
		_parent.aiControl.ChargeEnergyStateThinking(isMaxKi);
	}

	public override void ExitState()
	{
		_parent.effectSpam.ShowAuraTranform(false, Color.white);
		_parent.effectSpam.ShowAura(false, true, Color.white);
	}
}

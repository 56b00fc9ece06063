/*
 * Plays an NPC death. On the ground, the dead animation, smash effect and sound play at once and
 * the GUI is signalled. In the air, the body falls under gravity with a sideways push, and the
 * same landing steps run on touchdown.
 */
using UnityEngine;

public class NPCDeadState : BasicState
{
	private BaseCharacter _parent;

	private float gravity = 900f;

	private float friction = 300f;

	private Vector2 _velocity = Vector2.zero;

	public NPCDeadState(BaseCharacter fighter)
	{
		_stateID = StateID.NullStateID;
		_parent = fighter;
	}

	public override void EnterState()
	{
		if (_parent.moveHandler.isGrounded)
		{
			_parent.animator.Play(AnimationIndex.DEAD);
			_parent.effectSpam.SpawnGroundSmashFX();
			_parent.UpdateFacingEnemy();
			_parent.audioHandle.PlaySound(SoundIndex.GROUND_SMASH);
			SingletonMono<InGameGUI>.I.startShowDeadOne = true;
		}
		else
		{
			_parent.ghostEffect.RunGhostFx(_parent.currentPowerData.ghostColor);
			_parent.animator.Play(AnimationIndex.FALL);
			if (_parent.isFacingRight)
			{
				// Facing right pushes left at 500 and facing left pushes right, so the body flies
				// backward.
				_velocity.x = -500f;
			}
			else
			{
				_velocity.x = 500f;
			}
		}
	}

	public override void ExecuteState()
	{
		if (!_parent.moveHandler.isGrounded)
		{
			_velocity.y -= gravity * Time.deltaTime;
			// Friction slows the x speed toward zero from either side.
			if (_velocity.x > 0f)
			{
				_velocity.x = Mathf.Max(0f, _velocity.x - friction * Time.deltaTime);
			}
			else
			{
				_velocity.x = Mathf.Min(0f, _velocity.x + friction * Time.deltaTime);
			}
			_parent.moveHandler.move(_velocity * Time.deltaTime);
			// Velocity is reloaded from the move handler after each move, so the next frame
			// continues from what it reports.
			_velocity = _parent.moveHandler.velocity;
		}
		if (_parent.moveHandler.becameGroundedThisFrame)
		{
			_parent.ghostEffect.StopGhostFx();
			_parent.animator.Play(AnimationIndex.DEAD);
			_parent.effectSpam.SpawnGroundSmashFX();
			_parent.UpdateFacingEnemy();
			_parent.audioHandle.PlaySound(SoundIndex.GROUND_SMASH);
			SingletonMono<InGameGUI>.I.startShowDeadOne = true;
		}
	}
}

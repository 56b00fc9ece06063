/*
 * Hit reaction shared by player and NPC fighters. It knocks the fighter away from the opponent,
 * holds it stunned, and then returns to the idle state given at construction. hitData must be set
 * before the state is entered or reloaded, as the hit handlers do. The push slows by friction per
 * second until moveTime passes, and the state ends after stunTime.
 */
using UnityEngine;

public class PlayerHitNormalState : BasicState
{
	public HitData hitData;

	protected BaseCharacter _parent;

	private BasicState _idle;

	protected string animation = AnimationIndex.HIT_NORMAL;

	private float _runStateTime;

	private float _pushSpeed;

	private Vector2 _pushDirection;

	/// <summary>
	/// fighter.idleState is captured here, so it must already exist.
	/// </summary>
	public PlayerHitNormalState(PlayerControl fighter) : this(fighter, fighter.idleState)
	{
	}

	protected PlayerHitNormalState(BaseCharacter fighter, BasicState idle)
	{
		_stateID = StateID.HitNormalStateID;
		_parent = fighter;
		_idle = idle;
	}

	public override void EnterState()
	{
		ReloadState();
	}

	// A new hit starts the push and the stun again.
	public override void ReloadState(ReloadStateParam reloadData = null)
	{
		_runStateTime = 0f;
		_pushSpeed = hitData.pushForce;
		_pushDirection = -_parent.GetOpDirection();
		_parent.animator.Play(animation);
	}

	public override void ExecuteState()
	{
		if (_runStateTime < hitData.moveTime)
		{
			_parent.moveHandler.move(_pushDirection * _pushSpeed * Time.deltaTime);
			// pushForce 6 with friction 12 slows to zero after 0.5 s.
			_pushSpeed = Mathf.Max(0f, _pushSpeed - hitData.friction * Time.deltaTime);
		}
		_runStateTime += Time.deltaTime;
	}

	public override void CheckNextState()
	{
		if (_runStateTime > hitData.stunTime)
		{
			_parent.ChangeState(_idle);
		}
	}
}

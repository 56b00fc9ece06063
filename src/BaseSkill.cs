using UnityEngine;

public class BaseSkill : MonoBehaviour
{
	[HideInInspector]
	public BaseCharacter owner;
	[HideInInspector]
	public LayerMask targetMask;

	public virtual void StartSkill (BaseCharacter _owner)
	{
		owner = _owner;
		// The skill takes its owner's side: it sits on the owner's layer and looks only at the
		// opponent's, so it meets the opponent's hitbox and skills, never its own side.
		gameObject.layer = owner.gameObject.layer;
		targetMask = 1 << owner._oppenent.gameObject.layer;
	}

	public virtual void OwnerPushSpeed (float speed)
	{
	}

	public virtual void OppenentPushSpeed (float speed)
	{
	}

	public virtual bool CanHitOppenent ()
	{
		return true;
	}

	public virtual void GetDestroy ()
	{
		owner.effectSpam.DespawnPrefab (transform);
	}
}

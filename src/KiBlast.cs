/*
 * Runs a pooled projectile that flies along its right vector and despawns on its first raycast hit
 * or when lifeTime runs out. Hitting another ki blast destroys both of them, and hitting a hitbox
 * applies the owner's normal-move hit data.
 */
using UnityEngine;
using PathologicalGames;

public class KiBlast : BaseSkill
{
	private Transform _mTrans;
	public float moveSpeed = 500f;
	public float lifeTime = 5f;
	private bool isCollider;
	private HitData hitData;

	void Start ()
	{
		_mTrans = transform;
	}

	public override void StartSkill (BaseCharacter owner_)
	{
		base.StartSkill (owner_);

		hitData = owner.GetHitData (HitDataIndexName.NORMAL_MOVE);
	}

	void OnSpawned (SpawnPool pool)
	{
		isCollider = false;
		// Schedules the automatic despawn as soon as the blast is spawned, so an unhit blast
		// disappears after lifeTime seconds.
		pool.Despawn (transform, lifeTime);
	}

	void OnDespawned (SpawnPool pool)
	{
		// The hit effect appears only when the despawn came from a collision, not from the
		// timeout.
		if (isCollider) {
			var o = owner.effectSpam.SpawnPrefab (hitData.hitFx);
			o.position = _mTrans.position;
		}
	}

	public override void GetDestroy ()
	{
		owner.effectSpam.DespawnPrefab (transform);
	}

	void Update ()
	{
		var tmpMove = _mTrans.right * moveSpeed * Time.deltaTime;
		// Checks before moving, along the exact step about to be taken, so a fast blast cannot
		// pass through a thin collider between frames.
		CheckHit (tmpMove);
		_mTrans.position += tmpMove;
	}

	void CheckHit (Vector2 move)
	{
		var hit = Physics2D.Raycast (_mTrans.position, _mTrans.right, move.magnitude, targetMask);
		if (hit) {
			isCollider = true;

			if (hit.collider.CompareTag ("KI_BLAST")) {
				hit.collider.GetComponent<BaseSkill> ().GetDestroy ();
				owner.effectSpam.DespawnPrefab (_mTrans);
			} else {
				var p = hit.collider.GetComponent<HitboxArea> ();
				if (p != null) {
					p.parent.OnGetHit (hitData, _mTrans.position);
				}
				owner.effectSpam.DespawnPrefab (_mTrans);
			}
		}
	}
}

/*
 * Runs a beam skill that stretches from a fixed start sprite to a moving end sprite, resizing its
 * box collider and tiling the middle sprite to match. StartSkill caches sprite half-widths and hit
 * data, then calls ResetSkill; after that, Update runs Move and then CheckHit each frame until the
 * skill ends. The beam's length grows by its own speed minus any speed pushed onto it by an
 * opposing beam, so two colliding beams push against each other. A character in range takes up to
 * five paced normal hits, and the next contact deals the final hit and stops the skill.
 */
using UnityEngine;
using PathologicalGames;

public class Kameha : BaseSkill
{
	/// <summary>
	/// Cached in Start and compared against each cast result so the beam never hits its own
	/// transform.
	/// </summary>
	private Transform _mTrans;
	public float moveSpeed = 1.0f;
	/// <summary>
	/// Either +1 or -1, taken in ResetSkill from the sign of localScale.x, so the beam extends
	/// toward the side the object faces.
	/// </summary>
	private float moveDirection = 1;
	public float height;

	public Transform startPoint;
	public Transform midPoint;
	public Transform endPoint;

	private float currentSpeed;
	/// <summary>
	/// Set by OppenentPushSpeed and cleared at the end of every Move, so an opposing beam must push
	/// again each frame to keep slowing this one.
	/// </summary>
	private float oppSpeed;
	/// <summary>
	/// Each of these three widths is half of its sprite's rect width, cached once in StartSkill.
	/// </summary>
	private float midSprWidth;
	private float startSprWidth;
	private float endSprWidth;
	private float currentDistance;

	private Vector2 offset = new Vector2 (0, 0);
	private Vector2 textureScale = new Vector2 (1, 1);

	private SpriteRenderer renderer;
	private BoxCollider2D boxCollider2D;
	private SpawnPool spawnPool;

	private HitData hitNormal;
	private HitData hitData;

	private float lastHitTime;
	/// <summary>
	/// Counts paced normal hits on a character; lastHitTime spaces them at least 0.15 seconds
	/// apart.
	/// </summary>
	private int hitTime;

	/// <summary>
	/// Set on the first contact with another beam; canHitOp records whether that first check
	/// allowed pushing.
	/// </summary>
	private bool isCheckHitKiBeam;
	private bool canHitOp;

	private bool isEndSkill;

	void Start ()
	{
		_mTrans = transform;
	}

	public override void StartSkill (BaseCharacter _owner)
	{
		base.StartSkill (_owner);

		hitData = owner.GetHitData (HitDataIndexName.ULTIMATE_MOVE_0);
		hitNormal = owner.GetHitData (HitDataIndexName.ULTIMATE_MOVE_1);

		// A null collider marks the first use of this instance, so component lookups and sprite
		// widths are cached only once and reused on later spawns.
		if (boxCollider2D == null) {
			renderer = midPoint.GetComponent<SpriteRenderer> ();
			startSprWidth = startPoint.GetComponent<SpriteRenderer> ().sprite.rect.size.x / 2.0f;
			midSprWidth = midPoint.GetComponent<SpriteRenderer> ().sprite.rect.size.x / 2.0f;
			endSprWidth = endPoint.GetComponent<SpriteRenderer> ().sprite.rect.size.x / 2.0f;

			boxCollider2D = GetComponent<BoxCollider2D> ();
		}

		// Per-use state is reset here because the same instance can be started again.
		currentSpeed = moveSpeed;
		oppSpeed = 0;

		lastHitTime = 0;
		hitTime = 0;

		isEndSkill = false;
		canHitOp = false;
		isCheckHitKiBeam = false;

		ResetSkill ();
	}

	public override void OwnerPushSpeed (float speed)
	{
		// Adds to the current speed rather than replacing it, so repeated pushes by the owner keep
		// lengthening the beam faster.
		currentSpeed += speed;
	}

	public override void OppenentPushSpeed (float speed)
	{
		oppSpeed = speed;
	}

	void ResetSkill ()
	{
		moveDirection = transform.localScale.x > 0 ? 1 : -1;
		// Shortest beam: the start and end half-widths touching, with the middle sprite at scale
		// 1.
		currentDistance = startSprWidth + endSprWidth;

		endPoint.position = startPoint.position + startPoint.right * moveDirection * currentDistance;

		var tmpSize = boxCollider2D.size;
		tmpSize.x = currentDistance;
		boxCollider2D.size = tmpSize;

		// The offset is half the length along x, so the box starts at the origin and spans the
		// whole beam.
		tmpSize.y = 0;
		tmpSize.x /= 2;
		boxCollider2D.offset = tmpSize;

		var scale = midPoint.localScale;
		scale.x = 1;
		midPoint.localScale = scale;
	}

	void OnSpawned (SpawnPool pool)
	{
		spawnPool = pool;
	}

	void Update ()
	{
		if (isEndSkill) {
			return;
		}

		Move ();
		CheckHit ();
	}

	void Move ()
	{
		var tmpDir = startPoint.right * moveDirection;
		// Example: currentSpeed 10, oppSpeed 4 and deltaTime 0.02 give a growth of (10 - 4) * 0.02
		// = 0.12 this frame; a stronger opposing push makes it shrink.
		currentDistance += (currentSpeed - oppSpeed) * Time.deltaTime;

		endPoint.position = startPoint.position + tmpDir * currentDistance;

		var tmpSize = boxCollider2D.size;
		tmpSize.x = currentDistance;
		boxCollider2D.size = tmpSize;

		tmpSize.y = 0;
		tmpSize.x /= 2;
		boxCollider2D.offset = tmpSize;

		var scale = midPoint.localScale;
		// Stretches the middle sprite over the gap between the end caps, for example (100 - 10 -
		// 10) / 20 = 4.
		scale.x = (currentDistance - startSprWidth - endSprWidth) / midSprWidth;
		midPoint.localScale = scale;

		// Matching texture scale to sprite scale makes the texture tile instead of stretch; the
		// offset below scrolls it with time.
		textureScale.x = scale.x;
		renderer.material.mainTextureScale = textureScale;

		offset.x = Time.time * -5.0f;
		renderer.material.mainTextureOffset = offset;
		oppSpeed = 0;

		// Once the beam has been pushed back below its shortest length, the owner's current state
		// is reloaded.
		if (currentDistance < startSprWidth + endSprWidth) {
			var h = new SuperSkillReloadParam (true, true, true);
			owner.currentState.ReloadState (h);
		}
	}

	void CheckHit ()
	{
		// A zero-direction, zero-distance BoxCastAll works as an overlap test of a box that covers
		// the beam's length and height, rotated like startPoint.
		var center = (startPoint.position + endPoint.position) / 2;
		float w = Vector3.Distance (startPoint.position, endPoint.position);
		Vector2 v = new Vector2 (w, height);
		RaycastHit2D[] hit = Physics2D.BoxCastAll (center, v, startPoint.eulerAngles.z, Vector2.zero, 0, targetMask);

		int count = hit.Length;
		if (count > 0) {
			for (int i = 0; i < count; i++) {

				if (hit [i].transform.Equals (_mTrans)) {
					continue;
				}

				// Ki blasts caught in the beam are destroyed and do not block it.
				if (hit [i].collider.CompareTag ("KI_BLAST")) {
					hit [i].collider.GetComponent<BaseSkill> ().GetDestroy ();
				} else {

					//might be the ki beam - ult
					if (hit[i].collider.CompareTag("KI_BEAM")) {
						var ki = hit [i].collider.GetComponent<BaseSkill> ();

						if (ki != null) {
							// After the first beam contact, later frames only push back if that
							// first check succeeded.
							if (isCheckHitKiBeam) {
								if (canHitOp) {
									ki.OppenentPushSpeed (currentSpeed);
									break;
								}
							} else {
								isCheckHitKiBeam = true;

								// Both beams must have a character in their path before they lock;
								// the break then skips the remaining hits this frame.
								if (ki.CanHitOppenent () && CanHitOppenent ()) {
									canHitOp = true;
									ki.OppenentPushSpeed (currentSpeed);

									//this for not reload state if someone shoot first
									var q = new SuperSkillReloadParam (false, true, false);
									owner.currentState.ReloadState (q);
									break;
								}
							}
						}
					}

					//might be the player
					var p = hit [i].collider.GetComponent<HitboxArea> ();
					if (p != null) {
						// Example: contacts at 0.0, 0.2, 0.4, 0.6 and 0.8 seconds give five normal
						// hits; a contact at 0.1 is ignored because of the 0.15-second gap.
						if (hitTime < 5) {
							if (Time.time - lastHitTime > 0.15f) {
								hitTime++;
								lastHitTime = Time.time;

								p.parent.OnGetHit (hitNormal, hit [i].point);

								var tmpFx = owner.effectSpam.SpawnPrefab (hitNormal.hitFx);
								tmpFx.position = hit [i].point;
							}
						} else {
							// The sixth qualifying contact deals hitData, spawns its effect and
							// stops Update through isEndSkill.
							isEndSkill = true;

							p.parent.OnGetHit (hitData, hit [i].point);

							var tmpFx = owner.effectSpam.SpawnPrefab (hitData.hitFx);
							tmpFx.position = hit [i].point;

							var h = new SuperSkillReloadParam (true, false, false);
							owner.currentState.ReloadState (h);
						}
					}
				}
			}
		}
	}

	public override bool CanHitOppenent ()
	{
		// Casts a box 2000 long, centred 1000 ahead along the facing, so it covers the whole path
		// ahead of startPoint.
		var direction = startPoint.right * moveDirection;
		var start = startPoint.position;
		var end = start + direction * 1000.0f;

		Vector2 v = new Vector2 (2000.0f, height);
		RaycastHit2D[] hit = Physics2D.BoxCastAll (end, v, startPoint.eulerAngles.z, Vector2.zero, 0, targetMask);

		int count = hit.Length;
		if (count > 0) {
			for (int i = 0; i < count; i++) {

				if (hit [i].transform.Equals (_mTrans)) {
					continue;
				}

				// Ki blasts and ki beams are ignored, so only a HitboxArea makes this return true.
				if (hit [i].collider.CompareTag ("KI_BLAST")) {
				} else {
					if (hit[i].collider.CompareTag("KI_BEAM")) {
						continue;
					}

					var p = hit [i].collider.GetComponent<HitboxArea> ();
					if (p != null) {
						return true;
					}
				}
			}
		}
		return false;
	}
}

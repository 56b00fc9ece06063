using UnityEngine;

public class FighterMoveController2D : MonoBehaviour
{
	[HideInInspector]
	public Vector2 velocity;
	public float dashDistance = 80f;

	BaseCharacter owner;
	BoxCollider2D hitbox;
	int groundedFrame = -1;
	int lastAtkFrame = -1;
	bool isTouching;

	public bool isGrounded {
		get { return transform.position.y <= Map.ground; }
	}

	public bool becameGroundedThisFrame {
		get { return groundedFrame == Time.frameCount; }
	}

	MapInfo Map {
		get { return SingletonMono<InGameManager>.I.mapInfo; }
	}

	void Awake ()
	{
		owner = GetComponent<BaseCharacter> ();
		hitbox = GetComponentInChildren<HitboxArea> ().GetComponent<BoxCollider2D> ();
	}

	public void move (Vector2 delta)
	{
		bool wasGrounded = isGrounded;
		var pos = transform.position;
		var next = new Vector3 (Mathf.Clamp (pos.x + delta.x, Map.left, Map.right), Mathf.Clamp (pos.y + delta.y, Map.ground, Map.sky), pos.z);
		transform.position = next;
		// The speed really made, so a wall or the ground stops it.
		if (Time.deltaTime > 0) {
			velocity = new Vector2 (next.x - pos.x, next.y - pos.y) / Time.deltaTime;
		}
		if (!wasGrounded && isGrounded) {
			groundedFrame = Time.frameCount;
		}
	}

	public void moveATK (Vector2 delta)
	{
		// A lunge is new when the frame before had none, so each lunge can land once.
		if (lastAtkFrame != Time.frameCount - 1) {
			isTouching = false;
		}
		lastAtkFrame = Time.frameCount;

		var box = hitbox.bounds;
		var hits = Physics2D.BoxCastAll (new Vector2 (box.center.x + delta.x, box.center.y + delta.y), box.size, 0, Vector2.zero, 0, 1 << owner._oppenent.gameObject.layer);
		foreach (var hit in hits) {
			var area = hit.collider.GetComponent<HitboxArea> ();
			if (area != null && area.parent == owner._oppenent) {
				if (!isTouching) {
					isTouching = true;
					owner.hitOpponent (hit.point);
				}
				return;
			}
		}
		isTouching = false;
		move (delta);
	}

	public Vector2 CalDashPosition (Vector3 target)
	{
		// Lands behind the opponent, or in front of it when a wall is behind it.
		float side = transform.position.x < target.x ? dashDistance : -dashDistance;
		if (target.x + side > Map.right || target.x + side < Map.left) {
			side = -side;
		}
		return new Vector2 (side, 0);
	}
}

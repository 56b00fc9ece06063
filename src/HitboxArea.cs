/*
 * Tags a hitbox collider with the character that owns it.
 */
using UnityEngine;

public class HitboxArea : MonoBehaviour
{
	public BaseCharacter parent;
}

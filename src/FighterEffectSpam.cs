/*
 * Spawns and shows a fighter's visual effects. One-shot effects are drawn from the shared
 * "InGameEffect" spawn pool, and the aura objects are switched on or off and tinted. Init must run
 * before any other pool call, because it fetches the pool and the owning character. The states'
 * LoadData methods then register their prefabs through AddNewPrefab before those prefabs are
 * spawned. SetBodySize must be called before SpawnGroundSmashFX, or the smash appears at the
 * fighter's centre.
 */
using UnityEngine;
using PathologicalGames;

public class FighterEffectSpam : MonoBehaviour
{
	public Transform groundSmashFx;
	public GameObject aura;
	public GameObject auraTranform;
	public GameObject superAura;

	SpawnPool pool;
	BaseCharacter owner;
	Vector3 bodySize;

	public void Init ()
	{
		pool = PoolManager.Pools ["InGameEffect"];
		owner = GetComponent<BaseCharacter> ();
		// Passes 1 and 2 as the preload and limit amounts for the ground smash prefab.
		AddNewPrefab (groundSmashFx, 1, 2);
	}

	public void AddNewPrefab (Transform prefab, int preloadAmount, int limitAmount)
	{
		pool.AddPrefab (prefab, preloadAmount, limitAmount);
	}

	public Transform SpawnPrefab (Transform prefab)
	{
		return pool.Spawn (prefab);
	}

	public void DespawnPrefab (Transform instance)
	{
		pool.Despawn (instance);
	}

	public void SetBodySize (Vector3 size)
	{
		bodySize = size;
	}

	public void SpawnGroundSmashFX ()
	{
		// The smash sits at the fighter's feet, half a body below its centre.
		var fx = SpawnPrefab (groundSmashFx);
		fx.position = transform.position - new Vector3 (0, bodySize.y / 2);
	}

	public void SpawnBlockFX (Vector3 position)
	{
		// Takes the hit prefab from the opponent's guard data, not from this fighter's.
		var fx = SpawnPrefab (owner._oppenent.currentPowerData.guardStateData.hitPrefab);
		fx.position = position;
	}

	public void ShowAura (bool isShow, bool isGrounded, Color color)
	{
		ShowFx (aura, isShow, color);
	}

	public void ShowAuraTranform (bool isShow, Color color)
	{
		ShowFx (auraTranform, isShow, color);
	}

	public void ActiveSuperAuraFX ()
	{
		superAura.SetActive (true);
	}

	void ShowFx (GameObject fx, bool isShow, Color color)
	{
		fx.SetActive (isShow);
		// Assumes the object carries a SpriteRenderer; the tint is applied whether the object is
		// being shown or hidden.
		fx.GetComponent<SpriteRenderer> ().color = color;
	}
}

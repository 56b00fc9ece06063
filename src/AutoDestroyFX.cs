/*
 * Returns a pooled effect to its pool lifeTime seconds after spawning.
 */
using UnityEngine;

public class AutoDestroyFX : MonoBehaviour
{
    public float lifeTime = 1.0f;
    void OnSpawned(PathologicalGames.SpawnPool pool)
    {
        pool.Despawn(transform, lifeTime);
    }
}

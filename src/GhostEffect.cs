/*
 * Leaves a fading trail of sprite copies behind a SpriteRenderer. While RunGhostFx has it active,
 * Update spawns a pooled copy every third unpaused frame and re-fades all live copies from newest
 * to oldest each frame. Each copy's coroutine despawns it back to the InGameEffect pool after
 * destroyFrame frames. StopGhostFx halts spawning and fading, but copies already out still despawn
 * on schedule.
 */
using PathologicalGames;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GhostEffect : MonoBehaviour {

    public Transform ghostPrefabs;
    SpawnPool effectPool;
    public SpriteRenderer spriteRenderer;
    Color color = new Color(255, 255, 255, 100);

    List<SpriteRenderer> ghostList = new List<SpriteRenderer>();

    bool isActive;

    Transform m_Trans;

    void Start()
    {
        m_Trans = transform;
        effectPool = PoolManager.Pools["InGameEffect"];
        alpha = color.a;
    }

    public void SetSprSortingOrder(int order)
    {
        spriteRenderer.sortingOrder = order;
    }

    public void RunGhostFx(Color _color)
    {
        isActive = true;
        color = _color;
        alpha = color.a;
    }

    public void StopGhostFx()
    {
        isActive = false;
    }

    float alpha;
    int frameSpawm;

    int destroyFrame = 15;

    void Update()
    {
        if(Time.timeScale == 0)
        {
            return;
        }

        if(isActive)
        {
            // frameSpawm cycles through 0, 2, 1, 0, so a copy spawns on every third active frame.
            if(frameSpawm <= 0)
            {
                SpawnTrailPart();
                frameSpawm = 2;
            }
            else
            {
                frameSpawm--;
            }
           
            float tempAlpha = alpha;
            // Alpha steps down linearly: with alpha 0.9 and three copies, the newest gets 0.6, the
            // middle 0.3 and the oldest 0.
            float tempStepAlpha = alpha / ghostList.Count;
            for (int i = ghostList.Count - 1; i >= 0; i--)
            {
                tempAlpha = tempAlpha - tempStepAlpha;
                color.a = tempAlpha;
                ghostList[i].color = color;
            }
        }
    }

    void SpawnTrailPart()
    {
        Transform newTrailPart = effectPool.Spawn(ghostPrefabs);
        newTrailPart.transform.position = spriteRenderer.transform.position;
        // Multiplies this object's scale with the renderer's per axis, so a sprite flipped by
        // negative scale stays flipped in its copy.
        newTrailPart.transform.localScale = Vector3.Scale(transform.localScale, spriteRenderer.transform.localScale);
        newTrailPart.transform.rotation = spriteRenderer.transform.rotation;

        SpriteRenderer trailPartRenderer = newTrailPart.GetComponent<SpriteRenderer>();

        trailPartRenderer.sprite = spriteRenderer.sprite;
        trailPartRenderer.sortingOrder = spriteRenderer.sortingOrder;
        ghostList.Add(trailPartRenderer);
        StartCoroutine(FadeTrailPart(trailPartRenderer));
    }

    /// <summary>
    /// Counts rendered frames regardless of timeScale, so copies still despawn while Update is
    /// skipped for pause.
    /// </summary>
    IEnumerator FadeTrailPart(SpriteRenderer trailPartRenderer)
    {
        {
            int wait = destroyFrame;
            while (wait > 0)
            {
                --wait;
                yield return null;
            }
        }

        ghostList.Remove(trailPartRenderer);
        effectPool.Despawn(trailPartRenderer.transform);
    }

}

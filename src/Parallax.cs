/*
 * Each frame sets the material's horizontal texture offset to speed times Time.time, so scrolling
 * freezes when game time pauses.
 */
using UnityEngine;

public class Parallax : MonoBehaviour
{
    SpriteRenderer renderer;

    public float speed = 0.5f;

    Vector2 offset = new Vector2(0, 0);

    void Start()
    {
        renderer = this.GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        offset.x = Time.time * speed;
        renderer.material.mainTextureOffset = offset;
    }
}

/*
 * Scrolls the material's _MainTex horizontally by scrollSpeed per second of scaled game time,
 * setting an absolute offset each frame.
 */
using UnityEngine;

public class ScrollTexture : MonoBehaviour
{
    SpriteRenderer rend;

    void Start()
    {
        rend = GetComponent<SpriteRenderer>();
    }

    public float scrollSpeed = 0.5F;
    void Update()
    {
        float offset = Time.time * scrollSpeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }
}

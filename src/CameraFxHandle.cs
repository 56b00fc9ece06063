/*
 * Each frame the camera follows the focus, or home when there is none, and keeps home's z. While
 * shake time remains it adds a random jitter of up to ±power on x and y: 0.5 s at ±6 for a normal
 * shake, 0.15 s at ±3 for a short one. A new shake replaces the current one.
 */
using UnityEngine;

public class CameraFxHandle : SingletonMono<CameraFxHandle>
{
    [HideInInspector]
    public Transform focus;
    Vector3 home;
    float shakeTime;
    float shakePower;

    void Start()
    {
        home = transform.position;
    }

    public void ShowP1()
    {
        focus = SingletonMono<InGameManager>.I.player.transform;
    }

    public void ShowP2()
    {
        focus = SingletonMono<InGameManager>.I.npc.transform;
    }

    public void ShakeNormal()
    {
        Shake(0.5f, 6f);
    }

    public void ShakeShort()
    {
        Shake(0.15f, 3f);
    }

    void Shake(float time, float power)
    {
        shakeTime = time;
        shakePower = power;
    }

    void Update()
    {
        var pos = focus != null ? focus.position : home;
        shakeTime -= Time.deltaTime;
        if (shakeTime > 0)
        {
            pos += new Vector3(Random.Range(-shakePower, shakePower), Random.Range(-shakePower, shakePower));
        }
        transform.position = new Vector3(pos.x, pos.y, home.z);
    }
}

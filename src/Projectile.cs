using UnityEngine;
using System;

[Serializable]
public class Projectile
{
    public Transform prefab;
    public float timeCreate;
    public Vector3 offset;
}

/*
 * Serializable description of a prefab to spawn, with timing, offset and auto-destroy flag.
 */
using UnityEngine;
using System;

[Serializable]
public class ParticleEffect
{
    public Transform prefab;
    public float timeCreate;
    public Vector3 offset;
    public bool isAutoDestroy;
}

/*
 * Serializable settings for one hit, read elsewhere; it holds data only, so units and ranges are
 * set by its readers.
 */
using UnityEngine;
using System;

[Serializable]
public class HitData
{
    public HitDataIndexName index;
    public HitType hitType;
    public HitDirection hitDirection;
    public int dame;
    public Transform hitFx;
    public SoundIndex hitSound;
    public float pushForce;
    public float friction;
    public float stunTime;
    public float moveTime;
    public bool canCounter;
    public bool canBreakBlock;
}

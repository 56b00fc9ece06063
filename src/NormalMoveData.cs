/*
 * Serializable data pairing a projectile and particle effect with two floats.
 */
using System;
using UnityEngine;

[Serializable]
public class NormalMoveData
{
    public Projectile projectile;
    public ParticleEffect particleFx;
    public float endTime;
    public float kiCost;
}

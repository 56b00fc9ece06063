/*
 * Serializable tuning for PlayerCounterState: lunge speed and friction, timings, and the
 * projectiles and effects it spawns.
 */
using System;

[Serializable]
public class CounterStateData
{
    public float spd;
    public float friction;
    public float moveTime;
    public float endTime;
    public float counterTime;
    public Projectile[] projectile;
    public ParticleEffect[] particleFx;
}

/*
 * Speed, friction, timings, sound and KI cost of one attack, stored per power level.
 */
using System;

[Serializable]
public class AtkStateData
{
    public float spdMax;
    public float friction;
    public float moveTime;
    public float changeTime;
    public float endTime;
    public SoundIndex atkSound;
    public float kiCost;
}

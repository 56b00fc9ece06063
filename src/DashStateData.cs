/*
 * Serializable dash timings and the KI each dash costs, read by PlayerDashState.
 */
using System;

[Serializable]
public class DashStateData
{
    public float kiCost;
    public float waitTime;
    public float changeTime;
    public float endTime;
}

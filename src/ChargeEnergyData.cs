/*
 * Charge-state settings for one power level, including the KI recovery speed.
 */
using System;

[Serializable]
public class ChargeEnergyData
{
    public float waitTime;
    public float tranformTime;
    public float recoverySpd;
}

/*
 * Data for one power level of a fighter, read by BaseCharacter through levelPowerInfo. The names
 * pick the files under Animator/ and Sound/.
 */
using UnityEngine;
using System;

[Serializable]
public class CharacterInfo
{
    public string fighterName;
    public string animatorController;
    public string soundData;
    public float maxKI;
    public float maxHP;
    public float def;
    public float moveSpeed;
    public Color ghostColor;
    public Color kiColor;
    public HitData[] hitDataList;
    public AtkStateData[] atkData;
    public DashStateData dashStateData;
    public CounterStateData counterStateData;
    public ChargeEnergyData chargeEnergyData;
    public NormalMoveData normalMoveData;
    public NormalMoveData ultimateMoveData;
    public AtkStateData superMoveData;
    public GuardStateData guardStateData;
}

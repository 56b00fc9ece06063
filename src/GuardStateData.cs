/*
 * Plain serializable data: a sound index and a prefab transform, with no behaviour.
 */
using UnityEngine;
using System;

[Serializable]
public class GuardStateData
{
    public SoundIndex hitSound;
    public Transform hitPrefab;
}

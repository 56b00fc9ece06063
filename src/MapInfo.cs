/*
 * Stage bounds and two player spawn transforms set in the inspector; no logic.
 */
using UnityEngine;

public class MapInfo : MonoBehaviour
{
    public float left;
    public float right;
    public float sky;
    public float ground;

    public Transform p2SpawmPoint;
    public Transform p1SpawmPoint;

}

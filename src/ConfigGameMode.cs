/*
 * Adds no members; it only binds BNDataTable to game mode records.
 */
using UnityEngine;

public class ConfigGameMode : BNDataTable<ConfigGameModeRecord>
{
}

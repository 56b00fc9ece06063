/*
 * Adds no members; it only binds BNDataTable to battle map records.
 */
using UnityEngine;

public class ConfigBattleMap : BNDataTable<ConfigBattleMapRecord>
{
}

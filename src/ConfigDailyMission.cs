/*
 * Adds no members; it only binds BNDataTable to daily mission records.
 */
using UnityEngine;

public class ConfigDailyMission : BNDataTable<ConfigDailyMissionRecord>
{
}

/// <summary>
/// Record type for battle-map config; it has no fields.
/// </summary>
public class ConfigBattleMapRecord
{
}

/// <summary>
/// Record type for daily-mission config; it has no fields.
/// </summary>
public class ConfigDailyMissionRecord
{
}

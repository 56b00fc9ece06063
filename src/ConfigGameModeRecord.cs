/// <summary>
/// Empty record type that declares no fields, properties or methods.
/// </summary>
public class ConfigGameModeRecord
{
}

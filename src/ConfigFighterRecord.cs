/// <summary>
/// Holds a fighter's name and unlock price as plain public fields.
/// </summary>
public class ConfigFighterRecord
{
    public string name;
    public int unlock_price;
}

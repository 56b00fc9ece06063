/// <summary>
/// Battle modes; with SURVIVAL, an NPC's defeat brings a new enemy.
/// </summary>
public enum GameMode
{
    NORMAL,
    TRANING,
    SURVIVAL
}

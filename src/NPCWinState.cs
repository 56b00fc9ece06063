/// <summary>
/// NPC win state that reuses the player's win state unchanged.
/// </summary>
public class NPCWinState : PlayerWinState
{
	public NPCWinState(NpcControl fighter) : base(fighter)
	{
	}
}

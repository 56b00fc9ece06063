/// <summary>
/// Player death state that reuses the NPC death state unchanged.
/// </summary>
public class PlayerDeadState : NPCDeadState
{
	public PlayerDeadState(PlayerControl fighter) : base(fighter)
	{
	}
}

/// <summary>
/// Reuses the player's hit reaction for an NPC. It returns to the NPC's idle state, which must
/// exist before this is built.
/// </summary>
public class NPCHitNormalState : PlayerHitNormalState
{
	public NPCHitNormalState(NpcControl fighter) : base(fighter, fighter.idleState)
	{
	}
}

/// <summary>
/// The NPC's normal hit reaction with the hard-hit state ID and animation.
/// </summary>
public class NPCHitHardState : NPCHitNormalState
{
	public NPCHitHardState(NpcControl fighter) : base(fighter)
	{
		_stateID = StateID.HitHardStateID;
		animation = AnimationIndex.HIT_HARD;
	}
}

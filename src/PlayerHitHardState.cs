/// <summary>
/// The player's normal hit reaction with the hard-hit state ID and animation.
/// </summary>
public class PlayerHitHardState : PlayerHitNormalState
{
	public PlayerHitHardState(PlayerControl fighter) : base(fighter)
	{
		_stateID = StateID.HitHardStateID;
		animation = AnimationIndex.HIT_HARD;
	}
}

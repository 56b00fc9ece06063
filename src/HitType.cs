/// <summary>
/// Hit strength, which NpcControl.OnGetHit uses to pick the NPC's reaction.
/// </summary>
public enum HitType
{
	Normal,
	Hard,
	Broken
}

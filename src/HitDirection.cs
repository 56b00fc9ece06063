/// <summary>
/// A hit's direction; on an NPC, any value but None shakes the camera.
/// </summary>
public enum HitDirection
{
	None,
	Forward
}

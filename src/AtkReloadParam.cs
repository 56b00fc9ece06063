/// <summary>
/// Tells an attack state, through ReloadState, whether its hit landed or was blocked.
/// </summary>
public class AtkReloadParam : ReloadStateParam
{
	public bool isHitOP;
	public bool isHitBlock;

	public AtkReloadParam(bool isHitOP, bool isHitBlock)
	{
		this.isHitOP = isHitOP;
		this.isHitBlock = isHitBlock;
	}
}

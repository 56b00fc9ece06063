public class SuperSkillReloadParam : ReloadStateParam
{
	public bool isEnd;
	public bool isClash;
	public bool isLost;

	public SuperSkillReloadParam(bool isEnd, bool isClash, bool isLost)
	{
		this.isEnd = isEnd;
		this.isClash = isClash;
		this.isLost = isLost;
	}
}

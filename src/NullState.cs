/// <summary>
/// Placeholder state carrying only the null ID; it holds a fighter before StartFight.
/// </summary>
public class NullState : BasicState
{
	public NullState()
	{
		_stateID = StateID.NullStateID;
	}
}

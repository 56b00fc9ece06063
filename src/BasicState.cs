/// <summary>
/// A state with empty hooks that always allows entry; subclasses override only what they need.
/// ChangeState calls ExitState and then EnterState.
/// </summary>
public class BasicState
{
	protected StateID _stateID;

	public StateID ID
	{
		get { return _stateID; }
	}

	public virtual void LoadData()
	{
	}

	public virtual void EnterState()
	{
	}

	public virtual void ExecuteState()
	{
	}

	public virtual void CheckNextState()
	{
	}

	public virtual void ExitState()
	{
	}

	public virtual void ReloadState(ReloadStateParam reloadData = null)
	{
	}

	public virtual bool CanEnterState()
	{
		return true;
	}
}

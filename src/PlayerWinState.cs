public class PlayerWinState : BasicState
{
	private BaseCharacter _parent;

	public PlayerWinState(BaseCharacter fighter)
	{
		_stateID = StateID.WinStateID;
		_parent = fighter;
	}

	public override void EnterState()
	{
		_parent.ghostEffect.StopGhostFx();
		_parent.animator.Play(AnimationIndex.WIN);
	}
}

/*
 * Reads the keyboard into plain fields and turns them into a state change for the player.
 * UpdateInput must run before CheckAction in the same frame. Movement comes from the WASD axes.
 * Attack, dash, counter and the three special moves register only on the frame their key goes
 * down, while block and charge stay true for as long as the key is held.
 */
using UnityEngine;

public class InputManager
{
	public Vector2 moveDir;
	public bool atk;
	public bool dash;
	public bool counter;
	public bool normalMove;
	public bool ultimateMove;
	public bool superMove;
	public bool block;
	public bool charge;

	public void UpdateInput ()
	{
		moveDir = new Vector2 (Axis (KeyCode.A, KeyCode.D), Axis (KeyCode.S, KeyCode.W));
		atk = Input.GetKeyDown (KeyCode.J);
		dash = Input.GetKeyDown (KeyCode.Space);
		counter = Input.GetKeyDown (KeyCode.H);
		normalMove = Input.GetKeyDown (KeyCode.U);
		ultimateMove = Input.GetKeyDown (KeyCode.I);
		superMove = Input.GetKeyDown (KeyCode.O);
		block = Input.GetKey (KeyCode.K);
		charge = Input.GetKey (KeyCode.L);
	}

	float Axis (KeyCode negative, KeyCode positive)
	{
		// Opposite keys held together cancel out: with A and D both down, the result is 1 - 1 = 0.
		return (Input.GetKey (positive) ? 1 : 0) - (Input.GetKey (negative) ? 1 : 0);
	}

	// Starts the action the keys ask for from idle or move; the first that can enter wins.
	public bool CheckAction (PlayerControl p)
	{
		BasicState next = null;
		if (atk) {
			next = p.atkComboState [0];
		} else if (dash) {
			next = p.dashState;
		} else if (counter) {
			next = p.counterState;
		} else if (normalMove) {
			next = p.normalMoveState;
		} else if (ultimateMove) {
			next = p.ultimateMoveState;
		} else if (superMove) {
			next = p.superMoveState;
		} else if (block) {
			next = p.blockState;
		} else if (charge) {
			next = p.chargeEnergyState;
		} else if (moveDir != Vector2.zero) {
			next = p.moveState;
		}

		// Returns false and leaves the state unchanged when nothing was pressed, when the wanted
		// state is already current, or when it refuses entry, for example a dash without enough
		// KI.
		if (next == null || next == p.currentState || !next.CanEnterState ()) {
			return false;
		}
		p.ChangeState (next);
		return true;
	}
}

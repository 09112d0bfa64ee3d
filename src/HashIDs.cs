using UnityEngine;

/// <summary>
/// Animator parameter and state hashes, set once in Awake on the GameController object. The
/// parameters are hashed from the same names that PlayerAI also sets directly, so both reach the
/// same parameter; the states are hashed from their base-layer paths, as nameHash reports them.
/// </summary>
public class HashIDs : MonoBehaviour {

	public int speedFloat;
	public int hasBallBool;
	public int catchTypeInt;
	public int isBlockingBool;
	public int throwBallBool;
	public int stanceInt;
	public int handBallBool;

	public int idleState;
	public int locomotionState;
	public int tackleState;
	public int qbThrowEndState;
	public int kickBallEnd;

	void Awake () {
		speedFloat = Animator.StringToHash("Speed");
		hasBallBool = Animator.StringToHash("HasBall");
		catchTypeInt = Animator.StringToHash("CatchType");
		isBlockingBool = Animator.StringToHash("IsBlocking");
		throwBallBool = Animator.StringToHash("ThrowBall");
		stanceInt = Animator.StringToHash("Stance");
		handBallBool = Animator.StringToHash("HandBall");

		idleState = Animator.StringToHash("Base Layer.Idle");
		locomotionState = Animator.StringToHash("Base Layer.Locomotion");
		tackleState = Animator.StringToHash("Base Layer.Tackle");
		qbThrowEndState = Animator.StringToHash("Base Layer.QBThrowEnd");
		kickBallEnd = Animator.StringToHash("Base Layer.KickBallEnd");
	}
}

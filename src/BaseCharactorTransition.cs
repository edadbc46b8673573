/// <summary>
/// This class use to Transition character from one state to another state
/// </summary>
public class BaseCharactorTransition
{
	/// <summary>
	/// The state to switch to depends on the decision's result; remainState means stay in the
	/// current state.
	/// </summary>
	public BaseCharaterDecision decision;
	public BaseCharacterState trueState;
	public BaseCharacterState falseState;
}

/// <summary>
/// Swaps in the centaur's own intro, attack and decision components while keeping the shared
/// move-to-tower state.
/// </summary>
public class CentaurStateController : BaseCharacterStateController
{
	public override void InitState ()
	{
		introState = gameObject.AddComponent<IntroCentaurState> ();
		moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter> ();
		attackState = gameObject.AddComponent<AttackCentaurState> ();
		introState.Init (characterController);
		moveToTowerState.Init (characterController);
		attackState.Init (characterController);
	}

	/// <summary>
	/// Each decision must be initialised with the controller before IsDecide can use it.
	/// </summary>
	public override void InitDecide ()
	{
		attackEnemyDecide = gameObject.AddComponent<AttackCentaurDecide> ();
		attackEnemyDecide.Init (characterController);
	}
}

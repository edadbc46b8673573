/// <summary>
/// Builds the archer state machine on the character's GameObject. It adds the intro, move-to-tower
/// and archer attack states plus the archer attack decision as components and binds each to the
/// controller. The move state is the generic one.
/// </summary>
public class ArcherStateController : BaseCharacterStateController
{
	public override void InitState ()
	{
		introState = gameObject.AddComponent<IntroArcherState> ();
		moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter> ();
		attackState = gameObject.AddComponent<AttackArcherState> ();
		introState.Init (characterController);
		moveToTowerState.Init (characterController);
		attackState.Init (characterController);
	}

	public override void InitDecide ()
	{
		attackEnemyDecide = gameObject.AddComponent<AttackArcherDecide> ();
		attackEnemyDecide.Init (characterController);
	}
}

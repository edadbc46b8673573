/// <summary>
/// This class use to control Archer character 
/// </summary>
public class ArcherController : BaseCharacterController
{
	/// <summary>
	/// Creates fresh info and state parameter objects, then adds the archer FSM component.
	/// stateController is assigned before InitConstant because each state's Init reads
	/// characterController.stateController.
	/// </summary>
	public override void InitFisrt ()
	{
		isInitFirst = true;
		infoParameter = new CharacterInfoParameter ();
		stateParameter = new CharacterStateParameter ();
		stateController = mGameObj.AddComponent<ArcherStateController> ();
		stateController.InitConstant (this);
	}

	public override void SetSoundDie ()
	{
		AudioAssistant.Shot (StringHelper.ARCHER_DIE_SOUND);
	}

	public override void SetSoundHurt ()
	{
		AudioAssistant.Shot (StringHelper.BEATEN_NON_METAL);
	}
}

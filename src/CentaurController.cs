/// <summary>
/// This class use to control Centaur character: melee against ground units, arrows against
/// flyers, a trampling special against ground units.
/// </summary>
public class CentaurController : BaseCharacterController
{
	public static string CENTAUR_APPEAR_SOUND = "Centaur_Appear";
	public static string CENTAUR_S1_SOUND = "Centaur_Atk1";
	public static string CENTAUR_S2_SOUND = "Centaur_Atk2";
	public static string CENTAUR_S3_SOUND = "Centaur_Atk3";
	public static string CENTAUR_DIE_SOUND = "Centaur_Die";

	/// <summary>
	/// Builds the parameter objects before the state controller, because InitConstant hands this
	/// controller to every state, action and decision it creates.
	/// </summary>
	public override void InitFisrt ()
	{
		isInitFirst = true;
		infoParameter = new CharacterInfoParameter ();
		stateParameter = new CharacterStateParameter ();
		stateController = mGameObj.AddComponent<CentaurStateController> ();
		stateController.InitConstant (this);
	}

	public override void SetSoundDie ()
	{
		AudioAssistant.Shot (CENTAUR_DIE_SOUND);
	}

	public override void SetSoundHurt ()
	{
		AudioAssistant.Shot (StringHelper.BEATEN_NON_METAL);
	}
}

public class IntroArcherState : IntroStateCharacter
{
	public override void StartState ()
	{
		base.StartState ();
		// The appear sound plays only for player 0.
		if (characterController.idPlayer != 0) {
			return;
		}
		AudioAssistant.Shot (StringHelper.ARCHER_APPEAR_SOUND);
	}
}

/// <summary>
/// Intro state that also plays the archer appear sound, but only when idPlayer equals
/// StringHelper.ID_PLAYER.
/// </summary>
public class IntroArcherState : IntroStateCharacter
{
	public override void StartState ()
	{
		base.StartState ();
		if (characterController.idPlayer != StringHelper.ID_PLAYER) {
			return;
		}
		AudioAssistant.Shot (StringHelper.ARCHER_APPEAR_SOUND);
	}
}

public class IntroHunterState : IntroStateCharacter
{
    /// <summary>
    /// The appear sound plays only for player 0's units.
    /// </summary>
    public override void StartState()
    {
        base.StartState();
        if(characterController.idPlayer != 0)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.HUNTER_APPEAR_SOUND);
    }
}

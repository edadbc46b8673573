/// <summary>
/// Entry state that, after the base start, plays the warrior's appear sound only for characters
/// owned by StringHelper.ID_PLAYER.
/// </summary>
public class IntroWarriorState : IntroStateCharacter
{
    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != StringHelper.ID_PLAYER)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.WARRIOR_APPEAR_SOUND);

    }
}

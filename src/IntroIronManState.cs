/*
 * Adds Iron Man's appearance sound to the base intro, played only when idPlayer equals
 * StringHelper.ID_PLAYER.
 */
using UnityEngine;

public class IntroIronManState : IntroStateCharacter
{
    public IntroIronManState()
    {

    }
    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != StringHelper.ID_PLAYER)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.IRON_MAN_APPEAR_SOUND);
    }
}

/*
 * Entry state for the cannon unit that, after the base start, plays its appear sound only for
 * characters owned by StringHelper.ID_PLAYER.
 */
using UnityEngine;

public class IntroOrgeCanonState : IntroStateCharacter
{
    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != StringHelper.ID_PLAYER)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.ORGE_APPEAR_SOUND);
    }
}

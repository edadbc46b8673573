/*
 * Runs the shared intro, then plays the axe's appear sound only when its idPlayer equals
 * StringHelper.ID_PLAYER.
 */
using UnityEngine;

public class IntroStateAxe : IntroStateCharacter
{
    public IntroStateAxe()
    {

    }

    public override void StartState()
    {
        base.StartState();

        if (characterController.idPlayer != StringHelper.ID_PLAYER)
        {
            return;
        }

        AudioAssistant.Shot(StringHelper.AXE_APPEAR_SOUND);
    }
}

/*
 * Runs the shared intro, then plays the frozen king's appear sound only when its idPlayer equals
 * StringHelper.ID_PLAYER.
 */
using UnityEngine;

public class IntroKingFrozenState : IntroStateCharacter
{
    public IntroKingFrozenState()
    {

    }

    public override void StartState()
    {
        base.StartState();

        if (characterController.idPlayer != StringHelper.ID_PLAYER)
        {
            return;
        }

        AudioAssistant.Shot(StringHelper.KING_FROZEN_APPEAR_SOUND);
    }
}

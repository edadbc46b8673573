using UnityEngine;

public class IntroKingFrozenState : IntroStateCharacter
{
    public IntroKingFrozenState()
    {

    }

    public override void StartState()
    {
        base.StartState();

        if (characterController.idPlayer != 0)
        {
            return;
        }

        AudioAssistant.Shot(StringHelper.KING_FROZEN_APPEAR_SOUND);
    }
}

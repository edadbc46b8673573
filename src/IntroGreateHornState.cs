/*
 * After the base intro, plays the tauren appear sound, but only when idPlayer equals ID_PLAYER.
 */
using UnityEngine;

public class IntroGreateHornState : IntroStateCharacter
{
    public override void StartState()
    {
        base.StartState();

        if (characterController.idPlayer != StringHelper.ID_PLAYER) return;

        AudioAssistant.Shot(StringHelper.TAUREN_APPEAR_SOUND);
    }
}

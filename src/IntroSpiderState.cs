/*
 * Runs the base intro, then plays the spider appear sound, but only when idPlayer equals
 * ID_PLAYER.
 */
using UnityEngine;

public class IntroSpiderState : IntroStateCharacter
{
    public override void StartState()
    {
        base.StartState();

        if (characterController.idPlayer != StringHelper.ID_PLAYER) return;

        AudioAssistant.Shot(StringHelper.SPIDER_APPEAR_SOUND);
    }
}

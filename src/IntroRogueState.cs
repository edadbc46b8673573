/*
 * Plays the rogue's appear sound after the base intro starts, but only for characters of
 * StringHelper.ID_PLAYER.
 */
using UnityEngine;

public class IntroRogueState : IntroStateCharacter {

    public override void StartState()
    {
        base.StartState();
        if(characterController.idPlayer != StringHelper.ID_PLAYER)
            return;
        AudioAssistant.Shot(StringHelper.ROGUE_APPEAR_SOUND);
    }
}

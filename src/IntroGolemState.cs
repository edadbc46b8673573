/*
 * Plays the golem's appear sound after the base intro starts, but only for characters of
 * StringHelper.ID_PLAYER.
 */
using UnityEngine;

public class IntroGolemState : IntroStateCharacter {
	
    public override void StartState()
    {
        base.StartState();
        if(characterController.idPlayer != StringHelper.ID_PLAYER)
            return;
        AudioAssistant.Shot(StringHelper.GOLEM_APPEAR_SOUND);
    }

}

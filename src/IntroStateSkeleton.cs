/*
 * Plays the skeleton's appear sound after the base intro starts, but only for characters of
 * StringHelper.ID_PLAYER.
 */
using UnityEngine;

public class IntroStateSkeleton : IntroStateCharacter {
	
    public override void StartState()
    {
        base.StartState();
        if(characterController.idPlayer != StringHelper.ID_PLAYER)
            return;
        AudioAssistant.Shot(StringHelper.SKELETON_APPEAR_SOUND);
    }
}

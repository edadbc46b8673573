/*
 * Uses the shared intro behaviour from the base state and adds the spear girl's appear sound,
 * played only for the local player's characters.
 */
using UnityEngine;
using Spine;

public class IntroSpearGirlState : IntroStateCharacter {

    #region Start Variable
	public IntroSpearGirlState()
    {
        
    }

    public override void StartState(){

        base.StartState();
        if (characterController.idPlayer != StringHelper.ID_PLAYER)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.SPEAR_APPEAR_SOUND);
    }
    #endregion
}

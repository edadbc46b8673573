/*
 * Plays the Arcane Mage's appear sound after the base intro starts, and only when idPlayer equals
 * ID_PLAYER.
 */
using UnityEngine;

public class IntroArcaneMageState : IntroStateCharacter
{
    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != StringHelper.ID_PLAYER)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.ARCANEMAGE_APPEAR_SOUND);
    }
}

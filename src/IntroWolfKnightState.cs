/*
 * Plays the Wolf Knight's appear sound after the base intro starts, and only when idPlayer equals
 * ID_PLAYER.
 */
using UnityEngine;

public class IntroWolfKnightState : IntroStateCharacter
{
    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != StringHelper.ID_PLAYER)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.WOFT_KNIGHT_APPEAR_SOUND);
    }
}

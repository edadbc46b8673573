/*
 * Plays the baby dragon's appearance sound after the base intro, but only for the player whose id
 * is StringHelper.ID_PLAYER.
 */
using UnityEngine;

public class IntroBabyDragonState : IntroStateCharacter {
    public IntroBabyDragonState() {
    }

    public override void StartState() {
        base.StartState();
        if (characterController.idPlayer != StringHelper.ID_PLAYER) {
            return;
        }
        AudioAssistant.Shot(StringHelper.BABY_DRAGON_APPEAR_SOUND);
    }
}

/*
 * Plays the bat's appearance sound after the base intro, only when the bat belongs to
 * StringHelper.ID_PLAYER.
 */
using UnityEngine;

public class IntroStateBat : IntroStateCharacter {
    public IntroStateBat() {
    }

    public override void StartState() {
        base.StartState();
        if (characterController.idPlayer != StringHelper.ID_PLAYER) {
            return;
        }

        AudioAssistant.Shot(StringHelper.BAT_APPEAR_SOUND);
    }
}

using UnityEngine;

public class IntroArcaneMageState : IntroStateCharacter
{
    public override void StartState()
    {
        base.StartState();
        if (characterController.idPlayer != 0)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.ARCANEMAGE_APPEAR_SOUND);
    }
}

/*
 * Golem character setup. InitFisrt creates fresh parameter objects and adds a GolemStateController
 * bound to this controller. The public effect objects and the S3 attack point are used by
 * AttackGolemState.
 */
using UnityEngine;

public class GolemController : BaseCharacterController {

    public GameObject objFxPowerS3;

    public GameObject objFxExplosionS3;

    public Transform pointAttackS3;

    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();

        stateController = mGameObj.AddComponent<GolemStateController>();
        stateController.InitConstant(this);

    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_ROCK);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.GOLEM_DIE_SOUND);
    }

}

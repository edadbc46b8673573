/*
 * Skeleton character setup. InitFisrt creates fresh parameter objects and adds a
 * SkeletonStateController bound to this controller; hurt and death play skeleton sounds.
 */
using UnityEngine;

public class SkeletonController : BaseCharacterController {
    
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();

        stateController = mGameObj.AddComponent<SkeletonStateController>();
        stateController.InitConstant(this);
        
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.SKELETON_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_SKELETON);
    }
}

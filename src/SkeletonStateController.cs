/*
 * Wires up the skeleton's behaviour. InitState adds IntroStateSkeleton, MoveToTowerStateCharacter
 * and AttackSkeletonState and initialises each with characterController. InitDecide adds
 * AttackSkeletonDecide.
 */
using UnityEngine;

public class SkeletonStateController : BaseCharacterStateController {

    public override void InitState()
    {
        introState       = gameObject.AddComponent <IntroStateSkeleton>();
        moveToTowerState = gameObject.AddComponent <MoveToTowerStateCharacter>();
        attackState      = gameObject.AddComponent <AttackSkeletonState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);

    }

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent <AttackSkeletonDecide>();
        attackEnemyDecide.Init(characterController);
    }

}

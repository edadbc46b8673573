/*
 * Wires up the golem's behaviour. InitState adds the intro, move-to-tower and golem attack states
 * and initialises each with characterController. InitDecide adds AttackGolemDecide.
 */
using UnityEngine;

public class GolemStateController : BaseCharacterStateController {

    public override void InitState()
    {
        introState       = gameObject.AddComponent<IntroGolemState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState      = gameObject.AddComponent<AttackGolemState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }


    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent <AttackGolemDecide>();
        attackEnemyDecide.Init(characterController);
    }

}

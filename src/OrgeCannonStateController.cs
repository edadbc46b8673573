/*
 * Wires up the OrgeCannon character's behaviour. InitState adds IntroOrgeCanonState,
 * MoveToTowerStateCharacter and AttackCannonState and initialises each with characterController.
 * InitDecide adds AttackCannonDecide and initialises it the same way.
 */
using UnityEngine;

public class OrgeCannonStateController : BaseCharacterStateController {


    public override void InitState()
    {
        introState       = gameObject.AddComponent <IntroOrgeCanonState>();
        moveToTowerState = gameObject.AddComponent <MoveToTowerStateCharacter>();
        attackState      = gameObject.AddComponent <AttackCannonState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }


    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent <AttackCannonDecide>();
        attackEnemyDecide.Init(characterController);
    }

}

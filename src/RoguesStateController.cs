/*
 * Wires up the rogue's behaviour. InitState adds IntroRogueState, MoveToTowerStateCharacter and
 * AttackRoguesState and initialises each with characterController. InitDecide adds
 * AttackRoguesDecide.
 */
using UnityEngine;

public class RoguesStateController : BaseCharacterStateController {

    public override void InitState()
    {
        introState       = gameObject.AddComponent <IntroRogueState>();
        moveToTowerState = gameObject.AddComponent <MoveToTowerStateCharacter>();
        attackState      = gameObject.AddComponent <AttackRoguesState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }


    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent <AttackRoguesDecide>();
        attackEnemyDecide.Init(characterController);
    }

}

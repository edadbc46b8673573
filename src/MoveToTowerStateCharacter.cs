/*
 * State in which the character walks to the enemy tower. Its single action is the shared
 * moveToTowerAction, and its single transition goes to attackState when attackEnemyDecide fires
 * and to remainState otherwise. Entering faces the tower again and sets isMove; leaving clears it.
 */
using UnityEngine;
public class MoveToTowerStateCharacter : BaseCharacterState
{
    public MoveToTowerStateCharacter()
    {
    }

    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
        this.actions = new BaseCharacterAction[1];
        this.actions[0] = this.stateController.moveToTowerAction;
        
        this.transitions = new BaseCharactorTransition[1];
        this.transitions[0] = new BaseCharactorTransition();
        this.transitions[0].decision = 
            this.characterController.stateController.attackEnemyDecide;
        this.transitions[0].trueState = this.characterController.stateController.attackState;
        this.transitions[0].falseState = this.characterController.stateController.remainState;
    }

    public override void StartState()
    {
        this.characterController.SetDirectionToTower();
        // AttackCharacterDecide.GetDistInterpolate reads isMove on enemies to decide whether to
        // lead the target.
        this.characterController.stateParameter.isMove = true;
    }

    public override void EndState()
    {
        base.EndState();
        this.characterController.stateParameter.isMove = false;
    }
}

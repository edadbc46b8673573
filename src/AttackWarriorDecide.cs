/*
 * Makes the enemy tower the warrior's special target whenever the special is ready and attacks are
 * automatic, whatever the distance.
 */
using UnityEngine;

public class AttackWarriorDecide : AttackCharacterDecide
{
    protected override bool IsAbleAttackSpecial()
    {
        bool isAble = false;
        // ko xét điều kiện bỏ qua SKill Sp
        if (!this.characterController.stateParameter.isAbleSkillSpecial || !this.characterController.stateParameter.isAttackAuto)
        {
            return isAble;
        }

        this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;


        this.posTarget = this.characterController.towerControllerOther.mtrans.position;


        this.characterController.infoParameter.posTarget = this.posTarget;
        isAble = true;
        return isAble;
    }

    /// <summary>
    /// Only logs a message and reports false.
    /// </summary>
    private  bool IsProtectEscapeWeapon()
    {
        FunctionHelper.ShowDebugColorRed("Cần quét xung quang có weapon nào của Enemy tấn công tới không???");
        return false;
    }
}

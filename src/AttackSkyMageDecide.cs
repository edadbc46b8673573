/*
 * Chooses the sky mage's attack, allowing only enemy units whose move type is not GROUND, plus the
 * enemy tower. IsAbleAttack resets distMin to DIS_MAX, tries the special first and returns on
 * success. It then looks for the nearest short-range target. Unit distances come from
 * GetDistTwoCharacter, while the tower is measured by plain horizontal gap. The results go into
 * infoParameter.
 */
using UnityEngine;

public class AttackSkyMageDecide : AttackCharacterDecide {

    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
    }
    protected override bool IsAbleAttack()
    {
        float distW = DIS_MAX;
        bool isAble = false;
        // This is also the start value for IsAbleAttackSpecial, which does not reset distMin. If
        // the special finds nothing, distMin is still DIS_MAX afterwards.
        distMin = distW;

        if (IsAbleAttackSpecial())
        {
            isAble = true;
            return isAble;
        }

        for(int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController controller = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, controller))
                continue;
            // Ground units are skipped here and in the special search.
            if (controller.dataCharacter.typeMoveCharacter == TypeMoveCharacter.GROUND)
                continue;
            distW = GetDistTwoCharacter(characterController, controller);
            // The short range is not widened. Ties are not skipped, so the later of two equally
            // distant units wins.
            if (distW > characterController.infoParameter.rangerAttackShort || distW > distMin)
                continue;
            distMin = distW;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            isAble = true;
        }

        // Measured to the tower's own x, not through GetPosXAttackTower.
        distW = characterController.mtrans.position.x - characterController.towerControllerOther.mtrans.position.x;
        distW = Mathf.Abs(distW);


        if (distW < distMin && distW < characterController.infoParameter.rangerAttackShort)
        {

            distMin = distW;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            isAble = true;
        }

        // Stored on every path that reaches here, whether or not a target was chosen.
        characterController.infoParameter.posTarget = posTarget;

        return isAble;
    }


    protected override bool IsAbleAttackSpecial()
    {
        float distW = DIS_MAX;
        bool isAble = false;

        // Needs both the skill-ready flag and auto-attack.
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
            return isAble;

        for(int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {

            BaseCharacterController controller = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, controller))
                continue;
            // Computed before the ground check, so ground units still cost a distance call before
            // being skipped.
            distW = GetDistTwoCharacter(characterController, controller);

            if (controller.dataCharacter.typeMoveCharacter == TypeMoveCharacter.GROUND)
                continue;

            // Called for each remaining unit before the widened range test reads
            // distInterpolateAttack.
            GetDistInterpolate(characterController, controller);

            if (distW > characterController.infoParameter.rangerAttackSpecial + distInterpolateAttack || distW > distMin)
                continue;
            distMin = distW;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            // Stored on each pick, so infoParameter holds the last unit taken unless the tower
            // wins.
            characterController.infoParameter.posTarget = posTarget;
            isAble = true;
        }
        distW = characterController.mtrans.position.x - characterController.towerControllerOther.mtrans.position.x;
        distW = Mathf.Abs(distW);

        // distMin is the nearest unit's distance, or DIS_MAX if none was chosen.
        if(distW < distMin && distW < characterController.infoParameter.rangerAttackSpecial)
        {

            distMin = distW;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.posTarget = posTarget;

            isAble = true;
        }  

        return isAble;
    }
}

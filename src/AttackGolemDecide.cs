/*
 * Picks the golem's next attack by comparing horizontal distances to enemy units and to the enemy
 * tower. IsAbleAttack resets the shared distMin to DIS_MAX and tries IsAbleAttackSpecial first,
 * returning at once if that finds a target. Otherwise it searches for the nearest short-range
 * target. Both searches write the chosen attack type and target point into
 * characterController.infoParameter, and distMin carries the best distance from one candidate to
 * the next.
 */
using UnityEngine;

public class AttackGolemDecide : AttackCharacterDecide {

    protected override bool IsAbleAttack()
    {
        float distW = DIS_MAX;
        bool isAble = false;
        // IsAbleAttackSpecial does not reset distMin, so this is its start value too. It picks
        // nothing without lowering distMin, so after a failed special search distMin is still
        // DIS_MAX here.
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
            distW = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            distW = Mathf.Abs(distW);


            // Only the x gap counts. A tie with distMin is not skipped, so of two equally distant
            // units the later one in the list wins. Example: golem at x 2, unit at x 5,
            // rangerAttackShort 4: distW is 3, which is within range and below distMin, so the
            // unit is taken.
            if (distW > characterController.infoParameter.rangerAttackShort || distW > distMin)
                continue;
            distMin = distW;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            isAble = true;
        }

        // Distance is measured to the x that GetPosXAttackTower returns, while the aim point set
        // below is the tower's own position.
        distW = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        distW = Mathf.Abs(distW);

        // Both tests are strict, so the tower loses a tie with the nearest unit and is not taken
        // at exactly the short range.
        if(distW < distMin && distW < characterController.infoParameter.rangerAttackShort)
        {
            distMin = distW;

            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            isAble = true;
        }

        characterController.infoParameter.posTarget = posTarget;

        return isAble;
    }


    protected override bool IsAbleAttackSpecial()
    {
        float distW = DIS_MAX;
        bool isAble = false;

        // Both the skill-ready flag and auto-attack must be set. Otherwise nothing is chosen and
        // distMin is left as it was.
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
            return isAble;

        for(int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {

            BaseCharacterController controller = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, controller))
                continue;

            // The widening below uses distInterpolateAttack as it currently stands, because this
            // method never calls GetDistInterpolate.
            distW = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            distW = Mathf.Abs(distW);

            // Range is widened by distInterpolateAttack; the nearest unit in range is kept.
            if (distW > characterController.infoParameter.rangerAttackSpecial + distInterpolateAttack || distW > distMin)
                continue;
            distMin = distW;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            // Stored on each pick, so infoParameter ends up holding the last unit taken unless the
            // tower wins.
            characterController.infoParameter.posTarget = posTarget;
            isAble = true;
        }

        distW = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        distW = Mathf.Abs(distW);

        // The tower wins only if nearer than the unit chosen and within plain special range.
        if(distW < distMin && distW < characterController.infoParameter.rangerAttackSpecial)
        {
            distMin = distW;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            characterController.infoParameter.posTarget = posTarget;
            isAble = true;
        }  

        return isAble;
    }
}

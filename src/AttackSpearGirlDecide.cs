/*
 * Decides whether the spear girl can attack now, with which attack and at which target, and writes
 * the choice into the controller's infoParameter. IsAbleAttack first tries IsAbleAttackSpecial. It
 * then scans the other player's characters along x for the nearest ground unit within long range,
 * and picks short or long by distance. The enemy tower wins if it is closer and in range.
 * IsAbleAttackSpecial does the same scan against the special range, but only while the skill is
 * ready and auto attack is on. Both use the inherited distMin, posTarget and
 * distInterpolateAttack.
 */
using UnityEngine;

public class AttackSpearGirlDecide : AttackCharacterDecide {

    /// <summary>
    /// Distance, before the interpolation margin, under which a spider is not taken as a long-range
    /// target.
    /// </summary>
    float rangeMinAttackLongSpider = 3;
    #region Start Variable
    public AttackSpearGirlDecide()
    {

    }
    #endregion

    #region DETECD ATTACK
    protected override bool IsAbleAttack()
    {
        float dist = DIS_MAX;
        bool isAttack = false;

        // IsAbleAttackSpecial also resets distMin, and it is called just below, so the scan starts
        // fresh either way.
        distMin = DIS_MAX;

        // A ready special takes priority. When it succeeds, the type and target were already
        // written by IsAbleAttackSpecial.
        if (IsAbleAttackSpecial())
        {
            isAttack = true;
            return isAttack;
        }
        BaseCharacterController characterTemp;
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            characterTemp = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, characterTemp)) continue;

            // Init Distance
            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);

            // Called before the range check, which adds distInterpolateAttack to the long range.
            GetDistInterpolate(characterController, characterTemp);
            // Detec Enemy & change distance if Distance Current < Distance Min
            if (dist > characterController.infoParameter.rangerAttackLong + distInterpolateAttack || dist > distMin) continue;

            // distMin is updated only for a chosen ground unit, so a nearer non-ground unit or a
            // skipped spider does not block farther ground units.
            if (characterTemp.infoParameter.isMoveGroud)
            {
                // Example: with rangerAttackShort 1.5, a unit at dist 1.2 gets the short attack,
                // and one at dist 4 (still within long range) gets the long attack.
                if (dist < characterController.infoParameter.rangerAttackShort) // short range
                {
                    characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
                }
                else // range far
                {
                    // Skip a close spider target
                    if(characterTemp.idCharacter == (int)IDHeroes.ID_SPIDER && dist < rangeMinAttackLongSpider + distInterpolateAttack)
                    {
                        // Example: with distInterpolateAttack 0.5, a spider 3.2 away is below 3.5
                        // and is skipped. distMin is left untouched, so a farther ground unit can
                        // still be chosen.
                        continue;

                    }
                    characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;

                }
                distMin = dist;
                posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
                isAttack = true;
            }
        }


        // check distance to attack Tower
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);
        if (dist < distMin && dist < characterController.infoParameter.rangerAttackLong)
        {
            distMin = dist;
            posTarget = characterController.towerControllerOther.mtrans.position;
            // A tower is always attacked with the long attack, even when it is near.
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;

            isAttack = true;
        }

        // Written even when isAttack is false; posTarget then holds whatever value it last had.
        characterController.infoParameter.posTarget = posTarget;

        return isAttack;
    }
    #endregion

    #region DETEC ATTACK SPECIAL
    protected override bool IsAbleAttackSpecial()
    {
        distMin = DIS_MAX;
        float dist = Mathf.Infinity;
        bool isAttack = false;
        // Both the ready flag and auto attack must be on; otherwise it returns false without
        // setting a target.
        if (!characterController.stateParameter.isAbleSkillSpecial ||
            !characterController.stateParameter.isAttackAuto)
        {
            return isAttack;
        }
        BaseCharacterController characterTemp;
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {

            // Init Distance
            characterTemp = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, characterTemp)) continue;
            // Only ground units are considered for the special.
            if (!characterTemp.infoParameter.isMoveGroud) continue;
            GetDistInterpolate(characterController, characterTemp);
            
            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);

            // Detec Enemy & change distance if Distance Current < Distance Min
            if (dist > characterController.infoParameter.rangerAttackSpecial + distInterpolateAttack || dist > distMin) continue;


            distMin = dist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget = posTarget;
            isAttack = true;
        }

        // check distance to attack Tower
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);
        // The tower uses the special range with no margin. The target in infoParameter is written
        // at each improvement, not once at the end.
        if (dist < distMin && dist < characterController.infoParameter.rangerAttackSpecial)
        {
            distMin = dist;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            characterController.infoParameter.posTarget = posTarget;
            isAttack = true;
        }
        return isAttack;
    }
    #endregion
}

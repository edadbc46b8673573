/*
 * Chooses the fire mage's target and attack type. IsAbleAttack first tries the special, and only
 * if that fails does it search enemy units and the enemy tower for the nearest target in short
 * range, measured along x only. Both searches share distMin. IsAbleAttack resets it to DIS_MAX
 * before the special check, and IsAbleAttackSpecial lowers it only when it finds a target, so a
 * failed special check leaves DIS_MAX for the normal search. A chosen target writes typeAttack and
 * posTarget into the controller's infoParameter.
 */
using UnityEngine;

public class AttackFireMageDecide : AttackCharacterDecide
{
    protected override bool IsAbleAttack()
    {
        float dist = DIS_MAX;
        bool isAble = false;
        distMin = dist;
        //Neu AttackSpect
        if (this.IsAbleAttackSpecial())
        {
            isAble = true;
            return isAble;
        }
        //CheckUnitEnemy
        for (int i = 0; i < this.characterController.playerControllerOther.listCharacter.Count; i++)
        {

            BaseCharacterController enemy = this.characterController.playerControllerOther.listCharacter[i];
            if (this.IsOvercomming(this.characterController, enemy))
            {
                continue;
            }
            Vector3 posCurrent = this.characterController.mtrans.position;
            // Distance is horizontal only, taken as an absolute value.
            dist = posCurrent.x - this.characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);
            // A unit is rejected if it is out of short range, no nearer than the current best, or
            // closer than disMinAbleAttack. Example: short range 4, disMinAbleAttack 0.5, grounded
            // units 3 and 5 away: the one at 5 fails the range test and the one at 3 is chosen
            // with distMin 3.
            if (dist > this.characterController.infoParameter.rangerAttackShort || dist > distMin || dist < disMinAbleAttack)
            {
                continue;
           }
            // Only grounded enemies lower distMin, so a nearer airborne unit does not block a
            // farther grounded one from being chosen.
            if (enemy.infoParameter.isMoveGroud)
            {
                distMin = dist;
                this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
                this.posTarget = this.characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
                isAble = true;
            }
        }
        //CheckTower
        Vector3 pos = this.characterController.mtrans.position;
        dist = pos.x - this.characterController.towerControllerOther.mtrans.position.x;
        dist = Mathf.Abs(dist);
        // The tower replaces the units' choice only if it is strictly nearer than the best unit
        // and inside short range; with a unit at 3 and the tower at 2, the tower is targeted.
        if (dist < distMin)
        {
            if (dist < this.characterController.infoParameter.rangerAttackShort)
            {
                distMin = dist;
                this.posTarget = this.characterController.towerControllerOther.mtrans.position;
                this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
                isAble = true;
            }
        }
        // posTarget is written even when nothing was found, so infoParameter then keeps the
        // previous target.
        this.characterController.infoParameter.posTarget = posTarget;
        return isAble;
    }

    /// <summary>
    /// Precondition: the caller must already have reset distMin, since this method only compares
    /// against it.
    /// </summary>
    protected override bool IsAbleAttackSpecial()
    {
        float dist = DIS_MAX;
        bool isAble = false;

        // ko xét điều kiện bỏ qua SKill Sp
        if (!this.characterController.stateParameter.isAbleSkillSpecial  || !this.characterController.stateParameter.isAttackAuto)
        {
            return isAble;
        }

        for (int i = 0; i < this.characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController enemy = this.characterController.playerControllerOther.listCharacter[i];
            if (this.IsOvercomming(this.characterController, enemy))
            {
                continue;
            }

            // Units that do not move on the ground are never special targets.
            if (!enemy.infoParameter.isMoveGroud)
            {
                continue;
            }
            Vector3 posCurrent = this.characterController.mtrans.position;
            dist = posCurrent.x - this.characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);
            // The filters match the normal search but test against rangerAttackSpecial.
            if (dist > this.characterController.infoParameter.rangerAttackSpecial || dist > distMin || dist < disMinAbleAttack)
            {
                continue;
            }
            distMin = dist;
            this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            this.posTarget = this.characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            this.characterController.infoParameter.posTarget = this.posTarget;
            isAble = true;
        }

        //CheckTower
        Vector3 pos = this.characterController.mtrans.position;
        dist = pos.x - this.characterController.towerControllerOther.mtrans.position.x;
        dist = Mathf.Abs(dist);
        // The tower is chosen when it is nearer than the best unit and inside the special range.
        if (dist < distMin && dist < this.characterController.infoParameter.rangerAttackSpecial)
        {
            distMin = dist;
            this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            this.posTarget = this.characterController.towerControllerOther.mtrans.position;
            this.characterController.infoParameter.posTarget = this.posTarget;
            isAble = true;
        }
        return isAble;
    }
}

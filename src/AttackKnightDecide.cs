/*
 * Chooses the knight's target and attack type. The special is tried first, then the nearest
 * grounded enemy unit within the long range along x, then the enemy tower if it is nearer still.
 * Distance picks the type: short inside rangerAttackShort and long otherwise, and the long type
 * makes AttackKnightState dash next to the target. Results go into typeAttack and posTarget in
 * infoParameter.
 */
using DG.Tweening;
using UnityEngine;

public class AttackKnightDecide : AttackCharacterDecide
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
            if (this.IsOvercomming(this.characterController,enemy))
            {
                continue;
            }

            Vector3 posCurrent = this.characterController.mtrans.position;
            dist = posCurrent.x - this.characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);
            // There is no lower distance bound, so any unit up to rangerAttackLong away passes
            // this test.
            if (dist > this.characterController.infoParameter.rangerAttackLong || dist > distMin)
            {
                continue;
            }
            // Only grounded units lower distMin, so a nearer unit that is not grounded does not
            // hide farther ones.
            if (!enemy.infoParameter.isMoveGroud)
            {
                continue;
            }
            distMin = dist;

            // Example: short range 1.5 and long range 6: a unit 4 away gives ATTACK_LONG and one 1
            // away gives ATTACK_SHORT.
            if (dist < this.characterController.infoParameter.rangerAttackShort)
            {
                this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            }
            else
            {
                this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
            }
            this.posTarget = enemy.publicInfo.pointByHit.position;
            isAble = true;
        }
        //CheckTower
        Vector3 pos = this.characterController.mtrans.position;
        // The tower distance uses the x returned by GetPosXAttackTower, while the target point
        // stored is the tower's transform position.
        dist = pos.x -  GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);
        if (dist < distMin)
        {
            // This test is inclusive, so a tower at exactly rangerAttackShort still gets a short
            // attack.
            if (dist <= this.characterController.infoParameter.rangerAttackShort)
            {
                distMin = dist;
                this.posTarget = this.characterController.towerControllerOther.mtrans.position;
                this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
                isAble = true;
            }
            else if(dist < this.characterController.infoParameter.rangerAttackLong)
            {
                distMin = dist;
                this.posTarget = this.characterController.towerControllerOther.mtrans.position;
                this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
                isAble = true;
             }
        }

        // This is written even when nothing matched, which leaves the previous target in place.
        this.characterController.infoParameter.posTarget = posTarget;
        
        return isAble;
    }
}

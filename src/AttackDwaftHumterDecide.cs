/*
 * Decides the dwarf hunter's attack. A special is tried first. Otherwise it finds the nearest
 * ground enemy, or the enemy tower, within long range on the x axis. Short or long is then picked
 * by that target's distance, and the target point is stored in characterController.infoParameter.
 */
using DG.Tweening;
using UnityEngine;

public class AttackDwaftHumterDecide : AttackCharacterDecide {
    public AttackDwaftHumterDecide() {
    }

    protected override bool IsAbleAttack() {
        float dist = DIS_MAX;
        bool isAttack = false;

        // Reset before IsAbleAttackSpecial, which reads the inherited distMin.
        distMin = dist;

        //check skill
        if (IsAbleAttackSpecial()) {
            isAttack = true;
            return isAttack;
        }

        //check normal
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++) {
            BaseCharacterController baseCharacterController = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, baseCharacterController)) {
                continue;
            }

            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);

            if (dist > characterController.infoParameter.rangerAttackLong || dist > distMin) {
                continue;
            }

            // Only ground enemies lower distMin, so a nearer non-ground enemy does not hide farther
            // ground ones.
            if (!baseCharacterController.infoParameter.isMoveGroud) {
                continue;
            }
            distMin = dist;

            // Short versus long depends only on distance. For example, with short range 1.5 and
            // long range 6, an enemy at 1.2 gets a short attack and one at 4 gets a long attack.
            if (dist < characterController.infoParameter.rangerAttackShort) {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            }
            else {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
            }

            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            isAttack = true;
        }

        {
            //peek tower to attack
            dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
            dist = Mathf.Abs(dist);

            // The tower wins only if strictly nearer than the chosen enemy and strictly inside
            // long range.
            if ((dist < distMin) && dist < characterController.infoParameter.rangerAttackLong) {
                distMin = dist;
                isAttack = true;

                if (dist < characterController.infoParameter.rangerAttackShort) {
                    characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
                }
                else {
                    characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
                }

                posTarget = characterController.towerControllerOther.mtrans.position;
            }

            // Written on every call, even when nothing was found.
            characterController.infoParameter.posTarget = posTarget;
            return isAttack;
        }
    }
}

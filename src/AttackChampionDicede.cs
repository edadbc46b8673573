/*
 * Decides the champion's attacks, which are all melee. A special attack is tried first, and short
 * attack second. Each pass scans enemy characters on the x axis for the nearest ground enemy
 * within range, then checks whether the enemy tower is nearer. The chosen attack type and target
 * point are stored in characterController.infoParameter. Special and short share the inherited
 * distMin, so IsAbleAttack must reset it before calling IsAbleAttackSpecial.
 */
using DG.Tweening;
using UnityEngine;


public class AttackChampionDicede : AttackCharacterDecide {
    public AttackChampionDicede() {
    }

    public override void Init(BaseCharacterController controller) {
        base.Init(controller);
    }

    protected override bool IsAbleAttack() {
        float dist = DIS_MAX;
        bool isAttack = false;

        // Must come before IsAbleAttackSpecial, which reads distMin without resetting it. A failed
        // special pass leaves it at DIS_MAX, so the short scan below starts clean.
        distMin = dist;
        if (IsAbleAttackSpecial()) {
            isAttack = true;
            return isAttack;
        }
        //criteria ovecome
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++) {
            BaseCharacterController baseCharacterController = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, baseCharacterController)) {
                continue;
            }

            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);

            // Skips enemies beyond short range or farther than the best found so far. An enemy at
            // exactly the current distMin is accepted, so on ties the later one in the list wins.
            if (dist > characterController.infoParameter.rangerAttackShort || dist > distMin) {
                continue;
            }

            // Only ground enemies lower distMin, so a nearer non-ground enemy does not block
            // farther ground ones or the tower.
            if (!baseCharacterController.infoParameter.isMoveGroud) {
                continue;
            }
            distMin = dist;

            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            isAttack = true;
        }

        {
            //peek tower to attack
            dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
            dist = Mathf.Abs(dist);

            // The tower replaces an enemy only when it is strictly nearer and strictly inside
            // short range.
            if ((dist < distMin) && dist < characterController.infoParameter.rangerAttackShort) {
                distMin = dist;
                posTarget = characterController.towerControllerOther.mtrans.position;
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
                isAttack = true;
            }

            // Written on every call, including when isAttack is false. In that case the value is
            // whatever posTarget last held.
            characterController.infoParameter.posTarget = posTarget;

            return isAttack;
        }
    }

    protected override bool IsAbleAttackSpecial() {
        float dist = DIS_MAX;
        bool isAttack = false;

        // Special is only checked while the skill is ready and the character is attacking
        // automatically.
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto) {
            return isAttack;
        }

        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++) {
            BaseCharacterController baseCharacterController = characterController.playerControllerOther.listCharacter[i];

            //criteria
            if (IsOvercomming(characterController, baseCharacterController)) {
                continue;
            }

            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);

            // Uses rangerAttackSpecial as the reach, while the rest of the filtering matches the
            // short pass.
            if (dist > characterController.infoParameter.rangerAttackSpecial || dist > distMin) {
                continue;
            }

            if (!baseCharacterController.infoParameter.isMoveGroud) {
                continue;
            }

            distMin = dist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget = posTarget;
            isAttack = true;
        }

        {
            //peek tower to attack
            dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
            dist = Mathf.Abs(dist);

            // As in the short pass, the tower only wins if strictly nearer than the chosen enemy.
            if ((dist < distMin) && dist < characterController.infoParameter.rangerAttackSpecial) {
                distMin = dist;
                posTarget = characterController.towerControllerOther.mtrans.position;
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
                characterController.infoParameter.posTarget = posTarget;
                isAttack = true;
            }
            return isAttack;

        }
    }
}

/*
 * Decides whether the bat can attack, and whom, by scanning enemy characters and then the enemy
 * tower for the nearest target within range. Attack kinds are tried in a fixed order: special,
 * then short, then long, and the first one that finds a target wins. A winning pass writes its
 * attack type and hit point into characterController.infoParameter. The inherited distMin is reset
 * at the start of each pass, so one pass never affects the next. Short passes only take non-ground
 * enemies, while special and long passes only take ground ones.
 */
using UnityEngine;


public class AttackBatDecide : AttackCharacterDecide {
    private float rangerAttackSky = 1.5f;

    public AttackBatDecide() {
    }

    public override void Init(BaseCharacterController controller) {
        base.Init(controller);
        // Sets the inner bound for long attacks: a ground enemy closer than 3 units is skipped by
        // the long pass.
        disMinAbleAttack = 3;
    }


    /// <summary>
    /// Returns as soon as one pass finds a target. A later pass never runs and so never overwrites
    /// the typeAttack and posTarget that an earlier pass wrote.
    /// </summary>
    protected override bool IsAbleAttack() {
        bool isAttack = false;
        if (IsAbleAttackSpecial()) {
            isAttack = true;
            return isAttack;
        }

        // The range argument is not read for non-ground enemies in the short pass; that branch
        // compares against rangerAttackShort directly, but the tower check below still uses this
        // argument.
        isAttack = IsAttack(characterController.infoParameter.rangerAttackShort, TypeAttack.ATTACK_SHORT);

        if (isAttack) {
            return isAttack;
        }

        isAttack = IsAttack(characterController.infoParameter.rangerAttackLong, TypeAttack.ATTACK_LONG);
        return isAttack;
    }

    protected override bool IsAbleAttackSpecial() {
        bool isAttack = false;
        // Special is only considered while the skill is ready and the character is attacking
        // automatically; otherwise it returns false without scanning.
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto) {
            return isAttack;
        }

        isAttack = IsAttack(characterController.infoParameter.rangerAttackSpecial, TypeAttack.ATTACK_SPECIAL);
        return isAttack;
    }

    /// <summary>
    /// Finds the nearest valid target on the x axis within rangerAttack and records it as the
    /// attack target. Returns true if any enemy or the tower qualified.
    /// </summary>
    private bool IsAttack(float rangerAttack, TypeAttack typeAttack) {
        float dist = DIS_MAX;
        // Reset so the nearest-target search starts fresh in every pass.
        distMin = DIS_MAX;
        bool isAttack = false;
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++) {
            BaseCharacterController baseCharacterController = characterController.playerControllerOther.listCharacter[i];

            //check ovecome character
            if (IsOvercomming(characterController, baseCharacterController)) {
                continue;
            }

            dist = characterController.mtrans.position.x - baseCharacterController.mtrans.position.x;
            dist = Mathf.Abs(dist);

            // Non-ground enemies can only be hit by the short attack. Special skips them, and long
            // falls through without recording anything.
            if (!baseCharacterController.infoParameter.isMoveGroud) {
                if (typeAttack == TypeAttack.ATTACK_SPECIAL) {
                    continue;
                }

                if (typeAttack == TypeAttack.ATTACK_SHORT) {
                    // The strict less-than means an enemy exactly at rangerAttackShort is not
                    // taken.
                    if (dist < characterController.infoParameter.rangerAttackShort) {
                        if (dist < distMin) {
                            distMin = dist;
                            characterController.infoParameter.typeAttack = typeAttack;
                            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
                            characterController.infoParameter.posTarget = posTarget;
                            isAttack = true;
                        }
                    }
                }
            }
            else {
                // Ground enemies are never short targets for the bat.
                if (typeAttack == TypeAttack.ATTACK_SHORT) {
                    continue;
                }

                // Called before distInterpolateAttack is read on the next lines.
                GetDistInterpolate(characterController, baseCharacterController);
                if (typeAttack == TypeAttack.ATTACK_SPECIAL) {
                    // Special allows only half the interpolation margin.
                    if (dist > rangerAttack + distInterpolateAttack / 2f || dist > distMin) {
                        continue;
                    }
                }
                else {
                    // Long accepts rangerAttack - wait
                    if (dist > rangerAttack + distInterpolateAttack || dist > distMin || dist < disMinAbleAttack) {
                        continue;
                    }
                }

                distMin = dist;

                characterController.infoParameter.typeAttack = typeAttack;
                posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
                characterController.infoParameter.posTarget = posTarget;
                isAttack = true;
            }
        }

        {
            //peek tower to attack
            dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
            dist = Mathf.Abs(dist);

            // The tower only wins if it is strictly nearer than any chosen enemy, and it gets no
            // interpolation margin.
            if ((dist < distMin) && dist < rangerAttack) {
                distMin = dist;
                characterController.infoParameter.typeAttack = typeAttack;
                posTarget = characterController.towerControllerOther.mtrans.position;
                characterController.infoParameter.posTarget = posTarget;
                isAttack = true;
            }
            return isAttack;
        }
    }
}

/*
 * Chooses the Wolf Knight's melee target. IsAbleAttack resets distMin and tries the special first.
 * It then scans enemy characters that move on the ground and sit on the side the direction check
 * allows, keeping the nearest within short range, and finally compares the enemy tower. Each pass
 * records the attack type and posTarget, and the short path writes posTarget to infoParameter once
 * at the end.
 */
using UnityEngine;

public class AttackWolfKnightDecide : AttackCharacterDecide
{
    protected override bool IsAbleAttack()
    {
        float dis = DIS_MAX;
        bool isAbleAttack = false;
        // distMin must be reset before IsAbleAttackSpecial runs, because that method compares
        // against it without resetting it. The special only lowers distMin when it returns true.
        distMin = dis;

        if (IsAbleAttackSpecial())
        {
            isAbleAttack = true;
            return isAbleAttack;
        }

        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            var controller = characterController.playerControllerOther.listCharacter[i];

            if (IsOvercomming(characterController, controller))
            {
                continue;
            }

            dis = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            // With LEFT, targets at a smaller x than this character are skipped; with RIGHT, those
            // at a larger x. For example, self x 5 and enemy x 3 give dis 2, which is skipped when
            // facing LEFT.
            if (characterController.direction == DirectionCharacter.LEFT && dis > 0)
                continue;

            if (characterController.direction == DirectionCharacter.RIGHT && dis < 0)
                continue;

            dis = Mathf.Abs(dis);
            if (dis > characterController.infoParameter.rangerAttackShort || dis > distMin)
                continue;

            // Enemies not moving on the ground are never melee targets.
            if (!controller.infoParameter.isMoveGroud)
            {
                continue;
            }

            distMin = dis;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;

            isAbleAttack = true;
        }

        // GetPosXAttackTower maps the tower's x to an attack point before measuring. The tower
        // wins only if it is strictly nearer than the chosen character.
        dis = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dis = Mathf.Abs(dis);
        if (dis < distMin && dis < characterController.infoParameter.rangerAttackShort)
        {
            distMin = dis;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;

            isAbleAttack = true;
        }

        // This is written even when nothing was picked, in which case posTarget keeps whatever
        // value it held before this call.
        characterController.infoParameter.posTarget = posTarget;

        return isAbleAttack;
    }

    protected override bool IsAbleAttackSpecial()
    {
        float dis = DIS_MAX;
        bool isAbleAttack = false;

        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
        {
            return isAbleAttack;
        }

        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            var controller = characterController.playerControllerOther.listCharacter[i];
            dis = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            if (characterController.direction == DirectionCharacter.LEFT && dis > 0)
                continue;

            if (characterController.direction == DirectionCharacter.RIGHT && dis < 0)
                continue;

            dis = Mathf.Abs(dis);
            // Special reach adds distInterpolateAttack to rangerAttackSpecial, which the short
            // check does not do.
            if (dis > characterController.infoParameter.rangerAttackSpecial + distInterpolateAttack || dis > distMin)
                continue;

            if (!controller.infoParameter.isMoveGroud)
            {
                continue;
            }

            distMin = dis;

            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget = posTarget;

            isAbleAttack = true;
        }

        dis = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dis = Mathf.Abs(dis);
        // On this special pass the tower is still tested against rangerAttackShort, and it sets
        // typeAttack to ATTACK_SPECIAL when it wins.
        if (dis < distMin && dis < characterController.infoParameter.rangerAttackShort)
        {
            distMin = dis;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            characterController.infoParameter.posTarget = posTarget;

            isAbleAttack = true;
        }

        return isAbleAttack;
    }
}

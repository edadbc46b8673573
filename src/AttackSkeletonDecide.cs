/*
 * Picks the skeleton's attack in the order special, short, long, taking the first that finds a
 * target. All three use IsAttack. IsAttack resets distMin and considers only ground-moving enemy
 * units. It keeps the nearest unit within the given range plus a widening, then lets the tower win
 * if it is strictly nearer and within the plain range. The chosen type and target land in
 * infoParameter.
 */
using UnityEngine;

public class AttackSkeletonDecide : AttackCharacterDecide {

    public override void Init(BaseCharacterController controller)
    {
        // Both are set before base.Init runs.
        distInterpolateAttack = 2f;
        distInterpolateAttackDefault = 2f;
        base.Init(controller);
    }

    protected override bool IsAbleAttack()
    {
        bool isAble = false;

        if (IsAbleAttackSpecial())
        {
            isAble = true;
            return isAble;
        }

        // Each IsAttack call starts again from DIS_MAX, so the long search is not limited by
        // distances found in the short search.
        isAble = IsAttack(characterController.infoParameter.rangerAttackShort, TypeAttack.ATTACK_SHORT);
        if (isAble)
            return isAble;
        isAble = IsAttack(characterController.infoParameter.rangerAttackLong, TypeAttack.ATTACK_LONG);

        return isAble;

    }

    protected override bool IsAbleAttackSpecial()
    {
        bool isAble = false;
        // No special unless the skill is ready and auto-attack is on.
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
            return isAble;

        isAble = IsAttack(characterController.infoParameter.rangerAttackSpecial, TypeAttack.ATTACK_SPECIAL);

        return isAble;
    }

    private bool IsAttack(float rangerAttack, TypeAttack typeAttack)
    {
        float distW = DIS_MAX;
        distMin     = DIS_MAX;
        bool isAble = false;

        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController controller = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, controller))
                continue;
            // Units not moving on the ground are never targets for any of the three attacks.
            if(!controller.infoParameter.isMoveGroud)
                continue;

            distW = characterController.mtrans.position.x - controller.mtrans.position.x;
            distW = Mathf.Abs(distW);

            // The short attack gets half the widening.
            GetDistInterpolate(characterController, controller);
            // Halves whatever GetDistInterpolate left. Example: with a widening of 2 and a range
            // of 1, a unit up to 2 away qualifies for the short attack, but up to 3 for the other
            // types.
            if(typeAttack == TypeAttack.ATTACK_SHORT)
                distInterpolateAttack /= 2;

            if (distW > rangerAttack + distInterpolateAttack || distW > distMin)
                continue;
            distMin = distW;
            characterController.infoParameter.typeAttack = typeAttack;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget = posTarget;
            isAble = true;
        }

        // Tower distance uses the x returned by GetPosXAttackTower.
        distW = characterController.mtrans.position.x - GetPosXAttackTower(characterController,
            characterController.towerControllerOther.mtrans.position.x);
        distW = Mathf.Abs(distW);

        if (distW < distMin && distW < rangerAttack)
        {
            distMin = distW;
            characterController.infoParameter.typeAttack = typeAttack;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.posTarget = posTarget;
            isAble = true;
        }  

        return isAble;
    }
}

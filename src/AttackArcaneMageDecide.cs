/*
 * Chooses the Arcane Mage's attack type and target. IsAbleAttack tries the special first and falls
 * back to the short attack. Both go through IsAttack, which resets distMin, scans enemy characters
 * and then the enemy tower by horizontal distance, and keeps the nearest one in range. The chosen
 * type and hit point are written to infoParameter.
 */
using UnityEngine;

public class AttackArcaneMageDecide : AttackCharacterDecide
{
    /// <summary>
    /// This reach applies to enemies not moving on the ground, whatever range the attack type
    /// passed in has.
    /// </summary>
    protected float rangerAttackSky = 1.5f;

    protected override bool IsAbleAttack()
    {
        bool isAbleAttack = false;
        if (IsAbleAttackSpecial())
        {
            isAbleAttack = true;
            return isAbleAttack;
        }

        isAbleAttack = IsAttack(characterController.infoParameter.rangerAttackShort, TypeAttack.ATTACK_SHORT);

        return isAbleAttack;
    }

    protected override bool IsAbleAttackSpecial()
    {
        bool isAbleAttack = false;
        // The special is considered only when the skill is ready and auto attack is on. Otherwise
        // the short check decides.
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
        {
            return isAbleAttack;
        }

        isAbleAttack = IsAttack(characterController.infoParameter.rangerAttackSpecial, TypeAttack.ATTACK_SPECIAL);

        return isAbleAttack;
    }

    private bool IsAttack(float rangerAttack, TypeAttack typeAttack)
    {
        float dis = DIS_MAX;
        distMin = DIS_MAX;
        bool isAbleAttack = false;

        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            var controller = characterController.playerControllerOther.listCharacter[i];

            if (IsOvercomming(characterController, controller))
            {
                continue;
            }

            // Refreshes distInterpolateAttack for this pair before the range tests below read it.
            GetDistInterpolate(characterController, controller);

            dis = characterController.mtrans.position.x - controller.mtrans.position.x;

            dis = Mathf.Abs(dis);

            if (!controller.infoParameter.isMoveGroud)
            {
                // Airborne targets use rangerAttackSky. For example, self x 10 and enemy x 11.2
                // give dis 1.2, which is within 1.5 when the interpolation is 0. The
                // disMinAbleAttack floor is not applied on this branch.
                if (dis > rangerAttackSky + distInterpolateAttack || dis > distMin)
                    continue;

                distMin = dis;
                characterController.infoParameter.typeAttack = typeAttack;
                posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
                characterController.infoParameter.posTarget = posTarget;

                isAbleAttack = true;
            }
            else
            {
                // Ground targets must lie between disMinAbleAttack and rangerAttack plus the
                // interpolation, and must be nearer than any earlier pick.
                if (dis > rangerAttack + distInterpolateAttack || dis > distMin
                    || dis < disMinAbleAttack)
                {
                    continue;
                }

                distMin = dis;
                characterController.infoParameter.typeAttack = typeAttack;
                posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
                characterController.infoParameter.posTarget = posTarget;

                isAbleAttack = true;
            }
        }

        dis = characterController.mtrans.position.x - characterController.towerControllerOther.mtrans.position.x;

        dis = Mathf.Abs(dis);
        // The tower wins only if it is strictly nearer than the chosen character and inside
        // rangerAttack, with no interpolation added.
        if (dis < distMin && dis < rangerAttack)
        {
            distMin = dis;
            characterController.infoParameter.typeAttack = typeAttack;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.posTarget = posTarget;

            isAbleAttack = true;
        }

        return isAbleAttack;
    }
}

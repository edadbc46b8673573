/*
 * Decides whether the iron man can attack and which attack to use. IsAbleAttack first tries
 * IsAbleAttackSpecial. If that fails, it scans enemy characters and then the enemy tower for the
 * nearest target in long range. It picks a short attack when that target is within short range
 * (and, for a character, moving on the ground), and a long attack otherwise. Both methods share
 * the inherited distMin, which IsAbleAttack resets to DIS_MAX before the special check runs.
 */
using UnityEngine;

public class AttackIronManDecide : AttackCharacterDecide
{
    /// <summary>
    /// Enemies nearer than this on the x axis are skipped by the special attack, so it is used only
    /// at some distance.
    /// </summary>
    float distMinAttackS3 = 1.5f;

    public AttackIronManDecide()
    {

    }

    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
        // Set after base.Init so this value replaces whatever the base set.
        distInterpolateAttackDefault = 1.5f;
    }

    protected override bool IsAbleAttack()
    {
        float distCurrent = DIS_MAX;
        bool result = false;
        // Resetting distMin here also seeds the minimum search inside IsAbleAttackSpecial, which
        // runs next.
        distMin = distCurrent;

        if (IsAbleAttackSpecial())
        {
            result = true;
            // A special target skips the normal search, because IsAbleAttackSpecial has already
            // written typeAttack and posTarget.
            return result;
        }

        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController characterOther = characterController.playerControllerOther.listCharacter[i];

            if (IsOvercomming(characterController, characterOther))
            {
                continue;
            }

            distCurrent = GetDistTwoCharacter(characterController, characterOther);

            // Skips targets out of long range or farther than the best so far, which leaves the
            // nearest in-range character. For example, with long range 5 and distances 4 and then
            // 3, the one at 3 is kept.
            if (distCurrent > characterController.infoParameter.rangerAttackLong || distCurrent > distMin)
            {
                continue;
            }

            distMin = distCurrent;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            result = true;

            // A short attack goes only to a ground-moving character within short range; any
            // character not moving on the ground gets the long attack at every range.
            if (distCurrent < characterController.infoParameter.rangerAttackShort && characterOther.infoParameter.isMoveGroud)
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            }
            else
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
            }
        }

        // The tower distance is measured on x only, against the point that GetPosXAttackTower
        // returns.
        distCurrent = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        distCurrent = Mathf.Abs(distCurrent);
        if (distCurrent < distMin && distCurrent < characterController.infoParameter.rangerAttackLong)
        {
            distMin = distCurrent;
            posTarget = characterController.towerControllerOther.mtrans.position;
            result = true;
            // Aims at the tower raised by highTower rather than at its base position.
            posTarget.y += highTower;

            if (distCurrent < characterController.infoParameter.rangerAttackShort)
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            }
            else
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
            }
        }

        // Written even when nothing was found, in which case posTarget keeps its previous value.
        characterController.infoParameter.posTarget = posTarget;
        return result;
    }

    protected override bool IsAbleAttackSpecial()
    {
        float distCurrent = DIS_MAX;
        bool result = false;

        // No special attack unless the skill is ready and auto attack is on.
        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
        {
            return result;
        }

        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController characterOther = characterController.playerControllerOther.listCharacter[i];

            // Only ground-moving characters can be special targets.
            if (!characterOther.infoParameter.isMoveGroud)
            {
                continue;
            }

            if (IsOvercomming(characterController, characterOther))
            {
                continue;
            }

            GetDistInterpolate(characterController, characterOther);
            distCurrent = characterController.mtrans.position.x - characterOther.mtrans.position.x;
            distCurrent = Mathf.Abs(distCurrent);

            // Accepts x distances from distMinAttackS3 up to special range plus
            // distInterpolateAttack, and no farther than the best so far. For example, range 4
            // with interpolation 1.5 accepts 1.5 to 5.5.
            if (distCurrent > characterController.infoParameter.rangerAttackSpecial + distInterpolateAttack || distCurrent < distMinAttackS3 || distCurrent > distMin)
            {
                continue;
            }

            distMin = distCurrent;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterOther.publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget = posTarget;
            // Records the picked character and marks that the target is not the tower.
            characterController.infoParameter.objTarget = characterOther;
            characterController.infoParameter.isTargetTower = false;
            result = true;
        }

        distCurrent = (characterController.mtrans.position.x) - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        distCurrent = Mathf.Abs(distCurrent);

        // distMin was set by the character loop, so the tower wins only if it is nearer than the
        // nearest match.
        if (distCurrent < distMin && distCurrent < characterController.infoParameter.rangerAttackSpecial)
        {
            distMin = distCurrent;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.towerControllerOther.mtrans.position;
            posTarget.y += highTower;
            characterController.infoParameter.posTarget = posTarget;
            characterController.infoParameter.objTarget = characterController.towerControllerOther;
            characterController.infoParameter.isTargetTower = true;
            result = true;
        }

        return result;
    }
}

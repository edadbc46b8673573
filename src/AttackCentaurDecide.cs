/*
 * Chooses what a centaur attacks and how. It tries a special strike on a nearby ground unit when
 * that is allowed; otherwise it takes the nearest enemy in reach, using a short attack for ground
 * units and a long attack for airborne ones, and then the enemy tower if that is nearer still. The
 * winner's attack type and aim point go into infoParameter for the attack state. distMin carries
 * the best distance through the whole search, which is why IsAbleAttack resets it before calling
 * IsAbleAttackSpecial.
 */
using UnityEngine;

public class AttackCentaurDecide : AttackCharacterDecide
{
    CentaurController centaurController;
    /// <summary>
    /// Minimum distance for a long attack: airborne targets closer than 2 units are skipped.
    /// </summary>
    float distMinS2 = 2.0f;
    public AttackCentaurDecide()
    {

    }
    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
        // Direct cast, so this decide works only with a CentaurController.
        centaurController = (CentaurController)controller;
    }

    protected override bool IsAbleAttack()
    {
        float distTemp = DIS_MAX;
        bool isAttack = false;
        // Reset here because IsAbleAttackSpecial also reads and narrows distMin.
        distMin = distTemp;
        if (IsAbleAttackSpecial() == true)
        {
            isAttack = true;
            return isAttack;
        }
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController target = characterController.playerControllerOther.listCharacter[i];

            if (IsOvercomming(characterController, target) == true)
            {
                continue;
            }

            distTemp = GetDistTwoCharacter(characterController, target);

            // Each accepted target must be nearer than the one before, so typeAttack and posTarget
            // always end on the nearest. Example: a ground unit at 1.0 with short range 1.5 gives
            // ATTACK_SHORT, while a flyer at 1.8 is skipped even inside long range because it is
            // under distMinS2.
            if (target.infoParameter.isMoveGroud == true)
            {

                if (distTemp > characterController.infoParameter.rangerAttackShort
                 || distTemp > distMin)
                {
                    continue;
                }
                else
                {
                    characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
                }
            }
            else
            {

                if (distTemp > characterController.infoParameter.rangerAttackLong
                 || distTemp > distMin || distTemp < distMinS2)
                {
                    continue;
                }
                else
                {
                    characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
                }
            }

            distMin = distTemp;

            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;

            isAttack = true;
        }

        Vector3 posAttack = characterController.mtrans.position;
        // The tower is measured to an x offset returned by GetPosXAttackTower, not to its centre,
        // and it must also be inside short range.
        distTemp = posAttack.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        distTemp = Mathf.Abs(distTemp);
        if (distTemp < distMin &&
            distTemp < characterController.infoParameter.rangerAttackShort)
        {
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            distMin = distTemp;
            posTarget = characterController.towerControllerOther.mtrans.position;
            isAttack = true;
            // The aim point is raised by highTower above the tower's position.
            posTarget.y += highTower;
        }
        // Written even when nothing qualified, in which case it keeps whatever posTarget already
        // held.
        characterController.infoParameter.posTarget = posTarget;
        return isAttack;
    }

    /// <summary>
    /// Only ground units within special range count; the nearest one wins.
    /// </summary>
    protected override bool IsAbleAttackSpecial()
    {
        float distTemp = DIS_MAX;
        bool isAttack = false;

        // Both the skill flag and auto-attack must be set; otherwise no special attack is chosen.
        if (characterController.stateParameter.isAbleSkillSpecial == false)
        {
            return isAttack;
        }
        if (characterController.stateParameter.isAttackAuto == false)
        {
            return isAttack;
        }
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {

            BaseCharacterController target = characterController.playerControllerOther.listCharacter[i];

            if (target.infoParameter.isMoveGroud == false)
            {
                continue;
            }

            if (IsOvercomming(characterController, target) == true)
            {
                continue;
            }
            Vector3 posAttack = characterController.mtrans.position;
            // Only horizontal distance counts here, unlike the GetDistTwoCharacter measure used in
            // IsAbleAttack.
            distTemp = posAttack.x - target.mtrans.position.x;
            distTemp = Mathf.Abs(distTemp);
            if (distTemp > characterController.infoParameter.rangerAttackSpecial
               || distTemp > distMin)
            {
                continue;
            }

            distMin = distTemp;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = target.publicInfo.pointByHit.position;

            characterController.infoParameter.posTarget = posTarget;
            isAttack = true;
        }

        return isAttack;
    }
}

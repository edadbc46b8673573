/*
 * Decides whether the rogue can use its special attack and on what. Each call resets distMin and
 * takes a full range from rangerAttackSpecial, with half of it for units not moving on the ground.
 * It then keeps the nearest qualifying unit and lets the tower win if it is closer. The chosen
 * type and target point go straight into infoParameter.
 */
using UnityEngine;

public class AttackRoguesDecide : AttackCharacterDecide {
    private float rangerAttack;
    /// <summary>
    /// Overwritten on every special check with half of rangerAttackSpecial; 1.5 is only the
    /// starting value.
    /// </summary>
    protected float rangerAttackSky = 1.5f;

    /// <summary>
    /// Airborne units nearer than this are skipped, so the rogue has a blind spot close in.
    /// </summary>
    private float distMinAbleAttackSky = 1.5f;
    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);

    }

    protected override bool IsAbleAttackSpecial()
    {
        float distW = DIS_MAX;
        distMin = DIS_MAX;
        bool isAble = false;

        if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto)
            return isAble;
        rangerAttack = characterController.infoParameter.rangerAttackSpecial;
        // Example: rangerAttackSpecial 6 gives a sky range of 3. An airborne unit then counts from
        // 1.5 out to 3 plus distInterpolateAttack.
        rangerAttackSky = rangerAttack / 2;
        for(int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {

            BaseCharacterController controller = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, controller))
                continue;
            distW = characterController.mtrans.position.x - controller.mtrans.position.x;
            distW = Mathf.Abs(distW);
            if (!controller.infoParameter.isMoveGroud)
            {
                GetDistInterpolate(characterController, controller);
                if (distW > rangerAttackSky + distInterpolateAttack || distW > distMin || distW < distMinAbleAttackSky)
                    continue;
                distMin = distW;
                isAble  = true;
            }
            else
            {
                GetDistInterpolate(characterController, controller);
                if(distW > rangerAttack + distInterpolateAttack || distW > distMin)
                    continue;
                distMin = distW;
                isAble = true;
            }
            // Only a unit just picked reaches this, since every skip uses continue.
            if (isAble)
            {
                characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
                posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
                characterController.infoParameter.posTarget = posTarget;
            }
        }

        // Measured to the tower's own x and checked against the unwidened full range.
        distW = characterController.mtrans.position.x - characterController.towerControllerOther.mtrans.position.x;
        distW = Mathf.Abs(distW);

        if(distW < distMin && distW < rangerAttack)
        {
            distMin = distW;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.posTarget = posTarget;
            isAble = true;
        }  

        return isAble;
    }
}

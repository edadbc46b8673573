/*
 * A fire mage projectile that, after the base hit handling, may knock the struck character back.
 */
using UnityEngine;

public class BallFireMage : BaseWeaponController
{
    private readonly int starActiveKnockBack = 3;
    private readonly float distanceKnockBack = 1f; 
  

    #region Compound 
    public override void ColliderTargetCharacter(GameObject gameobj)
    {
        base.ColliderTargetCharacter(gameobj);
        BaseCharacterController character = gameobj.GetComponent<BaseCharacterController>();
        if (IsActiveKnockBack())
        {
            //Dir att 
            int dir = -1;
            // The knockback direction is +1 when the owner's directionTower is LEFT and -1
            // otherwise. The distance is valueSkill of the star-3 bonus entry.
            if (characterController.directionTower == DirectionCharacter.LEFT)
            {
                dir = 1;
            }
            else
            {
                dir = -1;
            }
            character.characterBehaviorController.KnockedBack(characterController.dataCharacter.listBonousActiveSkills[starActiveKnockBack - 1].valueSkill, dir);
        }
    }

    /// <summary>
    /// Knockback needs a special shot and an owner with at least 3 stars. The roll from 0 to 100
    /// succeeds when it is not above rateUp, so a rateUp of 30 passes on 31 of 101 values.
    /// </summary>
    private bool IsActiveKnockBack()
    {

        if (this.characterController.infoParameter.star < starActiveKnockBack || !this.isSkillSpecial)
        {
            return false;
        }
        float rateUp = this.characterController.GetRateUpSkillPassive(starActiveKnockBack);
        int randomRate = Random.Range(0, 101);
        if (randomRate > rateUp)
        {
            return false;
        }
        
        return true;
    }

    #endregion

}

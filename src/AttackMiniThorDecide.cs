/*
 * Decides whether the mini thor can fire its special by scanning enemy characters, then the enemy
 * tower, for the closest target inside special range. A chosen target's position and
 * ATTACK_SPECIAL are written both to this decider and to the controller's infoParameter, and true
 * is returned if anything was chosen.
 */
using UnityEngine;

public class AttackMiniThorDecide : AttackCharacterDecide
{
  private float disSkillSpecail;

  public override void Init(BaseCharacterController controller) => base.Init(controller);

  protected override bool IsAbleAttackSpecial()
  {
    float distTarget = DIS_MAX;
    bool isAbleAttack = false;
    // No target is considered unless the special is ready and auto attack is on; if either flag is
    // off, the method returns false at once.
    if (!this.characterController.stateParameter.isAbleSkillSpecial || !this.characterController.stateParameter.isAttackAuto)
      return isAbleAttack;
    for (int index = 0; index < this.characterController.playerControllerOther.listCharacter.Count; ++index)
    {
      BaseCharacterController character = this.characterController.playerControllerOther.listCharacter[index];
      if (!this.IsOvercomming(this.characterController, character))
      {
        this.GetDistInterpolate(this.characterController, character);
        distTarget = this.GetDistTwoCharacter(this.characterController, character);
        // The nearest enemy in range wins.
        if (Mathf.Abs(distTarget) <= (double) this.characterController.infoParameter.rangerAttackSpecial + this.distInterpolateAttack && distTarget <= this.distMin)
        {
          this.distMin = distTarget;
          this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
          this.posTarget = this.characterController.playerControllerOther.listCharacter[index].publicInfo.pointByHit.position;
          this.characterController.infoParameter.posTarget = this.posTarget;
          isAbleAttack = true;
        }
      }
    }
    // The tower is checked after the characters and needs a strictly smaller distance, so on a tie
    // a character stays the target; for example, range 4 plus interpolation 0.5, an enemy at 3 and
    // the tower at 2 picks the tower.
    float distTower = this.characterController.mtrans.position.x - this.GetPosXAttackTower(this.characterController, this.characterController.towerControllerOther.mtrans.position.x);
    float absDistTower = Mathf.Abs(distTower);
    if (absDistTower < this.distMin && absDistTower < (double) this.characterController.infoParameter.rangerAttackSpecial + this.distInterpolateAttack)
    {
      this.distMin = absDistTower;
      this.posTarget = this.characterController.towerControllerOther.mtrans.position;
      this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
      this.characterController.infoParameter.posTarget = this.posTarget;
      isAbleAttack = true;
    }
    return isAbleAttack;
  }
}

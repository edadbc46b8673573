/*
 * Decides whether the character can attack and, if so, picks its target, writing typeAttack and
 * posTarget into the character's infoParameter. IsDecide calls IsAbleAttack, which first tries
 * IsAbleAttackSpecial. When that finds nothing, it takes the nearest enemy ground unit ahead
 * within short range, then compares the enemy tower against that best distance. All distances use
 * x only. distMin carries the closest distance through both searches and is reset at the start of
 * each IsAbleAttack. IsOvercomming drops enemies the character has already passed.
 */
using UnityEngine;

public class AttackCharacterDecide : BaseCharaterDecision
{
    protected bool isAttack;
    /// <summary>
    /// Sentinel meaning no target yet; distMin starts here for each search.
    /// </summary>
    protected const float DIS_MAX = 999f;
    protected Vector3 posTarget = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// Magnitude used by GetDistInterpolate: 1 when the other unit is moving, 0 when it stands
    /// still.
    /// </summary>
    protected float distInterpolateAttack = 1f;
    protected float distInterpolateAttackDefault = 1f;
    protected float disMinAbleAttack = 2.5f;
    protected float distMin = DIS_MAX;
    protected Vector3 tempVector3 = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// Vertical lift added to a tower target's y.
    /// </summary>
    protected float highTower = 0.5f;
    public AttackCharacterDecide()
    {
        
    }

    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
        this.distMin = AttackCharacterDecide.DIS_MAX;
    }

    /// <summary>
    /// The result of IsAbleAttack is also kept in isAttack.
    /// </summary>
    public override bool IsDecide()
    {
        this.isAttack = false;
        this.isAttack = this.IsAbleAttack();
        return this.isAttack;
    }

    protected virtual bool IsAbleAttack()
    {
        float distTemp = AttackCharacterDecide.DIS_MAX;
        bool isAble = false;
        this.distMin = distTemp;
        // A successful special check has already written typeAttack and posTarget, so the
        // short-range search is skipped. A failed check leaves distMin at DIS_MAX.
        if(this.IsAbleAttackSpecial())
        {
            isAble = true;
            return isAble;
        }

        for(int i = 0; i < this.characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController otherController = this.characterController.playerControllerOther.listCharacter[i];
            // Only enemies whose isMoveGroud is set can be targeted.
            if (!otherController.infoParameter.isMoveGroud)
            {
                continue;
            }
            if(this.IsOvercomming(this.characterController,otherController))
            {
                continue;
            }
            distTemp = this.GetDistTwoCharacter(this.characterController, otherController);
            // Distance is measured to the near edge of the enemy's body (GetDistTwoCharacter).
            // Because the test is strict, a later enemy at exactly the current best distance
            // replaces the earlier one.
            if (distTemp > this.characterController.infoParameter.rangerAttackShort
                || distTemp > this.distMin
                )
            {
                continue;
            }
            this.distMin = distTemp;

            this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;

            this.posTarget = this.characterController.playerControllerOther.listCharacter[i].
                publicInfo.pointByHit.position;

            isAble = true;
           


        }
        // The tower is reached at a point 0.7 in front of it (GetPosXAttackTower). A strict
        // comparison means a unit at the same distance keeps priority over the tower.
        float posAttackTower = this.GetPosXAttackTower(this.characterController,
            this.characterController.towerControllerOther.mtrans.position.x);
        distTemp = this.characterController.mtrans.position.x - posAttackTower;
        distTemp = Mathf.Abs(distTemp);
        if (distTemp < distMin && distTemp < this.characterController.infoParameter.rangerAttackShort)
        {
            this.distMin = distTemp;
            this.posTarget = this.characterController.towerControllerOther.mtrans.position;
            this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            isAble = true;
            // The lift is applied before the write at the end, so the stored tower target is
            // highTower above the tower's origin.
            posTarget.y += this.highTower;
        }
        // Written whether or not a target was found; with no target, the field's earlier value is
        // stored again.
        this.characterController.infoParameter.posTarget = this.posTarget;
        return isAble;
    }

    /// <summary>
    /// Runs only when the special skill is ready and auto attack is on. Unlike the short-range
    /// search, it measures centre to centre on x and ignores body width.
    /// </summary>
    protected virtual bool IsAbleAttackSpecial()
    {
        float distTemp = AttackCharacterDecide.DIS_MAX;
        bool isAble = false;
        if(
            !this.characterController.stateParameter.isAbleSkillSpecial
            ||
            !this.characterController.stateParameter.isAttackAuto)
        {
            return isAble;
        }
        for (int i = 0; i < this.characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController otherController = this.characterController.playerControllerOther.listCharacter[i];
            if (!otherController.infoParameter.isMoveGroud)
            {
                continue;
            }
            if (this.IsOvercomming(this.characterController, otherController))
            {
                continue;
            }
            distTemp = this.characterController.mtrans.position.x - otherController.mtrans.position.x;
            distTemp = Mathf.Abs(distTemp);
            // Keeps the closest unit within special range.
            if (distTemp > this.characterController.infoParameter.rangerAttackSpecial
                || distTemp > this.distMin)
            {
                continue;
            }
            this.distMin = distTemp;

            this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;

            this.posTarget = otherController.publicInfo.pointByHit.position;
            // infoParameter.posTarget is refreshed at each new best candidate, so the last
            // accepted unit wins.
            this.characterController.infoParameter.posTarget = this.posTarget;
            isAble = true;


        }
        float posAttackTower = this.GetPosXAttackTower(this.characterController,
            this.characterController.towerControllerOther.mtrans.position.x);
        distTemp = this.characterController.mtrans.position.x - posAttackTower;
        distTemp = Mathf.Abs(distTemp);
        // Same rule as the short-range tower check, but against rangerAttackSpecial.
        if (distTemp < distMin && distTemp < this.characterController.infoParameter.rangerAttackSpecial)
        {
            this.distMin = distTemp;
            this.characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            this.posTarget = this.characterController.towerControllerOther.mtrans.position;
            // The Vector3 is copied before the lift below, so infoParameter.posTarget holds the
            // tower's own position while the field holds the lifted one.
            this.characterController.infoParameter.posTarget = this.posTarget;
            posTarget.y += this.highTower;
            isAble = true;
        }
        return isAble;
    }

    /// <summary>
    /// Sets distInterpolateAttack to 0 when the other unit is not moving, otherwise to the default
    /// of 1. The sign is positive when the other unit is ahead in this character's travel direction
    /// and negative when it is behind. Direction LEFT travels toward +x, as MoveToTowerAction
    /// shows.
    /// </summary>
    public virtual void GetDistInterpolate(BaseCharacterController mine,
        BaseCharacterController other)
    {
        if (!other.stateParameter.isMove)
        {
            this.distInterpolateAttack = 0f;
        }
        else {
            this.distInterpolateAttack = this.distInterpolateAttackDefault;
        }
        if (mine.directionTower == DirectionCharacter.LEFT)
        {
            if (mine.mtrans.position.x < other.mtrans.position.x)
            {
                this.distInterpolateAttack = Mathf.Abs(this.distInterpolateAttack);
            }
            else
            {
                this.distInterpolateAttack = Mathf.Abs(this.distInterpolateAttack) * -1f;
            }

        }
        else
        {
            if (mine.mtrans.position.x > other.mtrans.position.x)
            {
                this.distInterpolateAttack = Mathf.Abs(this.distInterpolateAttack);
            }
            else
            {
                this.distInterpolateAttack = Mathf.Abs(this.distInterpolateAttack) * -1f;
            }
        }
    }

    /// <summary>
    /// Distance from this character's x to the nearer body edge of the other. For example, mine at
    /// 0, other at 3 with rangerBody 0.5 gives |0 − 2.5| = 2.5. Mine at 2.8 gives 0.3.
    /// </summary>
    public float GetDistTwoCharacter(BaseCharacterController mine,
        BaseCharacterController other)
    {
        float distTemp = 0f;
        if (mine.mtrans.position.x < other.mtrans.position.x)
        {
            distTemp = mine.mtrans.position.x - (other.mtrans.position.x - other.publicInfo.rangerBody);
        }
        else
        {
            distTemp = mine.mtrans.position.x - (other.mtrans.position.x + other.publicInfo.rangerBody);
        }
        distTemp = Mathf.Abs(distTemp);
        return distTemp;
    }

    /// <summary>
    /// Returns the x 0.7 in front of the tower on the character's side. For example, a tower at 10
    /// and a character at 4 give 9.3; a character at 12 gives 10.7.
    /// </summary>
    public virtual float GetPosXAttackTower(BaseCharacterController controller,float posXTower)
    {
        float distInterpolare = 0.7f;
        float posXAttack = 0f;
       if(posXTower > controller.mtrans.position.x)
        {
            posXAttack = posXTower - distInterpolare;
        }
        else
        {
            posXAttack = posXTower + distInterpolare;
        }
        return posXAttack;
    }

    /// <summary>
    /// True when the other unit is behind this character. Moving toward +x (direction LEFT), that
    /// means the other has smaller x; otherwise it means larger x. Equal x counts as not passed.
    /// </summary>
    public bool IsOvercomming(BaseCharacterController mine,
        BaseCharacterController other)
    {
        bool isOvercommin = false;
        if(mine.directionTower==DirectionCharacter.LEFT)
        {
            if(mine.mtrans.position.x > other.mtrans.position.x){
                isOvercommin = true;
            }    
        }
        else
        {
            if (mine.mtrans.position.x < other.mtrans.position.x)
            {
                isOvercommin = true;
            }
        }
        return isOvercommin;
    }
}

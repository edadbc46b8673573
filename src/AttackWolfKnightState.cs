/*
 * Runs the Wolf Knight's melee attacks. The short hit damages and knocks back every enemy in the
 * attack box, then steps the knight forward unless a tower or counter character stops it. The
 * special starts a timer; from the special's hit event until the timer ends, UpdateState slides
 * the knight each frame, and repeat events deal special-damage hits in the same box. EndState
 * cancels the timer and the slide.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AttackWolfKnightState : AttackCharacterState
{
    //CONST
    private float distaceS1 = 0.2f;
    //S3
    private bool isMoveSkillSpecial;
    //VARIBLE
    IEnumerator ieEndSkill;
    // Khoảng cách trượt S3
    private float disKnockBackS3 = 0.5f;

    /// <summary>
    /// Reused each frame for the slide velocity. Only x is written, so y stays 0.
    /// </summary>
    private Vector3 tempVelocity = new Vector3(0, 0, 0);
    private TowerController towerControllerOther;

    public override void UpdateState()
    {
        base.UpdateState();
        // Runs after base.UpdateState, so any velocity the slide sets is the value left for this
        // frame.
        MoveSkillSpecial();
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.WOFT_KNIGHT_S1_SOUND);
    }

    /// <summary>
    /// Every enemy or enemy tower inside the attack box takes damage; allies and the own tower are
    /// filtered out by idPlayer.
    /// </summary>
    protected override void AttackShortEnforce()
    {
        // The box is unrotated and sized by rangeBoxAttack1. An empty result deals no damage, but
        // the step forward below still runs.
        arrayColliderEnemy = Physics2D.OverlapBoxAll(characterController.publicInfo.pointAttack1.position, characterController.publicInfo.rangeBoxAttack1, 0, characterController.publicInfo.layerAttack);
        for (int i = 0; i < arrayColliderEnemy.Length; ++i)
        {
            BaseCharacterController baseCharacterController = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if (baseCharacterController != null && characterController.idPlayer != baseCharacterController.idPlayer)
            {
                baseCharacterController.AddHP(-characterController.infoParameter.damageShort);
                // Each hit enemy is pushed distaceS1 along the knight's direction, the same
                // distance as the knight's own step below.
                baseCharacterController.characterBehaviorController.KnockedBack(distaceS1, characterController.direction);
            }
            TowerController towerController = arrayColliderEnemy[i].GetComponent<TowerController>();
            if (towerController != null && towerController.idTower != characterController.idPlayer)
            {
                towerController.AddHp(-characterController.infoParameter.damageShort);
            }
        }

        // The step is skipped while the tower's attack point is within short range or a counter
        // character is found, so the knight does not advance into them.
        if (IsStopByTower() || IsStopByCharacterCounter())
        {
            return;
        }

        //Add Lui
        var pos = characterController.mtrans.position;
        if (characterController.direction == DirectionCharacter.LEFT)
        {
            // For example, at x 4 facing LEFT the knight moves to 3.8.
            pos.x -= distaceS1;
        }
        else
        {
            pos.x += distaceS1;
        }

        characterController.mtrans.position = pos;
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        // The enumerator is kept so EndState can stop it if the state ends early.
        ieEndSkill = EndSkillSpecial();
        StartCoroutine(ieEndSkill);
        AudioAssistant.Shot(StringHelper.WOFT_KNIGHT_S2_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        base.AttackSpecialEnforce();
        // Sliding starts at the special's hit event, not when the animation begins.
        isMoveSkillSpecial = true;
    }

    /**
     * Di chuyển skill Special neu ko có vất cản (Glacy, Counter)
     */
    private void MoveSkillSpecial()
    {
        // Runs every frame from UpdateState; the knight slides only between the special hit event
        // and the end timer, and stops at an obstacle.
        if (!isMoveSkillSpecial)
        {
            return;
        }

        if (IsStopByTower() || IsStopByCharacterCounter())
        {
            // Velocity is zeroed so an obstacle halts the slide at once. The flag stays set, so
            // sliding resumes if the obstacle clears before the timer ends.
            characterController.rig2d.velocity = Vector2.zero;
            return;
        }

        if (characterController.direction == DirectionCharacter.LEFT)
        {
            tempVelocity.x = characterController.infoParameter.speed;
        }
        else
        {
            tempVelocity.x = -characterController.infoParameter.speed;
        }

        characterController.rig2d.velocity = tempVelocity;
    }

    IEnumerator EndSkillSpecial()
    {
        // After the wait, the slide flag is cleared and the body is stopped, ending the special's
        // movement.
        yield return Yielders.Get(timeAttackSpecial);
        isMoveSkillSpecial = false;
        characterController.rig2d.velocity = Vector2.zero;
        FunctionHelper.ShowDebugColorRed("Skill Special ket thuc");
    }

    //Skill Special S3 Tấn công bằng event, ngay từ đầu không trúng ai cho nên tách ra tấn hàm riêng
    private void AttackRepeate()
    {
        FunctionHelper.ShowDebugColorRed("Lấy dúng pos vị trí tấn công để làm tâm box");
        // Uses the same box and filtering as the short hit, but with damageSpecial, knockback
        // disKnockBackS3 and no step forward.
        arrayColliderEnemy = Physics2D.OverlapBoxAll(characterController.publicInfo.pointAttack1.position, characterController.publicInfo.rangeBoxAttack1, 0, characterController.publicInfo.layerAttack);
        for (int i = 0; i < arrayColliderEnemy.Length; ++i)
        {
            BaseCharacterController baseCharacterController = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if (baseCharacterController != null && characterController.idPlayer != baseCharacterController.idPlayer)
            {
                baseCharacterController.AddHP(-characterController.infoParameter.damageSpecial);
                baseCharacterController.characterBehaviorController.KnockedBack(disKnockBackS3, characterController.direction);
            }
            TowerController towerController = arrayColliderEnemy[i].GetComponent<TowerController>();
            if (towerController != null && towerController.idTower != characterController.idPlayer)
            {
                towerController.AddHp(-characterController.infoParameter.damageSpecial);
            }
        }
    }

    protected override void HandleEventAni(Spine.TrackEntry entry, Spine.Event e)
    {
        if (e.Data.Name == nameAttack)
        {
            switch (typeAttack)
            {
                case (int)TypeAttack.ATTACK_SHORT: AttackShortEnforce(); break;
                case (int)TypeAttack.ATTACK_LONG: AttackLongEnforce(); break;
                case (int)TypeAttack.ATTACK_SPECIAL: AttackSpecialEnforce(); break;
                default:
                    FunctionHelper.ShowDebugColorRed("Oke vao event", typeAttack);
                    break;
            }
        }
        //SKill S3
        else if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK2
            || e.data.name == StringHelper.EVENT_REPEAT_ATTACK3)
        {
            // Each repeat event strikes the box again with special damage.
            AttackRepeate();
        }
    }

    public override void EndState()
    {
        base.EndState();
        //S3
        if (ieEndSkill != null)
        {
            // Stopping the coroutine keeps an old timer from clearing the slide flag of a later
            // special.
            StopCoroutine(ieEndSkill);
        }
        isMoveSkillSpecial = false;
    }

    private bool IsStopByTower()
    {
        float dis;
        // Measures from the attack point beside the tower, not from its centre, using
        // GetPosAttackTower.
        dis = characterController.mtrans.position.x - GetPosAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);

        dis = Mathf.Abs(dis);
        if (dis < characterController.infoParameter.rangerAttackShort)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True if any enemy has resistance anywhere, or if a warrior is within special range while
    /// its damage is reduced.
    /// </summary>
    private bool IsStopByCharacterCounter()
    {
        float dis = 0;

        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            var characterOther = characterController.playerControllerOther.listCharacter[i];
            if(characterOther.dataCharacter.isResistance)
            {
                return true;
            }
            if (characterOther.idCharacter == (int)IDHeroes.ID_WARRIOR)
            {
                dis = characterController.playerControllerOther.listCharacter[i].mtrans.position.x - characterController.mtrans.position.x;

                dis = Mathf.Abs(dis);
                // For example, a warrior 1 unit away with rangerAttackSpecial 1.5 stops the knight
                // only while its isReduceDamage flag is set.
                if (dis < characterController.infoParameter.rangerAttackSpecial 
                    && characterController.playerControllerOther.listCharacter[i].stateParameter.isReduceDamage)
                {
                    return true;
                }
            }
        }

        return false;
    }


    private float GetPosAttackTower(BaseCharacterController controller, float posXTower)
    {
        // The attack point sits 0.7 toward the knight. Tower x 10 with the knight at 6 gives 9.3,
        // and with the knight at 12 gives 10.7; equal x takes the plus branch.
        float moveTower = 0.7f;
        float pos = 0;
        if (posXTower > controller.mtrans.position.x)
        {
            pos = posXTower - moveTower;
        }
        else
        {
            pos = posXTower + moveTower;
        }

        return pos;
    }
}

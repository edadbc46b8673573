/*
 * Runs the cannon unit's attack state. Each attack plays its sound after the inherited start, and
 * Spine animation events then apply the hit. The attack event dispatches on typeAttack to the
 * short, long or special enforce method. The two repeat events each re-run the special area hit,
 * so one special animation can deal damage several times. The special hit is a box overlap at the
 * first attack point that damages enemy characters of another player and any towers it finds.
 */
using Spine;
using UnityEngine;

public class AttackCannonState : AttackCharacterState
{
    #region Ngoại công
    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.ORGE_S1_SOUND);
    }
    #endregion

    #region  Nội Công
    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.ORGE_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        // The box has angle 0 and is limited to layerAttack; results go into the inherited
        // arrayColliderEnemy.
        arrayColliderEnemy = Physics2D.OverlapBoxAll(this.characterController.publicInfo.pointAttack1.position
                                            , this.characterController.publicInfo.rangeBoxAttack1
                                            , 0, this.characterController.publicInfo.layerAttack);
        foreach (Collider2D coll in arrayColliderEnemy)
        {
            BaseCharacterController hurtBox = coll.GetComponent<BaseCharacterController>();
            // Units with the same idPlayer are skipped so allies take no damage; damage is applied
            // as a negative HP change.
            if (hurtBox != null && characterController.idPlayer != hurtBox.idPlayer)
            {
                hurtBox.AddHP(-characterController.infoParameter.damageSpecial);
            }
            TowerController tower = coll.GetComponent<TowerController>();
            if (tower != null)
            {
                tower.AddHp(-characterController.infoParameter.damageSpecial);
            }

        }
    }
    #endregion

    protected override void HandleEventAni(TrackEntry entry, Spine.Event e)
    {
        if (e.Data.Name == nameAttack)
        {
            switch (typeAttack)
            {
                case (int)TypeAttack.ATTACK_SHORT:
                    AttackShortEnforce();
                    break;
                case (int)TypeAttack.ATTACK_LONG:
                    AttackLongEnforce();
                    break;
                case (int)TypeAttack.ATTACK_SPECIAL:
                    AttackSpecialEnforce();
                    break;
                default:
                    FunctionHelper.ShowDebugColorRed("Oke vao event", typeAttack);
                    break;
            }
        }
        else if (e.Data.Name == StringHelper.EVENT_REPEAT_ATTACK2)
        {
            AttackSpecialEnforce();
        }
        else if (e.Data.Name == StringHelper.EVENT_REPEAT_ATTACK3)
        {
            AttackSpecialEnforce();
        }
    }
}

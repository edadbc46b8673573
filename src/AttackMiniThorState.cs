/*
 * Mini thor attack state: short and special attacks play their sounds, and each special fires
 * pooled rockets from the attack bone. Animation events drive the rockets: the main attack event
 * resets the fire counter and launches the first rocket, and each repeat event launches one more,
 * tilting its fall angle by the count.
 */
using Spine;
using UnityEngine;

public class AttackMiniThorState : AttackCharacterState
{
    /// <summary>
    /// Counts rockets fired in the current special; it is reset to 0 on the main attack event and
    /// raised after each launch.
    /// </summary>
    private int orderFire;
    private float DIS_MAX_HIGHT = 7f;
    private float DIS_X = 1f;
    private float DIS_EACH_ROCKET = 1f;
    private int NUMBER_ROCKET = 3;
    /// <summary>
    /// Launch angle and speed for the climb; engleDown and detalEngle set the later fall angle.
    /// </summary>
    private int engleUp = 90;
    private int speedUp = 12;
    private int engleDown = 300;
    private int detalEngle = 7;

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.MINITHOR_S1_SOUND);
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.MINITHOR_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        RocketMiniThorController weapon = (RocketMiniThorController)ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);

        if (characterController.direction == DirectionCharacter.LEFT)
        {
            // Facing left, the fall angle steps down 7 per rocket: 300, 293, 286, 279.
            weapon.engleDown = engleDown - orderFire * detalEngle;
        }
        else
        {
            // Facing right, the angle mirrors around 270 and steps up: 240, 247, 254, 261 for
            // orders 0 to 3.
            weapon.engleDown = 270 - (engleDown - 270) + (orderFire * detalEngle);
        }

        weapon.mTrans.position = characterController.aniController.GetPosBoneAttack();
        weapon.StartFireWithEngleAndSpeed(characterController.aniController.GetPosBoneAttack(), characterController.direction, engleUp, speedUp, characterController, characterController.infoParameter.damageSpecial);
        orderFire++;
    }

    protected override void HandleEventAni(Spine.TrackEntry entry, Spine.Event e)
    {
        if (e.Data.Name == nameAttack)
        {
            switch (typeAttack)
            {
                case (int)TypeAttack.ATTACK_SHORT:
                    {
                        AttackShortEnforce();
                        break;
                    }
                case (int)TypeAttack.ATTACK_LONG:
                    {
                        AttackLongEnforce();
                        break;
                    }
                case (int)TypeAttack.ATTACK_SPECIAL:
                    {
                        orderFire = 0;
                        AttackSpecialEnforce();
                        break;
                    }
                default:
                    {
                        FunctionHelper.ShowDebugColorRed("Oke vao event", typeAttack);
                        break;
                    }
            }
        }
        else
        {
            // Repeat events 2, 3 and 4 each fire one more rocket, so up to four rockets come from
            // one special.
            if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK2)
            {
                AttackSpecialEnforce();
            }
            else if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK3)
            {
                AttackSpecialEnforce();
            }
            else if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK4)
            {
                AttackSpecialEnforce();
            }
        }
    }
}

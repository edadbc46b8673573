/*
 * Spider attack state: plays spider sounds, spawns a pooled toxic weapon at the attack bone for
 * the special, and maps Spine animation events to hits. The main attack event dispatches on
 * typeAttack, while repeat events add extra short hits within one animation.
 */
using Spine;
using UnityEngine;

public class AttackSpiderState : AttackCharacterState
{
    /// <summary>
    /// Only forwards to the base; there is no spider-specific setup.
    /// </summary>
    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.SPIDER_S1_SOUND);
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.SPIDER_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        // The pooled weapon is placed at the bone before activation and faces the spider's
        // direction.
        WeaponToxicSpider weaponToxicSpider = (WeaponToxicSpider)ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        weaponToxicSpider.mTrans.position = characterController.aniController.GetPosBoneAttack();
        weaponToxicSpider.StartActiveWeapon(characterController, characterController.direction);
        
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
                        // The spider has no long attack effect, so this event is consumed
                        // silently.
                        break;
                    }
                case (int)TypeAttack.ATTACK_SPECIAL:
                    {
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
            // Repeat events 2 and 3 each deal another short hit, giving up to three short hits per
            // animation.
            if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK2)
            {
                AttackShortEnforce();
            }else if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK3)
            {
                AttackShortEnforce();
            }
        }
    }
}

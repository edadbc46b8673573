/*
 * Launches the Bomber's projectile from the attack bone at a fixed angle of 10 and speed of 5. The
 * short attack uses short damage. The special fires the same throw with special damage on the main
 * event and again for each repeat event that arrives.
 */
using UnityEngine;

public class AttackBomberState : AttackCharacterState
{
	private Vector3 tempVector3 = new Vector3(0, 0, 0);
	private float engle = 10;
	private float speed = 5;

    protected override void AttackShortEnforce()
    {
        tempVector3 = characterController.aniController.GetPosBoneAttack();
        BaseWeaponController weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        // The weapon is placed at the bone before StartFireWithEngleAndSpeed, which also receives
        // the same position.
        weaponController.mTrans.position = tempVector3;
        weaponController.StartFireWithEngleAndSpeed(tempVector3, characterController.direction, engle, speed, characterController, characterController.infoParameter.damageShort);
    }

    protected override void AttackSpecialEnforce()
    {
        FireSpecial();
    }

    private void FireSpecial()
    {
        tempVector3 = characterController.aniController.GetPosBoneAttack();
        BaseWeaponController weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        weaponController.mTrans.position = tempVector3;
        weaponController.StartFireWithEngleAndSpeed(tempVector3, characterController.direction, engle, speed, characterController, characterController.infoParameter.damageSpecial);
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
                // Any other typeAttack value only logs.
                default:
                    FunctionHelper.ShowDebugColorRed("Oke vao event", typeAttack);
                    break;
            }
        }
        else if (e.Data.Name == StringHelper.EVENT_REPEAT_ATTACK2
            || e.Data.Name == StringHelper.EVENT_REPEAT_ATTACK3)
        {
            // Both repeat events reuse FireSpecial, so every extra throw deals damageSpecial.
            FireSpecial();
        }
    }
}

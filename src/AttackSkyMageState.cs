/*
 * Runs the sky mage's attacks when the attack animation sends its events. The short strike damages
 * enemy characters and towers inside a box at the first attack point. The special switches on the
 * mage's weapon collider, and a later finish event switches it off. HandleEventAni picks the work:
 * the attack event runs the enforce method for the current attack type, a repeat event runs the
 * short strike again, and the finish event ends the weapon fire. Damage for both attacks comes
 * from inherited helpers given starCritical.
 */
using UnityEngine;
using Spine;

public class AttackSkyMageState : AttackCharacterState {
    private const int rateActivePasiveSS = 10;

    private WeaponSkyMageController weaponSkyMageController;

    #region Variable
    private int starCritical = 2;
    private int starActivePasiSS = 4;
    #endregion

    #region Start Variable
    public override void Init (BaseCharacterController controller) {
		base.Init (controller);
    }
	#endregion

    public override void AttackShort()
    {
        base.AttackShort();
		AudioAssistant.Shot(StringHelper.SKY_MAGE_S1_SOUND);
    }

    protected override void AttackShortEnforce()
    {
        // OverlapBoxAll with angle 0 gathers every collider on the attack layer inside the box.
        // The query runs again on each event, so targets that move between repeats are picked up.
        arrayColliderEnemy = Physics2D.OverlapBoxAll(characterController.publicInfo.pointAttack1.position, characterController.publicInfo.rangeBoxAttack1, 0, characterController.publicInfo.layerAttack);
        BaseCharacterController characterHit;
        TowerController towerController;

        // Damage is computed once per strike and shared by every collider hit in it.
        float damage = GetDamageS1(starCritical);
        for (int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            characterHit = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if (characterHit != null)
            {
                // Only characters of another player are hurt. Towers below are hurt with no owner
                // check.
                if (characterController.idPlayer != characterHit.idPlayer)
                {
                    characterHit.AddHP(-damage);
                }
            }

            // A collider carrying both components takes the damage once for each.
            towerController = arrayColliderEnemy[i].GetComponent<TowerController>();
            if (towerController != null)
            {
                towerController.AddHp(-damage);
            }

        }
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
		AudioAssistant.Shot(StringHelper.SKY_MAGE_S2_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        // The weapon is fetched from the owning controller on the first special and then cached.
        // The cast throws if the controller is not a SkyMageController.
        if (weaponSkyMageController == null)
        {
            SkyMageController skyMageController = (SkyMageController)characterController;
            weaponSkyMageController = skyMageController.weaponController;
        }

        weaponSkyMageController.Fire(GetDamageS3(starCritical));
    }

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
				FunctionHelper.ShowDebugColorRed ("Oke vao event", typeAttack);
                    break;
            }
        }
        else if(e.data.name == StringHelper.EVENT_REPEAT_ATTACK2)
        {
            // The repeat event runs the short strike again with a fresh overlap query, so one
            // animation can hit several times.
            AttackShortEnforce();
        }
        else if (e.data.name == StringHelper.EVENT_FINISH_ATTACK3)
        {
            // Relies on AttackSpecialEnforce having run earlier to cache the weapon.
            weaponSkyMageController.EndFire();
        }

    }
}

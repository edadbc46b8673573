/*
 * Drives the dwarf hunter's attacks. The short and long attacks play a sound, the long attack's
 * event launches a pooled projectile, and the special event damages everything in a box stretched
 * to the special range. A finish event of the third attack shows a stored effect object and
 * schedules its hiding through a coroutine, restarting the timer on each new event. StartState
 * casts the controller to DwaftHumterController and hides that effect, so this state needs that
 * controller type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;

public class AttackDwaftHumterState : AttackCharacterState
{
    /// <summary>
    /// Scratch centre and size of the special hit box, rebuilt on every special hit.
    /// </summary>
    private Vector3 posAttackSpecial = new Vector3(0, 0, 0);
    private Vector2 rangerBoxSpecial = new Vector3(0, 0);
    private GameObject objFxs3;
    private float timeDisableFx = 2;
    /// <summary>
    /// Projectile speed and angle passed to the weapon for the long attack.
    /// </summary>
    private float speedS2 = 20;
    private float engleS2;
    /// <summary>
    /// Handle of the running hide coroutine, kept so a new trigger can stop it.
    /// </summary>
    private IEnumerator ieDisAbleFxS3;


    private DwaftHumterController hunterController;

    public override void StartState()
    {
        base.StartState();
        // The cast is done once and cached; it throws if the controller is not a
        // DwaftHumterController.
        if (this.hunterController == null)
        {
            this.hunterController = (DwaftHumterController)this.characterController;
        }
        // Hides the effect on every state start so one left over from an earlier special is not
        // shown.
        this.hunterController.objFxS3.SetActive(false);
    }

    #region Ngoại công
    public override void AttackShort()
    {
        base.AttackShort();
         AudioAssistant.Shot(StringHelper.HUNTER_S1_SOUND);
    }
    #endregion

    #region Ngoại công
    public override void AttackLong()
    {
        base.AttackLong();
        AudioAssistant.Shot(StringHelper.HUNTER_S1_SOUND);
    }

    protected override void AttackLongEnforce()
    {
       // The weapon comes from the pool by character id and flies from the attack bone in the
       // facing direction with damageLong.
       BaseWeaponController weapon = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        weapon.StartFireWithEngleAndSpeed(characterController.aniController.GetPosBoneAttack(),
                                            characterController.direction,
                                            engleS2,speedS2,
                                            this.characterController,
                                            characterController.infoParameter.damageLong);
    }
    #endregion

    #region  nội Công
    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.HUNTER_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        // The box starts at the hit point and is shifted by half the special range, so one edge
        // sits on that point. Example: pointByHit x = 5 and rangerAttackSpecial = 4 give centre x
        // = 7 and a box from 5 to 9 when facing LEFT, and centre 3 and a box from 1 to 5
        // otherwise.
        this.posAttackSpecial = this.characterController.publicInfo.pointByHit.position;
        this.rangerBoxSpecial = this.characterController.publicInfo.rangeBoxAttack1;
        if (this.characterController.direction == DirectionCharacter.LEFT)
        {
            this.posAttackSpecial.x += this.characterController.infoParameter.rangerAttackSpecial / 2;
        }
        else
        {
            this.posAttackSpecial.x -= this.characterController.infoParameter.rangerAttackSpecial / 2;
        }
        // Only the width is replaced; the height stays that of rangeBoxAttack1.
        this.rangerBoxSpecial.x = this.characterController.infoParameter.rangerAttackSpecial;
        arrayColliderEnemy = Physics2D.OverlapBoxAll(this.posAttackSpecial, rangerBoxSpecial, 0, this.characterController.publicInfo.layerAttack);
        foreach (Collider2D coll in arrayColliderEnemy)
        {
            BaseCharacterController hurtBox = coll.GetComponent<BaseCharacterController>();
            // Allies sharing idPlayer are skipped; each enemy found loses damageSpecial HP.
            if (hurtBox != null && characterController.idPlayer != hurtBox.idPlayer)
            {
                FunctionHelper.ShowDebugColor("Enemy Danh dc oke");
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
        else if(e.data.name == StringHelper.EVENT_FINISH_ATTACK3)
        {
            // The effect object is fetched from the controller on the first finish event and
            // reused afterwards.
            if (this.objFxs3 == null)
            {
                this.objFxs3 = this.hunterController.objFxS3;
            }
            this.objFxs3.SetActive(true);
            // Stopping the previous wait first keeps two timers from hiding the effect at
            // different moments.
            if (this.ieDisAbleFxS3 != null)
            {
                StopCoroutine(this.ieDisAbleFxS3);
            }
            this.ieDisAbleFxS3 = this.DisAbleFxS3();
            StartCoroutine(this.ieDisAbleFxS3);
        }
    }

    /// <summary>
    /// Waits timeDisableFx (2 seconds) and then hides the S3 effect. A second trigger within that
    /// time stops the earlier wait, so the effect stays for 2 seconds after the last trigger.
    /// </summary>
    IEnumerator DisAbleFxS3()
    {
        yield return Yielders.Get(this.timeDisableFx);
        this.objFxs3.SetActive(false);
    }
}

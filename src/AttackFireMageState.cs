/*
 * Fires the fire mage's projectiles from pooled weapons. The short attack launches one projectile
 * marked as not special. The special launches one projectile, or two at successive engleFire
 * angles when a random passive succeeds. Animation events drive both: the attack event dispatches
 * on typeAttack, and the two repeat events fire extra special volleys, each with a fresh roll. The
 * isSkillSpecial flag set on each weapon is read by weapons such as BallFireMage to allow
 * knockback.
 */
using UnityEngine;
using Spine;

public class AttackFireMageState : AttackCharacterState
{
    private const int NUMBER_FIRE_PASSIVE = 2;
    private const int NUMBER_FIRE_NORMAL = 1;
    /// <summary>
    /// Value passed to GetDamageS3 for special projectiles.
    /// </summary>
    private int starCritical = 2;
    /// <summary>
    /// Minimum star for the two-projectile passive.
    /// </summary>
    private int starActivePasiSS = 4;
    /// <summary>
    /// Chance threshold for the passive, compared with a roll from 0 to 100.
    /// </summary>
    private const int rateActivePasiveSS = 10;
    private Vector3 posFire = new Vector3(0,0,0);
    private int numberFire = NUMBER_FIRE_NORMAL;
    /// <summary>
    /// Launch angles by projectile index; they need at least NUMBER_FIRE_PASSIVE entries because
    /// the special indexes up to numberFire - 1.
    /// </summary>
    private int[] engleFire = new int[] { 330,310 };
    private float speed = 7;

    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
    }

    #region Ngoại công
    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.FIRE_MAGE_S1_SOUND);
    }

    protected override void AttackShortEnforce()
    {
        posFire = this.characterController.aniController.GetPosBoneAttack();
        BaseWeaponController weapon = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        // Marking the shot as non-special keeps special-only effects such as knockback off it.
        weapon.isSkillSpecial = false;
        weapon.StartFireWithEngleAndSpeed(posFire,
                                          characterController.direction,
                                          engleFire[0], speed,
                                          this.characterController,
                                          characterController.infoParameter.damageShort);
    }
    #endregion

    #region Nội công
    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.FIRE_MAGE_S3_SOUND);
    }
    protected override void AttackSpecialEnforce()
    {
        posFire = this.characterController.aniController.GetPosBoneAttack();
        // The count is re-rolled on every special event, so repeated events can differ.
        SetNumberFire();
        for(int i = 0; i < numberFire; i++)
        {
            BaseWeaponController weapon = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
            weapon.isSkillSpecial = true;
            // Each projectile takes the angle at its index: 330 for the first and 310 for the
            // second.
            weapon.StartFireWithEngleAndSpeed(posFire,
                                              characterController.direction,
                                              engleFire[i], speed,
                                              this.characterController,
                                              GetDamageS3(starCritical));
        }
    }
    /// <summary>
    /// Sets numberFire to 2 only when star is at least 4 and Random.Range(0, 101) yields 0 to 9,
    /// which is 10 of 101 equally likely values. Otherwise it resets numberFire to 1 so an earlier
    /// success does not carry over.
    /// </summary>
    private void SetNumberFire()
    {
        if(characterController.infoParameter.star >= starActivePasiSS)
        {
            if(Random.Range(0, 101) <  rateActivePasiveSS)
            {
                numberFire = NUMBER_FIRE_PASSIVE;
                return;
            }
        }
        numberFire = NUMBER_FIRE_NORMAL;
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
        else if(e.data.name == StringHelper.EVENT_REPEAT_ATTACK2)
        {
            AttackSpecialEnforce();
        }
        else if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK3)
        {
            AttackSpecialEnforce();
        }
    }
}

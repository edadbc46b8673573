/*
 * Carries out the spear girl's three attacks. StartState stops the body and calls SetupAttack.
 * SetupAttack reads the type chosen by the decide step, or forces the special when one was
 * requested, marks the character as attacking and starts the matching attack through the base
 * class. When the animation's attack event arrives, HandleEventAni runs the enforce method. Short
 * checks a hit box, long throws one pooled spear, and the special throws three spears after random
 * delays.
 */
using UnityEngine;
using System.Collections;
using Spine;

public class AttackSpearGirlState : AttackCharacterState {
    #region Variable
    private const int NUMBER_SPEAR = 3;
    /// <summary>
    /// Base launch angle of the special in degrees. It is converted to radians when passed to
    /// LaunchSpeed.
    /// </summary>
    private const float ENGLE_FISRT = 15;
    /// <summary>
    /// Both bounds are ints, so Random.Range draws a per-spear angle step from 10 to 19; the upper
    /// bound is excluded.
    /// </summary>
    private const int ADD_ENGLE_MAX = 20;
    private const int ADD_MIN_ENGLE = 10;
    private const float ADD_SPEED = 1;
    private Vector3 posFire = new Vector3(0, 0, 0);
    /// <summary>
    /// Overwritten by LaunchSpeed each time the special is enforced.
    /// </summary>
    private float speedFirst = 8;
    private float gravity = 18.6f;
    /// <summary>
    /// Fixed angle and speed of the single long-range spear.
    /// </summary>
    private float speedS2 = 10;
    private float engleS2 = 10;
    /// <summary>
    /// Start delays in seconds. Each special spear picks one at random, so two spears can share a
    /// delay.
    /// </summary>
    private float[] timeDelayWeapon = new float[3] { 0.1f, 0, 0.15f };
    private Vector3 tempVector3 = new Vector3(0, 0, 0);
    private float distYTarget = 1.5f;

    #endregion

    #region Start Variable
    public AttackSpearGirlState()
    {

    }

    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
    }

    public override void StartState()
    {
        EndState();

        // Velocity is zeroed so the character stands still while attacking.
        characterController.rig2d.velocity = Vector3.zero;

        SetupAttack();
    }
    #endregion

    #region Attack 
    public override void SetupAttack()
    {
        typeAttack = (int)characterController.infoParameter.typeAttack;

        // A requested special overrides the decided type and skips SetDirection, so the character
        // keeps its current facing.
        if (characterController.stateParameter.isRequestActiveSkillSpecial)
        {
			FunctionHelper.ShowDebugColorRed ("Thuc thi skill");
            typeAttack = (int)TypeAttack.ATTACK_SPECIAL;
        }
        else
        {
            SetDirection();
        }

        // A type matching no case starts nothing and leaves isDoingAttack unchanged.
        switch (typeAttack)
        {
            case (int)TypeAttack.ATTACK_SHORT:
                characterController.stateParameter.isDoingAttack = true;
                AttackShort();
                break;
            case (int)TypeAttack.ATTACK_LONG:
                characterController.stateParameter.isDoingAttack = true;
                AttackLong();
                break;
            case (int)TypeAttack.ATTACK_SPECIAL:
                characterController.stateParameter.isDoingAttack = true;
                AttackSpecial();
                // The request and ready flags are cleared and the cooldown starts. The decide
                // step's special check then returns false until isAbleSkillSpecial is set again.
                characterController.stateParameter.isRequestActiveSkillSpecial = false;
                characterController.stateParameter.isAbleSkillSpecial = false;
                characterController.StartCountDownSkillSpecial();
                break;
        }
    }

    #region Short
    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.SPEAR_S1_SOUND);
    }

    protected override void AttackShortEnforce()
    {

        arrayColliderEnemy = Physics2D.OverlapBoxAll(characterController.publicInfo.pointAttack1.position, characterController.publicInfo.rangeBoxAttack1, 0, characterController.publicInfo.layerAttack);

        BaseCharacterController characterHit;
        TowerController towerController;

        for (int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            characterHit = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if (characterHit != null)
            {
                // Same-player characters are skipped. Towers below have no owner check and take
                // the flat damageShort.
                if (characterController.idPlayer != characterHit.idPlayer)
                {
                    FunctionHelper.ShowDebugColor("Enemy Danh dc oke");
                    characterHit.AddHP(-characterController.infoParameter.damageShort);
                }
            }

            towerController = arrayColliderEnemy[i].GetComponent<TowerController>();

            if (towerController != null)
            {
                towerController.AddHp(-characterController.infoParameter.damageShort);
            }
        }
    }
    #endregion

    #region Long
    public override void AttackLong()
    {
        base.AttackLong();
        AudioAssistant.Shot(StringHelper.SPEAR_S2_SOUND);
    }

    protected override void AttackLongEnforce()
    {
        BaseWeaponController weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        // Set before StartFireWithEngleAndSpeed because WeaponSpearController picks its sprite
        // from this flag there.
        weaponController.isSkillSpecial = false;
        posFire = characterController.aniController.GetPosBoneAttack();
        weaponController.mTrans.rotation = characterController.aniController.GetRotation();
        weaponController.StartFireWithEngleAndSpeed(posFire, characterController.direction, engleS2, speedS2, characterController, characterController.infoParameter.damageLong);
    }
    #endregion

    #region Specail
    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.SPEAR_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        base.AttackSpecialEnforce();
        float engle = ENGLE_FISRT;
        float speed = speedFirst;
        // The base speed is recomputed from the special range, distYTarget, gravity and the
        // 15-degree base angle. Later spears add angle and speed on top of it.
        speedFirst = LaunchSpeed(characterController.infoParameter.rangerAttackSpecial, distYTarget, gravity, ENGLE_FISRT * Mathf.Deg2Rad);
        for (int i = 0; i < NUMBER_SPEAR; i++)
        {
            // Example: with a draw of 12 each time, spear 0 flies at 15° with the base speed,
            // spear 1 at 27° with speed +1, and spear 2 at 39° with speed +2.
            engle = UnityEngine.Random.Range(ADD_MIN_ENGLE, ADD_ENGLE_MAX);
            engle = ENGLE_FISRT + i * engle;
            speed = speedFirst + i * ADD_SPEED;
            posFire = characterController.aniController.GetPosBoneAttack();

            int rand = UnityEngine.Random.Range(0, 3);
            // The fire position is captured now and passed in, so each delayed spear starts where
            // the bone was at the event.
            StartCoroutine(IESpawnWeapon(timeDelayWeapon[rand], posFire, characterController.direction, engle, speed));
        }

    }

    IEnumerator IESpawnWeapon(float timeDelay, Vector3 pos, int dir, float inputEngle, float inputSpeed)
    {
        yield return Yielders.Get(timeDelay);
        BaseWeaponController weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        weaponController.isSkillSpecial = true;
        posFire = characterController.aniController.GetPosBoneAttack();

        weaponController.mTrans.rotation = characterController.aniController.GetRotation();
        // Launches from the captured pos and dir. damageSpecial is read only when the spear
        // spawns, after the delay.
        weaponController.StartFireWithEngleAndSpeed(pos, dir, inputEngle, inputSpeed, characterController, characterController.infoParameter.damageSpecial);
    }
    #endregion

    #region Event Ani
    protected override void HandleEventAni(TrackEntry entry, Spine.Event e)
    {
        // Only the nameAttack event triggers an attack; this state has no repeat or finish events.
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
    }
    #endregion
    #endregion
}

/*
 * Drives the baby dragon's attacks. Animation events switch on raycast damage for the short skill
 * or for the special skill, and the special also dashes the body forward and then flies it back to
 * where the dash began. While a skill flag is set, UpdateTime casts three rays every tick. A
 * per-character list, or a per-skill tower flag cleared by a 0.5 s coroutine, keeps a target from
 * being damaged more than once in that window. UpdateState moves the dash and the return flight,
 * and EndState clears every flag and list and stops all coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;
using static ConfigHelper;

public class AttackDragonState : AttackCharacterState
{
    DragonBabyController dragonController;
    bool isRaySkill1;
    bool isRaySkill3;

    /// <summary>
    /// Ray angles are in degrees, with 270 pointing straight down and 285 and 295 leaning toward
    /// +x; englesNow holds the set actually cast, mirrored when the dragon is not facing LEFT.
    /// </summary>
    float[] engles = new float[3] { 285f, 270f, 295f };
    float[] englesNow = new float[3] { 285f, 270f, 295f };
    /// <summary>
    /// These buffers are reused so that each raycast tick allocates no new vectors.
    /// </summary>
    Vector3 posStartRay = new Vector3(0f, 0f, 0f);
    Vector3 dirRay = new Vector3(0f, 0f, 0f);

    bool isDamagedS1Tower;
    bool isDamagedS3Tower;
    /// <summary>
    /// Seconds before the same character, or any tower for a given skill, can be damaged again.
    /// </summary>
    float timeAttackAgain = 0.5f;


    /// <summary>
    /// Characters already hit by the short skill or by the special within the last timeAttackAgain
    /// seconds.
    /// </summary>
    List<BaseCharacterController> listCharacterHitedS1 = new List<BaseCharacterController>();
    List<BaseCharacterController> listCharacterHitedS3 = new List<BaseCharacterController>();
    /// <summary>
    /// Length of the return animation, read on the first return and reused after that.
    /// </summary>
    float timeReturnPos = TIME_NOT_SET;

    protected Vector2 velocity = new Vector2(0f, 0f);
    bool isStartMoveS3;
    Vector3 posStartS3 = new Vector3(0f, 0f, 0f);
    string nameAniReturnPos = "finish_attack3";

    bool isReturnPos;

    public override void UpdateTime()
    {
        // The short skill takes precedence, so while its flag is set the special's rays are not
        // cast.
        if (isRaySkill1)
        {
            RayCastSkill((int)TypeAttack.ATTACK_SHORT);
        }
        else if (isRaySkill3)
        {
            RayCastSkill((int)TypeAttack.ATTACK_SPECIAL);
        }
    }

    public override void UpdateState()
    {
        base.UpdateState();

        if (isStartMoveS3)
        {
            MoveActiveSkill3();
        }

        if (isReturnPos)
        {
            MoveReturnPos();
        }
    }

    protected override void AttackShortEnforce()
    {
        // Set from the attack animation event; in this class only EndState resets it, so the short
        // skill's rays keep casting until the state ends.
        isRaySkill1 = true;
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.BABY_DRAGON_S1_SOUND);
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();

        AudioAssistant.Shot(StringHelper.BABY_DRAGON_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        // Cast once and kept, because ReturnPosS3 also reads objFxs3 through this field.
        if (dragonController == null)
        {
            dragonController = (DragonBabyController)characterController;
        }

        isRaySkill3 = true;
        isStartMoveS3 = true;
        // Remembered so that the return flight knows how far to travel back.
        posStartS3 = characterController.mtrans.position;
        dragonController.objFxs3.SetActive(true);
    }

    protected void MoveActiveSkill3()
    {
        // Facing LEFT dashes toward +x and any other facing dashes toward -x; the velocity is set
        // on every state update while the dash lasts.
        if (characterController.direction == DirectionCharacter.LEFT)
        {
            velocity.x = characterController.infoParameter.speed;
        }
        else
        {
            velocity.x = -characterController.infoParameter.speed;
        }

        characterController.rig2d.velocity = velocity;
    }

    protected override IEnumerator CountDownEndAniAttack(WaitForSeconds timeCountDown)
    {
        yield return timeCountDown;

        // Ordinary attacks go idle and restart the change-state countdown, while the special
        // instead halts the dash and starts the flight back.
        if (typeAttack != (int)TypeAttack.ATTACK_SPECIAL)
        {
            characterController.aniController.SetAniIdle();

            if (ieChangeState != null)
                StopCoroutine(ieChangeState);

            ieChangeState = CountDownChangeState();
            StartCoroutine(ieChangeState);
        }
        else
        {
            isStartMoveS3 = false;
            characterController.rig2d.velocity = Vector2.zero;
            ReturnPosS3();
        }
    }

    void ReturnPosS3()
    {
        dragonController.objFxs3.SetActive(false);
        characterController.aniController.PlayAnim(nameAniReturnPos, false);
        // PlayAnim runs first, so the length read here is that of the return animation.
        if (timeReturnPos == TIME_NOT_SET)
        {
            timeReturnPos = characterController.aniController.GetTimeAniCurrent();
        }

        // Speed that covers the dash distance in the animation's length: a 3-unit dash with a 0.6
        // s animation gives 5 units/s. The sign is then forced opposite to the dash direction.
        float disPassed = characterController.mtrans.position.x - posStartS3.x;
        velocity.x = disPassed / timeReturnPos;

        if (characterController.direction == DirectionCharacter.LEFT)
        {
            velocity.x = Mathf.Abs(velocity.x) * -1f;
        }
        else
        {
            velocity.x = Mathf.Abs(velocity.x);
        }

        isReturnPos = true;
    }

    void MoveReturnPos()
    {
        characterController.rig2d.velocity = velocity;

        // The flight stops within 0.1 units of the start, or once it has reached or passed it: the
        // check runs once per state update, so a fast or stunned flight can pass the start unchecked.
        if (Mathf.Abs(characterController.mtrans.position.x - posStartS3.x) < 0.1f
            || (characterController.mtrans.position.x - posStartS3.x) * velocity.x >= 0f)
        {
            // Arrival ends the special the same way a normal attack ends: stop, go idle and
            // restart the change-state countdown.
            isReturnPos = false;
            characterController.rig2d.velocity = Vector2.zero;
            characterController.aniController.SetAniIdle();
            if (ieChangeState != null)
                StopCoroutine(ieChangeState);

            ieChangeState = CountDownChangeState();
            StartCoroutine(ieChangeState);
        }
    }

    void RayCastSkill(int typeAttack)
    {
        // Rays start at the attack bone's current position, so they follow the animation.
        posStartRay = characterController.aniController.GetPosBoneAttack();

        GetEnglesNow();

        for (int i = 0; i < engles.Length; i++)
        {
            dirRay.x = Mathf.Cos(Mathf.Deg2Rad * englesNow[i]);
            dirRay.y = Mathf.Sin(Mathf.Deg2Rad * englesNow[i]);
            dirRay.z = 0f;

            // Every collider within 10 units along each ray is collected, so one ray can damage
            // several targets; a character crossed by two rays is still damaged once because of
            // the hit lists.
            RaycastHit2D[] hits = Physics2D.RaycastAll(posStartRay, dirRay, 10f);

            for (int j = 0; j < hits.Length; j++)
            {
                BaseCharacterController opponentChacter = hits[j].collider.GetComponent<BaseCharacterController>();
                // Characters of the same player fall through to the tower check, and a tower whose
                // id equals the owner's id is skipped.
                if (opponentChacter != null && opponentChacter.idPlayer != characterController.idPlayer)
                {
                    TakeDamageChacter(typeAttack, opponentChacter);
                }
                else
                {
                    TowerController tower = hits[j].collider.GetComponent<TowerController>();
                    if (tower != null && characterController.idPlayer != tower.idTower)
                    {
                        FunctionHelper.ShowDebugColorRed("Damage tower ");
                        TakeDamageTower(typeAttack, tower);
                    }
                }
            }


            Debug.DrawRay(posStartRay, dirRay, Color.red);
        }
    }

    void GetEnglesNow()
    {
        if (characterController.direction == DirectionCharacter.LEFT)
        {
            for (int i = 0; i < engles.Length; i++)
            {
                englesNow[i] = engles[i];
            }
        }
        else
        {
            //do engles 270f nam dong truc y
            for (int i = 0; i < engles.Length; i++)
            {
                // Mirrors the angles about the downward axis: 285 becomes 255, 295 becomes 245 and
                // 270 stays the same.
                englesNow[i] = 270f - (engles[i] - 270f);
            }
        }
    }

    void TakeDamageChacter(int typeAttack, BaseCharacterController character)
    {
        if (typeAttack == (int)TypeAttack.ATTACK_SHORT)
        {
            // A repeat within the window is ignored; otherwise the hit is recorded, and a
            // coroutine removes it after timeAttackAgain.
            if (!listCharacterHitedS1.Contains(character))
            {
                character.AddHP(- characterController.infoParameter.damageShort);
                listCharacterHitedS1.Add(character);
                StartCoroutine(CountTakeDameAgain(character, (int)TypeAttack.ATTACK_SHORT));
            }
        }
        else
        {
            if (!listCharacterHitedS3.Contains(character))
            {
                character.AddHP(-characterController.infoParameter.damageSpecial);
                listCharacterHitedS3.Add(character);
                StartCoroutine(CountTakeDameAgain(character, (int)TypeAttack.ATTACK_SPECIAL));
            }
        }
    }

    IEnumerator CountTakeDameAgain(BaseCharacterController character, int typeAttack)
    {
        yield return Yielders.Get(timeAttackAgain);

        if (typeAttack == (int)TypeAttack.ATTACK_SHORT)
        {
            if (listCharacterHitedS1.Contains(character))
            {
                // Removing the entry lets the next ray tick damage this character again.
                listCharacterHitedS1.Remove(character);
            }
        }
        else
        {
            if (listCharacterHitedS3.Contains(character))
            {
                listCharacterHitedS3.Remove(character);
            }
        }
    }

    void TakeDamageTower(int typeAttack, TowerController towerController)
    {
        FunctionHelper.ShowDebugColorRed("Damage tower 2");
        //Damage Tower
        if (typeAttack == (int)TypeAttack.ATTACK_SHORT)
        {
            // There is one flag per skill rather than per tower, so within the window only the
            // first tower struck by that skill takes damage.
            if (!isDamagedS1Tower)
            {
                FunctionHelper.ShowDebugColorRed("Damage tower 3");
                towerController.AddHp(-characterController.infoParameter.damageShort);
                isDamagedS1Tower = true;
                StartCoroutine(CountTakeDameTowerAgain(towerController, (int)TypeAttack.ATTACK_SHORT));
            }
        }
        else
        {
            if (!isDamagedS3Tower)
            {
                FunctionHelper.ShowDebugColorRed("Damage tower 4");

                towerController.AddHp(-characterController.infoParameter.damageSpecial);
                isDamagedS3Tower = true;
                StartCoroutine(CountTakeDameTowerAgain(towerController, (int)TypeAttack.ATTACK_SPECIAL));
            }
        }
    }

    IEnumerator CountTakeDameTowerAgain(TowerController tower, int typeAttack)
    {
        yield return Yielders.Get(timeAttackAgain);

        if (typeAttack == (int)TypeAttack.ATTACK_SHORT)
        {
            isDamagedS1Tower = false;
        }
        else
        {
            isDamagedS3Tower = false;
        }
    }

    protected override void HandleEventAni(TrackEntry entry, Spine.Event e)
    {
        // Only the event whose name matches nameAttack triggers the enforce step for the current
        // attack type; "finishAttack" stops the special's rays, while the dash keeps going until
        // CountDownEndAniAttack ends it.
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
        else if(e.data.name.Equals("finishAttack"))
        {
            isRaySkill3 = false;
        }
    }

    public override void EndState()
    {
        base.EndState();
        isRaySkill1 = false;
        isRaySkill3 = false;
        isStartMoveS3 = false;
        isReturnPos = false;
        isDamagedS1Tower = false;
        isDamagedS3Tower = false;
        listCharacterHitedS1.Clear();
        listCharacterHitedS3.Clear();

        // Stopping all coroutines also cancels any pending hit-window resets, which is why the
        // lists and tower flags are cleared directly above.
        StopAllCoroutines();
    }
}

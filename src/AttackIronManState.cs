/*
 * Drives Iron Man's attacks. Short and long attacks add a sound before the base behaviour, and
 * each long attack launches a homing rocket from the attack bone. The special attack is a dash:
 * after the special animation, a lead-in plays and isMoveToTarget is set, and UpdateState then
 * steps the character toward posTarget each frame. On arrival it hits everything in a box, waits
 * out the strike animation, flies back to posNormal and ends the attack. The two move flags are
 * the only link between these coroutines and the per-frame movement, and Spine events trigger
 * extra rockets and extra special hits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class AttackIronManState : AttackCharacterState
{
    AniController aniController;
    bool isMoveToTarget;
    bool isMoveToNormal;
    IronManController ironManController;
    /// <summary>
    /// Gap in world units kept between the dash end point and the target or tower.
    /// </summary>
    float rangerColliderS3 = 1.5f;

    /// <summary>
    /// Names of the animations used at each step of the special dash.
    /// </summary>
    string aniPreMoveTargetS3 = "attack4";
    string aniAttackS3 = "attack5";
    string aniPreMoveNormal = "attack6";
    string aniEndMoveNormal = "attack7";

    /// <summary>
    /// Spine event names; each one applies another special hit while its animation plays.
    /// </summary>
    string eventAttackS31 = "s3_repeat1";
    string eventAttackS32 = "s3_repeat2";
    string eventAttackS33 = "s3_repeat3";
    string eventAttackS34 = "s3_repeat4";
    string eventAttackS35 = "s3_repeat5";

    Vector3 tempVector3 = new Vector3(0, 0, 0);
    Vector3 posTarget = new Vector3(0, 0, 0);
    Vector3 posNormal = new Vector3(0, 0, 0);
    /// <summary>
    /// Step per frame passed to Vector3.MoveTowards, so dash speed depends on frame rate: at 60
    /// frames per second it is about 13 units per second.
    /// </summary>
    float speedS3 = 0.22f;
    /// <summary>
    /// Speed given to each rocket launched by the long attack.
    /// </summary>
    float speedS2 = 7;

    float distAttack = 1.5f;
    public AttackIronManState()
    {

    }
    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
        aniController = characterController.aniController;
    }
    public override void UpdateState()
    {
        base.UpdateState();
        MoveToTarget();
        MoveToNormal();
    }
    public override void AttackShort()
    {
        AudioAssistant.Shot(StringHelper.IRON_MAN_S1_SOUND);
        base.AttackShort();
    }
    public override void AttackLong()
    {
        AudioAssistant.Shot(StringHelper.IRON_MAN_S2_SOUND);
        base.AttackLong();

    }

    protected override void AttackLongEnforce()
    {
        Vector3 posFire = aniController.GetPosBoneAttack();

        // The pool returns an object for this character's id, which is cast to RocketIronMan.
        RocketIronMan rocket = (RocketIronMan)characterController.playerController.sceneManager.poolManager.SpawnWeapon(characterController.idCharacter);
        rocket.FireTarget(
            characterController,
            posFire,
           speedS2);

    }

    public override void AttackSpecial()
    {
        AudioAssistant.Shot(StringHelper.IRON_MAN_S3_SOUND);
        characterController.aniController.SetAniAttackSpecial();
        // The dash target is fixed once, before any movement starts.
        GetPosTarGet();
        // The coroutine yields before it sets isMoveToTarget, so the flag resets just below run
        // first and do not cancel it.
        StartCoroutine(PreMoveToTarget(aniController.GetTimeAniCurrent()));
        isMoveToNormal = false;
        isMoveToTarget = false;
        // Saved so the character can fly back to where the special began.
        posNormal = characterController.mtrans.position;
        characterController.ActiveFxSkillSpecialAvaiable(false);
    }
    protected override void AttackSpecialEnforce()
    {
        if (ironManController == null)
        {
            // Cast once and kept, because the box position and size come from IronManController.
            ironManController = (IronManController)characterController;
        }
        // Box at angle 0 on the attack layer. Each enemy character in it loses damageSpecial, and
        // so does every collider carrying a TowerController.
        arrayColliderEnemy = Physics2D.OverlapBoxAll(ironManController.transPosS3.position,
          ironManController.rangerBoxS3, 0,
          characterController.publicInfo.layerAttack);
        BaseCharacterController controller;
        TowerController towerController;
        for (int j = 0; j < arrayColliderEnemy.Length; j++)
        {
            controller = arrayColliderEnemy[j].GetComponent<BaseCharacterController>();
            if (controller != null &&
                characterController.idPlayer != controller.idPlayer)
            {
                controller.AddHP(-characterController.infoParameter.damageSpecial);
            }

            towerController = arrayColliderEnemy[j].GetComponent<TowerController>();
            if (towerController != null)
            {
                towerController.AddHp(-characterController.infoParameter.damageSpecial);
            }
        }
    }

    IEnumerator PreMoveToTarget(float timeAni)
    {
        yield return Yielders.Get(timeAni);
        aniController.PlayAnim(aniPreMoveTargetS3, false);
        isMoveToTarget = true;
    }
    void MoveToTarget()
    {
        if (!isMoveToTarget)
        {
            return;
        }
        // Moves at most speedS3 per frame toward posTarget, in y as well as x.
        tempVector3 = Vector3.MoveTowards(characterController.mtrans.position, posTarget, speedS3);

        characterController.mtrans.position = tempVector3;
        // Arrival is judged on x alone, within 0.01 units.
        if (Mathf.Abs(characterController.mtrans.position.x - posTarget.x) < 0.01f)
        {
            isMoveToTarget = false;
            aniController.PlayAnim(aniAttackS3, false);
            // The hit is applied once on arrival; s3_repeat events in the strike animation may add
            // more.
            AttackSpecialEnforce();
            float timeAni = aniController.GetTimeAniCurrent();
            // The return starts only after the strike animation's length has passed.
            StartCoroutine(PreMoveToNormal(timeAni));
        }
    }

    IEnumerator PreMoveToNormal(float timeAni)
    {
        yield return Yielders.Get(timeAni);
        aniController.PlayAnim(aniPreMoveNormal, false);
        isMoveToNormal = true;
    }
    void MoveToNormal()
    {
        if (!isMoveToNormal)
        {
            return;
        }
        // The return trip uses the same per-frame step, and reaching posNormal on x ends the
        // special.
        tempVector3 = Vector3.MoveTowards(characterController.mtrans.position, posNormal, speedS3);
        characterController.mtrans.position = tempVector3;
        if (Mathf.Abs(characterController.mtrans.position.x - posNormal.x) < 0.01f)
        {
            isMoveToNormal = false;
            EndStateSpecial();
        }
    }
    void EndStateSpecial()
    {
        if (ieAttack != null)
        {
            StopCoroutine(ieAttack);
        }
        // Uses a zero-second wait, so the base countdown that ends the attack runs at once; any
        // earlier countdown is stopped first so that only one runs.
        ieAttack = CountDownEndAniAttack(Yielders.Get(0));
        StartCoroutine(ieAttack);
    }
    void GetPosTarGet()
    {
        // Both branches below overwrite this value.
        posTarget = characterController.infoParameter.posTarget;
        if (isPlayerRequestS3)
        {
            GetPosTargetRequest();
        }
        else
        {
            GetPosTargetAuto();
        }
    }
    void GetPosTargetRequest()
    {
        // Player-requested dash: a fixed distance toward the enemy tower. Example: directionTower
        // LEFT, x 0, special range 6, tower at x 5; target x 6 is clamped to 3.5, which is 1.5
        // short of the tower.
        posTarget = characterController.mtrans.position; ;
        if (characterController.directionTower == DirectionCharacter.LEFT)
        {
            posTarget.x += characterController.infoParameter.rangerAttackSpecial;
            if (posTarget.x > characterController.towerControllerOther.mtrans.position.x - rangerColliderS3)
            {
                posTarget.x = characterController.towerControllerOther.mtrans.position.x - rangerColliderS3;
            }
        }
        else
        {
            // Mirror case for the other side: the target is clamped to stay 1.5 units to the right
            // of the tower.
            posTarget.x -= characterController.infoParameter.rangerAttackSpecial;
            if (posTarget.x < characterController.towerControllerOther.mtrans.position.x + rangerColliderS3)
            {
                posTarget.x = characterController.towerControllerOther.mtrans.position.x + rangerColliderS3;
            }
        }
    }

    void GetPosTargetAuto()
    {
        // The default is to stay in place, and it is kept if objTarget is neither a tower nor a
        // character.
        posTarget = characterController.mtrans.position;
        // target tower
        try
        {
            // A failed cast throws and is caught below, which lets the character branch run. A
            // null objTarget passes both casts and skips both branches.
            TowerController target = (TowerController)characterController.infoParameter.objTarget;
            if (target != null)
            {
                FunctionHelper.ShowDebugColorRed("Target Tower");
                posTarget = target.mtrans.position;
                if (characterController.directionTower == DirectionCharacter.LEFT)
                {
                    posTarget.x = target.mtrans.position.x - rangerColliderS3;
                    // The dash never goes backwards: if the stop point is behind the character, it
                    // stays where it is.
                    if (posTarget.x < characterController.mtrans.position.x)
                    {
                        posTarget = characterController.mtrans.position;
                    }
                }
                else
                {
                    posTarget.x = target.mtrans.position.x + rangerColliderS3;
                    if (posTarget.x > characterController.mtrans.position.x)
                    {
                        posTarget = characterController.mtrans.position;
                    }
                }
                // Returns so the character branch cannot overwrite a tower target.
                return;
            }
        }
        catch
        {
            FunctionHelper.ShowDebugColorRed("Not Exist");
        }

        // target character
        try
        {
            BaseCharacterController target = (BaseCharacterController)characterController.infoParameter.objTarget;
            if (target != null)
            {
                // A moving target gets one extra unit of gap. Example: side LEFT, target at x 10
                // and moving, so the stop is 10 - 1.5 - 1 = 7.5; if the character is already at 8,
                // it stays at 8.
                float add = 1;
                if (target.stateParameter.isMove)
                {
                    add = 1;
                }
                else
                {
                    add = 0;
                }
                if (characterController.directionTower == DirectionCharacter.LEFT)
                {

                    // Only x changes here, so the character keeps its own height, while the tower
                    // branch takes the tower's y.
                    posTarget.x = target.mtrans.position.x -
                        rangerColliderS3 - add;

                    if (posTarget.x < characterController.mtrans.position.x)
                    {
                        posTarget = characterController.mtrans.position;
                    }
                }
                else
                {
                    posTarget.x = target.mtrans.position.x +
                        rangerColliderS3 + add;
                    if (posTarget.x > characterController.mtrans.position.x)
                    {
                        posTarget = characterController.mtrans.position;
                    }
                }
            }
        }
        catch
        {
            FunctionHelper.ShowDebugColorRed("Not Exist");
        }

    }

    protected override void HandleEventAni(Spine.TrackEntry entry, Spine.Event e)
    {
        // The nameAttack event applies whichever attack typeAttack holds; any other value only
        // logs.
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
        else if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK2 ||
           e.data.name == StringHelper.EVENT_REPEAT_ATTACK3 ||
           e.data.name == StringHelper.EVENT_REPEAT_ATTACK4)
        {
            // Extra events in the long-attack animation each launch another rocket.
            AttackLongEnforce();
            return;
        }
        else if (
            e.data.name == eventAttackS31 ||
            e.data.name == eventAttackS32 ||
            e.data.name == eventAttackS33 ||
            e.data.name == eventAttackS34 ||
            e.data.name == eventAttackS35)
        {
            AttackSpecialEnforce();
            return;
        }
    }
    public override void EndState()
    {
        base.EndState();
        // Cleared so that per-frame movement stops if the state ends partway through a dash.
        isMoveToNormal = false;
        isMoveToTarget = false;
    }

}

/*
 * Runs the champion's attacks. The short attack plays one of two animations and times its own end.
 * The special is a jump: on the start-jump event the body slides horizontally toward a landing
 * point and the HP bar and collider follow the body bone vertically. End-jump restores them. Spine
 * animation events drive all of this through HandleEventAni. Area damage from the special comes
 * from a box overlap, applied on the attack event and again on each repeat event. The references
 * the jump uses are cached on the first AttackSpecial call, so that call must come before any jump
 * event.
 */
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;

public class AttackChampionState : AttackCharacterState {
    private Vector3 posAttackSpecial = new Vector3(0, 0, 0);
    private float engleWeapon;
    private Vector2 rangerBoxSpecial = new Vector2(0, 0);
    private float speedWeapon = 12f;
    private float speedMoveS3 = 1f;
    /// <summary>
    /// Used as the width of the damage box and, less 0.5, as the stopping distance from the enemy
    /// tower.
    /// </summary>
    private float rangerTakeDamageS3 = 2f;
    /// <summary>
    /// Duration over which the horizontal jump move is meant to finish; it divides the distance in
    /// SetupMoveHorizontal.
    /// </summary>
    private float timeAniJump = 1f;

    private string strEventPrepareS2 = "prepareS2";
    private string strAniShort1a = "attack1a";
    private string strAniShort1b = "attack1b";

    private Vector3 posHP = new Vector3(0, 0, 0);
    private Vector2 offsetBox = new Vector2(0, 0);
    private bool isMoveVerticalBody, isMoveHorizontal;
    private Vector3 posBoneBodyStart = new Vector3(0, 0, 0);
    private Vector3 oldPosBoneBody = new Vector3(0, 0, 0);
    private Vector3 tempVector3 = new Vector3(0, 0, 0);
    private Vector2 tempVector2 = new Vector2(0, 0);
    private Vector3 posTarget = new Vector3(0, 0, 0);
    private Vector3 tempVelocity = new Vector3(0, 0, 0);
    private AniController aniController;
    private ChampionController champion;
    private Transform transHp;
    private BoxCollider2D boxCollider;
    private bool isInitS3 = false;

    public AttackChampionState() {
    }

    public override void Init(BaseCharacterController characterController) {
        base.Init(characterController);
        // Throws InvalidCastException if this state is given a controller that is not a
        // ChampionController.
        champion = (ChampionController)characterController;
    }

    public override void StartState() {
        isStartState = true;
        base.StartState();
        if (champion != null) {
            champion.objFxPrepareS2.SetActive(false);
            champion.objS3.SetActive(false);
        }
    }



    public override void UpdateState() {
        base.UpdateState();

        // Vertical following only runs between the start-jump and end-jump events.
        if (isMoveVerticalBody) {
            MoveBodyVerticalCharacter();
        }

        MoveBodyHorizontal();
    }

    public override void AttackShort() {
        // Unity's integer Random.Range excludes the upper bound, so this yields 1 or 2 with equal
        // chance.
        int randomAni = Random.Range(1, 3);
        if (randomAni == 1) {
            characterController.aniController.PlayAnim(strAniShort1a, false);
        }
        else {
            characterController.aniController.PlayAnim(strAniShort1b, false);
        }
        // Read after PlayAnim so it gives the length of the animation just chosen.
        timeAttackShort = characterController.aniController.GetTimeAniCurrent();

        // Stops any pending countdown so only one end-of-attack timer runs at a time.
        if (ieAttack != null) {
            StopCoroutine(ieAttack);
        }
        ieAttack = CountDownEndAniAttack(Yielders.Get(timeAttackShort));
        StartCoroutine(ieAttack);

        AudioAssistant.Shot(StringHelper.CHAMPION_S1_SOUND);
    }

    public override void AttackSpecial() {
        base.AttackSpecial();
        // Caches the components used by the jump and stores the HP bar position and collider
        // offset once. The end-jump handler restores these stored values.
        if (!isInitS3) {
            aniController = characterController.aniController;
            transHp = characterController.publicInfo.objAllHp.transform;
            isInitS3 = true;
            boxCollider = characterController.box2d;
            posHP = transHp.position;
            offsetBox = boxCollider.offset;
        }

        AudioAssistant.Shot(StringHelper.CHAMPION_S3_SOUND);
    }

    protected override void AttackSpecialEnforce() {
        champion.objS3.SetActive(true);
        TakeDameSpecial();
    }

    private void TakeDameSpecial() {
        posAttackSpecial = characterController.publicInfo.pointByHit.position;
        rangerBoxSpecial = characterController.publicInfo.pointAttack1.position;
        // Box width is fixed at rangerTakeDamageS3 (2); the height is taken from pointAttack1's
        // world y.
        rangerBoxSpecial.x = rangerTakeDamageS3;
        rangerBoxSpecial.y = characterController.publicInfo.pointAttack1.position.y;
        arrayColliderEnemy = Physics2D.OverlapBoxAll(posAttackSpecial, rangerBoxSpecial, 0, characterController.publicInfo.layerAttack);

        for (int i = 0; i < arrayColliderEnemy.Length; i++) {
            BaseCharacterController otherController = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if (otherController != null) {
                // Characters of the champion's own player are skipped.
                if (characterController.idPlayer != otherController.idPlayer) {
                    otherController.AddHP(-characterController.infoParameter.damageSpecial);
                }
            }

            // A tower in the box takes damage with no player check. A collider carrying both
            // components is damaged as both.
            TowerController towerController = arrayColliderEnemy[i].GetComponent<TowerController>();
            if (towerController != null) {
                towerController.AddHp(-characterController.infoParameter.damageSpecial);
            }
        }
    }
    /// <summary>
    /// Moves the HP bar and collider offset by the body bone's vertical change since the previous
    /// frame. For example, if the bone y goes from 1.0 to 1.3, both rise by 0.3. oldPosBoneBody is
    /// updated so the next call measures only the next frame's change.
    /// </summary>
    private void MoveBodyVerticalCharacter() {
        float distY = 0;
        tempVector3 = aniController.GetPosBoneBody();
        distY = tempVector3.y - oldPosBoneBody.y;
        oldPosBoneBody = tempVector3;
        tempVector3 = transHp.position;
        tempVector3.y += distY;
        transHp.position = tempVector3;

        tempVector2 = boxCollider.offset;
        tempVector2.y += distY;
        boxCollider.offset = tempVector2;
    }

    private void MoveBodyHorizontal() {
        if (!isMoveHorizontal) {
            return;
        }

        // For LEFT the velocity is positive x, otherwise negative. y stays 0, so vertical velocity
        // is cleared while moving.
        if (characterController.direction == DirectionCharacter.LEFT) {
            tempVelocity.x = speedMoveS3;
        }
        else {
            tempVelocity.x = -speedMoveS3;
        }

        characterController.rig2d.velocity = tempVelocity;

        // Stops once within 0.01 of the landing x. If the body never comes that close, the
        // velocity stays set until end-jump or EndState.
        if (Mathf.Abs(characterController.mtrans.position.x - posTarget.x) < 0.01f) {
            SetupMoveHorizontal(false);
        }
    }

    private void SetupMoveHorizontal(bool isMove) {
        if (!isMove) {
            isMoveHorizontal = false;
            characterController.rig2d.velocity = Vector2.zero;
            return;
        }

        isMoveHorizontal = true;
        GetTargetSpecial();
        // Speed is chosen so the distance is covered in timeAniJump seconds. For example, a target
        // 3 units away gives 3 units per second; a target at the current x gives 0.
        speedMoveS3 = (posTarget.x - characterController.mtrans.position.x) / timeAniJump;
        speedMoveS3 = Mathf.Abs(speedMoveS3);
    }

    /// <summary>
    /// Picks the landing x for the jump. When the player requested S3, the champion advances
    /// rangerAttackSpecial toward the tower but stops 1.5 units short of it. For example, in the
    /// LEFT case with x at 0 and the tower at 10: a range of 4 lands at 4, a range of 12 is clamped
    /// to 8.5, and starting at 9 it stays at 9.
    /// </summary>
    private void GetTargetSpecial() {
        if (isPlayerRequestS3) {
            float distFromTower = rangerTakeDamageS3 - 0.5f;

            posTarget = characterController.mtrans.position;
            if (characterController.directionTower == DirectionCharacter.LEFT) {
                posTarget.x += characterController.infoParameter.rangerAttackSpecial;
                if (posTarget.x > characterController.towerControllerOther.mtrans.position.x - distFromTower) {
                    posTarget.x = characterController.towerControllerOther.mtrans.position.x - distFromTower;
                }

                if (characterController.mtrans.position.x > characterController.towerControllerOther.mtrans.position.x - distFromTower) {
                    posTarget.x = characterController.mtrans.position.x;
                }
            }
            else {
                posTarget.x -= characterController.infoParameter.rangerAttackSpecial;
                if (posTarget.x < characterController.towerControllerOther.mtrans.position.x + distFromTower) {
                    posTarget.x = characterController.towerControllerOther.mtrans.position.x + distFromTower;
                }

                if (characterController.mtrans.position.x < characterController.towerControllerOther.mtrans.position.x + distFromTower) {
                    posTarget.x = characterController.mtrans.position.x;
                }
            }
        }
        else {
            FunctionHelper.ShowDebugColor("target");
            posTarget = characterController.infoParameter.posTarget;
            if (characterController.directionTower == DirectionCharacter.LEFT) {
                // Otherwise the landing point is the decided target, offset by the body range.
                posTarget.x -= characterController.publicInfo.rangerBody;
            }
            else {
                posTarget.x += characterController.publicInfo.rangerBody;
            }
        }
    }
    protected override void HandleEventAni(TrackEntry entry, Spine.Event e) {
        // Events are ignored until StartState has set isStartState.
        if (!isStartState) {
            return;
        }

        if (e.Data.Name == nameAttack) {
            if (typeAttack == (int)TypeAttack.ATTACK_SHORT) {
                AttackShortEnforce();
            }
            else if (typeAttack == (int)TypeAttack.ATTACK_LONG) {
                AttackLongEnforce();
            }
            else if (typeAttack == (int)TypeAttack.ATTACK_SPECIAL) {
                AttackSpecialEnforce();
            }
        }
        else if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK2 || e.data.name == StringHelper.EVENT_REPEAT_ATTACK3) {
            TakeDameSpecial();
        }
        else if (e.data.name == StringHelper.EVENT_START_JUMP) {
            // The starting bone position seeds oldPosBoneBody, so the first vertical step measures
            // from the jump's start.
            posBoneBodyStart = aniController.GetPosBoneBody();
            isMoveVerticalBody = true;
            SetupMoveHorizontal(true);
            oldPosBoneBody = posBoneBodyStart;
        }
        else if (e.data.name == StringHelper.EVENT_END_JUMP) {
            isMoveVerticalBody = false;
            SetupMoveHorizontal(false);
            // Only y is restored from the cached posHP; x keeps whatever the bar has now.
            tempVector3 = transHp.position;
            tempVector3.y = posHP.y;
            transHp.position = tempVector3;
            boxCollider.offset = offsetBox;
        }
        else if (e.data.name == strEventPrepareS2) {
            champion.objFxPrepareS2.SetActive(true);
        }
    }
    public override void EndState() {
        // Clears both movement flags so UpdateState stops moving the body once the state ends.
        isMoveHorizontal = false;
        isMoveVerticalBody = false;

        if (champion != null) {
            champion.objS3.SetActive(false);
            champion.objFxPrepareS2.SetActive(false);
        }
        base.EndState();
    }
}

/*
 * Runs the frozen king's attack state. AttackShort and AttackSpecial defer to the base class and
 * play a skill sound. The Spine animation event named by nameAttack later calls the Enforce method
 * that matches the current typeAttack. The short attack spawns one pooled S2 projectile at each
 * transform in the king's FxS3StaticController and fires it at the stored target. The special
 * attack takes a pooled S3 weapon and fires it from the king's position. The king controller is
 * cached only in AttackShort, so AttackShortEnforce depends on AttackShort having run first.
 */
using Spine;
using UnityEngine;

public class AttackFrozenKingState : AttackCharacterState
{
    FrozenKingController frozenKingController;

    const string EVENT_END_SKILL = "end_attack";
    private Vector3 tempVector = new Vector3(0, 0, 0);
    private Vector2 posBlockIce = new Vector3(0, 0, 0);
    float timeAttackAgain = 0.2f;
    float timeDisableWeaponS1 = 1.3f;  //Dis able weapon Clone
    float speedWeaponS1 = 0.25f;

    public AttackFrozenKingState()
    {

    }
    public override void AttackShort()
    {
        if (frozenKingController == null)
        {
            // Cast once and kept, so the character controller must be a FrozenKingController.
            frozenKingController = (FrozenKingController)characterController;
        }
        base.AttackShort();

        AudioAssistant.Shot(StringHelper.KING_FROZEN_S1_SOUND);
    }

    protected override void AttackShortEnforce()
    {
        // Spawns one projectile per FX point; numberFx was copied from the list count in
        // FxS3StaticController.Init.
        for (int i = 0; i < frozenKingController.objFxS3Static.numberFx; i++)
        {
            GameObject objWeapon = ObjectPoolManager.instance.SpawnObjInGame((int)PropertiesInGameEnumFx.OBJ_WEAPON_S2_FROZEN_KING, SceneGameController.instance.dataController.dataResourceIngame);
            WeaponS2KingFrozenController weapon = objWeapon.GetComponent<WeaponS2KingFrozenController>();
            // InitConstant returns early after its first call, so a reused pool object keeps its
            // earlier setup.
            weapon.InitConstant((int)PropertiesInGameEnumFx.OBJ_WEAPON_S2_FROZEN_KING);
            weapon.mTrans.position = frozenKingController.objFxS3Static.listTransFX[i].position;
            objWeapon.SetActive(true);
            // speedWeaponS1 becomes the per-frame step that the projectile's Update passes to
            // MoveTowards.
            weapon.Fire(characterController.infoParameter.posTarget, speedWeaponS1, characterController.infoParameter.damageShort, characterController.direction, characterController);
        }
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();

        AudioAssistant.Shot(StringHelper.KING_FROZEN_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        WeaponS3KingFrozenController weapon = (WeaponS3KingFrozenController)ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        weapon.mGameObj.SetActive(true);
        // timeDisableWeaponS1 (1.3 s) is how long the S3 weapon stays active before it turns
        // itself off.
        weapon.Fire(timeDisableWeaponS1, characterController.mtrans.position, characterController.direction, characterController.infoParameter.damageSpecial, characterController);
    }

    /// <summary>
    /// Left empty, so the base timing update does not run for this state.
    /// </summary>
    public override void UpdateTime()
    {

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
            }
        }
        else if (e.data.Name == EVENT_END_SKILL)
        {

        }
    }

    public override void EndState()
    {
        base.EndState();
        // Stops any coroutines still running on this component after the base cleanup.
        StopAllCoroutines();
    }
}

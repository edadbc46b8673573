/*
 * Carries out the golem's attacks when its Spine animation fires events. On the attack event,
 * HandleEventAni runs the enforce method that matches typeAttack. On the pre_attack event,
 * PrepareS3 caches the controller as a GolemController and restarts the charge effect.
 * AttackSpecialEnforce damages everything in a box at pointAttackS3 and may stun units, so it
 * needs that cached controller from the earlier event.
 */
using UnityEngine;
using Spine;

public class AttackGolemState : AttackCharacterState {
    
    private GolemController golemController;

    private const string EVENT_PREPARE_ATTACK = "pre_attack";

    /// <summary>
    /// Star level that unlocks the stun. Minus one, it also indexes listBonousActiveSkills.
    /// </summary>
    private int starPassiveStun = 4;

    /// <summary>
    /// Size of the special's overlap box: 3.5 wide and 2 high.
    /// </summary>
    private Vector2 rangerBoxS3 = new Vector2(3.5f, 2);

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.GOLEM_S1_SOUND);

    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.GOLEM_S3_SOUND);

    }

    protected override void AttackSpecialEnforce()
    {
        // Uses no rotation and the layerAttack mask. golemController is assigned only in
        // PrepareS3, so this relies on pre_attack having fired first.
        arrayColliderEnemy = Physics2D.OverlapBoxAll(golemController.pointAttackS3.position, rangerBoxS3, 0, characterController.publicInfo.layerAttack);

        for(int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            BaseCharacterController character = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if(character != null && characterController.idPlayer != character.idPlayer)
            {
                character.AddHP(-characterController.infoParameter.damageSpecial);

                if(IsActiveStun())
                    character.characterBehaviorController.Stun(characterController.dataCharacter.listBonousActiveSkills[starPassiveStun - 1].valueSkill);

            }

            // Checked on every collider. Towers get no player-id test, so a collider carrying both
            // components takes damage twice.
            TowerController tower = arrayColliderEnemy[i].GetComponent<TowerController>();
            if(tower != null)
                tower.AddHp(-characterController.infoParameter.damageSpecial);
        }

        // Switching off and then on restarts the explosion effect even if it is still showing.
        golemController.objFxExplosionS3.SetActive(false);
        golemController.objFxExplosionS3.SetActive(true);
    }

    private bool IsActiveStun()
    {
        if(characterController.infoParameter.star < starPassiveStun)
            return false;
        float rateUp = characterController.GetRateUpSkillPassive(starPassiveStun);
        // Integer Random.Range excludes the max, so rolls run from 0 to 100. The stun fires when
        // the roll is at most rateUp: for example, rateUp 30 gives 31 of 101 outcomes.
        int randomValue = Random.Range(0, 101);

        if(randomValue > rateUp)
        {
            return false;
        }
        return true;

    }



    protected override void HandleEventAni(TrackEntry entry, Spine.Event e)
    {
        if(e.Data.Name == nameAttack)
        {
            // typeAttack is an int here, hence the cast on each case.
            switch(typeAttack)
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
        }else if(e.data.name == EVENT_PREPARE_ATTACK)
        {
            PrepareS3();
        }
    }


    private void PrepareS3()
    {
        if(golemController == null)
            golemController = (GolemController)characterController;
        
        golemController.objFxPowerS3.SetActive(false);
        golemController.objFxPowerS3.SetActive(true);
    }

}

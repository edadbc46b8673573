/*
 * Handles the green spider's attacks. The short attack launches a poison bullet. The special
 * attack is a self-destruct: it damages everything in a box around the spider, spawns an explosion
 * effect and removes the spider from play.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttackSpiderGreenState : AttackCharacterState
{
    Vector3 tempVector = new Vector3(0, 0, 0);
    float speedS1 = 10;
    /// <summary>
    /// Damage-over-time settings, passed both to the bullet and to special-attack victims: 5
    /// seconds in total, one tick every 0.625 seconds, which makes 8 intervals.
    /// </summary>
    float totalTimeTakeDamage = 5.0f;
    float distTimeTakeDamage = 0.625f;

    /// <summary>
    /// Width and height of the self-destruct box, centred on the spider.
    /// </summary>
    Vector2 rangerTakeDamageS3 = new Vector2(2.5f, 1.0f);
    public AttackSpiderGreenState()
    {

    }
    protected override void AttackShortEnforce()
    {
        // Pool object for this character's id, cast to BulletSpiderGreen.
        BulletSpiderGreen bullet = (BulletSpiderGreen)ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        bullet.Fire(
            characterController, characterController.aniController.GetPosBoneAttack(),
            speedS1, characterController.direction,
            totalTimeTakeDamage, distTimeTakeDamage,
            characterController.infoParameter.damageShort
            );
    }

    protected override void AttackSpecialEnforce()
    {
        arrayColliderEnemy = Physics2D.OverlapBoxAll(
           characterController.mtrans.position,
          rangerTakeDamageS3, 0,
          characterController.publicInfo.layerAttack);
        BaseCharacterController controller;
        TowerController towerController;
        for (int j = 0; j < arrayColliderEnemy.Length; j++)
        {
            controller = arrayColliderEnemy[j].GetComponent<BaseCharacterController>();
            // Enemy characters take damageSpecial at once and then damageShort over time.
            if (controller != null &&
                characterController.idPlayer != controller.idPlayer)
            {
                controller.AddHP(-characterController.infoParameter.damageSpecial);
                controller.TakeDamageOverTime(
                    totalTimeTakeDamage,
                    distTimeTakeDamage,
                    characterController.infoParameter.damageShort);
            }

            towerController = arrayColliderEnemy[j].GetComponent<TowerController>();
            // Towers are hit only when their id differs from this player's id.
            if (towerController != null &&
                towerController.idTower != characterController.idPlayer)
            {
                towerController.AddHp(-characterController.infoParameter.damageSpecial);
            }
        }
        GameObject objFxBoom = ObjectPoolManager.instance.SpawnObjInGame(
                      (int)PropertiesInGameEnumFx.FX_BOOM_SPIDER_GREEN_EXPLOSION,
                      SceneGameController.instance.dataController.dataResourceIngame);
        objFxBoom.SetActive(true);
        // The effect is placed 0.5 units above the spider.
        tempVector = characterController.mtrans.position;
        tempVector.y += 0.5f;
        objFxBoom.transform.position = tempVector;
        ExplosionGreenSpider explosion = objFxBoom.GetComponent<ExplosionGreenSpider>();
        explosion.HideObj();

        // Removed from its player's list before being hidden, so target searches that walk
        // listCharacter no longer pick it.
        characterController.playerController.listCharacter.Remove(characterController);
        characterController.mGameObj.SetActive(false);
        // Ends whatever state is current, so the spider stops acting.
        characterController.stateController.currentState.EndState();
    }
}

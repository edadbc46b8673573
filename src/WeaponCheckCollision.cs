/*
 * Trigger helper for the spider toxic weapon: while the weapon is firing, enemy characters it
 * touches take damage over time using the spider's timing values, and enemy towers take the
 * special damage at once.
 */
using UnityEngine;

public class WeaponCheckCollision : MonoBehaviour
{
    public WeaponToxicSpider weaponToxic;
    private SpiderController spiderController;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!weaponToxic.isFire) return;
        if (collision.CompareTag(StringHelper.TAG_CHARACTER))
        {
            OnColliderCharacter(collision);
        }
        if (collision.CompareTag(StringHelper.TAG_TOWER))
        {
            OnColliderTower(collision);
        }
    }

    private void OnColliderCharacter(Collider2D collision)
    {
        // The owner cast is cached on the first hit; the weapon's owner must be a
        // SpiderController.
        if (spiderController == null) spiderController = (SpiderController)weaponToxic.characterController;
        BaseCharacterController character = collision.GetComponent<BaseCharacterController>();
        if (weaponToxic.characterController.idPlayer != character.idPlayer)
        {
            character.TakeDamageOverTime(spiderController.totalTimeTakeDamage, spiderController.distTimeTakeDamage, spiderController.infoParameter.damageSpecial);
        }
    }

    private void OnColliderTower(Collider2D collision)
    {
        TowerController tower = collision.GetComponent<TowerController>();
        // Towers get no damage over time, only one immediate hit per entry.
        if (weaponToxic.characterController.idPlayer != tower.idTower)
        {
            tower.AddHp(-weaponToxic.characterController.infoParameter.damageSpecial);
        }
    }
}

/*
 * A thrown spear that shows the special or normal sprite depending on isSkillSpecial. When it hits
 * a platform it stops, freezes in place and hides after timeExplosion seconds.
 */
using UnityEngine;
using System.Collections;

public class WeaponSpearController : BaseWeaponController {

    public SpriteRenderer iconWeapon;
    public Sprite spriteS1;
    public Sprite spriteS3;
    public float timeExplosion = 0.2f;

    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        // isSkillSpecial must be set before this call, as AttackSpearGirlState does.
        if (isSkillSpecial)
        {
            iconWeapon.sprite = spriteS3;
        }
        else
        {
            iconWeapon.sprite = spriteS1;
        }
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
    }

    public override void ColliderFlatform()
    {
        // isFire and the collider are switched off at once, so the spear stops colliding while it
        // waits to hide.
        isFire = false;
        box2D.enabled = false;
        StartCoroutine(HideWeapon());
    }

    #region Coroutine
    IEnumerator HideWeapon()
    {
        box2D.enabled = false;
        rig2d.velocity = Vector2.zero;
        // Static keeps the spear where it landed during the delay.
        rig2d.bodyType = RigidbodyType2D.Static;
        yield return Yielders.Get(timeExplosion);
        mGameObj.SetActive(false);
    }

    #endregion
}

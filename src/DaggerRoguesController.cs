/*
 * Rogue dagger that sets its sprite facing after launch. On hitting a platform, it stops and hides
 * itself after timeExplosion seconds.
 */
using UnityEngine;
using System.Collections;

public class DaggerRoguesController : BaseWeaponController {

    public float timeExplosion = 0.2f;

    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
        // Facing -1 keeps normal scale; otherwise the sprite is mirrored when the flight heads
        // left.
        if(dir == DirectionCharacter.LEFT)
        {
            // Only x and y are set; z keeps whatever tempVector3 already holds.
            tempVector3.x = 1;
            tempVector3.y = 1;
            mTrans.localScale = tempVector3;
        }else if(dirArrow.x < 0)
        {
            tempVector3.x = -1;
            tempVector3.y = 1;
            mTrans.localScale = tempVector3;
        }
    }

    public override void ColliderFlatform()
    {
        isFire = false;
        box2D.enabled = false;
        FunctionHelper.ShowDebugColorRed("cham flat form");
        StartCoroutine(HideWeapon());
    }

    IEnumerator HideWeapon()
    {
        // Frozen as Static and stopped so the dagger stays where it landed until it is hidden.
        box2D.enabled = false;
        rig2d.velocity = Vector2.zero;
        rig2d.bodyType = RigidbodyType2D.Static;
        yield return Yielders.Get(timeExplosion);
        mGameObj.SetActive(false);
    }
}

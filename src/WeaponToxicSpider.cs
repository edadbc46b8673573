/*
 * Stationary toxic cloud for the spider special: it faces the spider, stays active for timeDisable
 * seconds, then hides itself; WeaponCheckCollision applies damage only while its isFire is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponToxicSpider : BaseWeaponController
{
    public Transform transFx;

    public float timeDisable = 0.8f;

    public override void InitConstant(int id)
    {
        this.id = id;
        mTrans = transform;
        mGameObj = gameObject;
        dirArrow.x = 1;
        dirArrow.y = 1;
        dirArrow.z = 1;
        isInit = true;
    }

    /// <summary>
    /// Left empty so the base Update logic does not run and the cloud stays where it was placed.
    /// </summary>
    protected override void Update()
    {

    }

    public void StartActiveWeapon(BaseCharacterController characterController, int dir)
    {
        this.characterController = characterController;
        // Facing left keeps scale x positive, any other direction makes it negative; the same
        // vector flips both the weapon and its effect.
        if (dir == DirectionCharacter.LEFT)
        {
            if (dirArrow.x < 0)
            {
                dirArrow.x *= -1;
            }
        }
        else
        {
            if (dirArrow.x > 0)
            {
                dirArrow.x *= -1;
            }
        }
        mTrans.localScale = dirArrow;
        transFx.localScale = dirArrow;
        // Activated before StartCoroutine, because Unity will not start a coroutine on an inactive
        // object.
        mGameObj.SetActive(true);
        StartCoroutine(DisableWeapon(timeDisable));
        isFire = true;
    }

    private IEnumerator DisableWeapon(float time)
    {
        yield return Yielders.Get(time);
        mGameObj.SetActive(false);
        isFire = false;
    }
}

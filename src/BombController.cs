/*
 * Turns a fired bomb into a delayed area blast. Hitting a platform, or hitting an enemy unit while
 * still in flight, clears isFire and starts Explosionbomb. Explosionbomb stops the bomb and waits
 * timeExplosion seconds. It then damages units of other players, and any tower, in a box around
 * the bomb, and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class BombController : BaseWeaponController {

    private Collider2D[] arrayColliderEnemy;

    public Vector2 rangerExplosion = new Vector2(1.5f, 1.5f);

    public float timeExplosion = 0.2f;

    public override void StartFire(Vector3 pos, int dir, BaseCharacterController characterController, float damage)
    {
        // Set to Dynamic so the body is simulated while it flies; the blast later makes it Static.
        rig2d.bodyType = RigidbodyType2D.Dynamic;
        base.StartFire(pos, dir, characterController, damage);
    }

    public override void ColliderFlatform()
    {
        isFire = false;
        StartCoroutine(Explosionbomb());
    }

    public override void ColliderTargetCharacter(GameObject gameobj)
    {
        // isFire is cleared on the first enemy hit, so only one unit contact can start the blast
        // from here.
        if(!isFire)
            return;
        BaseCharacterController character = gameobj.GetComponent<BaseCharacterController>();

        // Units of the bomb's own player do not set it off.
        if(character.idPlayer == characterController.idPlayer)
            return;

        isFire = false;
        StartCoroutine(Explosionbomb());
    }


    private IEnumerator Explosionbomb()
    {
        box2D.enabled = false;
        rig2d.velocity = Vector2.zero;
        rig2d.bodyType = RigidbodyType2D.Static;
        yield return Yielders.Get(timeExplosion);

        // Damage is the owner's damageSpecial read at blast time, not the damage passed to
        // StartFire.
        arrayColliderEnemy = Physics2D.OverlapBoxAll(mTrans.position, rangerExplosion, 0, characterController.publicInfo.layerAttack);

        for(int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            BaseCharacterController character = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if(character != null && characterController.idPlayer != character.idPlayer)
            {
                FunctionHelper.ShowDebugColor("Enemy Danh dc oke");
                character.AddHP(-characterController.infoParameter.damageSpecial);
            }

            TowerController tower = arrayColliderEnemy[i].GetComponent<TowerController>();
            if(tower != null)
                tower.AddHp(-characterController.infoParameter.damageSpecial);
        }

        mGameObj.SetActive(false);

    }
}

/*
 * A pooled area weapon for the frozen king's special attack. Fire places it at the owner, faces it
 * left or right through the x scale and starts two timers. The box turns on after 0.4 s, and the
 * object turns off after the given time. Each enemy character it touches takes damage, and one
 * whose HP has dropped to zero or below leaves an IceFrozenKing block at its x, added to the owner
 * player's characters. Enemy towers take damage too, and platform contact is ignored.
 */
using System.Collections;
using UnityEngine;

public class WeaponS3KingFrozenController : BaseWeaponController
{
    private Vector3 tempVector = new Vector3(0, 0, 0);
    private Vector2 posBlockIce = new Vector3(0, 0, 0);

    public WeaponS3KingFrozenController()
    {

    }

    public override void ColliderFlatform()
    {

    }

    public override void ColliderTargetCharacter(GameObject gameobj)
    {
        FunctionHelper.ShowDebugColor("Target Character");

        BaseCharacterController targetGetBase = gameobj.GetComponent<BaseCharacterController>();

        if (targetGetBase != null)
        {
            // Characters on the owner's side pass through without effect.
            if (targetGetBase.idPlayer == characterController.idPlayer)
            {
                return;
            }
        }

        if (targetGetBase == null)
        {
            return;
        }

        // Unlike the S2 projectile, the weapon stays active after a hit, so it can damage several
        // targets until DisAbleWeapon runs.
        targetGetBase.AddHP(-damageCurrent);

        // HP is read right after the damage, so the killing hit produces the ice block.
        if (targetGetBase == null || targetGetBase.infoParameter.hp <= 0)
        {
            SpawnBlockIce(targetGetBase.mtrans.position);
        }
    }

    public override void ColliderTargetTower(GameObject gameobj)
    {
        FunctionHelper.ShowDebugColor("Target Tower");
        TowerController towerController = gameobj.GetComponent<TowerController>();

        if (towerController != null)
        {
            if (towerController.idTower == characterController.idPlayer)
            {
                return;
            }
        }

        // The effect shows for any tower hit that is not on the owner's side, even without a
        // TowerController.
        if (objFxCollider != null)
        {
            objFxCollider.SetActive(true);
        }

        if (towerController == null)
        {
            return;
        }

        towerController.AddHp(-damageCurrent);
    }

    public void Fire(float timeDisable, Vector3 posNew, int dir, float damage, BaseCharacterController characterController)
    {
        damageCurrent = damage;
        this.characterController = characterController;
        mTrans.position = posNew;
        // Keeps the y and z scale and sets only x to plus or minus 1.
        tempVector3 = mTrans.localScale;

        if (dir == DirectionCharacter.LEFT)
        {
            tempVector3.x = -1;
        }
        else
        {
            tempVector3.x = 1;
        }

        mTrans.localScale = tempVector3;
        StartCoroutine(DisAbleWeapon(timeDisable));
        // With the 1.3 s time used by the king, the box is live from 0.4 s to 1.3 s after Fire.
        StartCoroutine(ActiveCheckCollider(0.4f));
    }

    protected override void OnEnable()
    {
        // Box is off on spawn so that nothing is hit before the 0.4 s delay.
        if (box2D != null)
        {
            box2D.enabled = false;
        }
    }

    IEnumerator ActiveCheckCollider(float time)
    {
        yield return Yielders.Get(time);
        box2D.enabled = true;
    }

    IEnumerator DisAbleWeapon(float time)
    {
        yield return Yielders.Get(time);
        mGameObj.SetActive(false);
        box2D.enabled = false;
    }

    private void SpawnBlockIce(Vector3 posStart)
    {
        GameObject objBlockIce = ObjectPoolManager.instance.SpawnObjInGame((int)PropertiesInGameEnumFx.OBJ_ICE_FROZEN_KING, DataController.Instance.dataResourceIngame);
        IceFrozenKing iceFrozenKing = objBlockIce.GetComponent<IceFrozenKing>();
        // The ice joins the owner's list before Init runs, so it counts among that player's
        // characters.
        characterController.playerController.listCharacter.Add(iceFrozenKing);
        iceFrozenKing.Init(characterController.playerController);
        // Only x comes from the dead character; y and z keep the block's own spawn position.
        tempVector = iceFrozenKing.mtrans.position;
        tempVector.x = posStart.x;
        iceFrozenKing.mtrans.position = tempVector;
        objBlockIce.SetActive(true);
    }
}

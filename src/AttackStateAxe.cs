/*
 * Runs the axe character's attacks. The short attack turns on the thrown-axe trigger box held by
 * PublicInfoAxe, and its WeaponAxeController deals damage on contact. The box is turned off again
 * when the attack animation countdown ends or when the state ends. The special attack deals
 * damageSpecial once to each enemy character and to the enemy tower that overlap a box at
 * pointAttack1.
 */
using UnityEngine;

public class AttackStateAxe : AttackCharacterState
{
    Transform transThrowAxe;
    PublicInfoAxe publicInfo;

    public AttackStateAxe()
    {

    }
    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.AXE_S3_SOUND);
    }
    protected override void AttackShortEnforce()
    {
        // PublicInfoAxe and the throw transform are fetched on the first short hit and then
        // cached.
        if (transThrowAxe == null)
        {
            publicInfo = (PublicInfoAxe)characterController.publicInfo;
            transThrowAxe = publicInfo.transAttackThrowAxe;
        }

        publicInfo.boxThrowAxe2D.enabled = true;
    }
    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.AXE_S1_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        // Depth limits from negative to positive infinity include colliders at any z.
        arrayColliderEnemy = Physics2D.OverlapBoxAll(characterController.publicInfo.pointAttack1.position, characterController.publicInfo.rangeBoxAttack1
            , 0, characterController.publicInfo.layerAttack, float.NegativeInfinity, float.PositiveInfinity);

        FunctionHelper.ShowDebugColorRed(arrayColliderEnemy.Length, "Number Collider Character");

        for (int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            var target = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();

            if (target != null)
            {
                // Same-side characters inside the box are skipped, as is the own tower below.
                if (characterController.idPlayer != target.idPlayer)
                {
                    target.AddHP(-characterController.infoParameter.damageSpecial);
                }
            }

            // One collider may carry both components, so each is checked separately.
            var tower = arrayColliderEnemy[i].GetComponent<TowerController>();
            if (tower != null && tower.idTower != characterController.idPlayer)
            {
                tower.AddHp(-characterController.infoParameter.damageSpecial);
            }
        }
    }

    protected override System.Collections.IEnumerator CountDownEndAniAttack(WaitForSeconds timeCountDown)
    {

        yield return timeCountDown;

        // publicInfo is set only once a short hit has been enforced, so it can still be null here.
        if (publicInfo != null)
        {
            publicInfo.boxThrowAxe2D.enabled = false;
        }

        characterController.aniController.SetAniIdle();

        // Stops a pending countdown before starting a new one, so only one state change is
        // scheduled.
        if (ieChangeState != null)
        {
            StopCoroutine(ieChangeState);
        }

        ieChangeState = CountDownChangeState();
        StartCoroutine(ieChangeState);
    }

    public override void EndState()
    {
        // Disables the box before base cleanup so that an interrupted throw stops dealing damage.
        if (publicInfo != null)
        {
            publicInfo.boxThrowAxe2D.enabled = false;
        }

        base.EndState();
    }
}

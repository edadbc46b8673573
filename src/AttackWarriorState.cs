/*
 * Plays the warrior's attack sounds and manages the damage reduction flag for the special.
 * AttackSpecial sets isReduceDamage, which HumanWarriorController.AddHP reads. The flag is cleared
 * when the special animation's wait ends or when the state ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;
public class AttackWarriorState : AttackCharacterState
{
    #region Ngoại công
    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.WARRIOR_S1_SOUND);
    }
    #endregion

    #region  Nội Công
    public override void AttackSpecial()
    {
        base.AttackSpecial();
        characterController.stateParameter.isReduceDamage = true;
        AudioAssistant.Shot(StringHelper.WARRIOR_S2_SOUND);
    }
    #endregion

    #region Chờ hết animation
    /// <summary>
    /// After the wait, the unit returns to idle and the change-state coroutine restarts; any
    /// running one is stopped first so only one switch is pending.
    /// </summary>
    protected override IEnumerator CountDownEndAniAttack(WaitForSeconds timeCountDown)
    {
        yield return timeCountDown;
        if (typeAttack == (int)TypeAttack.ATTACK_SPECIAL)
        {
            characterController.stateParameter.isReduceDamage = false;
        }
        this.characterController.aniController.SetAniIdle();

        if (ieChangeState != null)
        {
            this.StopCoroutine(ieChangeState);
        }
        ieChangeState = this.CountDownChangeState();
        this.StartCoroutine(ieChangeState);
    }
    #endregion

    public override void EndState()
    {
        base.EndState();
        // Clearing here also covers leaving the state before the wait finishes.
        characterController.stateParameter.isReduceDamage = false;
    }
}

/*
 * Applies outside effects to one character: death, the victory and loss animations, the strength
 * aura, knockback, stun and a timed damage reduction. Init must be called first, since every
 * method works through the stored BaseCharacterController. Stun and damage reduction keep a handle
 * to their timer coroutine, so a new call restarts the timer instead of stacking. Disabling the
 * object stops all of its timers.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharacterBehaviorController : MonoBehaviour
{
    protected BaseCharacterController characterController;
    protected const float TIME_NOT_SET = -1f;
    IEnumerator IEStun;
    IEnumerator ieCountReduceDamage;

    protected float timeAniDie = TIME_NOT_SET;

    List<int> listIdHeroesActiveReduceDamage = new List<int>();

    private void OnEnable()
    {

    }

    private void OnDisable()
    {
        // Stops any pending death, stun or shield timer and empties the id list.
        StopAllCoroutines();
        listIdHeroesActiveReduceDamage.Clear();
    }

    public void Init(BaseCharacterController characterController)
    {
        this.characterController = characterController;
    }

    public void SetDie()
    {
        // The order matters: the current state ends first so its attacks stop, the unit leaves its
        // owner's list, and its collider is turned off so that rays no longer find it.
        characterController.stateController.currentState.EndState();
        characterController.playerController.listCharacter.Remove(characterController);
        characterController.aniController.SetAniDie();

        characterController.mGameObj.GetComponent<BoxCollider2D>().enabled = false;
        characterController.stateParameter.isDie = true;
        characterController.publicInfo.SetDie();

        characterController.rig2d.velocity = Vector2.zero;

        // The die animation's length is read right after SetAniDie and cached for later deaths;
        // the object is deactivated once that time has passed.
        if (timeAniDie == TIME_NOT_SET)
        {
            timeAniDie = characterController.aniController.GetTimeAniCurrent();
        }

        StartCoroutine(FinishDie(timeAniDie));
    }

    public virtual IEnumerator FinishDie(float time)
    {
        yield return Yielders.Get(time);
        characterController.mGameObj.SetActive(false);
    }

    public void SetVictory()
    {
        characterController.aniController.SetAniVictory();
    }

    public void SetLose()
    {
        characterController.aniController.SetAniLose();
    }

    /// <summary>
    /// A unit in listId got no bonus from the aura, so nothing is taken from it.
    /// </summary>
    public void DisableStrengAura(List<int> listId, float rateUp)
    {
        if (listId.Contains(characterController.idCharacter))
        {
            return;
        }
        characterController.infoParameter.DisAbleUpStreng(rateUp);
    }

    public void ActiveStrengAura(List<int> listId, float rateUP)
    {
        if (listId.Contains(characterController.idCharacter))
        {
            FunctionHelper.ShowDebugColorRed("Can tru di rateup của chính mình tạo ra");
            return;
        }
        characterController.infoParameter.ActiveUpStreng(rateUP);
    }

    public void KnockedBack(float disKnockBack, int dir)
    {
        if (characterController.dataCharacter.isResistance)
            return;

        float posX;
        var mpos = new Vector3(0f,0f,0f);

        // LEFT pushes toward +x and any other direction pushes toward -x; at x 2 with a distance
        // of 1.5 facing LEFT, the unit lands at 3.5. The transform is moved directly, not through
        // the rigidbody.
        if (dir == DirectionCharacter.LEFT)
        {
            posX = characterController.mtrans.position.x + disKnockBack;
        }
        else
        {
            posX = characterController.mtrans.position.x - disKnockBack;
        }

        mpos = characterController.mtrans.position;
        mpos.x = posX;
        characterController.mtrans.position = mpos;
    }

    public void Stun(float timeStun)
    {
        characterController.stateParameter.isStun = true;

        // A new stun replaces the running timer, so the stun ends timeStun after the latest call,
        // not after the longest one.
        if (IEStun != null)
            StopCoroutine(IEStun);

        IEStun = DisAbleStun(timeStun);
        StartCoroutine(IEStun);
    }

    private IEnumerator DisAbleStun(float time)
    {
        yield return Yielders.Get(time);
        characterController.stateParameter.isStun = false;
    }

    public void ActiveReduceDamage(int idHero,float quantityReduce, float timeActive)
    {
        FunctionHelper.ShowDebugColor("Active shiel", timeActive);

        if (ieCountReduceDamage != null)
            StopCoroutine(ieCountReduceDamage);

        ieCountReduceDamage = EndReduceDamage(idHero, quantityReduce, timeActive);
        StartCoroutine(ieCountReduceDamage);

        // The rate is overwritten rather than added; only the latest call's end coroutine runs,
        // and it subtracts its own amount and clamps the result at zero.
        characterController.infoParameter.rateReduceDamage = quantityReduce;
    }

    private IEnumerator EndReduceDamage(int idHero, float quantityReduce, float timeActive)
    {
        yield return Yielders.Get(timeActive);

        FunctionHelper.ShowDebugColor("Stop Shield", timeActive);
        characterController.infoParameter.rateReduceDamage -= quantityReduce;

        if (characterController.infoParameter.rateReduceDamage < 0)
        {
            characterController.infoParameter.rateReduceDamage = 0f;
        }
    }
}

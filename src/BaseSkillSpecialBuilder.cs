using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tower skill of the local player, on the player's object (PlayerController.skillBuilder).
/// It charges while the battle runs, reports the charge to the skill button through
/// SendUpdateUISkillBuilder(timeCurrent, timeCharge) (the button is ready when both are equal) and
/// fires when the button sends SendRequestActiveSkillBuilder. Subclasses say what the skill does.
/// Added at runtime, so the numbers are the class defaults.
/// </summary>
public class BaseSkillSpecialBuilder : MonoBehaviour
{
    /// <summary>
    /// Seconds of battle to charge the skill.
    /// </summary>
    public float timeCharge = 30f;

    public float timeCurrent;

    /// <summary>
    /// Charged: the next request fires the skill.
    /// </summary>
    public bool isAbleToActiveSkill;

    protected PlayerController playerController;

    protected DataController dataController;

    protected bool isInit;

    private IEnumerator ieActiveLate;

    public virtual void Init(PlayerController playerController, DataController dataController)
    {
        this.playerController = playerController;
        this.dataController = dataController;
        timeCurrent = 0;
        isAbleToActiveSkill = false;
        EventGamePlayManager.instance.SendRequestActiveSkillBuilder = RequestActiveSkill;
        isInit = true;
    }

    /// <summary>
    /// Charges only while the owner's battle runs (started, not ended).
    /// </summary>
    protected virtual void Update()
    {
        if (!isInit || isAbleToActiveSkill)
            return;

        if (playerController.isStart && !playerController.isEndgame)
        {
            timeCurrent += Time.deltaTime;
            if (timeCurrent >= timeCharge)
            {
                SetCharged();
                return;
            }
        }

        SendUpdateUI();
    }

    /// <summary>
    /// Makes the skill ready after delay seconds whatever its charge (the tutorial uses it).
    /// </summary>
    public void ActivetSkillLateMinute(float delay)
    {
        if (ieActiveLate != null)
            StopCoroutine(ieActiveLate);
        ieActiveLate = ActiveLate(delay);
        StartCoroutine(ieActiveLate);
    }

    IEnumerator ActiveLate(float delay)
    {
        yield return Yielders.Get(delay);
        if (!isAbleToActiveSkill)
            SetCharged();
    }

    /// <summary>
    /// Handler of SendRequestActiveSkillBuilder: fires the skill when charged, then charges again.
    /// </summary>
    public void RequestActiveSkill()
    {
        if (!isInit || !isAbleToActiveSkill || playerController.isEndgame)
            return;

        isAbleToActiveSkill = false;
        timeCurrent = 0;
        ActiveSkill();
        SendUpdateUI();
    }

    /// <summary>
    /// What the skill does.
    /// </summary>
    protected virtual void ActiveSkill()
    {
    }

    protected void SetCharged()
    {
        timeCurrent = timeCharge;
        isAbleToActiveSkill = true;
        AudioAssistant.Shot(StringHelper.MAGIC_READY);
        SendUpdateUI();
    }

    protected void SendUpdateUI()
    {
        if (EventGamePlayManager.instance != null && EventGamePlayManager.instance.SendUpdateUISkillBuilder != null)
            EventGamePlayManager.instance.SendUpdateUISkillBuilder(timeCurrent, timeCharge);
    }

    /// <summary>
    /// Living units of this player (ice blocks included), copied so the effect may change the list.
    /// </summary>
    protected List<BaseCharacterController> GetUnitsAlive(PlayerController player)
    {
        List<BaseCharacterController> listAlive = new List<BaseCharacterController>();
        if (player == null)
            return listAlive;

        for (int i = 0; i < player.listCharacter.Count; i++)
        {
            BaseCharacterController unit = player.listCharacter[i];
            if (unit == null || !unit.gameObject.activeInHierarchy)
                continue;
            if (unit.stateParameter == null || unit.stateParameter.isDie)
                continue;
            listAlive.Add(unit);
        }

        return listAlive;
    }

    /// <summary>
    /// The other side (player 0 fights player 1).
    /// </summary>
    protected PlayerController GetPlayerOther()
    {
        int indexOther = playerController.idPlayer == 0 ? 1 : 0;
        List<PlayerController> listPlayer = playerController.sceneManager.listPlayerController;
        if (indexOther >= listPlayer.Count)
            return null;
        return listPlayer[indexOther];
    }
}

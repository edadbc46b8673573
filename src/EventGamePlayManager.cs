using System;
using UnityEngine;

/// <summary>
/// Message hub of one battle. The scene controller adds it at runtime and calls Init. Every
/// message is a plain delegate field: listeners assign ("=") or add ("+="), senders invoke it.
/// </summary>
public class EventGamePlayManager : MonoBehaviour
{
    public static EventGamePlayManager instance;

    #region mana

    /// <summary>
    /// Current mana (with fraction) for the mana text. Static, so Init clears the handler of the
    /// previous battle.
    /// </summary>
    public static Action<float> SendUpdateTxtMana;

    /// <summary>
    /// New max mana and the number of upgrades done.
    /// </summary>
    public Action<int, int> SendUpdateCurrentMaxMana;

    /// <summary>
    /// Whole mana of the local player, for the mana bar and the cards.
    /// </summary>
    public Action<int> SendUpdateStateMana;

    public Action SendRequestUpgradeMaxMana;

    #endregion

    #region spawn

    /// <summary>
    /// Card tapped: hero id and card index.
    /// </summary>
    public Action<int, int> SendRequestSpawnHeroes;

    /// <summary>
    /// Spawn done: card index, so the card starts its countdown.
    /// </summary>
    public Action<int> SendResponseSpawnHeroes;

    #endregion

    #region game flow

    public Action SendRequestStartGame;

    public Action SendRequestEndGame;

    /// <summary>
    /// The battle timer reached zero.
    /// </summary>
    public Action SendBackGameOver;

    public Action SendRequestNextStepTut;

    #endregion

    #region tower and units

    /// <summary>
    /// A tower's health changed (or needs redrawing).
    /// </summary>
    public Action<TowerController> sendUpdateInfoTower;

    /// <summary>
    /// Damage number: amount, colour, world position.
    /// </summary>
    public Action<float, TypeTakeDamgeColor, Vector3> sendShowTakeDamage;

    #endregion

    #region tower skill

    /// <summary>
    /// Charge of the tower skill: time charged and total time. Ready when both are equal.
    /// </summary>
    public Action<float, float> SendUpdateUISkillBuilder;

    /// <summary>
    /// The skill button was tapped; the player's skill builder assigns its activation here.
    /// </summary>
    public Action SendRequestActiveSkillBuilder;

    #endregion

    #region result screen

    public Action SendNextLevel;

    public Action SendReloadLevel;

    public Action SendGoToMainMenu;

    public Action SendDoubleReward;

    #endregion

    public void Init()
    {
        instance = this;
        SendUpdateTxtMana = null;
    }
}

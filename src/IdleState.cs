/*
 * The AI's idle state. On every update it checks the opponent's army: while the opponent fields no
 * characters it grows its own max mana, and otherwise it spends mana to request heroes until its
 * own army passes three.
 */
using System.Collections.Generic;
using UnityEngine;

public class IdleState : BaseStatePlayer
{
    protected PlayerController playerTargetController;

    protected List<int> listAbleCard = new List<int>();

    public override void Init(PlayerController playerController)
    {
        base.Init(playerController);

        // Two players are assumed: player 0 targets entry 1 of listPlayerController, and any other
        // id targets entry 0.
        if (playerController.idPlayer == 0)
        {
            playerTargetController = playerController.sceneManager.listPlayerController[1];
        }
        else
        {
            playerTargetController = playerController.sceneManager.listPlayerController[0];
        }

        // Card slots holding -1 are skipped; Init appends to the list without clearing it first.
        for (int i = 0; i < playerController.listIdCardBattle.Count; i++)
        {
            if (playerController.listIdCardBattle[i] != -1)
            {
                listAbleCard.Add(playerController.listIdCardBattle[i]);
            }
        }
    }

    public override void StartState()
    {
        base.StartState();
    }

    public override void UpdateState()
    {
        base.UpdateState();

        CheckUpdateMana();
    }

    public virtual void CheckSpawn()
    {
        GetListHeroesEnoughMana();
    }

    public virtual void CheckUpdateMana()
    {
        if (playerTargetController.listCharacter.Count < 1)
        {
            // Upgrades only when mana is strictly over half the current max: with a max of 10,
            // mana 6 upgrades and mana 5 does not.
            if (playerController.currentMana > playerController.currentMaxMana / 2)
            {
                playerController.UpGradeMaxManaCurrent();
            }
        }
        else
        {
            CheckSpawn();
        }
    }

    /// <summary>
    /// Chon heroes con du mana de spawn nhieu Heroes
    /// </summary>
    public void GetListHeroesEnoughMana()
    {
        if (playerController.listCharacter.Count > 3)
        {
            return;
        }

        for (int i = 0; i < listAbleCard.Count; i++)
        {
            int index = DataConfig.HASH_ID_HEORES[listAbleCard[i]];

            // A card counts as affordable only when mana is strictly greater than the shop data
            // cost. Each affordable card is requested once per pass with slot 0. The army check
            // after each request stops the loop early, but a single request may add several
            // characters.
            if (playerController.currentMana > DataController.Instance.shopdataController.listDataHeroes[index].manaCost)
            {
                playerController.RequestSpawnHeroes(listAbleCard[i], 0);
            }

            if (playerController.listCharacter.Count > 3)
            {
                return;
            }
        }
    }
}

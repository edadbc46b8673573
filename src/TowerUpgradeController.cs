/*
 * Builds one TowerElement per shop tower upgrade and keeps them in step with the player's tower
 * levels. An upgrade request arrives through EventBuildUpManager.delegateUpgradeTower. It is
 * checked against a cap tied to the player's level, charged in coins and applied, and then the row
 * is redrawn. Rows are redrawn again on each re-enable after setup.
 */
using System.Collections.Generic;
using UnityEngine;

public class TowerUpgradeController : MonoBehaviour
{
    private TowerUpgradeView towerUpgradeView;
    private List<ShopTowerUpgrade> listTowerUpgrade;
    private ProfileUserController userData;
    private bool isInited;
    private void Awake()
    {
        towerUpgradeView = GetComponent<TowerUpgradeView>();
        listTowerUpgrade = DataController.Instance.shopdataController.listTowerUpgrade;
        userData = DataController.Instance.userController;

        EventBuildUpManager.instance.delegateUpgradeTower += new EventBuildUpManager.MethodWithOneIntParameter(OnTowerUpgrade);
        for (int i = 0; i < listTowerUpgrade.Count; i++)
        {
            // HASH_ID_TOWER_UPGRADE maps the tower id to its avatar index.
            int hash = DataConfig.HASH_ID_TOWER_UPGRADE[listTowerUpgrade[i].id];
             towerUpgradeView.AddNewElement(listTowerUpgrade[i], DataController.Instance.dataResource.listTowerUpgradeAvatar[hash]);
        }

        DrawElements();
        isInited = true;
    }

    private void OnTowerUpgrade(int id)
    {
        TowerUpgradeInventory towerUpgradeData = userData.GetTowerUpgradeInven(id);
        int level = towerUpgradeData.level;
        int maxCap = userData.LevelUser;

        // Blocked only when the tower is both at or above the user level and at least 10. Tower 7
        // with user level 5 passes; tower 10 with user level 8 is blocked; tower 10 with user
        // level 12 passes.
        if (level >= maxCap && level >= 10)
        {
            PopUpManager.instance.ShowComfirm("错误!", "你的建组无法继续升级",null);
            return;
        }

        // The price is that of the next level, level + 1.
        int coinToUpgrade = DataController.GetCoinToPowerUpTowerData(towerUpgradeData.level+1);
        if (userData.coin < coinToUpgrade)
        {
            PopUpManager.instance.AskForExchangeCoin();
            return;
        }

        // Coins are taken before the level-up, using the price read above.
        userData.AddCoin(-coinToUpgrade);
        userData.LevelUpTowerPower(id);
        // Each upgrade also counts one toward the daily and the process UPGRADE_TOWER quests.
        userData.AddQuantityItem((int)DailyQuestTypeId.UPGRADE_TOWER, 1);
        userData.AddQuantityItem((int)ProcessQuestTypeId.UPGRADE_TOWER, 1);

        DrawAnElement(towerUpgradeData);
    }

    private void OnEnable()
    {
        if (!isInited)
            return;
        DrawElements();
    }

   

    void DrawElements()
    {
        List<TowerUpgradeInventory> listData = userData.listTowerUpgrader;
        for (int i = 0; i < listData.Count; i++)
        {
            DrawAnElement(listData[i]);
        }
    }

    void DrawAnElement(TowerUpgradeInventory inventoryData)
    {
        // Each row shows the price of the level after the one in inventory.
        towerUpgradeView.SetDataElement(inventoryData.id, inventoryData.level, DataController.GetCoinToPowerUpTowerData(inventoryData.level+1));
    }
}

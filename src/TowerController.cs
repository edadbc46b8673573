using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A side's tower, on the object of the "Tower"-tagged collider. It holds the tower's health and
/// the owner's mana caps and regen, reports health changes through EventGamePlayManager and tells
/// the scene when it falls.
/// The numbers without an upgrade (hpMax, startMana, endMana, increaseManaWithSecond) and the
/// gain per upgrade level are prefab values set by the scene code.
/// </summary>
public class TowerController : MonoBehaviour
{
    /// <summary>
    /// Owner: 0 player, 1 enemy.
    /// </summary>
    public int idTower;

    [HideInInspector]
    public Transform mtrans;

    /// <summary>
    /// Where the owner's units appear.
    /// </summary>
    public Transform pointSpawn;

    /// <summary>
    /// Aim point of homing shots: the centre of the tower's collider.
    /// </summary>
    [HideInInspector]
    public Vector3 posHit;

    public float hpCurrent;
    public float hpMax = 3000;

    /// <summary>
    /// Owner's mana: first max-mana cap, last cap after all in-battle upgrades, regen per second.
    /// </summary>
    public int startMana = 100;
    public int endMana = 600;
    public float increaseManaWithSecond = 6;

    [Header("Tower upgrades (gain per level above 1)")]
    [Space(10)]
    public float hpBonusLevel = 100;
    public float increaseManaBonusLevel = 0.2f;
    public int endManaBonusLevel = 20;
    public int startManaBonusLevel = 5;

    /// <summary>
    /// Upgrades by their position in the shop's tower-upgrade list.
    /// </summary>
    public const int INDEX_UPGRADE_HP = 0;
    public const int INDEX_UPGRADE_MANA_REGEN = 1;
    public const int INDEX_UPGRADE_MAX_MANA = 2;
    public const int INDEX_UPGRADE_START_MANA = 3;

    [Header("View")]
    [Space(10)]
    public GameObject objShield;
    public GameObject objFxSpawn;
    public float timeFxSpawn = 1f;

    public bool isShield;

    public bool isDie;

    private IEnumerator ieFxSpawn;

    private bool isInit;

    void Awake()
    {
        mtrans = transform;
    }

    /// <summary>
    /// Shows the starting health once the HUD listens (Start runs after the scene's Init).
    /// </summary>
    void Start()
    {
        if (isInit && IsActiveTower())
            SendUpdateInfo();
    }

    /// <summary>
    /// Full health, no shield. Called right after the tower is placed and given its idTower.
    /// </summary>
    public void Init()
    {
        mtrans = transform;
        isDie = false;
        hpCurrent = hpMax;
        SetPosHit();
        SetShield(false);
        if (objFxSpawn != null)
            objFxSpawn.SetActive(false);
        isInit = true;
    }

    /// <summary>
    /// Player tower: each tower upgrade above level 1 adds its gain (see INDEX_UPGRADE_*).
    /// </summary>
    public void InitWithPlayer(List<TowerUpgradeInventory> listUpgrade)
    {
        if (listUpgrade != null)
        {
            for (int i = 0; i < listUpgrade.Count; i++)
            {
                TowerUpgradeInventory upgrade = listUpgrade[i];
                int levelBonus = Mathf.Max(0, upgrade.level - 1);
                switch (DataConfig.HASH_ID_TOWER_UPGRADE[upgrade.id])
                {
                    case INDEX_UPGRADE_HP:
                        hpMax += hpBonusLevel * levelBonus;
                        break;
                    case INDEX_UPGRADE_MANA_REGEN:
                        increaseManaWithSecond += increaseManaBonusLevel * levelBonus;
                        break;
                    case INDEX_UPGRADE_MAX_MANA:
                        endMana += endManaBonusLevel * levelBonus;
                        break;
                    case INDEX_UPGRADE_START_MANA:
                        startMana += startManaBonusLevel * levelBonus;
                        break;
                }
            }
        }

        // The first cap never passes the last one.
        if (startMana > endMana)
            startMana = endMana;

        hpCurrent = hpMax;
    }

    /// <summary>
    /// Enemy tower of the level design: the prefab (chosen by indexTower) holds its health; in a
    /// boss level the tower is shielded until the boss dies.
    /// </summary>
    public void InitWithDataDesign(DesignTowerSpawnCharacter dataDesign, bool isBoss)
    {
        hpCurrent = hpMax;
        SetShield(isBoss);
    }

    /// <summary>
    /// Negative = damage. Ignored after the fall, while shielded (damage only), for a tower of the
    /// chain that is not yet the active one, and after the end of the game. AddHp(0) only redraws.
    /// </summary>
    public void AddHp(float delta)
    {
        if (isDie)
            return;

        if (delta < 0 && (isShield || !IsActiveTower() || IsEndGame()))
            return;

        hpCurrent += delta;
        if (hpCurrent > hpMax)
            hpCurrent = hpMax;
        if (hpCurrent < 0)
            hpCurrent = 0;

        SendUpdateInfo();

        if (hpCurrent <= 0)
        {
            isDie = true;
            TowerDie();
        }
    }

    public void SetShield(bool isActive)
    {
        isShield = isActive;
        if (objShield != null)
            objShield.SetActive(isActive);
    }

    /// <summary>
    /// Summon effect: replayed from the start, hidden after timeFxSpawn.
    /// </summary>
    public void AniSpawnEnemy()
    {
        if (objFxSpawn == null || !gameObject.activeInHierarchy)
            return;

        objFxSpawn.SetActive(false);
        objFxSpawn.SetActive(true);

        if (ieFxSpawn != null)
            StopCoroutine(ieFxSpawn);
        ieFxSpawn = HideFxSpawn();
        StartCoroutine(ieFxSpawn);
    }

    IEnumerator HideFxSpawn()
    {
        yield return Yielders.Get(timeFxSpawn);
        objFxSpawn.SetActive(false);
    }

    private void TowerDie()
    {
        SceneCampaignController campaign = SceneGameController.instance as SceneCampaignController;
        if (campaign != null)
            campaign.SetTowerDie(idTower);
    }

    private void SendUpdateInfo()
    {
        if (EventGamePlayManager.instance != null && EventGamePlayManager.instance.sendUpdateInfoTower != null)
            EventGamePlayManager.instance.sendUpdateInfoTower(this);
    }

    /// <summary>
    /// True for the towers the battle fights over (listTowerActiveController); the other towers
    /// of an enemy chain wait their turn.
    /// </summary>
    private bool IsActiveTower()
    {
        SceneGameController scene = SceneGameController.instance;
        if (scene == null)
            return true;

        return scene.listTowerActiveController.Contains(this);
    }

    private bool IsEndGame()
    {
        SceneGameController scene = SceneGameController.instance;
        return scene != null && scene.isEndGame;
    }

    private void SetPosHit()
    {
        posHit = mtrans.position;
        BoxCollider2D box = GetComponent<BoxCollider2D>();
        if (box != null)
        {
            posHit.x += box.offset.x * mtrans.localScale.x;
            posHit.y += box.offset.y * mtrans.localScale.y;
        }
    }
}

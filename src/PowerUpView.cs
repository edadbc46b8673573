/*
 * Runs the hero power-up panel, where the user steps a target level up or down while the panel
 * keeps a running coin total for every level from the next one up to the target. OpenPanel must
 * run first, because it sets the hero id, the level bounds, the cost and the coin balance that the
 * plus, minus and upgrade handlers read and change. Upgrade closes the panel and passes the chosen
 * level and the summed cost to EventBuildUpManager.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PowerUpView : MonoBehaviour
{
    [SerializeField]
    [Header("UI Element")]
    private GameObject powerUpObj;
    [SerializeField]
    private Image avatar;
    [SerializeField]
    private TextMeshProUGUI information;
    [SerializeField]
    private Text costNTotal;
    [SerializeField]
    private Text lvlFrom;
    [SerializeField]
    private Text lvlTo;
    [SerializeField]
    private Button minusBtn;
    [SerializeField]
    private Button plusBtn;
    [SerializeField]
    private Button upgradeBtn;
    private int cost;
    private int minLvl;
    private int levelUser;
    private int currentLvl;
    private int id;
    private int coin;


    string informationString="{0} \nlvl : {1} (Max : {2})";
    string costAndTotalString = "{0} / {1}";
    string lvlString = "lvl : {0}";

    GameObject infomationGB;
    Text infomationText;
    void Awake()
    {
        infomationGB = information.gameObject;

        // A GameObject can hold only one Graphic, so the TextMeshPro component is destroyed here
        // and Update adds a Text once it is gone; Destroy takes effect at the end of the frame.
        Destroy(information);
        upgradeBtn.onClick.AddListener(OnClickUpgrade);
        plusBtn.onClick.AddListener(OnClickPlusBtn);
        minusBtn.onClick.AddListener(OnClickMinusBtn);
    }

    public void OpenPanel(int idCharacter)
    {
        id = idCharacter;

        ProfileUserController PUC = DataController.Instance.userController;
        HeroesInventory heroInventory = PUC.GetHeroInventory(idCharacter);
        levelUser = PUC.LevelUser;
        // The lowest target is one above the hero's level, so the minus button can't go back down
        // to a level already owned.
        minLvl = heroInventory.level + 1;

        int indexInListHeroUnlock = DataConfig.HASH_ID_HEORES[idCharacter];
        avatar.sprite = DataController.Instance.dataResource.listIconHeroes[indexInListHeroUnlock];


        // The info text is written only after Update has replaced the destroyed label; until then
        // this step is skipped.
        if(information==null)
        {
            infomationText.text = string.Format(informationString, DataController.Instance.shopdataController.listDataHeroes[indexInListHeroUnlock].nameItem,
             DataController.Instance.userController.GetHeroInventory(idCharacter).level, levelUser <= 10 ? 10 : levelUser);
        }
        currentLvl = heroInventory.level + 1;
        lvlFrom.text = string.Format(lvlString, heroInventory.level);
        lvlTo.text = string.Format(lvlString, currentLvl);
        cost = DataController.Instance.GetCoinToPowerUpCharacter(idCharacter, currentLvl);
        coin = PUC.coin;
        costNTotal.text = string.Format(costAndTotalString, cost, coin);
        CheckOnOffButton();
        powerUpObj.SetActive(true);

    }
    void OnClickUpgrade()
    {
        powerUpObj.SetActive(false);
        EventBuildUpManager.instance.OnClickButtonUpgrade(currentLvl,cost);
    }
    void OnClickPlusBtn()
    {
        // The cap is the larger of levelUser and 10: with levelUser 7 the target stops at 10, and
        // with 15 it stops at 15.
        if (currentLvl >= levelUser && currentLvl >= 10)
            return;
        currentLvl++;
        cost += DataController.Instance.GetCoinToPowerUpCharacter(id, currentLvl);
        costNTotal.text = string.Format(costAndTotalString, cost, coin);

        lvlTo.text = string.Format(lvlString, currentLvl);
        CheckOnOffButton();
    }
    void OnClickMinusBtn()
    {
        if (currentLvl <= minLvl)
            return;
        // The cost of the level being removed is subtracted before stepping down, the mirror of
        // the plus handler, which steps up before adding.
        cost -= DataController.Instance.GetCoinToPowerUpCharacter(id, currentLvl);
        currentLvl--;
        costNTotal.text = string.Format(costAndTotalString, cost, coin);

        lvlTo.text = string.Format(lvlString, currentLvl);
        CheckOnOffButton();
    }
    void CheckOnOffButton()
    {
        plusBtn.interactable = !(currentLvl>=levelUser && currentLvl >= 10);
        minusBtn.interactable = currentLvl > minLvl;
    }

    private void Update()
    {

        if (infomationText == null && information == null)
        {
            infomationText = infomationGB.AddComponent<Text>();
            infomationText.font = costNTotal.font;
            infomationText.fontSize = 20;
        }
    }
}

/*
 * Displays one tower upgrade row. SetInformation fills the static text and sets id, and SetData
 * fills the level and price. A click checks the cached price against the player's coin, then the
 * level cap of 50, before sending the id to EventBuildUpManager.OnUpgradeTower.
 */
using UnityEngine;
using UnityEngine.UI;
public class TowerElement :MonoBehaviour
{
    [SerializeField] private Text tittle;
    [SerializeField] private Button helpBtn;
    [SerializeField] private Text levelInfor;
    [SerializeField] private Text describe;
    [SerializeField] private Text coinCost;
    [SerializeField] private Image avatar;
    [SerializeField] private Button upgradeBtn;

    private int coinCostValue;
    private int level;
    /// <summary>
    /// Level 12 gives "12 /50".
    /// </summary>
    private string levelString = "{0} /50";
    private void Awake()
    {
        upgradeBtn.onClick.AddListener(OnClick);
    }

    public int id { get; set; }

    public void SetInformation(ShopTowerUpgrade information, Sprite avatarSpr)
    {
        tittle.text = information.nameItem;
        avatar.sprite = avatarSpr;
        describe.text = information.describe;
        id = information.id;
        avatar.SetNativeSize();
    }

    public void SetData(int level, int coinToUpgrade)
    {
        this.level = level;
        levelInfor.text = string.Format(levelString, level);
        // At level 50 or above the price text is replaced by a fixed label, but coinCostValue
        // still holds the value passed in.
        coinCost.text = level < 50 ? coinToUpgrade.ToString() : "最高 ";
        coinCostValue = coinToUpgrade;
    }

    public void OnClick()
    {
        // The coin check runs first, so a maxed tower with too few coins shows the coin prompt,
        // not the max-level message.
        if (coinCostValue > DataController.Instance.userController.coin)
        {
            PopUpManager.instance.AskForExchangeCoin();
            return;
        }

        if (level >= 50)
        {
            PopUpManager.instance.ShowComfirm("错误", "你已经达到做高等级!!",null);
            return;
        }
        EventBuildUpManager.instance.OnUpgradeTower(id);
    }
}

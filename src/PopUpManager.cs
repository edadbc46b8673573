/*
 * One shared pop-up dialog has two layouts: a yes/no question and a one-button confirmation. Each
 * layout fills the title and body text and stores callbacks that the buttons run later. Awake
 * registers the singleton, wires OK and No to ShowOff, and wires Yes to OnClicked. The AskFor
 * helpers are canned questions whose yes action opens an exchange or shows a video.
 */
using Sample;
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour
{
    [SerializeField] private GameObject    popUp;
    [SerializeField] private Text content;
    [SerializeField] private Text tittle;

    [SerializeField] private Button okBtn;
    [SerializeField] private Button yesBtn;
    [SerializeField] private Button noBtn;

    private Constant.SimpleMethod onClickOk;
    private Constant.SimpleMethod onPopUpHide;

    public static PopUpManager instance;

    /// <summary>
    /// The first instance becomes PopUpManager.instance, and any later one destroys its own
    /// GameObject.
    /// </summary>
    private void Awake()
    {
        if (PopUpManager.instance == null)
        {
            PopUpManager.instance = this;
        }
        else if (PopUpManager.instance != this)
        {
            Destroy(this.gameObject);
        }

        okBtn.onClick.AddListener(ShowOff);
        noBtn.onClick.AddListener(ShowOff);
        yesBtn.onClick.AddListener(OnClicked);
    }

    /// <summary>
    /// Hides the pop-up directly and runs the yes callback. The hide callback is not invoked on
    /// this path, and onClickOk is not cleared.
    /// </summary>
    private void OnClicked()
    {
        popUp.SetActive(false);
        if (onClickOk != null)
            onClickOk();
    }

    public void ShowOff()
    {
        // Returning early when the pop-up is already hidden keeps the hide callback from firing
        // twice.
        if (popUp.activeSelf == false) return;
        popUp.SetActive(false);

        if (onPopUpHide != null)
        {
            onPopUpHide();
            // Cleared after use, so a later hide without a new Show call runs nothing.
            onPopUpHide = null;
        }
    }

    public void ShowInstanceID()
    {
        print(this.GetInstanceID());
    }

    public void ShowAskQuestion(string Title, string Content, Constant.SimpleMethod clickYesDelegate,
        Constant.SimpleMethod clickNoDelegate = null)
    {

        yesBtn.gameObject.SetActive(true);
        noBtn.gameObject.SetActive(true);
        okBtn.gameObject.SetActive(false);

        popUp.SetActive(true);
        tittle.text = Title;
        content.text = Content;
        onClickOk = clickYesDelegate;
        // The no-delegate is stored as the hide callback, which the No button runs through
        // ShowOff.
        onPopUpHide = clickNoDelegate;
    }

    public void ShowComfirm(string Title, string Content, Constant.SimpleMethod _clicked = null)
    {
        yesBtn.gameObject.SetActive(false);
        noBtn.gameObject.SetActive(false);
        okBtn.gameObject.SetActive(true);

        popUp.SetActive(true);
        tittle.text = Title;
        content.text = Content;
        // With only OK visible, this callback runs when OK is pressed and the pop-up hides.
        onPopUpHide = _clicked;
    }

    public void AskForExchangeCoin()
    {
        ShowAskQuestion("没有足够的金币!", "是否打开交易所? ", () =>
        {
            // open exchange show coin
            ExchangeManager.instance.ShowExchange(UnitExchange.Coin);
        });
    }

    public void AskForExchangeStamina()
    {
        ShowAskQuestion("没有足够的体力!", "是否去兑换换体力?", () =>
        {
            // open exchange show power stamina
            ExchangeManager.instance.ShowExchange(UnitExchange.Stamina);
        });
    }

    public void AskForBuyGem()
    {
        instance.ShowAskQuestion("没有足够的宝石!", "是否免费领取?", () =>
        {
            YAdsController.ShowVideo(4, "看视频免费领宝石");
        });
    }
}

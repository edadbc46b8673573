/*
 * Drives the end-of-level panel. OpenPanel picks the win or lose layout and, on a win, parks the
 * win group at a start position with the information group invisible. SetDataWin fills the reward
 * texts and spawns one reward tile per card or equipment entry the caller flags. ShowAnimStar then
 * runs a coroutine that plays the Spine intro, reveals stars in half-second steps, fades the
 * information in, slides the win group to its end point, and only then makes the panel
 * interactive. Init wires the buttons and adds a double-reward button cloned from the restart
 * button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;

public class GameOverView : MonoBehaviour
{

    [SerializeField] private GameObject objWin;
    [SerializeField] private GameObject objLose;
    [SerializeField] private Button btnNext;
    [SerializeField] private Button btnRestart;
    [SerializeField] private Button btnMenu;
    [SerializeField] private Button btnQuit;
    [SerializeField] private Button btnPlayAgain;

    [SerializeField] private Text txtCoin;
    [SerializeField] private Text txtExp;
    [SerializeField] private Text txtGem;

    /// <summary>
    /// Template copied once for each card or equipment reward that is shown.
    /// </summary>
    [SerializeField] private RewardItemElement elementReward;
    [SerializeField] private Transform transElementParent;

    /// <summary>
    /// starListObject, listAnimationStar and listString are indexed together in IDoStar, so their
    /// order must match, and the first and third must be at least as long as listAnimationStar.
    /// </summary>
    [SerializeField] private GameObject[] starListObject;
    [SerializeField] private Animation[] listAnimationStar;
    [SerializeField] private string[] listString;
    [SerializeField] private SkeletonGraphic skeletonGraphicWin;
    [SerializeField] private SkeletonGraphic skeletonGraphicLose;

    private bool isWin;

    [SerializeField] private Transform startWinTrans;
    [SerializeField] private Transform endAnim;
    [SerializeField] private CanvasGroup canvasGroupInformation;
    [SerializeField] private GameObject winBoomEffect;
    [SerializeField] private GameObject loseBoomEffect;
    /// <summary>
    /// Created in Init by cloning the restart button, and only while that button is active; until
    /// then it is null.
    /// </summary>
    GameObject btnDoubleRewards = null;

    public void OpenPanel(bool isWin)
    {
        objWin.SetActive(isWin);
        objLose.SetActive(!isWin);
        // Kept for IDoStar, which uses it to choose the win or lose Spine animation.
        this.isWin = isWin;
        if (isWin)
        {
            // Starting at startWinTrans lets IDoStar slide the win group horizontally to endAnim,
            // and this zero alpha is faded to 1 there.
            objWin.transform.position = startWinTrans.position;
            canvasGroupInformation.alpha = 0;
        }
    }

    private void BoomShow()
    {
        // Reached only through the delayed Invoke in SetWinLoseAnimation; both effect objects are
        // switched on whatever the outcome.
        winBoomEffect.SetActive(true);
        loseBoomEffect.SetActive(true);
        AudioAssistant.Shot(StringHelper.WIN_BOARD);
    }

    /// <summary>
    /// listCard and listEquip run parallel to rewarder.listCards and rewarder.listItems: entry i
    /// being true shows a tile for reward i. For example, listCard = {true, false} with two cards
    /// shows only the first card. Each flag list must be at least as long as its reward list.
    /// </summary>
    public void SetDataWin(RewardCampaign rewarder, List<bool> listCard, List<bool> listEquip, int numberStar, bool isAllowReceivedDiamond)
    {
        if (rewarder == null)
        {
            Debug.Log("Reward is null");
            return;
        }

        // Each amount is shown as "+ N", so 150 coins becomes "+ 150"; DoAnimTextBonus later
        // replays these same strings.
        string val = string.Format("+ {0}", rewarder.quantityCoin);
        txtCoin.text = val;
        val = string.Format("+ {0}", rewarder.quantityExp);
        txtExp.text = val;
        val = string.Format("+ {0}", rewarder.quantityDiamond);
        txtGem.text = val;
        // The gem text is still filled while hidden, and its active state later decides whether
        // DoAnimTextBonus animates it.
        txtGem.gameObject.SetActive(isAllowReceivedDiamond);

        // All stars are hidden here so IDoStar can reveal only the earned ones.
        for (int i = 0; i < starListObject.Length; i++)
        {
            starListObject[i].SetActive(false);
        }

        if (rewarder.listCards.Count > 0)
        {
            for (int index = 0; index < rewarder.listCards.Count; index++)
            {
                if (listCard[index])
                {
                    int idCard = rewarder.listCards[index].id;
                    var cardAvatar = DataController.Instance.GetAvatarHeroesByIDCards(idCard);
                    // Card pieces and equipment share one border lookup, told apart by the
                    // DataItemType argument.
                    var cardBorder = DataController.Instance.GetBoarderItemOrCard(idCard, DataItemType.CARD_PIECE);
                    AddNewRewardItemShow(cardBorder, cardAvatar);
                }
            }
        }

        if (rewarder.listItems.Count > 0)
        {
            for (int index = 0; index < rewarder.listItems.Count; index++)
            {
                if (listEquip[index])
                {
                    int itemId = rewarder.listItems[index].id;
                    var itemAvatar = DataController.Instance.GetItemAvatar(itemId);
                    var itemBorder = DataController.Instance.GetBoarderItemOrCard(itemId, DataItemType.EQUIPMENT);
                    AddNewRewardItemShow(itemBorder, itemAvatar);
                }
            }
        }

        // In the tutorial the player cannot move on, replay or double the reward from this screen.
        if(SceneGameController.instance.isTut)
        {
            btnNext.gameObject.SetActive(false);
            btnRestart.gameObject.SetActive(false);
            btnDoubleRewards.SetActive(false);

        }
    }

    public void SetInteractiveNext(bool istrue)
    {
        btnNext.interactable = istrue;
    }
    /// <summary>
    /// Started by ShowAnimStar. Every star slot waits 0.5 s whether it is earned or not. With three
    /// slots and numberStar 2, stars appear at 0.5 s and 1.0 s, the third slot passes silently at
    /// 1.5 s, and the information fade starts at 2.0 s.
    /// </summary>
    IEnumerator IDoStar(int numberStar)
    {
        SetWinLoseAnimation(isWin);
        // Input on the information group stays off until the slide has finished, so its buttons
        // cannot be pressed mid-animation.
        canvasGroupInformation.interactable = false;

        for (int i = 0; i < listAnimationStar.Length; i++)
        {
            yield return Yielders.Get(0.5f);
            if (i < numberStar)
            {
                starListObject[i].SetActive(true);
                listAnimationStar[i].Play(listString[i]);
            }
        }
        yield return Yielders.Get(0.5f);

        // The fade, the slide and the text scramble all start together. The next half-second wait
        // matches the fade and slide, while the scramble runs for one second.
        canvasGroupInformation.DOFade(1, 0.5f);
        DoAnimTextBonus();
        objWin.transform.DOMoveX(endAnim.position.x, 0.5f);
        yield return Yielders.Get(0.5f);
        // FindObjectOfType needs a SceneCampaignController in the scene here. An interstitial is
        // shown only when both that controller and the user's ad setting allow it; either way the
        // group then becomes interactive.
        if (FindObjectOfType<SceneCampaignController>().IsAllowShow())
        {
            if (DataController.Instance.userController.IsAllowShowAds())
            {
                Singleton<AdmobAds>.Instance.ShowInterstitial();
            }
            canvasGroupInformation.interactable = true;
        }
        else
        {
            canvasGroupInformation.interactable = true;
        }
        // Cleared only after the whole sequence has run, so it stays set if the coroutine is
        // stopped early.
        GameMannager.isWillShowAnim = false;
    }

    /// <summary>
    /// Tweens each text to the string it already holds: with ScrambleMode.Numerals, digits flicker
    /// for one second before settling on the same value. The gem text is skipped while hidden.
    /// </summary>
    private void DoAnimTextBonus()
    {
        string value = txtCoin.text;
        txtCoin.DOText(value, 1, richTextEnabled: true, ScrambleMode.Numerals);
        value = txtExp.text;
        txtExp.DOText(value, 1, richTextEnabled: true, ScrambleMode.Numerals);
        if (txtGem.gameObject.activeInHierarchy)
        {
            value = txtGem.text;
            txtGem.DOText(value, 1, richTextEnabled: true, ScrambleMode.Numerals);
        }
    }
    /// <summary>
    /// Plays "start" once and then queues a looping "idle" on track 0. Under Spine's queuing rules,
    /// the win idle begins 1.8 s after "start" begins, and the lose idle's zero delay queues it
    /// after "start" ends. BoomShow fires at 0.25 s through Invoke by method name, so renaming that
    /// method stops the call.
    /// </summary>
    public void SetWinLoseAnimation(bool isWin)
    {
        if (isWin)
        {
            skeletonGraphicWin.AnimationState.SetAnimation(0, "start", false);
            Invoke("BoomShow", 0.25f);
            skeletonGraphicWin.AnimationState.AddAnimation(0, "idle", true, 1.8f);
        }
        else
        {
            skeletonGraphicLose.AnimationState.SetAnimation(0, "start", false);
            Invoke("BoomShow", 0.25f);
            skeletonGraphicLose.AnimationState.AddAnimation(0, "idle", true, 0);
        }
    }


    public void ShowAnimStar(int numberStar)
    {
        StartCoroutine(IDoStar(numberStar));
    }

    /// <summary>
    /// Each call adds a new copy under transElementParent. SetParent with false keeps the
    /// template's local layout rather than its world position, and SetData activates the copy.
    /// </summary>
    private void AddNewRewardItemShow(Sprite bounder, Sprite avatar)
    {
        RewardItemElement item = Instantiate(elementReward);
        item.transform.SetParent(transElementParent,false);
        item.SetData(bounder, avatar);
    }

    /// <summary>
    /// Each call moves the next-button row another 120 units left, shrinks the three buttons to 80%
    /// again, and adds their listeners again, so it belongs to a single setup pass.
    /// </summary>
    public void Init()
    {
        Debug.Log(btnNext.transform.parent.name + "名字");
        Debug.Log(btnNext.transform.parent.position);
        btnNext.transform.parent.position -= new Vector3(120, 0, 0);
        btnNext.onClick.AddListener(OnClickNext);
        btnNext.transform.localScale = new Vector3(btnNext.transform.localScale.x * 0.8f, btnNext.transform.localScale.y * 0.8f, btnNext.transform.localScale.z * 0.8f);
        btnMenu.onClick.AddListener(OnClickGoToMainMenu);
        btnMenu.transform.localScale = new Vector3(btnMenu.transform.localScale.x * 0.8f, btnMenu.transform.localScale.y * 0.8f, btnMenu.transform.localScale.z * 0.8f);
        btnRestart.onClick.AddListener(OnClickRestart);
        btnRestart.transform.localScale = new Vector3(btnRestart.transform.localScale.x * 0.8f, btnRestart.transform.localScale.y * 0.8f, btnRestart.transform.localScale.z * 0.8f);
        btnPlayAgain.onClick.AddListener(OnClickRestart);
        btnQuit.onClick.AddListener(OnClickGoToMainMenu);

        // Cloning the restart button gives the double-reward button the same look, scale and
        // parent. Clearing its listeners before attaching OnClickDoubleRewards leaves one handler
        // even after repeated Init calls.
        if (btnRestart.gameObject.activeSelf)
        {
            if (btnDoubleRewards == null)
            {
                btnDoubleRewards = Instantiate(btnRestart.gameObject);
            }
            else
            {
                btnDoubleRewards.SetActive(true);
            }
            btnDoubleRewards.transform.parent = btnRestart.transform.parent;
            btnDoubleRewards.transform.localScale = btnRestart.transform.localScale;
            btnDoubleRewards.GetComponentInChildren<Text>().text = "双倍奖励";
            btnDoubleRewards.GetComponent<Button>().onClick.RemoveAllListeners();
            btnDoubleRewards.GetComponent<Button>().onClick.AddListener(OnClickDoubleRewards);
        }
    }

    /// <summary>
    /// Each button handler raises its event only when a subscriber exists, and then plays the click
    /// sound.
    /// </summary>
    private void OnClickNext()
    {
        if (EventGamePlayManager.instance.SendNextLevel != null)
        {
            EventGamePlayManager.instance.SendNextLevel();
        }

        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
    }



    private void OnClickGoToMainMenu()
    {
        if (EventGamePlayManager.instance.SendGoToMainMenu != null)
        {
            EventGamePlayManager.instance.SendGoToMainMenu();
        }
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
    }

    private void OnClickRestart()
    {
        if (EventGamePlayManager.instance.SendReloadLevel != null)
        {
            EventGamePlayManager.instance.SendReloadLevel();
        }
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
    }

    /// <summary>
    /// Requests a rewarded video and hides the button at once, so it can be pressed only once per
    /// Init.
    /// </summary>
    private void OnClickDoubleRewards()
    {
        YAdsController.ShowVideo(6, "双倍奖励", "");
        btnDoubleRewards.SetActive(false);
    }
}

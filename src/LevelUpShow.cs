/*
 * Shows the level-up board. Once any pending animation has finished, it looks up that level's
 * reward asset from DataController's shop data, tweens the stamina, coin and gem amounts into
 * their texts, fills pooled hero portraits and plays the Spine intro. Reward assets are indexed by
 * level minus one.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;

public class LevelUpShow : MonoBehaviour {
    public static LevelUpShow instance;
    [SerializeField] private GameObject board;
    private List<LevelUpRewardData> listRewardData;

    [SerializeField] private Text staminaBonus;
    [SerializeField] private Text coinBonus;
    [SerializeField] private Text gemBonus;
    [SerializeField] private Text txtLevel;

    [SerializeField] private Transform parentCharacterShow;
    [SerializeField] private Image characterObject;
    [SerializeField] private SkeletonGraphic skeletonGraphic;
    private List<Image> listReward = new List<Image>();

    
    private void Awake() {
        if (instance == null) {
            instance = this;
        }
        else if (instance != this) {
            Destroy(gameObject);
        }
        board.SetActive(false);
        // Pools five portrait images once, so a level can show at most five hero rewards.
        for (int i = 0;i< 5;i++) {
            Image image = Instantiate(characterObject);
            image.transform.SetParent(parentCharacterShow, false);
            listReward.Add(image);
        }
        listRewardData = DataController.Instance.shopdataController.listLevelUpReward;
    }
    
    public void ShowLevelUp(int level) {
        StartCoroutine(IShowLevel(level));
    }

    private IEnumerator IShowLevel(int level) {
        // Waits while GameMannager reports another animation pending, so the board does not open
        // over it.
        if (GameMannager.isWillShowAnim) {
            yield return new WaitUntil(()=> !GameMannager.isWillShowAnim);
        }

        AudioAssistant.Shot(StringHelper.LEVEL_UP_SOUND);
        // Level 1 maps to index 0, so level must be between 1 and the number of reward assets.
        LevelUpRewardData levelUpRewardData = listRewardData[level - 1];
        txtLevel.text = level.ToString();
        // DOText types the new value over one second with rich text enabled and every character
        // scrambled.
        staminaBonus.DOText(string.Format("+ {0}", levelUpRewardData.GetQuantityOfValue(BaseDataUserID.ID_STAMINA)), 1, true, ScrambleMode.All);        
        coinBonus.DOText(string.Format("+ {0}", levelUpRewardData.GetQuantityOfValue(BaseDataUserID.ID_COIN)), 1, true, ScrambleMode.All);
        gemBonus.DOText(string.Format("+ {0}", levelUpRewardData.GetQuantityOfValue(BaseDataUserID.ID_GEM)), 1, true, ScrambleMode.All);
        // Hides every pooled portrait first so heroes from a previous level do not stay visible.
        ClearCharacterReward();

        Sprite spriteSet = null;
        for (int i = 0;i< levelUpRewardData.listIdCharacter.Count;i++) {
            spriteSet = DataController.Instance.GetAvatarHeroesByIDHeroes((int)levelUpRewardData.listIdCharacter[i]);
            listReward[i].sprite = spriteSet;
            listReward[i].gameObject.SetActive(true);
        }
        board.SetActive(true);

        Text[] listText = board.GetComponentsInChildren<Text>();
        foreach (Text text in listText) {
            Debug.Log(text.text+"胜利文本");
        }

        // The level number stays hidden while the Spine "start" animation plays, with "idle"
        // queued to loop after it, and reappears after Yielders.Get(1).
        txtLevel.gameObject.SetActive(false);
        skeletonGraphic.AnimationState.SetAnimation(0, "start", false);        
        skeletonGraphic.AnimationState.AddAnimation(0, "idle",true,0);
        yield return Yielders.Get(1);
        txtLevel.gameObject.SetActive(true);
    }

    private void ClearCharacterReward() {
        for (int i = 0;i<listReward.Count;i++) {
            listReward[i].gameObject.SetActive(false);
        }
    }
}

/*
 * Runs the first-level tutorial as a numbered step machine driven by stepCurrent. When the
 * tutorial is not done, StartState forces the first level of the first chapter at normal
 * difficulty and runs step 0. Otherwise it asks for the game to start. Steps 0, 1 and 5 advance
 * stepCurrent themselves and then wait for RequestNextTut, which reacts only at steps 1, 2 and 6.
 * The other steps arm one boolean flag that a Check method polls each frame; when its condition
 * holds, that method clears the flag, increments the step and runs the next one. Steps highlight
 * UI by adding Canvas components with overrideSorting, pause by setting Time.timeScale to 0, and
 * finish by saving a completion flag.
 */
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;

using DG.Tweening;

public class TutorialGamePlayState : StateFsm {

	protected SceneCampaignController sceneController;

	protected GamePlayStateController stateController;

	private UITutorialLevel0 uiTutorialLevel0;

	private UIBattlerController uiBatttleController;

	/// <summary>
	/// Index-aligned with uiBattleController.listElementCardBattle; filled once in step 0.
	/// </summary>
	private List<Canvas> listCanvasElementCards = new List<Canvas> ();

	private Canvas canvasMana;

	private Canvas canvasMagicSpell;

	private SortingLayer layerTutorial;

	/// <summary>
	/// Sorting order given to elements a step highlights; later steps drop them back to 1.
	/// </summary>
	private int orderLayerTutorial = 111;

	private string nameLayerTutorial = "UI";

	private int stepCurrent = 0;

	private bool isCheckTutSpawnCharacter = false;

	private bool isCheckTutSpawnedCharacter = false;

	private bool isCheckActiveS3Character = false;

	private bool isCheckActivedS3Character = false;

	private bool isCheckClickHeroes = false;

	private bool isCheckTutUpgradeBase = false;

	private bool isCheckTutUpgradedBase = false;

	private bool isCheckTutActiveSMagicSpell = false;

	private bool isCheckTutActivedSMagicSpell = false;

	/// <summary>
	/// Mana threshold that CheckSpawnCharacter compares directly against the player's current mana.
	/// </summary>
	private float manaCostSpawnRugoe = 30.0f;

	private DG.Tweening.Tweener tweenTxtNPC;

	/// <summary>
	/// Position of the first character when its special skill became ready;
	/// CheckClickPosHeroesActiveS3 measures touches against it.
	/// </summary>
	private Vector3 posCharacterActiveS3 = new Vector3(0,0,0);

	private string txtStep1RecommendSummonHero = "点击图标召唤英雄.\n你的英雄将自动攻击敌人的英雄和建筑.";

	private string txtStep2RecommendCostsSummoning = "召唤需要配消耗法力值,请等待你的法力恢复,法力值显示再下面的图标之中";

	private string txtStep3SummonHeroe = "你的英雄准备好呗召唤了.\n点击图标即可召唤!";

	private string txtStep4RecommendS3 = "你的英雄技能已经准备完成. 点击你的英雄使用技能!";

	private string txtStep5ActiveS3 = "每个英雄都有独特的技能.\n更急战场的情况合理使用!";

	private string txtStep6RecommendUpgradeBase = "点击图标升级你的建筑.\n他不仅会加快你的法力值恢复速度,也会提升最大的法力值.";

	private string txtStep7ActiveSillBase = "点击图标使用特殊技能.\n传奇野猪会冲向敌人";

	public TutorialGamePlayState(){

	}

	public override void Init (StateControllerFsm stateController)
	{
		this.stateController = (GamePlayStateController)stateController;
		sceneController = this.stateController.sceneController;

		// Plain assignment, so it replaces any handler set before.
		EventGamePlayManager.instance.SendRequestNextStepTut = RequestNextTut;
	}

	public override void StartState ()
	{
		if (!IsTutorialed ()) {
			#region SET TUTORIAL

			SceneCampaignController scene = sceneController;
			// Filled here because the next lines read shop data through it.
			if(sceneController.dataController == null){
				sceneController.dataController = DataController.Instance;
			}

			LevelCampaign levelCampaign = sceneController.dataController.shopdataController.listChapterCampaign[0].listLevelsCampaign[0];

			GameMannager.currentLevelCampaignId = levelCampaign.id;
			scene.levelCampaign = levelCampaign.id;
			// The reward is looked up twice, once for the global session value and once for the
			// scene.
			GameMannager.currentLevelReward = levelCampaign.GetReward (LevelDifficult.NORMAL);
			scene.rewarder = levelCampaign.GetReward (LevelDifficult.NORMAL);
			GameMannager.levelDifficult = LevelDifficult.NORMAL;
			scene.levelDiff = LevelDifficult.NORMAL;
			sceneController.isTut = true;
			#endregion
			NextStepTut ();
		} else {
			NextState ();
		}


	}

	/// <summary>
	/// Checks run in this order on every update, so a check that fires can arm a later one in the
	/// list, which is then tested in the same frame.
	/// </summary>
	public override void UpdateState ()
	{
		CheckSpawnCharacter ();
		CheckSpawnedCharacter ();
		CheckActiveS3Character ();
		CheckActivedS3Character ();
		CheckClickPosHeroesActiveS3 ();
		CheckUpgradeBase ();
		CheckUpgradedBase ();
		CheckActiveMagicSpell ();
		CheckActivedMagicSpell ();
	}

	public override void EndState ()
	{
		
	}

	private void CheckSpawnCharacter()
	{
		if (!isCheckTutSpawnCharacter)
			return;
		// Player 0 is the local player in all checks.
		if (sceneController.listPlayerController [0].currentMana >= manaCostSpawnRugoe) {
			isCheckTutSpawnCharacter = false; 
			stepCurrent = stepCurrent + 1;
			NextStepTut ();
		}
	}

	private void CheckSpawnedCharacter()
	{
		if (!isCheckTutSpawnedCharacter)
			return;
		if (sceneController.listPlayerController [0].listCharacter.Count >= 1) {
			isCheckTutSpawnedCharacter = false; 
			stepCurrent = stepCurrent + 1;
			NextStepTut ();
		}
	}

	private void CheckActiveS3Character()
	{
		if (!isCheckActiveS3Character)
			return;
		// Safe to index character 0 only because this flag is armed after the spawn check saw at
		// least one character.
		if (sceneController.listPlayerController [0].listCharacter[0].stateParameter.isAbleSkillSpecial) {
			isCheckActiveS3Character = false; 
			stepCurrent = stepCurrent + 1;
			NextStepTut ();
			// Recorded after step 5 has already placed the hand on this character.
			posCharacterActiveS3 = sceneController.listPlayerController[0].listCharacter[0].mtrans.position;
		}
	}

	private void CheckActivedS3Character()
	{
		if (!isCheckActivedS3Character)
			return;
		if (!sceneController.listPlayerController [0].listCharacter[0].stateParameter.isAbleSkillSpecial) {
			isCheckActivedS3Character = false; 
			stepCurrent = stepCurrent + 1;
			NextStepTut ();
			// Stops the touch check so later touches no longer change timeScale.
			isCheckClickHeroes = false;
		}
	}

	private void CheckClickPosHeroesActiveS3()
	{
		if (!isCheckClickHeroes)
			return;
		// Touching within 1 world unit of the recorded hero position restores normal time after
		// step 6 paused it.
		if (Vector3.Distance (posCharacterActiveS3, sceneController.listPlayerController [0].posTouch) < 1) {
			Time.timeScale = 1.0f;
		}
	}

	private void CheckUpgradeBase()
	{
		if (!isCheckTutUpgradeBase)
			return;
		PlayerController player = sceneController.listPlayerController [0];
		if (player.currentMana >= player.costUpgradeMana) {
			isCheckTutUpgradeBase = false; 
			stepCurrent = stepCurrent + 1;
			NextStepTut ();
		}
	}

	private void CheckUpgradedBase()
	{
		if (!isCheckTutUpgradedBase)
			return;
		PlayerController player = sceneController.listPlayerController [0];
		// The upgrade is detected by mana falling below the upgrade cost, not by an upgrade event.
		if (player.currentMana < player.costUpgradeMana) {
			isCheckTutUpgradedBase = false; 
			stepCurrent = stepCurrent + 1;
			NextStepTut ();
		}
	}

	private void CheckActiveMagicSpell()
	{
		if (!isCheckTutActiveSMagicSpell)
			return;
		if (sceneController.listPlayerController [0].skillBuilder.isAbleToActiveSkill) {
			isCheckTutActiveSMagicSpell = false; 
			stepCurrent = stepCurrent + 1;
			NextStepTut ();
		}
	}

	private void CheckActivedMagicSpell()
	{
		if (!isCheckTutActivedSMagicSpell)
			return;
		if (!sceneController.listPlayerController [0].skillBuilder.isAbleToActiveSkill) {
			isCheckTutActivedSMagicSpell = false; 
			stepCurrent = stepCurrent + 1;
			NextStepTut ();
		}
	}

	private void NextState()
	{
		EventGamePlayManager.instance.SendRequestStartGame ();
	}

	private bool IsTutorialed()
	{
		int tutorialed = PlayerPrefs.GetInt("tutorialLevel0", 0);

		// Any scene whose levelCampaign is above 0 skips the tutorial, even if the flag was never
		// saved.
		return sceneController.levelCampaign > 0 || tutorialed != 0;
	}

	private void NextStepTut()
	{
		switch (stepCurrent) {
		case 0:
			uiBatttleController = sceneController.uiBattleController;
			GameObject objTutorial = GameObject.Instantiate (uiBatttleController.objCanvasTutorial);
			uiTutorialLevel0 = objTutorial.GetComponent<UITutorialLevel0> ();
			uiTutorialLevel0.Init ();
			for (int i = 0; i < uiBatttleController.listElementCardBattle.Count; i++) {
				// Each card gets its own Canvas so overrideSorting can lift it above other UI.
				listCanvasElementCards.Add(uiBatttleController.listElementCardBattle [i].gameObject.AddComponent<Canvas> ());
				listCanvasElementCards[i].overrideSorting = true;
				listCanvasElementCards[i].sortingOrder = orderLayerTutorial;
				listCanvasElementCards[i].sortingLayerName = nameLayerTutorial;
			}

			sceneController.uiBattleController.btnPause.gameObject.SetActive (false);
			// Step 0 advances to 1 itself, then waits for RequestNextTut.
			stepCurrent = stepCurrent + 1;
			uiTutorialLevel0.SetActiveHand (false);
			uiTutorialLevel0.txtNPC.text = string.Empty;
			uiTutorialLevel0.objNPC.SetActive (true);
			ShowAniTxt (txtStep1RecommendSummonHero);
			break;
		case 1:
			for (int i = 0; i < uiBatttleController.listElementCardBattle.Count; i++) {
				listCanvasElementCards [i].sortingOrder = 1;
			}
			canvasMana = sceneController.uiBattleController.uiManaController.gameObject.AddComponent<Canvas> ();
			canvasMana.overrideSorting = true;
			canvasMana.sortingOrder = orderLayerTutorial;
			canvasMana.sortingLayerName = nameLayerTutorial;
			stepCurrent = stepCurrent + 1;
			uiTutorialLevel0.txtNPC.text = string.Empty;
			ShowAniTxt (txtStep2RecommendCostsSummoning);
			break;
		case 2:
			canvasMana.sortingOrder = 1;
			isCheckTutSpawnCharacter = true;
			uiTutorialLevel0.SetActiveMaskALL (false);
			canvasMana.gameObject.AddComponent<GraphicRaycaster> ();
			// The game is started only here, after the first two explanation steps.
			EventGamePlayManager.instance.SendRequestStartGame ();
			break;
		case 3:
			// Pauses until the player summons; CheckSpawnedCharacter then runs step 4, which
			// resumes.
			Time.timeScale = 0.0f;
			uiTutorialLevel0.SetActiveMaskALL (true);
			for (int i = 0; i < uiBatttleController.listElementCardBattle.Count; i++) {
				listCanvasElementCards [i].sortingOrder = orderLayerTutorial;
				uiBatttleController.listElementCardBattle [i].gameObject.AddComponent<GraphicRaycaster> ();
				isCheckTutSpawnedCharacter = true;
			}
			uiTutorialLevel0.objNPC.transform.localScale = new Vector3 (-1, 1, 1);
			uiTutorialLevel0.objTxt.transform.localScale = new Vector3 (-1, 1, 1);
			ShowAniTxt (txtStep3SummonHeroe);
			uiTutorialLevel0.SetActiveHand (true);
			int indexElementCard = 0;
			for (int i = 0; i < listCanvasElementCards.Count; i++) {
				// Points the hand at the tutorial hero's card, or at card 0 if none matches.
				if (uiBatttleController.listElementCardBattle [i].idHero == ProfileUserController.ID_HERO_TUTORIAL) {
					indexElementCard = i;
				}
			}
			uiTutorialLevel0.SetPositionHand (listCanvasElementCards [indexElementCard].transform.position);
			break;
		case 4:
			Time.timeScale = 1.0f;
			for (int i = 0; i < uiBatttleController.listElementCardBattle.Count; i++) {
				listCanvasElementCards [i].sortingOrder = 1;
				listCanvasElementCards [i].overrideSorting = false;
			}
			uiTutorialLevel0.SetActiveMaskALL (false);
			uiTutorialLevel0.SetActiveHand (false);
			isCheckActiveS3Character = true;
			break;
		case 5:
			uiTutorialLevel0.SetActiveMaskALL (true);
			uiTutorialLevel0.objMaskDark.SetActive (false);
			uiTutorialLevel0.SetActiveHand (true);
			uiTutorialLevel0.SetPositionHand (sceneController.listPlayerController [0].listCharacter [0].transform.position);
			Time.timeScale = 0.0f;
			// Advances to 6 and waits for RequestNextTut to arm the skill checks.
			stepCurrent = stepCurrent + 1;
			ShowAniTxt (txtStep4RecommendS3);
			break;
		case 6:
			uiTutorialLevel0.objNPC.SetActive (false);
			isCheckActivedS3Character = true;
			// Stays paused until a touch near the hero resumes time through
			// CheckClickPosHeroesActiveS3.
			Time.timeScale = 0.0f;
			isCheckClickHeroes = true;
			break;
		case 7:
			uiTutorialLevel0.SetActiveMaskALL (false);
			uiTutorialLevel0.objMaskDark.SetActive (true);
			uiTutorialLevel0.objNPC.SetActive (true);
			ShowAniTxt (txtStep5ActiveS3);
			Time.timeScale = 1.0f;
			// The upgrade check arms while time runs, so step 8 pauses once mana reaches the
			// upgrade cost.
			isCheckTutUpgradeBase = true;
			break;
		case 8:
			Time.timeScale = 0.0f;
			uiTutorialLevel0.SetActiveMaskALL (true);
			canvasMana.sortingOrder = orderLayerTutorial;
			isCheckTutUpgradedBase = true;
			uiTutorialLevel0.objNPC.transform.localScale = new Vector3 (1, 1, 1);
			uiTutorialLevel0.objTxt.transform.localScale = new Vector3 (1, 1, 1);
			ShowAniTxt (txtStep6RecommendUpgradeBase);
			uiTutorialLevel0.SetActiveHand (true);
			uiTutorialLevel0.SetPositionHand (uiBatttleController.uiManaController.btUpManaMax.transform.position);
			break;
		case 9:
			Time.timeScale = 1.0f;
			uiTutorialLevel0.SetActiveMaskALL (false);
			canvasMana.sortingOrder = 1;
			isCheckTutActiveSMagicSpell = true;
			uiTutorialLevel0.SetActiveHand (false);
			sceneController.listPlayerController [0].skillBuilder.ActivetSkillLateMinute (1.0f);
			break;
		case 10:
			Time.timeScale = 0.0f;
			uiTutorialLevel0.SetActiveMaskALL (true);
			// A separate Canvas on the skill button lifts it above the tutorial mask; step 11
			// lowers it again.
			canvasMagicSpell = sceneController.uiBattleController.uiMagicSkillController.btSkill.gameObject.AddComponent<Canvas> ();
			canvasMagicSpell.overrideSorting = true;
			canvasMagicSpell.sortingLayerName = nameLayerTutorial;
			canvasMagicSpell.sortingOrder = orderLayerTutorial;
			sceneController.uiBattleController.uiMagicSkillController.btSkill.gameObject.AddComponent<GraphicRaycaster> ();
			isCheckTutActivedSMagicSpell = true;
			uiTutorialLevel0.objNPC.transform.localScale = new Vector3 (-1, 1, 1);
			uiTutorialLevel0.objTxt.transform.localScale = new Vector3 (-1, 1, 1);
			ShowAniTxt (txtStep7ActiveSillBase);
			uiTutorialLevel0.SetActiveHand (true);
			uiTutorialLevel0.SetPositionHand (uiBatttleController.uiMagicSkillController.btSkill.transform.position);
			break;
		case 11:
			Time.timeScale = 1.0f;
			uiTutorialLevel0.SetActiveMaskALL (false);
			canvasMagicSpell.sortingOrder = 1;
			// Marks the tutorial done, so IsTutorialed returns true next time.
			SaveCompleteTut ();
			uiTutorialLevel0.SetActiveHand (false);
			canvasMana.overrideSorting = false;
			canvasMagicSpell.overrideSorting = false;
			break;
		}
	}
	private void ShowAniTxt(string str)
	{
		if (tweenTxtNPC != null) {
			// Kill(false) stops the previous typing without completing it, so older text cannot
			// finish over the new line.
			tweenTxtNPC.Kill (false);
		}
		uiTutorialLevel0.txtNPC.text = string.Empty;
		// SetUpdate(true) runs the tween on unscaled time, so the text keeps typing while
		// timeScale is 0.
		tweenTxtNPC = uiTutorialLevel0.txtNPC.DOText(str, 1.0f).SetUpdate (true);
	}
	private void RequestNextTut()
	{
		// Requests at any other step are ignored.
		if (stepCurrent == 1 || stepCurrent == 2 || stepCurrent == 6) {
			NextStepTut ();
		}
	}
	
	private void SaveCompleteTut()
	{
		PlayerPrefs.SetInt ("tutorialLevel0", 1);
		// Writes the flag to storage right away instead of waiting for the application to quit.
		PlayerPrefs.Save ();
	}
}

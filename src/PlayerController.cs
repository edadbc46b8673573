/*
 * Runs one side of a battle: mana regeneration and upgrades, hero spawning from a card list, the
 * chosen special skill builder and tap input. InitStatic wires the scene, towers, state controller
 * and aura controller, then calls Init. Init builds listIdCardBattle from the current deck, caches
 * each hero's computed stats in dicDataCharacter and hooks EventGamePlayManager requests. Update
 * does nothing until StartGame sets isStart, and stops once EndGame sets isEndgame.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour {


    public int idPlayer;

    public bool isEndgame;
	public float currentMana;


    [HideInInspector]
    public List<int> listIdCardBattle;

	public StatePlayerController stateController;

	public List<TowerController> listTower;

	[HideInInspector]
	public SceneGameController sceneManager;

	public SkillAuraController skillAuraController;

	public List<BaseCharacterController> listCharacter = new List<BaseCharacterController>();

	public Vector3 posTouch = new Vector3(0, 0, 0);

	/// <summary>
	/// InitMana overwrites this and the next three defaults from the tower at index idPlayer.
	/// </summary>
	public int maxManaAllow = 600;

	public float unitIncreaseManaWithSecond = 6;

	public int quantityBonusUpgradeMana = 40;

	/// <summary>
	/// Each mana upgrade multiplies the regeneration rate by this, so two upgrades give 2.25 times
	/// the starting rate.
	/// </summary>
	public float RATE_UP_SPEED = 1.5f;

	public int currentMaxMana = 100;

	/// <summary>
	/// The upgrade price scales with numberUpgradeMana: 40, then 80, then 120 mana with the default
	/// values.
	/// </summary>
	public int costUpgradeMana = 40;

	public int numberUpgradeMana = 1;


	public Dictionary<int, AttributeCharacterShow> dicDataCharacter;

    public bool isStart;

    protected bool isInit;

    public Transform pointSpawner {
        get;set;
    }


    protected DataController dataController;

	protected Vector3 tempVector3 = new Vector3 (0, 0, 0);

	public int idSkillBulder {
		get;
		set;
	}

	public BaseSkillSpecialBuilder skillBuilder {
		get;
		set;
	}


    /// <summary>
    /// Starting above timeReset lets the first UpdateMana call add mana at once instead of waiting
    /// a tick.
    /// </summary>
    private float timeCount = 1;

    private float timeReset = 0.1f;

	#region BASE

	protected virtual void Update() {
        if (!isStart)
            return;

        if (isEndgame)
            return;

        UpdateMana ();
        TouchScence ();
	}

	public virtual void InitStatic(SceneGameController sceneController) {
		this.dataController = DataController.Instance;
        this.sceneManager = sceneController;
        this.listTower = sceneController.listTowerActiveController;
        this.stateController = this.gameObject.AddComponent<StatePlayerController>();
		

		this.skillAuraController = this.gameObject.AddComponent<SkillAuraController>();
		this.skillAuraController.Init (this);

		Init ();
	}

	public virtual void Init() {
		InitMana ();


		listIdCardBattle = new List<int>();
		IDHeroes[] _CrewID = dataController.userController.GetCurrentHeroDeck().crew;
		// Every deck slot is copied, including empty ones as (int)IDHeroes.NONE; GetDataCharacters
		// then stores stats only for ids matching an owned hero.
		for (int i = 0; i < _CrewID.Length; i++)
		{
			Debug.Log("id: " + _CrewID[i].ToString());
			listIdCardBattle.Add((int)_CrewID[i]);
		}

        dicDataCharacter = new Dictionary<int, AttributeCharacterShow>();
		GetDataCharacters (listIdCardBattle);

		InitSkillBuilder ();

        // The upgrade and spawn hooks are assigned, which replaces any earlier handler, while
        // StartGame is added to the start event.
        EventGamePlayManager.instance.SendRequestUpgradeMaxMana = this.UpGradeMaxManaCurrent;
        EventGamePlayManager.instance.SendRequestSpawnHeroes = this.RequestSpawnHeroes;
        EventGamePlayManager.instance.SendRequestStartGame += StartGame;
        // This side spawns at the first tower's point; AIController uses index 1.
        pointSpawner = listTower[0].pointSpawn;
        stateController.Init(this);
        isStart = false;
        isInit = true;
	}

    public virtual void StartGame()
    {
        isStart = true;
    }

	public virtual void RequestSpawnHeroes (int idCharacter, int index) {
	    if (isEndgame)
	        return;
		int idInternal = DataConfig.HASH_ID_HEORES [idCharacter];
        // The cost comes from the cached stats, so the hero must have been in the deck at Init, or
        // the indexer throws KeyNotFoundException.
        if (this.currentMana < dicDataCharacter[idCharacter].manaCost)
        {
            return;
        }
		
        this.currentMana -= dicDataCharacter[idCharacter].manaCost;


        // Each request spawns spawnNumber units, each shifted up to 0.1 on x from the spawn point.
        for (int i = 0; i < dataController.shopdataController.listDataHeroes[idInternal].spawnNumber; i++)
        {
            BaseCharacterController character = ObjectPoolManager.instance.SpawnCharacter(idCharacter);
            float offsetX = Random.Range(-0.1f, 0.1f);
            tempVector3 = pointSpawner.position;
            tempVector3.x += offsetX;
            character.mtrans.position = tempVector3;
            character.mGameObj.SetActive(true);
            character.Init(this);
            character.stateParameter.isAttackAuto = false;
            this.listCharacter.Add(character);

        }

        EventGamePlayManager.instance.SendUpdateStateMana((int)currentMana);
        EventGamePlayManager.instance.SendResponseSpawnHeroes (index);
	}

	#endregion

	#region control mana

	public virtual void InitMana() {
		this.maxManaAllow = sceneManager.listTowerActiveController [idPlayer].endMana;
		this.currentMaxMana = sceneManager.listTowerActiveController [idPlayer].startMana;
		// A tenth of the gap between the start and end caps, using integer division. With start
		// 100 and end 600, each upgrade adds 50, so ten upgrades reach 600.
		this.quantityBonusUpgradeMana = (maxManaAllow - currentMaxMana) / 10;
		this.unitIncreaseManaWithSecond = sceneManager.listTowerActiveController [idPlayer].increaseManaWithSecond;
		this.currentMana = 0;
	}

	public virtual void UpGradeMaxManaCurrent() {
		// Blocked when mana is below the scaled price or the cap is already reached.
		if (this.currentMana < costUpgradeMana * numberUpgradeMana || this.currentMaxMana >= maxManaAllow) {
			return;
		}
		this.currentMana -= costUpgradeMana * numberUpgradeMana;
		this.currentMaxMana += quantityBonusUpgradeMana;
		numberUpgradeMana++;
		unitIncreaseManaWithSecond *= RATE_UP_SPEED;
		EventGamePlayManager.instance.SendUpdateCurrentMaxMana (this.currentMaxMana, numberUpgradeMana);
        EventGamePlayManager.instance.SendUpdateStateMana((int)currentMana);
	}

	public virtual void UpdateMana() {
		// Regeneration waits for Init and pauses while mana is above the cap; mana exactly at the
		// cap passes, and the clamp below keeps it there.
		if (!isInit || currentMana > currentMaxMana) {
			return;
		}
        timeCount += Time.deltaTime;
        if (timeCount < timeReset) {
            return;
        }
        timeCount = 0;
		int lastInt = (int)currentMana;
		// Each tick adds rate times timeReset, so at 6 per second a tick adds 0.6 mana.
		this.currentMana += this.unitIncreaseManaWithSecond * timeReset;
		if (currentMana > currentMaxMana) {
			currentMana = currentMaxMana;
		}

        if (EventGamePlayManager.SendUpdateTxtMana != null)
            EventGamePlayManager.SendUpdateTxtMana(this.currentMana);

		// The state event fires only when the whole-number part rises, as from 12.4 to 13.0, but
		// not from 12.4 to 12.9.
		if (lastInt < (int)currentMana) {
            if (EventGamePlayManager.instance.sendUpdateInfoTower == null)
            {
                FunctionHelper.ShowDebugColorRed("Null Event");
            }
            else
                EventGamePlayManager.instance.SendUpdateStateMana((int)currentMana);
		}

	}

	#endregion

	#region build skill

	/// <summary>
	/// Adds and initialises the builder component that matches the user's idSkillBuilder; any other
	/// value leaves skillBuilder unchanged.
	/// </summary>
	protected virtual void InitSkillBuilder() {
		this.idSkillBulder = dataController.userController.idSkillBuilder;
		switch (dataController.userController.idSkillBuilder) {


		case (int)CardSpecialSkill.FIRE:
			this.skillBuilder = this.gameObject.AddComponent<SkillFireBuilder> ();
            this.skillBuilder.Init(this, sceneManager.dataController);
			break;
		case (int)CardSpecialSkill.RECOVERY:
			this.skillBuilder = this.gameObject.AddComponent<RecoverySkillBuilder> ();
			this.skillBuilder.Init(this, sceneManager.dataController);
			break;
		case (int)CardSpecialSkill.CHARGE:
			this.skillBuilder = this.gameObject.AddComponent<ChargeSkillBuilder> ();
            this.skillBuilder.Init(this, sceneManager.dataController);
			break;
		}
	}

	#endregion

	#region Touch

	/// <summary>
	/// A primary-button press is turned into a world point with z set to 0. That point goes to the
	/// fake finger once the finger is initialised.
	/// </summary>
	public void TouchScence() {
		if (Input.GetMouseButtonDown (0)) {
			this.posTouch = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			posTouch.z = 0;
			if (sceneManager.fakeFingerController.isInit) {
				sceneManager.fakeFingerController.FingerMove (posTouch);
			}
		}
	}

	#endregion

	#region data 
	/// <summary>
	/// For each id, scans the owned heroes and stores stats under that id for a match, passing
	/// levelRarity minus one. A repeated id, in the list or among owned heroes, makes
	/// Dictionary.Add throw ArgumentException.
	/// </summary>
	public void GetDataCharacters(List<int> listId) {
		for (int i = 0; i < listId.Count; i++) {
			int level, star, levelRarity;
            int[] levelSkill = null;
            level = star = levelRarity = 0;
			List<ComboSkillState> combos = null;
            List<HeroesInventory> listHeroesInventory = dataController.userController.listHeroes;
			for (int j = 0; j < listHeroesInventory.Count; j++) {
				if (listId [i] == listHeroesInventory [j].id) {
					level = listHeroesInventory [j].level;
                    levelRarity = listHeroesInventory[j].levelRarity - 1;
					star = listHeroesInventory [j].star;
					levelSkill = listHeroesInventory [j].levelSkill;
					combos = listHeroesInventory [j].listComboSkillState;
					AttributeCharacterShow attributeShow = GetParameterCharacter (listId [i], level, star, levelRarity, levelSkill, combos[star]);
					dicDataCharacter.Add (listId [i], attributeShow);
				}
			}
		}
	}

	/// <summary>
	/// Starts from shop base stats and sums four bonus sheets: items for the current combo, level,
	/// rarity and active skills. Health, speed, ranges and damage add the bonus; countdowns and
	/// mana cost subtract it. Ranges and speed are then overwritten with scaled base values, so
	/// their bonuses do not appear in the result.
	/// </summary>
	public AttributeCharacterShow GetParameterCharacter(int id, int level, int star, int levelRarity, int[] levelSkills, ComboSkillState stateComboItem) {
		AttributeCharacterShow attributeShow = new AttributeCharacterShow ();
		AttributeCharacterShow attributeBonus = new AttributeCharacterShow ();
		ShopDataCharacter shopDataCharacter;

		int idInternal = DataConfig.HASH_ID_HEORES [id];
        shopDataCharacter = dataController.shopdataController.listDataHeroes[idInternal];

		attributeShow.star = star;
		attributeShow.levelSkill = levelSkills;

		attributeShow.hp = shopDataCharacter.health;
		attributeShow.speed = shopDataCharacter.moveSpeed;
		attributeShow.manaCost = shopDataCharacter.manaCost;
		attributeShow.countDownSpawn = shopDataCharacter.timeCountDownSpawn;
		attributeShow.countDownUtil = shopDataCharacter.timeCountDownSkillSpecial;
		attributeShow.s1Ranger = shopDataCharacter.rangeDetectAttackShort;
		attributeShow.s2ranger = shopDataCharacter.rangeDetectAttackLong;
		attributeShow.s3dame = shopDataCharacter.rangeDetectAttackSpecial;
		attributeShow.s1Dame = shopDataCharacter.damageAttackShort;
		attributeShow.s2Dame = shopDataCharacter.damageAttackLong;
		attributeShow.s3dame = shopDataCharacter.damageAttackSpecial;

		AttributeCharacterShow bonus;
		bonus = dataController.GetBonusItems (id, star, stateComboItem);
		attributeBonus.AddAttribute (bonus);
		bonus = dataController.GetBonusLevel (id, level);
		attributeBonus.AddAttribute (bonus);
		bonus = dataController.GetBonusRarity (id, levelRarity);
		attributeBonus.AddAttribute (bonus);
		bonus = dataController.GetBonusActiveSkills (id, star, levelSkills, true);
		attributeBonus.AddAttribute (bonus);


		attributeShow.hp += attributeBonus.hp;
		attributeShow.speed += attributeBonus.speed;
		attributeShow.countDownSpawn -= attributeBonus.countDownSpawn;
		attributeShow.countDownUtil -= attributeBonus.countDownUtil;
		attributeShow.manaCost -= attributeBonus.manaCost;
		attributeShow.s1Ranger += attributeBonus.s1Ranger;
		attributeShow.s2ranger += attributeBonus.s2ranger;
		attributeShow.s3Ranger += attributeBonus.s3Ranger;
		attributeShow.s1Dame += attributeBonus.s1Dame;
		attributeShow.s2Dame += attributeBonus.s2Dame;
		attributeShow.s3dame += attributeBonus.s3dame;
		attributeShow.s1Ranger = GetRangeReal (shopDataCharacter.rangeDetectAttackShort);
		attributeShow.s2ranger = GetRangeReal (shopDataCharacter.rangeDetectAttackLong);
		attributeShow.s3Ranger = GetRangeReal (shopDataCharacter.rangeDetectAttackSpecial);
		attributeShow.speed = GetMoveSpeedReal (shopDataCharacter.moveSpeed);
        return attributeShow;
	}

    public AttributeCharacterShow GetParameterCharacter(int id)
    {
        return dicDataCharacter[id];
    }

	/// <summary>
	/// Scales by 12.8/900, so an input of 900 gives 12.8.
	/// </summary>
	private float GetRangeReal(float rangerInput) {
		return 12.8f * rangerInput / 900;
	}

	/// <summary>
	/// An input of 390 gives a speed of 1.
	/// </summary>
	private float GetMoveSpeedReal(float speedInput) {
		return speedInput / 390;
	}
	#endregion

	public void EndGame() {
        isEndgame = true;
    }

    public void Die() {
        this.sceneManager.EndGame(this.idPlayer);
    }
}

/*
 * Central component of a battle character: it holds its data, parameters, animation wrapper and
 * state machine, and runs the state machine from Update. Setup follows a fixed order. InitConstant
 * runs once per object to fetch components and data and add AniController and
 * CharacterBehaviorController. One Init overload (player hero or campaign enemy) then runs
 * InitFisrt on first use, faces the enemy tower, starts the state machine, loads stats, starts the
 * special-skill countdown and links the opposing player and tower. HP changes go through AddHP.
 * Special-skill readiness comes from a countdown coroutine paired with a once-per-second display
 * coroutine. Disabling the object returns it to the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using Spine;
using DG.Tweening;
using UnityEngine.UI;

public class BaseCharacterController : MonoBehaviour
{
    public delegate void SendRequesstCharacter();
    public int idPlayer;

    public int idCharacter;

    [HideInInspector]
    public int indexInData;

    public CharacterInfoParameter infoParameter;
    public CharacterStateParameter stateParameter;
    public ShopDataCharacter dataCharacter;
    [HideInInspector]
    public AniController aniController;

    [HideInInspector]
    public PublicInfoCharacter publicInfo;
    [HideInInspector]
    public GameObject mGameObj;
    [HideInInspector]
    public Transform mtrans;
    [HideInInspector]
    public Rigidbody2D rig2d;
    [HideInInspector]
    public BoxCollider2D box2d;

    public BaseCharacterStateController stateController { get; set; }

    public CharacterBehaviorController characterBehaviorController {get;set;}
    [HideInInspector]
    public GameObject objTarget;

    [HideInInspector]
    public int direction;

    [HideInInspector]
    public int directionTower;

    [HideInInspector]
    public PlayerController playerController;

    [HideInInspector]
    public PlayerController playerControllerOther;

    [HideInInspector]
    public TowerController towerControllerOther;
    public SendRequesstCharacter sendRequestCharacter;
    public bool isEndGame = false;
    public bool isCharacterOfPlayer = true;
    protected bool isInit = false;
    protected bool isInitFirst = false;
    protected IEnumerator ieCountDownSkillSpecial;
    protected IEnumerator ieViewCountDownSkillSpecail;
    protected float timeCountDownSkillTemp;
    protected float timeCountDown;
    protected Vector3 tempVector3 = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// isInit becomes true only at the end of Init, after the opponent references are set. End of
    /// game, death and stun pause the state machine entirely.
    /// </summary>
    protected virtual void Update()
    {
        if(!this.isInit)
        {
            return;
        }
        if(
            this.stateParameter.isEndgame
            ||
            this.stateParameter.isDie
            ||
            this.stateParameter.isStun
            )
        {
           return;
        }
        this.stateController.UpdateState();
    }

    /// <summary>
    /// Returns this instance to the pool keyed by idCharacter, ends the active state, and stops the
    /// countdown and damage coroutines.
    /// </summary>
    public virtual void OnDisable()
    {
        ObjectPoolManager.instance.dicPoolCharacter[this.idCharacter].Store(this);
        if(this.stateController != null)
        {
            this.stateController.currentState.EndState();
        }
        this.StopAllCoroutines();
    }

    /// <summary>
    /// Must run before Init: Init and InitFisrt rely on mGameObj, box2d, publicInfo and
    /// dataCharacter set here. Each call adds new AniController and CharacterBehaviorController
    /// components, so it is meant to run once per object.
    /// </summary>
    public virtual void InitConstant(int idCharacter)
    {
        this.indexInData = DataConfig.HASH_ID_HEORES[idCharacter];
        this.idCharacter = idCharacter;
        this.mGameObj = this.gameObject;
        this.mtrans = this.transform;
        this.rig2d = this.mGameObj.GetComponent<Rigidbody2D>();
        this.box2d = this.mGameObj.GetComponent<BoxCollider2D>();
        this.publicInfo = this.mGameObj.GetComponent<PublicInfoCharacter>();
        this.dataCharacter = DataController.Instance.shopdataController.listDataHeroes[this.indexInData];
        this.aniController = this.mGameObj.AddComponent<AniController>();
        this.aniController.Init(idCharacter, this.publicInfo.aniSkeleton);
        this.publicInfo.InitFirst(this);
        this.characterBehaviorController = this.mGameObj.AddComponent<CharacterBehaviorController>();
        this.characterBehaviorController.Init(this);
    }

    /// <summary>
    /// Overload for the player's own heroes: stats come from shop data, the HP bar starts full from
    /// dataCharacter.health, and passive aura effects are applied.
    /// </summary>
    public virtual void Init(PlayerController playerController)
    {
        this.isCharacterOfPlayer = true;
        this.playerController = playerController;
        this.idPlayer = playerController.idPlayer;
		// The parameter objects and state controller are created once and reused when a pooled
		// character is initialised again.
		if(!this.isInitFirst)
        {
			this.InitFisrt();
        }
        this.SetDirectionToTower();
		this.stateController.StartFSM();

        this.infoParameter.InitWithDataUser(this.dataCharacter, playerController, this);
		this.stateParameter.Init(this);

        this.publicInfo.Init();
		this.box2d.enabled = true;
        this.idPlayer = playerController.idPlayer;
        this.publicInfo.SetViewProcessHp(this.dataCharacter.health,
            this.dataCharacter.health);
        this.StartCountDownSkillSpecial();
        this.SetSkillPassiveStrengAura();
        this.playerController.skillAuraController.CheckEffectSkillAura(this);
        // The opposing side is index 1 when idPlayer is 0 and index 0 for any other id. It picks
        // both the enemy tower and the enemy player controller.
        int indexTower = 0;
        if (playerController.idPlayer == 0)
        {
            indexTower = 1;
        }
        else
        {
            indexTower = 0;
        }
        this.towerControllerOther = playerController.listTower[indexTower];
        this.playerControllerOther = this.playerController.sceneManager.listPlayerController[indexTower];
        this.isInit = true;
    }

    /// <summary>
    /// Overload for campaign enemies: stats come from level design data, the HP bar uses
    /// infoParameter, and no aura setup runs.
    /// </summary>
    public virtual void Init(PlayerController playerController,InfoCharacterLevelCampaign infoCharacter)
    {
        this.isCharacterOfPlayer = false;
        this.playerController = playerController;
        this.idPlayer = playerController.idPlayer;
        if (!this.isInitFirst)
        {
            this.InitFisrt();
        }
        this.SetDirectionToTower();
        this.stateController.StartFSM();

        this.infoParameter.InitWithDataLevelDesign(infoCharacter,playerController,this);
        this.stateParameter.Init(this);

        this.publicInfo.Init();
        this.box2d.enabled = true;
        this.idPlayer = playerController.idPlayer;
        this.publicInfo.SetViewProcessHp(this.infoParameter.hp,
            this.infoParameter.hpMax);
        this.StartCountDownSkillSpecial();
       
        int indexTower = 0;
        if (playerController.idPlayer == 0)
        {
            indexTower = 1;
        }
        else
        {
            indexTower = 0;
        }
        this.towerControllerOther = playerController.listTower[indexTower];
        this.playerControllerOther = this.playerController.sceneManager.listPlayerController[indexTower];
        this.isInit = true;
    }

    public virtual void InitFisrt()
    {
        this.infoParameter = new CharacterInfoParameter();
        this.stateParameter = new CharacterStateParameter();
        // The state controller is added as a component and given this controller before StartFSM
        // is called in Init.
        this.stateController = this.mGameObj.AddComponent<BaseCharacterStateController> ();
        this.stateController.InitConstant(this);
        this.isInitFirst = true;
    }

    /// <summary>
    /// Faces the opponent's active tower by writing the direction (−1 or 1) into localScale.x,
    /// which mirrors the sprite. directionTower keeps this value, while direction may be changed
    /// elsewhere.
    /// </summary>
    public virtual void SetDirectionToTower()
    {
        int indexTower = 0;
        if (playerController.idPlayer == 0)
        {
            indexTower = 1;
        }
        else
        {
            indexTower = 0;
        }
        
        direction = this.GetDirectionToTarget(playerController.sceneManager.
            listTowerActiveController[indexTower].transform.position);
        this.directionTower = direction;
        this.tempVector3 = this.mtrans.localScale;
        this.tempVector3.x = direction;
        this.mtrans.localScale = this.tempVector3;
	}

    /// <summary>
    /// Returns −1 when the target is to the right or at the same x, and 1 when it is to the left.
    /// For example, x 2 with a target at 10 gives −1.
    /// </summary>
    public virtual int GetDirectionToTarget(Vector3 posTarget)
    {
        float distTemp = this.mtrans.position.x - posTarget.x;
        if(distTemp <= 0f)
        {
            return -1;
        }else{
            return 1;
        }
    }

	/// <summary>
	/// Ignored while isNeverDie or isDie is set. Damage reduction applies only to negative amounts:
	/// −100 at rate 0.3 becomes −100 − (−30) = −70. Healing is not clamped to hpMax. A hit that
	/// leaves hp above 0 plays the hurt effects; hp at or below 0 triggers the death path. Both
	/// show a damage popup.
	/// </summary>
	public virtual void AddHP(float quantity)
	{
        if(this.stateParameter.isNeverDie)
        {
            return;
        }
		if(this.stateParameter.isDie)
        {
            return;
        }
       if(this.infoParameter.rateReduceDamage > 0f && quantity < 0f)
        {
            quantity = quantity - (quantity * this.infoParameter.rateReduceDamage);
        }
		this.infoParameter.hp += quantity;
        this.publicInfo.SetViewProcessHp(this.infoParameter.hpMax,
			this.infoParameter.hp);
		if(quantity < 0f && this.infoParameter.hp > 0f)
		{
            aniController.SetHurt();
			this.SetSoundHurt();
            EventGamePlayManager.instance.sendShowTakeDamage(quantity,
                TypeTakeDamgeColor.CRITCAL, this.publicInfo.objAllHp.transform.position);
        }
        if(this.infoParameter.hp <= 0f)
        {
            this.characterBehaviorController.SetDie();
            this.SetSoundDie();
            EventGamePlayManager.instance.sendShowTakeDamage(quantity,
                TypeTakeDamgeColor.CRITCAL, this.publicInfo.objAllHp.transform.position);
        }
	}

    public virtual void SetSoundDie()
    {
    }

    public virtual void SetSoundHurt()
    {
        
    }

    /// <summary>
    /// Restores hp to hpMax, refreshes the bar and plays the HP effect.
    /// </summary>
    public void RecoveryHP()
    {
        this.infoParameter.hp = this.infoParameter.hpMax;
        this.publicInfo.SetViewProcessHp(this.infoParameter.hpMax,
            this.infoParameter.hpMax);
        this.publicInfo.SetActiveFxHP();
    }

    /// <summary>
    /// Stops any running countdown and display coroutines first, so a restart never leaves two
    /// chains running. StartCoroutine runs CountDownSkillSpecial up to its first yield immediately,
    /// so timeCountDown already holds this cycle's value when it is copied below.
    /// </summary>
    public virtual void StartCountDownSkillSpecial()
    {
        if(this.ieCountDownSkillSpecial != null)
        {
            StopCoroutine(this.ieCountDownSkillSpecial);
        }
        if(this.ieViewCountDownSkillSpecail != null)
        {
            StopCoroutine(this.ieViewCountDownSkillSpecail);
        }
        this.ieCountDownSkillSpecial = this.CountDownSkillSpecial();
        StartCoroutine(this.ieCountDownSkillSpecial);
        this.timeCountDownSkillTemp = this.timeCountDown;
        this.ieViewCountDownSkillSpecail = this.ViewCountDownS3();
        StartCoroutine(this.ieViewCountDownSkillSpecail);
        this.publicInfo.SetViewProcessS3(this.timeCountDown, this.timeCountDown);
        this.publicInfo.objAllS3.SetActive(true);
    }

    /// <summary>
    /// The first countdown after activation is halved for player characters and doubled for others.
    /// For example, countDownSkill 20 gives 10 or 40; later cycles use 20. The skill becomes
    /// available even if the character died, but the effect is shown only while alive.
    /// </summary>
    protected virtual IEnumerator CountDownSkillSpecial()
    {
        this.timeCountDown = this.infoParameter.countDownSkill;
        if(this.stateParameter.isFisrtActiveSkill)
        {
            if (isCharacterOfPlayer)
            {
                this.timeCountDown = this.timeCountDown / 2f;
            }
            else
            {
                this.timeCountDown = this.timeCountDown * 2f;
            }
            this.stateParameter.isFisrtActiveSkill = false;
        }
        yield return Yielders.Get(this.timeCountDown);
        this.stateParameter.isAbleSkillSpecial = true;
        if(!this.stateParameter.isDie)
        {
            this.ActiveFxSkillSpecialAvaiable(true);
        }
    }

    /// <summary>
    /// Requests from another player's id are ignored. When the skill is ready, it flags the request
    /// and forces the state machine into the attack state.
    /// </summary>
    public virtual void RequestActiveSkillSpecial(int idPlayerRequest)
    {
        if(this.idPlayer != idPlayerRequest)
        {
            return;
        }
        if(this.stateParameter.isAbleSkillSpecial)
        {
            FunctionHelper.ShowDebugColor("Active Skill Special");
            this.stateParameter.isRequestActiveSkillSpecial = true;
            this.stateController.TransitionToState(this.stateController.attackState);
        }
        else
        {
            FunctionHelper.ShowDebugColor("Skill Special Not avaiable");
        }
    }

    /// <summary>
    /// Counts down once per second by starting a new copy of itself; each copy is kept in the field,
    /// so StopCoroutine on the field stops the chain.
    /// </summary>
    public virtual IEnumerator ViewCountDownS3()
    {
        yield return Yielders.Get(1f);
        this.timeCountDownSkillTemp--;
        // With timeCountDown 10 the display shows 9 down to 0. The tick after 0 goes to −1, is
        // clamped to 0, and ends the chain, so it runs 11 ticks in all.
        if (this.timeCountDownSkillTemp < 0f)
        {
            this.timeCountDownSkillTemp = 0f;
            this.publicInfo.SetViewProcessS3(this.timeCountDownSkillTemp, this.timeCountDown);
        }else{
            this.publicInfo.SetViewProcessS3(this.timeCountDownSkillTemp, this.timeCountDown);
            this.ieViewCountDownSkillSpecail = this.ViewCountDownS3();
            StartCoroutine(this.ieViewCountDownSkillSpecail);
        }
    }

    /// <summary>
    /// Shows the ready effect (or hides it when false) and always hides the countdown bar.
    /// </summary>
    public void ActiveFxSkillSpecialAvaiable(bool isActive)
    {
        this.publicInfo.objFxActiveSkill.SetActive(isActive);
        this.publicInfo.objAllS3.SetActive(false);
    }

    /// <summary>
    /// Skips the rest of the countdown and grants the skill at once. The display coroutine is not
    /// stopped; ActiveFxSkillSpecialAvaiable hides its bar.
    /// </summary>
    public void ChargeFullTimeSkillSpecial()
    {
        if(this.ieCountDownSkillSpecial != null)
        {
            StopCoroutine(this.ieCountDownSkillSpecial);
        }
        this.stateParameter.isAbleSkillSpecial = true;
        if (!this.stateParameter.isDie)
        {
            this.ActiveFxSkillSpecialAvaiable(true);
        }
    }

    public virtual void SetSkillPassiveStrengAura()
    {
        
    }

    public virtual void SetStopSkillPassiveStrengAura()
    {

    }

    public virtual void SwarmsAttackSpeed(float bonus)
    {
        // Adds to speed, the value MoveToTowerAction uses for horizontal velocity; a negative
        // bonus slows the character.
        this.infoParameter.speed += bonus;
    }

    /// <summary>
    /// starSkillPasive is 1-based and must be at least 1. For example, with parameter 0.2 and a
    /// level bonus of 0.5, it returns 0.2 + 0.1 = 0.3.
    /// </summary>
    public float GetRateUpSkillPassive(int starSkillPasive)
    {
        int levelSkillPassive = starSkillPasive - 1;
        float parameter = this.dataCharacter.listBonousActiveSkills[levelSkillPassive].parameter;
        float bonusLevel = DataController.Instance.GetRateBonusLevelSkill(this.infoParameter.levelSkills[levelSkillPassive]);
        parameter = parameter + (parameter * bonusLevel);
        return parameter;
    }

    public void TakeDamageOverTime(float totalTime,float distTimeTakeDame,float damage)
    {
        this.StartCoroutine(this.TakeDamageOverTimeIE(totalTime,distTimeTakeDame,damage));
    }

    /// <summary>
    /// If the character is already dead, it stops every coroutine on this component and skips the
    /// loop. Otherwise damage lands before each wait: total 3 with interval 1 hits at 0, 1 and 2
    /// seconds, three hits in all. Each hit goes through AddHP, so damage reduction applies.
    /// distTimeTakeDame must be above zero for the loop to advance.
    /// </summary>
    protected IEnumerator TakeDamageOverTimeIE(float totalTime, 
        float distTimeTakeDame, float damage)
    {
        float timeTakeDame = 0f;
        if (this.stateParameter.isDie)
        {
            this.StopAllCoroutines();
            timeTakeDame = totalTime;
        }
        while (timeTakeDame < totalTime)
        {
            timeTakeDame += distTimeTakeDame;
            this.AddHP(-damage);
           
            yield return Yielders.Get(distTimeTakeDame);
        }
    }

    /// <summary>
    /// Zeroes velocity, ends the current state and stops all coroutines, including countdowns and
    /// damage over time. isEndgame then keeps Update from running the state machine.
    /// </summary>
    public virtual void Win(bool isWin)
    {
        this.stateParameter.isEndgame = true;
        this.rig2d.velocity = Vector2.zero;
        this.stateController.currentState.EndState();
        StopAllCoroutines();
        if(isWin)
        {
            this.characterBehaviorController.SetVictory();
        }else{
            this.characterBehaviorController.SetLose();
        }
    }
}

/*
 * An ice block that joins a player's character list as a plain destructible body. It takes damage
 * and is removed when its HP reaches zero, but it never runs per-frame logic. Init restores full
 * HP from dataCharacter and runs the one-time setup on first use. When disabled, the object goes
 * back to the ice pool so it can be spawned again.
 */
using UnityEngine;

public class IceFrozenKing : BaseCharacterController
{
    bool isInitConstant = false;

    public IceFrozenKing()
    {

    }

    public override void OnDisable()
    {
        // Every disable, including the one on death, stores the object back in the ice pool.
        ObjectPoolManager.instance.dicPoolObjectInGame[(int)PropertiesInGameEnumFx.OBJ_ICE_FROZEN_KING].Store(mGameObj);
    }

    protected override void Update()
    {
        // Returning at once keeps the base per-frame logic from ever running for the ice.
        return;
    }

    public override void Init(PlayerController playerController)
    {
        this.playerController = playerController;
        idPlayer = playerController.idPlayer;

        if (!isInitFirst)
        {
            InitFisrt();
        }

        if (!isInitConstant)
        {
            // This override never reads its id argument.
            InitConstant(-1);
        }

        // HP is reset to full on each Init, so a reused block starts undamaged.
        infoParameter.hp = dataCharacter.health;
        infoParameter.hpMax = dataCharacter.health;
        stateParameter.Init(this);
        publicInfo.Init();
        box2d.enabled = true;
        idPlayer = playerController.idPlayer;
        publicInfo.SetViewProcessHp(infoParameter.hpMax, infoParameter.hp);
        isInit = true;
    }

    public override void InitFisrt()
    {
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        isInitFirst = true;
    }

    public override void InitConstant(int idCharacter)
    {
        mGameObj = gameObject;
        mtrans = transform;
        box2d = mGameObj.GetComponent<BoxCollider2D>();
        publicInfo = mGameObj.GetComponent<PublicInfoCharacter>();
        publicInfo.InitFirst(this);
        characterBehaviorController = mGameObj.AddComponent<CharacterBehaviorController>();
        characterBehaviorController.Init(this);
        isInitConstant = true;
    }

    public override void AddHP(float quantity)
    {
        // Damage is ignored while isNeverDie is set.
        if (stateParameter.isNeverDie)
        {
            return;
        }

        infoParameter.hp += quantity;
        publicInfo.SetViewProcessHp(infoParameter.hpMax, infoParameter.hp);

        if (infoParameter.hp <= 0)
        {
            // Taken out of the owner's list and then deactivated, which also returns it to the
            // pool through OnDisable.
            playerController.listCharacter.Remove(this);
            mGameObj.GetComponent<BoxCollider2D>().enabled = false;
            stateParameter.isDie = true;
            publicInfo.SetDie();
            mGameObj.SetActive(false);
        }
    }

    /// <summary>
    /// Win has no effect on the ice.
    /// </summary>
    public override void Win(bool isWin)
    {

    }
}

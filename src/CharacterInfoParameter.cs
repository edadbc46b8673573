/*
 * Holds one character's combat numbers: health, speed, skill ranges, per-skill damage, mana cost,
 * cooldowns and targeting data. Either init method fills them from an AttributeCharacterShow built
 * by the PlayerController, and keeps the hero's shop record, which the strength-aura methods use
 * as their base. The critical methods return a skill's current damage, doubled when a percentage
 * roll succeeds.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using static ConfigHelper;

public class CharacterInfoParameter
{
    public int star;
    public int[] levelSkills;
    public float hpMax;
    public float hp;
    public float speed;
    public float disMinTarget;
    public Vector3 posTarget;
    public float rangerAttackShort;
    public float rangerAttackLong;
    public float rangerAttackSpecial;
    public float damageShort;
    public float damageLong;
    public float damageSpecial;
    public float manaCost;
    public float countDownSpawn;
    public float countDownSkill;
    public float rateReduceDamage;
    public bool isMoveGroud = true;

    public Object objTarget;
    public bool isTargetTower;
    public TypeAttack typeAttack;

    ShopDataCharacter dataBaseCharacter;

    BaseCharacterController characterController;

    public void InitWithDataUser(ShopDataCharacter data, PlayerController playerController, BaseCharacterController characterController)
    {
        this.characterController = characterController;
        dataBaseCharacter = data;

        AttributeCharacterShow attriData = playerController.GetParameterCharacter(data.id);

        SyncDataParameterCharacter(attriData);

        // Any move type other than GROUND clears the ground-movement flag.
        isMoveGroud = data.typeMoveCharacter == TypeMoveCharacter.GROUND ? true : false;
    }

    public void InitWithDataLevelDesign(InfoCharacterLevelCampaign info, PlayerController playerController, BaseCharacterController characterController)
    {
        this.characterController = characterController;

        // The rarity is passed as one less than the value stored in the level info.
        AttributeCharacterShow attriData = playerController.GetParameterCharacter((int)info.idHeores, info.level, info.star, (int)info.levelRarity - 1, info.levelSkills, info.comboSkillState);
        SyncDataParameterCharacter(attriData);
        // The hero id is mapped through HASH_ID_HEORES to an index into the shop hero list.
        int indexHash = DataConfig.HASH_ID_HEORES[(int)info.idHeores];
        dataBaseCharacter = DataController.Instance.shopdataController.listDataHeroes[indexHash];

        isMoveGroud = DataController.Instance.GetShopDataHeroes((int)info.idHeores).typeMoveCharacter == TypeMoveCharacter.GROUND ? true : false;
    }

    void SyncDataParameterCharacter(AttributeCharacterShow data)
    {
        star = data.star;
        levelSkills = data.levelSkill;
        // The mana cost is truncated to a whole number.
        manaCost = (int)data.manaCost;
        countDownSpawn = data.countDownSpawn;
        countDownSkill = data.countDownUtil;
        speed = data.speed;

        // Health starts full, and hpMax keeps the starting value for the HP bar.
        hp = data.hp;
        hpMax = data.hp;
        rangerAttackShort = data.s1Ranger;
        rangerAttackLong = data.s2ranger;
        rangerAttackSpecial = data.s3Ranger;
        damageShort = data.s1Dame;
        damageLong = data.s2Dame;
        damageSpecial = data.s3dame;
        // Any damage reduction left from earlier is cleared.
        rateReduceDamage = 0.0f;
    }

    public void ActiveUpStreng(float rateUp)
    {
        // The bonus scales the base shop damage, not the current damage, so removing it at the
        // same rate subtracts exactly what was added: a base of 100 at rate 0.2 adds 20 and later
        // removes 20.
        damageShort += dataBaseCharacter.damageAttackShort * rateUp;
        damageLong += dataBaseCharacter.damageAttackLong * rateUp;
        damageSpecial += dataBaseCharacter.damageAttackSpecial * rateUp;
    }

    public void DisAbleUpStreng(float rateUp)
    {
        damageShort -= dataBaseCharacter.damageAttackShort * rateUp;
        damageLong -= dataBaseCharacter.damageAttackLong * rateUp;
        damageSpecial -= dataBaseCharacter.damageAttackSpecial * rateUp;
    }

    public float GetDamageCriticalS1(int indexSkill)
    {
        float damageFinal = damageShort;
        float rateCritical = characterController.GetRateUpSkillPassive(indexSkill);

        // The integer range yields 0 to 100 inclusive, 101 values. A critical rate of 25 succeeds
        // on 0 to 24, about 24.8%; a rate of 0 never succeeds, and a rate above 100 always does.
        int randNum = Random.Range(0, 100 + 1);

        if (randNum < rateCritical)
        {
            damageFinal = damageShort * 2f;
        }

        return damageFinal;
    }

    public float GetDamageCriticalS2(int indexSkill)
    {
        float damageFinal = damageLong;
        float rateCritical = characterController.GetRateUpSkillPassive(indexSkill);

        int randNum = Random.Range(0, 100 + 1);

        if (randNum < rateCritical)
        {
            damageFinal = damageLong * 2f;
        }

        return damageFinal;
    }

    public float GetDamageCriticalS3(int indexSkill)
    {
        float damageFinal = damageSpecial;
        float rateCritical = characterController.GetRateUpSkillPassive(indexSkill);

        int randNum = Random.Range(0, 100 + 1);

        if (randNum < rateCritical)
        {
            damageFinal = damageSpecial * 2f;
        }

        return damageFinal;
    }
}

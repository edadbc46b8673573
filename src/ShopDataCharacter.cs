using System;
using UnityEngine;

/// <summary>
/// Base data of one hero. Ranges are raw units (the battle scales them by 12.8 / 900); delays are
/// the seconds waited after each attack.
/// </summary>
[Serializable]
public class ShopDataCharacter
{
    public int id;
    public string nameItem;
    [Header("Base")]
    public float health;
    public float moveSpeed;
    public int manaCost;
    /// <summary>Coin cost of the first level-up; later levels grow from it.</summary>
    public float baseCoinPowerUp;
    [Header("Attacks")]
    public float damageAttackShort;
    public float damageAttackLong;
    public float damageAttackSpecial;
    public float rangeDetectAttackShort;
    public float rangeDetectAttackLong;
    public float rangeDetectAttackSpecial;
    public float delaySpeedS1;
    public float delaySpeedS2;
    public float delaySpeedS3;
    [Header("Cooldowns")]
    /// <summary>Seconds before the hero's card can be used again.</summary>
    public float timeCountDownSpawn;
    public float timeCountDownSkillSpecial;
    /// <summary>Units summoned by one card.</summary>
    public int spawnNumber = 1;
    /// <summary>True when knock-back does not move the hero.</summary>
    public bool isResistance;
    public TypeMoveCharacter typeMoveCharacter;
    /// <summary>Indexes DataResouce.listIconRace.</summary>
    public int raceHero;
    public HeroesType roleHero;
    /// <summary>What the hero can hit, shown in the stat sheet.</summary>
    public string canAttackTypeCharacter;
    /// <summary>Passive skill of each star: star n reads entry n - 1.</summary>
    public ParameterActiveSkill[] listBonousActiveSkills;
    /// <summary>The six items of each star row.</summary>
    public ShopdataComboItem[] listComboItem;
}

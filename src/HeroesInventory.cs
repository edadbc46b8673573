/*
 * Holds a hero's owned progress and the stat sheet built from it. HeroesInventory keeps level,
 * rarity, star, four skill levels and one ComboSkillState per star tier, each with six item flags.
 * AttributeCharacterShow holds stats that can be summed, subtracted field by field or rounded;
 * PlayerController fills it from shop data plus bonuses.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AttributeCharacterShow {
    public int star;

    public int[] levelSkill;

    public float countDownUtil;

    public float countDownSpawn;

    public float s1Dame;

    public float s2Dame;

    public float s3dame;

    public float s1Ranger;

    public float s2ranger;

    public float s3Ranger;

    public float hp;

    public float speed;

    public float manaCost;

    /// <summary>
    /// Adds each numeric field of bonus and leaves star and levelSkill untouched; PlayerController
    /// sums four bonus sheets this way.
    /// </summary>
    public void AddAttribute(AttributeCharacterShow bonus) {
        this.countDownSpawn += bonus.countDownSpawn;
        this.countDownUtil += bonus.countDownUtil;
        this.manaCost += bonus.manaCost;
        this.s1Dame += bonus.s1Dame;
        this.s1Ranger += bonus.s1Ranger;
        this.s2Dame += bonus.s2Dame;
        this.s2ranger += bonus.s2ranger;
        this.s3dame += bonus.s3dame;
        this.s3Ranger += bonus.s3Ranger;
        this.hp += bonus.hp;
        this.speed += bonus.speed;

    }

    /// <summary>
    /// Returns a new sheet of per-field differences without changing either input; its star and
    /// levelSkill keep their defaults, 0 and null.
    /// </summary>
    public static AttributeCharacterShow MinusAttribute(AttributeCharacterShow firstShow, AttributeCharacterShow minusShow) {
        AttributeCharacterShow res = new AttributeCharacterShow();
        res.countDownSpawn = firstShow.countDownSpawn - minusShow.countDownSpawn;
        res.countDownUtil = firstShow.countDownUtil - minusShow.countDownUtil;
        res.manaCost = firstShow.manaCost - minusShow.manaCost;
        res.s1Dame = firstShow.s1Dame - minusShow.s1Dame;
        res.s1Ranger = firstShow.s1Ranger - minusShow.s1Ranger;
        res.s2Dame = firstShow.s2Dame - minusShow.s2Dame;
        res.s2ranger = firstShow.s2ranger - minusShow.s2ranger;
        res.s3dame = firstShow.s3dame - minusShow.s3dame;
        res.s3Ranger = firstShow.s3Ranger - minusShow.s3Ranger;
        res.hp = firstShow.hp - minusShow.hp;
        res.speed = firstShow.speed - minusShow.speed;
        return res;
    }

    /// <summary>
    /// Mathf.Round sends halves to the even neighbour, so 2.5 becomes 2 and 3.5 becomes 4.
    /// </summary>
    public void RoundAll() {

        this.countDownUtil = Mathf.Round(countDownUtil);
        this.countDownSpawn = Mathf.Round(countDownSpawn);
        this.s1Dame = Mathf.Round(s1Dame);
        this.s2Dame = Mathf.Round(s2Dame);
        this.s3dame = Mathf.Round(s3dame);
        this.s1Ranger = Mathf.Round(s1Ranger);
        this.s2ranger = Mathf.Round(s2ranger);
        this.s3Ranger = Mathf.Round(s3Ranger);
        this.hp = Mathf.Round(hp);
        this.speed = Mathf.Round(speed);
        this.manaCost = Mathf.Round(manaCost);
    }
}

[System.Serializable]
public class ComboSkillState
{
    public List<bool> itemsState;

    public ComboSkillState()
    {
        this.itemsState = new List<bool>(6) { false, false, false, false, false, false };
    }

    /// <summary>
    /// True only when every slot is true; an empty list also counts as done, because the loop never
    /// runs.
    /// </summary>
    public bool isComboDone()
    {
        bool isDone = true;
        for (int i = 0; i < itemsState.Count; i++)
        {
            if (!itemsState[i])
            {
                isDone = false;
                break;
            }
        }
        return isDone;
    }
}

    [System.Serializable]
    public class HeroesInventory : AbstractItemInventory {

        public int level;

        public int levelRarity;

        public int star;

        public List<ComboSkillState> listComboSkillState;

        /// <summary>
        /// Four skill levels, each starting at 1; UpgradeSkill raises one by index, so the index
        /// must be 0 to 3.
        /// </summary>
        public int[] levelSkill = new int[] { 1, 1, 1, 1 };


        /// <summary>
        /// New heroes start with quantity 1, level 1, star 0 and five fresh combo states, one per
        /// star tier.
        /// </summary>
        public HeroesInventory(int paraID, int levelRarity) {
            this.id = paraID;
            this.quantity = 1;
            this.level = 1;
            this.star = 0;
            this.levelRarity = levelRarity;
            this.listComboSkillState = new List<ComboSkillState>(5) { new ComboSkillState(), new ComboSkillState(), new ComboSkillState(), new ComboSkillState(), new ComboSkillState() };
        }

        public HeroesInventory(int paraID, int levelRarity, int levelHero) {

            this.id = paraID;
            this.quantity = 1;
            this.level = levelHero;
            this.star = 0;
            this.levelRarity = levelRarity;
            this.listComboSkillState = new List<ComboSkillState>(5) { new ComboSkillState(), new ComboSkillState(), new ComboSkillState(), new ComboSkillState(), new ComboSkillState() };
        }

        public HeroesInventory(int paraID, int levelRarity, int levelHero, int starHero) {

            this.id = paraID;
            this.quantity = 1;
            this.level = levelHero;
            this.star = starHero;
            this.levelRarity = levelRarity;
            this.listComboSkillState = new List<ComboSkillState>(5) { new ComboSkillState(), new ComboSkillState(), new ComboSkillState(), new ComboSkillState(), new ComboSkillState() };

        }

        /// <summary>
        /// Stores the given list and array references, so later changes made through the caller's
        /// objects show up here too.
        /// </summary>
        public HeroesInventory(int paraID, int levelRarity, int levelHero, int starHero, List<ComboSkillState> listCombo, int[] levelSkill) {

            this.id = paraID;
            this.quantity = 1;
            this.level = levelHero;
            this.star = starHero;
            this.levelRarity = levelRarity;
            this.listComboSkillState = listCombo;
            this.levelSkill = levelSkill;
        }

        /// <summary>
        /// Indexes the combo list by star, so star must be below the list's count, which is five
        /// for the constructors that build it.
        /// </summary>
        public ComboSkillState GetCurrentComboState()
        {
            return listComboSkillState[star];
        }

        public void UpgradeSkill(int index) {
            this.levelSkill[index]++;
        }

        /// <summary>
        /// index.x picks the star tier's combo state and index.y picks the item slot within it.
        /// </summary>
        public void EquipItem(Int2 index) {
            this.listComboSkillState[index.x].itemsState[index.y] = true;
        }

        /// <summary>
        /// Returns -1 at DataController.MAX_STAR. Otherwise it returns the first tier from star
        /// upward whose combo is complete, or -1 if none is. Example: star 1 with tiers 1 and 3
        /// complete returns 1.
        /// </summary>
        public int IndexApply() {
            int index = -1;
            if (star == DataController.MAX_STAR) {
                return index;
            }
            for (int i = star; i < listComboSkillState.Count; i++) {
                if (listComboSkillState [i].isComboDone ()) {
                    index = i;
                    break;
                }
            }
            return index;
        }
    }

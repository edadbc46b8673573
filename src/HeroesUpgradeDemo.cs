/*
 * Drives a hero preview on the upgrade screen: clicking an unlocked hero plays one of three attack
 * animations at random, and ShowUpgrade plays the win animation while floating a bubble for each
 * non-zero stat bonus. SetColorClear sets the unlocked flag that gates clicks and tints the Spine
 * graphic. The bonus coroutine pauses the repeating ChangeAnimation invoke and starts it again
 * once the bubbles are done.
 */
using Spine;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeroesUpgradeDemo : CharacterDemoItem
{
    private float tempValue;
    private Coroutine bubbleCoroutine;
    private bool isUnlocked;
    /// <summary>
    /// Maps the stat keys used in IShoeBonus to the text shown in the bubbles; the keys must match
    /// exactly, including the trailing space in "S1 Damage ", or the lookup throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<string, string> statLabels = new Dictionary<string, string>()
    {
        {
            "Countdown Ultimate",
            "倒计时极限"
        },
        {
            "Countdown Spawn",
            "生产倒计时"
        },
        {
            "S1 Damage ",
            "技能一伤害"
        },
        {
            "S2 Damage",
            "技能二伤害"
        },
        {
            "S3 Damage",
            "技能三伤害"
        },
        {
            "S1 Range",
            "技能一范围"
        },
        {
            "S2 Range",
            "技能二范围"
        },
        {
            "S3 Range",
            "技能三范围"
        },
        {
            "Health",
            "生命值"
        },
        {
            "Speed",
            "速度"
        },
        {
            "Mana Cost",
            "法力消耗"
        }
    };

    public void SetColorClear(bool isWhite)
    {
        this.isUnlocked = isWhite;
        // Locked heroes render as a black silhouette, and unlocked ones keep their normal white
        // tint.
        this.graphicSpine.color = ((!isWhite) ? Color.black : Color.white);
    }

    private void Awake()
    {
        base.GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(AttackWhenClicked));
    }

    private void AttackWhenClicked()
    {
        if (!this.isUnlocked)
        {
            return;
        }
        // The int overload excludes the upper bound, so index is 0, 1 or 2, one for each attack
        // case.
        int index = UnityEngine.Random.Range(0, 3);
        string animName = string.Empty;
        switch (index)
        {
        case 0:
            animName = this.dataAnim.attack1.ToString();
            break;
        case 1:
            animName = this.dataAnim.attack2.ToString();
            break;
        case 2:
            animName = this.dataAnim.attack3.ToString();
            break;
        }
        base.ChangeAnimationInstant(animName);
    }

    public void ShowUpgrade(AttributeCharacterShow bonusPart)
    {
        // Stops any bubble run still in progress so that two runs don't overlap.
        if (this.bubbleCoroutine != null)
        {
            base.StopCoroutine(this.bubbleCoroutine);
        }
        this.bubbleCoroutine = base.StartCoroutine(this.IShoeBonus(bonusPart));
    }

    private IEnumerator IShoeBonus(AttributeCharacterShow bonusPart)
    {
        // Stops the idle animation loop so it can't replace the win animation while the bubbles
        // show.
        this.CancelInvoke("ChangeAnimation");
        this.ChangeAnimation(this.dataAnim.win.ToString());
        foreach (KeyValuePair<string, float> pair in new Dictionary<string, float>
        {
            {
                "Countdown Ultimate",
                bonusPart.countDownUtil
            },
            {
                "Countdown Spawn",
                bonusPart.countDownSpawn
            },
            {
                "S1 Damage ",
                bonusPart.s1Dame
            },
            {
                "S2 Damage",
                bonusPart.s2Dame
            },
            {
                "S3 Damage",
                bonusPart.s3dame
            },
            {
                "S1 Range",
                bonusPart.s1Ranger
            },
            {
                "S2 Range",
                bonusPart.s2ranger
            },
            {
                "S3 Range",
                bonusPart.s3Ranger
            },
            {
                "Health",
                bonusPart.hp
            },
            {
                "Speed",
                bonusPart.speed
            },
            {
                "Mana Cost",
                bonusPart.manaCost
            }
        })
        {
            // Zero bonuses are skipped with no wait; for example, hp 50 and speed 2 with every
            // other stat at 0 give two bubbles, "label + 50" and "label + 2", 0.8 s apart.
            if (pair.Value != 0f)
            {
                ScoreBubble.Bubbling(string.Format("{0} + {1}", this.statLabels[pair.Key], pair.Value), base.transform.position, 1);
                yield return Yielders.Get(0.8f);
            }
        }
        // The interval is drawn once here, so the loop keeps the same 5–8 s period until the next
        // upgrade.
        this.InvokeRepeating("ChangeAnimation", 0f, UnityEngine.Random.Range(5f, 8f));
        yield break;
    }
}

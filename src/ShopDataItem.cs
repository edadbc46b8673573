using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// One equipment item. listAttribute holds flat bonuses read at (int)IndexParameterComboItem, so it
/// must reach the highest slot used (S3_RANGER). listComponents is the fusion recipe; an item
/// without components is only found in levels, chests and the market.
/// </summary>
[Serializable]
public class ShopDataItem
{
    public int id;
    public string nameItem;
    public Rarity theRarity = Rarity.COMMON;
    /// <summary>Hero level needed to equip the item.</summary>
    public int requireUnitLevel = 1;
    public float[] listAttribute = new float[(int)IndexParameterComboItem.S3_RANGER + 1];
    public ComponentItem[] listComponents = new ComponentItem[0];

    /// <summary>
    /// The item slots that DataController.AddAttributeItems adds, with the label shown for each.
    /// </summary>
    private static readonly KeyValuePair<IndexParameterComboItem, string>[] attributeNames =
    {
        new KeyValuePair<IndexParameterComboItem, string>(IndexParameterComboItem.HP, "生命值"),
        new KeyValuePair<IndexParameterComboItem, string>(IndexParameterComboItem.SPEED_MOVE, "移速"),
        new KeyValuePair<IndexParameterComboItem, string>(IndexParameterComboItem.S1_DAMAGE, "技能1伤害"),
        new KeyValuePair<IndexParameterComboItem, string>(IndexParameterComboItem.S1_RANGER, "技能1范围"),
        new KeyValuePair<IndexParameterComboItem, string>(IndexParameterComboItem.S2_DAMAGE, "技能2伤害"),
        new KeyValuePair<IndexParameterComboItem, string>(IndexParameterComboItem.S2_RANGER, "技能2范围"),
        new KeyValuePair<IndexParameterComboItem, string>(IndexParameterComboItem.S3_DAMAGE, "特殊技能伤害"),
        new KeyValuePair<IndexParameterComboItem, string>(IndexParameterComboItem.S3_RANGER, "特殊技能范围"),
        new KeyValuePair<IndexParameterComboItem, string>(IndexParameterComboItem.CountDownSpawn, "召唤冷却"),
        new KeyValuePair<IndexParameterComboItem, string>(IndexParameterComboItem.CountDownUtil, "技能冷却"),
    };

    /// <summary>
    /// One line per non-zero bonus, e.g. "生命值 + 120".
    /// </summary>
    public string GetStringIndexAttribute
    {
        get
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < attributeNames.Length; i++)
            {
                int index = (int)attributeNames[i].Key;
                if (listAttribute == null || index >= listAttribute.Length) continue;
                float value = listAttribute[index];
                if (value == 0) continue;
                if (builder.Length > 0) builder.Append('\n');
                builder.Append(attributeNames[i].Value).Append(' ').Append(string.Format(StringHelper.PLUS_STRING, value));
            }
            return builder.ToString();
        }
    }

    public bool isHasItemFusion()
    {
        return listComponents != null && listComponents.Length > 0;
    }

    /// <summary>
    /// Coins paid to fuse this item, by its rarity (DataController.GetFusionCost).
    /// </summary>
    public int getFusionCost
    {
        get { return DataController.Instance.GetFusionCost((int)theRarity); }
    }
}

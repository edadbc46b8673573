/*
 * Pools floating damage numbers. Init claims the damage event, and each hit reuses an inactive
 * element or creates one from the prefab.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIShowTakeHpController : MonoBehaviour
{
    public GameObject objPrefabText;
    public List<Color> listColorTakeDamage = new List<Color>();
    List<ElementShowTakeHP> listElementShowHP = new List<ElementShowTakeHP>();

    public void Init()
    {
        EventGamePlayManager.instance.sendShowTakeDamage = ShowTakeDamage;
    }

    private void ShowTakeDamage(float damage, TypeTakeDamgeColor typeTakeDamage, Vector3 pos)
    {
        ElementShowTakeHP element = GetElementShowHP();
        element.mObj.SetActive(true);
        // Sign and fraction are dropped, so -12.6 shows as "13". The damage type's integer value
        // indexes the colour list, which must be long enough to cover it.
        element.SetTxtHp(Mathf.Round(Mathf.Abs(damage)).ToString(), listColorTakeDamage[(int)typeTakeDamage], pos);
    }

    public ElementShowTakeHP GetElementShowHP()
    {
        ElementShowTakeHP element = null;
        // With no break in this loop, the last inactive element found is the one reused.
        for (int i = 0; i < listElementShowHP.Count; i++)
        {
            if (!listElementShowHP[i].isActiveAndEnabled)
            {
                element = listElementShowHP[i];
            }
        }

        if(element == null)
        {
            element = Instantiate(objPrefabText, transform).GetComponent<ElementShowTakeHP>();
            element.Init(this);
            listElementShowHP.Add(element);
        }

        return element;
    }
}

/*
 * Shows one floating damage number that hides itself one second after each SetTxtHp. Hiding it is
 * what lets UIShowTakeHpController reuse it, and Init must run first so the RectTransform is
 * cached.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ElementShowTakeHP : MonoBehaviour
{
    public Text txtHp;
    public GameObject mObj;
    private RectTransform mRectTrans;

    private UIShowTakeHpController showTakeHpController;

    public void Init(UIShowTakeHpController showTakeHpController)
    {
        this.showTakeHpController = showTakeHpController;
        mObj = gameObject;
        mRectTrans = mObj.GetComponent<RectTransform>();
    }

    public void SetTxtHp(string strTakeDamage, Color color, Vector3 pos)
    {
        txtHp.text = strTakeDamage;
        txtHp.color = (color);
        mRectTrans.position = pos;
        // Cancels a pending hide so that a reused element stays up for the full second.
        StopAllCoroutines();
        StartCoroutine(HideTxtTakeDamage());
    }

    IEnumerator HideTxtTakeDamage()
    {
        yield return Yielders.Get(1f);
        mObj.SetActive(false);
    }
}

/*
 * Each time this object is enabled, its second child starts hidden and is shown half a second
 * later; disabling the object stops that wait and hides the child again.
 */
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class FxNoiceSS : MonoBehaviour
{
    private GameObject objFxFisrt;
    private GameObject objFxSecond;

    private void Awake()
    {
        // Awake needs two or more children or GetChild throws; it runs before the first OnEnable,
        // so the second child is already set then.
        objFxFisrt = transform.GetChild(0).gameObject;
        objFxSecond = transform.GetChild(1).gameObject;
    }

    private void OnEnable()
    {
        if (objFxSecond != null)
        {
            objFxSecond.SetActive(false);
            StartCoroutine(ActiveFXSecond());
        }
    }

    private void OnDisable()
    {
        StopAllCoroutines();
        if (objFxSecond != null)
        {
            objFxSecond.SetActive(false);
        }
    }
    private IEnumerator ActiveFXSecond()
    {
        yield return Yielders.Get(0.5f);
        objFxSecond.SetActive(true);
    }
}

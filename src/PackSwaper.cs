/*
 * Rotates special-offer packs so that one GameObject in listPack is shown at a time and the next
 * one appears every timeLape seconds. Once every pack in the shop's special data is bought, it
 * keeps showing only the first pack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PackSwaper : MonoBehaviour
{
    [SerializeField]
    GameObject[] listPack;
    [SerializeField]
    float timeLape = 10f;
    // Start is called before the first frame update

    void Start()
    {
        if (IsAllPackBought())
        {
            listPack[0].SetActive(true);
            listPack[1].SetActive(false);
        }
        StartCoroutine(ISwapper());
    }

    /// <summary>
    /// With three packs the shown index runs 0, 1, 2, 0, and so on; the modulo wraps it back to
    /// zero.
    /// </summary>
    IEnumerator ISwapper()
    {
        int indexPack = 0;
        while (true)
        {
            // Checked on every cycle, so a purchase made while the coroutine runs pins the display
            // to pack 0 from the next tick on.
            if (IsAllPackBought())
            {
                indexPack = 0;
            }
            for (int i = 0; i < listPack.Length; i++)
            {
                listPack[i].SetActive(i == indexPack);
            }
            indexPack++;
            indexPack %= listPack.Length;

            yield return Yielders.Get(timeLape);
        }
    }

    /// <summary>
    /// Returns true when the special-offer list is empty, since no pack fails the check.
    /// </summary>
    bool IsAllPackBought()
    {
        foreach (var specialData in DataController.Instance.shopdataController.listSpecialsData)
        {
            if (SpecialOffController.IsPackBought(specialData.idPack) == false)
            {
                return false;
            }
        }
        return true;
    }
}

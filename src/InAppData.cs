/*
 * Asset-side list of the gem shop entries that InAppShop reads.
 */
using UnityEngine;

public class InAppData : MonoBehaviour {
    public GemData[] gemDatas;
}

using UnityEngine;

/// <summary>
/// Scene tooling for the stand-in host: list cells cloned from one prefab share their names, so the
/// named objects inside the i-th (0-based) cell of content get the suffix i + 1 (e.g. MarketBuy3 in the third cell) to be tapped
/// by name.
/// </summary>
public class ShopSlotNames : MonoBehaviour
{
    public Transform content;
    public string[] names;

    void LateUpdate()
    {
        for (int i = 0; i < content.childCount; i++)
        {
            foreach (Transform t in content.GetChild(i).GetComponentsInChildren<Transform>(true))
            {
                if (System.Array.IndexOf(names, t.name) >= 0) t.name += i + 1;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene-side stand-in for a list's places on the screen: names the clones under this object after
/// their prefab and their order in the list, counted from `first` (Card0, Card1, ... or Level1,
/// Level2, ...), so that a tap can pick one; the objects named in `inner` inside a clone take its
/// number too (TowerUp0, MarketBuy1, ...). Clones inside a numbered clone are numbered as well
/// (ItemSlot0.. across skill groups) unless `nested` is off.
/// </summary>
public class TapNames : MonoBehaviour
{
    public string[] inner = new string[0];
    public int first;
    public bool nested = true;
    private readonly Dictionary<GameObject, string> bases = new Dictionary<GameObject, string>();

    private void LateUpdate()
    {
        Walk(transform, new Dictionary<string, int>(), -1);
    }

    private void Walk(Transform t, Dictionary<string, int> counts, int number)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            GameObject g = t.GetChild(i).gameObject;
            string b;
            bool clone = g.name.EndsWith("(Clone)") && (nested || number < 0);
            if (!bases.TryGetValue(g, out b) && (clone || number >= 0 && Array.IndexOf(inner, g.name) >= 0))
            {
                b = clone ? g.name.Substring(0, g.name.Length - 7) : g.name;
                bases[g] = b;
            }
            int n = number;
            if (b != null && Array.IndexOf(inner, b) >= 0)
            {
                g.name = b + number;
            }
            else if (b != null)
            {
                counts.TryGetValue(b, out n);
                counts[b] = n + 1;
                n += first;
                g.name = b + n;
            }
            Walk(g.transform, counts, n);
        }
    }

    /// <summary>Numbers the clones under list from first, leaving clones inside them as they are.</summary>
    public static TapNames On(Transform list, int first, params string[] inner)
    {
        TapNames n = list.gameObject.AddComponent<TapNames>();
        n.first = first;
        n.nested = false;
        n.inner = inner;
        return n;
    }
}

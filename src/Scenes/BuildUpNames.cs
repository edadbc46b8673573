using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene-side stand-in for a list's places on the screen: names the clones under this object after
/// their prefab and their order in the list (Card0, Card1, ...), so that a tap can pick one; the
/// objects named in `inner` inside a clone take its number too (TowerUp0, TowerUp1, ...).
/// </summary>
public class BuildUpNames : MonoBehaviour
{
    public string[] inner = new string[0];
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
            if (!bases.TryGetValue(g, out b) && (g.name.EndsWith("(Clone)") || number >= 0 && Array.IndexOf(inner, g.name) >= 0))
            {
                b = g.name.EndsWith("(Clone)") ? g.name.Substring(0, g.name.Length - 7) : g.name;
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
                g.name = b + n;
            }
            Walk(g.transform, counts, n);
        }
    }
}

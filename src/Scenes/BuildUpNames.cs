using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene-side stand-in for a list's places on the screen: names the clones under this object after
/// their prefab and their order in the list (Card0, Card1, ...), so that a tap can pick one.
/// </summary>
public class BuildUpNames : MonoBehaviour
{
    private readonly Dictionary<GameObject, string> bases = new Dictionary<GameObject, string>();

    private void LateUpdate()
    {
        Walk(transform, new Dictionary<string, int>());
    }

    private void Walk(Transform t, Dictionary<string, int> counts)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            GameObject g = t.GetChild(i).gameObject;
            string b;
            if (!bases.TryGetValue(g, out b) && g.name.EndsWith("(Clone)"))
            {
                b = g.name.Substring(0, g.name.Length - 7);
                bases[g] = b;
            }
            if (b != null)
            {
                int n;
                counts.TryGetValue(b, out n);
                counts[b] = n + 1;
                g.name = b + n;
            }
            Walk(g.transform, counts);
        }
    }
}

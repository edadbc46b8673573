using UnityEngine;

/// <summary>
/// Names a cloned list row after its place (prefix + 1-based sibling index of itself or of its
/// parent slot), so that each chapter, level and skill row can be tapped by name.
/// </summary>
public class LobbyTapName : MonoBehaviour
{
    public string prefix;
    public bool byParent;

    void Start()
    {
        Transform slot = byParent ? transform.parent : transform;
        gameObject.name = prefix + (slot.GetSiblingIndex() + 1);
    }
}

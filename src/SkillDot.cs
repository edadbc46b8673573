/*
 * Shows or hides the core object to mark a skill dot as filled or empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillDot : MonoBehaviour
{
    [SerializeField]
    private GameObject core;

    public void SetState(bool isOn)
    {
        core.SetActive(isOn);
    }
}

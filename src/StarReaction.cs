/*
 * Star slot that shows its effect and plays a sound chosen by sibling position; the first child
 * fills the format with 1.
 */
using UnityEngine;

public class StarReaction : MonoBehaviour
{
    [SerializeField] private GameObject effectObject;
    private int index { get => transform.GetSiblingIndex(); }

    private string stringStarFinal
    {
        get => string.Format(StringHelper.SOUND_STAR_PING, (index + 1));
    }

    public void DoStar()
    {
        effectObject.SetActive(true);
    }

    public void DoSoundStar()
    {
        AudioAssistant.Shot(stringStarFinal);
    }
}

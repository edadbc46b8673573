/*
 * Skill picker button that keeps an index set by SetIndex and passes it to
 * EventMainMenuManager.OnChangeSkill when clicked. It needs a Button on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillChooseButton : MonoBehaviour
{
    [SerializeField] private Image sprAvatar;
    [SerializeField] private GameObject highLightObject;
    private int index;
    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClicked);
    }

    public void SetHighLight(bool isTrue)
    {
        highLightObject.SetActive(isTrue);
    }

    public void SetAvatar(Sprite avatar)
    {
        sprAvatar.sprite = avatar;
    }

    public void SetIndex(int index)
    {
        this.index = index;
    }

    public void OnClicked()
    {
        EventMainMenuManager.instance.OnChangeSkill(index);
    }
}

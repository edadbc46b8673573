/*
 * One reward slot in the level-select reward panel. SetDataItem or SetDataCard shows the matching
 * avatar, hides the other one and activates the slot, and SetBounder sets the slot's frame sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardElement : MonoBehaviour
{
    [SerializeField] private Image bounder;
    [SerializeField] private Image heroesAvatar;
    [SerializeField] private Image itemAvatar;
    [SerializeField] private Button rewardBtn;

    private void Awake()
    {
        rewardBtn.onClick.AddListener(OnClicked);
    }

    void OnClicked()
    {

    }

    /// <summary>
    /// Activating the slot here is what makes a pooled, hidden slot visible.
    /// </summary>
    public void SetDataItem(Sprite avatar)
    {
        heroesAvatar.gameObject.SetActive(false);
        itemAvatar.gameObject.SetActive(true);
        itemAvatar.sprite = avatar;
        this.gameObject.SetActive(true);
    }

    public void SetDataCard(Sprite avatar)
    {
        heroesAvatar.gameObject.SetActive(true);
        itemAvatar.gameObject.SetActive(false);
        heroesAvatar.sprite = avatar;
        this.gameObject.SetActive(true);
    }

    public void SetBounder(Sprite bounder)
    {
        this.bounder.sprite = bounder;
    }
}

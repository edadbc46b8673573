/*
 * Reflects a Toggle's state on the Image of the same GameObject, swapping either its sprite or its
 * color depending on changeType. Awake subscribes to the toggle. Each change plays the button
 * sound before updating the visual.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class ToggleImage : MonoBehaviour
{
    public enum ChangeType
    {
        CHANGE_IMAGE=0,
        CHANGE_COLOR=1
    }
    
    [SerializeField] private ChangeType changeType;

    [Header("IF CHANGE IMAGE")]
    [SerializeField] private Sprite onImage;
    [SerializeField] private Sprite offImage;
    [Space(10)]
    [Header("IF CHANGE COLOR")]
    [SerializeField] private Color onColor;
    [SerializeField] private Color offColor;

    private Image toggleImage;
    private Toggle toggle;

    // Use this for initialization
    void Awake()
    {
        toggleImage = GetComponent<Image>();
        toggle = GetComponent<Toggle>();
        // Nothing sets the visual at start-up, so the sprite or color first changes on the first
        // value change.
        toggle.onValueChanged.AddListener(OnValueChanged);
    }

    void OnValueChanged(bool isOn)
    {
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        switch (changeType)
        {
            case ChangeType.CHANGE_IMAGE:
                
                // Turning on also disables interaction, so the user cannot click an on toggle back
                // off. It turns off only through a change made elsewhere, which then restores
                // interaction.
                if (isOn)
                {
                    toggleImage.sprite = onImage;
                    toggle.interactable = false;
                }

                else
                {
                    toggleImage.sprite = offImage;
                    toggle.interactable = true;
                }
                break;
            case ChangeType.CHANGE_COLOR:
                if (isOn)
                {
                    toggleImage.color = onColor;
                    toggle.interactable = false;
                }

                else
                {
                    // Same rule as the image branch: off restores the off color and makes the
                    // toggle clickable again.
                    toggleImage.color = offColor;
                    toggle.interactable = true;
                }
                break;
        }


    }
}

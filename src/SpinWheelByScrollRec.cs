/*
 * Turns the wheel as a sibling ScrollRect scrolls, mapping the content's horizontal position to
 * the wheel's z rotation. Awake needs a ScrollRect on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
public class SpinWheelByScrollRec : MonoBehaviour
{
    ScrollRect scrollRec;
    [SerializeField]
    RectTransform contentSlide;
    [SerializeField]
    Transform wheelObject;
    float contentX;
    Vector3 Angle;

    void Awake()
    {
        scrollRec = GetComponent<ScrollRect>();
        scrollRec.onValueChanged.AddListener((vectorChange) => OnValueChangeToWheel(vectorChange));
    }

    void OnValueChangeToWheel(Vector2 vectorChange)
    {
        contentX = contentSlide.anchoredPosition.x;
        Angle = wheelObject.eulerAngles;
        // The angle comes from the content's position, not the event value: x = 300 gives z = -30
        // degrees, so the wheel turns the opposite way to the slide.
        Angle.z = -contentX / 10;
        wheelObject.eulerAngles = Angle;
    }
}

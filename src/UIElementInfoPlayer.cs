/*
 * Shows a player's icon and health bar. The bar's x scale is the full scale read in Start,
 * multiplied by the health fraction.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElementInfoPlayer : MonoBehaviour
{
    public Image imgIcon;

    public Transform transHP;

    public Image imgHP;

    float scaleFirst;

    Vector3 tempVector3 = new Vector3(0f, 0f, 0f);

    private void Start()
    {
        scaleFirst = transHP.localScale.x;
    }

    public void SetIcon(Sprite spriteIcon)
    {
        imgIcon.sprite = spriteIcon;
    }


    public void SetImgHP(Sprite spriteHp)
    {
        imgHP.sprite = spriteHp;
    }

    public void SetHealth(float currentHealth, float maxHealth)
    {
        if (currentHealth <= 0)
        {
            currentHealth = 0;
        }

        tempVector3 = transHP.localScale;
        // With scaleFirst 2 and 30 of 120 health, x becomes 0.5. Negative health shows as 0.
        tempVector3.x = currentHealth / maxHealth * scaleFirst;
        transHP.localScale = tempVector3;
    }
}

/*
 * Hides the image shower each time the component is enabled; Index reads the "SpecialOfferIndex"
 * preference, defaulting to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialOfferPackSwapImage : MonoBehaviour
{
    [SerializeField]
    Sprite[] listAllPack;

    [SerializeField]
    Image imgShower;
    
    int Index { get { return PlayerPrefs.GetInt("SpecialOfferIndex", 0); } }
    private void OnEnable()
    {
        imgShower.gameObject.SetActive(false);
    }

    private void OnDisable()
    {
    }

    void ShowPack()
    {
    }
}

/*
 * Tutorial overlay whose button asks EventGamePlayManager for the next tutorial step, while other
 * code shows or hides the masks, the NPC and the pointing hand, and moves the hand.
 */
using UnityEngine;
using UnityEngine.UI;
public class UITutorialLevel0 : MonoBehaviour
{
    public Canvas canvasUI;
    public Button btTutorial;
    public GameObject objMaskDark;
    public GameObject objMaskWhite;
    public GameObject objNPC;
    public GameObject objNPCCHaracter;
    public GameObject objTxt;
    public Text txtNPC;
    public GameObject objHand;
    public GameObject iconHand;

    private void Start()
    {
        btTutorial.onClick.AddListener(RequestNextStepTut);
        // Overriding sorting on the hand icon's Canvas lets it draw apart from its parent canvas's
        // order; the icon must carry a Canvas.
        iconHand.GetComponent<Canvas>().overrideSorting = true;
    }
    public void Init()
    {
        // Init must run so that the canvas renders with the main camera.
        canvasUI.worldCamera = Camera.main;
    }

    private void RequestNextStepTut()
    {
        EventGamePlayManager.instance.SendRequestNextStepTut();
    }

    public void SetActiveMaskALL(bool isActive)
    {
        objMaskDark.SetActive(isActive);
        objMaskWhite.SetActive(isActive);
    }

    public void SetActiveNPC(bool isActive)
    {
        objNPC.SetActive(isActive);
    }

    public void SetActiveHand(bool isActive)
    {
        objHand.SetActive(isActive);
    }

    public void SetPositionHand(Vector3 posNew)
    {
        objHand.transform.position = posNew;
    }
}

/*
 * Switches the build-up menu between its zone list and one open zone. OpenZone activates the zone
 * at an index, OnAScreenShow hides the list and title and shows the home button, and OnAScreenHide
 * reverses that.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainDeckMenuView : MonoBehaviour
{
    [SerializeField]
    private Transform content;
    [SerializeField]
    private BuildUpElement element;
    [SerializeField]
    private GameObject[] listOfZone;

    [SerializeField]
    private GameObject tittle;

    [SerializeField]
    private Button homeBtn;

    [SerializeField]
    private BuildUpSceneManager baseSceneObj;

    private void Awake()
    {
        homeBtn.onClick.AddListener(baseSceneObj.GoToLobby);
    }

    private void OnEnable()
    {
        for (int i = 0; i < listOfZone.Length; i++)
        {
            // Every zone needs a BackObj component, whose hide delegate brings the list back when
            // that zone closes.
            listOfZone[i].GetComponent<BackObj>().delegateOnThisPopUpHide += OnAScreenHide;
        }
    }

    public void OpenZone(int i)
    {
        listOfZone[i].SetActive(true);
    }

    public void OnAScreenShow()
    {
        content.gameObject.SetActive(false);
        tittle.SetActive(false);
        homeBtn.gameObject.SetActive(true);
    }

    public void OnAScreenHide()
    {
        if (content != null)
            content.gameObject.SetActive(true);
        if (tittle != null)
            tittle.SetActive(true);
        if (homeBtn != null)
            homeBtn.gameObject.SetActive(false);
    }
}

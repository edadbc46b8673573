/*
 * Opens build-up zones. Awake subscribes OpenZone to the zone-choice event raised by
 * BuildUpElement clicks, and OpenZone activates the chosen zone, then hides the menu list through
 * MainDeckMenuView.
 */
using UnityEngine;

public class MainDeckMenuController : MonoBehaviour {
    private MainDeckMenuView menuView;
    private MainDeckMenuData menuData;
    private void Awake()
    {
        menuView = GetComponent<MainDeckMenuView>();
        menuData = GetComponent<MainDeckMenuData>();
        Init();
        EventBuildUpManager.instance.delegateChooseZone += OpenZone;

        DataController.Instance.UpdateCanvas();
    }

    private void Start()
    {
        AudioAssistant.instance.PlayMusic(StringHelper.BG_BUILD_UP);
    }

    void Init()
    {

    }

    void OpenZone(int index)
    {
        menuView.OpenZone(index);
        menuView.OnAScreenShow();
    }

}

/*
 * A clickable entry in the level list that shows a level's name, stamina cost and stars, and
 * reports its id through EventMainMenuManager when clicked. Awake wires the click and creates the
 * star icons, so SetData should come after Awake.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelElement : MonoBehaviour
{
    [SerializeField]
    private Text levelName;
    [SerializeField]
    private Transform starPanel;
    [SerializeField]
    private Text staminaCost;
    [SerializeField]
    private Text timePlay;
    [SerializeField]
    private GameObject starObj;

    /// <summary>
    /// Stays 0 until SetData runs, so clicking before that reports level 0.
    /// </summary>
    private int id { get; set; }

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClicked);
        Init();
    }
    private void Init()
    {
        // The loop runs for i = 1 and 2, adding two star copies to whatever children starPanel
        // already has.
        for (int i = 1; i < 3; i++)
        {
            GameObject g = Instantiate(starObj);
            g.transform.SetParent(starPanel, false);
        }
    }

    /// <summary>
    /// Shows the first numberStar children of starPanel and hides the rest. For example, with three
    /// children and numberStar 2, children 0 and 1 are visible.
    /// </summary>
    private void SetStar(int numberStar)
    {
        for (int i = 0; i < starPanel.childCount; i++)
        {
            starPanel.GetChild(i).gameObject.SetActive(i < numberStar);
        }
    }

    public void SetData(string namer, int id, int staminaCost, int numberStar)
    {
        this.levelName.text = namer;
        this.id = id;
        this.staminaCost.text = staminaCost.ToString();
        SetStar(numberStar);
        gameObject.SetActive(true);
    }

    private void OnClicked()
    {
        EventMainMenuManager.instance.OnClickedLevel(id);
    }
}

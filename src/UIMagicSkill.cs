/*
 * Shows the builder skill button. SetUISkillBuilder picks the icon and registers for timer
 * updates. Each update sets the fill and enables the button only when timeCurrent equals
 * totalTime. A click requests activation and replays the skill's effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMagicSkill : MonoBehaviour
{
    public Sprite[] listIconSkill;

    public Image imgIcon;

    public Image imgFill;

    public Button btSkill;

    public GameObject[] listFx = new GameObject[0];


    bool isActive = false;

    int idSkill = 0;
    void Start()
    {
        btSkill.onClick.AddListener(ClickRequestActiveSkillBuilder);

        for (int i = 0; i < listFx.Length; i++)
        {
            listFx[i].SetActive(false);
        }
    }

    public void SetUISkillBuilder(int idSkill)
    {
        EventGamePlayManager.instance.SendUpdateUISkillBuilder = UpdateTimerBuilderSkillBuilder;
        imgIcon.sprite = listIconSkill[idSkill];
        this.idSkill = idSkill;
    }

    public void UpdateTimerBuilderSkillBuilder(float timeCurrent, float totalTime)
    {
        // With totalTime 10 and timeCurrent 4, the fill is 0.6. The fill is 0 when the skill is
        // ready.
        imgFill.fillAmount = (totalTime - timeCurrent) / totalTime;
        if (timeCurrent != totalTime)
        {
            btSkill.interactable = false;
            isActive = false;
        }
        else
        {
            btSkill.interactable = true;
            // isActive lets the ready effect play once per ready period. Turning the effect object
            // off and then on restarts it.
            if (!isActive)
            {
                isActive = true;
                listFx[idSkill].SetActive(false);
                listFx[idSkill].SetActive(true);
            }
        }
    }

    public void ClickRequestActiveSkillBuilder()
    {
        EventGamePlayManager.instance.SendRequestActiveSkillBuilder();
        btSkill.interactable = false;
        listFx[idSkill].SetActive(false);
        listFx[idSkill].SetActive(true);
    }
}

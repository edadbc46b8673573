/*
 * A chapter asset groups LevelCampaign entries with a story. Both lookups scan listLevelsCampaign
 * in order and compare each entry's id with the requested one.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "CampaignLevelDesign/DataChapterCapaign", fileName = "Chapter_1.asset")]
public class ChapterCampaign : ScriptableObject
{
    public int idChaper;
    public string nameChapter;
    public List<LevelCampaign> listLevelsCampaign;
    public StoryLevelCampaign story;
    /// <summary>
    /// Returns true at the first entry whose id matches. An empty list or no match gives false.
    /// </summary>
    public bool IsContainThisLvl(int idLvl)
    {
        bool result = false;
        for (int i = 0; i < listLevelsCampaign.Count; i++)
        {
            if (listLevelsCampaign[i].id == idLvl)
            {
                result = true;
                break;
            }
        }

        return result;
    }
    
    /// <summary>
    /// Returns the first matching entry, so with duplicate ids the later ones are never reached.
    /// Returns null when nothing matches.
    /// </summary>
    public LevelCampaign GetLvlById(int idLvl)
    {
        for (int i = 0; i < listLevelsCampaign.Count; i++)
        {
            if (listLevelsCampaign[i].id == idLvl)
            {
                return listLevelsCampaign[i];
            }
        }

        return null;
    }
}

/*
 * An asset pairing a story image with multi-line story text, referenced by ChapterCampaign.
 */
using UnityEngine;

[CreateAssetMenuAttribute(menuName = "CampaignLevelDesign/DataStoryCampaign", fileName = "Story_1.asset")]
public class StoryLevelCampaign : ScriptableObject
{
    public Sprite imageCampaign;
    [TextArea]
    public string stringStory;
}

/*
 * A project asset that only holds two lists of DesignLevelCampaign assets, listLevelDesign and
 * listLevelDesignEli, for other code to read.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "CampaignLevelDesign/DataLevelDesign", fileName = "dataLevel.asset")]
public class
    DataLevelDesignController : ScriptableObject
{
    public List<DesignLevelCampaign> listLevelDesign = new List<DesignLevelCampaign>();
    public List<DesignLevelCampaign> listLevelDesignEli = new List<DesignLevelCampaign>();
}

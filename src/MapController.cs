/*
 * Sizes the playable area from a level design. The widest tower spacing, scaled by fullSize,
 * places the right limit, and the bottom collider is stretched and shifted to match.
 */
using UnityEngine;

public class MapController : MonoBehaviour
{
    public Transform leftLimited;
    public Transform rightLimited;
    public BoxCollider2D boxBottomLimited;

    private float distBonous = 2f;
    private float fullSize = 12.8f;

    public void SetLimitBox(DesignLevelCampaign designLevel)
    {
        // Holds the largest distBettwenTower times 12.8. For example, spacings 0.5 and 1 give
        // 12.8, so the right limit's x is 12.8 - 6.4 + 4 = 10.4, the box width is 18.8 and the box
        // offset is 1. An empty list leaves 0.
        float distMax = 0;
        for (int i = 0; i < designLevel.listTowerSpawnCharacter.Count; i++)
        {
            if (distMax < designLevel.listTowerSpawnCharacter[i].distBettwenTower * fullSize)
            {
                distMax = designLevel.listTowerSpawnCharacter[i].distBettwenTower * fullSize;
            }
        }
        FunctionHelper.ShowDebugColor(distMax);
        Vector3 posRight = new Vector3(0, 0, 0);
        posRight.x = distMax - fullSize / 2 + 2 * distBonous;
        rightLimited.position = posRight;
        
        Vector2 boxColSize = new Vector2(1, 1);
        boxColSize.x = distMax + distBonous * 3;
        boxBottomLimited.size = boxColSize;

        boxColSize = Vector2.zero;
        boxColSize.x = (distMax + distBonous - fullSize)/2;
        boxBottomLimited.offset = boxColSize;
    }
}

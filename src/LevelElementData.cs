using UnityEngine;
/// <summary>
/// Pairs a level index with its difficulty; because Int2 is a class, copies of this struct share
/// one Int2 object.
/// </summary>
public struct LevelElementData
{
    public Int2 indexLevel;
    public LevelDifficult levelDiff;

    public LevelElementData(Int2 index, LevelDifficult difficult)
    {
        indexLevel = index;
        levelDiff = difficult;
    }
}

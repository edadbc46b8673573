using System;

/// <summary>
/// The items of one star row of a hero; equipping all of them gives the next star.
/// </summary>
[Serializable]
public class ShopdataComboItem
{
    public IdItem[] listItem = new IdItem[6];
}

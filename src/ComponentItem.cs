using System;

/// <summary>
/// One ingredient of an item fusion.
/// </summary>
[Serializable]
public class ComponentItem
{
    public IdItem itemNeed;
    public int quantity = 1;
}

using System;

/// <summary>
/// An amount of one base-data kind (coin, gem, stamina, keys, exp...).
/// </summary>
[Serializable]
public class BaseItemReward
{
    public BaseDataUserID id;
    public int quantity;
}

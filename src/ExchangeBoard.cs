using System;

/// <summary>
/// A table of numbers read by position: skill-up costs by skill index, fusion costs by rarity - 1,
/// or one of the exchange tables (DataController.shopdataController.listDataExchange).
/// </summary>
[Serializable]
public class ExchangeBoard
{
    public int[] exchangeBoard = new int[0];
}

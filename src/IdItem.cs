/// <summary>
/// Equipment ids in the order of ShopDataController.listDataItems (id 200 + position); the data
/// holds the numbers and no code names one.
/// </summary>
public enum IdItem
{
}

public class ChestItemData 
{
    public DataItemType typeItem;
    public int id;
    public int quantity;

    public ChestItemData(DataItemType typeItem, int id, int quantity)
    {
        this.typeItem = typeItem;
        this.id = id;
        this.quantity = quantity;
    }
}

using System;

[Serializable]
public class ItemStock
{
    public int itemID;
    public int quantity;
    public double cost; //Price of one unit (store stock); storage keeps 1

    public ItemStock(int itemID, int quantity, double cost)
    {
        this.itemID = itemID;
        this.quantity = quantity;
        this.cost = cost;
    }
}

/*
 * Fixed description of a purchasable upgrade. It prices the upgrade linearly by how many were
 * already bought and fills a placeholder for one id.
 */
using UnityEngine;

public class PurchaseData
{
    public int id;
    public PurchaseType purchaseType;
    public Sprite purchaseImage;
    public string description;
    public string descriptionLong;
    public double cost;
    public int costIncreasePerLevel;
    public Feature requiredFeature;
    public int levels = 1; 

    /// <summary>
    /// Example: cost 100, costIncreasePerLevel 25 and 3 already bought gives 100 + 75 = 175.
    /// </summary>
    public double GetCost(int howManyAlreadyPurchased)
    {
        return cost + (costIncreasePerLevel * (howManyAlreadyPurchased));
    }
    public string GetFormattedDesc(Purchase purch=null)
    {
        // For id 71, purch must be passed, because its purchased count is cast to Rarity.
        if (id == 71)
        {
            Rarity r = (Rarity)purch.purchased;
            return description.Replace("[0]", r.ToString());
        }
        return description;
    }
    public string GetFormattedLongDesc(Purchase purch = null)
    {
        if (id == 71)
        {
            Rarity r = (Rarity)purch.purchased;
            return descriptionLong.Replace("[0]",r.ToString());
        }
        return descriptionLong;
    }
}

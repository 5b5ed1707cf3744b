/*
 * Holds the apothecary's saved state: credits, the store's stock and its restock countdown, the
 * player's storage, upgrade levels, distillers and brewers. GetUpgradeValue is where upgrade
 * levels become the multipliers and limits that restocking, restock time and storage read.
 * DecrementRestockTime counts down and calls RestockStore, which rebuilds the stock and redraws
 * the store screen when it is open. Upgrade points are not kept as a balance but recomputed each
 * time from the feature level, modifiers and bought points, minus what all current levels cost.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Apothecary
{
    public Resource apothecaryCredits = new Resource(ResourceType.marketplaceCredits); //Apothecary credits
    public float stockResetTimer = 42000;
    public List<ItemStock> itemStock = new List<ItemStock>(); //Consumables for sale
    public List<ItemStock> storage = new List<ItemStock>(); //Consumables the player keeps here
    public List<int> upgradeLevels = new List<int>() { 0, 0, 0, 0, 0, 0, 0, 0, 0 }; //There are 9 apothecary upgrades
    public List<int> boughtUpgradePoints = new List<int>() { 0, 0, 0, 0 }; //There are 4 ways to buy upgrade points: credits, mullets, platinum and dragon mullets
    public List<Distiller> distillers = new List<Distiller>() { new Distiller(), new Distiller(), new Distiller(), new Distiller() }; //First one, apothecary level 5, research, purchase
    public List<Brewer> brewers = new List<Brewer>() { new Brewer(true), new Brewer(false), new Brewer(false) }; //First one, apothecary level 7, purchase

    public Apothecary()
    { }

    public void BuyUpgradePoint(int which)
    { boughtUpgradePoints[which]++; }

    /// <summary>
    /// Example: feature level 6 gives 12, plus modifier and bought points; one upgrade at level 12
    /// then costs 10×1 for steps 0–9 plus 2×2 for steps 10–11, so 14 points.
    /// </summary>
    public int CalculateAvailableUpgradePoints(GameManager GM, GameFeature apothecaryFeature)
    {
        int maxUpgradePoints = apothecaryFeature.level * 2;
        // Convert.ToInt32 rounds the modifier to the nearest integer (halves to even) instead of
        // truncating.
        maxUpgradePoints += Convert.ToInt32(GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.apothecaryUpgradePoints, GM).calcAddValue);
        foreach (int purchasedPoint in boughtUpgradePoints)
        {
            maxUpgradePoints += purchasedPoint;
        }

        //Deduct the points that were spent
        foreach (int upgrade in upgradeLevels)
        {
            for (int cnt = 0; cnt < upgrade; cnt++)
            {
                maxUpgradePoints -= 1 + Convert.ToInt32(Math.Floor(cnt / 10d)); //Same cost as ApothecaryManager.CalculateUpgradesUpgradePointCost
            }
        }

        return maxUpgradePoints;
    }

    public float CalculateStockResetTime(GameManager GM, bool nextUpgradeLevel = false)
    {
        // Example: Faster Restock at level 5 gives 42000 / 1.5 = 28000.
        return 42000 / (float)GetUpgradeValue(2, nextUpgradeLevel); //Faster Restock
    }

    public void DecrementRestockTime(float duration, GameManager GM)
    {
        stockResetTimer -= duration;
        // Restocking happens only once the countdown reaches zero; RestockStore itself moves the
        // timer back above zero.
        if (stockResetTimer <= 0)
        {
            RestockStore(GM);
        }
    }

    public Distiller FindAvailableDistiller()
    {
        foreach (Distiller distiller in distillers)
        {
            // The first unlocked distiller with no source and no target item is idle; list order
            // decides, and null means all are busy or locked.
            if (distiller.unlocked && distiller.sourceItemID == 0 && distiller.targetItemID == 0)
            { return distiller; }
        }
        return null;
    }

    public ItemStock FindItemInStorage(int itemID)
    {
        return storage.Find(stock => stock.itemID == itemID);
    }

    public ItemStock GetItemStock(int itemID, int qty)
    {
        foreach (ItemStock stock in itemStock)
        {
            // Both ID and quantity must match, so this picks out one stock entry among several of
            // the same item.
            if (stock.itemID == itemID && stock.quantity == qty)
            { return stock; }
        }
        return null;
    }

    public double GetUpgradeValue(int upgrade, bool nextLevel = false) //nextLevel adds 1 to the upgrade level for projection purposes.
    {
        int bonus = 0;
        if (nextLevel)
        { bonus = 1; }

        switch (upgrade)
        {
            case 0: //Bigger Batches - more of each consumable in stock
                return 1 + ((bonus + upgradeLevels[0]) * 0.25);
            case 1: //Stronger Stock - higher level consumables in stock
                return 1 + ((bonus + upgradeLevels[1]) * 0.1);
            case 2: //Faster Restock
                return 1 + ((bonus + upgradeLevels[2]) * 0.1);
            case 3: //Donation Value
                return 1 + ((bonus + upgradeLevels[3]) * 0.1);
            case 4: //Storage Slots
                return 10 + ((bonus + upgradeLevels[4]) * 2);
            // 100 is not an index into upgradeLevels; it reads level 4, so one upgrade raises both
            // slots and stack size.
            case 100: //Max Storage Stack, raised by the Storage Slots upgrade too
                return 50 + ((bonus + upgradeLevels[4]) * 25);
            case 5: //Storage Cost, lower is better
                // Example: level 5 gives 1 / 1.5 ≈ 0.667 of the base cost.
                return 1 / (1 + ((bonus + upgradeLevels[5]) * 0.1));
            case 6: //Brewing Speed
                return 1 + ((bonus + upgradeLevels[6]) * 0.1);
            case 7: //Distilling Efficiency
                return 1 + ((bonus + upgradeLevels[7]) * 0.1);
            case 8: //Distilling Speed
                return 1 + ((bonus + upgradeLevels[8]) * 0.1);
            default:
                return 1;
        }
    }

    public int HowManyCanBeStored(int itemID, GameManager GM)
    {
        // Example: Storage Slots level 2 gives 50 + 50 = 100, times a 1.2 storage modifier = 120
        // per item.
        int maxStack = Convert.ToInt32(Math.Floor(GetUpgradeValue(100) * GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.apothecaryStorgeSpace, GM).calcMultValue));
        ItemStock stored = FindItemInStorage(itemID);
        if (stored != null)
        {
            return maxStack - stored.quantity;
        }
        // A new item needs a free slot: 10 plus 2 per Storage Slots level.
        if (storage.Count < Convert.ToInt32(GetUpgradeValue(4)))
        {
            return maxStack;
        }
        return 0; //No empty storage slot
    }

    public double HowManyInStorage()
    {
        double total = 0;
        foreach (ItemStock stock in storage)
        {
            total += stock.quantity;
        }
        return total;
    }

    public int HowManyUnlockedDistillers()
    {
        int unlockedDistillers = 0;
        foreach (Distiller distiller in distillers)
        {
            if (distiller.unlocked)
                unlockedDistillers++;
        }
        return unlockedDistillers;
    }

    public void RemoveItemFromStorage(int itemID, int qty)
    {
        ItemStock stored = FindItemInStorage(itemID);
        if (stored == null)
        { return; }

        stored.quantity -= qty;
        // An item not in storage is ignored; a stack that drops to zero or below loses its slot.
        if (stored.quantity <= 0)
        {
            storage.Remove(stored);
        }
    }

    public void RestockStore(GameManager GM)
    {
        itemStock.Clear();
        int apothecaryLevel = GM.player.GetFeature(Feature.apothecary).level;
        int storeSellItemCap = 5 + apothecaryLevel + Convert.ToInt32(GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.apothecaryIncreasedStock, GM).calcAddValue); //As many as the store shows

        // Example: apothecary level 4, Stronger Stock 1: item levels 3 to 7.
        int maxItemLevel = 2 + upgradeLevels[1] + apothecaryLevel; //Stronger Stock
        int minItemLevel = 1 + Convert.ToInt32(Math.Floor(maxItemLevel / 3d));
        double qtyMod = GetUpgradeValue(0); //Bigger Batches

        int minItemQty = 3 + upgradeLevels[0]; //Bigger Batches
        // Example: level 4, Bigger Batches 2: qtyMod 1.5, min 5, max Convert.ToInt32(5 + 3 + 18) =
        // 26.
        int maxItemQty = Convert.ToInt32(minItemQty + 3 + (apothecaryLevel * 3 * qtyMod));

        List<int> IDList = GM.inventoryScript.GetRandomConsumablesToSell(storeSellItemCap, maxItemLevel, minItemLevel);
        foreach (int ID in IDList)
        {
            // UnityEngine.Random.Range with ints excludes the maximum, so the example above gives
            // 5 to 25 units.
            int qty = UnityEngine.Random.Range(minItemQty, maxItemQty);
            ItemData data = GM.inventoryScript.GetItemData(ID);
            // Math.Ceiling keeps every price a whole number of mullets.
            double cost = Math.Ceiling(data.baseValue * CustomFunctions.GetRandomNumber(0.9d, 1.1d)); //Mullets, the item's base value with some slight randomization

            itemStock.Add(new ItemStock(ID, qty, cost));
        }

        float nextRestockTime = CalculateStockResetTime(GM);
        // Adds whole intervals so that time lost past zero carries over: −100 with a 28000
        // interval becomes 27900.
        while (stockResetTimer <= 0)
        { stockResetTimer += nextRestockTime; }

        // The store screen is redrawn only while it shows purchases; otherwise the new stock waits
        // until it is opened.
        if (GM.apothecaryMgr.apothecaryMode == ApothecaryMode.purchase)
        {
            GM.apothecaryMgr.CancelButton();
            GM.apothecaryMgr.UpdateStoreStock();
        }
    }

    public void StoreItem(ItemStock stock, GameManager GM)
    {
        ItemStock stored = FindItemInStorage(stock.itemID);
        if (stored != null)
        {
            stored.quantity += stock.quantity;
        }
        else
        {
            // The passed ItemStock instance itself becomes the storage entry, so later changes to
            // it change storage.
            storage.Add(stock);
        }

        // Checked on every store, whether a new slot was taken or a stack grew.
        GM.cheevManager.CheckCheevProgress(5190, 0); //Can't Have Too Much Storage
    }

    public void UnlockNextBrewer(GameManager GM)
    {
        // Unlocks in list order; when all are unlocked nothing changes and the screen is not
        // redrawn.
        foreach (Brewer brewer in brewers)
        {
            if (!brewer.unlocked)
            {
                brewer.unlocked = true;
                GM.apothecaryMgr.UpdateBrewers();
                return;
            }
        }
    }

    public void UnlockNextDistiller(GameManager GM)
    {
        // Same as UnlockNextBrewer: first locked one in list order, no redraw when none is left.
        foreach (Distiller distiller in distillers)
        {
            if (!distiller.unlocked)
            {
                distiller.unlocked = true;
                GM.apothecaryMgr.UpdateDistillers();
                return;
            }
        }
    }

    public void UpgradeApothecary(int whichUpgrade)
    {
        upgradeLevels[whichUpgrade]++;
    }
}

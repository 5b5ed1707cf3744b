/*
 * Keeps the bazaar's state: a purchasable material stock, a list of item-for-item trade offers,
 * eight upgrade levels and purchased upgrade points, and three countdown timers. DecrementTimers
 * drives it over time, calling RestockStore or GenerateNewTrade with all set when their timers
 * reach 0, and incrementing tradeResets. GetUpgradeValue turns upgradeLevels into the multipliers
 * that restock time, trade amounts, stock quantities and emblem rates read. Upgrade points are
 * earned from the feature level, a global modifier, a building and purchases, and spent at a
 * rising cost per level. TradeOption rebalances each offer's two quantities by item level and
 * rarity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class Bazaar
{
    /// <summary>
    /// Incremented by DecrementTimers once per elapsed trade reset period, but never past 10.
    /// </summary>
    public int tradeResets = 0;
    /// <summary>
    /// Counts down by elapsed time times the worker effect; at 0 RestockStore refills the stock and
    /// SetNextRestockTime adds one restock period.
    /// </summary>
    public float stockResetTimer = 42000;
    public List<ItemStock> itemStock = new List<ItemStock>();
    /// <summary>
    /// Index order matches the cases in GetUpgradeValue; UpgradeBazaar raises an entry and
    /// CalculateAvailableUpgradePoints charges for every level held.
    /// </summary>
    public List<int> upgradeLevels = new List<int>() { 0, 0, 0, 0, 0, 0, 0, 0 }; //There are 8 bazaar upgrades
    /// <summary>
    /// Every entry is added straight into the earned upgrade points, so each purchase counts as one
    /// point.
    /// </summary>
    public List<int> boughtUpgradePoints = new List<int>() { 0, 0, 0, 0 }; //There are 4 ways to buy upgrade points from the store
    public List<TradeOption> tradeOptions = new List<TradeOption>();
    /// <summary>
    /// Reaching 0 replaces every trade; GenerateNewTrade then adds periods of 42000 divided by the
    /// Continuous Sale value.
    /// </summary>
    public float tradeResetAllTimer = 42000;
    public float tradeResetTimer = 42000;
    /// <summary>
    /// Replacements left for slots emptied by completed trades; at 0 such a slot is removed
    /// instead. A full refresh resets it to 5 plus one per 5 bazaar levels.
    /// </summary>
    public int excessAvailableTrades = 5;

    public Bazaar()
    { }

    /// <summary>
    /// which must be 0 to 3, the size of boughtUpgradePoints.
    /// </summary>
    public void BuyUpgradePoint(int which)
    { boughtUpgradePoints[which]++; }

    /// <summary>
    /// Three base trades plus one per 3 bazaar levels, e.g. level 7 gives 3 + 2 = 5.
    /// </summary>
    public int CalcAvailableTrades(GameFeature bazaarFeature)
    { return 3 + Convert.ToInt16(Math.Floor(bazaarFeature.level / 3d)); }

    /// <summary>
    /// Earned points minus the cost of every level already bought across the eight upgrades; the
    /// result can go negative if earned points drop.
    /// </summary>
    public int CalculateAvailableUpgradePoints(GameManager GM, GameFeature bazaarFeature)
    {
        int maxUpgradePoints = CalculateEarnedUpgradePoints(GM, bazaarFeature);

        //Deduct the points that were spent
        foreach (int upgrade in upgradeLevels)
        {
            for(int cnt = 0; cnt < upgrade; cnt++)
            {
                // The level-cnt step costs 1 + floor(cnt / 10), so levels 1 to 10 cost 1 each and
                // 11 to 20 cost 2; an upgrade at level 12 has used 10 + 2×2 = 14 points.
                maxUpgradePoints -= 1 + Convert.ToInt32(Math.Floor(cnt / 10d)); //Y pattern, more expensive the higher the upgrade level
            }
        }

        return maxUpgradePoints;
    }

    public int CalculateEarnedUpgradePoints(GameManager GM, GameFeature bazaarFeature)
    {
        // Two points per bazaar feature level before any bonuses.
        int maxUpgradePoints = bazaarFeature.level * 2;
        maxUpgradePoints += Convert.ToInt32(GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.bazaarUpgradePoints, GM).calcAddValue);
        Building indolenceTankBuilding = GM.player.GetBuilding(51);
        // The bonus only applies once upgrade 5 of building 51 is at level 3 or higher, and its
        // size is read from that building's upgrade 2.
        if (indolenceTankBuilding.GetBuildingUpgrade(5).level >= 3)
        {
            maxUpgradePoints += Convert.ToInt32(indolenceTankBuilding.GetBuildingUpgrade(2).effectAmount); //The Indolence Tank grants bonus Bazaar Upgrades if its Circulate the Indolence Fluid upgrade is at level 3
        }

        foreach (int purchasedPoint in boughtUpgradePoints)
        {
            maxUpgradePoints += purchasedPoint;
        }

        return maxUpgradePoints;
    }

    /// <summary>
    /// nextUpgradeLevel projects Stock Flood one level higher; with a global multiplier of 1 and
    /// Stock Flood at level 2 the period is 42000 / 1.2 = 35000.
    /// </summary>
    public float CalculateStockResetTime(GameManager GM, bool nextUpgradeLevel = false)
    {
        double globalMod = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.bazaarRestockSpeed, GM).calcMultValue;
        globalMod *= GetUpgradeValue(2, nextUpgradeLevel); //Stock Flood
        return 42000 / (float)globalMod;
    }

    /// <summary>
    /// All three timers drain at the same rate, duration times workerEffect, so a worker effect of
    /// 2 halves every wait.
    /// </summary>
    public void DecrementTimers(float duration, GameManager GM, float workerEffect)
    {
        //Restock the marketplace
        stockResetTimer -= duration * workerEffect;
        if (stockResetTimer <= 0)
        {
            // A single call is enough even after a long overshoot, since SetNextRestockTime keeps
            // adding periods until the timer is positive.
            RestockStore(GM);
        }

        //Refresh trades
        tradeResetAllTimer -= duration * workerEffect;
        if (tradeResetAllTimer <= 0)
        {
            // GenerateNewTrade advances tradeResetAllTimer itself when it replaces everything.
            GenerateNewTrade(GM, 0, true); //Replace all trades
        }
        tradeResetTimer -= duration * workerEffect;
        // A loop rather than an if, so a long duration credits one reset per elapsed period, e.g.
        // Continuous Sale level 5 gives periods of 28000; the timer keeps advancing once the count
        // is capped at 10.
        while (tradeResetTimer <= 0)
        {
            if(tradeResets < 10)
            {
                tradeResets++;
            }
            tradeResetTimer += 42000 / (float)GetUpgradeValue(4);
        }
    }

    /// <summary>
    /// Adds 1 to 10 to the bazaar level; the rng bands are 0.2 wide for +1 and +2, 0.15 for +3 and
    /// +4, 0.1 for +5, 0.08 for +7, 0.07 for +8 and 0.05 for +10.
    /// </summary>
    public int DetermineMaxItemLevel(GameFeature bazaarFeature)
    {
        double rng = CustomFunctions.GetRandomNumber(0, 1);
        if (rng >= 0.95)
        {
            return bazaarFeature.level + 10; 
        }
        else if (rng >= 0.88)
        {
            return bazaarFeature.level + 8;
        }
        else if (rng >= 0.8)
        {
            return bazaarFeature.level + 7;
        }
        else if (rng >= 0.7)
        {
            return bazaarFeature.level + 5;
        }
        else if (rng >= 0.55)
        {
            return bazaarFeature.level + 4;
        }
        else if (rng >= 0.4)
        {
            return bazaarFeature.level + 3;
        }
        else if(rng >= 0.2)
        {
            return bazaarFeature.level + 2;
        }
        else
        {
            return bazaarFeature.level + 1;
        }
    }

    /// <summary>
    /// A bazaar at level 4 with no global bonus may sell up to 8 + 4 = 12 materials.
    /// </summary>
    public int DetermineStoreSellItemCap(GameManager GM, int bazaarLvl)
    { 
        return 8 + bazaarLvl + Convert.ToInt32(GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.bazaarIncreasedStock, GM).calcAddValue);
    }

    /// <summary>
    /// Only materials are drawn; the maxLevel chosen here caps the level of the pool the item is
    /// drawn from.
    /// </summary>
    public Item DetermineTradeItem(GameManager GM, GameFeature bazaarFeature, bool receive) //Receive is true if this item will be received from being traded for
    {
        //Common items are much more common
        double rarityMod = 1;
        ItemData[] itemDatas;
        int count;

        double rng = CustomFunctions.GetRandomNumber(0, 1);
        int maxLevel = DetermineMaxItemLevel(bazaarFeature);
        if (rng < 0.15)  //15% chance for Rare item
        {
            // Raising a cap of 1 to 2 keeps the rare pool from being limited to level 1.
            if (maxLevel == 1)
            { maxLevel = 2; } //Can't have rare items that are just level 1... that doesn't make sense
            itemDatas = GM.inventoryScript.itemData
            .Where(x => x.type == ItemType.material)
            .Where(x => x.level <= maxLevel)
            .Where(x => x.rarity == Rarity.rare)
            .Where(x => x.id != 3003) //We don't want Time Quarks to randomly show up in the bazaar, because they're such a precious resource
            .ToArray();
            // Rare offers carry about a third of the quantity of common ones.
            rarityMod = 0.35; //Increase the rarity of trades we're offering
        }
        else //85% chance for Common item
        {
            itemDatas = GM.inventoryScript.itemData
            .Where(x => x.type == ItemType.material)
            .Where(x => x.level <= maxLevel)
            .Where(x => x.rarity == Rarity.common)
            .Where(x => x.id != 3001) //We don't want Bronze Mullets to randomly show up in the bazaar, because they're such a precious resource
            .ToArray();
        }

        count = itemDatas.Length;//Select a random item

        // The integer Random.Range excludes its upper bound, so the index lies in 0 to count - 1;
        // the filtered pool needs at least one material.
        int randomIndex = UnityEngine.Random.Range(0, count);
        ItemData itemData = itemDatas[randomIndex];
        
        // Base amount 2 to 15 scaled by 10% per bazaar level, e.g. 10 at level 5 gives 15, or 5
        // for a rare offer (15 × 0.35 = 5.25).
        int amount = Convert.ToInt32(CustomFunctions.GetRandomNumber(2, 15) * ((bazaarFeature.level * 0.1) + 1) * rarityMod); //Determine amount of item

        if (receive)
        { amount = Convert.ToInt32((amount * GetUpgradeValue(3)) / 2d); } //Item Supply - The free items will run out twice as quickly, because it's a double dip into that pool

        // Rounding can reach 0, so each offer always involves at least one item.
        if (amount <= 0)
        { amount = 1; }

        // The level is copied from the item data because AdjustTradeAmounts prices each side by
        // level.
        return new Item(itemData.id, amount) { level = itemData.level };
    }

    /// <summary>
    /// Replaces every offer when all is true, otherwise the offer at whichToReplace; returns false
    /// only when that slot was removed because no replacements were left.
    /// </summary>
    public bool GenerateNewTrade(GameManager GM, int whichToReplace, bool all = false, bool fromMakingATrade = false)
    {
        GameFeature bazaarFeature = GM.player.GetFeature(Feature.bazaar);
        double globalModAmount = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.bazaarExchangeRate, GM).calcMultValue;
        
        if (all)
        {
            // The full refresh always builds exactly six offers, whatever the current list length.
            tradeOptions.Clear();
            for (int cnt = 0; cnt < 6; cnt++)
            {
                Item itemToGive = DetermineTradeItem(GM, bazaarFeature, true);
                Item itemToReceive = DetermineTradeItem(GM, bazaarFeature, false);
                // Rerolls only the received side until the ids differ, so an offer never trades a
                // material for itself.
                while (itemToGive.id == itemToReceive.id)
                {
                    //You can't trade an item for the exact same item
                    itemToReceive = DetermineTradeItem(GM, bazaarFeature, false);
                }
                TradeOption newTrade = new TradeOption(itemToReceive, itemToGive);
                // The first argument is upgrade index 3's value and the second is the global
                // bazaarExchangeRate multiplier.
                newTrade.AdjustTradeAmounts(GetUpgradeValue(3), globalModAmount); //Currency Exchange Rate, Item Supply
                tradeOptions.Add(newTrade);
            }

            // Adds whole periods until the timer is positive; if it already is, as after
            // UnlockBazaar sets 43200, it stays unchanged.
            while (tradeResetAllTimer <= 0)
            { tradeResetAllTimer += 42000 / (float)GetUpgradeValue(4); }

            GM.PopUpBox("All trades in the Bazaar have been replaced with new ones!", 1, GM.marketplaceGroup, 1, "Icons/UI/exclamation");
            // Bazaar level 12 gives 5 + 2 = 7 replacements.
            excessAvailableTrades = 5 + Convert.ToInt16(Math.Floor(bazaarFeature.level / 5d));
            GM.bazaarMgr.DisplayTrades(); //Needed to update the partial trade values
            return true;
        }

        // Replacements not caused by a completed trade always go through and do not use up
        // excessAvailableTrades.
        if (excessAvailableTrades > 0 || !fromMakingATrade)
        {
            Item itemToGive = DetermineTradeItem(GM, bazaarFeature, true);
            Item itemToReceive = DetermineTradeItem(GM, bazaarFeature, false);
            while (itemToGive.id == itemToReceive.id)
            { //You can't trade an item for the exact same item
                itemToReceive = DetermineTradeItem(GM, bazaarFeature, false);
            }
            TradeOption newTrade = new TradeOption(itemToReceive, itemToGive);
            newTrade.AdjustTradeAmounts(GetUpgradeValue(3), globalModAmount); //Currency Exchange Rate, Item Supply
            // whichToReplace must be an existing index, since the list is assigned by index rather
            // than grown.
            tradeOptions[whichToReplace] = newTrade;
            if (fromMakingATrade)
            { excessAvailableTrades--; }

            GM.bazaarMgr.DisplayTrades();
            return true;
        }
        else
        {
            // Removing shrinks the list, so offers after this slot move down one index.
            tradeOptions.Remove(tradeOptions[whichToReplace]);

            GM.bazaarMgr.DisplayTrades();
            return false; //No more trades will be generated
        }
    }

    /// <summary>
    /// Rarity's enum value minus 1 drives both rates. For enum value 3 with Item Supply at level 0:
    /// upMin = ceil((10 - 2) / 1) = 8, so upward returns 8; downward uses 3, floor((9 - 3) × 1) =
    /// 6, and returns the smaller, 6.
    /// </summary>
    public int GetEmblemExchangeRate(Rarity toWhatRarity, bool upwardsExchange) //Cost to get an emblem to this rarity by combining it with another emblem. //Upwards exchange is for One Old Bean's worth of emblems, false is for Pickaxe Shack
    {
        int downMin, upMin;
        int curRarityNum = Convert.ToInt16(toWhatRarity) - 1;
        upMin = Convert.ToInt16(Math.Ceiling((10 - curRarityNum) / GetUpgradeValue(3)));

        if (upwardsExchange)
        {
            // Upward exchanges never cost fewer than 2 emblems.
            if(upMin < 2) //The canvas
            { upMin = 2; }
            return upMin;
        }
        else
        {
            curRarityNum += 1;
            downMin = Convert.ToInt16(Math.Floor((9 - curRarityNum) * GetUpgradeValue(3)));
            if(downMin > upMin)
            { return upMin; }
            return downMin;
        }
    }

    /// <summary>
    /// Returns the first entry matching both id and quantity, or null when none does.
    /// </summary>
    public ItemStock GetItemStock(int itemID, int qty)
    {
        foreach(ItemStock itemStock in itemStock)
        {
            if(itemStock.itemID == itemID && itemStock.quantity == qty)
            { return itemStock; }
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
            case 0: //Never Close
                return 1 + ((bonus + upgradeLevels[0]) * 0.25);
            case 1: //Robust Supply
                return 1 + ((bonus + upgradeLevels[1]) * 0.1);
            case 2: //Stock Flood
                return 1 + ((bonus + upgradeLevels[2]) * 0.1);
            case 3: //Item Supply
                return 1 + ((bonus + upgradeLevels[3]) * 0.1);
            case 4: //Continuous Sale
                return 1 + ((bonus + upgradeLevels[4]) * 0.1);
            case 5: //I'll Say it Again
                return 2 + bonus + upgradeLevels[5];
            case 6: //Currency Exchange Rate
                return 1 + ((bonus + upgradeLevels[6]) * 0.1);
            case 7: //Rising Merchandise Quality
                return bonus + upgradeLevels[7];
            default:
                return 1;
        }
    }

    /// <summary>
    /// Cost is rarity weight (common 1, rare 5, epic 100) times the resource share times level
    /// times 100; e.g. a rare level 4 ore item costs 5 × 0.8 × 4 × 100 = 1600. Rarities or
    /// resources not listed keep a factor of 1.
    /// </summary>
    public double CalculateStoreCost(ItemData data)
    {
        double rarityCost = 1;
        if (data.rarity == Rarity.rare)
        { rarityCost = 5; }
        else if (data.rarity == Rarity.epic)
        { rarityCost = 100; }

        double resourceCostPercentage = 1;
        switch (data.resourceCostType)
        {
            case ResourceType.mullets:
                resourceCostPercentage = 1.42d;
                break;
            case ResourceType.wood:
                resourceCostPercentage = 0.9d;
                break;
            case ResourceType.ooze:
                resourceCostPercentage = 0.85d;
                break;
            case ResourceType.ore:
                resourceCostPercentage = 0.8d;
                break;
            case ResourceType.gems:
                resourceCostPercentage = 0.65d;
                break;
            case ResourceType.runestones:
                resourceCostPercentage = 0.5d;
                break;
            case ResourceType.blueprints:
                resourceCostPercentage = 0.4d;
                break;
            case ResourceType.platinumMullets:
                resourceCostPercentage = 0.02d;
                break;
            case ResourceType.possessedLogs:
                resourceCostPercentage = 0.02d;
                break;
            case ResourceType.vileOoze:
                resourceCostPercentage = 0.02d;
                break;
            case ResourceType.brimstone:
                resourceCostPercentage = 0.016d;
                break;
            case ResourceType.soulStone:
                resourceCostPercentage = 0.014d;
                break;
            case ResourceType.irradiatedRunestones:
                resourceCostPercentage = 0.01d;
                break;
            case ResourceType.redprints:
                resourceCostPercentage = 0.005d;
                break;
            case ResourceType.turds:
                resourceCostPercentage = 0.03d;
                break;
            case ResourceType.cubicTurdconia:
                resourceCostPercentage = 0.005d;
                break;
            case ResourceType.Kraptonite:
                resourceCostPercentage = 0.1d;
                break;
            case ResourceType.Amethyst:
                resourceCostPercentage = 0.09d;
                break;
            case ResourceType.AquaSlab:
                resourceCostPercentage = 0.08d;
                break;
            case ResourceType.LivingJade:
                resourceCostPercentage = 0.07d;
                break;
            case ResourceType.TopazOre:
                resourceCostPercentage = 0.06d;
                break;
            case ResourceType.SiliceousSchist:
                resourceCostPercentage = 0.05d;
                break;
            case ResourceType.OrangeSapphire:
                resourceCostPercentage = 0.04d;
                break;
            case ResourceType.Lazulite:
                resourceCostPercentage = 0.035d;
                break;
            case ResourceType.FireDiamond:
                resourceCostPercentage = 0.03d;
                break;
            case ResourceType.FracturedMoonstone:
                resourceCostPercentage = 0.025d;
                break;
            case ResourceType.HellStone:
                resourceCostPercentage = 0.02d;
                break;
            case ResourceType.UnicornTear:
                resourceCostPercentage = 0.015d;
                break;
            case ResourceType.Lifestone:
                resourceCostPercentage = 0.01d;
                break;
            case ResourceType.Voidstone:
                resourceCostPercentage = 0.005d;
                break;
            case ResourceType.marketplaceCredits:
                resourceCostPercentage = 0.05d;
                break;
            case ResourceType.mapFragments:
                resourceCostPercentage = 0.025d;
                break;
        }

        double calculatedCost = rarityCost * resourceCostPercentage * data.level * 100;
        return calculatedCost;
    }

    /// <summary>
    /// Discards the whole stock and rebuilds it, so items not yet bought are lost.
    /// </summary>
    public void RestockStore(GameManager GM)
    {
        itemStock.Clear();
        int bazaarLevel = GM.player.GetFeature(Feature.bazaar).level;
        int storeSellItemCap = DetermineStoreSellItemCap(GM, bazaarLevel);
        
        // With bazaar level 4 and Robust Supply at 0 the minimum is 6 and the maximum 1 + floor(6
        // / 3) = 3.
        int minItemLevel = 2 + upgradeLevels[1] + bazaarLevel; //Robust Supply
        int maxItemLevel = 1 + Convert.ToInt32(Math.Floor(minItemLevel / 3d));
        double qtyMod = GetUpgradeValue(0); //Never Close
        
        int minItemQty = 3 + upgradeLevels[0]; // Never Close
        // Bazaar level 4 with Never Close at 0 gives a minimum of 3 and a maximum of 3 + 3 + 12 =
        // 18; the integer Random.Range excludes 18, so quantities are 3 to 17.
        int maxItemQty = Convert.ToInt32(minItemQty + 3 + (bazaarLevel * 3 * qtyMod));

        List<int> IDList = GM.inventoryScript.GetRandomMaterialsToSell(storeSellItemCap, minItemLevel, maxItemLevel);
        foreach (int ID in IDList)
        {
            int qty = UnityEngine.Random.Range(minItemQty, maxItemQty);
            ItemData data = GM.inventoryScript.GetItemData(ID);
            // Base cost varied by about ±10% and rounded up to a whole number.
            double cost = Math.Ceiling(CalculateStoreCost(data) * CustomFunctions.GetRandomNumber(0.9d, 1.1d)); //Add some slight randomization to the cost

            itemStock.Add(new ItemStock(ID, qty, cost));
        }

        // This only moves the timer if it has run out, so after UnlockBazaar sets 42000 it stays
        // at 42000.
        SetNextRestockTime(GM);

        // The purchase view is only rebuilt while it is open, which avoids refreshing a hidden
        // screen.
        if (GM.bazaarMgr.bazaarMode == BazaarMode.purchase)
        {
            GM.bazaarMgr.CancelButton();
            GM.bazaarMgr.UpdateStoreStock();
        }
    }

    public void SetNextRestockTime(GameManager GM)
    {
        float nextRestockTime = CalculateStockResetTime(GM);
        // Adds whole periods so a long overshoot still leaves the timer positive.
        while (stockResetTimer <= 0)
        { stockResetTimer += nextRestockTime; }
    }

    /// <summary>
    /// Resets all stock, trade and timer state, then fills the store before generating the first
    /// six trades.
    /// </summary>
    public void UnlockBazaar(GameManager GM)
    {
        stockResetTimer = 42000;
        itemStock = new List<ItemStock>();
        tradeOptions = new List<TradeOption>();
        tradeResets = 0;
        tradeResetAllTimer = 43200;
        RestockStore(GM);
        GenerateNewTrade(GM, 0, true);
    }

    public void UpgradeBazaar(int whichUpgrade)
    {
        // whichUpgrade must be 0 to 7; no maximum level is enforced here.
        upgradeLevels[whichUpgrade]++;
    }
}

[Serializable]
public class TradeOption
{
    public Item itemGiven;
    public Item itemReceived;

    public TradeOption()
    { }

    /// <summary>
    /// GenerateNewTrade passes the item drawn for receiving first, so it lands in itemGiven.
    /// </summary>
    public TradeOption(Item itemToGive, Item itemToReceive)
    {
        itemGiven = itemToGive;
        itemReceived = itemToReceive;
    }

    /// <summary>
    /// Each side's value is level times a rarity weight (common 1, rare 3, epic 10), and r = given
    /// / received. If r &gt; 1 the received quantity is multiplied by r² and both modifiers;
    /// otherwise the given quantity is multiplied by r² and divided by them. E.g. a rare level 4
    /// given (12) against a common level 3 received (3) gives r = 4, so received quantity rises 16
    /// times before modifiers.
    /// </summary>
    public void AdjustTradeAmounts(double exchangeRateUpgValue, double globalExchangeMod)
    {
        //Account for item rarity influence at the basic level
        double itemGivenVal = itemGiven.level;
        if(itemGiven.rarity == Rarity.rare)
        { itemGivenVal = itemGivenVal * 3; }
        else if(itemGiven.rarity == Rarity.epic)
        { itemGivenVal = itemGivenVal * 10; }

        double itemReceivedVal = itemReceived.level;
        if (itemReceived.rarity == Rarity.rare)
        { itemReceivedVal = itemReceivedVal * 3; }
        else if (itemReceived.rarity == Rarity.epic)
        { itemReceivedVal = itemReceivedVal * 10; }

        double tradeExchangeAdjustment = itemGivenVal / itemReceivedVal;

        // An exact value match (r = 1) takes the else branch, so the modifiers still reduce the
        // given quantity.
        if(tradeExchangeAdjustment > 1) //The trade would be too good as stands, means the item given in a trade is more valuable than the item received
        {
            itemReceived.quantity = Convert.ToInt32(itemReceived.quantity * Math.Pow(tradeExchangeAdjustment, 2) * exchangeRateUpgValue * globalExchangeMod); //Squared for magnitude of tradeExchangeAdjust, scaled by the exchange rate modifiers
        }
        else //The trade would be too good for the opposite reason
        {
            itemGiven.quantity = Convert.ToInt32(itemGiven.quantity * Math.Pow(tradeExchangeAdjustment, 2) / exchangeRateUpgValue / globalExchangeMod); //Squared for magnitude of tradeExchangeAdjust, scaled by the exchange rate modifiers
            // Only the given side is clamped to at least 1.
            if (itemGiven.quantity < 1)
            { itemGiven.quantity = 1; }
        }
    }
}

/*
 * Holds one enemy's loot table as a list of Drop entries and rolls it either per kill, checking
 * each drop once for a single item, or for many kills at once, where the expected count becomes
 * whole items plus one extra roll. The single-ID pickers split items into common and rare at ID
 * 2500. They shuffle the stored list itself and fall back to its first entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class Droptables 
{
    public List<Drop> drops = new List<Drop> { };

    public Droptables()
    {
    }

    public void AddDrop(int itemID, double dropChance, int quantity = 1, bool theftItem = false)
    {
        drops.Add(new Drop(itemID, dropChance, quantity, theftItem));
    }

    /// <summary>
    /// A hit yields a new Drop of quantity 1 whatever the entry's stored quantity; theft items
    /// never drop.
    /// </summary>
    public List<Drop> DetermineDrops(double dropChanceBonus)
    {
        List<Drop> droppedLoot = new List<Drop> { };
        foreach (Drop aDrop in drops)
        {
            if (aDrop.CheckForDrop(dropChanceBonus))
            {
                droppedLoot.Add(new Drop(aDrop.itemID, 0, 1));
            }
        }
        return droppedLoot;
    }

    public List<Drop> DetermineMassDrops(double dropChanceBonus, int numKills)
    {
        List<Drop> droppedLoot = new List<Drop> { };
        foreach (Drop aDrop in drops)
        {
            int amount = aDrop.CheckForMassDrops(dropChanceBonus, numKills);
            if (amount > 0)
            {
                Drop drop = new Drop(aDrop.itemID, 0, amount);
                droppedLoot.Add(drop);
            }
        }
        return droppedLoot;
    }

    public int GetRandomDropFromTable()
    {
        // Reorders the table itself before taking the first ID; an empty table makes drops[0]
        // throw.
        drops.Shuffle();
        return drops[0].itemID;
    }

    public int GetCopmmonDropFromTable()
    {
        // When no ID is below 2500, the first entry is returned anyway, so a table without common
        // items still yields a rare one.
        drops.Shuffle();
        foreach (Drop aDrop in drops)
        {
            if (aDrop.itemID < 2500)
            {
                return aDrop.itemID;
            }
        }
        return drops[0].itemID;
    }

    public int GetRareDropFromTable()
    {
        drops.Shuffle();
        foreach (Drop aDrop in drops)
        {
            if (aDrop.itemID >= 2500)
            {
                return aDrop.itemID;
            }
        }
        return drops[0].itemID;
    }

    public bool HasSpecificDrop(int itemID)
    {
        foreach (Drop aDrop in drops)
        {
            if (aDrop.itemID == itemID)
            {
                return true;
            }
        }
        return false;
    }
}

public class Drop
{
    public int itemID;
    public double dropChance;
    public int quantity;
    public bool theftItem;

    public Drop(int itemID, double dropChance, int quantity, bool theftItem = false)
    {
        this.itemID = itemID;
        this.dropChance = dropChance;
        this.quantity = quantity;
        this.theftItem = theftItem;
    }

    public bool CheckForDrop(double dropChanceBonus)
    {
        if (theftItem) return false;
        if (CustomFunctions.GetRandomNumber(0, 1) < dropChance * dropChanceBonus) 
        {
            return true;
        }

        return false;
    }

    public int CheckForMassDrops(double dropChanceBonus, int numKills)
    {
        int amount = 0;
        if (theftItem) return amount;
        // The expected count becomes whole items plus one roll on the remainder. 0.05 × 1 × 30 =
        // 1.5 gives one item and a roll against 0.5. Exactly 3.0 gives two items and a roll
        // against 1.0.
        double massRollChance = dropChance * dropChanceBonus * numKills;
        while (massRollChance > 1)
        {
            massRollChance--;
            amount++;
        } 
        if (CustomFunctions.GetRandomNumber(0, 1) < massRollChance)
        {
            amount++;
        }
        return amount;
    }
}

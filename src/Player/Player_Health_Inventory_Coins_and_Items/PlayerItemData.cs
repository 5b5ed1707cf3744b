/*
 * Keeps per-item tallies of how copies of one item were gained and used up, plus discovery
 * progress toward 100 and which rarities have been seen. Each counting method adds to one counter;
 * TotalAcquired and TotalConsumed sum different counters depending on ItemType. SalvagedItem
 * counts one salvage and then calls MakeDiscoveryProgress, which takes its step size from
 * DetermineDBprogress and sets the rarity and completion flags.
 */
using UnityEngine;

[System.Serializable]
public class PlayerItemData
{
    public int itemID;
    public int gained;
    public int salvaged;
    public int rerolled;
    public int upgraded;
    public bool craftingUnlocked;
    public int crafted;
    public int bought;
    public int otherGain;
    public float percentDiscovered;
    public bool crappy;
    public bool common;
    public bool uncommon;
    public bool rare;
    public bool uber;
    public bool epic;
    public bool legendary;
    public bool awesome;
    public bool complete;
    public bool fullyComplete;
    public bool autoSalvage;

    /// <summary>
    /// Turns craftingUnlocked on only for ids 6–11 and 31–39, both ends inclusive; every other id
    /// starts locked.
    /// </summary>
    public PlayerItemData(int id)
    {
        this.itemID = id;
        if (id >= 6 && id <= 11)
        {
            craftingUnlocked = true;
        } else if (id >= 31 && id <= 39)
        {
            craftingUnlocked = true;
        }
    }


    /// <summary>
    /// Leaves itemID at 0, all counters at zero and all flags false, including craftingUnlocked.
    /// </summary>
    public PlayerItemData() {

    }

    public void BoughtItem(int qty)
    {
        bought += qty;
    }

    public void BrewedItem(int qty)
    {
        crafted += qty;
    }

    public void ConcentrateItem(int qty)
    {
        upgraded += qty;
    }

    public void DiluteItem(int qty)
    {
        rerolled += qty;
    }

    /// <summary>
    /// Adds to the same salvaged counter as SalvagedItem but makes no discovery progress.
    /// </summary>
    public void DonateItem(int qty)
    {
        salvaged += qty;
    }

    public void GainedItem(int qty = 1)
    {
        // Zero or negative amounts are ignored here, while the other counters add qty as given.
        if (qty < 1) return;
        gained += qty;
    }

    public void OtherGain(int qty)
    {
        otherGain += qty;
    }

    public void SalvagedItem(Rarity rarity)
    {
        salvaged++;
        MakeDiscoveryProgress(rarity);
    }

    public void RerolledItem(int qty = 1)
    {
        rerolled += qty;
    }

    /// <summary>
    /// Material sums differ: equipment counts crafted but not rerolled, material counts rerolled
    /// and otherGain but not crafted, and any other type adds rerolled and upgraded.
    /// </summary>
    public int TotalAcquired(ItemType type)
    {
        if (type == ItemType.equipment)
        {
            return gained + crafted + bought;
        } else if (type == ItemType.material)
        {
            return gained + rerolled + bought + otherGain;
        } else
        {
            return gained + crafted + bought + rerolled + upgraded;
        }
    }

    public int TotalConsumed(ItemType type)
    {
        if (type == ItemType.material)
        {
            // The cast truncates progress, so a value of 2.25 adds 2.
            return salvaged + upgraded + crafted + (int) percentDiscovered;
        } else
        {
            return salvaged;
        }
    }

    public void UpgradedItem(int qty = 1)
    {
        upgraded += qty;
    }

    public void CraftedItem(int qty = 1)
    {
        crafted += qty;
    }

    public void UnlockCrafting()
    {
        craftingUnlocked = true;
    }

    public void MakeDiscoveryProgress(Rarity rarity)
    {
        percentDiscovered += DetermineDBprogress(rarity);
        // Progress is capped, so 7 awesome steps of 15 reach 105 and end at 100, and complete is
        // then never cleared.
        if (percentDiscovered >= 100)
        {
            percentDiscovered = 100;
            complete = true;
        }

        if (rarity == Rarity.crappy)
        {
            crappy = true;
        } else if (rarity == Rarity.common)
        {
            common = true;
        } else if (rarity == Rarity.uncommon)
        {
            uncommon = true;
        } else if (rarity == Rarity.rare)
        {
            rare = true;
        } else if (rarity == Rarity.uber)
        {
            uber = true;
        } else if (rarity == Rarity.epic)
        {
            epic = true;
        } else if (rarity == Rarity.legendary)
        {
            legendary = true;
        } else if (rarity == Rarity.awesome)
        {
            awesome = true;
        }

        // fullyComplete needs all eight rarity flags plus complete.
        if (crappy && common && uncommon && rare && uber && epic && legendary && awesome && complete)
        {
            fullyComplete = true;
        }
    }

    public float DetermineDBprogress(Rarity rarity)
    {
        if (rarity == Rarity.crappy)
        {
            return .75f;
        } else if (rarity == Rarity.common)
        {
            return 1.5f;
        } else if (rarity == Rarity.uncommon)
        {
            return 2.5f;
        } else if (rarity == Rarity.rare)
        {
            return 3.75f;
        } else if (rarity == Rarity.uber)
        {
            return 5.5f;
        } else if (rarity == Rarity.epic)
        {
            return 7.5f;
        } else if (rarity == Rarity.legendary)
        {
            return 10;
        } else if (rarity == Rarity.awesome)
        {
            return 15;
        } else
        {
            // Any other rarity gives no progress and, in MakeDiscoveryProgress, sets no rarity
            // flag.
            return 0;
        }
    }
}

/*
 * Tracks one forge slot: the item being crafted and its total and remaining time, with itemId 0
 * meaning idle. LoadItemForCrafting starts a job, MakeForgeProgress counts it down and hands
 * completion to the blacksmith manager, and CompleteCrafting marks the slot idle. The
 * effective-time methods divide by a speed modifier.
 */
using System;
using System.Linq;

[Serializable]
public class BlacksmithForge
{
    public int forgeId;
    public int itemId;
    public float totalForgeTime, forgeTimeLeft;

    public BlacksmithForge()
    { }

    public BlacksmithForge(int id)
    { forgeId = id; }

    public void CompleteCrafting()
    {
        itemId = 0;
    }

    public float GetEffectiveTimeLeft(double forgeSpeedMod)
    {
        return forgeTimeLeft / (float)forgeSpeedMod;
    }

    public float GetEffectiveTimeToCraft(double forgeSpeedMod)
    {
        return totalForgeTime / (float)forgeSpeedMod;
    }

    /// <summary>
    /// Returns unused time: the whole duration when idle, the overshoot on completion, or 0.
    /// Completion waits until inventory is below the equipment slot limit, so forgeTimeLeft can
    /// stay negative and grow.
    /// </summary>
    public float MakeForgeProgress(float duration, GameManager GM)
    {
        if (itemId == 0)
        { return duration; } //This forge is idle and not being used

        forgeTimeLeft -= duration;
        if (forgeTimeLeft <= 0 && GM.player.inventory.Count < GM.player.GetMaxItemSlots(ItemType.equipment, false))
        {
            //Time to finish this crafting
            GM.blacksmithManager.CompleteCraftingItem(itemId);
            CompleteCrafting();
            GM.blacksmithManager.CheckCraftingQueue();
            GM.blacksmithManager.UpdateForgeSlots();
            return forgeTimeLeft * -1; //Returns the time leftover for the Worker to pick up the next item
        }
        return 0;
    }

    public void LoadItemForCrafting(ItemData data)
    {
        itemId = data.id;
        totalForgeTime = data.craftTimeRequired;
        forgeTimeLeft = data.craftTimeRequired;
    }
}

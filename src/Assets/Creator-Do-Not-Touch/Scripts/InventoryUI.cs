/*
 * Fills four paged grids of inventory slot widgets (equipment, explore bag, consumables,
 * materials) from the player's lists, which it reaches through the GameManager. Start caches each
 * grid's slot components once. UpdateUI later picks one grid by a string key and computes the
 * first item index for the current page. It then sets up the page buttons and walks every slot in
 * order, filling, clearing or hiding each one. Equipment can be narrowed to a single equip slot
 * through BuildFilteredListOfEquipment, and GetFormattedRarityColorString separately wraps a label
 * in a rich-text color tag chosen by rarity.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

public class InventoryUI : MonoBehaviour
{
    /// <summary>
    /// Each parent holds one grid, and its child InventorySlot components become that grid's slots
    /// in hierarchy order.
    /// </summary>
    public Transform equipItemsParent;
    public Transform exploreBagItemsParent;
    public Transform consumableItemsParent;
    public Transform materialsItemsParent;
    public GameManager GM;
    /// <summary>
    /// Start fills these arrays and UpdateUI reads them, so UpdateUI must not run before Start.
    /// Each array's length is the page size of its grid.
    /// </summary>
    InventorySlot[] equipSlots;
    InventorySlot[] exploreBagSlots;
    InventorySlot[] consumableSlots;
    InventorySlot[] materialsSlots;

    public void Start()
    {
        // GetComponentsInChildren without arguments skips inactive objects, so only slots that are
        // active at this moment are cached.
        equipSlots = equipItemsParent.GetComponentsInChildren<InventorySlot>();
        exploreBagSlots = exploreBagItemsParent.GetComponentsInChildren<InventorySlot>();
        consumableSlots = consumableItemsParent.GetComponentsInChildren<InventorySlot>();
        materialsSlots = materialsItemsParent.GetComponentsInChildren<InventorySlot>();
    }

    //UPDATE UI
    public void UpdateUI(string whichUI)
    {
        // A key that matches none of the four literals leaves every grid untouched.
        int itemCount = 0;

        if (whichUI == "equipment")
        {
            // Called before the capacity and contents are read, with only the equipment flag set.
            GM.player.ConfirmItemSlots(GM, true, false, false, false);
            List<Item> equipList = new List<Item>();
            if (GM.inventoryScript.currentFilter == EquipSlot.none)
            {
                // With no filter, the player's own inventory list is used directly rather than a
                // copy.
                equipList = GM.player.inventory;
            }
            else
            {
                equipList = BuildFilteredListOfEquipment();
            }
            // Slots at or past this absolute index are hidden further down.
            int maxItemSlots = GM.player.GetMaxItemSlots(ItemType.equipment);

            // Pages are 1-based: with 8 slots on page 2, the display starts at item index 8.
            int currentItemIndex = (GM.inventoryScript.currentEquipPage - 1) * equipSlots.Length;
            // The page count is the feature level divided by the page size, rounded up: a level of
            // 20 with 8 slots gives ceil(2.5) = 3 pages.
            int maxPages = System.Convert.ToInt32(Math.Ceiling((double)GM.player.GetFeature(Feature.equipmentSlots).level / equipSlots.Length));
            CustomFunctions.SetUpPageButtons(GM.inventoryScript.equipmentPageButtonContainer, GM.inventoryScript.currentEquipPage, maxPages);
            itemCount = equipList.Count;

            for (int i = 0; i < equipSlots.Length; i++)
            {
                // Each slot is reactivated first because an earlier call may have hidden it.
                equipSlots[i].gameObject.SetActive(true);
                // A slot shows an item only when its absolute index falls inside the list, and is
                // emptied otherwise. For example, 12 items with 8 slots on page 2 fill slots 0-3
                // with items 8-11 and clear slots 4-7.
                if (i < itemCount && currentItemIndex < itemCount)
                {
                    ItemData id = GM.inventoryScript.GetItemData(equipList[currentItemIndex].id);
                    equipSlots[i].AddItem(equipList[currentItemIndex], id, false);
                }
                else
                {
                    equipSlots[i].ClearSlot();
                }
                // Hiding depends on capacity, not on item count. Empty slots within capacity stay
                // visible, slots beyond it disappear, and so the last page can be shorter.
                if (currentItemIndex >= maxItemSlots)
                {
                    equipSlots[i].gameObject.SetActive(false);
                }
                currentItemIndex++;
            }
        }
        else if (whichUI == "explorebag")
        {
            GM.player.ConfirmItemSlots(GM, false, false, true, false);
            // The extra true argument requests the explore bag's capacity, since the bag uses the
            // consumable item type.
            int maxItemSlots = GM.player.GetMaxItemSlots(ItemType.consumable, true);
            int currentItemIndex = (GM.inventoryScript.currentBagPage - 1) * exploreBagSlots.Length;
            int maxPages = System.Convert.ToInt32(Math.Ceiling((double)GM.player.GetFeature(Feature.exploreBagSlots).level / exploreBagSlots.Length));
            CustomFunctions.SetUpPageButtons(GM.inventoryScript.explorebagPageButtonContainer, GM.inventoryScript.currentBagPage, maxPages);
            itemCount = GM.player.exploreBag.Count;
            for (int i = 0; i < exploreBagSlots.Length; i++)
            {
                exploreBagSlots[i].gameObject.SetActive(true);
                if (i < itemCount && currentItemIndex < itemCount)
                {
                    ItemData id = GM.inventoryScript.GetItemData(GM.player.exploreBag[currentItemIndex].id);
                    exploreBagSlots[i].AddItem(GM.player.exploreBag[currentItemIndex], id, false);
                }
                else
                {
                    exploreBagSlots[i].ClearSlot();
                }
                if (currentItemIndex >= maxItemSlots)
                {
                    exploreBagSlots[i].gameObject.SetActive(false);
                }
                currentItemIndex++;
            }  
        }
        else if (whichUI == "consumables")
        {
            GM.player.ConfirmItemSlots(GM, false, true, false, false);
            int maxItemSlots = GM.player.GetMaxItemSlots(ItemType.consumable);

            int currentItemIndex = (GM.inventoryScript.currentConsumePage - 1) * consumableSlots.Length;
            int maxPages = System.Convert.ToInt32(Math.Ceiling((double)GM.player.GetFeature(Feature.consumableSlots).level / consumableSlots.Length));
            CustomFunctions.SetUpPageButtons(GM.inventoryScript.consumablePageButtonContainer, GM.inventoryScript.currentConsumePage, maxPages);
            itemCount = GM.player.consumableInventory.Count;
            for (int i = 0; i < consumableSlots.Length; i++)
            {
                consumableSlots[i].gameObject.SetActive(true);
                if (i < itemCount && currentItemIndex < itemCount)
                {
                    ItemData id = GM.inventoryScript.GetItemData(GM.player.consumableInventory[currentItemIndex].id);
                    consumableSlots[i].AddItem(GM.player.consumableInventory[currentItemIndex], id, false);
                }
                else
                {
                    consumableSlots[i].ClearSlot();
                }
                if (currentItemIndex >= maxItemSlots)
                {
                    consumableSlots[i].gameObject.SetActive(false);
                }
                currentItemIndex++;
            }
        }
        else if (whichUI == "materials")
        {
            // Sorting by id and reassigning the player's list keeps the order of materials stable
            // between refreshes.
            GM.player.materialsInventory = GM.player.materialsInventory.OrderBy(mat => mat.id).ToList();

            GM.player.ConfirmItemSlots(GM, false, false, false, true);
            int maxItemSlots = GM.player.GetMaxItemSlots(ItemType.material);
            int page = GM.inventoryScript.currentMaterialPage;
            // A page of 0 is treated as the first page, so the start index is never negative.
            if (page == 0) page = 1;
            int currentItemIndex = (page - 1) * materialsSlots.Length;
            int maxPages = System.Convert.ToInt32(Math.Ceiling((double)GM.player.GetFeature(Feature.materialSlots).level / materialsSlots.Length));
            CustomFunctions.SetUpPageButtons(GM.inventoryScript.materialsPageButtonContainer, GM.inventoryScript.currentMaterialPage, maxPages);
            itemCount = GM.player.materialsInventory.Count;
            for (int i = 0; i < materialsSlots.Length; i++)
            {
                materialsSlots[i].gameObject.SetActive(true);
                if (i < itemCount && currentItemIndex < itemCount)
                {
                    ItemData id = GM.inventoryScript.GetItemData(GM.player.materialsInventory[currentItemIndex].id);
                    materialsSlots[i].AddItem(GM.player.materialsInventory[currentItemIndex], id, false);
                }
                else
                {
                    materialsSlots[i].ClearSlot();
                }
                if (currentItemIndex >= maxItemSlots)
                {
                    materialsSlots[i].gameObject.SetActive(false);
                }
                currentItemIndex++;
            }
        }
    }

    /// <summary>
    /// Returns a new list of the equipment whose item data slot equals the current filter, kept in
    /// inventory order. The list is empty if nothing matches.
    /// </summary>
    public List<Item> BuildFilteredListOfEquipment()
    {
        List<Item> newList = new List<Item>();
        foreach (Item item in GM.player.inventory)
        {
            ItemData itemData = GM.inventoryScript.GetItemData(item.id);
            if (itemData.slot == GM.inventoryScript.currentFilter)
            {
                newList.Add(item);
            }
        }
        return newList;
    }

    //Get Item Formatted Rarity Color String
    public string GetFormattedRarityColorString(Rarity rarity, string overwriteString = "")
    {
        // An empty overwriteString means the rarity's enum name is used as the text. For example,
        // rarity rare with no override yields "<color=#1e90ff>rare</color>".
        string itemString;
        if (overwriteString != "")
        {
            itemString = overwriteString;
        }
        else
        {
            itemString = rarity.ToString();
        }
        if (rarity == Rarity.crappy)
        {
            return "<color=#cd853f>" + itemString + "</color>";
        }
        else if (rarity == Rarity.common)
        {
            return "<color=white>" + itemString + "</color>";
        }
        else if (rarity == Rarity.uncommon)
        {
            return "<color=#d3d3d3>" + itemString + "</color>";
        }
        else if (rarity == Rarity.rare)
        {
            return "<color=#1e90ff>" + itemString + "</color>";
        }
        else if (rarity == Rarity.uber)
        {
            return "<color=#32cd32>" + itemString + "</color>";
        }
        else if (rarity == Rarity.epic)
        {
            return "<color=red>" + itemString + "</color>";
        }
        else if (rarity == Rarity.legendary)
        {
            return "<color=#dda0dd>" + itemString + "</color>";
        }
        else
        {
            // Any rarity not matched above falls through to this default color.
            return "<color=#a6e7ff>" + itemString + "</color>";
        }
    }

}

/*
 * Runs the blacksmith screen: a MonoBehaviour that lets the player salvage, reroll, upgrade and
 * craft equipment and browse a database of item knowledge, switching behaviour by blacksmithMode.
 * Button handlers select an item or recipe, compute costs into shared lists, show or hide panels
 * through CustomFunctions and, after confirmation, spend resources through GM.player.
 * SetUpOnStartup binds features, the blacksmith building and the resource boxes, and derives the
 * bonus multipliers that every cost and timer uses; Back and StartOver reuse it as a reset. Update
 * advances forges each second and refreshes bonuses every 33 seconds. Selection, costing and
 * confirming share fields, so they run in that order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using System.Linq;

/// <summary>
/// Holds every blacksmith UI reference and all screen state; most public methods are wired to
/// buttons and read or write the shared selection and cost fields below.
/// </summary>
public class BlacksmithManager : MonoBehaviour
{
    /// <summary>
    /// Seconds accumulated toward the next one-second forge tick; Update subtracts tickPeriod, so
    /// leftover time carries into the next tick.
    /// </summary>
    private float tickTime;
    /// <summary>
    /// Seconds accumulated toward the slow refresh; Update resets it to zero, discarding any
    /// overshoot.
    /// </summary>
    private float slowTickTime;
    public GameManager GM;
    public TextMeshProUGUI instructionBoxText;
    /// <summary>
    /// Hero party assigned to the forge activity; its heroes feed the talent roll-up and its party
    /// effect multiplies forge speed.
    /// </summary>
    public Party blacksmithParty;

    [Header("XP Bar")]
    public GameFeature blacksmithFeature;
    /// <summary>
    /// Feature whose level is the number of usable forges, and whose XPforLastLevel is read as the
    /// crafting queue capacity by StartCraftingItem and UpdateQueueImages.
    /// </summary>
    public GameFeature blacksmithForges;
    public Slider blacksmithXpBar;
    public TextMeshProUGUI blacksmithLeveltext;
    public Image blacksmithXpImage;
    public Image bonusIcon;
    public TextMeshProUGUI workerText;
    /// <summary>
    /// Menu icon that CheckEmptyForge shows only while a usable forge is empty.
    /// </summary>
    public Transform forgeAvaialbleMenuIcon;

    [Header("Building Upgrades")]
    public Building blacksmithBuilding;
    public BuildingUpgrade blacksmithXpBuildingUpgrade;
    public BuildingUpgrade blacksmithRareCraftUpgrade;
    public BuildingUpgrade blacksmithCostReductiontUpgrade;

    [Header("Panels")]
    public GameObject buttonPanel;
    public GameObject chooseEquipPanel;
    public GameObject costPanel;
    public GameObject confirmationPanel;
    public GameObject DatabaseEntryPanel;
    public GameObject upgradePanel;

    [Header("Confirmation Stuff")]
    public TextMeshProUGUI confirmationText;
    public Slider confirmationToggle;
    public Image confirmationToggleColor;

    [Header("Option Buttons")]
    public Button upgradeButton;
    public Button craftButton;
    public Button backButton;
    public Button startOverButton;
    public Button doItButton;
    public TextMeshProUGUI doItButtonText;

    [Header("Selected Equip Stuff")]
    public GameObject selectedEquipSlot;
    public Image selectedEquipIcon;
    public Image selectedEquipGlow;
    public GameObject salvageAnimation;
    public GameObject rerollImage;
    public GameObject selectedEquipTipImage;

    [Header("Filter Buttons")]
    public Image filterWeapon;
    public Image filterShield;
    public Image filterChest;
    public Image filterHead;
    public Image filterLegs;
    public Image filterFeet;
    public Image filterAcc;
    public Transform pageButtonContainer;
    public Image[] pageImages;
    /// <summary>
    /// Current screen mode; nearly every method branches on it, and RollAgain is a transient mode
    /// set right after a reroll.
    /// </summary>
    public BlacksmithMode blacksmithMode;
    public GameObject equipmentSlotsParent;
    /// <summary>
    /// Cached in Start from the children of equipmentSlotsParent; DisplayEquipment fills them page
    /// by page.
    /// </summary>
    public InventorySlot[] equipmentSlots;
    /// <summary>
    /// EquipSlot.none means no filter; SetFilter toggles between none and a single slot.
    /// </summary>
    public EquipSlot currentFilter;
    /// <summary>
    /// Inventory item chosen for salvage, reroll or upgrade, or null when nothing is picked.
    /// ClearSelectedItem resets this but leaves selectedItemData alone.
    /// </summary>
    public Item selectedItem;
    /// <summary>
    /// Definition of the selected item or recipe; set by SelectItem, SelectCraftItem,
    /// SelectedDatabaseItem and ShowItemDatabaseEntry, and the source of cost and XP figures.
    /// </summary>
    public ItemData selectedItemData;

    [Header("Salvage Stuff")]
    public List<Resource> salvageRewards;
    public GameObject salvageResourcePrefab;
    /// <summary>
    /// Boxes 0 to 13 are bound in SetUpOnStartup to the fourteen salvage resources, in the same
    /// tier order DetermineSalvageRolls uses from Kraptonite to Voidstone.
    /// </summary>
    public ResourceBox[] salvageResourceBoxes;
    /// <summary>
    /// When true, SelectItem in salvage mode does not show the do-it button; flipped by
    /// ToggleConfirmationBox(3).
    /// </summary>
    public bool quickSalvage;
    public Transform quickSalvageToggle;
    public Image quickSalvageToggleColor;
    public Transform autoRaritySalvageBox;
    public Image autoRaritySalvageImage;

    [Header("Costs Stuff")]
    public Transform costBoxContainer;
    /// <summary>
    /// Cached in Start; cost displays fill resources first, then materials, and hide every box
    /// after the last cost.
    /// </summary>
    public InventorySlot[] costBoxes;

    [Header("Reroll Stuff")]
    public List<Resource> rerollResourceCosts;

    [Header("Upgrade Stuff")]
    public EquipUpgradeMode upgradeMode;
    public Button increaseRarityButton;
    public Button upgradeStatButton;
    public Button upgradePropertyButton;
    public Button addPropertyButton;
    public Button removePropertyButton;
    public Image increaseRarityTip;
    public Image upgradeStatTip;
    public Image upgradePropertyTip;
    public Image addPropertyTip;
    public Image removePropertyTip;
    /// <summary>
    /// Built by CalculateUpgradeCosts, spent by UpgradeItem, then cleared.
    /// </summary>
    public List<Resource> upgradeResourceCosts;
    public List<Item> upgradeMaterialCosts;
    public TextMeshProUGUI upgradeTimesText;
    public TextMeshProUGUI upgradeResultsText;

    [Header("Forge Stuff")]
    public Transform forgePanel;
    /// <summary>
    /// The forge slot arrays are indexed by forge number and need at least six entries, since
    /// UpdateForgeSlots and UpdateForgeTimers loop to six.
    /// </summary>
    public Transform[] forgeSlots;
    public TextMeshProUGUI maxQueueText;
    public Image[] forgeSlotImages;
    public TextMeshProUGUI[] forgeSlotDurationText;
    /// <summary>
    /// Needs at least fourteen images; UpdateQueueImages loops to fourteen.
    /// </summary>
    public Image[] forgeQueueImages;

    [Header("Database Stuff")]
    public Button crappyButton;
    public Button commonButton;
    public Button uncommonButton;
    public Button rareButton;
    public Button uberButton;
    public Button epicButton;
    public Button legendaryButton;
    public Button awesomeButton;
    public Transform autoSalvageObject;
    public Image autoSalvageToggleColor;
    public TextMeshProUGUI DBnameText;
    public TextMeshProUGUI DBdescText;
    public TextMeshProUGUI DBmaxSlotsText;
    public TextMeshProUGUI craftingInfoText;
    /// <summary>
    /// Knowledge record for the database entry being viewed; the reveal thresholds and the
    /// auto-salvage toggle read it, so it must be set before SetConfirmationToggleColor(2) or
    /// ToggleConfirmationBox(2).
    /// </summary>
    private PlayerItemData selectedPlayerItemData;
    public Slider autoSalvageToggle;
    public GameObject statBoxContainer;
    public GameObject statBoxPrefab;
    public GameObject propertyBoxContainer;
    public GameObject propertyDescPrefab;

    /// <summary>
    /// Forge progress is applied in steps of this many seconds.
    /// </summary>
    private readonly float tickPeriod = 1f;
    /// <summary>
    /// Interval in seconds between refreshes of bonuses, the bonus tooltip and the empty-forge
    /// icon.
    /// </summary>
    private readonly float slowTickPeriod = 33f;

    /// <summary>
    /// Equipment slots per page; DisplayEquipment computes the first index as (currentPage - 1) *
    /// 20, so page 3 starts at index 40.
    /// </summary>
    private readonly int slotsPerPage = 20;
    /// <summary>
    /// One-based page number; the Enter*Mode methods reset it to 1 unless called with back set to
    /// true.
    /// </summary>
    public int currentPage = 1;

    [Header("Items and Item Lists")]
    public List<Item> filteredItemList = new List<Item>();
    /// <summary>
    /// The database and crafting lists hold ItemData definitions rather than owned items; both are
    /// rebuilt on each display.
    /// </summary>
    public List<ItemData> filteredItemListForDB = new List<ItemData>();
    public List<ItemData> filteredItemListForCrafting = new List<ItemData>();

    // strings
    private readonly string basicInstr = "SALVAGE - Trash an item for raw materials.\n\nREROLL - reroll an item as if you just got it.  Resulting stats could be higher or lower.\n\n";
    private readonly string basicUpgrade = "UPGRADE - Increase the stats on an existing item up to its cap.\n\n";
    private readonly string basicCraft = "CRAFT - craft new items from scratch.\n\n";
    private readonly string basicDatabase = "DATABASE - See what the blacksmith has learned by salvaging items.";

    private readonly string salvageInstr = "<size=40>SALVAGE</size>\nTrash an item for raw materials.  The higher the rarity and better the item, the more likely you'll get higher quality materials.\n\nSalvage enough copies of an item and the blacksmith will fully understand its capabilities, allowing you to see min/max rolls and more.";
    private readonly string rerollInstr = "<size=40>REROLL</size>\nReroll an item as if you just got it.  Resulting stats could be higher or lower.  Better done on gear that rolled low in hopes to improve it.\n\nRerolling costs a little more each time you do it on the same item.\n\nYou can only reroll rare & up equipment";
    private readonly string upgradeInstr = "<size=40>UPGRADE</size>\nYou can upgrade an item in a variety of ways.  The cost will go up with each upgrade of a particular type performed on a individual item.\n\nYou can only upgrade rare & up equipment";
    private readonly string increaseRarityString = "<size=40>INCREASE RARITY</size>\nIncrease the equipment rarity by 1 tier, like from uncommon to rare, for example.  This is very expensive and you'll be unlikely to do it more than once per item.";
    private readonly string upgradeStatString = "<size=40>UPGRADE STAT</size>\nIncrease the value of a random existing stat up to the item's cap on that stat for that rarity.";
    private readonly string upgradePropertyString = "<size=40>UPGRADE PROPERTY</size>\nIncrease the value of a random existing property up to the item's cap on that property for that rarity.";
    private readonly string addPropertyString = "<size=40>ADD PROPERTY</size>\nAdd a new property if there is an empty slot for it.  The property will likely be a native one for that item but there is a small chance it could be any property.";
    private readonly string removePropertyString = "<size=40>REMOVE PROPERTY</size>\nRemove an existing property.  This will leave an empty slot that can be filled with something else.";

    private readonly string craftInstr = "<size=40>CRAFT</size>\ncraft new items from scratch.  You need to discover/unlock the recipe and have the required anvil level in addition to the materials to craft a particular peice of gear.  Equipment takes time to craft and upgrade can speed it up.  You can queue additional items to start when the previous ones are finished.";
    private readonly string databaseInstr = "<size=40>DATABASE</size>\nOnce you salvage a specific equipment piece enough times, the blacksmith will learn all about it.  You'll be able to see what the high and low rolls are for each rarity you have salvaged as well as what special properties it can natively have.";

    [Header("Global Bonuses")]
    public double forgeSpeedBonus = 1d;
    public double blacksmithXpBonusMult = 1d;
    /// <summary>
    /// Divisor applied to every resource and material cost, so 1.25 turns a cost of 100 into 80.
    /// </summary>
    public double blacksmithCostReduxBonus = 1d;
    /// <summary>
    /// Passed into each newly crafted item in CompleteCraftingItem.
    /// </summary>
    public double forgeRarityBonus = 1d;
    public double salvageMatsBoostBonus = 1d;
    public double salvageTierBoost = 1d;
    
    /// <summary>
    /// Resets the whole screen to its main button panel and rebinds features, building upgrades and
    /// resource boxes; Back and StartOver call it too, so it must be safe to repeat. Bonuses are
    /// recomputed before the forge slots and queue images because those divide times by
    /// forgeSpeedBonus.
    /// </summary>
    public void SetUpOnStartup()
    {
        blacksmithFeature = GM.player.GetFeature(Feature.blacksmith);
        blacksmithForges = GM.player.GetFeature(Feature.blacksmithForges);
        blacksmithParty = GM.heroManager.GetParty(Activities.forge);

        blacksmithBuilding = GM.player.GetBuilding(20);
        blacksmithXpBuildingUpgrade = blacksmithBuilding.GetBuildingUpgrade(0);
        blacksmithRareCraftUpgrade = blacksmithBuilding.GetBuildingUpgrade(2);
        blacksmithCostReductiontUpgrade = blacksmithBuilding.GetBuildingUpgrade(3);

        // The forge panel appears only from blacksmith level 2.
        if (blacksmithFeature.level < 2)
        {
            CustomFunctions.HideObject(forgePanel.gameObject, 0f);
        }
        else
        {
            CustomFunctions.ShowObject(forgePanel.gameObject, 0.5f);
        }
        
        blacksmithMode = BlacksmithMode.None;
        // Drops the selected inventory item and its icons; selectedItemData keeps its last value.
        ClearSelectedItem();
        CustomFunctions.HideObject(doItButton.gameObject, 0.5f);

        // Binds each salvage box to the Resource the player holds, in the tier order
        // DetermineSalvageRolls produces.
        Resource resource = GM.player.GetResource(ResourceType.Kraptonite);
        salvageResourceBoxes[0].AssignResource(resource, false);
        resource = GM.player.GetResource(ResourceType.Amethyst);
        salvageResourceBoxes[1].AssignResource(resource, false);
        resource = GM.player.GetResource(ResourceType.AquaSlab);
        salvageResourceBoxes[2].AssignResource(resource, false);
        resource = GM.player.GetResource(ResourceType.LivingJade);
        salvageResourceBoxes[3].AssignResource(resource, false);
        resource = GM.player.GetResource(ResourceType.TopazOre);
        salvageResourceBoxes[4].AssignResource(resource, false);
        resource = GM.player.GetResource(ResourceType.SiliceousSchist);
        salvageResourceBoxes[5].AssignResource(resource, false);
        resource = GM.player.GetResource(ResourceType.OrangeSapphire);
        salvageResourceBoxes[6].AssignResource(resource, false);
        resource = GM.player.GetResource(ResourceType.Lazulite);
        salvageResourceBoxes[7].AssignResource(resource, false);
        resource = GM.player.GetResource(ResourceType.FireDiamond);
        salvageResourceBoxes[8].AssignResource(resource, false);
        resource = GM.player.GetResource(ResourceType.FracturedMoonstone);
        salvageResourceBoxes[9].AssignResource(resource, false);
        resource = GM.player.GetResource(ResourceType.HellStone);
        salvageResourceBoxes[10].AssignResource(resource, false);
        resource = GM.player.GetResource(ResourceType.UnicornTear);
        salvageResourceBoxes[11].AssignResource(resource, false);
        resource = GM.player.GetResource(ResourceType.Lifestone);
        salvageResourceBoxes[12].AssignResource(resource, false);
        resource = GM.player.GetResource(ResourceType.Voidstone);
        salvageResourceBoxes[13].AssignResource(resource, false);

        UpdateFeatureXpBar();

        CustomFunctions.ShowObject(buttonPanel, 0f);
        CustomFunctions.HideObject(chooseEquipPanel, 0f);
        CustomFunctions.HideObject(costPanel, 0f);
        CustomFunctions.HideObject(DatabaseEntryPanel, 0f);
        CustomFunctions.HideObject(upgradePanel, 0f);
        CustomFunctions.HideObject(selectedEquipSlot, 0f);
        CustomFunctions.HideObject(startOverButton.gameObject, 0f);
        CustomFunctions.HideObject(backButton.gameObject, 0f);
        CustomFunctions.HideObject(quickSalvageToggle.gameObject, 0f);
        CustomFunctions.HideObject(autoRaritySalvageBox.gameObject, 0f);

        UpdateBlacksmithBonuses();
        UpdateForgeSlots();
        UpdateQueueImages();
        UpdateBonusIconTooltips();
        // An amount of 0 changes no workers but refreshes the worker label and the bonuses.
        AdjustWorkers(0);
        CheckEmptyForge();

        // Passing true only refreshes the auto-rarity icon without stepping the setting.
        ClickAutoRaritySalvageButton(true);

        upgradeResultsText.text = "";
        // Tooltip texts are keyed by GameObject name, so clearing this entry blanks the selected
        // slot's tooltip.
        GM.tooltipPopup.tooltips[selectedEquipTipImage.name] = "";
    }

    public void Start()
    {
        // GetComponentsInChildren skips inactive objects by default, so only slots active at Start
        // end up in these arrays.
        equipmentSlots = equipmentSlotsParent.GetComponentsInChildren<InventorySlot>();
        costBoxes = costBoxContainer.GetComponentsInChildren<InventorySlot>();
    }

    private void Update()
    {
        // Nothing advances while the game is not running, so no forge time accumulates either.
        if (!GM.gameIsRunning)
        {
            return;
        }

        slowTickTime += Time.deltaTime;
        tickTime += Time.deltaTime;

        // At most one tick is processed per frame; a long frame leaves the surplus in tickTime for
        // later frames.
        if (tickTime >= tickPeriod)
        {            
            for (int i = 0; i < blacksmithForges.level; i++)
            {
                // Each forge up to the forges feature level receives tickPeriod scaled by
                // forgeSpeedBonus, for example 1.5 per tick at a 1.5x bonus.
                GM.player.blacksmithForges[i].MakeForgeProgress(tickPeriod * (float)forgeSpeedBonus, GM);
            }

            // Timer text is refreshed only in the modes where the forge panel can be visible.
            if (blacksmithMode == BlacksmithMode.Craft || blacksmithMode == BlacksmithMode.None)
            {
                UpdateForgeTimers();
            }

            tickTime -= tickPeriod;
        }

        // Every 33 seconds the bonuses are recomputed, so changes from upgrades, modifiers or
        // heroes reach the forge with up to that delay unless another method refreshes them
        // sooner.
        if (slowTickTime >= slowTickPeriod)
        {
            UpdateBlacksmithBonuses();
            UpdateBonusIconTooltips();
            CheckEmptyForge();

            slowTickTime = 0f;
        }
    }

    /// <summary>
    /// Merges a material cost into upgradeMaterialCosts by item id: a match has its quantity
    /// increased, otherwise the passed Item itself is appended, so later merges change that object.
    /// CalculateUpgradeCosts only passes freshly built Items, which keeps ItemData cost lists
    /// untouched.
    /// </summary>
    public void AddMatToCosts(Item item)
    {
        bool alreadyInList = false;
        foreach (Item mat in upgradeMaterialCosts)
        {
            if (item.id == mat.id)
            {
                mat.quantity += item.quantity;
                alreadyInList = true;
            }
        }

        if (!alreadyInList)
        {
            upgradeMaterialCosts.Add(item);
        }
    }

    /// <summary>
    /// Same merge as AddMatToCosts but keyed by ResourceType and summing amounts; adding 30 ore to
    /// an existing 24 ore entry leaves one entry of 54.
    /// </summary>
    public void AddResourceToCosts(Resource res)
    {
        bool alreadyInlist = false;
        foreach (Resource resource in upgradeResourceCosts)
        {
            if (res.type == resource.type)
            {
                resource.amount += res.amount;
                alreadyInlist = true;
            }
        }
        if (!alreadyInlist)
        {
            upgradeResourceCosts.Add(res);
        }
    }

    /// <summary>
    /// Merges a salvage reward by resource type, so several rolls of the same tier show as one
    /// popup and one grant.
    /// </summary>
    public void AddSalvageReward(Resource resource)
    {
        bool alreadyInList = false;
        foreach (Resource res in salvageRewards)
        {
            if (res.type == resource.type)
            {
                res.amount += resource.amount;
                alreadyInList = true;
            }
        }
        if (!alreadyInList)
        {
            salvageRewards.Add(resource);
        }
    }

    /// <summary>
    /// Only +1 and -1 change the count: +1 needs a free worker from the player pool and -1 stops at
    /// zero. Any other value, such as the 0 passed at startup, just refreshes the label and the
    /// bonuses, which matter because the worker bonus feeds forgeSpeedBonus.
    /// </summary>
    public void AdjustWorkers(int amount)
    {
        if (amount == 1)
        {
            if (GM.player.GetAvailableWorkers(GM) > 0)
            {
                blacksmithFeature.assignedWorkers += 1;
            }
        }
        else if (amount == -1)
        {
            if (blacksmithFeature.assignedWorkers > 0)
            {
                blacksmithFeature.assignedWorkers -= 1;
            }
        }
        workerText.text = blacksmithFeature.assignedWorkers.ToString("n0");
        UpdateBlacksmithBonuses();
    }

    /// <summary>
    /// Steps back one level in the current mode, falling back to the full reset in SetUpOnStartup
    /// when nothing is selected; the do-it button is hidden in every case.
    /// </summary>
    public void Back()
    {
        upgradeResultsText.text = "";
        if (blacksmithMode == BlacksmithMode.Craft)
        {
            upgradeResultsText.text = "";

            // Tests selectedItemData, which ClearSelectedItem leaves set.
            if (selectedItemData == null)
            {
                SetUpOnStartup();
            }
            else
            {
                ClearSelectedItem();
                EnterCraftMode(true);
                CustomFunctions.HideObject(costPanel, 0.25f);
            }
        }
        else if (blacksmithMode == BlacksmithMode.Database)
        {
            // Database mode returns to its list and removes the per-rarity stat and property
            // boxes.
            EnterDatabaseMode(true);
            DestroyAllStatBoxes();
            ClearSelectedItem();
        }
        else if (blacksmithMode == BlacksmithMode.Reroll)
        {
            if (selectedItem == null)
            {
                SetUpOnStartup();
            }
            else
            {
                ClearSelectedItem();
                EnterRerollMode(true);
                CustomFunctions.HideObject(costPanel, 0f);
            }
        }
        else if (blacksmithMode == BlacksmithMode.Salvage)
        {
            if (selectedItem == null)
            {
                SetUpOnStartup();
            }
            else
            {
                EnterSalvageMode(true);
                ClearSelectedItem();
            }
        }
        else if (blacksmithMode == BlacksmithMode.Upgrade)
        {
            // Upgrade has two levels: from a chosen upgrade type Back returns to the upgrade
            // panel, and from the panel itself it returns to the item list.
            if (upgradeMode == EquipUpgradeMode.none)
            {
                ClearSelectedItem();
                EnterUpgradeMode(true);
            }
            else
            {
                upgradeMode = EquipUpgradeMode.none;
                CustomFunctions.HideObject(costPanel, 0.25f);
                CustomFunctions.ShowObject(upgradePanel, 0.5f);
            }
        }
        else
        {
            SetUpOnStartup();
        }
        CustomFunctions.HideObject(doItButton.gameObject, 0f);
    }

    /// <summary>
    /// Lists craftable definitions whose recipe the player has unlocked, restricted to the slot
    /// filter if one is set, in the order of GM.inventoryScript.itemData.
    /// </summary>
    public void BuildEquipListForCraftingDisplay()
    {
        filteredItemListForCrafting.Clear();

        foreach (ItemData itemData in GM.inventoryScript.itemData)
        {
            if (currentFilter == EquipSlot.none || currentFilter == itemData.slot)
            {
                if (itemData.craftable && GM.player.GetPlayerItemData(itemData.id).craftingUnlocked)
                {
                    filteredItemListForCrafting.Add(itemData);
                }
            }
        }
    }

    /// <summary>
    /// Lists every equipment definition for the database, known or not, restricted by the slot
    /// filter.
    /// </summary>
    public void BuildEquipListForDbDisplay()
    {
        filteredItemListForDB.Clear();

        foreach (ItemData itemData in GM.inventoryScript.itemData)
        {
            if (itemData.type == ItemType.equipment)
            {
                if (currentFilter == EquipSlot.none || currentFilter == itemData.slot)
                {
                    filteredItemListForDB.Add(itemData);
                }
            }
        }
    }

    /// <summary>
    /// Lists inventory items for salvage, reroll or upgrade; reroll and upgrade skip anything below
    /// rare, while salvage keeps every rarity.
    /// </summary>
    public void BuildEquipListForDisplay()
    {
        filteredItemList.Clear();

        foreach (Item item in GM.player.inventory)
        {
            if (blacksmithMode == BlacksmithMode.Reroll)
            {
                if (item.rarity < Rarity.rare)
                {
                    continue;
                }
            }
            if (blacksmithMode == BlacksmithMode.Upgrade)
            {
                if (item.rarity < Rarity.rare)
                {
                    continue;
                }
            }
            
            // Slot filtering needs the item's definition, since the slot is read from ItemData.
            ItemData itemData = GM.inventoryScript.GetItemData(item.id);
            if (currentFilter == EquipSlot.none || currentFilter == itemData.slot)
            {
                filteredItemList.Add(item);
            }
        }
    }

    /// <summary>
    /// Enables a database rarity button and gives it a white outline only when it is the rarity
    /// being shown.
    /// </summary>
    public void ButtonTrue(Button button, Rarity rarity, Rarity checkRarity)
    {
        button.interactable = true;
        // get the outline on the button
        Image img = button.GetComponentsInChildren<Image>()[1];
        // if the rarity selected = the rarity we are checking, make it white so they kjnow what this shows
        if (rarity == checkRarity)
        {
            img.color = Color.white;
        }
        else //otherwise hide it
        {
            img.color = Color.clear;
        }
    }

    /// <summary>
    /// Disables the button of a rarity the player has not discovered and hides its outline.
    /// </summary>
    public void ButtonFalse(Button button)
    {
        button.interactable = false;
        // get the outline and hide it
        Image img = button.GetComponentsInChildren<Image>()[1];
        img.color = Color.clear;
    }

    /// <summary>
    /// Prices a reroll from the item's crafting resource costs: each becomes (amount * 0.1 *
    /// timesRolled)^0.94 with a floor of 1. A base cost of 100 on an item rolled twice gives
    /// 20^0.94, about 16.7; an item never rolled costs 1 of each. Material costs play no part. The
    /// cost boxes are then filled in order and the spare ones hidden.
    /// </summary>
    public void CalculateRerollCosts()
    {
        rerollResourceCosts.Clear();
        foreach (Resource res in selectedItemData.craftingResourceCosts)
        {
            Resource newResource = new Resource(res.type);
            newResource.amount = Math.Pow(res.amount * 0.1d * selectedItem.timesRolled, 0.94d);
            if (newResource.amount < 1d)
            {
                newResource.amount = 1d;
            }
            rerollResourceCosts.Add(newResource);
        }

        int count = 0;
        foreach (Resource cost in rerollResourceCosts)
        {
            costBoxes[count].gameObject.SetActive(true);
            costBoxes[count].AddResource(cost);
            count += 1;
        }
        for (; count < costBoxes.Length; count++)
        {
            costBoxes[count].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills upgradeResourceCosts and upgradeMaterialCosts for the current upgradeMode from the
    /// selected item's crafting costs; each mode grows with its own counter on the item, so
    /// repeated upgrades of one type get dearer. Both lists are emptied first. Amounts stored here
    /// are before the cost reduction, which CheckCosts and the spending code divide out later.
    /// </summary>
    public void CalculateUpgradeCosts()
    {
        upgradeMaterialCosts.Clear();
        upgradeResourceCosts.Clear();
        if (upgradeMode == EquipUpgradeMode.stats)
        {
            foreach (Resource res in selectedItemData.craftingResourceCosts)
            {
                Resource newResource = new Resource(res.type);
                // Stat upgrade: (amount * 0.1 * (timesStatUpgraded + 1))^0.9 with a floor of 1; a
                // base of 100 on a first upgrade gives 10^0.9, about 7.9.
                newResource.amount = Math.Pow(res.amount * 0.1d * (selectedItem.timesStatUpgraded + 1), 0.9d);
                if (newResource.amount < 1d)
                {
                    newResource.amount = 1d;
                }
                AddResourceToCosts(newResource);
            }
            foreach (Item mat in selectedItemData.craftingMatCosts)
            {

                Item newMat = new Item(mat.id, 1d, Rarity.common, selectedItem.timesStatUpgraded + 1);
                AddMatToCosts(newMat);
            }
        }
        else if (upgradeMode == EquipUpgradeMode.rarity)
        {
            foreach (Resource res in selectedItemData.craftingResourceCosts)
            {
                Resource newResource = new Resource(res.type);
                // Rarity upgrade: (amount * 0.2 * (timesRarityUpgraded + 1))^1.3 with a floor of
                // 1; a base of 100 on the first upgrade gives 20^1.3, about 49.
                newResource.amount = Math.Pow(res.amount * 0.2d * (selectedItem.timesRarityUpgraded + 1), 1.3d);
                if (newResource.amount < 1d)
                {
                    newResource.amount = 1d;
                }
                // A crafting resource is merged in only while the list holds five or fewer
                // entries; the tier cost added afterwards is not limited this way.
                if (upgradeResourceCosts.Count <= 5)
                {
                    AddResourceToCosts(newResource);
                }
            }
            ResourceType resourceType;
            // Item level picks one tier resource: up to 1 wood, up to 2 ore, up to 3 gems, up to 4
            // runestones, anything higher blueprints.
            if (selectedItemData.level <= 1d)
            {
                resourceType = ResourceType.wood;
            }
            else if(selectedItemData.level <= 2d)
            {
                resourceType = ResourceType.ore;
            }
            else if (selectedItemData.level <= 3d)
            {
                resourceType = ResourceType.gems;
            }
            else if (selectedItemData.level <= 4d)
            {
                resourceType = ResourceType.runestones;
            }
            else
            {
                resourceType = ResourceType.blueprints;
            }

            // Tier cost is level * (timesRarityUpgraded + 2)^3, so a level 3 item pays 24 gems the
            // first time and 81 the second.
            Resource newCost = new Resource(resourceType, selectedItemData.level * Math.Pow(selectedItem.timesRarityUpgraded + 2,3));
            AddResourceToCosts(newCost);
            foreach (Item mat in selectedItemData.craftingMatCosts)
            {
                Item newMat = new Item(mat.id, 1d, Rarity.common, (selectedItem.timesRarityUpgraded + 1) * 5);
                AddMatToCosts(newMat);
            }
        }
        else if (upgradeMode == EquipUpgradeMode.addProperty)
        {
            // Add-property cost grows with how many properties the item already has rather than
            // with an upgrade counter.
            int propCount = selectedItem.properties.Count;
            foreach (Resource res in selectedItemData.craftingResourceCosts)
            {
                Resource newResource = new Resource(res.type);
                // (amount * 0.5 * (propCount + 1))^1.5 with a floor of 1; with one property and a
                // base of 100 this is 100^1.5 = 1000.
                newResource.amount = Math.Pow(res.amount * 0.5d * (propCount + 1), 1.5d);
                if (newResource.amount < 1d)
                {
                    newResource.amount = 1d;
                }
                if (upgradeResourceCosts.Count <= 5)
                {
                    AddResourceToCosts(newResource);
                }
            }
            ResourceType resourceType;
            // Unlike the rarity branch, every level up to 2 maps to ore here.
            if (selectedItemData.level <= 2d)
            {
                resourceType = ResourceType.ore;
            }
            else if (selectedItemData.level <= 3d)
            {
                resourceType = ResourceType.gems;
            }
            else if (selectedItemData.level <= 4d)
            {
                resourceType = ResourceType.runestones;
            }
            else
            {
                resourceType = ResourceType.blueprints;
            }
            // Level * (propCount + 2)^3: a level 2 item with one property pays 2 * 27 = 54 ore.
            Resource newCost = new Resource(resourceType, selectedItemData.level * Math.Pow(propCount + 2, 3));
            AddResourceToCosts(newCost);
            foreach (Item mat in selectedItemData.craftingMatCosts)
            {
                Item newMat = new Item(mat.id, 1d, Rarity.common, (propCount + 1) * 10);
                AddMatToCosts(newMat);
            }
        }
        else if (upgradeMode == EquipUpgradeMode.upgradeProperty)
        {
            foreach (Resource res in selectedItemData.craftingResourceCosts)
            {
                Resource newResource = new Resource(res.type);
                // (amount * 0.25 * (timesPropertyUpgraded + 1))^1.4 with a floor of 1; a base of
                // 100 on the first upgrade gives 25^1.4, about 91.
                newResource.amount = Math.Pow(res.amount * 0.25d * (selectedItem.timesPropertyUpgraded + 1), 1.4d);
                if (newResource.amount < 1d)
                {
                    newResource.amount = 1d;
                }
                if (upgradeResourceCosts.Count <= 5)
                {
                    AddResourceToCosts(newResource);
                }
            }
            ResourceType resourceType;
            if (selectedItemData.level <= 2d)
            {
                resourceType = ResourceType.ore;
            }
            else if (selectedItemData.level <= 3d)
            {
                resourceType = ResourceType.gems;
            }
            else if (selectedItemData.level <= 4d)
            {
                resourceType = ResourceType.runestones;
            }
            else
            {
                resourceType = ResourceType.blueprints;
            }
            // Level * (timesPropertyUpgraded + 1)^3, so a level 4 item pays 4 runestones for its
            // first property upgrade and 32 for its second.
            Resource newCost = new Resource(resourceType, selectedItemData.level * Math.Pow(selectedItem.timesPropertyUpgraded + 1, 3));
            AddResourceToCosts(newCost);
            foreach (Item mat in selectedItemData.craftingMatCosts)
            {
                Item newMat = new Item(mat.id, 1d, Rarity.common, (selectedItem.timesPropertyUpgraded + 1) * 3);
                AddMatToCosts(newMat);
            }
        }
        else if (upgradeMode == EquipUpgradeMode.removeProperty)
        {
            // Removal ignores the crafting costs and always charges ten turds per level, added
            // directly since the list was just cleared.
            Resource newCost = new Resource(ResourceType.turds) { amount = selectedItemData.level * 10d };
            upgradeResourceCosts.Add(newCost);
            // From level 5, one cubicTurdconia per level is charged as well.
            if (selectedItemData.level >= 5d)
            {
                newCost = new Resource(ResourceType.cubicTurdconia) { amount = selectedItemData.level };
                AddResourceToCosts(newCost);
            }
            Item newMat = new Item(242, 0d, Rarity.common, (int)selectedItemData.level * 5);
            AddMatToCosts(newMat);
        }
    }

    /// <summary>
    /// Closes the confirmation box and steps back as Back does, leaving the item unchanged.
    /// </summary>
    public void CancelAction()
    {
        CustomFunctions.HideObject(confirmationPanel, 0.5f);
        Back();
    }

    /// <summary>
    /// Pages are one-based; the grid is redrawn for the new page in the current mode.
    /// </summary>
    public void ChangeEquipPage(int page)
    {
        currentPage = page;
        DisplayEquipment();
    }

    /// <summary>
    /// Reports whether the player can pay every listed cost after dividing by
    /// blacksmithCostReduxBonus, and sets the do-it button's interactable state as a side effect.
    /// All costs are checked even after one fails. Materials go through the player's CanAffordItem
    /// with the same bonus; a null material list skips them, as rerolls do.
    /// </summary>
    public bool CheckCosts(List<Resource> resCosts, List<Item> matCosts = null)
    {
        bool canAfford = true;
        foreach (Resource cost in resCosts)
        {
            // With a bonus of 1.25, a listed 100 needs 80 in stock.
            if (cost.amount / blacksmithCostReduxBonus > GM.player.GetResource(cost.type).amount)
            {
                canAfford = false;
            }
        }

        if (matCosts != null)
        {
            foreach (Item cost in matCosts)
            {
                if (!GM.player.CanAffordItem(cost, GM, blacksmithCostReduxBonus))
                {
                    canAfford = false;
                }
            }
        }        

        doItButton.interactable = canAfford;

        return canAfford;
    }

    /// <summary>
    /// Moves queued recipe ids into free forges first in, first out, until the queue is empty or no
    /// forge is free, announcing each load.
    /// </summary>
    public void CheckCraftingQueue()
    {
        while (GM.player.queuedCraftingItems.Count > 0)
        {
            BlacksmithForge forge = CheckIfFreeForgeSlot();
            if (forge == null)
            {
                break;
            }
            ItemData data = GM.inventoryScript.GetItemData(GM.player.queuedCraftingItems[0]);
            forge.LoadItemForCrafting(data);
            GM.PopUpBox("The blacksmith is loading up a " + data.name + " into the forge to be crafted! " + RandomGenerators.GetInsult(), 2, GM.blacksmithGroup, 2f, "Icons/UI/exclamation");
            // Removing by value deletes the first matching id, which is the one just loaded from
            // index 0.
            GM.player.queuedCraftingItems.Remove(GM.player.queuedCraftingItems[0]);
        }
    }

    /// <summary>
    /// Shows the menu icon when any usable forge holds no item; the player setting at index 11 must
    /// be on and the blacksmith level above 2, otherwise the icon is hidden.
    /// </summary>
    public void CheckEmptyForge()
    {
        if (GM.player.settings[11] == false || blacksmithFeature.level <= 2)
        {
            forgeAvaialbleMenuIcon.gameObject.SetActive(false);
            return;
        }
        bool emptyForge = false;
        for (int i = 0; i < blacksmithForges.level; i++)
        {
            // An itemId of 0 marks an empty forge throughout this class.
            if (GM.player.blacksmithForges[i].itemId == 0)
            {
                emptyForge = true;
            }
        }
        if (emptyForge)
        {
            forgeAvaialbleMenuIcon.gameObject.SetActive(true);
        }
        else
        {
            forgeAvaialbleMenuIcon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the lowest-numbered empty forge within the unlocked count, or null when all are
    /// busy; StartCraftingItem and CheckCraftingQueue treat null as a cue to queue or wait.
    /// </summary>
    public BlacksmithForge CheckIfFreeForgeSlot()
    {
        for (int i = 0; i < blacksmithForges.level; i++)
        {
            if (GM.player.blacksmithForges[i].itemId == 0)
            {
                return GM.player.blacksmithForges[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Hides the selected-slot icon and glow and drops selectedItem; selectedItemData,
    /// selectedPlayerItemData and the tooltip are left as they were.
    /// </summary>
    public void ClearSelectedItem()
    {
        selectedEquipIcon.gameObject.SetActive(false);
        selectedEquipGlow.gameObject.SetActive(false);
        selectedItem = null;
    }

    /// <summary>
    /// Steps the player's automatic salvage rarity through -1 (off), 0, 1 and up to purchases minus
    /// one, then wraps back to off, and shows the matching icon. With three purchases the cycle is
    /// -1, 0, 1, 2, -1. With initialSetup true the value is only displayed, not changed.
    /// </summary>
    public void ClickAutoRaritySalvageButton(bool initialSetup = false)
    {
        // which rarity are we up to?
        Purchase purchase = GM.player.GetPurchase(71);
        // if nothing purchased, hide the box
        if (purchase.purchased <= 0)
        {
            // The box is hidden but the method carries on, so the icon is still refreshed.
            CustomFunctions.HideObject(autoRaritySalvageBox.gameObject, 0f);
        }
        // highest rarity = purchased -1
        int max = purchase.purchased - 1;
        // if not initial setup we should change it
        if (!initialSetup)
        {
            // if equal to our rarity, set to -1 which turns it off
            if (GM.player.blacksmithRarityAutoSalvage == max)
            {
                GM.player.blacksmithRarityAutoSalvage = -1;
            }
            // increase by 1
            else
            {
                GM.player.blacksmithRarityAutoSalvage += 1;
            }
        }

        // update sprite
        
        if (GM.player.blacksmithRarityAutoSalvage <= -1)
        {
            autoRaritySalvageImage.sprite = Resources.Load<Sprite>("Icons/UI/NotFound");
        }
        else
        {
            // The stored int is cast to Rarity and its enum name forms the sprite path.
            autoRaritySalvageImage.sprite = Resources.Load<Sprite>("Icons/Rarity/" + (Rarity)(GM.player.blacksmithRarityAutoSalvage));
        }
    }

    /// <summary>
    /// Creates a finished crafted item from its definition, passing forgeRarityBonus to the Item
    /// constructor, adds it to the inventory credited to the blacksmith feature, counts it in the
    /// crafted metric and announces its rarity.
    /// </summary>
    public void CompleteCraftingItem(int itemId)
    {
        ItemData itemData = GM.inventoryScript.GetItemData(itemId);
        Item item = new Item(itemData.id, GM, GM.inventoryScript, 1, 1f, 0, forgeRarityBonus);
        GM.inventoryScript.AddItem(item, false, Feature.blacksmith, false);
        GM.player.metrics.UpdateMetric(MetricType.equipmentCrafted, 1d);
        GM.PopUpBox("Crafting is complete on a " + GM.inventoryUI.GetFormattedRarityColorString(item.rarity, "") + " " + itemData.name + "! " + RandomGenerators.GetCongrats(), 3, GM.blacksmithGroup, 2f, "Icons/UI/exclamation");
    }

    /// <summary>
    /// Runs the current mode's action, either after the confirmation box or straight from
    /// ProcConfirmationBox. In RollAgain mode no reroll happens: the mode returns to Reroll and the
    /// item is reselected, which recomputes the now higher reroll cost.
    /// </summary>
    public void ConfirmAction()
    {
        if (blacksmithMode == BlacksmithMode.Craft)
        {
            StartCraftingItem();            
        }
        else if (blacksmithMode == BlacksmithMode.Reroll)
        {
            RerollItem();
        }
        else if (blacksmithMode == BlacksmithMode.RollAgain)
        {
            blacksmithMode = BlacksmithMode.Reroll;
            SelectItem(selectedItem);
            doItButtonText.text = "Reroll";
        }
        else if (blacksmithMode == BlacksmithMode.Salvage)
        {
            SalvageItem();
        }
        else if (blacksmithMode == BlacksmithMode.Upgrade)
        {
            UpgradeItem();
        }
        CustomFunctions.HideObject(confirmationPanel, 0.5f);
    }

    /// <summary>
    /// Removes every database stat and property box made by SelectedDBRarity.
    /// GetComponentsInChildren also returns each container's own Transform, which is skipped so the
    /// containers remain.
    /// </summary>
    public void DestroyAllStatBoxes()
    {
        foreach (Transform box in statBoxContainer.GetComponentsInChildren<Transform>())
        {
            if (box != statBoxContainer.transform)
            {
                Destroy(box.gameObject);
            }
        }

        foreach (Transform box in propertyBoxContainer.GetComponentsInChildren<Transform>())
        {
            if (box != propertyBoxContainer.transform)
            {
                Destroy(box.gameObject);
            }
        }
    }

    /// <summary>
    /// Maps a rarity to a fixed progress weight, rising from 0.5 for crappy to 11 for awesome; any
    /// other value gives 0.
    /// </summary>
    public float DetermineDBprogress(Rarity rarity)
    {
        if (rarity == Rarity.crappy)
        {
            return 0.50f;
        }
        else if (rarity == Rarity.common)
        {
            return 1.25f;
        }
        else if (rarity == Rarity.uncommon)
        {
            return 2.25f;
        }
        else if (rarity == Rarity.rare)
        {
            return 3.25f;
        }
        else if (rarity == Rarity.uber)
        {
            return 4.50f;
        }
        else if (rarity == Rarity.epic)
        {
            return 6.25f;
        }
        else if (rarity == Rarity.legendary)
        {
            return 8.50f;
        }
        else if (rarity == Rarity.awesome)
        {
            return 11.00f;
        }
        else
        {
            return 0f;
        }
    }

    /// <summary>
    /// Picks the rarity a database entry opens on: the lowest discovered one from common upward.
    /// Crappy is returned when none of common to awesome is discovered, whether or not crappy
    /// itself is.
    /// </summary>
    public Rarity DetermineDefaultRarityDisplay(PlayerItemData entry)
    {
        if (entry.common)
        {
            return Rarity.common;
        }
        if (entry.uncommon)
        {
            return Rarity.uncommon;
        }
        if (entry.rare)
        {
            return Rarity.rare;
        }
        if (entry.uber)
        {
            return Rarity.uber;
        }
        if (entry.epic)
        {
            return Rarity.epic;
        }
        if (entry.legendary)
        {
            return Rarity.legendary;
        }
        if (entry.awesome)
        {
            return Rarity.awesome;
        }
        return Rarity.crappy;
    }

    /// <summary>
    /// Adds random salvage resources to salvageRewards. The item's rarity sets how many rolls
    /// happen; each roll then picks a tier from the item's expGainMult and an amount scaled by
    /// bonusResources, and tierBonusChance can raise that roll's tier range by one.
    /// </summary>
    public void DetermineSalvageRolls(double bonusResources, double tierBonusChance)
    {
        double howMuchBonus = 0d;
        // Rarity offset that narrows or widens the roll-count draw, from -0.2 for crappy to +0.5
        // for awesome.
        if (selectedItem.rarity == Rarity.crappy)
        {
            howMuchBonus = -0.20f;
        }
        else if (selectedItem.rarity == Rarity.common)
        {
            howMuchBonus = -0.10f;
        }
        else if (selectedItem.rarity == Rarity.uncommon)
        {
            howMuchBonus = 0d;
        }
        else if (selectedItem.rarity == Rarity.rare)
        {
            howMuchBonus = 0.10f;
        }
        else if (selectedItem.rarity == Rarity.uber)
        {
            howMuchBonus = 0.20f;
        }
        else if (selectedItem.rarity == Rarity.epic)
        {
            howMuchBonus = 0.30f;
        }
        else if (selectedItem.rarity == Rarity.legendary)
        {
            howMuchBonus = 0.40f;
        }
        else if (selectedItem.rarity == Rarity.awesome)
        {
            howMuchBonus = 0.50f;
        }

        int rolls;
        // The draw spans 0 to 1 + offset. A crappy item draws up to 0.8 and so gets 1 to 3 rolls;
        // an awesome item draws up to 1.5 and can reach 7. Five or more rolls need a draw above 1,
        // which only rare and better items allow.
        double rng = CustomFunctions.GetRandomNumber(0d, 1d + howMuchBonus);
        if (rng <= 0.45d)
        {
            rolls = 1;
        }
        else if (rng <= 0.7d)
        {
            rolls = 2;
        }
        else if (rng <= 0.88d)
        {
            rolls = 3;
        }
        else if (rng <= 1d)
        {
            rolls = 4;
        }
        else if (rng <= 1.2d)
        {
            rolls = 5;
        }
        else if (rng <= 1.4d)
        {
            rolls = 6;
        }
        else
        {
            rolls = 7;
        }

        while (rolls > 0)
        {
            double expMult = selectedItemData.expGainMult;
            // With tierBonusChance 1.25 the threshold is 0.8, so draws above it add one to this
            // roll's tier range.
            if (CustomFunctions.GetRandomNumber(0d, 1d) > 1d / tierBonusChance)
            {
                expMult += 1;
            }
            // The tier value is a draw up to expMult times a 0.9 to 1.1 jitter; with expMult 3 it
            // tops out at 3.3, which reaches at most LivingJade.
            rng = CustomFunctions.GetRandomNumber(0d, expMult) * CustomFunctions.GetRandomNumber(.9d, 1.1d);

            Resource newRes;

            // Tier bands widen as they climb, from up to 0.7 for Kraptonite to above 19.3 for
            // Voidstone, in the same order as salvageResourceBoxes.
            if (rng <= 0.7d)
            {
                newRes = new Resource(ResourceType.Kraptonite);
            }
            else if (rng <= 1.7d)
            {
                newRes = new Resource(ResourceType.Amethyst);
            }
            else if (rng <= 2.8d)
            {
                newRes = new Resource(ResourceType.AquaSlab);
            }
            else if (rng <= 4.0d)
            {
                newRes = new Resource(ResourceType.LivingJade);
            }
            else if (rng <= 5.3d)
            {
                newRes = new Resource(ResourceType.TopazOre);
            }
            else if (rng <= 6.7d)
            {
                newRes = new Resource(ResourceType.SiliceousSchist);
            }
            else if (rng <= 8.2d)
            {
                newRes = new Resource(ResourceType.OrangeSapphire);
            }
            else if (rng <= 9.8d)
            {
                newRes = new Resource(ResourceType.Lazulite);
            }
            else if (rng <= 11.5d)
            {
                newRes = new Resource(ResourceType.FireDiamond);
            }
            else if (rng <= 13.3d)
            {
                newRes = new Resource(ResourceType.FracturedMoonstone);
            }
            else if (rng <= 15.2d)
            {
                newRes = new Resource(ResourceType.HellStone);
            }
            else if (rng <= 17.2d)
            {
                newRes = new Resource(ResourceType.UnicornTear);
            }
            else if (rng <= 19.3d)
            {
                newRes = new Resource(ResourceType.Lifestone);
            }
            else
            {
                newRes = new Resource(ResourceType.Voidstone);
            }

            // The amount comes from a weighted range between 1 and twice expGainMult, then is
            // multiplied by the resource bonus.
            rng = CustomFunctions.WeightedRange(1d, selectedItemData.expGainMult * 2, 1.5d);
            newRes.amount = rng * bonusResources;
            AddSalvageReward(newRes);
            rolls--;
        }
    }

    /// <summary>
    /// Fills the equipment grid for the current page and mode, then rebuilds the page buttons.
    /// Inventory modes show owned items and hide slots beyond the player's equipment capacity;
    /// craft and database modes show definitions and hide unused slots. Page count is that capacity
    /// or list size over 20, rounded up, so 45 gives 3 pages.
    /// </summary>
    public void DisplayEquipment()
    {
        int maxEquipSlots = GM.player.GetMaxItemSlots(ItemType.equipment, false);

        // First list index for this page: page 2 covers indexes 20 to 39.
        int slotCount = (currentPage - 1) * slotsPerPage;
        // Upper bound used by the craft and database branches; the inventory branch walks every
        // cached slot instead.
        int slotMax = slotCount + 20;
        int equipCount = 0;

        if (blacksmithMode == BlacksmithMode.Salvage || blacksmithMode == BlacksmithMode.Reroll || blacksmithMode == BlacksmithMode.Upgrade)
        {
            BuildEquipListForDisplay();
            int maxItems = filteredItemList.Count;

            // Slot i shows the item at slotCount only when both indexes fall inside the filtered
            // list; otherwise the slot is cleared.
            for (int i = 0; i < equipmentSlots.Length; i++)
            {
                equipmentSlots[i].gameObject.SetActive(true);

                if (i < maxItems && slotCount < maxItems)
                {
                    ItemData itemData = GM.inventoryScript.GetItemData(filteredItemList[slotCount].id);
                    equipmentSlots[i].AddItem(filteredItemList[slotCount], itemData, false);
                }
                else
                {
                    equipmentSlots[i].ClearSlot();
                }

                // Slots past the inventory capacity are hidden rather than shown empty.
                if (slotCount >= maxEquipSlots)
                {
                    equipmentSlots[i].gameObject.SetActive(false);
                }
                slotCount++;
            }
        }
        else if (blacksmithMode == BlacksmithMode.Craft)
        {
            BuildEquipListForCraftingDisplay();
            // For crafting, paging counts recipes rather than inventory capacity.
            maxEquipSlots = filteredItemListForCrafting.Count;

            while (slotCount < slotMax)
            {
                if (slotCount >= filteredItemListForCrafting.Count)
                {
                    break;
                }
                // Clears any inventory item left in the slot by another mode before a recipe is
                // shown in it.
                equipmentSlots[equipCount].item = null;
                equipmentSlots[equipCount].gameObject.SetActive(true);
                if (!GM.player.GetPlayerItemData(filteredItemListForCrafting[slotCount].id).craftingUnlocked)
                {
                    equipmentSlots[equipCount].LockSlot();
                }
                else
                {
                    equipmentSlots[equipCount].AddCraftingEquipment(filteredItemListForCrafting[slotCount]);
                }
                slotCount++;
                equipCount++;
            }
            for (; equipCount < equipmentSlots.Length; equipCount++)
            {
                equipmentSlots[equipCount].gameObject.SetActive(false);
            }
        }
        else if (blacksmithMode == BlacksmithMode.Database)
        {
            BuildEquipListForDbDisplay();
            maxEquipSlots = filteredItemListForDB.Count;

            for (; slotCount < slotMax; slotCount++)
            {
                if (slotCount >= filteredItemListForDB.Count)
                {
                    break;
                }

                equipmentSlots[equipCount].gameObject.SetActive(true);
                // Database slots hide the required-level badge.
                equipmentSlots[equipCount].requiredLevelBG.gameObject.SetActive(false);
                equipmentSlots[equipCount].AddDatabaseEquipment(filteredItemListForDB[slotCount]);
                equipCount++;
            }
            for (; equipCount < equipmentSlots.Length; equipCount++)
            {
                equipmentSlots[equipCount].gameObject.SetActive(false);
            }
        }

        // Rounding up gives any partial page its own button.
        int maxPages = Convert.ToInt32(Math.Ceiling(maxEquipSlots / 20d));
        CustomFunctions.SetUpPageButtons(pageButtonContainer.gameObject, currentPage, maxPages);
    }

    /// <summary>
    /// Sums reroll counts over the player's item records whose id is at most 230 or lies between
    /// 5000 and 5999 inclusive; other ids are ignored.
    /// </summary>
    public int GetRerollTotalCount()
    {
        int count = 0;
        foreach (PlayerItemData playerItemData in GM.player.playerItemData)
        {
            if (playerItemData.itemID <= 230 || (playerItemData.itemID >= 5000 && playerItemData.itemID <= 5999))
            {
                count += playerItemData.rerolled;
            }
        }

        return count;
    }    

    /// <summary>
    /// Switches to the craft list with the forge panel and queue visible; back set to true keeps
    /// the current page.
    /// </summary>
    public void EnterCraftMode(bool back = false)
    {
        if (!back)
        {
            currentPage = 1;
        }
        
        blacksmithMode = BlacksmithMode.Craft;
        CustomFunctions.HideObject(buttonPanel, 0f);
        CustomFunctions.ShowObject(chooseEquipPanel, 0.5f);
        CustomFunctions.ShowObject(forgePanel.gameObject, 0.5f);
        CustomFunctions.HideObject(selectedEquipSlot, 0.5f);
        CustomFunctions.ShowObject(startOverButton.gameObject, 0.5f);
        CustomFunctions.ShowObject(backButton.gameObject, 0.5f);

        instructionBoxText.text = craftInstr;

        DisplayEquipment();
        UpdateForgeSlots();
        UpdateQueueImages();
    }

    /// <summary>
    /// Switches to the salvage list, showing the quick-salvage toggle and, once purchase 71 has
    /// been bought at least once, the auto-rarity box; the quick-salvage colour is refreshed to
    /// match the flag.
    /// </summary>
    public void EnterSalvageMode(bool back = false)
    {
        if (!back)
        {
            currentPage = 1;
        }
        blacksmithMode = BlacksmithMode.Salvage;
        CustomFunctions.HideObject(buttonPanel, 0.5f);
        CustomFunctions.ShowObject(chooseEquipPanel, 0.5f);
        CustomFunctions.ShowObject(selectedEquipSlot, 0.5f);
        CustomFunctions.ShowObject(startOverButton.gameObject, 0.5f);
        CustomFunctions.ShowObject(backButton.gameObject, 0.5f);
        CustomFunctions.HideObject(doItButton.gameObject, 0.5f);
        CustomFunctions.ShowObject(quickSalvageToggle.gameObject, 0.5f);
        CustomFunctions.HideObject(forgePanel.gameObject, 0.5f);

        if (GM.player.GetPurchase(71).purchased > 0)
        {
            CustomFunctions.ShowObject(autoRaritySalvageBox.gameObject, 0.5f);
        }

        instructionBoxText.text = salvageInstr;
        SetConfirmationToggleColor(3);

        DisplayEquipment();
    }

    /// <summary>
    /// Switches to the reroll list, which BuildEquipListForDisplay limits to rare and better.
    /// </summary>
    public void EnterRerollMode(bool back = false)
    {
        if (!back)
        {
            currentPage = 1;
        }
        blacksmithMode = BlacksmithMode.Reroll;
        CustomFunctions.HideObject(buttonPanel, 0.5f);
        CustomFunctions.ShowObject(chooseEquipPanel, 0.5f);
        CustomFunctions.ShowObject(selectedEquipSlot, 0.5f);
        CustomFunctions.ShowObject(startOverButton.gameObject, 0.5f);
        CustomFunctions.ShowObject(backButton.gameObject, 0.5f);
        CustomFunctions.HideObject(doItButton.gameObject, 0.5f);
        CustomFunctions.HideObject(forgePanel.gameObject, 0.5f);

        instructionBoxText.text = rerollInstr;
        DisplayEquipment();
    }

    /// <summary>
    /// Switches to the upgrade list, keeping the upgrade panel hidden until SelectItem opens it.
    /// </summary>
    public void EnterUpgradeMode(bool back = false)
    {
        if (!back)
        {
            currentPage = 1;
        }
        blacksmithMode = BlacksmithMode.Upgrade;
        CustomFunctions.HideObject(buttonPanel, 0.5f);
        CustomFunctions.ShowObject(chooseEquipPanel, 0.5f);
        CustomFunctions.ShowObject(selectedEquipSlot, 0.5f);
        CustomFunctions.ShowObject(startOverButton.gameObject, 0.5f);
        CustomFunctions.ShowObject(backButton.gameObject, 0.5f);
        CustomFunctions.HideObject(doItButton.gameObject, 0.5f);
        CustomFunctions.HideObject(upgradePanel, 0.5f);
        CustomFunctions.HideObject(forgePanel.gameObject, 0.5f);

        instructionBoxText.text = upgradeInstr;
        DisplayEquipment();
    }

    /// <summary>
    /// Switches to the database list of all equipment definitions, hiding any open entry panel.
    /// </summary>
    public void EnterDatabaseMode(bool back = false)
    {
        if (!back)
        {
            currentPage = 1;
        }
        blacksmithMode = BlacksmithMode.Database;
        CustomFunctions.HideObject(buttonPanel, 0.5f);

        CustomFunctions.HideObject(DatabaseEntryPanel, 0.5f);
        CustomFunctions.ShowObject(chooseEquipPanel, 0.5f);
        CustomFunctions.ShowObject(selectedEquipSlot, 0.5f);
        CustomFunctions.ShowObject(startOverButton.gameObject, 0.5f);
        CustomFunctions.ShowObject(backButton.gameObject, 0.5f);
        CustomFunctions.HideObject(doItButton.gameObject, 0.5f);
        CustomFunctions.HideObject(forgePanel.gameObject, 0.5f);

        instructionBoxText.text = databaseInstr;
        DisplayEquipment();
    }

    /// <summary>
    /// All blacksmith XP passes through here so the building XP multiplier applies; 20 XP at a 1.5
    /// multiplier credits 30.
    /// </summary>
    public void GainBlacksmithXP(double amount)
    {
        blacksmithFeature.GainXP(amount * blacksmithXpBonusMult, GM, blacksmithParty);
    }

    /// <summary>
    /// Instantiates a salvage reward popup under the selected slot. Parenting with
    /// worldPositionStays false turns (0, 0, 1) into the local position, so the popup starts at the
    /// slot's pivot before SetUpFade offsets it.
    /// </summary>
    public GameObject GenerateEffectPrefab()
    {
        Vector3 position = new Vector3(0f, 0f, 1f);
        GameObject newPrefab = Instantiate(salvageResourcePrefab, position, Quaternion.identity);
        newPrefab.transform.SetParent(selectedEquipSlot.transform, false);

        return newPrefab;
    }

    /// <summary>
    /// Same pattern for one property description line in the database entry.
    /// </summary>
    public GameObject GeneratePropertyBoxPrefab()
    {
        Vector3 position = new Vector3(0f, 0f, 1f);
        GameObject newPrefab = Instantiate(propertyDescPrefab, position, Quaternion.identity);
        newPrefab.transform.SetParent(propertyBoxContainer.transform, false);

        return newPrefab;
    }

    /// <summary>
    /// Same pattern for one stat box in the database entry.
    /// </summary>
    public GameObject GenerateStatBoxPrefab()
    {
        Vector3 position = new Vector3(0f, 0f, 1f);
        GameObject newPrefab = Instantiate(statBoxPrefab, position, Quaternion.identity);
        newPrefab.transform.SetParent(statBoxContainer.transform, false);

        return newPrefab;
    }

    /// <summary>
    /// Returns a random busy forge, or null when none is busy. It scans every forge the player owns
    /// rather than only the unlocked count, and picks by shuffling the busy list and taking the
    /// first.
    /// </summary>
    public BlacksmithForge GetRandomInProgressCraft()
    {
        List<BlacksmithForge> activeForges = new List<BlacksmithForge>();
        foreach (BlacksmithForge forge in GM.player.blacksmithForges)
        {
            if (forge.itemId > 0)
            {
                activeForges.Add(forge);
            }
        }
        if (activeForges.Count == 0)
        {
            return null;
        }
        else
        {
            activeForges.Shuffle<BlacksmithForge>();
            return activeForges[0];
        }
    }

    /// <summary>
    /// Horizontal offset for the n-th salvage popup. With GetYPos and SetUpFade, popup 1 sits at
    /// (0, -30) and floats down, popup 4 at (30, -30) floats right and down, and popup 7 and later
    /// share (-30, 30).
    /// </summary>
    public int GetXPos(int which)
    {
        if (which == 1)
        {
            return 0;
        }
        else if (which == 2)
        {
            return 30;
        }
        else if (which == 3)
        {
            return -60;
        }
        else if (which == 4)
        {
            return 30;
        }
        else if (which == 5)
        {
            return -30;
        }
        else if (which == 6)
        {
            return 30;
        }
        return -30;
    }

    /// <summary>
    /// Vertical offsets paired with GetXPos; every value above 5 gives 30.
    /// </summary>
    public int GetYPos(int which)
    {
        if (which == 1)
        {
            return -30;
        }
        else if (which == 2)
        {
            return 0;
        }
        else if (which == 3)
        {
            return 0;
        }
        else if (which == 4)
        {
            return -30;
        }
        else if (which == 5)
        {
            return -30;
        }
        else
        {
            return 30;
        }
    }

    public void ProcConfirmationBox()
    {
        // if the setting for confirmation boxes is off or they are re-rolling, just do it
        if (!GM.player.blacksmithConfirmationToggle || blacksmithMode == BlacksmithMode.Reroll)
        {
            ConfirmAction();
        }
        // otherwise pop up a confirmation box
        else
        {
            CustomFunctions.ShowObject(confirmationPanel, 0.5f);
            // The prompt names the definition, so selectedItemData must already be set.
            confirmationText.text = "You are about to do something something with " + selectedItemData.name + " - are ye sure?";
        }
    }

    /// <summary>
    /// Rerolls the selected item, plays the animation, charges the reroll cost unless a free roll
    /// triggers, then logs the reroll and grants XP. The charge uses the costs CalculateRerollCosts
    /// computed before this reroll, and the mode becomes RollAgain so the next confirm reselects
    /// the item instead of rerolling.
    /// </summary>
    public void RerollItem()
    {
        // update the "do it" button
        CustomFunctions.ShowObject(doItButton.gameObject, 0f);
        doItButtonText.text = "Again?";
        blacksmithMode = BlacksmithMode.RollAgain;

        double rerollBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.freeRerollChance, GM).calcMultValue;
        double blacksmithReroll = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.rerollStatsBoost, GM).calcMultValue;

        // reroll the equip
        float result = UnityEngine.Random.Range(0f, (float)blacksmithReroll);
        // The stat bonus is the draw rounded up, minus one: with a rerollStatsBoost multiplier of
        // 1.5, draws above 1 give a bonus of 1, about a third of the time, and most others give 0.
        int howMuchBonus = Mathf.CeilToInt(result) - 1;

        selectedItem.RerollAttributes(GM, howMuchBonus, 0d);
        // The tooltip is rebuilt after the reroll so it shows the new stats.
        GM.tooltipPopup.tooltips[selectedEquipTipImage.name] = selectedItem.BuildItemTooltop(selectedItemData, GM, false, false, false);

        // do the animation
        rerollImage.SetActive(true);
        rerollImage.GetComponent<ImageAnimation>().spritePerFrame = 1;
        rerollImage.GetComponent<ImageAnimation>().Restart();

        // hide the cost boxes because we'll have a new set of costs
        foreach (InventorySlot costSlot in costBoxes)
        {
            costSlot.gameObject.SetActive(false);
        }
        upgradeTimesText.text = "This item has been rolled " + selectedItem.timesRolled.ToString() + " time" + CustomFunctions.PluralOrNot(selectedItem.timesRolled, false);
        // spend the resources (or not)
        float roll = UnityEngine.Random.Range(0f, 1f);
        // A free reroll happens when the roll does not exceed the freeRerollChance multiplier
        // minus one; at 1.1 that is about one reroll in ten.
        if ((rerollBonus - 1d) < roll)
        {
            foreach (Resource res in rerollResourceCosts)
            {
                GM.player.SpendResource(res.type, res.amount / blacksmithCostReduxBonus);
            }
        }
        else
        {
            UnityEngine.Debug.Log("Chance for free roll: " + rerollBonus.ToString());
            UnityEngine.Debug.Log("roll: " + roll.ToString());
            upgradeResultsText.text = "That reroll was on the house, no charge!";
        }
        // log the event
        GM.player.GetPlayerItemData(selectedItem.id).RerolledItem(1);

        GainBlacksmithXP(selectedItemData.expGainMult * 20);
        UpdateFeatureXpBar();
        GM.cheevManager.CheckCheevProgress(5100, 0d);
    }

    /// <summary>
    /// Rebuilds the main help text, adding the upgrade and craft lines only when those features are
    /// unlocked.
    /// </summary>
    public void ResetInstructionText()
    {
        instructionBoxText.text = basicInstr;
        if (GM.player.GetFeature(Feature.upgrade).unlocked)
        {
            instructionBoxText.text += basicUpgrade;
        }
        if (GM.player.GetFeature(Feature.craft).unlocked)
        {
            instructionBoxText.text += basicCraft;
        }
        instructionBoxText.text += basicDatabase;
    }

    /// <summary>
    /// Reselects the current item so costs and buttons reflect its new state, and hides the do-it
    /// button.
    /// </summary>
    public void RollAgain()
    {
        SelectItem(selectedItem);
        CustomFunctions.HideObject(doItButton.gameObject, 0f);
    }

    /// <summary>
    /// Turns the selected item into resources: rolls rewards, grants them, credits XP, records the
    /// salvage, removes the item and advances the per-rarity achievement. Locked items are refused
    /// with a message. With offlineGains true every visual step is skipped and the selection stays;
    /// otherwise popups and the animation play and the screen returns to the salvage list.
    /// </summary>
    public void SalvageItem(bool offlineGains = false)
    {
        if (selectedItem == null)
        {
            return;
        }

        if (selectedItem.locked)
        {
            GM.PopUpBox("You can't salvage locked equipment!  " + RandomGenerators.GetInsult(), 2, GM.blacksmithGroup, 1.5f, "Icons/UI/exclamation");
            return;
        }

        // Fresh modifier values are read here rather than the cached salvage bonus fields.
        double resourceMultBoost = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.blacksmithResources, GM).calcMultValue;
        double tierBonusChance = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.salvageTierBoost, GM).calcMultValue;

        // Fills in the definition when a caller set only selectedItem.
        if (selectedItemData == null)
        {
            selectedItemData = GM.inventoryScript.GetItemData(selectedItem.id);
        }


        // Crappy items also give a 2.5% chance of one cubicTurdconia, otherwise between 1 and
        // expGainMult turds, added before the regular rolls.
        if (selectedItem.rarity == Rarity.crappy)
        {
            if(UnityEngine.Random.Range(0f,1f) < 0.025f)
            {
                Resource res = new Resource(ResourceType.cubicTurdconia);
                res.amount = 1;
                salvageRewards.Add(res);
            }
            else
            {
                double amount = CustomFunctions.GetRandomNumber(1, selectedItemData.expGainMult);
                Resource res = new Resource(ResourceType.turds);
                res.amount = amount;
                salvageRewards.Add(res);
            }
        }

        DetermineSalvageRolls(resourceMultBoost, tierBonusChance);

        GainBlacksmithXP(selectedItemData.expGainMult * 20);

        // The record is updated and the item removed before rewards are granted; selectedItem
        // still refers to the removed item for the achievement update below.
        GM.player.GetPlayerItemData(selectedItem.id).SalvagedItem(selectedItem.rarity);
        GM.inventoryScript.RemoveItem(selectedItem, false, false);

        // Popups are numbered from 1 so each reward gets its own position and drift direction from
        // SetUpFade.
        int count = 1;
        foreach (Resource reward in salvageRewards)
        {
            if (offlineGains == false)
            {
                // Each reward gets a popup with its resource icon and its amount with no decimals.
                Fade fade = GenerateEffectPrefab().GetComponent<Fade>();
                fade.FadingImage.sprite = Resources.Load<Sprite>("Icons/Resources/" + reward.type);
                fade.fadingText.text = "+" + reward.amount.ToString("n0");

                float xOffset = UnityEngine.Random.Range(-20f, 20f);
                SetUpFade(fade, count);
            }

            GM.player.GainResource(reward.type, reward.amount, GM, false, false);

            count++;
        }

        foreach (ResourceBox box in salvageResourceBoxes)
        {
            if (offlineGains == false)
            {
                // Resource boxes refresh only when visuals are on.
                box.UpdateAmountDisplayed();
            }
        }
        UpdateSalvageCheev(selectedItem.rarity);

        if (offlineGains == false)
        {
            salvageAnimation.SetActive(true);
            salvageAnimation.GetComponent<ImageAnimation>().spritePerFrame = 1;
            salvageAnimation.GetComponent<ImageAnimation>().Restart();
            GM.tooltipPopup.tooltips[selectedEquipTipImage.name] = "";
            EnterSalvageMode(true);
            ClearSelectedItem();
        }
        // Emptied after granting so the next salvage starts with no rewards.
        salvageRewards.Clear();

        UpdateFeatureXpBar();
    }

    /// <summary>
    /// Shows a recipe's details and costs and decides whether crafting is allowed. The tooltip
    /// comes from a temporary sample item and notes that real stats vary. Resource and material
    /// boxes are marked when the player is short after the cost reduction. A full equipment
    /// inventory blocks crafting before affordability is considered.
    /// </summary>
    public void SelectCraftItem(ItemData data)
    {
        selectedItemData = data;
        selectedEquipIcon.gameObject.SetActive(true);
        selectedEquipGlow.gameObject.SetActive(false);
        selectedEquipIcon.sprite = selectedItemData.image;
        CustomFunctions.HideObject(chooseEquipPanel, 0.5f);
        CustomFunctions.ShowObject(costPanel, 0.5f);
        CustomFunctions.ShowObject(selectedEquipSlot, 0.5f);
        CustomFunctions.HideObject(forgePanel.gameObject, 0.5f);

        CustomFunctions.ShowObject(doItButton.gameObject, 0f);
        doItButtonText.text = "Craft!";

        upgradeResultsText.text = "";
        upgradeTimesText.text = "";

        Item item = new Item(data.id, GM, GM.inventoryScript, 1, 1f, 2, 1d);
        GM.tooltipPopup.tooltips[selectedEquipTipImage.name] = item.BuildItemTooltop(selectedItemData, GM, true, true, false) + "\n\n<b>*Stats shown are for a common item, crafted stats could be higher or lower*</b>";
        bool canAfford = CheckCosts(selectedItemData.craftingResourceCosts, selectedItemData.craftingMatCosts);

        int count = 0;
        foreach (Resource res in selectedItemData.craftingResourceCosts)
        {
            costBoxes[count].gameObject.SetActive(true);
            double multCost = res.amount / blacksmithCostReduxBonus;
            Resource actualCost = new Resource(res.type, multCost);
            costBoxes[count].AddResource(res);
            if (actualCost.amount > GM.player.GetResource(res.type).amount)
            {
                costBoxes[count].CannotAfford();
            }
            count++;
        }

        foreach (Item item2 in selectedItemData.craftingMatCosts)
        {
            costBoxes[count].gameObject.SetActive(true);
            bool canAfford2 = true;

            // Material counts round up after the reduction: 5 at a bonus of 1.3 becomes 3.85, so 4
            // are needed.
            int numberRequired = Convert.ToInt32(Math.Ceiling(item2.quantity / blacksmithCostReduxBonus));
            Item tempItem = new Item(item2.id, numberRequired);
            ItemData tempData = GM.inventoryScript.GetItemData(item2.id);

            costBoxes[count].AddItem(tempItem, tempData, true);

            // A material absent from the inventory counts as unaffordable.
            Item itemFromInv = GM.inventoryScript.GetSpecificItemFromInventory(item2.id, ItemType.material);
            if (itemFromInv != null)
            {
                if (numberRequired > itemFromInv.quantity)
                {
                    canAfford2 = false;
                }
            }
            else
            {
                canAfford2 = false;
            }
            if (!canAfford2)
            {
                costBoxes[count].CannotAfford();
            }
            count++;
        }
        //now turn off extra cost boxes
        for (; count < costBoxes.Length; count++)
        {
            costBoxes[count].gameObject.SetActive(false);
        }

        // error messages
        if (GM.player.inventory.Count >= GM.player.GetMaxItemSlots(ItemType.equipment, false))
        {
            upgradeTimesText.text = "You do not have any inventory space to put this!";
            doItButton.interactable = false;
        }
        else if (canAfford)
        {
            doItButton.interactable = true;
            // The shown time is divided by forgeSpeedBonus, matching the scaled step Update passes
            // to each forge.
            upgradeTimesText.text = "This will take " + DisplayConversions.FormatTimeLeft(selectedItemData.craftTimeRequired/ (float)forgeSpeedBonus) + " to craft.";
        }
        else
        {
            doItButton.interactable = false;
            upgradeTimesText.text = "You do not have the required resources and/or materials to craft this!";
        }
    }

    /// <summary>
    /// Selects a definition in database mode, showing its icon and tooltip and, from autoSalvage
    /// feature level 1, the per-item auto-salvage toggle. SetValueWithoutNotify moves the slider
    /// without firing its change event, so showing the state cannot flip it.
    /// </summary>
    public void SelectedDatabaseItem(ItemData data)
    {
        selectedItemData = data;
        selectedPlayerItemData = GM.player.GetPlayerItemData(selectedItemData.id);
        // show the selected item
        selectedEquipIcon.gameObject.SetActive(true);
        selectedEquipGlow.gameObject.SetActive(false);
        selectedEquipIcon.sprite = selectedItemData.image;

        // update the tooltip
        Item item = new Item(data.id, 0d, Rarity.common, 1);
        GM.tooltipPopup.tooltips[selectedEquipTipImage.name] = item.BuildItemTooltop(selectedItemData, GM, false, false, false);
        if (GM.player.GetFeature(Feature.autoSalvage).level >= 1)
        {
            autoSalvageObject.gameObject.SetActive(true);
            if (selectedPlayerItemData.autoSalvage)
            {
                autoSalvageToggle.SetValueWithoutNotify(1f);
            }
            else
            {
                autoSalvageToggle.SetValueWithoutNotify(0f);
            }
            SetConfirmationToggleColor(2);
        }
        else
        {
            autoSalvageObject.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the stat and property boxes for one rarity, revealing details in stages by
    /// percentDiscovered. For stat n the icon needs more than 5n percent, the minimum more than 7n
    /// and the maximum more than 9n; at 20 percent the first two stats show fully and the third
    /// only its icon. The complete flag reveals minimum and maximum but not icons.
    /// </summary>
    public void SelectedDBRarity(string whichRarity)
    {
        DestroyAllStatBoxes();

        Rarity rarityToShow;
        Enum.TryParse(whichRarity, out rarityToShow);
        SetupRarityButtons(selectedPlayerItemData, rarityToShow);

        int count = 1;
        foreach (EquipMod mod in selectedItemData.baseAttributes)
        {
            GameObject stats = GenerateStatBoxPrefab();
            string minText = "???";
            string maxText = "???";

            if (selectedPlayerItemData.percentDiscovered > (count * 5))
            {
                stats.GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/Stats/" + mod.stat);
            }
            else
            {
                stats.GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("Icons/UI/questionMark");
            }

            if (selectedPlayerItemData.percentDiscovered > (count * 7) || selectedPlayerItemData.complete)
            {
                minText = mod.GetMinPossibleValue(rarityToShow).ToString("n0");
            }
            if (selectedPlayerItemData.percentDiscovered > (count * 9) || selectedPlayerItemData.complete)
            {
                maxText = mod.GetMaxPossibleValue(rarityToShow).ToString("n0");
            }

            stats.GetComponentInChildren<TextMeshProUGUI>().text = minText + " - \n" + maxText;
            count++;
        }

        count = 1;
        // Properties need more: description above 30n percent, minimum above 35n, maximum above
        // 40n, so at 50 percent only the first property shows in full.
        foreach (GlobalModTypes mods in selectedItemData.defaultMods)
        {
            GameObject property = GeneratePropertyBoxPrefab();
            string text = "??????????";
            string minValText = "???";
            string maxValText = "???";

            if (selectedPlayerItemData.percentDiscovered > (count * 30) || selectedPlayerItemData.complete)
            {
                text = CustomFunctions.GetGlobalModDescription(mods);
            }
            if (selectedPlayerItemData.percentDiscovered > (count * 35) || selectedPlayerItemData.complete)
            {
                // defaultModValues is indexed in step with defaultMods, hence count - 1.
                minValText = ((selectedItemData.defaultModValues[count-1]) * CustomFunctions.GetPropertyRarityMod(rarityToShow, true, false)).ToString("P1");
            }
            if (selectedPlayerItemData.percentDiscovered > (count * 40) || selectedPlayerItemData.complete)
            {
                maxValText = ((selectedItemData.defaultModValues[count - 1]) * CustomFunctions.GetPropertyRarityMod(rarityToShow, false, true)).ToString("P1");
            }
            property.GetComponentInChildren<TextMeshProUGUI>().text = minValText + " - " + maxValText + " " + text;
            count++;
        }

        // Max slots appear above 5 percent; below that the label keeps whatever it last showed.
        if (selectedPlayerItemData.percentDiscovered > (5))
        {
            DBmaxSlotsText.text = selectedItemData.GetMaxPossibleSlots(rarityToShow).ToString("n0");
        }
    }

    /// <summary>
    /// Makes an inventory item the current selection, shows it with a rarity glow and tooltip, and
    /// prepares the mode's next step: reroll computes and checks costs, salvage arms the do-it
    /// button, and upgrade opens the panel with each option enabled or explained.
    /// </summary>
    public void SelectItem(Item item)
    {
        selectedItem = item;
        selectedItemData = GM.inventoryScript.GetItemData(item.id);
        selectedEquipIcon.gameObject.SetActive(true);
        selectedEquipGlow.gameObject.SetActive(true);
        selectedEquipIcon.sprite = selectedItemData.image;
        selectedEquipGlow.sprite = CustomFunctions.GetGlowImage(item.rarity);
        GM.tooltipPopup.tooltips[selectedEquipTipImage.name] = item.BuildItemTooltop(selectedItemData, GM, false, false, false);
        upgradeTimesText.text = "";

        if (blacksmithMode == BlacksmithMode.Reroll)
        {
            CalculateRerollCosts();
            ShowRerollCostPanel();
            CustomFunctions.ShowObject(doItButton.gameObject, 0f);
            // Rerolls have no material cost, so only resources are checked.
            if (CheckCosts(rerollResourceCosts))
            {
                upgradeTimesText.text = "This item has been rolled " + selectedItem.timesRolled.ToString() + " time" + CustomFunctions.PluralOrNot(selectedItem.timesRolled, false);
                doItButton.interactable = true;
            }
            else
            {
                upgradeTimesText.text = "You cannot afford to reroll this!";
                doItButton.interactable = false;
            }
            doItButtonText.text = "Reroll";
        }
        else if (blacksmithMode == BlacksmithMode.Salvage)
        {
            // In quick-salvage mode the do-it button stays hidden.
            if (!quickSalvage)
            {
                CustomFunctions.ShowObject(doItButton.gameObject, 0f);
            }
            doItButton.interactable = true;
            doItButtonText.text = "Salvage";
        }
        else if (blacksmithMode == BlacksmithMode.Upgrade)
        {
            CustomFunctions.ShowObject(upgradePanel, 0.5f);
            CustomFunctions.HideObject(chooseEquipPanel, 0f);

            if (selectedItem.rarity == Rarity.awesome)
            {
                increaseRarityButton.interactable = false;
                GM.tooltipPopup.tooltips[increaseRarityTip.name] = "This item is the highest rarity (Awesome) - it cannot be further upgraded";
            }
            else
            {
                increaseRarityButton.interactable = true;
                GM.tooltipPopup.tooltips[increaseRarityTip.name] = "Will increase the equipment's rarity tier by 1.  Will not affect stats, though afterward it can be upgraded/rerolled higher";
            }

            if (selectedItem.StatsCanBeUpgraded() == false)
            {
                upgradeStatButton.interactable = false;
                GM.tooltipPopup.tooltips[upgradeStatTip.name] = "This item's stats are all maxed for its current rarity and can no longer be upgraded";
            }
            else
            {
                upgradeStatButton.interactable = true;
                GM.tooltipPopup.tooltips[upgradeStatTip.name] = "Will increase one stat that is not at the max for that equipment's rarity tier.";
            }

            if (selectedItem.properties.Count == 0)
            {
                removePropertyButton.interactable = false;
                GM.tooltipPopup.tooltips[removePropertyTip.name] = "This item has no properties, so none can be removed";
                upgradePropertyButton.interactable = false;
                GM.tooltipPopup.tooltips[upgradePropertyTip.name] = "This item has no properties, so none can be upgraded";
            }
            else
            {
                removePropertyButton.interactable = true;
                GM.tooltipPopup.tooltips[removePropertyTip.name] = "Will remove the top-most special property from the equipment";
                // Starts disabled and is enabled by the first property that can still grow; the
                // maxed-out tooltip remains only when none can.
                upgradePropertyButton.interactable = false;
                foreach (SpecialProperty prop in selectedItem.properties)
                {
                    if (prop.CanBeUpgraded(selectedItemData, selectedItem.rarity))
                    {
                        upgradePropertyButton.interactable = true;
                        GM.tooltipPopup.tooltips[upgradePropertyTip.name] = "Will increase the bonus that one special property provides";
                        break;
                    }
                    else
                    {
                        GM.tooltipPopup.tooltips[upgradePropertyTip.name] = "The special property(ies) on this item are maxed out and cannot be upgraded any further";
                    }
                }
            }
            // A property can be added only while the item has fewer properties than property
            // slots.
            if (selectedItem.properties.Count < selectedItem.propertySlots)
            {
                addPropertyButton.interactable = true;
                GM.tooltipPopup.tooltips[addPropertyTip.name] = "Will add a special property to the equipment";
            }
            else
            {
                addPropertyButton.interactable = false;
                GM.tooltipPopup.tooltips[addPropertyTip.name] = "This item does not have an empty slot to add a property to";
            }
        }
    }

    /// <summary>
    /// Colours one toggle green when on and red when off: 1 is the player's confirmation setting, 2
    /// the viewed item's auto-salvage flag, 3 quick salvage. Any other number does nothing.
    /// </summary>
    public void SetConfirmationToggleColor(int whichToggle)
    {
        if (whichToggle == 1)
        {
            if (GM.player.blacksmithConfirmationToggle)
            {
                confirmationToggleColor.color = Color.green;
            }
            else
            {
                confirmationToggleColor.color = Color.red;
            }
        }
        else if (whichToggle == 2)
        {
            if (selectedPlayerItemData.autoSalvage)
            {
                autoSalvageToggleColor.color = Color.green;
            }
            else
            {
                autoSalvageToggleColor.color = Color.red;
            }
        }
        else if (whichToggle == 3)
        {
            if (quickSalvage)
            {
                quickSalvageToggleColor.color = Color.green;
            }
            else
            {
                quickSalvageToggleColor.color = Color.red;
            }
        }
    }

    /// <summary>
    /// Toggles the slot filter named by a button: choosing the active slot clears it, choosing
    /// another replaces it. Button colours change in step and the grid is redrawn on the current
    /// page. An unknown name leaves the filter alone but still redraws.
    /// </summary>
    public void SetFilter(string slot)
    {
        if (slot == "weapon")
        {
            if (currentFilter == EquipSlot.weapon)
            {
                currentFilter = EquipSlot.none;
            }
            else
            {
                currentFilter = EquipSlot.weapon;
            }
            SetFilterButtonColors(filterWeapon);
        }
        else if (slot == "shield")
        {
            if (currentFilter == EquipSlot.shield)
            {
                currentFilter = EquipSlot.none;
            }
            else
            {
                currentFilter = EquipSlot.shield;
            }
            SetFilterButtonColors(filterShield);
        }
        else if (slot == "head")
        {
            if (currentFilter == EquipSlot.head)
            {
                currentFilter = EquipSlot.none;
            }
            else
            {
                currentFilter = EquipSlot.head;
            }
            SetFilterButtonColors(filterHead);
        }
        else if (slot == "chest")
        {
            if (currentFilter == EquipSlot.chest)
            {
                currentFilter = EquipSlot.none;
            }
            else
            {
                currentFilter = EquipSlot.chest;
            }
            SetFilterButtonColors(filterChest);
        }
        else if (slot == "legs")
        {
            if (currentFilter == EquipSlot.legs)
            {
                currentFilter = EquipSlot.none;
            }
            else
            {
                currentFilter = EquipSlot.legs;
            }
            SetFilterButtonColors(filterLegs);
        }
        else if (slot == "feet")
        {
            if (currentFilter == EquipSlot.feet)
            {
                currentFilter = EquipSlot.none;
            }
            else
            {
                currentFilter = EquipSlot.feet;
            }
            SetFilterButtonColors(filterFeet);
        }
        else if (slot == "accessory")
        {
            if (currentFilter == EquipSlot.accessory)
            {
                currentFilter = EquipSlot.none;
            }
            else
            {
                currentFilter = EquipSlot.accessory;
            }
            SetFilterButtonColors(filterAcc);
        }

        DisplayEquipment();
    }

    /// <summary>
    /// Green marks the active filter: clicking a green button turns it white, otherwise all seven
    /// are whitened and only this one turned green, matching the one-filter rule in SetFilter.
    /// </summary>
    public void SetFilterButtonColors(Image filterImage)
    {
        if (filterImage.color == Color.green)
        {
            filterImage.color = Color.white;
        }
        else
        {
            filterAcc.color = Color.white;
            filterChest.color = Color.white;
            filterFeet.color = Color.white;
            filterHead.color = Color.white;
            filterLegs.color = Color.white;
            filterShield.color = Color.white;
            filterWeapon.color = Color.white;
            filterImage.color = Color.green;
        }
    }

    /// <summary>
    /// Enables the upgrade and craft buttons once their features are unlocked, otherwise masks
    /// their labels and shows the unlock hint, then refreshes the confirmation toggle colour.
    /// </summary>
    public void SetupButtons()
    {
        if (GM.player.GetFeature(Feature.upgrade).unlocked)
        {
            upgradeButton.interactable = true;
            upgradeButton.GetComponentInChildren<TextMeshProUGUI>().text = "Upgrade";
            GM.tooltipPopup.tooltips[upgradeButton.name] = "";
        }
        else
        {
            upgradeButton.interactable = false;
            upgradeButton.GetComponentInChildren<TextMeshProUGUI>().text = "??????";
            GM.tooltipPopup.tooltips[upgradeButton.name] = "Unlocks at Blacksmith level 1";
        }

        if (GM.player.GetFeature(Feature.craft).unlocked)
        {
            craftButton.interactable = true;
            craftButton.GetComponentInChildren<TextMeshProUGUI>().text = "Craft";
            GM.tooltipPopup.tooltips[craftButton.name] = "";
        }
        else
        {
            craftButton.interactable = false;
            craftButton.GetComponentInChildren<TextMeshProUGUI>().text = "??????";
            GM.tooltipPopup.tooltips[craftButton.name] = "Unlocks at Blacksmith level 2";
        }

        SetConfirmationToggleColor(1);
    }

    /// <summary>
    /// Places a reward popup by its number and sets its drift directions; numbers above 6 all share
    /// the last layout.
    /// </summary>
    public void SetUpFade(Fade fade, int which)
    {
        fade.ModifyObjectPosition(fade.gameObject, GetXPos(which), GetYPos(which));

        if (which == 1)
        {
            fade.floatDown = true;
        }
        else if (which == 2)
        {
            fade.floatRight = true;
        }
        else if (which == 3)
        {
            fade.floatLeft = true;
        }
        else if (which == 4)
        {
            fade.floatRight = true;
            fade.floatDown = true;
        }
        else if (which == 5)
        {
            fade.floatLeft = true;
            fade.floatDown = true;
        }
        else if (which == 6)
        {
            fade.floatRight = true;
            fade.floatUp = true;
        }
        else
        {
            fade.floatLeft = true;
            fade.floatUp = true;
        }
    }

    /// <summary>
    /// Enables one button per discovered rarity and outlines the one being shown; undiscovered
    /// rarities stay disabled.
    /// </summary>
    public void SetupRarityButtons(PlayerItemData info, Rarity selectedRarity)
    {
        if (info.crappy)
        {
            ButtonTrue(crappyButton, selectedRarity, Rarity.crappy);
        }
        else
        {
            ButtonFalse(crappyButton);
        }
        if (info.common)
        {
            ButtonTrue(commonButton, selectedRarity, Rarity.common);
        }
        else
        {
            ButtonFalse(commonButton);
        }
        if (info.uncommon)
        {
            ButtonTrue(uncommonButton, selectedRarity, Rarity.uncommon);
        }
        else
        {
            ButtonFalse(uncommonButton);
        }
        if (info.rare)
        {
            ButtonTrue(rareButton, selectedRarity, Rarity.rare);
        }
        else
        {
            ButtonFalse(rareButton);
        }
        if (info.uber)
        {
            ButtonTrue(uberButton, selectedRarity, Rarity.uber);
        }
        else
        {
            ButtonFalse(uberButton);
        }
        if (info.epic)
        {
            ButtonTrue(epicButton, selectedRarity, Rarity.epic);
        }
        else
        {
            ButtonFalse(epicButton);
        }
        if (info.legendary)
        {
            ButtonTrue(legendaryButton, selectedRarity, Rarity.legendary);
        }
        else
        {
            ButtonFalse(legendaryButton);
        }
        if (info.awesome)
        {
            ButtonTrue(awesomeButton, selectedRarity, Rarity.awesome);
        }
        else
        {
            ButtonFalse(awesomeButton);
        }
    }

    /// <summary>
    /// Opens the database entry for a definition on its default rarity, fills name, description and
    /// crafting level, then builds the stat boxes through SelectedDBRarity.
    /// </summary>
    public void ShowItemDatabaseEntry(ItemData data)
    {
        selectedItemData = data;
        selectedPlayerItemData = GM.player.GetPlayerItemData(selectedItemData.id);
        Rarity defaultRarity = DetermineDefaultRarityDisplay(selectedPlayerItemData);

        SetupRarityButtons(selectedPlayerItemData, defaultRarity);

        CustomFunctions.ShowObject(DatabaseEntryPanel, 0.5f);
        CustomFunctions.HideObject(chooseEquipPanel, 0f);

        DBnameText.text = selectedItemData.name;
        DBdescText.text = selectedItemData.desc;
        if (!data.craftable)
        {
            craftingInfoText.text = "Not craftable";
        }
        else
        {
            craftingInfoText.text = "Craftable\nRequired Level: " + data.blacksmithLevelReq.ToString();
        }

        SelectedDBRarity(defaultRarity.ToString());
    }

    /// <summary>
    /// Swaps the item list for the cost panel.
    /// </summary>
    public void ShowRerollCostPanel()
    {
        CustomFunctions.HideObject(chooseEquipPanel, 0f);
        CustomFunctions.ShowObject(costPanel, 0.5f);
    }

    /// <summary>
    /// Handles a click on one upgrade type: sets upgradeMode from the button string, updates the
    /// help and counter text, decides whether the item can take that upgrade, then computes,
    /// displays and checks its cost. The do-it button is enabled only when the upgrade is both
    /// possible and affordable; a string matching no type keeps the previous upgradeMode.
    /// </summary>
    public void ShowUpgradeCosts(string whichUpgradeType)
    {
        CustomFunctions.ShowObject(costPanel, 0.5f);
        CustomFunctions.ShowObject(doItButton.gameObject, 0.5f);
        doItButtonText.text = "Upgrade";

        CustomFunctions.HideObject(upgradePanel, 0.5f);

        upgradeResultsText.text = "";

        bool canUpgrade = false;

        if (whichUpgradeType == "increaseRarity")
        {
            upgradeMode = EquipUpgradeMode.rarity;
            upgradeTimesText.text = "You have increased the rarity of this item " + selectedItem.timesRarityUpgraded.ToString() + " time" + CustomFunctions.PluralOrNot(selectedItem.timesRarityUpgraded, false);

            instructionBoxText.text = increaseRarityString;

            if (selectedItem.rarity != Rarity.awesome)
            {
                canUpgrade = true;
            }
        }
        else if (whichUpgradeType == "upgradeStat")
        {
            upgradeMode = EquipUpgradeMode.stats;
            upgradeTimesText.text = "You have upgraded the stats on this item " + selectedItem.timesStatUpgraded.ToString() + " time" + CustomFunctions.PluralOrNot(selectedItem.timesStatUpgraded, false);

            instructionBoxText.text = upgradeStatString;

            canUpgrade = selectedItem.StatsCanBeUpgraded();
        }
        else if (whichUpgradeType == "upgradeProperty")
        {
            upgradeMode = EquipUpgradeMode.upgradeProperty;
            upgradeTimesText.text = "You have upgraded the properties on this item " + selectedItem.timesPropertyUpgraded.ToString() + " time" + CustomFunctions.PluralOrNot(selectedItem.timesPropertyUpgraded, false);

            instructionBoxText.text = upgradePropertyString;

            // Property upgrades are possible when any one property can still grow.
            foreach (SpecialProperty prop in selectedItem.properties)
            {
                if (prop.CanBeUpgraded(selectedItemData, selectedItem.rarity))
                {
                    canUpgrade = true;
                }
            }
        }
        else if (whichUpgradeType == "addProperty")
        {
            upgradeMode = EquipUpgradeMode.addProperty;
            upgradeTimesText.text = "";

            instructionBoxText.text = addPropertyString;

            if (selectedItem.properties.Count < selectedItem.propertySlots)
            {
                canUpgrade = true;
            }
        }
        else if (whichUpgradeType == "removeProperty")
        {
            upgradeMode = EquipUpgradeMode.removeProperty;
            upgradeTimesText.text = "";

            instructionBoxText.text = removePropertyString;

            if (selectedItem.properties.Count > 0)
            {
                canUpgrade = true;
            }
        }

        // Costs are computed after upgradeMode is set, since CalculateUpgradeCosts branches on it.
        CalculateUpgradeCosts();

        int count = 0;
        foreach (Resource res in upgradeResourceCosts)
        {
            costBoxes[count].gameObject.SetActive(true);
            double costMult = res.amount / blacksmithCostReduxBonus;
            Resource actualCost = new Resource(res.type, costMult);
            costBoxes[count].AddResource(res);
            if (actualCost.amount > GM.player.GetResource(res.type).amount)
            {
                costBoxes[count].CannotAfford();
            }
            count++;
        }

        foreach (Item item in upgradeMaterialCosts)
        {
            costBoxes[count].gameObject.SetActive(true);
            bool canAfford = true;

            int numberRequired = Convert.ToInt32(Math.Ceiling(item.quantity / blacksmithCostReduxBonus));
            Item tempItem = new Item(item.id, numberRequired);
            ItemData tempData = GM.inventoryScript.GetItemData(item.id);

            costBoxes[count].AddItem(tempItem, tempData, false);

            Item itemFromInv = GM.inventoryScript.GetSpecificItemFromInventory(item.id, ItemType.material);
            if (itemFromInv == null)
            {
                canAfford = false;
            }
            else if (numberRequired > itemFromInv.quantity)
            {
                canAfford = false;
            }
            if (!canAfford)
            {                
                costBoxes[count].CannotAfford();
            }
            count++;
        }
        //now turn off extra cost boxes
        for (; count < costBoxes.Length; count++)
        {
            costBoxes[count].gameObject.SetActive(false);
        }

        // CheckCosts also sets the button, but the assignment below overrides it, taking
        // canUpgrade into account.
        bool affordCost = CheckCosts(upgradeResourceCosts, upgradeMaterialCosts);
        if (canUpgrade && affordCost)
        {
            doItButton.interactable = true;
        }
        else
        {
            UnityEngine.Debug.Log("Can Upgrade? " + canUpgrade.ToString() + " Can Afford? " + affordCost.ToString());

            doItButton.interactable = false;
            if (!canUpgrade)
            {
                upgradeTimesText.text = "This item has max stats for its rarity - it cannot be upgraded further!";
            }
            else
            {
                upgradeTimesText.text = "You cannot afford this upgrade!";
            }
        }        
    }

    /// <summary>
    /// Pays for and starts the selected recipe, loading it into the first free forge or appending
    /// it to the queue. Nothing is charged when the costs are no longer affordable, or when no
    /// forge is free and the queue is at its capacity; in both cases the recipe view is shown
    /// again.
    /// </summary>
    public void StartCraftingItem()
    {
        if (CheckCosts(selectedItemData.craftingResourceCosts, selectedItemData.craftingMatCosts))
        {
            BlacksmithForge freeSlot = CheckIfFreeForgeSlot();
            if (freeSlot == null && GM.player.queuedCraftingItems.Count >= blacksmithForges.XPforLastLevel)
            {
                GM.PopUpBox("You have no available forges and the queue is full!", 3, GM.blacksmithGroup, 2f, "Icons/Buildings/Forge");
                SelectCraftItem(selectedItemData);
                return;
            }
            // subtract the costs
            foreach (Resource res in selectedItemData.craftingResourceCosts)
            {
                // Each resource is charged at its reduced amount, the same figure CheckCosts
                // compared.
                GM.player.SpendResource(res.type, res.amount / blacksmithCostReduxBonus);
            }
            foreach (Item item in selectedItemData.craftingMatCosts)
            {
                // Materials are charged rounded up after the reduction, as in SelectCraftItem's
                // display.
                GM.inventoryScript.DestroyMaterial(item.id, Convert.ToInt32(Math.Ceiling(item.quantity / blacksmithCostReduxBonus)), Feature.blacksmith);
            }
            
            // check if we have a forge slot available
            if (freeSlot !=  null)
            {
                // start timer
                freeSlot.LoadItemForCrafting(selectedItemData);
                GM.PopUpBox("Started forging a " + selectedItemData.name + "!", 3, GM.blacksmithGroup, 2f, "Icons/Items/Equipment/" + selectedItemData.id);
            }
            else
            {
                // add to queue
                GM.player.queuedCraftingItems.Add(selectedItemData.id);
                GM.PopUpBox(selectedItemData.name + " was added to the forge queue!", 3, GM.blacksmithGroup, 2f, "Icons/Items/Equipment/" + selectedItemData.id);
            }

            CustomFunctions.HideObject(costPanel, 0.5f);
            CustomFunctions.ShowObject(forgePanel.gameObject, 0.5f);
            CustomFunctions.ShowObject(chooseEquipPanel, 0.5f);
            CustomFunctions.HideObject(selectedEquipSlot, 0.5f);
            
            UpdateForgeSlots();
            UpdateQueueImages();

            // Each craft also grants one particle and fifty XP per blacksmith level the recipe
            // requires.
            GM.player.GainResource(ResourceType.particles, 1d, GM, false, false);

            GainBlacksmithXP(selectedItemData.blacksmithLevelReq * 50);
        }
        else
        {
            SelectCraftItem(selectedItemData);
            upgradeResultsText.text = "You can't afford that!";
        }
    }

    /// <summary>
    /// Returns to the main button panel, restores the general help text and clears any database
    /// boxes.
    /// </summary>
    public void StartOver()
    {
        SetUpOnStartup();
        ResetInstructionText();
        DestroyAllStatBoxes();
    }        

    /// <summary>
    /// Flips one of three toggles and recolours it: 1 the player's confirmation setting, 2 the
    /// viewed item's auto-salvage flag, which needs selectedPlayerItemData set, 3 the quick-salvage
    /// flag kept on this component.
    /// </summary>
    public void ToggleConfirmationBox(int whichBox)
    {
        // for the general confirmation toggle
        if (whichBox == 1)
        {
            GM.player.blacksmithConfirmationToggle = !GM.player.blacksmithConfirmationToggle;
            SetConfirmationToggleColor(whichBox);
        }
        // for the auto salvage toggle specifically
        else if (whichBox == 2)
        {
            selectedPlayerItemData.autoSalvage = !selectedPlayerItemData.autoSalvage;
            SetConfirmationToggleColor(whichBox);
        }
        // for the quick salvage toggle
        else if (whichBox == 3)
        {
            quickSalvage = !quickSalvage;
            SetConfirmationToggleColor(whichBox);
        }
    }

    /// <summary>
    /// Recomputes the cached blacksmith multipliers from building upgrades, global modifiers,
    /// heroes and workers. Each building upgrade contributes 1 + effectAmount only when its level
    /// is above zero. The talent roll-ups with id 23, from the forge party and from all heroes,
    /// multiply the rarity and speed bonuses but not the XP bonus.
    /// </summary>
    public void UpdateBlacksmithBonuses()
    {
        if (blacksmithXpBuildingUpgrade.level > 0)
        {
            blacksmithXpBonusMult = 1d + blacksmithXpBuildingUpgrade.effectAmount;
        }
        else
        {
            blacksmithXpBonusMult = 1d;
        }

        double talentXPBonus = GM.player.TalentBonusRollUp(blacksmithParty.heroes, 23, 0, 1d);
        talentXPBonus *= GM.player.TalentBonusRollUp(GM.player.heroes, 23, 1, 1d);

        if (blacksmithRareCraftUpgrade.level > 0)
        {
            forgeRarityBonus = 1d + blacksmithRareCraftUpgrade.effectAmount;
        }
        else
        {
            forgeRarityBonus = 1d;
        }
        forgeRarityBonus *= GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.blacksmithBoost, GM).calcMultValue * GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.blacksmithCraftRarity, GM).calcMultValue * talentXPBonus;

        if (blacksmithCostReductiontUpgrade.level > 0)
        {
            blacksmithCostReduxBonus = 1d + blacksmithCostReductiontUpgrade.effectAmount;
        }
        else
        {
            blacksmithCostReduxBonus = 1d;
        }
        // An upgrade effect of 0.25 with a costs modifier of 1.2 gives 1.5, so every cost is
        // divided by 1.5.
        blacksmithCostReduxBonus *= GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.blacksmithCosts, GM).calcMultValue;

        // Forge speed combines the blacksmithBoost and forgeSpeed modifiers, the worker bonus, the
        // party effect and the talent roll-up.
        forgeSpeedBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.blacksmithBoost, GM).calcMultValue * GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.forgeSpeed, GM).calcMultValue * blacksmithFeature.GetWorkerBonus(0.02d, GM);
        forgeSpeedBonus *= blacksmithParty.CalculatePartyEffect() * talentXPBonus; //hero bonus
        salvageMatsBoostBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.salvageMatsBoost, GM).calcMultValue;
        salvageTierBoost = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.salvageTierBoost, GM).calcMultValue;
    }

    /// <summary>
    /// The cost line shows the reciprocal of the divisor, so a reduction bonus of 1.5 reads as a
    /// 0.67x cost multiplier.
    /// </summary>
    public void UpdateBonusIconTooltips()
    {
        double costMultFormatted = 1d / blacksmithCostReduxBonus;
        GM.tooltipPopup.tooltips[bonusIcon.name] = "<size=16>Forge Cost Multiplier: " + costMultFormatted.ToString("n2") + "x</size>\n" +
            "<size=12><i>Compared to base costs - bonus reflected in listed costs</i></size>\n\n" +
            "<size=16>Forge Speed Bonus: " + forgeSpeedBonus.ToString("n2") + "x</size>\n\n" +
            "<size=16>Salvage Amount Bonus: " + salvageMatsBoostBonus.ToString("n2") + "x</size>\n" +
            "<size=12><i>Chance to get an extra resource per salvage</i></size>\n\n" +
            "<size=16>Salvage Tier Bonus: " + salvageTierBoost.ToString("n2") + "x</size>\n" +
            "<size=12><i>Chance to get a higher tier of salvage resource</i></size>\n\n" +
            "<size=16>Forge Rarity Bonus: " + forgeRarityBonus.ToString("n2") + "x</size>\n" +
            "<size=12><i>Workers do not affect this</i></size>\n\n" +
            "<size=16>Forge Hero Bonus: " + blacksmithParty.partyEffect.ToString("n2") + "x</size>\n" +
            "<size=12><i>Applies to forge speed and feature XP gain</i></size>";
    }

    /// <summary>
    /// Fills the XP bar with progress between the feature's last and next level thresholds and
    /// shows its level.
    /// </summary>
    public void UpdateFeatureXpBar()
    {
        blacksmithXpBar.value = CustomFunctions.PercentToNextLevel(blacksmithFeature.XPforLastLevel, blacksmithFeature.XPforNextLevel, blacksmithFeature.XP);
        blacksmithLeveltext.text = blacksmithFeature.level.ToString("n0");
    }

    /// <summary>
    /// Shows one slot per unlocked forge, up to six, with the loaded item's image and tooltip, or
    /// an empty slot with its timer text cleared; slots beyond the level are hidden.
    /// </summary>
    public void UpdateForgeSlots()
    {
        for (int i = 0; i < 6; i++)            
        {
            if (i < blacksmithForges.level)
            {
                forgeSlots[i].gameObject.SetActive(true);
                if (GM.player.blacksmithForges[i].itemId > 0)
                {
                    ItemData itemData = GM.inventoryScript.GetItemData(GM.player.blacksmithForges[i].itemId);
                    forgeSlotImages[i].gameObject.SetActive(true);
                    forgeSlotImages[i].sprite = itemData.image;
                    GM.tooltipPopup.tooltips[forgeSlotImages[i].name] = itemData.GetFormattedNameString(20, true, false, false) + "\n" + itemData.desc;
                }
                else
                {
                    forgeSlotImages[i].gameObject.SetActive(false);
                    forgeSlotDurationText[i].text = "";
                }
            }
            else
            {
                forgeSlots[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Writes remaining time for busy forges, divided by forgeSpeedBonus to match the scaled step
    /// each tick applies: 120 seconds left at 2x shows as one minute. A finished forge with a full
    /// equipment inventory shows it is waiting for space; otherwise the text is left as it was.
    /// </summary>
    public void UpdateForgeTimers()
    {
        for (int i = 0; i < 6; i++)
        {
            if (i < blacksmithForges.level)
            {
                if (GM.player.blacksmithForges[i].itemId > 0)
                {
                    if (GM.player.blacksmithForges[i].forgeTimeLeft > 0f)
                    {
                        var reducedTime = GM.player.blacksmithForges[i].forgeTimeLeft / (float)forgeSpeedBonus;
                        forgeSlotDurationText[i].text = DisplayConversions.FormatTimeLeft(reducedTime);
                    }
                    else if (GM.player.inventory.Count >= GM.player.GetMaxItemSlots(ItemType.equipment, false))
                    {
                        forgeSlotDurationText[i].text = "waiting for space";
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows queued recipes up to both the queue length and its capacity, at most fourteen, each
    /// with a tooltip giving its craft time at the current speed bonus.
    /// </summary>
    public void UpdateQueueImages()
    {
        maxQueueText.text = "Queued Items Max: " + blacksmithForges.XPforLastLevel;
        int queueCount = GM.player.queuedCraftingItems.Count;
        for (int i = 0; i < 14; i++)
        {
            if (i < (blacksmithForges.XPforLastLevel) && i < queueCount)
            {
                ItemData itemData = GM.inventoryScript.GetItemData(GM.player.queuedCraftingItems[i]);
                forgeQueueImages[i].gameObject.SetActive(true);
                forgeQueueImages[i].sprite = itemData.image;
                GM.tooltipPopup.tooltips[forgeQueueImages[i].name] = itemData.GetFormattedNameString(20, true, false, false) + "\nTime to forge: " + DisplayConversions.FormatTimeLeft(itemData.craftTimeRequired / (float)forgeSpeedBonus);
            }
            else
            {
                forgeQueueImages[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Advances achievement group 5010 at the tier whose index is the rarity's integer value, once
    /// per salvage, until that tier is completed.
    /// </summary>
    public void UpdateSalvageCheev(Rarity rarity)
    {
        int cheevID = (int)rarity;
        AchievementGroupData achievements = GM.GetAchievementData(5010);

        Achievement cheev = GM.player.GetAchievement(achievements, GM).GetCheevTier(cheevID);

        if (cheev.completed > 0)
        {
            return;
        }

        cheev.AddToCompletionProgress(1d);
        GM.cheevManager.CheckCheevProgress(5010, 0d);
    }

    /// <summary>
    /// Applies the chosen upgrade to the selected item, plays the animation, charges the costs
    /// ShowUpgradeCosts computed, and reselects the item so the upgrade buttons reflect its new
    /// state. XP is expGainMult times 20 for a stat, 30 for a property upgrade, 50 for rarity, 40
    /// for adding and 10 for removing a property.
    /// </summary>
    public void UpgradeItem()
    {
        double upgradeAmount;
        if (upgradeMode == EquipUpgradeMode.stats)
        {
            EquipMod mod = selectedItem.GetUpgradeableEquipMod();
            if (mod != null)
            {
                upgradeAmount = mod.BlacksmithUpgradeThis(selectedItem.rarity);
                // Counters like this one set the next price in CalculateUpgradeCosts.
                selectedItem.timesStatUpgraded++;

                upgradeResultsText.text = mod.stat.ToString() + " was increased by " + upgradeAmount.ToString("n1");
                GainBlacksmithXP(selectedItemData.expGainMult * 20);
            }
        }
        else if (upgradeMode == EquipUpgradeMode.upgradeProperty)
        {
            SpecialProperty prop = selectedItem.GetUpgradeableProperty(selectedItemData);
            upgradeAmount = prop.BlacksmithUpgradeProperty(selectedItemData, selectedItem.rarity);
            selectedItem.timesPropertyUpgraded++;

            upgradeResultsText.text = CustomFunctions.GetGlobalModDescription(prop.bonus) + " was increased by " + upgradeAmount.ToString("P2");
            GainBlacksmithXP(selectedItemData.expGainMult * 30);
        }
        else if (upgradeMode == EquipUpgradeMode.rarity)
        {
            selectedItem.UpgradeRarity();
            GainBlacksmithXP(selectedItemData.expGainMult * 50);
        }
        else if (upgradeMode == EquipUpgradeMode.addProperty)
        {
            selectedItem.AddProperty(selectedItemData, selectedItem.rarity, 99);
            GainBlacksmithXP(selectedItemData.expGainMult * 40);
        }
        else if (upgradeMode == EquipUpgradeMode.removeProperty)
        {
            selectedItem.DeleteProperty();
            GainBlacksmithXP(selectedItemData.expGainMult * 10);
        }

        // do the animation
        rerollImage.SetActive(true);
        rerollImage.GetComponent<ImageAnimation>().spritePerFrame = 1;
        rerollImage.GetComponent<ImageAnimation>().Restart();

        // spend the costs
        foreach (Resource res in upgradeResourceCosts)
        {
            GM.player.SpendResource(res.type, res.amount / blacksmithCostReduxBonus);
        }
        foreach (Item item in upgradeMaterialCosts)
        {
            GM.inventoryScript.DestroyMaterial(item.id, Convert.ToInt32(Math.Ceiling(item.quantity / blacksmithCostReduxBonus)), Feature.blacksmith);
        }

        GM.player.GainResource(ResourceType.particles, 1d, GM, false, false);
        CustomFunctions.HideObject(costPanel, 0.25f);
        CustomFunctions.HideObject(doItButton.gameObject, 0.25f);
        CustomFunctions.ShowObject(upgradePanel, 0.25f);
        SelectItem(selectedItem);
        GM.player.GetPlayerItemData(selectedItem.id).UpgradedItem(1);
        // The cost lists are emptied once spent; ShowUpgradeCosts rebuilds them for the next
        // upgrade.
        upgradeResourceCosts.Clear();
        upgradeMaterialCosts.Clear();
    }
}

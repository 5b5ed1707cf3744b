/*
 * Keeps the player's equipment, consumables, explore bag and materials, and drives the inventory
 * screen that shows them. New items come in through AddItem, which routes by ItemData.type:
 * equipment can be auto-salvaged or dropped; consumables first top up explore-bag stacks when
 * auto-deposit is on and then go to the consumable inventory; materials stack up to a cap.
 * RemoveItem takes items out and can pull a refill into the bag. Moves between bag and consumable
 * inventory are capped by GetMoveAmountDesired and refused inside dungeon, tunnel and
 * infinity-portal maps. The hero panel loads equipped items from selectedHero and previews a
 * candidate item on a cloned hero. Most changes end by asking GM.inventoryUI to redraw the
 * affected tab, and that UI reads the page, filter and sort state kept here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Public fields are serialized by Unity and set in the inspector. SetUpOnStartup reads GM.player
/// and GM.heroManager, so it has to run after both exist.
/// </summary>
public class Inventory : MonoBehaviour
{
    public GameManager GM;
    public Party exploreParty;

    /// <summary>
    /// Item catalogue. GetItemData returns the first entry with a matching id, or null when none
    /// matches, so ids are expected to be unique. The random pickers further down filter this list
    /// by type and level.
    /// </summary>
    public List<ItemData> itemData = new List<ItemData>();
    public GameObject resourcesPanel, consumablePanel, materialsPanel;

    /// <summary>
    /// The hero whose gear and stats the panel shows. ResetCompareStats, Unequip and
    /// ShowCurrentCompareEquip all read it, so it must be set before any of them runs;
    /// SetUpOnStartup sets it to the player's first hero.
    /// </summary>
    public Hero selectedHero;
    /// <summary>
    /// Candidate item for the stat comparison. ShowCurrentCompareEquip needs it non-null;
    /// ShowInventory, ResetCompareStats and Unequip set it back to null.
    /// </summary>
    public Item currentCompareEquip;

    //Main Inventory Buttons
    public Image equipHeroDamageStat;
    public Button autoExploreBagRefillButton;
    public TextMeshProUGUI autoExploreBagButtonRefillText;
    public Button autoExploreBagButton;
    public TextMeshProUGUI autoExploreBagButtonText;


    [Header("Consumable Move Amount Buttons")]   
    public Button[] consumableMoveAmountButton;  
    /// <summary>
    /// Move-amount selector, not a literal count for its upper three values. GetMoveAmountDesired
    /// reads 25, 50 and 100 as a quarter, half and whole explore-bag stack.
    /// </summary>
    public int consumeMoveValue;


    [Header("Equipment Slots")]
    public InventorySlot headEquipSlot;
    public InventorySlot weaponEquipSlot, shieldEquipSlot, chestEquipSlot, legsEquipSlot, feetEquipSlot, accessoryEquipSlot;

    [Header("Filter Buttons")]
    public Image filterWeapon;
    public Image filterShield, filterChest, filterHead, filterLegs, filterFeet, filterAcc;

    public GameObject consumablePageButtonContainer;
    public GameObject explorebagPageButtonContainer;
    public GameObject equipmentPageButtonContainer;
    public GameObject materialsPageButtonContainer;

    public InventorySlot currentCompareEquipSlot;
    public TextMeshProUGUI currentCompareEquipPropertiesText;
    public InventorySlot checkCompareEquipSlot;
    public TextMeshProUGUI checkCompareEquipPropertiesText;

    public TextMeshProUGUI curHP, curAP, curAtk, curDef, curInt, curSpt, curAgi, curPer, curApt, curLuck, curMul;
    public TextMeshProUGUI newHP, newAP, newAtk, newDef, newInt, newSpt, newAgi, newPer, newApt, newLuck, newMul;

    /// <summary>
    /// Equipment, bag and consumable pages start at 1. They are not serialized, so they return to 1
    /// on every load.
    /// </summary>
    [NonSerialized] public int currentEquipPage = 1;
    [NonSerialized] public int currentBagPage = 1;
    [NonSerialized] public int currentConsumePage = 1;

    /// <summary>
    /// EquipSlot.none means no filter. SetFilter toggles this value, and the equipment UI redraw
    /// reads it.
    /// </summary>
    public EquipSlot currentFilter;

    /// <summary>
    /// Starts at 0 rather than 1 so SwitchToMaterialsPanel can tell the panel has never been opened
    /// and select page 1 the first time.
    /// </summary>
    [NonSerialized] public int currentMaterialPage = 0;

    [Header("Resource Tab")]
    public TextMeshProUGUI vileOozeAmount;
    public TextMeshProUGUI PossessedLogsAmount;
    public TextMeshProUGUI BrimstoneAmount;
    public TextMeshProUGUI SoulstoneAmount;
    public TextMeshProUGUI IrradiatedRunestonesAmount;
    public TextMeshProUGUI RedprintsAmount;
    public TextMeshProUGUI kraptoniteAmount, amethystAmount, aquaslabAmount, livingjadeAmount, topazoreAmount, 
        siliousschistAmount, orangeSapphireAmount, lazuliteAmount, fireDiamondAmount, fracturedMoonstoneAmount,
        hellstoneAmount, unicornTearAmount, lifestoneAmount, voidstoneAmount, sprocketsAmount, sproingsAmount,
        canvasAmount, floatstonesAmount, powerSpheresAmount, focusingLensAmount, mapFragsAmount, turdsAmount,
        cubicTurdconiaAmount, apothecaryCreditAmount;

    /// <summary>
    /// One-time setup. selectedHero is set before ShowInventory because ResetCompareStats, which
    /// ShowInventory calls, reads that hero's stats. Each Change*Page call also triggers a redraw
    /// of its tab. The two auto-bag buttons are shown or hidden at once (duration 0) according to
    /// whether their features are unlocked.
    /// </summary>
    public void SetUpOnStartup()
    {
        // Cached explore party; GetBagItem uses it to check which heroes still lack a status
        // effect.
        exploreParty = GM.heroManager.GetParty(Activities.explore);
        selectedHero = GM.player.heroes[0];
        ShowInventory(selectedHero);
        ChangeConsumablePage(1);
        ChangeEquipPage(1);
        ChangeExploreBagPage(1);
        SwitchToConsumablePanel();
     
        if (!GM.player.GetFeature(Feature.autoExploreBagDeposit).unlocked)
        {
            CustomFunctions.HideObject(autoExploreBagButton.gameObject, 0);
        } else
        {
            CustomFunctions.ShowObject(autoExploreBagButton.gameObject, 0);
        }

        if (!GM.player.GetFeature(Feature.exploreBagAutoRefill).unlocked) {
            CustomFunctions.HideObject(autoExploreBagRefillButton.gameObject, 0);
        } else
        {
            CustomFunctions.ShowObject(autoExploreBagRefillButton.gameObject, 0);
        }
        // Starts on the whole-stack option, so the fifth move button begins disabled.
        AdjustConsumeMoveAmount(100);
    }

    /// <summary>
    /// Disables only the button that matches the current choice, so the active option appears as
    /// the pressed one. A value other than the five known ones leaves all five buttons enabled, and
    /// GetMoveAmountDesired then treats it as a whole stack.
    /// </summary>
    public void AdjustConsumeMoveAmount(int newAmount)
    {
        consumeMoveValue = newAmount;
        if (consumeMoveValue == 1) {
            consumableMoveAmountButton[0].interactable = false;
        } else
        {
            consumableMoveAmountButton[0].interactable = true;
        }
        if (consumeMoveValue == 10)
        {
            consumableMoveAmountButton[1].interactable = false;
        } else
        {
            consumableMoveAmountButton[1].interactable = true;
        }
        if (consumeMoveValue == 25)
        {
            consumableMoveAmountButton[2].interactable = false;
        } else
        {
            consumableMoveAmountButton[2].interactable = true;
        }
        if (consumeMoveValue == 50)
        {
            consumableMoveAmountButton[3].interactable = false;
        } else
        {
            consumableMoveAmountButton[3].interactable = true;
        }
        if (consumeMoveValue == 100)
        {
            consumableMoveAmountButton[4].interactable = false;
        } else
        {
            consumableMoveAmountButton[4].interactable = true;
        }
    }

    /// <summary>
    /// Turns the selector into a unit count. The stack size always comes from the explore bag
    /// (second argument true), even when moving from the bag into the consumable inventory. Example
    /// with a bag stack of 30: 1 gives 1, 10 gives 10, 25 gives ceil(7.5)=8, 50 gives 15, 100 gives
    /// 30.
    /// </summary>
    public int GetMoveAmountDesired()
    {
        int maxStack = GM.player.GetMaxStackSize(ItemType.consumable, true);

        int amount;
        switch (consumeMoveValue)
        {
            case 1:
                amount = 1;
                break;
            case 10:
                amount = 10;
                break;
            case 25:
                // Rounding up keeps the result at least 1 for any positive stack: with a stack of
                // 3, ceil(0.75) gives 1.
                amount = Mathf.CeilToInt(maxStack / 4f);
                break;
            case 50:
                amount = Mathf.CeilToInt(maxStack / 2f);
                break;
            default:
                amount = maxStack;
                break;
        }

        return amount;

    }

    /// <summary>
    /// Redraws the hero panel for the given hero. It drops any comparison, loads the icon for the
    /// class's damage stat, refreshes the equipment tooltip, then fills the seven equip slots. A
    /// slot is cleared when its item is null or when the item's id is not positive, so id 0 also
    /// counts as empty.
    /// </summary>
    public void ShowInventory(Hero hero) 
    {
        currentCompareEquip = null;

        selectedHero = hero;
        // The sprite is looked up by name under Resources/Icons/Stats using the class's damageStat
        // value. Resources.Load returns null when no asset has that name.
        equipHeroDamageStat.sprite = Resources.Load<Sprite>("Icons/Stats/" + ClassDatabase.GetClass(hero.currentClass.id).damageStat);

        // Rebuilt on every call so the bag size reflects any capacity upgrades made since the last
        // redraw.
        GM.tooltipPopup.tooltips["EquipmentInfoImage"] = "<size=20>" + "Bag Size: " + GM.player.GetMaxItemSlots(ItemType.equipment) + "\n" +
            "Max Stack: 1 (duh, ya douche)</size>";

        // Same null-then-id check as the six blocks below. The equip slot keeps both the Item and
        // its ItemData, and ShowCurrentCompareEquip later copies them from here.
        if (hero.equipHead != null) {
            if (hero.equipHead.id > 0) {
                ItemData data = GetItemData(hero.equipHead.id);
                headEquipSlot.LoadEquippedEquipment(hero.equipHead, data);

            } else {
                headEquipSlot.ClearSlot();
            }
        } else {
            headEquipSlot.ClearSlot();
        }

        if (hero.equipWeapon != null) {
            if (hero.equipWeapon.id > 0) {
                ItemData data = GetItemData(hero.equipWeapon.id);
                weaponEquipSlot.LoadEquippedEquipment(hero.equipWeapon, data);
            } else {
                weaponEquipSlot.ClearSlot();
            }
        } else {
            weaponEquipSlot.ClearSlot();
        }

        if (hero.equipShield != null) {
            if (hero.equipShield.id > 0) {
                ItemData data = GetItemData(hero.equipShield.id);
                shieldEquipSlot.LoadEquippedEquipment(hero.equipShield, data);
            } else {
                shieldEquipSlot.ClearSlot();
            }
        } else {
            shieldEquipSlot.ClearSlot();
        }

        if (hero.equipChest != null) {
            if (hero.equipChest.id > 0) {
                ItemData data = GetItemData(hero.equipChest.id);
                chestEquipSlot.LoadEquippedEquipment(hero.equipChest, data);
            } else {
                chestEquipSlot.ClearSlot();
            }
        } else {
            chestEquipSlot.ClearSlot();
        }

        if (hero.equipLegs != null) {
            if (hero.equipLegs.id > 0) {
                ItemData data = GetItemData(hero.equipLegs.id);
                legsEquipSlot.LoadEquippedEquipment(hero.equipLegs, data);
            } else {
                legsEquipSlot.ClearSlot();
            }
        } else {
            legsEquipSlot.ClearSlot();
        }

        if (hero.equipFeet != null) {
            if (hero.equipFeet.id > 0) {
                ItemData data = GetItemData(hero.equipFeet.id);
                feetEquipSlot.LoadEquippedEquipment(hero.equipFeet, data);
            } else {
                feetEquipSlot.ClearSlot();
            }
        } else {
            feetEquipSlot.ClearSlot();
        }

        if (hero.equipAccessory != null) {
            if (hero.equipAccessory.id > 0) {
                ItemData data = GetItemData(hero.equipAccessory.id);
                accessoryEquipSlot.LoadEquippedEquipment(hero.equipAccessory, data);
            } else {
                accessoryEquipSlot.ClearSlot();
            }
        } else {
            accessoryEquipSlot.ClearSlot();
        }

        //Set up compare text fields
        currentCompareEquipSlot.ClearSlot();
        currentCompareEquipPropertiesText.text = "";

        checkCompareEquipSlot.ClearSlot();
        checkCompareEquipPropertiesText.text = "";

        ResetCompareStats();
    }

    /// <summary>
    /// Puts the panel back to its no-comparison state. The cur* fields show the selected hero's
    /// calculated stats with format n0 (thousands separators, no decimals). The new* fields are
    /// emptied and set back to white.
    /// </summary>
    public void ResetCompareStats() {
        currentCompareEquipSlot.ClearSlot();
        checkCompareEquipSlot.ClearSlot();

        currentCompareEquip = null;

        checkCompareEquipPropertiesText.text = "";
        currentCompareEquipPropertiesText.text = "";

        curHP.text = selectedHero.GetStat(Stats.maxHP).calculatedValue.ToString("n0");
        curAP.text = selectedHero.GetStat(Stats.maxAP).calculatedValue.ToString("n0");
        curAtk.text = selectedHero.GetStat(Stats.attack).calculatedValue.ToString("n0");
        curDef.text = selectedHero.GetStat(Stats.defense).calculatedValue.ToString("n0");
        curInt.text = selectedHero.GetStat(Stats.intelligence).calculatedValue.ToString("n0");
        curSpt.text = selectedHero.GetStat(Stats.spirit).calculatedValue.ToString("n0");
        curAgi.text = selectedHero.GetStat(Stats.agility).calculatedValue.ToString("n0");
        curApt.text = selectedHero.GetStat(Stats.aptitude).calculatedValue.ToString("n0");
        curPer.text = selectedHero.GetStat(Stats.perception).calculatedValue.ToString("n0");
        curLuck.text = selectedHero.GetStat(Stats.luck).calculatedValue.ToString("n0");
        curMul.text = selectedHero.GetStat(Stats.mulletude).calculatedValue.ToString("n0");

        newHP.text = "";
        newAP.text = "";
        newAtk.text = "";
        newDef.text = "";
        newInt.text = "";
        newSpt.text = "";
        newAgi.text = "";
        newPer.text = "";
        newApt.text = "";
        newLuck.text = "";
        newMul.text = "";

        // Needed because SetCompareText leaves the colour unchanged when a difference is zero, so
        // a green or red from an earlier comparison would otherwise stay on screen.
        newHP.color = Color.white;
        newAP.color = Color.white;
        newAtk.color = Color.white;
        newDef.color = Color.white;
        newInt.color = Color.white;
        newSpt.color = Color.white;
        newAgi.color = Color.white;
        newPer.color = Color.white;
        newApt.color = Color.white;
        newLuck.color = Color.white;
        newMul.color = Color.white;
    }

    /// <summary>
    /// Only the slot in the ItemData is used; the item itself comes from selectedHero.
    /// </summary>
    public void UnequipButtonPressed(ItemData data) {
        Unequip(data.slot);
    }

    /// <summary>
    /// Returns the equipped item to the equipment list through AddItem with unequip set to true.
    /// That path skips the drop metric, auto-salvage and the full-inventory check, so the item is
    /// added even when the bag is at its slot limit. Stats are recalculated before ShowInventory,
    /// so the redraw shows values without the removed item.
    /// </summary>
    public void Unequip(EquipSlot slot) {
       
        if (slot == EquipSlot.head) {  
            AddItem(selectedHero.equipHead, true, Feature.inventory);
            selectedHero.equipHead = null;
        } else if (slot == EquipSlot.chest) {
            AddItem(selectedHero.equipChest, true, Feature.inventory);
            selectedHero.equipChest = null;
        } else if (slot == EquipSlot.legs) {
            AddItem(selectedHero.equipLegs, true, Feature.inventory);
            selectedHero.equipLegs = null;
        } else if (slot == EquipSlot.feet) {
            AddItem(selectedHero.equipFeet, true, Feature.inventory);
            selectedHero.equipFeet = null;
        } else if (slot == EquipSlot.weapon) {
            AddItem(selectedHero.equipWeapon, true, Feature.inventory);
            selectedHero.equipWeapon = null;
        } else if (slot == EquipSlot.shield) {
            AddItem(selectedHero.equipShield, true, Feature.inventory);
            selectedHero.equipShield = null;
        } else if (slot == EquipSlot.accessory) {
            AddItem(selectedHero.equipAccessory, true, Feature.inventory);
            selectedHero.equipAccessory = null;
        }

        // Cleared because the compared-against item may have just left the hero.
        currentCompareEquip = null;
        selectedHero.UpdateModifiedStats(GM);
        ShowInventory(selectedHero);
    }

    /// <summary>
    /// Previews a candidate item without changing the real hero. The candidate goes into the check
    /// slot. The item the hero wears in the same slot is copied into the current slot from the
    /// matching equip slot that ShowInventory filled. A clone then wears the candidate, has its
    /// stats recalculated, and each stat difference is written to the new* fields.
    /// </summary>
    public void ShowCurrentCompareEquip() {
        ItemData checkData = GetItemData(currentCompareEquip.id);

        // The clone takes the candidate so that UpdateModifiedStats below never touches
        // selectedHero.
        Hero heroToCheck = selectedHero.CloneForEquipCompare();

        checkCompareEquipSlot.LoadEquippedEquipment(currentCompareEquip, checkData);

        switch (checkData.slot) {
            case EquipSlot.head:
                // The current side is loaded only when the hero wears a real item (non-null,
                // positive id). The properties block below uses currentCompareEquipSlot.item being
                // null to decide whether to print anything for that side.
                if (selectedHero.equipHead != null) {
                    if (selectedHero.equipHead.id > 0) {
                        currentCompareEquipSlot.LoadEquippedEquipment(headEquipSlot.item, headEquipSlot.data);
                    }
                }
                heroToCheck.equipHead = currentCompareEquip;
                break;
            case EquipSlot.chest:
                if (selectedHero.equipChest != null) {
                    if (selectedHero.equipChest.id > 0) {
                        currentCompareEquipSlot.LoadEquippedEquipment(chestEquipSlot.item, chestEquipSlot.data);
                    }
                }
                heroToCheck.equipChest = currentCompareEquip;
                break;
            case EquipSlot.weapon:
                if (selectedHero.equipWeapon != null) {
                    if (selectedHero.equipWeapon.id > 0) {
                        currentCompareEquipSlot.LoadEquippedEquipment(weaponEquipSlot.item, weaponEquipSlot.data);
                    }
                }
                heroToCheck.equipWeapon = currentCompareEquip;
                break;
            case EquipSlot.shield:
                if (selectedHero.equipShield != null) {
                    if (selectedHero.equipShield.id > 0) {
                        currentCompareEquipSlot.LoadEquippedEquipment(shieldEquipSlot.item, shieldEquipSlot.data);
                    }
                }
                heroToCheck.equipShield = currentCompareEquip;
                break;
            case EquipSlot.legs:
                if (selectedHero.equipLegs != null) {
                    if (selectedHero.equipLegs.id > 0) {
                        currentCompareEquipSlot.LoadEquippedEquipment(legsEquipSlot.item, legsEquipSlot.data);
                    }
                }
                heroToCheck.equipLegs = currentCompareEquip;
                break;
            case EquipSlot.feet:
                if (selectedHero.equipFeet != null) {
                    if (selectedHero.equipFeet.id > 0) {
                        currentCompareEquipSlot.LoadEquippedEquipment(feetEquipSlot.item, feetEquipSlot.data);
                    }
                }
                heroToCheck.equipFeet = currentCompareEquip;
                break;
            case EquipSlot.accessory:
                if (selectedHero.equipAccessory != null) {
                    if (selectedHero.equipAccessory.id > 0) {
                        currentCompareEquipSlot.LoadEquippedEquipment(accessoryEquipSlot.item, accessoryEquipSlot.data);
                    }
                }
                heroToCheck.equipAccessory = currentCompareEquip;
                break;
        }

        // i counts the properties listed; the loop after it pads with "(Empty Slot)" up to
        // propertySlots. Example: three slots and one property give one formatted line followed by
        // two "(Empty Slot)" lines.
        int i = 0;
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        if (currentCompareEquipSlot.item != null) {
            foreach (SpecialProperty prop in currentCompareEquipSlot.item.properties) {
                // Only ModType.flat shows as a flat bonus; every other mod type is shown as a
                // percent.
                UpgradeDisplayType displayType = UpgradeDisplayType.percent;
                if (prop.modType == ModType.flat) {
                    displayType = UpgradeDisplayType.flat;
                }
                stringBuilder.Append(DisplayConversions.FormatBonusForDisplay(prop.bonus, prop.value, displayType))
                    .Append(" ").AppendLine(CustomFunctions.GetGlobalModDescription(prop.bonus));
                i++;
            }

            while (i < currentCompareEquipSlot.item.propertySlots) {
                stringBuilder.AppendLine("(Empty Slot)");
                i++;
            }

            currentCompareEquipPropertiesText.text = stringBuilder.ToString();
        } else {
            currentCompareEquipPropertiesText.text = "";
        }
        

        // Same listing for the candidate. The candidate was just loaded into
        // checkCompareEquipSlot, so its item is present here.
        i = 0;
        stringBuilder = new System.Text.StringBuilder();
        foreach (SpecialProperty prop in checkCompareEquipSlot.item.properties) {
            UpgradeDisplayType displayType = UpgradeDisplayType.percent;
            if (prop.modType == ModType.flat) {
                displayType = UpgradeDisplayType.flat;
            }
            stringBuilder.Append(DisplayConversions.FormatBonusForDisplay(prop.bonus, prop.value, displayType))
                    .Append(" ").AppendLine(CustomFunctions.GetGlobalModDescription(prop.bonus));
            i++;
        }

        while (i < checkCompareEquipSlot.item.propertySlots)
        {
            stringBuilder.AppendLine("(Empty Slot)");
            i++;
        }
        checkCompareEquipPropertiesText.text = stringBuilder.ToString();

        // Has to run after the candidate is placed on the clone and before the differences are
        // read, or the clone would still show the old gear's stats.
        heroToCheck.UpdateModifiedStats(GM);

        // A positive difference means wearing the candidate would raise that stat; SetCompareText
        // colours it green.
        double diff = heroToCheck.GetStat(Stats.maxHP).calculatedValue - selectedHero.GetStat(Stats.maxHP).calculatedValue;
        SetCompareText(diff, newHP);

        diff = heroToCheck.GetStat(Stats.maxAP).calculatedValue - selectedHero.GetStat(Stats.maxAP).calculatedValue;
        SetCompareText(diff, newAP);

        diff = heroToCheck.GetStat(Stats.attack).calculatedValue - selectedHero.GetStat(Stats.attack).calculatedValue;
        SetCompareText(diff, newAtk);

        diff = heroToCheck.GetStat(Stats.defense).calculatedValue - selectedHero.GetStat(Stats.defense).calculatedValue;
        SetCompareText(diff, newDef);

        diff = heroToCheck.GetStat(Stats.intelligence).calculatedValue - selectedHero.GetStat(Stats.intelligence).calculatedValue;
        SetCompareText(diff, newInt);

        diff = heroToCheck.GetStat(Stats.spirit).calculatedValue - selectedHero.GetStat(Stats.spirit).calculatedValue;
        SetCompareText(diff, newSpt);

        diff = heroToCheck.GetStat(Stats.agility).calculatedValue - selectedHero.GetStat(Stats.agility).calculatedValue;
        SetCompareText(diff, newAgi);

        diff = heroToCheck.GetStat(Stats.perception).calculatedValue - selectedHero.GetStat(Stats.perception).calculatedValue;
        SetCompareText(diff, newPer);

        diff = heroToCheck.GetStat(Stats.aptitude).calculatedValue - selectedHero.GetStat(Stats.aptitude).calculatedValue;
        SetCompareText(diff, newApt);

        diff = heroToCheck.GetStat(Stats.luck).calculatedValue - selectedHero.GetStat(Stats.luck).calculatedValue;
        SetCompareText(diff, newLuck);

        diff = heroToCheck.GetStat(Stats.mulletude).calculatedValue - selectedHero.GetStat(Stats.mulletude).calculatedValue;
        SetCompareText(diff, newMul);
    }

    /// <summary>
    /// Picks the precision from the size of the difference. Below -100000, or at 1000000 and above,
    /// it uses exponent form. [-100000,-10) and [10,1000000) get no decimals. [-10,-0.1) and
    /// [0.1,10) get one decimal. (-0.1,0.1) gets two decimals. Example: 2.345 shows green "+2.3";
    /// -15.6 shows red "-16".
    /// </summary>
    public void SetCompareText(double diff, TextMeshProUGUI text) {
        string formattedDiff;
        if (diff < -100000)
        {
            formattedDiff = DisplayConversions.ConvertToExponent(diff);
        }
        else if (diff < -10)
        {
            formattedDiff = diff.ToString("n0");
        }
        else if (diff < -.1)
        {
            formattedDiff = diff.ToString("n1");
        }
        else if (diff < .1)
        {
            formattedDiff = diff.ToString("n2");
        }
        else if (diff < 10)
        {
            formattedDiff = diff.ToString("n1");
        }
        else if (diff < 1000000)
        {
            formattedDiff = diff.ToString("n0");
        }
        else
        {
            formattedDiff = DisplayConversions.ConvertToExponent(diff);
        }

        // Exactly zero blanks the field and leaves its colour as it is. A tiny non-zero value such
        // as 0.004 still passes this check and shows green "+0.00".
        if (diff == 0) {
            text.text = "";
            return;
        }

        // Only positive values get a plus sign; negative values already carry their minus from the
        // formatting.
        if (diff > 0) {
            text.color = Color.green;
            text.text = "+" + formattedDiff;
            return;
        }

        text.color = Color.red;
        text.text = formattedDiff;
    }

    /// <summary>
    /// ResetCompareStats already clears both slots. RemoveItem calls this, so removing any item
    /// closes an open comparison.
    /// </summary>
    public void ClearCurrentCompareEquip() {
        checkCompareEquipSlot.ClearSlot();
        currentCompareEquipSlot.ClearSlot();
        ResetCompareStats();
    }

    /// <summary>
    /// Moves consumables from the consumable inventory into the explore bag. This is refused while
    /// a dungeon, tunnel or infinity-portal map is loaded, even when not inside it. The amount is
    /// limited by the move choice and by the room left in an existing bag stack. leaveAlone means
    /// the source stack stays in the consumable inventory, either because it was refused or because
    /// only part of it moved. Otherwise the whole source stack is removed at the end.
    /// </summary>
    public void MoveItemToExploreBag(Item itemToBeMoved) {

        if (GM.exploreManager.curMapData != null) {
            if (GM.exploreManager.curMapData.mapType == MapType.dungeon || GM.exploreManager.curMapData.mapType == MapType.tunnel || GM.exploreManager.curMapData.mapType == MapType.infinityPortal) {
                GM.PopUpBox("You cannot move items to or from the adventure bag while in a dungeon, tunnel, or an infinity portal!  " + RandomGenerators.GetRejection(), 2, GM.inventoryGroup);
                return;
            }
        }

        bool isAdded = false;
        bool leaveAlone = false;
        int maxStack = GM.player.GetMaxStackSize(ItemType.consumable, true);
        int maxMoveAmount = GetMoveAmountDesired();
        // Merges into a bag stack of the same id. Example with max stack 20, bag holding 15,
        // desired move 10 and source 12: the room left is 5, so 5 move; the bag reaches 20, the
        // source keeps 7, and the source is left in place.
        foreach (Item item in GM.player.exploreBag) {
            ItemData data = GetItemData(item.id);
            if (item.id == itemToBeMoved.id) {
                int amtNeededToMaxStack = maxStack - item.quantity;
                
                if (amtNeededToMaxStack < maxMoveAmount) {
                    maxMoveAmount = amtNeededToMaxStack;
                }

                // A full bag stack shows a message and keeps the source untouched. isAdded is
                // still set, so the new-stack branch below is skipped.
                if (maxMoveAmount <= 0) {
                    GM.PopUpBox("The adventure bag already has a maximum stack of " + data.name + "! " + RandomGenerators.GetRejection(), 1, GM.inventoryGroup);
                    leaveAlone = true;                  
                } else if (maxMoveAmount < itemToBeMoved.quantity) {
                    item.quantity += maxMoveAmount;
                    itemToBeMoved.quantity -= maxMoveAmount;
                    leaveAlone = true;
                } else {
                    // The whole source quantity fits. leaveAlone stays false, so the source stack
                    // is removed from the consumable inventory after the loop.
                    item.quantity += itemToBeMoved.quantity;
                }

                isAdded = true;
            }
        }

        // With no matching bag stack, a free bag slot is needed before a new stack can be made.
        if (!isAdded) {
            if (GM.player.GetMaxItemSlots(ItemType.consumable, true) <= GM.player.exploreBag.Count) {
               
                GM.PopUpBox("The adventure bag is full!  " + RandomGenerators.GetRejection(), 1, GM.inventoryGroup);
                leaveAlone = true;
                
            } else {
                // Clamp the move to what the source actually holds, so a desired 30 on a source of
                // 12 moves 12.
                if (maxMoveAmount > itemToBeMoved.quantity) {
                    maxMoveAmount = itemToBeMoved.quantity;
                }

                // Partial move: the bag gets a new Item carrying only the moved quantity, and the
                // source keeps the rest.
                if (itemToBeMoved.quantity > maxMoveAmount) {
                    itemToBeMoved.quantity -= maxMoveAmount;
                    Item moveItem = new Item(itemToBeMoved.id, GM, this, maxMoveAmount, 1,0,1);
                    GM.player.exploreBag.Add(moveItem);
                    leaveAlone = true;
                } else {
                    // Whole move: the same Item object is added to the bag list. RemoveItem below
                    // then takes it out of the consumable list, so it ends up in exactly one of
                    // the two.
                    GM.player.exploreBag.Add(itemToBeMoved);
                }
            }
           
        }

        if (!leaveAlone) {
            // The false flag removes from consumableInventory. RemoveItem also clears any
            // comparison.
            RemoveItem(itemToBeMoved, false);
        }
       
        // Iterates over a copy from ToList so stacks can be removed while looping; any stack whose
        // quantity reached 0 is dropped.
        foreach (Item item in GM.player.exploreBag.ToList()) {
            if (item.quantity == 0) {
                GM.player.exploreBag.Remove(item);
            }
        }
        GM.inventoryUI.UpdateUI("explorebag");
        GM.inventoryUI.UpdateUI("consumables");
    }

    /// <summary>
    /// Main entry for every gain. numberRewarded counts the units actually kept and is credited to
    /// the source feature at the end. unequip marks items coming back from a hero or the bag, and
    /// it skips the drop-only logic (drop counting, salvage, auto-deposit). offlineGains suppresses
    /// the salvage and no-room popups.
    /// </summary>
    public void AddItem(Item item, bool unequip, Feature fromWhatFeature, bool offlineGains = false)
    {
        int numberRewarded = 0;
      
        ItemData data = GetItemData(item.id);
        PlayerItemData pData = GM.player.GetPlayerItemData(data.id);
        string tossMessage = null;
        if (data.type == ItemType.equipment) {

            bool isThrown = false;

            // Only fresh drops count toward equipmentDropped. Once that metric reaches 200, and
            // the research feature is unlocked, research 16 is unlocked a single time, guarded by
            // its unlocked flag.
            if (unequip == false) {
                numberRewarded = 1;
                
                Metric equipmentDropped = GM.player.metrics.GetMetric(MetricType.equipmentDropped);
                equipmentDropped.UpdateAmount(1);
                if (equipmentDropped.value >= 200) {
                    if (GM.player.GetFeature(Feature.research).unlocked) {
                        Research magicSlots = GM.player.GetResearch(16);
                        if (!magicSlots.unlocked) {
                            magicSlots.Unlock(GM);
                            GM.PopUpBox("You just unlocked research on how to increase your equipment slots!  " + RandomGenerators.GetExclamation(),
                                3, GM.inventoryGroup);
                        }
                    }
                }

            

                // Salvage checks run in this order: the rarity threshold first (the rarity's int
                // value at or below blacksmithRarityAutoSalvage), then the player's per-item
                // autoSalvage choice, then a full inventory. SalvageItem works on
                // blacksmithManager.selectedItem and selectedItemData, so those two fields are
                // overwritten before each call.
                if (GM.player.blacksmithRarityAutoSalvage >= (int)item.rarity) {
                    GM.blacksmithManager.selectedItem = item;                 
                    GM.blacksmithManager.selectedItemData = data;
                    GM.blacksmithManager.SalvageItem(true);
                    // This counter goes up only in the two chosen-salvage branches, not when
                    // salvage happens because the inventory is full.
                    GM.player.GetFeature(Feature.autoSalvage).XPforLastLevel++;
                    isThrown = true;
                    if (!offlineGains) {
                        GM.PopUpBox(data.name + " was automatically salvaged because it was " + item.rarity.ToString(), 1, GM.inventoryGroup);
                    } 
                } else if (pData.autoSalvage) {
                    GM.blacksmithManager.selectedItem = item;
                    GM.blacksmithManager.selectedItemData = data;
                    GM.blacksmithManager.SalvageItem(true);
                    GM.player.GetFeature(Feature.autoSalvage).XPforLastLevel++;
                    isThrown = true;
                    if (!offlineGains) {
                        GM.PopUpBox(data.name + " was automatically salvaged per your decision!", 1, GM.inventoryGroup);
                    }                   
                } else if (GM.player.inventory.Count >= GM.player.GetMaxItemSlots(ItemType.equipment)) {
                    if (GM.player.GetFeature(Feature.salvageWhenInvFull).unlocked) {
                        GM.blacksmithManager.selectedItem = item;
                        GM.blacksmithManager.selectedItemData = data;
                        GM.blacksmithManager.SalvageItem(true);
                        if (!offlineGains)
                        {
                            GM.PopUpBox("You had no room for " + data.name + " so it was automatically salvaged!",
                                2, GM.inventoryGroup);
                        }
                    } else {
                        if (!offlineGains) {
                            GM.PopUpBox("You had no room for " + data.name + " so you just dropped it!  You better make some space!", 2, GM.inventoryGroup);
                        }                      
                    }
                    isThrown = true;
                } else {

                    // Drops of epic rarity or higher that are kept get a congratulation popup.
                    // This popup does not check offlineGains.
                    if (item.rarity >= Rarity.epic)
                    {
                        GM.PopUpBox("You just found a " + GM.inventoryUI.GetFormattedRarityColorString(item.rarity) + " " + data.name + "! " +
                        RandomGenerators.GetCongrats(), 2, GM.inventoryGroup);
                    }
                    
                }
            }

            // Items coming back with unequip true always reach this point, since none of the throw
            // branches ran for them.
            if (!isThrown) {
                GM.player.inventory.Add(item);
                GM.inventoryUI.UpdateUI("equipment");
                // The blacksmith list is redrawn only in the modes that show inventory equipment.
                if (GM.blacksmithManager.blacksmithMode == BlacksmithMode.Salvage || 
                    GM.blacksmithManager.blacksmithMode == BlacksmithMode.Upgrade || 
                    GM.blacksmithManager.blacksmithMode == BlacksmithMode.Reroll) {
                    GM.blacksmithManager.DisplayEquipment();
                }
            }

        } else if (data.type == ItemType.consumable) {
            // Item ids 240 through 247 trigger a progress check on achievement 2200.
            if (item.id >= 240 && item.id <= 247) {
                GM.cheevManager.CheckCheevProgress(2200, 0);
            }

            bool itemFound = false;
            // Apothecary items are left out of the consumablesDropped metric. The quantity is
            // recorded before any of it is split between bag and inventory.
            if (fromWhatFeature != Feature.apothecary)
            {
                GM.player.metrics.UpdateMetric(MetricType.consumablesDropped, item.quantity);
            }

            //first check explore bag, if not full, add as much to the bag as possible.  Any leftover goes to the consumable inventory
            if (GM.player.GetFeature(Feature.autoExploreBagDeposit).XPforLastLevel == 1 && unequip == false && fromWhatFeature != Feature.apothecary)
            {
                int maxStack = GM.player.GetMaxStackSize(ItemType.consumable, true);
                // Tops up each matching bag stack below the max; overflow lowers item.quantity and
                // carries on. Example with max 20: bag at 18 and a gain of 5 puts the bag at 20,
                // credits 2, and leaves 3 for the consumable inventory. A gain of 1 puts the bag
                // at 19 and sets itemFound, which ends processing.
                foreach (Item bagItem in GM.player.exploreBag)
                {
                    if (bagItem.id == item.id && bagItem.quantity < maxStack)
                    {
                        int amtToMax = maxStack - bagItem.quantity;
                        if (item.quantity > amtToMax)
                        {
                            numberRewarded += amtToMax;
                            bagItem.quantity = maxStack;
                            item.quantity -= amtToMax;
                        } else
                        {
                            bagItem.quantity += item.quantity;
                            numberRewarded += item.quantity;
                            itemFound = true;
                        }
                    }
                }
            }

            //then check the regular inventory if anything is left
            if (!itemFound)
            {
                int maxStack = GM.player.GetMaxStackSize(ItemType.consumable, false);
                foreach (Item inventoryItem in GM.player.consumableInventory)
                {
                    if (inventoryItem.id == item.id)
                    {
                        inventoryItem.quantity += item.quantity;

                        if (inventoryItem.quantity > maxStack)
                        {
                            numberRewarded += item.quantity - (inventoryItem.quantity - maxStack);
                            inventoryItem.quantity = maxStack;
                            tossMessage = "You can't hold more of " + data.name + " so you just yeeted it like an idiot.  Upgrade the Self Storage Facility!";
                        }
                        else
                        {
                            numberRewarded += item.quantity;
                        }
                        itemFound = true;
                    }
                }
            }
           
            // Making a new stack needs a free slot; without one the whole quantity is lost and a
            // message is queued. A new stack is clamped to the inventory max stack before it is
            // added.
            if (!itemFound)
            {
                if (GM.player.consumableInventory.Count >= GM.player.GetMaxItemSlots(ItemType.consumable, false))
                {
                    tossMessage = "You had no space for " + data.name + " so you just dropped it on the ground.  Make some inventory space!";
                } else
                {
                    int maxStack = GM.player.GetMaxStackSize(ItemType.consumable, false);
                    if (item.quantity > maxStack) {
                        item.quantity = maxStack;
                    }
                    GM.player.consumableInventory.Add(item);
                    numberRewarded += item.quantity;
                }
            }
            GM.inventoryUI.UpdateUI("consumables");

        } else { //Materials
            bool itemFound = false;

            GM.player.metrics.UpdateMetric(MetricType.matsDropped, item.quantity);

            int maxStack = GM.player.GetMaxStackSize(ItemType.material);
            foreach (Item materialItem in GM.player.materialsInventory) {
                if (materialItem.id == item.id) {
                    materialItem.quantity += item.quantity;

                    if (materialItem.quantity > maxStack) {
                        numberRewarded += item.quantity - (materialItem.quantity - maxStack);
                        materialItem.quantity = maxStack;
                    } else {
                        numberRewarded += item.quantity;
                    }
                    itemFound = true;
                }
            }

            if (!itemFound) {
                if (GM.player.materialsInventory.Count >= GM.player.GetMaxItemSlots(ItemType.material, false)) {
                    tossMessage = "You had no room for " + data.name + " so you just dropped it on the ground. You better make some space!";
                } else {
                    GM.player.materialsInventory.Add(item);
                    numberRewarded += item.quantity;
                }              
            }
            // Achievement 2300 progress is checked after every material gain.
            GM.cheevManager.CheckCheevProgress(2300, 0);
            GM.inventoryUI.UpdateUI("materials");
        }

        // Credits kept units by source. Explore calls GainedItem with the count. Blacksmith calls
        // CraftedItem with 1 whatever the count. Apothecary and bazaar record nothing. Every other
        // source, including Feature.inventory used for moves and unequips, calls OtherGain.
        if (numberRewarded > 0) {
            if (fromWhatFeature == Feature.explore) {
                pData.GainedItem(numberRewarded);
            } else if (fromWhatFeature == Feature.blacksmith) {
                pData.CraftedItem(1);
            } else if (fromWhatFeature != Feature.apothecary && fromWhatFeature != Feature.bazaar)
            {
                pData.OtherGain(numberRewarded);
            }
        }

        // Lost items are reported in the explore message log with the "nope" icon rather than as a
        // popup, and this is not gated by offlineGains.
        if (tossMessage != null)
        {
            GM.exploreManager.ExploreMessage(tossMessage, Resources.Load<Sprite>("Icons/UI/nope"), 2);
        }         
    }

    /// <summary>
    /// Removes the given Item object from the list that matches its type, with exploreBag choosing
    /// bag or consumable inventory. Any comparison is cleared first.
    /// </summary>
    public void RemoveItem(Item item, bool exploreBag, bool consumed = false) {
        ClearCurrentCompareEquip();

        ItemData data = GetItemData(item.id);
        if (data.type == ItemType.equipment) {
            GM.player.inventory.Remove(item);
            GM.inventoryUI.UpdateUI("equipment");
        } else if (data.type == ItemType.consumable) {
            if (exploreBag) {               
                GM.player.exploreBag.Remove(item);
                // Refill runs only when the flag is on and the stack was removed because it was
                // consumed. It moves the matching inventory stack into the bag through
                // MoveItemToExploreBag, so the move amount and the map restriction still apply.
                if (GM.player.GetFeature(Feature.exploreBagAutoRefill).XPforLastLevel == 1)
                {
                    if (consumed) {

                        Item itemToMove = GetSpecificItemFromInventory(item.id, ItemType.consumable);
                        if (itemToMove != null) {
                            MoveItemToExploreBag(itemToMove);
                        }
                    }                 
                }
            } else {
                GM.player.consumableInventory.Remove(item);
            }
            
            GM.inventoryUI.UpdateUI("consumables");
        } else {
            GM.player.materialsInventory.Remove(item);
            GM.inventoryUI.UpdateUI("materials");
        }  
    }

    /// <summary>
    /// Linear search on every call.
    /// </summary>
    public ItemData GetItemData(int id) {
        return itemData.Find(data => data.id == id);
    }

    /// <summary>
    /// Moves consumables from the bag back into the consumable inventory. This is refused only
    /// while actually inside a dungeon, tunnel or infinity-portal map. The move is the desired
    /// amount, limited to what the bag stack holds.
    /// </summary>
    public void MoveItemFromBagToInventory(Item item) {
        if (GM.exploreManager.curMapData != null && GM.exploreManager.inMap) {
            if (GM.exploreManager.curMapData.mapType == MapType.dungeon || GM.exploreManager.curMapData.mapType == MapType.infinityPortal || GM.exploreManager.curMapData.mapType == MapType.tunnel) {
                GM.PopUpBox("You cannot move items to or from the adventure bag while in a dungeon, tunnel, or infinity portal!  " + RandomGenerators.GetRejection(), 2, GM.inventoryGroup);
                return;
            }
        }

        int maxMoveAmount = GetMoveAmountDesired();
        if (item.quantity < maxMoveAmount) {
            maxMoveAmount = item.quantity;
        }

        if (item != null) {
     
            int maxStack = GM.player.GetMaxStackSize(ItemType.consumable, false);
            bool itemExistsInInventory = false;
            // An existing stack takes the full move, and any excess is discarded with a popup.
            // Example with max 50: 45 plus a move of 10 reaches 55, the popup reports 5 thrown
            // out, and the stack is set to 50.
            foreach (Item inventoryItem in GM.player.consumableInventory) { 
                if (inventoryItem.id == item.id) {
                    inventoryItem.quantity += maxMoveAmount;

                    if (inventoryItem.quantity > maxStack) {
                        ItemData data = GetItemData(inventoryItem.id);
                        GM.PopUpBox("You did not have enough room to hold all of those " + data.name + ". You had to throw out " + (inventoryItem.quantity - maxStack).ToString() + " to make them fit!", 2, GM.inventoryGroup);
                        inventoryItem.quantity = maxStack;
                    }
                    itemExistsInInventory = true;
                    GM.inventoryUI.UpdateUI("consumables");
                }
            }
           
            // With no inventory stack and no free slot, it returns before anything changes, so the
            // bag stack is untouched.
            if (!itemExistsInInventory) {
                if (GM.player.consumableInventory.Count >= GM.player.GetMaxItemSlots(ItemType.consumable, false)) {
                    GM.PopUpBox("Your consumable inventory is full!  " + RandomGenerators.GetRejection(), 1, GM.inventoryGroup);
                    return;
                }
                // Partial move: a new Item with only the moved count goes through AddItem. unequip
                // true keeps it out of the bag auto-deposit. AddItem itself clamps a new stack to
                // the inventory max stack.
                if (maxMoveAmount < item.quantity) {
                    Item newInventoryItem = new Item(GetItemData(item.id), maxMoveAmount);
                    AddItem(newInventoryItem, true, Feature.inventory);
                } else {
                    // Whole move: the same Item object is handed to AddItem and becomes the new
                    // inventory stack.
                    AddItem(item, true, Feature.inventory);
                }

                if (item.quantity > maxStack) {
                    ItemData data = GetItemData(item.id);
                    GM.PopUpBox("You did not have enough room to hold all of those " + data.name + ". You had to throw out " + (item.quantity - maxStack).ToString() + " to make them fit!", 2, GM.inventoryGroup);
                    item.quantity = maxStack;
                }
            }

            // When everything moved, the bag drops its reference here; when the whole object was
            // passed to AddItem it now lives only in consumableInventory. Otherwise the bag stack
            // keeps the remainder.
            if (maxMoveAmount == item.quantity) {
                GM.player.exploreBag.Remove(item);
            } else {
                item.quantity -= maxMoveAmount;
            }
            GM.inventoryUI.UpdateUI("explorebag");
            GM.inventoryUI.UpdateUI("consumables");
        }
    }

    /// <summary>
    /// On the first open the page goes from 0 to 1, which also redraws the materials tab. The other
    /// panels fade out over 0.25.
    /// </summary>
    public void SwitchToMaterialsPanel()
    {
        if (currentMaterialPage == 0)
        {
            ChangeMaterialsPage(1);
        }

        CustomFunctions.ShowObject(materialsPanel);
        CustomFunctions.HideObject(consumablePanel, .25f);
        CustomFunctions.HideObject(resourcesPanel, .25f);
        UpdateStackTooltips();
    }

    /// <summary>
    /// Also refreshes the two auto-bag buttons, which sit on this panel.
    /// </summary>
    public void SwitchToConsumablePanel() {
        CustomFunctions.ShowObject(consumablePanel);
        CustomFunctions.HideObject(materialsPanel, .25f);
        CustomFunctions.HideObject(resourcesPanel, .25f);
        UpdateStackTooltips();
        FormatToggleAutoButton();

    }

    /// <summary>
    /// Resource totals are re-read each time the tab opens, not kept live.
    /// </summary>
    public void SwitchToResourcesPanel() {
        CustomFunctions.HideObject(materialsPanel, .25f);
        CustomFunctions.HideObject(consumablePanel, .25f);
        CustomFunctions.ShowObject(resourcesPanel);
        UpdateResourceAmounts();
    }

    /// <summary>
    /// Pressing the active filter again clears it to none; pressing another one switches to it.
    /// Only these exact lowercase strings are matched; any other string just redraws the equipment
    /// tab.
    /// </summary>
    public void SetFilter(string slot) {

        if (slot == "weapon") {
            if (currentFilter == EquipSlot.weapon) {
                currentFilter = EquipSlot.none;
            } else {            
                currentFilter = EquipSlot.weapon;
            }
            SetFilterButtonColors(filterWeapon);
        } else if (slot == "shield") {
            if (currentFilter == EquipSlot.shield) {
                currentFilter = EquipSlot.none;
            } else {
                currentFilter = EquipSlot.shield;
            }
            SetFilterButtonColors(filterShield);
        } else if (slot == "head") {
            if (currentFilter == EquipSlot.head) {
                currentFilter = EquipSlot.none;
            } else {
                currentFilter = EquipSlot.head;
            }
            SetFilterButtonColors(filterHead);
        } else if (slot == "chest") {
            if (currentFilter == EquipSlot.chest) {
                currentFilter = EquipSlot.none;
            } else {
                currentFilter = EquipSlot.chest;
            }
            SetFilterButtonColors(filterChest);
        } else if (slot == "legs") {
            if (currentFilter == EquipSlot.legs) {
                currentFilter = EquipSlot.none;
            } else {
                currentFilter = EquipSlot.legs;
            }
            SetFilterButtonColors(filterLegs);
        } else if (slot == "feet") {
            if (currentFilter == EquipSlot.feet) {
                currentFilter = EquipSlot.none;
            } else {
                currentFilter = EquipSlot.feet;
            }
            SetFilterButtonColors(filterFeet);
        } else if (slot == "accessory") {
            if (currentFilter == EquipSlot.accessory) {
                currentFilter = EquipSlot.none;
            } else {
                currentFilter = EquipSlot.accessory;
            }
            SetFilterButtonColors(filterAcc);
        }
        GM.inventoryUI.UpdateUI("equipment");       
    }

    /// <summary>
    /// Uses the button's own colour as its state. A green button turns white, because SetFilter has
    /// just cleared that filter. Otherwise every button turns white and the chosen one turns green.
    /// This stays in step with currentFilter only while SetFilter is the sole caller.
    /// </summary>
    public void SetFilterButtonColors(Image filterImage) {
        if (filterImage.color == Color.green) {
            filterImage.color = Color.white;
        } else {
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
    /// Replaces the list with a newly sorted copy. LINQ OrderBy is stable, so items with equal keys
    /// keep their previous order. "type" sorts by id. An unknown sort string leaves the list as it
    /// is and does not redraw.
    /// </summary>
    public void SortAdventureBag(string sortType) {
        switch (sortType) {
            case "type":
                    GM.player.exploreBag = GM.player.exploreBag.OrderBy(item => item.id).ToList();
                    GM.inventoryUI.UpdateUI("explorebag");
                    break;
            case "rarityL":
                GM.player.exploreBag = GM.player.exploreBag.OrderBy(item => item.rarity).ToList();
                GM.inventoryUI.UpdateUI("explorebag");
                break;
            case "rarityH":
                GM.player.exploreBag = GM.player.exploreBag.OrderByDescending(item => item.rarity).ToList();
                GM.inventoryUI.UpdateUI("explorebag");
                break;
        }
    }

    public void SortConsumableInventory(string sortType) {
        switch (sortType) {
            case "type":
                GM.player.consumableInventory = GM.player.consumableInventory.OrderBy(item => item.id).ToList();
                GM.inventoryUI.UpdateUI("consumables");
                break;
            case "rarityL":
                GM.player.consumableInventory = GM.player.consumableInventory.OrderBy(item => item.rarity).ToList();
                GM.inventoryUI.UpdateUI("consumables");
                break;
            case "rarityH":
                GM.player.consumableInventory = GM.player.consumableInventory.OrderByDescending(item => item.rarity).ToList();
                GM.inventoryUI.UpdateUI("consumables");
                break;
        }
    }

    /// <summary>
    /// The "set" keys sort by item level.
    /// </summary>
    public void SortEquipment(string sortType) {
        switch (sortType) {
            case "setL":
                GM.player.inventory = GM.player.inventory.OrderBy(item => item.level).ToList();
                GM.inventoryUI.UpdateUI("equipment");
                break;
            case "setH":
                GM.player.inventory = GM.player.inventory.OrderByDescending(item => item.level).ToList();
                GM.inventoryUI.UpdateUI("equipment");
                break;
            case "rarityL":
                GM.player.inventory = GM.player.inventory.OrderBy(item => item.rarity).ToList();
                GM.inventoryUI.UpdateUI("equipment");
                break;
            case "rarityH":
                GM.player.inventory = GM.player.inventory.OrderByDescending(item => item.rarity).ToList();
                GM.inventoryUI.UpdateUI("equipment");
                break;
        }
    }

    /// <summary>
    /// The page is stored without a range check; the UI redraw reads it.
    /// </summary>
    public void ChangeEquipPage(int page) {
        currentEquipPage = page;
        GM.inventoryUI.UpdateUI("equipment");
    }

    public void ChangeConsumablePage(int page) {
        currentConsumePage = page;
        GM.inventoryUI.UpdateUI("consumables");
    }

    public void ChangeMaterialsPage(int page)
    {
        currentMaterialPage = page;
        GM.inventoryUI.UpdateUI("materials");
    }

    public void ChangeExploreBagPage(int page) {
        currentBagPage = page;
        GM.inventoryUI.UpdateUI("explorebag");
    } 
    
    /// <summary>
    /// Picks a bag item for automatic use. For a specific effect it gathers items with that effect
    /// and at least targetsRequired targets, then returns one at random. For random it gathers
    /// every bag item, or by default only items that do not heal, restore AP, cure or resurrect. It
    /// then draws repeatedly until it finds one that would have an effect.
    /// </summary>
    public Item GetBagItem(ItemUseEffect itemType, int targetsRequired = 0, bool ignoreHealingItemsOnRandom = true) {  
        List<Item> usableConsumables = new List<Item>();
        foreach (Item bagItem in GM.player.exploreBag) {
            if (itemType == ItemUseEffect.random)
            {
                if (ignoreHealingItemsOnRandom == false)
                {
                    usableConsumables.Add(bagItem);
                } else
                {
                    ItemData data = GetItemData(bagItem.id);
                    if (data.IsHealing() == false && data.IsApRestoring() == false && data.IsCureStatus() == false && data.IsResurrect() == false)
                    {
                        usableConsumables.Add(bagItem);
                    }
                }
            } else
            {
                ItemData data = GetItemData(bagItem.id);          
                if (data.HasEffect(itemType) && data.targets >= targetsRequired) {
                    usableConsumables.Add(bagItem);
                }
            }           
        }

        // UnityEngine.Random.Range with ints excludes the upper bound, so the index runs from 0 to
        // Count-1.
        if (itemType != ItemUseEffect.random && usableConsumables.Count > 0) {
            return usableConsumables[UnityEngine.Random.Range(0, usableConsumables.Count)];
        }

        // Each draw that would have no effect is removed, so the loop ends after at most Count
        // draws and returns null once nothing suits. A random-mode item with none of the effects
        // tested below is never returned.
        while(usableConsumables.Count > 0) {
            Item newItem = usableConsumables[UnityEngine.Random.Range(0, usableConsumables.Count)];
            ItemData data = GetItemData(newItem.id);
            if (data.HasEffect(ItemUseEffect.damage)) {
                return newItem;
            }
            if (data.HasEffect(ItemUseEffect.distract)) {
                return newItem;
            }
            // Local-scope buffs are always accepted; otherwise the item is accepted only if at
            // least one of its buffs is not already active on the player from an item source.
            if (data.HasEffect(ItemUseEffect.buff)) {
                if (data.itemUseScope == ItemUseScope.local) {
                    return newItem;
                } else {
                    foreach (Buff buff in data.buffs) {
                        if (!GM.player.CheckCurrentBuffExists(buff.buff, true, BuffSource.Item, 5)) {
                            return newItem;
                        }
                    }
                }               
            }
            if (data.HasEffect(ItemUseEffect.weaken)) {
                if (data.itemUseScope == ItemUseScope.local) {
                    return newItem;
                } else {
                    foreach (Buff buff in data.buffs) {
                        if (!GM.player.CheckCurrentBuffExists(buff.buff, false, BuffSource.Item, 5)) {
                            return newItem;
                        }
                    }
                }                
            }
            // A status-effect item counts as useful while at least one explore-party hero still
            // lacks one of its effects.
            if (data.HasEffect(ItemUseEffect.statusEffect)) {
                foreach (StatusEffect s in data.statusEffects) {
                    if (exploreParty.HowManyDoNotHaveStatusEffect(s.statusEffect) > 0) {
                        return newItem;
                    }
                }
            }
            usableConsumables.Remove(newItem);
        }

        return null;
    }

    /// <summary>
    /// For each explore-party hero with a queued battle item, one copy may go back to the bag; the
    /// queue is cleared either way. The chance is the item's consumeChance divided by the
    /// itemConsumeChance multiplier. Example: 0.5 / 2 gives a 0.25 chance.
    /// </summary>
    public void ReclaimUnusedBattleItems() {
        foreach (Hero hero in GM.heroManager.GetParty(Activities.explore).heroes) {
            if (hero.queuedBattleItemID > 0) {
                double itemSavedMultiplier = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.itemConsumeChance, GM).calcMultValue;
                float itemSavedChance = GetItemData(hero.queuedBattleItemID).consumeChance / (float)itemSavedMultiplier;
                if (CustomFunctions.GetRandomNumber(0, 1) < itemSavedChance) {
                    Item reclaimItem = new Item(hero.queuedBattleItemID, GM, this, 1);
                    ConsumableDirectToBag(reclaimItem);
                }
                hero.queuedBattleItemID = 0;
            }            
        }
    }

    /// <summary>
    /// Adds straight to the bag, with no map or move-amount checks. A matching stack is topped up
    /// and clamped to the bag max stack, with the excess lost. Otherwise a new stack is appended
    /// without comparing against the bag slot limit.
    /// </summary>
    public void ConsumableDirectToBag(Item item) {
        int maxStack = GM.player.GetMaxStackSize(ItemType.consumable, true);
        bool itemFound = false;
        foreach (Item bagItem in GM.player.exploreBag) {
            if (bagItem.id == item.id) {
                bagItem.quantity += item.quantity;
                if (bagItem.quantity > maxStack) {
                    bagItem.quantity = maxStack;
                }
                itemFound = true;
            }
        }

        if (!itemFound) {
            if (item.quantity > maxStack) {
                item.quantity = maxStack;
            }
            GM.player.exploreBag.Add(item);
        }      
    }
    
    /// <summary>
    /// Takes units from the bag when used in combat, otherwise from the consumable inventory. A
    /// quantity of 0 returns before anything changes.
    /// </summary>
    public void ConsumeConsumable(int itemID, int qtyConsumed, bool usedInCombat = false) {
        Item item;
        if (usedInCombat) {
            item = GetSpecificItemFromBag(itemID);
        } else {
            item = GetSpecificItemFromInventory(itemID, ItemType.consumable);
        }

        int qtyOutConsumed = 0;

        if (qtyConsumed == 0) {
            return;
        }

        // In combat each unit is rolled against the same chance as ReclaimUnusedBattleItems, and
        // only units rolling below it are taken. Example: 3 units at 0.25 take about 0.75 on
        // average. Outside combat the exact quantity is taken.
        if (usedInCombat) {
            double itemSavedMultiplier = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.itemConsumeChance, GM).calcMultValue;
            float itemSavedChance = GetItemData(itemID).consumeChance / (float)itemSavedMultiplier;
            for (int i = 0; i < qtyConsumed; i++) {
                if (CustomFunctions.GetRandomNumber(0, 1) < itemSavedChance) {
                    qtyOutConsumed++;
                }
            }
        } else {
            qtyOutConsumed = qtyConsumed;
        }

        // When at least the whole stack is used up, RemoveItem takes out the stack; the combat
        // flag passed twice makes it a bag removal that can trigger an auto-refill. Otherwise the
        // quantity is just reduced.
        if (qtyOutConsumed >= item.quantity) {
            RemoveItem(item, usedInCombat, usedInCombat);
        } else {
            item.quantity -= qtyOutConsumed;
        }

        GM.inventoryUI.UpdateUI("consumables");
        if (usedInCombat) {
            GM.inventoryUI.UpdateUI("explorebag");
        }
    }

    /// <summary>
    /// Records the spend by source. Fortress and artifacts call UpgradedItem. Blacksmith calls
    /// CraftedItem. Blessings add qty to percentDiscovered. Any other feature records nothing.
    /// </summary>
    public void DestroyMaterial(int itemID, int qty, Feature fromWhatFeature) {
        PlayerItemData pItemData = GM.player.GetPlayerItemData(itemID);

        switch (fromWhatFeature) {
            case Feature.fortress:
            case Feature.artifacts:
                pItemData.UpgradedItem(qty);
            break;
            case Feature.blacksmith:
                pItemData.CraftedItem(qty);
            break;
            case Feature.blessings:
                pItemData.percentDiscovered += qty;
            break;
        }
        

        // Takes from the first stack of that id in the list for the item's type. A qty at or above
        // the stack removes the whole stack instead of going negative.
        Item item = GetSpecificItemFromInventory(itemID, GetItemData(itemID).type);

        if (item.quantity > qty) {
            item.quantity -= qty;
        } else {
            RemoveItem(item, false);
        }
    }   

    /// <summary>
    /// With group above 0 only materials within one level of it qualify; group 3, for example,
    /// allows levels 2 to 4. Group 0 allows any material. The pick is uniform.
    /// </summary>
    public ItemData GetRandomMaterial(int group = 0) {
        ItemData[] itemDatum;
        if (group > 0)
            itemDatum = itemData.Where(x => x.type == ItemType.material).Where(x => x.level >= group - 1).Where(x => x.level <= group + 1).ToArray();
        else 
            itemDatum = itemData.Where(x => x.type == ItemType.material).ToArray();

        int dataCount = itemDatum.Length;

        int index = UnityEngine.Random.Range(0, dataCount);
        return itemDatum[index];
    }

    /// <summary>
    /// A ceiling below 1 is raised to 1.1. The pick comes from consumables with level between floor
    /// and ceiling. If none qualify it tries once more with the floor halved; for example, floor 6
    /// with ceiling 8 becomes floor 3.
    /// </summary>
    public ItemData GetRandomConsumable(double levelCeiling, double levelFloor = 0) {
        if (levelCeiling < 1) {
            levelCeiling = 1.1;
        }

        ItemData[] itemDatum = itemData.Where(x => x.type == ItemType.consumable).Where(x => x.level <= levelCeiling).Where(x => x.level >= levelFloor).ToArray();
        if (itemDatum.Length == 0) {
            itemDatum = itemData.Where(x => x.type == ItemType.consumable).Where(x => x.level <= levelCeiling).Where(x => x.level >= levelFloor/2).ToArray();
        }
        int dataCount = itemDatum.Length;
       
        int index = UnityEngine.Random.Range(0, dataCount);
        return itemDatum[index];        
    }

    /// <summary>
    /// Builds howMany consumable ids from levels floor to ceiling. If fewer ids qualify, random
    /// existing ids are repeated until there are exactly howMany; with 3 eligible and howMany 5,
    /// two repeats are added. After Shuffle, the first howMany are kept.
    /// </summary>
    public List<int> GetRandomConsumablesToSell(int howMany, int levelCeiling, int levelFloor = 1) {
        ItemData[] itemDatum = itemData.Where(x => x.type == ItemType.consumable).Where(x => x.level <= levelCeiling).Where(x => x.level >= levelFloor).ToArray(); 

        List<int> itemIDList = new List<int>();
        List<int> returnedItemIDList;

        foreach (ItemData data in itemDatum) {
            itemIDList.Add(data.id);
        }

        while (itemIDList.Count < howMany) {
            int index = UnityEngine.Random.Range(0, itemIDList.Count);
            int itemID = itemIDList[index];
            itemIDList.Add(itemID);
        }

        itemIDList.Shuffle();

        returnedItemIDList = new List<int>();

        // When the list already has exactly howMany entries, the shuffled list itself is returned.
        if (itemIDList.Count > howMany) {
            for (int i = 0; i < howMany; i++) {
                returnedItemIDList.Add(itemIDList[i]);
            }
        } else {
            returnedItemIDList = itemIDList;
        }

        return returnedItemIDList; 
    }

    /// <summary>
    /// Moves the target level by a random amount in [-0.66, 0.34] and halves the range, then
    /// selects levels in the window (level-range, level+range]. Example: level 10, range 2 and
    /// offset -0.2 give the window (8.8, 10.8]. The window grows by 0.2 on each side until it
    /// contains an item.
    /// </summary>
    public ItemData GetRandomEquipment(double level, double range) {
        level = level + CustomFunctions.GetRandomNumber(-.66, .34);
        range = range / 2;
        ItemData[] itemDatum = itemData.Where(x => x.type == ItemType.equipment).Where(x => x.level > level - range).Where(x => x.level <= level + range).ToArray();
        int dataCount = itemDatum.Length;

        while (dataCount == 0) {
            range = range + .2;
            itemDatum = itemData.Where(x => x.type == ItemType.equipment).Where(x => x.level > level - range).Where(x => x.level <= level + range).ToArray();
            dataCount = itemDatum.Length;
        }

        int index = UnityEngine.Random.Range(0, dataCount);
        return itemDatum[index];
    }

    /// <summary>
    /// Same selection, padding and trimming as GetRandomConsumablesToSell, but for materials.
    /// </summary>
    public List<int> GetRandomMaterialsToSell(int howMany, int levelCeiling, int levelFloor = 1)
    {
        ItemData[] itemDatum = itemData.Where(x => x.type == ItemType.material).Where(x => x.level <= levelCeiling).Where(x => x.level >= levelFloor).ToArray();

        List<int> itemIDList = new List<int>();
        List<int> returnedItemIDList;

        foreach (ItemData data in itemDatum)
        {
            itemIDList.Add(data.id);
        }

        while (itemIDList.Count < howMany)
        {
            int index = UnityEngine.Random.Range(0, itemIDList.Count);
            int itemID = itemIDList[index];
            itemIDList.Add(itemID);
        }

        itemIDList.Shuffle();

        returnedItemIDList = new List<int>();

        if (itemIDList.Count > howMany)
        {
            for (int i = 0; i < howMany; i++)
            {
                returnedItemIDList.Add(itemIDList[i]);
            }
        }
        else
        {
            returnedItemIDList = itemIDList;
        }

        return returnedItemIDList;
    }

  
    /// <summary>
    /// First bag stack with that id, or null.
    /// </summary>
    public Item GetSpecificItemFromBag(int itemID) {
        return GM.player.exploreBag.Find(item => item.id == itemID);
    }


    /// <summary>
    /// Any type other than equipment or material is looked up in the consumable inventory.
    /// </summary>
    public Item GetSpecificItemFromInventory(int itemID, ItemType itemType) {
        if (itemType == ItemType.equipment){
            return GM.player.inventory.Find(item => item.id == itemID);
        } else if (itemType == ItemType.material) {
            return GM.player.materialsInventory.Find(item => item.id == itemID);
        } else {
            return GM.player.consumableInventory.Find(item => item.id == itemID);
        }       
    }

    /// <summary>
    /// Among copies with this id and at least minRarity, returns the one with the lowest rarity.
    /// "&lt;=" makes ties go to the later item. Starting from Rarity.awesome means only items at or
    /// below that rarity can be returned.
    /// </summary>
    public Item GetEquipmentFromInventory(int itemID, Rarity minRarity) {

        Item[] itemArray = GM.player.inventory.ToArray();
        itemArray = itemArray.Where(x => x.id == itemID).Where(y => y.rarity >= minRarity).ToArray();

        Rarity minObservedRarity = Rarity.awesome;
        Item lowestItem = null;

        foreach (Item item in itemArray) {
            if (item.rarity <= minObservedRarity) {
                lowestItem = item;
                minObservedRarity = item.rarity;
            }
        }

        return lowestItem; 
    }

    /// <summary>
    /// which == 1 toggles auto-deposit; any other value toggles auto-refill. XPforLastLevel is used
    /// as a 0/1 flag, and any value other than 1 becomes 1.
    /// </summary>
    public void ToggleAutoToBag(int which)
    {
        GameFeature gameFeature;
        if (which == 1)
        {
             gameFeature = GM.player.GetFeature(Feature.autoExploreBagDeposit);
        } else
        {
            gameFeature = GM.player.GetFeature(Feature.exploreBagAutoRefill);
        }

        if (gameFeature.XPforLastLevel == 1)
        {
            gameFeature.XPforLastLevel = 0;
        } else
        {
            gameFeature.XPforLastLevel = 1;
        }
        FormatToggleAutoButton();
    }

    /// <summary>
    /// Green "ON" or red "OFF", shown from the same flags AddItem and RemoveItem check.
    /// </summary>
    public void FormatToggleAutoButton() {

        if (GM.player.GetFeature(Feature.autoExploreBagDeposit).XPforLastLevel == 1)
        {
            CustomFunctions.SetButtonColor(autoExploreBagButton, Color.green);
            autoExploreBagButtonText.text = "ON";
        }
        else
        {
            CustomFunctions.SetButtonColor(autoExploreBagButton, Color.red);
            autoExploreBagButtonText.text = "OFF";
        }

        if (GM.player.GetFeature(Feature.exploreBagAutoRefill).XPforLastLevel == 1)
        {
            CustomFunctions.SetButtonColor(autoExploreBagRefillButton, Color.green);
            autoExploreBagButtonRefillText.text = "ON";
        }
        else
        {
            CustomFunctions.SetButtonColor(autoExploreBagRefillButton, Color.red);
            autoExploreBagButtonRefillText.text = "OFF";
        }
    }

    /// <summary>
    /// Only ItemUseEffect.heroDimension is counted. It sums the quantities of item ids 240 through
    /// 247 across both the bag and the consumable inventory. Any other effect returns 0.
    /// </summary>
    public int GetItemTypeCount(ItemUseEffect effect)
    {
        int itemCount = 0;

        if (effect == ItemUseEffect.heroDimension)
        {
            foreach (Item item in GM.player.exploreBag)
            {
                if (item.id >= 240 && item.id <= 247)
                {
                    itemCount += item.quantity;
                }
            }
            foreach (Item item in GM.player.consumableInventory)
            {
                if (item.id >= 240 && item.id <= 247)
                {
                    itemCount += item.quantity;
                }
            }
        }

        return itemCount;
    }

    /// <summary>
    /// Each label shows the player's current amount through ConvertNumberForDisplay.
    /// </summary>
    public void UpdateResourceAmounts() {
        vileOozeAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.vileOoze).amount);
        PossessedLogsAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.possessedLogs).amount);
        BrimstoneAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.brimstone).amount);
        SoulstoneAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.soulStone).amount);
        IrradiatedRunestonesAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.irradiatedRunestones).amount);
        RedprintsAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.redprints).amount);

        kraptoniteAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.Kraptonite).amount);
        amethystAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.Amethyst).amount);
        aquaslabAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.AquaSlab).amount);
        livingjadeAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.LivingJade).amount);
        topazoreAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.TopazOre).amount);

        siliousschistAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.SiliceousSchist).amount);
        orangeSapphireAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.OrangeSapphire).amount);
        lazuliteAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.Lazulite).amount);
        fireDiamondAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.FireDiamond).amount);
        fracturedMoonstoneAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.FracturedMoonstone).amount);
        hellstoneAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.HellStone).amount);

        unicornTearAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.UnicornTear).amount);
        lifestoneAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.Lifestone).amount);
        voidstoneAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.Voidstone).amount);


        sprocketsAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.sprockets).amount);
        sproingsAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.sproings).amount);
        canvasAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.canvas).amount);
        floatstonesAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.floatstones).amount);
        powerSpheresAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.powerSpheres).amount);
        focusingLensAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.focusingLens).amount);

        //Misc
        mapFragsAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.mapFragments).amount);
        turdsAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.turds).amount);
        cubicTurdconiaAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.cubicTurdconia).amount);
        apothecaryCreditAmount.text = DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(ResourceType.marketplaceCredits).amount);
    }

    /// <summary>
    /// The explore bag uses the true flag for its size and stack limits; consumables and materials
    /// use false. The text is rebuilt on each panel switch, so upgrades show up.
    /// </summary>
    public void UpdateStackTooltips() {
        GM.tooltipPopup.tooltips["ExploreBagInfoImage"] = "<size=20>" + "Bag Size: " + GM.player.GetMaxItemSlots(ItemType.consumable, true) + "\n" +
           "Max Stack: " + GM.player.GetMaxStackSize(ItemType.consumable, true) + "</size>";

        GM.tooltipPopup.tooltips["ConsumablesInfoImage"] = "<size=20>" + "Bag Size: " + GM.player.GetMaxItemSlots(ItemType.consumable, false) + "\n" +
            "Max Stack: " + GM.player.GetMaxStackSize(ItemType.consumable, false) + "</size>";

        GM.tooltipPopup.tooltips["MaterialsInfoImage"] = "<size=20>" + "Bag Size: " + GM.player.GetMaxItemSlots(ItemType.material, false) + "\n" +
            "Max Stack: " + GM.player.GetMaxStackSize(ItemType.material, false) + "</size>";
    }
}

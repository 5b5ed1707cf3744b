/*
 * Represents one inventory entry and the rolls that shape it. The generating constructor reads the
 * item's data record and the player's global modifiers. In order, it rolls rarity, then attributes
 * (which read that rarity), then property slots, then properties (which read the slot count), and
 * sets the sale value last. Use sends equipment through a two-click compare-then-equip flow and
 * moves consumables to the explore bag. The reroll, upgrade and counter members let later steps
 * change a generated item, and ItemReward pairs an item with the feature it came from.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[System.Serializable]
public class Item
{
    /// <summary>
    /// Every ItemData lookup goes through this id. When Use checks a hero's equipped piece, an id
    /// of 0 or less counts as an empty slot.
    /// </summary>
    public int id;
    public double level; //should be read from Data folder with ID
    public double value; //should be read from Data folder with ID
    public Rarity rarity; // only required for equipment, material
    public int quantity;
    /// <summary>
    /// AddProperty stops adding once the property count reaches this number. The tooltip pads up to
    /// it with "(Empty Slot)" lines, so it can be larger than the number of properties actually
    /// filled.
    /// </summary>
    public int propertySlots; //random roll in range between 0 and determiend max

    /// <summary>
    /// RerollAttributes increments this, so a freshly generated equipment item already has 1 here.
    /// </summary>
    public int timesRolled; // Number of times the item was rerolled, temporary holder for setting number of upgrade tasks during blacksmith upgrade.  Likely permanent.
    public int timesStatUpgraded; // number of times the item got a stat upgrade, number of upgrade tasks in blacksmith upgrade.
    public int timesPropertyUpgraded; // number of times the item got its propery upgraded, number of upgrade tasks in blacksmith upgrade.
    /// <summary>
    /// UpgradeRarity increments this even when rarity is already awesome and doesn't change.
    /// </summary>
    public int timesRarityUpgraded; // number of times the item got its rarity upgraded, number of upgrade tasks in blacksmith upgrade.

    public bool locked;

    /// <summary>
    /// Looks up the item's data by id and branches on its type. Equipment needs two calls on the
    /// same instance: the first only shows it for comparison, and the second swaps it onto the
    /// selected hero.
    /// </summary>
    public void Use(Inventory inventory, GameManager GM)
    {
        //find if item is equipment or not
        ItemData thisData = inventory.GetItemData(this.id);
        if (thisData.type == ItemType.equipment)
        {
            //equipment process
            if (inventory.currentCompareEquip != this)
            {
                // Picking a different item drops the earlier comparison, so the next check sees
                // null and this item becomes the one being compared.
                inventory.currentCompareEquip = null;
            }
            if (inventory.currentCompareEquip == null)
            {
                //set current equip to this item
                inventory.currentCompareEquip = this;
                inventory.ShowCurrentCompareEquip();
            }
            else if (inventory.currentCompareEquip.id < 1)
            { //if need to remove yourself
                inventory.currentCompareEquip = this; //set current equip to this item as there is no previous item
                inventory.ShowCurrentCompareEquip();
            }
            else
            {
                //move current item to equipment list, then put this one on our character
                if (thisData.slot == EquipSlot.weapon)
                {
                    //clear current equipment
                    if (inventory.selectedHero.equipWeapon != null && inventory.selectedHero.equipWeapon.id > 0)
                        inventory.AddItem(inventory.selectedHero.equipWeapon, true, Feature.inventory);

                    // The old weapon goes back to inventory before this one leaves it. The hero's
                    // slot holds this same instance.
                    inventory.selectedHero.equipWeapon = this;
                    // Only the weapon branch refreshes the attack sprite.
                    GM.exploreUI.UpdateAttackSprite(inventory.selectedHero);
                    //remove item from inventory
                    inventory.RemoveItem(this, false);
                }
                else if (thisData.slot == EquipSlot.shield)
                {
                    // This is the same swap as the weapon branch. A previously equipped item with
                    // id 0 or less is treated as an empty slot and isn't added back to inventory.
                    if (inventory.selectedHero.equipShield != null && inventory.selectedHero.equipShield.id > 0)
                        inventory.AddItem(inventory.selectedHero.equipShield, true, Feature.inventory);

                    inventory.selectedHero.equipShield = this;
                    inventory.RemoveItem(this, false);
                }
                else if (thisData.slot == EquipSlot.head)
                {
                    if (inventory.selectedHero.equipHead != null && inventory.selectedHero.equipHead.id > 0)
                        inventory.AddItem(inventory.selectedHero.equipHead, true, Feature.inventory);
                    inventory.selectedHero.equipHead = this;
                    inventory.RemoveItem(this, false);
                }
                else if (thisData.slot == EquipSlot.legs)
                {
                    if (inventory.selectedHero.equipLegs != null && inventory.selectedHero.equipLegs.id > 0)
                        inventory.AddItem(inventory.selectedHero.equipLegs, true, Feature.inventory);
                    inventory.selectedHero.equipLegs = this;
                    inventory.RemoveItem(this, false);
                }
                else if (thisData.slot == EquipSlot.feet)
                {
                    if (inventory.selectedHero.equipFeet != null && inventory.selectedHero.equipFeet.id > 0)
                        inventory.AddItem(inventory.selectedHero.equipFeet, true, Feature.inventory);
                    inventory.selectedHero.equipFeet = this;
                    inventory.RemoveItem(this, false);
                }
                else if (thisData.slot == EquipSlot.chest)
                {
                    if (inventory.selectedHero.equipChest != null && inventory.selectedHero.equipChest.id > 0)
                        inventory.AddItem(inventory.selectedHero.equipChest, true, Feature.inventory);
                    inventory.selectedHero.equipChest = this;
                    inventory.RemoveItem(this, false);
                }
                else if (thisData.slot == EquipSlot.accessory)
                {
                    if (inventory.selectedHero.equipAccessory != null && inventory.selectedHero.equipAccessory.id > 0)
                        inventory.AddItem(inventory.selectedHero.equipAccessory, true, Feature.inventory);
                    inventory.selectedHero.equipAccessory = this;
                    inventory.RemoveItem(this, false);
                }

                // This runs whichever slot matched, even when the slot is none of the seven. Stats
                // are recomputed from the new gear, the inventory view is redrawn, and the
                // comparison is cleared so the next click starts fresh.
                inventory.selectedHero.UpdateModifiedStats(GM);
                inventory.ShowInventory(inventory.selectedHero);
                inventory.ClearCurrentCompareEquip();
                inventory.currentCompareEquip = null;
            }
        }
        else if (thisData.type == ItemType.consumable)
        {
            // move item from inventory to explore bag
            inventory.MoveItemToExploreBag(this);
        }
        else
        {
            // Any type other than equipment or consumable, materials included, ends here with a
            // pop-up and leaves the item unchanged.
            GM.PopUpBox("You somehow managed to use a material and that is not something you should be allowed to do.  " +
                "Good job, you borked the game ya douche!", 2, GM.exploreGroup, 2f, "Icons/UI/exclamation");

        }
        //used
        return;
    }

    /// <summary>
    /// Holds one rolled copy per base attribute of the item's data, with amount filled in.
    /// RerollAttributes clears and rebuilds the whole list.
    /// </summary>
    public List<EquipMod> attributes = new List<EquipMod>();
    /// <summary>
    /// Filled by AddProperty up to propertySlots. Random picks skip bonus types that PropertyExists
    /// already finds, so types rarely repeat.
    /// </summary>
    public List<SpecialProperty> properties = new List<SpecialProperty>();

    /// <summary>
    /// Leaves all numbers at zero and both lists empty.
    /// </summary>
    public Item()
    {

    }

    /// <summary>
    /// Only equipment rolls rarity and attributes. Every type rolls property slots and gets a
    /// value, and a non-equipment item keeps whatever rarity the field already held.
    /// </summary>
    public Item(int id, GameManager GM, Inventory inventoryScript, int quantity, float expedBonus = 1f, int preset = 0, double outsideRarityBonus = 1f)
    {
        this.id = id;
        this.quantity = quantity;
        ItemData data = inventoryScript.GetItemData(id);

        if (data.type == ItemType.equipment)
        {
            //Legendary/Epic Equipment Rarity
            double overrideRarityBaseStatRoll = 0;
            //Roll Rarity here.  Get stat to buff roll chance
            float rarityCalcPlayer = (float)GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.rarity, GM).calcMultValue;
            // The global rarity multiplier, the equipment rarity multiplier and outsideRarityBonus
            // combine here. Together with the talent bonus and expedBonus they form one multiplier
            // m that scales every tier's chance.
            rarityCalcPlayer *= (float)GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.equipmentRarity, GM).calcMultValue;
            rarityCalcPlayer *= (float)outsideRarityBonus;
            // apply talent
            float talentBonus = (float)GM.player.TalentBonusRollUp(GM.player.heroes, 27, (int)TalentEffectType.itemRarity, 1f);
            // Each threshold is 1 minus base chance times m. With m = 1 the cut-offs are 0.998
            // awesome, 0.988 legendary, 0.958 epic, 0.908 uber, 0.8 rare, 0.6 uncommon and 0.2
            // common. That gives 0.2%, 1%, 3%, 5%, 10.8%, 20% and 40% bands.
            float rarityAwesome = 1f - 0.002f * rarityCalcPlayer * talentBonus * expedBonus;
            float rarityLegendary = 1f - 0.012f * rarityCalcPlayer * talentBonus * expedBonus;
            float rarityEpic = 1f - 0.042f * rarityCalcPlayer * talentBonus * expedBonus;
            float rarityUber = 1f - 0.092f * rarityCalcPlayer * talentBonus * expedBonus;

            float rarityRare = 1f - 0.2f * rarityCalcPlayer * talentBonus * expedBonus;
            float rarityUncommon = 1f - 0.4f * rarityCalcPlayer * talentBonus * expedBonus;
            // With m at 1.25 or more this threshold is 0 or below, so every roll that escapes the
            // 0.1 check is at least common.
            float rarityCommon = 1f - 0.8f * rarityCalcPlayer * talentBonus * expedBonus;

            float random = UnityEngine.Random.Range(0f, 1f);
            // This check comes first, so a tenth of rolls stay crappy however large the
            // multipliers get.
            if (random < 0.1) // 10% chance always to get crappy
            {
                rarity = Rarity.crappy;
            }
            else
            {
                // Tiers are tested from the top down and the first exceeded threshold wins. With m
                // = 1 a roll of 0.95 fails 0.998, 0.988 and 0.958 but passes 0.908, so it becomes
                // uber.
                if (random > rarityAwesome)
                {
                    rarity = Rarity.awesome;
                }
                else if (random > rarityLegendary)
                {
                    rarity = Rarity.legendary;
                }
                else if (random > rarityEpic)
                {
                    rarity = Rarity.epic;
                }
                else if (random > rarityUber)
                {
                    rarity = Rarity.uber;
                }
                else if (random > rarityRare)
                {
                    rarity = Rarity.rare;
                }
                else if (random > rarityUncommon)
                {
                    rarity = Rarity.uncommon;
                }
                else if (random > rarityCommon)
                {
                    rarity = Rarity.common;
                }
                else
                {
                    rarity = Rarity.crappy;
                }
            }

            // Presets replace the rolled rarity after the roll is made. Preset 1 gives crappy with
            // the attribute multiplier forced to 1, preset 2 gives common, and preset 3 gives
            // crappy with crappy's normal multiplier.
            if (preset == 1)
            {
                rarity = Rarity.crappy;
                overrideRarityBaseStatRoll = 1;
            }
            else if (preset == 2)
            {
                rarity = Rarity.common;
            }
            else if (preset == 3)
            {
                rarity = Rarity.crappy;
            }

            // RerollAttributes reads rarity, so it has to run after the preset override has
            // settled the final rarity.
            this.level = data.level;
            this.RerollAttributes(GM, 0, overrideRarityBaseStatRoll);
        }

        // The float range includes its maximum. With defaultPropertySlots 2 and a slots modifier
        // of 1.5 the roll is 0 to 3, and flooring gives 0, 1 or 2, with 3 only at the exact top.
        float slotsRandom = UnityEngine.Random.Range(0f, data.defaultPropertySlots * CustomFunctions.GetSlotsRarityMod(rarity));
        propertySlots = Mathf.FloorToInt(slotsRandom);

        // The guaranteed count is a floor that wins over a low random roll.
        if (propertySlots < data.guaranteedPropertySlots)
        {
            propertySlots = data.guaranteedPropertySlots;
        }

        // Properties are generated only after the slot count is final, because AddProperty refuses
        // to add once the count is reached.
        if (propertySlots > 0)
        {
            GenerateInitialProperties(data, rarity);
        }

        // Value depends on the final rarity, so it is computed last.
        this.UpdateValue(data);
    }

    /// <summary>
    /// Takes rarity straight from the data record instead of rolling it, and leaves value, slots,
    /// attributes and properties at defaults.
    /// </summary>
    public Item(ItemData data, int quantity)
    {
        this.id = data.id;
        this.quantity = quantity;
        this.rarity = data.rarity;
    }

    public Item(int id, int quantity)
    {
        this.id = id;
        this.quantity = quantity;
    }

    /// <summary>
    /// Sets value directly, so UpdateValue isn't involved.
    /// </summary>
    public Item(int id, double value, Rarity rarity, int quantity)
    {
        this.id = id;
        this.value = value;
        this.rarity = rarity;
        this.quantity = quantity;
    }

    /// <summary>
    /// bonusProcs raises the low end of the roll for higher rarities. A positive overrideRarityMod
    /// replaces the rarity's attribute multiplier.
    /// </summary>
    public void RerollAttributes(GameManager GM, double bonusProcs, double overrideRarityMod = 0)
    {
        attributes.Clear();

        double rarityMod = CustomFunctions.GetAttributeRarityMod(rarity);
        if (overrideRarityMod > 0)
        {
            rarityMod = overrideRarityMod;
        }

        foreach (EquipMod attribute in GM.inventoryScript.GetItemData(id).baseAttributes)
        {
            EquipMod newAttr = new EquipMod() { name = attribute.name, stat = attribute.stat, type = attribute.type, amountHigh = attribute.amountHigh, amountLow = attribute.amountLow };
            // The three lowest rarities get a fixed amount, the low bound times the multiplier,
            // with no randomness.
            if (this.rarity == Rarity.crappy || this.rarity == Rarity.common || this.rarity == Rarity.uncommon)
            {
                double cmod = rarityMod;
                // A negative flat attribute is divided by the multiplier instead. With amountLow
                // -10 and a multiplier of 0.8 the amount is -12.5, not -8.
                if (attribute.amountLow < 0 && attribute.type == ModType.flat)
                {
                    cmod = 1 / rarityMod;
                }
                newAttr.amount = attribute.amountLow * cmod;
            }
            else
            {
                double attrBonus = bonusProcs;
                // The bonus is capped so the raised low bound never passes the high one. With low
                // 5, high 10 and bonus 8, the bonus becomes 5 and the range collapses to exactly
                // 10.
                if (attrBonus > 0 && attribute.amountLow + attrBonus > attribute.amountHigh)
                {
                    attrBonus = attribute.amountHigh - attribute.amountLow;
                }
                // The roll is made in float, then scaled by the rarity multiplier, so the result
                // can sit above amountHigh whenever the multiplier is over 1.
                newAttr.amount = UnityEngine.Random.Range((float)attribute.amountLow + (float)attrBonus, (float)attribute.amountHigh) * rarityMod;
            }
            this.attributes.Add(newAttr);
        }
        timesRolled++;
    }

    /// <summary>
    /// Non-equipment items take the data's base value unchanged. Equipment multiplies it by a
    /// rarity factor, so a base of 40 becomes 80 at epic and 400 at awesome.
    /// </summary>
    public void UpdateValue(ItemData data)
    {
        //might change this later to be across the board simple enough
        if (data.type != ItemType.equipment)
        {
            value = data.baseValue;
            return;
        }

        // Common, and any rarity not listed below, keeps the factor of 1.
        double rarityMod = 1;

        if (rarity == Rarity.crappy)
        {
            rarityMod = 0.75;
        }
        else if (rarity == Rarity.uncommon)
        {
            rarityMod = 1.1;
        }
        else if (rarity == Rarity.rare)
        {
            rarityMod = 1.25;
        }
        else if (rarity == Rarity.uber)
        {
            rarityMod = 1.5;
        }
        else if (rarity == Rarity.epic)
        {
            rarityMod = 2;
        }
        else if (rarity == Rarity.legendary)
        {
            rarityMod = 5;
        }
        else if (rarity == Rarity.awesome)
        {
            rarityMod = 10;
        }

        value = data.baseValue * rarityMod;
    }

    /// <summary>
    /// Fills the slots in order from the data's default mods, passing each index as a fixed choice.
    /// Slots beyond the number of default mods stay empty.
    /// </summary>
    public void GenerateInitialProperties(ItemData data, Rarity rarity)
    {
        for (int i = 0; i < propertySlots; i++)
        {
            if (data.defaultMods.Count > i)
            {
                this.AddProperty(data, rarity, i);
            }
        }
    }

    /// <summary>
    /// Does nothing when all slots are full. defaultSlot 99 means pick a type at random instead of
    /// using the given index.
    /// </summary>
    public void AddProperty(ItemData data, Rarity rarity, int defaultSlot = 99)
    {
        if (properties.Count < propertySlots)
        {
            //Basically make sure the 
            //picked property can have a slot when it is randomized.
            //If all else, make it a random slot filled property.
            int propertyChoiceRoll = 0;
            GlobalModTypes propertyType;
            if (defaultSlot != 99) //specific slot
            {
                propertyChoiceRoll = defaultSlot;
            }
            else //we need to figure this out
            {
                // Collects the default mods the item doesn't have yet, so random picks avoid
                // duplicates.
                List<GlobalModTypes> listungrabbedDefaults = new List<GlobalModTypes>();
                foreach (GlobalModTypes potentialProperty in data.defaultMods)
                {
                    if (PropertyExists(potentialProperty) == false)
                    {
                        listungrabbedDefaults.Add(potentialProperty);
                    }
                }
                // This roll is used only when the list is non-empty. For an empty list the range
                // returns 0 and is ignored.
                int randomPickListPositionTest = UnityEngine.Random.Range(0, listungrabbedDefaults.Count);
                if (listungrabbedDefaults.Count > 0)
                {
                    propertyType = listungrabbedDefaults[randomPickListPositionTest];

                    int positionTracker = 0;
                    // Maps the chosen type back to its index in defaultMods, and the last match
                    // wins if the list holds the same type twice. The index is then used to read
                    // the parallel type and value lists.
                    foreach (GlobalModTypes potentialProperty in data.defaultMods)
                    {
                        if (potentialProperty == propertyType)
                        {
                            propertyChoiceRoll = positionTracker;
                        }
                        positionTracker += 1;
                    }
                }
                else
                {
                    // With no unowned default left, 42 serves as a marker. It selects index 0 and
                    // forces the random-generation branch below.
                    propertyChoiceRoll = 42; //this should not be possible if logic is correct, but in case double stack bug occurs?
                    //we don't want the first two slots blocked if first two are the only things on the item...
                }
            }

            float randomMinOrMax = UnityEngine.Random.Range(0f, 1f);

            // defaultModTypes and defaultModValues must be at least as long as defaultMods, since
            // all three are read at the same index.
            int modIndex = propertyChoiceRoll == 42 ? 0 : propertyChoiceRoll;
            SpecialProperty newProperty = new SpecialProperty(data.defaultMods[modIndex], data.defaultModTypes[modIndex], data.defaultModValues[modIndex]);
            //if "minimum property" is set, make sure it rolls the max possible value.
            if (data.guaranteedPropertySlots > 0)
            {
                // Forcing 1 means items whose data has guaranteed slots never take the 5% branch,
                // unless the 42 marker is set.
                randomMinOrMax = 1;
            }

            //this way we roll a really high value 5% of the time, no other chance to do something like that.
            if (randomMinOrMax < 0.05f || propertyChoiceRoll == 42)
            {
                //roll new
                newProperty.GenerateRandomProperty(data, rarity);
            }
            else
            {
                // The common path, taken by about 95% of rolls without guaranteed slots.
                newProperty.GeneratePropertyValue(data, rarity, 2f);
            }
            properties.Add(newProperty);
        }
    }

    /// <summary>
    /// Removes one property at a random index. It needs at least one property, because an empty
    /// list makes the index read fail.
    /// </summary>
    public void DeleteProperty()
    {
        //Remove property
        int propertyToRemove = UnityEngine.Random.Range(0, properties.Count);
        SpecialProperty toRemove = properties[propertyToRemove];
        properties.Remove(toRemove);
    }

    /// <summary>
    /// A linear scan that matches on bonus type only, ignoring the value.
    /// </summary>
    public bool PropertyExists(GlobalModTypes propertyType)
    {
        foreach (SpecialProperty property in properties)
        {
            if (property.bonus == propertyType)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds rich-text markup for the item. Equipment is formatted here, while consumables and
    /// materials delegate to their data record.
    /// </summary>
    public string BuildItemTooltop(ItemData data, GameManager GM, bool skipRarity = false, bool skipDesc = false, bool ForUpgRoll = false)
    {
        var tooltip = new StringBuilder();
        if (data.type == ItemType.equipment)
        {
            // The warning appears only for the upgrade or reroll view, when the data lists no
            // crafting resource costs.
            if (ForUpgRoll && data.craftingResourceCosts.Count == 0)
            {
                tooltip.AppendLine("<color=red>Cannot be rerolled or upgraded!</color>\n");
            }
            if (!skipRarity)
            {
                tooltip.Append(GM.inventoryUI.GetFormattedRarityColorString(rarity, "")).Append(" ");
            }
            tooltip.AppendLine(data.name).AppendLine();
            if (!skipDesc)
            {
                tooltip.Append("<size=16><i>").Append(data.desc).AppendLine("</i></size>").AppendLine();
            }
            foreach (EquipMod attribute in attributes)
            {
                tooltip.Append(DisplayConversions.StatDisplayText(attribute.stat)).Append(": ");
                // Flat amounts print as whole numbers. Other amounts are multipliers: 0.9 prints
                // as "- 10.0%" and 1.15 as "15.0%".
                if (attribute.type == ModType.flat)
                {
                    tooltip.AppendLine(attribute.amount.ToString("n0"));
                }
                else if (attribute.amount < 1)
                {
                    double reduction = 1 - attribute.amount;
                    tooltip.Append("- ").AppendLine(reduction.ToString("P1"));
                }
                else
                {
                    double increase = attribute.amount - 1;
                    tooltip.AppendLine(increase.ToString("P1"));
                }
            }
            if (propertySlots > 0)
            {
                int filledSlots = 0;
                // The header shows the slot cap, not the number of filled properties.
                tooltip.Append("\n").Append(GM.inventoryUI.GetFormattedRarityColorString(rarity, "Special Properties")).AppendLine(" | " + propertySlots.ToString() + " slots");
                foreach (SpecialProperty property in properties)
                {
                    UpgradeDisplayType displayType = UpgradeDisplayType.percent;
                    if (property.modType == ModType.flat)
                    {
                        displayType = UpgradeDisplayType.flat;
                    }
                    tooltip.Append(DisplayConversions.FormatBonusForDisplay(property.bonus, property.value, displayType, 1));
                    tooltip.Append(" ").AppendLine(CustomFunctions.GetGlobalModDescription(property.bonus));
                    filledSlots++;
                }
                // Pads up to the cap. If there are more properties than slots, no padding lines
                // are added.
                for (; filledSlots < propertySlots; filledSlots++)
                {
                    tooltip.AppendLine("(Empty Slot)");
                }
            }
        }
        else if (data.type == ItemType.consumable)
        {
            tooltip.Append(data.GenerateConsumableTooltip(GM));
        }
        else if (data.type == ItemType.material)
        {
            tooltip.Append(data.GenerateMaterialTooltip(GM, data));
        }
        return tooltip.ToString();
    }

    /// <summary>
    /// Checks every attribute against its rarity's cap and is true if any one is below it.
    /// </summary>
    public bool StatsCanBeUpgraded()
    {
        bool canUpgrade = false;
        foreach (EquipMod attribute in attributes)
        {
            if (attribute.amount < attribute.GetMaxPossibleValue(rarity))
            {
                canUpgrade = true;
            }
        }
        return canUpgrade;
    }

    /// <summary>
    /// Returns null when nothing can be upgraded. Otherwise it picks attributes at random until it
    /// hits one below its cap.
    /// </summary>
    public EquipMod GetUpgradeableEquipMod()
    {
        if (!StatsCanBeUpgraded())
        {
            return null;
        }
        int attributeCount = attributes.Count;
        // Makes at most 100 random tries, so callers must handle null even after
        // StatsCanBeUpgraded returned true.
        for (int attempt = 0; attempt < 100; attempt++)
        {
            int pick = UnityEngine.Random.Range(0, attributeCount);
            if (attributes[pick].CanBeUpgraded(rarity))
            {
                return attributes[pick];
            }
        }
        return null;
    }

    /// <summary>
    /// True as soon as any property reports it can still be upgraded for this rarity.
    /// </summary>
    public bool PropertyCanBeUpgraded(ItemData data)
    {
        foreach (SpecialProperty property in properties)
        {
            if (property.CanBeUpgraded(data, rarity))
            {
                return true;
            }
        }
        return false;
    }

    public SpecialProperty GetUpgradeableProperty(ItemData data)
    {
        int propertyCount = properties.Count;
        // With a single property no random pick is needed.
        if (propertyCount == 1)
        {
            if (properties[0].CanBeUpgraded(data, rarity))
            {
                return properties[0];
            }
            return null;
        }
        // The range returns 0 on an empty list and the index read then fails, so this should be
        // called only when at least one property exists, for example after PropertyCanBeUpgraded
        // returned true.
        for (int attempt = 0; attempt < 100; attempt++)
        {
            int pick = UnityEngine.Random.Range(0, propertyCount);
            if (properties[pick].CanBeUpgraded(data, rarity))
            {
                return properties[pick];
            }
        }
        return null;
    }

    /// <summary>
    /// Moves rarity up one tier and leaves awesome unchanged. Attributes, value and slots are not
    /// recomputed here.
    /// </summary>
    public void UpgradeRarity()
    {
        if (rarity == Rarity.crappy)
        {
            rarity = Rarity.common;
        }
        else if (rarity == Rarity.common)
        {
            rarity = Rarity.uncommon;
        }
        else if (rarity == Rarity.uncommon)
        {
            rarity = Rarity.rare;
        }
        else if (rarity == Rarity.rare)
        {
            rarity = Rarity.uber;
        }
        else if (rarity == Rarity.uber)
        {
            rarity = Rarity.epic;
        }
        else if (rarity == Rarity.epic)
        {
            rarity = Rarity.legendary;
        }
        else if (rarity == Rarity.legendary)
        {
            rarity = Rarity.awesome;
        }
        timesRarityUpgraded++;
    }
}

/// <summary>
/// Pairs a generated item with the feature that produced it.
/// </summary>
public class ItemReward
{
    public Item item;
    public Feature fromWhere;

    public ItemReward()
    {

    }

    public ItemReward(Item item, Feature fromWhatFeature)
    {
        this.item = item;
        this.fromWhere = fromWhatFeature;
    }
}

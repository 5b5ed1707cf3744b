using UnityEngine;
using System.Collections.Generic; // for any list<> usage
using System.Text;


public class ItemData
{
    public int id; //could be called name... made my own custom ID scheme.
    public ItemType type; //material, equipment, consumable?
    public string name; //display the name here
    public double baseValue; //orignal price / complexity weight
    public string desc; //flavor
    public Sprite image; //icon

    public double level; //level they should be if crafted?

    // Equipment Only
    public int equipSetID; // Unused Right Now

    public EquipSlot slot; // only required for equipment
    public List<EquipMod> baseAttributes = new List<EquipMod>(); // special stat changes

    public float defaultPropertySlots; //num slots item should have typically
    public int guaranteedPropertySlots; //minimum guaranteed slots when generated, most often setable 0, and leaves 1 slot to potential maximum to allow for random chance at that item.

    public List<GlobalModTypes> defaultMods = new List<GlobalModTypes>(); // chance to roll this modifier
    public List<ModType> defaultModTypes = new List<ModType>(); // flat or percent adder to this type of modifier
    public List<double> defaultModValues = new List<double>(); // base amount to apply to the modifier

    public double expGainMult;

    // Crafting Only
    public bool craftable;
    public float craftTimeRequired;
    public int blacksmithLevelReq = 1; // item requires blacksmith to be X level to work on this item

    // Crafting Resource Costs, allows for multiple resources.
    public List<Resource> craftingResourceCosts = new List<Resource>();
    // Crafting Item Costs
    public List<Item> craftingMatCosts = new List<Item>();

    // Material
    public Rarity rarity;

    // Consumables
    // these should hopefully cover the range needed, can change to array with special methods to call.
    // Can also remove the next two fields from that possibility.
    // How can they be used?
    public ItemUseScope itemUseScope; // sets the where the timer is used (explore or combat), and when it looks a heroes slots.
    // where should they be used
    public List<ItemUseEffect> itemUseEffect = new List<ItemUseEffect>(); // list of effects.  Buff, Buff + statusEffect, Debuff + StatusEffect.
    public List<ModType> useEffectType = new List<ModType>(); // add up or percent?
    public float baseUseEffectDuration; // how long should the effect last
    public float afterUseDelayMult = 1f;
    public float consumeChance = 1f; // chance to consume item upon use

    // set how much the effect should modify
    public SkillEffectTargetType targetType; // target type
    public int targets; // number of targets
    public List<double> baseUseEffectAmount = new List<double>(); // how much should it heal, how much should it buff by, how long should debuff be for, 
    // If the amount is a buff, we refer to the buff list
    public List<Buff> buffs = new List<Buff>();
    // if effects a status effect, use the above buff list and the status effect below.  
    // The duration of the buff determines the duration of the status effect.
    public List<StatusEffect> statusEffects = new List<StatusEffect>();
    // status effect use lists need to be equal length, so use a UI function that finds the matching item/buffs, removes it if it errors.
    // cannot have more than 1 status effect at a time of the same type

    // use speed
    public float useSpeed; // (1 foe - 1/5 per foe)
    // use speed + delta = delay
    // use speed * delay = combat time

    public List<int> brewIngredients = new List<int>();
    public int concentratesTo;
    public int dilutesTo;
    public ResourceType resourceCostType;

    public string GenerateConsumableCostBoxTooltip(GameManager GM)
    {
        var tooltip = new StringBuilder();
        tooltip.AppendLine("<b>" + this.name + "</b>").AppendLine();
        tooltip.Append("<size=12><i>").Append(this.desc).AppendLine("</i></size>").AppendLine();


        Item currentInventory = GM.inventoryScript.GetSpecificItemFromInventory(this.id, this.type);
        if (currentInventory == null)
        {
            tooltip.AppendLine("You have 0 in your inventory");
        }
        else
        {
            tooltip.Append("You have ").Append(currentInventory.quantity.ToString("n0")).AppendLine(" in your inventory");
        }

        Item currentExploreBag = GM.inventoryScript.GetSpecificItemFromBag(this.id);
        if (currentExploreBag == null)
        {
            tooltip.AppendLine("You have 0 in your adventure bag");
        }
        else
        {
            tooltip.Append("You have ").Append(currentExploreBag.quantity.ToString("n0")).AppendLine(" in your adventure bag");
        }

        ItemStock currentStorage = GM.player.apothecary.FindItemInStorage(this.id);
        if (currentStorage == null)
        {
            tooltip.AppendLine("You have 0 in storage");
        }
        else
        {
            tooltip.Append("You have ").Append(currentStorage.quantity.ToString("n0")).Append(" in storage");
        }

        return tooltip.ToString();
    }

    public string GenerateConsumableTooltip(GameManager GM)
    {
        double itemEffectivenessModifier = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.itemBoost, GM).calcMultValue;
        double itemDurationBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.itemDuration, GM).calcMultValue;
        double itemConsumptionChance = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.itemConsumeChance, GM).calcMultValue;
        var tooltip = new StringBuilder();
        tooltip.AppendLine("<b>" + this.name + "</b>").AppendLine();
        tooltip.Append("<size=12><i>").Append(this.desc).AppendLine("</i></size>").AppendLine();
        tooltip.AppendLine("<b>Effect(s):</b> ");
        tooltip.AppendLine(GenerateEffectText(itemEffectivenessModifier, itemDurationBonus));
        switch (this.targetType)
        {
            case SkillEffectTargetType.adversary:
                tooltip.AppendLine("<b>Target Type:</b> Enemies");
                break;
            case SkillEffectTargetType.ally:
                tooltip.AppendLine("<b>Target Type:</b> Allies");
                break;
        }

        switch (this.targets)
        {
            case -1:
                tooltip.AppendLine("<b>Targets:</b> Random");
                break;
            case 1:
                tooltip.AppendLine("<b>Targets:</b> One");
                break;
            case 7:
                tooltip.AppendLine("<b>Targets:</b> All");
                break;
        }

        tooltip.Append("<b>Use Delay:</b> ").Append(useSpeed.ToString()).AppendLine(" seconds");
        tooltip.Append("<b>Consumption Chance:</b> ").Append(((this.consumeChance * 100f) / itemConsumptionChance).ToString("n0")).Append("%");
        tooltip.Append("\n\n<size=11>Values do not account for hero-based usage bonuses</size>");
        return tooltip.ToString();
    }

    public string GenerateEffectText(double itemEffectivenessModifier, double itemDurationBonus)
    {
        var netEffectText = new StringBuilder();
        foreach (ItemUseEffect item in this.itemUseEffect)
        {
            string buff;
            string duration;
            double calcd;
            switch (item)
            {
                case ItemUseEffect.restoreHP:
                    netEffectText.AppendLine("Restores " + (this.baseUseEffectAmount[0] * itemEffectivenessModifier * 100).ToString("n0") + "% of Max HP or " +
                        this.baseUseEffectAmount[1].ToString("n0") + " (higher)");
                    break;

                case ItemUseEffect.restoreAP:
                    netEffectText.AppendLine("Restores " + (this.baseUseEffectAmount[0] * itemEffectivenessModifier * 100).ToString("n0") + "% of Max AP or " +
                        this.baseUseEffectAmount[1].ToString("n0") + " - (higher)");
                    break;

                case ItemUseEffect.cureStatus:
                    netEffectText.AppendLine("Reduces " + (this.baseUseEffectAmount[0] * itemEffectivenessModifier * 100).ToString("n0") + "% or " +
                        this.baseUseEffectAmount[1].ToString("n0") + " seconds of negative buff/effect duration - (higher)");
                    break;

                case ItemUseEffect.damage:
                    netEffectText.AppendLine("Deals " + (this.baseUseEffectAmount[0] * itemEffectivenessModifier * 100).ToString("n0") + "% of Max HP or " +
                        this.baseUseEffectAmount[1].ToString("n0") + " damage - (higher)");
                    break;

                case ItemUseEffect.distract:
                    netEffectText.AppendLine("Delays enemy actions by " + (this.baseUseEffectAmount[0] * itemEffectivenessModifier).ToString("n0") + " seconds");
                    break;

                case ItemUseEffect.statusEffect:
                    netEffectText.AppendLine("Applies the " + this.statusEffects[0].statusEffect.ToString() + " effect for " + (this.statusEffects[0].durationLeft * itemDurationBonus).ToString("n0") + " seconds");
                    break;

                case ItemUseEffect.weaken:
                    foreach (Buff debuff in this.buffs)
                    {
                        if (this.id >= 350 && this.id <= 399)
                        {
                            buff = (debuff.modAmount * itemEffectivenessModifier * 100).ToString("n1");
                            duration = (debuff.buffDuration * itemDurationBonus).ToString("n0");
                            netEffectText.AppendLine(buff + "% " + CustomFunctions.GetGlobalModDescription(debuff.buff) + " (chance for enemies to spawn with status effect) for " + duration + " seconds");
                        }
                        else
                        {
                            calcd = (100 - (1 / (debuff.modAmount * itemEffectivenessModifier)) * 100);
                            buff = calcd.ToString("n1");
                            duration = (debuff.buffDuration * itemDurationBonus).ToString("n0");
                            netEffectText.AppendLine("Decreases " + CustomFunctions.GetGlobalModDescription(debuff.buff) + " by " + buff + "% for " + duration + " seconds");
                        }
                    }
                    break;

                case ItemUseEffect.buff:
                    foreach (Buff buffs in this.buffs)
                    {
                        calcd = ((buffs.modAmount - 1) * itemEffectivenessModifier * 100);
                        buff = calcd.ToString("n1");
                        duration = (buffs.buffDuration * itemDurationBonus).ToString("n0");
                        netEffectText.AppendLine("Increases " + CustomFunctions.GetGlobalModDescription(buffs.buff) + " by " + buff + "% for " + duration + " seconds");
                    }
                    break;
            }
        }
        return netEffectText.ToString();
    }

    public string GenerateMaterialTooltip(GameManager GM, ItemData data)
    {
        var tooltip = new StringBuilder();
        int owned = 0;
        Item currentInventory = GM.inventoryScript.GetSpecificItemFromInventory(this.id, ItemType.material);
        if (currentInventory != null)
        {
            owned = currentInventory.quantity;
        }

        tooltip.AppendLine("<b>" + GM.inventoryUI.GetFormattedRarityColorString(data.rarity, name) + "</b>");

        tooltip.Append("<size=16><i>").Append(this.desc).AppendLine("</i></size>");
        tooltip.Append("\nYou own ").Append(owned);
        return tooltip.ToString();
    }

    public int GetMaxPossibleSlots(Rarity rarity)
    {
        return Mathf.FloorToInt(CustomFunctions.GetSlotsRarityMod(rarity) * this.defaultPropertySlots);
    }

    public double GetModTypeValue(ModType type)
    {
        int positionTracker = 0;
        foreach (ModType listType in this.defaultModTypes)
        {
            if (listType == type)
            {
                return this.defaultModValues[positionTracker];
            }
            else
            {
                positionTracker += 1;
            }
        }
        return 0;
    }

    public string GetFormattedNameString(int size, bool underline = false, bool bold = false, bool italics = false)
    {
        string returnString = "<size=" + size.ToString() + ">" + this.name + "</size>";
        if (underline)
        {
            returnString = "<u>" + returnString + "</u>";
        }
        if (bold)
        {
            returnString = "<b>" + returnString + "</b>";
        }
        if (italics)
        {
            returnString = "<i>" + returnString + "</i>";
        }
        return returnString;
    }

    public bool HasEffect(ItemUseEffect useEffect)
    {
        foreach (ItemUseEffect effect in this.itemUseEffect)
        {
            if (effect == useEffect)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsApRestoring()
    {
        foreach (ItemUseEffect effect in this.itemUseEffect)
        {
            if (effect == ItemUseEffect.restoreAP)
            {
                return true;
            }
        }
        return false;
    }
    public bool IsCureStatus()
    {
        foreach (ItemUseEffect effect in this.itemUseEffect)
        {
            if (effect == ItemUseEffect.cureStatus)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsHealing()
    {
        foreach (ItemUseEffect effect in this.itemUseEffect)
        {
            if (effect == ItemUseEffect.restoreHP)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsResurrect()
    {
        foreach (ItemUseEffect effect in this.itemUseEffect)
        {
            if (effect == ItemUseEffect.resurrect)
            {
                return true;
            }
        }
        return false;
    }
}

//probably much easier to do this with a script, then make an array or list of those scripts.
// there are nuances to hp/ap that cannot be taken advantage of easily with this method, like not inputting +p, value, and -p components.
[System.Serializable]
public class EquipMod
{
    public string name;
    public Stats stat;
    public ModType type;
    public double amountLow; // lower limit
    public double amountHigh; // upper limit
    public double amount; //value
    public EquipMod(string name, Stats stat, ModType type, double amountLow, double amountHigh)
    {
        this.name = name;
        this.stat = stat;
        this.type = type;
        this.amountLow = amountLow;
        this.amountHigh = amountHigh;
    }

    public EquipMod()
    {
    }

    public double GetMaxPossibleValue(Rarity rarity)
    {
        if (rarity == Rarity.crappy || rarity == Rarity.common || rarity == Rarity.uncommon)
            //If the stat will not average higher than average, give it the minimum amount
        {
            return CustomFunctions.GetAttributeRarityMod(rarity) * this.amountLow;
        }
        return CustomFunctions.GetAttributeRarityMod(rarity) * this.amountHigh;
    }

    public double GetMinPossibleValue(Rarity rarity)
    {
        return CustomFunctions.GetAttributeRarityMod(rarity) * this.amountLow;
    }

    public bool CanBeUpgraded(Rarity rarity)
    {
        if (this.amount < this.GetMaxPossibleValue(rarity))
        {
            return true;
        }
        return false;
    }

    public double BlacksmithUpgradeThis(Rarity rarity)
    {
        double caps = GetMaxPossibleValue(rarity);
        double part = (caps - GetMinPossibleValue(rarity)) / 7;
        if (part + amount > caps - 0.05)
        {
            double used = caps - amount;
            amount = caps;
            return (used);
        }
        amount = amount + part;
        return part;
    }
}

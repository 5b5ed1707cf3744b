/*
 * Holds the player's count of one resource kind, with rules for spending it, gaining it under a
 * cap and looking up facts about its kind. Spend and HasEnough work on amount alone. Gain needs a
 * GameManager to read the cap from a building upgrade and the global modifiers, and it also keeps
 * a running gainedAllTime total. The remaining methods are pure lookups keyed on type: the rare
 * counterpart, the broad category, the global modifier kind, the on-screen name and the icon
 * sprite loaded by enum name. Each Resource changes only its own fields.
 */
using UnityEngine;
using TMPro;

[System.Serializable]
public class Resource {
    //Stores the amount of this resource that the player has
    //Ties to the global mod system when it is needed
    public ResourceType type;
    /// <summary>
    /// Current holding. Spend keeps it at zero or above for every type except marketplaceCredits,
    /// which may go below zero.
    /// </summary>
    public double amount;
    /// <summary>
    /// Lifetime total that only Gain adds to, and Spend never lowers it.
    /// </summary>
    public double gainedAllTime;

    /// <summary>
    /// Leaves type at the enum's default value and both totals at zero.
    /// </summary>
    public Resource() { }

    public Resource(ResourceType type) {
        this.type = type;
        this.amount = 0;
        gainedAllTime = 0;
    }
    /// <summary>
    /// Sets a starting amount without counting it in gainedAllTime, which keeps its default of
    /// zero.
    /// </summary>
    public Resource(ResourceType type, double amount) {
        this.type = type;
        this.amount = amount;
    }

    /// <summary>
    /// Returns how much was actually taken, which can be less than was asked. For example, with
    /// amount 30, Spend(50) takes the 30, leaves amount at 0 and returns 30, while Spend(20) on the
    /// same 30 returns 20 and leaves 10. Spend never refuses a partial payment, so callers that
    /// need the full price should check HasEnough first.
    /// </summary>
    public double Spend(double spendAmount) {
        // Marketplace credits skip every check: the full sum is always subtracted and returned, so
        // amount 10 with Spend(25) leaves -15.
        if (type == ResourceType.marketplaceCredits) {//Credits can go negative
            amount -= spendAmount;
            return spendAmount;
        }
        // A holding at or below zero means nothing can be taken, so the call returns 0 and leaves
        // amount unchanged.
        if (amount <= 0)
            return 0;
        if (amount >= spendAmount) {
            amount -= spendAmount;
            return spendAmount;
        } else {
            // Partial payment: the return value becomes whatever was left, and then the holding is
            // emptied.
            spendAmount = amount;
            amount = 0;
            return spendAmount;
        }
    }
    /// <summary>
    /// Plain comparison against the current holding with no credit exception, so a credits balance
    /// of -5 reports false for any positive cost even though Spend would still take it.
    /// </summary>
    public bool HasEnough(double amount) {
        if (this.amount >= amount)
            return true;
        return false;
    }
    /// <summary>
    /// The cap is the effect amount of upgrade 1 of building 60 times the resourceCap global
    /// modifier's multiplier. It is read before anything else, so GM.player.GetBuilding(60) must
    /// return a building even for a zero gain.
    /// </summary>
    public double Gain(double gainAmount, GameManager GM) { //returns the new total
        double resourceCap = GM.player.GetBuilding(60).GetBuildingUpgrade(1).effectAmount * //carpentry upgrade
            GM.player.GetModifier(GlobalModTypes.resourceCap, GM).calcMultValue; //other global mods
        // Zero or negative gains are ignored and return 0 rather than the current total, so in
        // that case the result is not the holding.
        if (gainAmount <= 0)
            return 0;
        // The cap is checked only before adding, and a holding exactly at the cap still gains, so
        // one gain can overshoot it. With cap 100 and amount 95, Gain(20) gives 115, and later
        // gains then return 115 unchanged without adding to gainedAllTime.
        if (amount > resourceCap) //we're already above the cap set above
            return amount;
        amount += gainAmount;
        gainedAllTime += gainAmount;
        return amount;
    }
    /// <summary>
    /// Maps each of eight kinds to its rare counterpart, for example gems to soulStone and
    /// blueprints to redprints. Turds, which GetSuperType calls rare, also maps to cubicTurdconia.
    /// Any other type, including the rare kinds themselves, falls back to mullets.
    /// </summary>
    public ResourceType GetRareType() {
        return type switch {
            ResourceType.mullets => ResourceType.platinumMullets,
            ResourceType.ooze => ResourceType.vileOoze,
            ResourceType.wood => ResourceType.possessedLogs,
            ResourceType.ore => ResourceType.brimstone,
            ResourceType.gems => ResourceType.soulStone,
            ResourceType.runestones => ResourceType.irradiatedRunestones,
            ResourceType.blueprints => ResourceType.redprints,
            ResourceType.turds => ResourceType.cubicTurdconia,
            _ => ResourceType.mullets,
        };
    }
    /// <summary>
    /// Sorts every type into a broad category. Marketplace credits, particles and map fragments
    /// count as rare, dragonMullets is the only premium type, and any type not listed falls to
    /// basic.
    /// </summary>
    public ResourceSuperType GetSuperType() {
        return type switch {
            ResourceType.mullets => ResourceSuperType.basic,
            ResourceType.ooze => ResourceSuperType.basic,
            ResourceType.wood => ResourceSuperType.basic,
            ResourceType.ore => ResourceSuperType.basic,
            ResourceType.gems => ResourceSuperType.basic,
            ResourceType.runestones => ResourceSuperType.basic,
            ResourceType.blueprints => ResourceSuperType.basic,

            ResourceType.turds => ResourceSuperType.rare,
            ResourceType.mapFragments => ResourceSuperType.rare,
            ResourceType.marketplaceCredits => ResourceSuperType.rare,
            ResourceType.particles => ResourceSuperType.rare,
            ResourceType.platinumMullets => ResourceSuperType.rare,
            ResourceType.vileOoze => ResourceSuperType.rare,
            ResourceType.possessedLogs => ResourceSuperType.rare,
            ResourceType.brimstone => ResourceSuperType.rare,
            ResourceType.soulStone => ResourceSuperType.rare,
            ResourceType.irradiatedRunestones => ResourceSuperType.rare,
            ResourceType.redprints => ResourceSuperType.rare,
            ResourceType.cubicTurdconia => ResourceSuperType.rare,
            ResourceType.Kraptonite => ResourceSuperType.salvage,
            ResourceType.Amethyst => ResourceSuperType.salvage,
            ResourceType.AquaSlab => ResourceSuperType.salvage,
            ResourceType.LivingJade => ResourceSuperType.salvage,
            ResourceType.TopazOre => ResourceSuperType.salvage,
            ResourceType.SiliceousSchist => ResourceSuperType.salvage,
            ResourceType.OrangeSapphire => ResourceSuperType.salvage,
            ResourceType.Lazulite => ResourceSuperType.salvage,
            ResourceType.FireDiamond => ResourceSuperType.salvage,
            ResourceType.FracturedMoonstone => ResourceSuperType.salvage,
            ResourceType.HellStone => ResourceSuperType.salvage,
            ResourceType.UnicornTear => ResourceSuperType.salvage,
            ResourceType.Lifestone => ResourceSuperType.salvage,
            ResourceType.Voidstone => ResourceSuperType.salvage,

            ResourceType.sprockets => ResourceSuperType.airship,
            ResourceType.sproings => ResourceSuperType.airship,
            ResourceType.powerSpheres => ResourceSuperType.airship,
            ResourceType.canvas => ResourceSuperType.airship,
            ResourceType.floatstones => ResourceSuperType.airship,
            ResourceType.focusingLens => ResourceSuperType.airship,

            ResourceType.cobbedCorn => ResourceSuperType.plant,
            ResourceType.mulletBlossom => ResourceSuperType.plant,
            ResourceType.wartyMushroom => ResourceSuperType.plant,
            ResourceType.appull => ResourceSuperType.plant,
            ResourceType.fluffynuggs => ResourceSuperType.plant,
            ResourceType.bootyPepper => ResourceSuperType.plant,
            ResourceType.wheatLoaf => ResourceSuperType.plant,
            ResourceType.poppingFruit => ResourceSuperType.plant,
            ResourceType.mulletWood => ResourceSuperType.plant,
            ResourceType.garlick => ResourceSuperType.plant,
            ResourceType.eyeballFruit => ResourceSuperType.plant,
            ResourceType.dongFruit => ResourceSuperType.plant,
            ResourceType.plumpkin => ResourceSuperType.plant,
            ResourceType.careRots => ResourceSuperType.plant,
            ResourceType.waturdmelon => ResourceSuperType.plant,
            ResourceType.bassFruit => ResourceSuperType.plant,
            ResourceType.gemRoot => ResourceSuperType.plant,
            ResourceType.bernerner => ResourceSuperType.plant,
            ResourceType.keyThistle => ResourceSuperType.plant,
            ResourceType.hatMushroom => ResourceSuperType.plant,
            ResourceType.cedarApple => ResourceSuperType.plant,
            ResourceType.tumorFruit => ResourceSuperType.plant,
            ResourceType.crescentPepper => ResourceSuperType.plant,
            ResourceType.cakeRoot => ResourceSuperType.plant,
            ResourceType.ladyBlossom => ResourceSuperType.plant,
            ResourceType.onionRings => ResourceSuperType.plant,
            ResourceType.waspJellyfish => ResourceSuperType.plant,
            ResourceType.cupcake => ResourceSuperType.plant,
            ResourceType.rubyFruit => ResourceSuperType.plant,
            ResourceType.diamondRoot => ResourceSuperType.plant,
            
            ResourceType.dragonMullets => ResourceSuperType.premium,
            _ => ResourceSuperType.basic,
        };
    }
    /// <summary>
    /// All rare counterparts share the single rareResourceAmount modifier. Blacksmith salvage and
    /// airship parts each share one group modifier, and particles map to perception. Dragon
    /// mullets, every plant type, marketplace credits and anything unlisted get none.
    /// </summary>
    public GlobalModTypes ConvertToGlobalModType() {
        //Note that this function is hardcoded, because the way this program is structured would require passing a reference to each of these resource objects into the building class when it's declared
        if (type == ResourceType.mullets)
            return GlobalModTypes.mullets;
        else if (type == ResourceType.platinumMullets)
            return GlobalModTypes.platMullets;
        else if (type == ResourceType.dragonMullets)
            return GlobalModTypes.none;
        else if (type == ResourceType.particles)
            return GlobalModTypes.perception;
        else if (type == ResourceType.mapFragments)
            return GlobalModTypes.mapFragments;
        else if (type == ResourceType.ooze)
            return GlobalModTypes.ooze;
        else if (type == ResourceType.wood)
            return GlobalModTypes.wood;
        else if (type == ResourceType.ore)
            return GlobalModTypes.ore;
        else if (type == ResourceType.gems)
            return GlobalModTypes.gems;
        else if (type == ResourceType.runestones)
            return GlobalModTypes.runestones;
        else if (type == ResourceType.blueprints)
            return GlobalModTypes.blueprints;
        else if (type == ResourceType.turds)
            return GlobalModTypes.turds;
        else if (type == ResourceType.vileOoze || type == ResourceType.possessedLogs || 
            type == ResourceType.brimstone || type == ResourceType.soulStone ||
            type == ResourceType.irradiatedRunestones || type == ResourceType.redprints ||
            type == ResourceType.cubicTurdconia)
            return GlobalModTypes.rareResourceAmount;
        else if (type == ResourceType.Kraptonite || type == ResourceType.Amethyst ||
            type == ResourceType.AquaSlab || type == ResourceType.LivingJade ||
            type == ResourceType.TopazOre || type == ResourceType.SiliceousSchist ||
            type == ResourceType.OrangeSapphire || type == ResourceType.Lazulite ||
            type == ResourceType.FireDiamond || type == ResourceType.FracturedMoonstone ||
            type == ResourceType.HellStone || type == ResourceType.UnicornTear ||
            type == ResourceType.Lifestone || type == ResourceType.Voidstone)
            return GlobalModTypes.blacksmithResources;
        else if (type == ResourceType.canvas || type == ResourceType.sprockets ||
            type == ResourceType.sproings || type == ResourceType.floatstones ||
            type == ResourceType.focusingLens || type == ResourceType.powerSpheres)
            return GlobalModTypes.airshipResources;
        else
            return GlobalModTypes.none;
    }

    /// <summary>
    /// Turns a type into the text shown to the player. Several names differ from the enum, such as
    /// crescentPepper showing as Moon Pepper and eyeballFruit as Eyeball Cabbage, so text should
    /// come from here rather than from the enum name. Unlisted types return an empty string.
    /// </summary>
    public string DisplayName() {
        return type switch {
            ResourceType.mullets => "Mullets",
            ResourceType.platinumMullets => "Platinum Mullets",
            ResourceType.dragonMullets => "Dragon Mullets",
            ResourceType.particles => "Awesome Particles",
            ResourceType.mapFragments => "Map Fragments",
            ResourceType.ooze => "Ooze",
            ResourceType.wood => "Wood",
            ResourceType.ore => "Ore",
            ResourceType.gems => "Gems",
            ResourceType.runestones => "Runestones",
            ResourceType.blueprints => "Blueprints",
            ResourceType.turds => "Turds",
            ResourceType.vileOoze => "Vile Ooze",
            ResourceType.possessedLogs => "Possessed Logs",
            ResourceType.brimstone => "Brimstone",
            ResourceType.soulStone => "Soulstone",
            ResourceType.irradiatedRunestones => "Irradiated Runestones",
            ResourceType.redprints => "Redprints",
            ResourceType.cubicTurdconia => "Cubic Turdconia",
            ResourceType.Kraptonite => "Kraptonite",
            ResourceType.Amethyst => "Amethysts",
            ResourceType.AquaSlab => "Aqua Slabs",
            ResourceType.LivingJade => "Living Jade",
            ResourceType.TopazOre => "Topaz Ore",
            ResourceType.SiliceousSchist => "Siliceous Schist",
            ResourceType.OrangeSapphire => "Orange Sapphires",
            ResourceType.Lazulite => "Lazulite",
            ResourceType.FireDiamond => "Fire Diamonds",
            ResourceType.FracturedMoonstone => "Fractured Moonstone",
            ResourceType.HellStone => "Hellstone",
            ResourceType.UnicornTear => "Unicorn Tear",
            ResourceType.Lifestone => "Lifestone",
            ResourceType.Voidstone => "Voidstone",
            ResourceType.canvas => "Canvas",
            ResourceType.sprockets => "Sprockets",
            ResourceType.sproings => "Sproings",
            ResourceType.floatstones => "Floatstones",
            ResourceType.focusingLens => "Focusing Lens",
            ResourceType.powerSpheres => "Power Spheres",
            ResourceType.mulletWood => "Mullet Wood",
            ResourceType.cobbedCorn => "Cobbed Corn",
            ResourceType.mulletBlossom => "Mullet Blossoms",
            ResourceType.wartyMushroom => "Warty Mushroom",
            ResourceType.appull => "Appulls",
            ResourceType.fluffynuggs => "Fluffy Nuggs",
            ResourceType.bootyPepper => "Booty Pepper",
            ResourceType.crescentPepper => "Moon Pepper",
            ResourceType.wheatLoaf => "Wheatloaf",
            ResourceType.poppingFruit => "Popping Fruit",
            ResourceType.garlick => "Garlick",
            ResourceType.eyeballFruit => "Eyeball Cabbage",
            ResourceType.dongFruit => "Dong Fruit",
            ResourceType.plumpkin => "Plumpkin",
            ResourceType.careRots => "Care Rots",
            ResourceType.waturdmelon => "Waturdmelon",
            ResourceType.bassFruit => "Bass Fruit",
            ResourceType.gemRoot => "Gem Root",
            ResourceType.bernerner => "Bernerners",
            ResourceType.keyThistle => "Key Thistle",
            ResourceType.hatMushroom => "Hat Mushroom",
            ResourceType.cedarApple => "Cedarapple",
            ResourceType.tumorFruit => "Tumor Fruit",
            ResourceType.cakeRoot => "Cakeroot",
            ResourceType.ladyBlossom => "Lady Blossom",
            ResourceType.onionRings => "Onion Rings",
            ResourceType.waspJellyfish => "Wasp Jellyfish",
            ResourceType.cupcake => "Cupcake",
            ResourceType.rubyFruit => "Ruby Fruit",
            ResourceType.diamondRoot => "Diamond Root",
            ResourceType.marketplaceCredits => "Marketplace Credits",
            _ => "",
        };
    }
    /// <summary>
    /// Builds the path from the enum member's name, so a type of wood loads Icons/Resources/wood.
    /// The sprite file must match that name, and renaming an enum member breaks its icon. Unity's
    /// Resources.Load returns null when nothing is found at the path, and the load runs again on
    /// each call.
    /// </summary>
    public Sprite DisplaySprite() {
        return Resources.Load<Sprite>("Icons/Resources/" + type.ToString());
    }
}

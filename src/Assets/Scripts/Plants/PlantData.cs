/*
 * Maps a numeric plant id from 1 to 30 to a freshly built PlantData record and derives two scaled
 * timing values from that record's minimum growth duration. GetPlantData is the single table that
 * both timing helpers call, so the helpers depend on every id they receive having a case there. No
 * state is shared between calls: each lookup allocates a new object, and the helpers keep nothing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain record of one plant's fixed tuning values, filled only through the object initializers in
/// GetPlantData rather than through a constructor.
/// </summary>
public class PlantData
{
    /// <summary>
    /// Builds a new instance on every call, so a caller may change the fields of the result without
    /// affecting later lookups. Across the table baseGrowthAmount falls from 10 to 3 in bands (1-3:
    /// 10, 4-6: 9, 7-10: 8, 11-14: 7, 15-18: 6, 19-23: 5, 24-28: 4, 29-30: 3). The duration
    /// arguments rise in steps of 10 in the third argument, carrying into the second after 50.
    /// </summary>
    public static PlantData GetPlantData(int id)
    {
        switch (id)
        {
            // In every case tier is copied from id, so tier always equals the id that produced the
            // record.
            case 1:
                // desc is left out of every initializer in this switch, so it stays null for all
                // thirty plants.
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.cobbedCorn,
                    displayName = "Cobbed Corn",
                    baseGrowthAmount = 10,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 1, 0, 0)
                };
            case 2:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.mulletBlossom,
                    displayName = "Mullet Blossom",
                    baseGrowthAmount = 10,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 1, 10, 0)
                };
            case 3:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.wartyMushroom,
                    displayName = "Warty Mushroom",
                    baseGrowthAmount = 10,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 1, 20, 0)
                };
            // The duration here repeats case 3's arguments (0, 1, 20, 0). The pattern holds where
            // the growth amount drops a band: tiers 6 and 7, 10 and 11, 14 and 15, and 18 and 19
            // also share durations. The enum value and displayName are set independently, so the
            // shown text comes only from displayName.
            case 4:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.appull,
                    baseGrowthAmount = 9,
                    displayName = "Skullberry",
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 1, 20, 0)
                };
            case 5:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.fluffynuggs,
                    displayName = "Fluffy Nuggs",
                    baseGrowthAmount = 9,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 1, 30, 0)
                };
            case 6:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.bootyPepper,
                    displayName = "Booty Pepper",
                    baseGrowthAmount = 9,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 1, 40, 0)
                };
            case 7:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.wheatLoaf,
                    displayName = "Wheatloaf",
                    baseGrowthAmount = 8,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 1, 40, 0)
                };
            // displayName here differs from the enum member name, which is again harmless because
            // the two fields are never derived from each other.
            case 8:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.poppingFruit,
                    displayName = "Popped Fruit",
                    baseGrowthAmount = 8,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 1, 50, 0)
                };
            case 9:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.mulletWood,
                    displayName = "Mulletwood",
                    baseGrowthAmount = 8,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 2, 0, 0)
                };
            case 10:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.garlick,
                    displayName = "Garlick",
                    baseGrowthAmount = 8,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 2, 10, 0)
                };
            case 11:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.eyeballFruit,
                    displayName = "Eyeball Cabbage",
                    baseGrowthAmount = 7,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 2, 10, 0)
                };
            case 12:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.dongFruit,
                    displayName = "Dong Fruit",
                    baseGrowthAmount = 7,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 2, 20, 0)
                };
            case 13:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.plumpkin,
                    displayName = "Plumpkin",
                    baseGrowthAmount = 7,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 2, 30, 0)
                };
            case 14:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.careRots,
                    displayName = "Care Rots",
                    baseGrowthAmount = 7,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 2, 40, 0)
                };
            case 15:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.waturdmelon,
                    displayName = "Waturdmelon",
                    baseGrowthAmount = 6,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 2, 40, 0)
                };
            case 16:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.bassFruit,
                    displayName = "Bass Fruit",
                    baseGrowthAmount = 6,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 2, 50, 0)
                };
            case 17:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.gemRoot,
                    displayName = "Gem Root",
                    baseGrowthAmount = 6,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 3, 0, 0)
                };
            case 18:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.bernerner,
                    displayName = "Bernerner",
                    baseGrowthAmount = 6,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 3, 10, 0)
                };
            case 19:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.keyThistle,
                    displayName = "Key Thistle",
                    baseGrowthAmount = 5,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 3, 10, 0)
                };
            // From this band onward the growth amount is 5 while durations keep rising by one step
            // per tier. The ratio of growth to duration therefore keeps falling for higher tiers.
            case 20:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.hatMushroom,
                    displayName = "Hat Mushroom",
                    baseGrowthAmount = 5,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 3, 20, 0)
                };
            case 21:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.cedarApple,
                    displayName = "Cedarapple",
                    baseGrowthAmount = 5,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 3, 30, 0)
                };
            case 22:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.tumorFruit,
                    displayName = "Tumor Fruit",
                    baseGrowthAmount = 5,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 3, 40, 0)
                };
            case 23:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.crescentPepper,
                    displayName = "Moon Pepper",
                    baseGrowthAmount = 5,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 3, 50, 0)
                };
            case 24:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.cakeRoot,
                    displayName = "Cake Root",
                    baseGrowthAmount = 4,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 4, 0, 0)
                };
            case 25:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.ladyBlossom,
                    displayName = "Lady Blossom",
                    baseGrowthAmount = 4,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 4, 10, 0)
                };
            case 26:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.onionRings,
                    displayName = "Onion Rings",
                    baseGrowthAmount = 4,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 4, 20, 0)
                };
            case 27:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.waspJellyfish,
                    displayName = "Wasp Jellyfish",
                    baseGrowthAmount = 4,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 4, 30, 0)
                };
            case 28:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.cupcake,
                    displayName = "Cupcake",
                    baseGrowthAmount = 4,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 4, 40, 0)
                };
            case 29:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.rubyFruit,
                    displayName = "Ruby Fruit",
                    baseGrowthAmount = 3,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 4, 50, 0)
                };
            // Highest id in the table, with the longest duration arguments (0, 5, 0, 0) and the
            // smallest growth amount of 3.
            case 30:
                return new PlantData
                {
                    tier = id,
                    type = ResourceType.diamondRoot,
                    displayName = "Diamond Root",
                    baseGrowthAmount = 3,
                    minimumGrowthDuration = CustomFunctions.ReturnTimeInSeconds(0, 5, 0, 0)
                };
            // Any id outside 1..30, including 0 and negatives, yields null. The two timing helpers
            // below dereference the result directly, so passing such an id to them throws a
            // NullReferenceException.
            default:
                return null;
        }
    }

    /// <summary>
    /// The expression evaluates left to right as ((duration / globalBonus) * plotBonus) / 1.5, with
    /// both bonuses narrowed from double to float first. A larger globalBonus shortens the result,
    /// while a larger plotBonus lengthens it. For example, a duration of 60 with globalBonus 2 and
    /// plotBonus 1.5 gives 60 / 2 = 30, then 30 * 1.5 = 45, then 45 / 1.5 = 30. A globalBonus of 0
    /// does not throw, because this is float division; it gives positive infinity when the duration
    /// is positive.
    /// </summary>
    public static float GetEffectivePrepTime(int id, double globalBonus, double plotBonus)
    {
        return GetPlantData(id).minimumGrowthDuration / (float)globalBonus * (float)plotBonus / 1.5f;
    }

    /// <summary>
    /// Same calculation as GetEffectivePrepTime but divided by 5 instead of 1.5. For identical
    /// inputs the result is therefore always 1.5 / 5 = 0.3 of the prep time. With the same example
    /// inputs (60, 2, 1.5) it gives 60 / 2 * 1.5 / 5 = 9, against 30 for prep.
    /// </summary>
    public static float GetEffectiveReplantTime(int id, double globalBonus, double plotBonus)
    {
        return GetPlantData(id).minimumGrowthDuration / (float)globalBonus * (float)plotBonus / 5f;
    }

    /// <summary>
    /// Always equal to the lookup id, which lets a caller holding only a record recover the id to
    /// pass back into the static helpers.
    /// </summary>
    public int tier;
    /// <summary>
    /// Links the plant to its ResourceType member. Nothing in this class checks that each type
    /// appears only once, though the shown table uses a different member in every case.
    /// </summary>
    public ResourceType type;

    /// <summary>
    /// Text set per plant in the table and kept separate from the enum member's own name.
    /// </summary>
    public string displayName;
    /// <summary>
    /// Never assigned by GetPlantData, so it is null on every record this class returns unless a
    /// caller sets it afterwards.
    /// </summary>
    public string desc;

    /// <summary>
    /// Declared as double, although every value in the table is a whole number from 3 to 10. The
    /// value is never read inside this class.
    /// </summary>
    public double baseGrowthAmount;
    /// <summary>
    /// Holds the float returned by CustomFunctions.ReturnTimeInSeconds for each entry. It is the
    /// only field the two timing helpers read, so changing a plant's duration scales both its prep
    /// and replant times in proportion.
    /// </summary>
    public float minimumGrowthDuration;
}

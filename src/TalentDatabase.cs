/*
 * Turns a numeric talent ID into a fully populated TalentData, acting as a hard-coded lookup table
 * for the talent tree. GetTalentData switches on the ID and builds a fresh TalentData with an
 * object initializer in the matching case. After the switch it stamps the requested ID onto the
 * object and returns it, so the id on any returned talent equals the argument. IDs with no case,
 * and IDs whose case holds only a break, leave the local null, and the method returns null for
 * them. No state is shared between calls: the class has no fields, and every non-null result is a
 * newly allocated object, so a caller can change the one it gets without affecting any other
 * caller.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour but holds no instance data, and its only member is static, so callers
/// use TalentDatabase.GetTalentData(id) directly without attaching the component to a GameObject or
/// finding an instance in the scene.
/// </summary>
public class TalentDatabase : MonoBehaviour
{
    /// <summary>
    /// Returns a new TalentData for talentID, or null when the ID has no populated case. Each case
    /// only assigns the local and breaks; the shared tail after the switch does the null check and
    /// the id assignment, so a new talent needs only a new case that constructs its data and
    /// breaks. Worked examples: GetTalentData(4) yields a talent with unlockCost 4, perLevelCost 1
    /// and id 4; GetTalentData(76), GetTalentData(500) and GetTalentData(-1) all yield null,
    /// because 76 has an empty case and the other two match no label.
    /// </summary>
    public static TalentData GetTalentData(int talentID)
    {
        // Starts as null so that any ID without a populated case reaches the early return after
        // the switch unchanged. A case that forgets to assign talent therefore behaves exactly
        // like an unknown ID and produces null rather than a half-built object.
        TalentData talent = null;
        // Switches on the raw integer with no default branch, and the lack of a default is what
        // keeps unknown IDs null. C# rejects duplicate case labels at compile time, so each new
        // talent must use an ID that is not yet taken. Members a case does not set in its
        // initializer keep whatever default TalentData declares for them; they are not reset here.
        switch(talentID)
        {
            // IDs 0 to 3 are the only talents with unlockCost 0. Like case 26, they set no
            // unlockedBy, so that member keeps TalentData's own default instead of a list of
            // prerequisite IDs.
            case 0:
                // This is the template for the basic single-stat percent talents. Each per-value
                // array holds one entry: base 0.02, factor 0.97, soft cap at level 20, 0.005 after
                // the soft cap, one ModType.percent, and maxLevel 100. Cases 1, 2 and 3 repeat
                // these numbers exactly and change only the texts, the stat in bonus and
                // classFamily. Case 5 also reuses them despite its higher cost.
                talent = new TalentData{
                    talentName = "Seeing Things",
                    talentDesc = "Increase base perception by [0]",
                    talentQuote = "\"Can't tell if paranoid or actually seeing things others don't.\" - Your Brain",
                    unlockCost = 0,
                    perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.perception},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.97},
                    softcapLevel = new int[]{20},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 100,
                    classFamily = new ClassFamily[]{ClassFamily.Rogue},
                    permanent = false
                        };
            // Every case ends in break because C# forbids falling through from one non-empty case
            // into the next. Leaving the switch here sends control to the shared null check and id
            // assignment at the end of the method.
            break;

            case 1:
                // Same numbers as case 0, but the stat is aptitude and classFamily names the
                // Engineer family. The family array holds exactly one named member, so this talent
                // belongs to a single family.
                talent = new TalentData{
                    talentName = "Coordination",
                    talentDesc = "Increase base aptitude by [0]",
                    talentQuote = "\"Clumsy people make poor blacksmiths.\" - Unknown",
                    unlockCost = 0,
                    perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.aptitude},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.97},
                    softcapLevel = new int[]{20},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 100,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = false
                        };
            break;

            case 2:
                // This is the Magus entry in the opening group of four. It matches case 0 in every
                // numeric member and differs only in its stat (intelligence), its texts and its
                // family.
                talent = new TalentData{
                    talentName = "Big Burning Brain",
                    talentDesc = "Increase base intelligence by [0]",
                    talentQuote = "\"I'm so smart it physically hurts!\" - Some Idiot",
                    unlockCost = 0,
                    perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.intelligence},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.97},
                    softcapLevel = new int[]{20},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 100,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = false
                        };
            break;

            case 3:
                // classFamily = new ClassFamily[1] creates a one-element array whose element is
                // the enum's zero-valued default, not a family named in source. The same form is
                // used on many later talents, for example 5, 10, 11, 12, 16 to 20, 23 and 37. Code
                // that reads classFamily[0] gets that default member for all of them. The array is
                // never empty, so index 0 is always valid here.
                talent = new TalentData{
                    talentName = "Stronky Stronkness",
                    talentDesc = "Increase base attack by [0]",
                    talentQuote = "\"Everyone has a plan until they are punched in the face\" - Mike Tython",
                    unlockCost = 0,
                    perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.attack},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.97},
                    softcapLevel = new int[]{20},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 100,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 4:
                // This is the first talent with prerequisites: unlockedBy lists six IDs, mixing
                // the opening group (0), its neighbours in this tier (5, 6) and the next tier (26
                // to 28). Most talents with IDs 4 to 15 cost 4 to unlock and 1 per level. Most
                // later groups step up to 8/2, 12/3, 16/4, 20/5 and 24/6, while the class unlocks
                // use 25/25. Case 4 also brings in the common 0.98 factor, soft cap 30 and
                // maxLevel 50.
                talent = new TalentData{
                    talentName = "Critical Thinking",
                    talentDesc = "Increase critical hit chance by [0]",
                    talentQuote = "\"When you really think it through, you can hit people where it hurts most.\" - Dr. Fartchi, College Professor",
                    unlockedBy = new int[] {0, 5, 6,             26, 27, 28},
                    unlockCost = 4, perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.critChance},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Rogue},
                    permanent = false
                        };
            break;

            case 5:
                // Sits in the cost-4 tier but keeps case 0's gentler curve (factor 0.97, soft cap
                // 20, maxLevel 100), and its family is the one-element default array. Its
                // unlockedBy contains 69, a much higher ID, so the IDs listed in unlockedBy are
                // not required to be lower than the talent's own ID.
                talent = new TalentData{
                    talentName = "Mulletudify",
                    talentDesc = "Increase base Mulletude by [0]",
                    talentQuote = "\"Well just like whatever, man\" - The Mulledude",
                    unlockedBy = new int[] {0, 4, 26, 27, 29, 69},
                    unlockCost = 4, perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.mulletude},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.97},
                    softcapLevel = new int[]{20},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 100,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 6:
                // This is a Rogue talent in the cost-4 tier with a single stat, exploreBoost, and
                // a single entry in each per-value array. Its unlockedBy crosses into the later
                // cross-family group by listing 70, alongside the Rogue IDs 0, 4, 26, 28 and 30.
                talent = new TalentData{
                    talentName = "Magellan's Sneakers",
                    talentDesc = "Increases adventuring speed [0], or by [1] if this hero's activity is set to adventuring",
                    talentQuote = "\"Adventuring is the key to enlightenment... and getting out of chores around the house\" - Magellan",
                    unlockedBy = new int[] {0, 4, 26, 28, 30, 70},
                    unlockCost = 4, perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.exploreBoost},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Rogue},
                    permanent = false
                        };
            break;

            case 7:
                // This is the Magus counterpart of case 4, with identical numbers (0.02, 0.98,
                // soft cap 30, 0.005, maxLevel 50). Only the stat, maxAP, changes. Its unlockedBy
                // draws on the Magus IDs 2, 8, 9 and 31 to 33.
                talent = new TalentData{
                    talentName = "AP Calculus",
                    talentDesc = "Increase base AP by [0]",
                    talentQuote = "\"Increase your abilities through the power of math!\" - School House Rocks!",
                    unlockedBy = new int[] {2, 8, 9,              31, 32, 33},
                    unlockCost = 4, perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.maxAP},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = false
                        };
            break;

            case 8:
                // Same numbers as case 7, with spirit as the stat. unlockedBy has five Magus IDs
                // plus 71, one of the cross-family talents that require an earlier talent before
                // they can be unlocked.
                talent = new TalentData{
                    talentName = "Smells Like Teen Spirit",
                    talentDesc = "Increase base Spirit by [0]",
                    talentQuote = "\"Is 'Teen Spirit' a euphemism for BO or what?\" - Karen, Concerned Parent",
                    unlockedBy = new int[] {2, 7,                31, 32, 34, 71},
                    unlockCost = 4, perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.spirit},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = false
                        };
            break;

            case 9:
                // This is the first talent with two entries in every per-value array. bonusBase,
                // bonusReduxFactor, softcapLevel, afterSoftCapIncrease and bonusModType each have
                // length 2, and the description carries two placeholders, [0] and [1]. The entries
                // differ in base (0.01 and 0.025) and in post-cap growth (0.002 and 0.005), while
                // factor and soft cap are equal. bonus still names one stat, so the number of
                // stats and the number of per-value entries are set separately.
                talent = new TalentData{
                    talentName = "Math is Hard",
                    talentDesc = "Increase the success rate of opening new portals by [0], and by an extra [1] per hour if this hero's activity is mapmaking",
                    talentQuote = "\"There are two types of people in this world: those who hate math and physchopaths.\" - Most People",
                    unlockedBy = new int[] {2, 7,                31, 33, 35,       70},
                    unlockCost = 4, perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.mapmakerBoost},
                    bonusBase = new double[]{0.01, 0.025},
                    bonusReduxFactor = new double[]{0.98, 0.98},
                    softcapLevel = new int[]{30, 30},
                    afterSoftCapIncrease = new double[]{0.002, 0.005},
                    bonusModType = new ModType[]{ModType.percent, ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = false
                        };
            break;

            case 10:
                // This is a default-family talent in the cost-4 tier, using the common 0.02, 0.98,
                // soft cap 30, maxLevel 50 curve for maxHP. Its unlockedBy lists 3 from the
                // opening group, its neighbours 11 and 12, and the cost-8 talents 16 to 18.
                talent = new TalentData{
                    talentName = "Vitalogy",
                    talentDesc = "Increase base HP by [0]",
                    talentQuote = "\"Can't find a better upgrade name\" - Teddie Vedder, Pearl Jelly",
                    unlockedBy = new int[] {3, 11, 12,      16, 17, 18},
                    unlockCost = 4, perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.maxHP},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 11:
                // Same curve as case 10, with defense as the stat. Its unlockedBy swaps 12 and 18
                // for 19 (a class unlock) and 68 (a cross-family talent).
                talent = new TalentData{
                    talentName = "Defender",
                    talentDesc = "Increase base Defense by [0]",
                    talentQuote = "\"The best defense is the best defense\" - Confustench, Wise Oracle",
                    unlockedBy = new int[] {3, 10,     16, 17, 19,       68},
                    unlockCost = 4, perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.defense},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 12:
                // This two-entry set recurs on the activity-speed talents 15, 23, 27, 32, 43, 52,
                // 59, 98, 128 and 135: bases 0.005 and 0.025, factors 0.98 and 0.98, soft caps 30
                // and 30, post-cap 0.001 and 0.005, both percent. Each of those descriptions has
                // the pattern "[0], or [1] if this hero's activity is set to …", so the second,
                // larger entry goes with the active-activity wording.
                talent = new TalentData{
                    talentName = "Not Hunting, but Gathering",
                    talentDesc = "Increases gathering speed [0], or by [1] if this hero's activity is set to gathering",
                    talentQuote = "\"Farming requires a strong back but no real brains to speak of.\" - Not a Farmer",
                    unlockedBy = new int[] {3, 10,     16, 18, 20,             71},
                    unlockCost = 4, perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.gatherBoost},
                    bonusBase = new double[]{0.005, 0.025},
                    bonusReduxFactor = new double[]{0.98, 0.98},
                    softcapLevel = new int[]{30, 30},
                    afterSoftCapIncrease = new double[]{0.001, 0.005},
                    bonusModType = new ModType[]{ModType.percent, ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 13:
                // This pairs a lower base (0.01) with a factor closer to 1 (0.99). Talents 21, 28,
                // 31, 33 and 53 use the same base and factor. It is Engineer-only and draws its
                // unlockedBy from 1, the Engineer entry of the opening group.
                talent = new TalentData{
                    talentName = "Mulletation Nation",
                    talentDesc = "Increase mullet gain by [0] from all sources",
                    talentQuote = "\"More mullets is never a bad thing\" - Every 80s hair metal band",
                    unlockedBy = new int[] {1, 14, 15,      21, 22, 23},
                    unlockCost = 4, perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.mullets},
                    bonusBase = new double[]{0.01},
                    bonusReduxFactor = new double[]{0.99},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = false
                        };
            break;

            case 14:
                // This is a single-entry Engineer talent on the common 0.02, 0.98, 30, 0.005
                // curve. unlockedBy links the Engineer IDs 1, 13, 21, 22 and 24 and the
                // cross-family ID 68.
                talent = new TalentData{
                    talentName = "Effective Medicines and What Not",
                    talentDesc = "Increased consumable effects by [0] for all heroes when this hero is in the adventuring party",
                    talentQuote = "\"My brother's roommate's friend's cousin's step uncle drank a health potion once and immediately died\" - Anti-potioner",
                    unlockedBy = new int[] {1, 13,     21, 22, 24,          68},
                    unlockCost = 4, perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.itemBoost},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = false
                        };
            break;

            case 15:
                // This is one of the activity-speed talents described at case 12, with buildSpeed
                // as its only stat. Its unlockedBy reaches 69, the cross-family talent that shares
                // the Engineer family.
                talent = new TalentData{
                    talentName = "Home Deprovement",
                    talentDesc = "Increases build speed by [0], or by [1] if this hero's activity is set to building",
                    talentQuote = "\"You can build faster or build better but not both\" - Constructo-philosopher",
                    unlockedBy = new int[] {1, 13,     21, 23, 25,          69},
                    unlockCost = 4, perLevelCost = 1,
                    bonus = new GlobalModTypes[]{GlobalModTypes.buildSpeed},
                    bonusBase = new double[]{0.005, 0.025},
                    bonusReduxFactor = new double[]{0.98, 0.98},
                    softcapLevel = new int[]{30, 30},
                    afterSoftCapIncrease = new double[]{0.001, 0.005},
                    bonusModType = new ModType[]{ModType.percent, ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = false
                        };
            break;

            case 16:
                // This opens the cost-8 tier: unlockCost 8, perLevelCost 2. unlockedBy grows to
                // eight IDs, drawing from the tier below (10 to 12), the same tier (17, 18) and
                // the tier above (37, 46, 49). Its curve has the lower base 0.01 with factor 0.98.
                talent = new TalentData{
                    talentName = "Vigorous Face Punching",
                    talentDesc = "Increase regular attack damage by [0]",
                    talentQuote = "\"Either face punch with vigor or don't face punch at all\" - Vigorous face puncher",
                    unlockedBy = new int[] {10, 11, 12,         17, 18,          37, 46, 49},
                    unlockCost = 8, perLevelCost = 2,
                    bonus = new GlobalModTypes[]{GlobalModTypes.damage},
                    bonusBase = new double[]{0.01},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 17:
                // bonus is created as an empty array, so it has length zero and is not null. Code
                // that iterates bonus finds no stats for this talent, while bonusBase and the
                // other per-value arrays still hold one entry each.
                talent = new TalentData{
                    talentName = "Shop Smart, Shop SM-ARmory-T",
                    talentDesc = "Increases Armory equipment quantity, power, and rarity by [0]",
                    talentQuote = "\"Watch out for off brand swords - those things will snap in half the first time you try to stab a bone giant in the junk\" - Sword Connoisseuf",
                    unlockedBy = new int[] {10, 11, 16,      19,     37, 46, 47},
                    unlockCost = 8, perLevelCost = 2,
                    bonus = new GlobalModTypes[]{},
                    bonusBase = new double[]{0.025},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 18:
                // The initializer sets id = 18, but the tail of the method overwrites id with
                // talentID, so the value written here has no effect on the result. Cases 48, 55,
                // 58, 65 and 999 do the same. The second entry is ModType.flat, with base 5 and
                // 0.3 added after its soft cap, paired with a percent first entry of 0.01. So one
                // talent can mix flat and percent entries, each with its own factor (0.98 and
                // 0.97).
                talent = new TalentData{
                    id = 18,
                    talentName = "Gratuitious Loin Girding",
                    talentDesc = "Gives a [0] chance for an attack buff to start each battle for [1] seconds",
                    talentQuote = "\"Gird your loins for battle and your loins will never be ungirded in battle.\" - Jack Handy",
                    unlockedBy = new int[] {10, 12, 16, 20,      37,     49, 51},
                    unlockCost = 8, perLevelCost = 2,
                    bonus = new GlobalModTypes[]{GlobalModTypes.battleStart},
                    bonusBase = new double[]{0.01, 5},
                    bonusReduxFactor = new double[]{0.98, 0.97},
                    softcapLevel = new int[]{30, 30},
                    afterSoftCapIncrease = new double[]{0.005, .3},
                    bonusModType = new ModType[]{ModType.percent, ModType.flat},
                    maxLevel = 50,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 19:
                // The class unlocks share one shape: unlockCost and perLevelCost both 25, maxLevel
                // 1, permanent true, and no bonus, bonusBase, bonusReduxFactor, softcapLevel or
                // afterSoftCapIncrease. Those members keep TalentData's defaults. Only
                // bonusModType is given, as a one-element array holding the default ModType. Cases
                // 20, 24, 25, 29, 30, 34 and 35 follow this shape, differing in texts, unlockedBy
                // and classFamily.
                talent = new TalentData{
                    talentName = "Unlock Soldier Class",
                    talentDesc = "Unlocks the Solider class for this hero only.  This unlock is PERMANENT (you can never recover these talent points).",
                    talentQuote = "\"Soldiers are among the most dependable warriors in battle, their discipline is second to none.\" - General Hugh Janis",
                    unlockedBy = new int[] {11, 17,     46, 47, 48,              72},
                    unlockCost = 25, perLevelCost = 25,
                    bonusModType = new ModType[1],
                    maxLevel = 1,
                    classFamily = new ClassFamily[1],
                    permanent = true
                        };
            break;

            case 20:
                // Same shape as case 19. Its unlockedBy list (12, 18, 49, 50, 51, 75) takes the
                // gathering and battle-start side of the default-family branch where case 19 took
                // the defense and armory side.
                talent = new TalentData{
                    talentName = "Unlock Barbarian Class",
                    talentDesc = "Unlocks the Barbarian class for this hero only. This unlock is PERMANENT (you can never recover these talent points).",
                    talentQuote = "\"Barbarians are among the least dependable warriors in battle, their discipline is nonexistant.\" - General Hugh Janis",
                    unlockedBy = new int[] {12, 18,     49, 50, 51,               75},
                    unlockCost = 25, perLevelCost = 25,
                    bonusModType = new ModType[1],
                    maxLevel = 1,
                    classFamily = new ClassFamily[1],
                    permanent = true
                        };
            break;

            case 21:
                // This Engineer talent in the cost-8 tier reuses case 13's 0.01 base and 0.99
                // factor. unlockedBy has eight IDs: the cost-4 Engineer IDs 13 to 15, the
                // same-tier 22 and 23, and the cost-12 IDs 36, 42 and 43.
                talent = new TalentData{
                    talentName = "Cutting Wood, Not Cheese",
                    talentDesc = "Increase wood gains from all sources by [0]",
                    talentQuote = "\"Give a man a stick, and he'll have a stick.  Give him an axe, and he'll kill himself trying to catch it while juggling.\" - Unknown Philosopher",
                    unlockedBy = new int[] {13, 14, 15,      22, 23,     36, 42, 43},
                    unlockCost = 8, perLevelCost = 2,
                    bonus = new GlobalModTypes[]{GlobalModTypes.wood},
                    bonusBase = new double[]{0.01},
                    bonusReduxFactor = new double[]{0.99},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = false
                        };
            break;

            case 22:
                // Single-stat Engineer talent on the common 0.02, 0.98, 30, 0.005, maxLevel 50
                // curve, with itemStackSize as its stat. Its unlockedBy includes 24, the Medic
                // class unlock.
                talent = new TalentData{
                    talentName = "Stacked!",
                    talentDesc = "Increase stack size for explore bag, consumables, and materials by [0]",
                    talentQuote = "\"You can always use room for more stuff\" - Hoarders",
                    unlockedBy = new int[] {13, 14, 21,     24,     36, 41, 43},
                    unlockCost = 8, perLevelCost = 2,
                    bonus = new GlobalModTypes[]{GlobalModTypes.itemStackSize},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = false
                        };
            break;

            case 23:
                // bonus names two stats (forgeSpeed and blacksmithCraftRarity), and each per-value
                // array holds two entries with the activity-speed numbers listed at case 12. The
                // family is the one-element default array, although the other cost-8 crafting and
                // material talents around it name Engineer.
                talent = new TalentData{
                    talentName = "Forging Ahead",
                    talentDesc = "Increases crafting speed and rarity [0], or [1] if this hero's activity is set to crafting",
                    talentQuote = "\"Crapping, I mean, crafting rare stuff is hard, you have to strain and push a lot\" - Constipated Crafter",
                    unlockedBy = new int[] {13, 15, 21,     25,     36, 40, 42},
                    unlockCost = 8, perLevelCost = 2,
                    bonus = new GlobalModTypes[]{GlobalModTypes.forgeSpeed, GlobalModTypes.blacksmithCraftRarity},
                    bonusBase = new double[]{0.005, 0.025},
                    bonusReduxFactor = new double[]{0.98, 0.98},
                    softcapLevel = new int[]{30, 30},
                    afterSoftCapIncrease = new double[]{0.001, 0.005},
                    bonusModType = new ModType[]{ModType.percent, ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 24:
                // Same shape as case 19, except that classFamily names Engineer explicitly instead
                // of using the one-element default array. unlockedBy includes 72, the first stance
                // unlock.
                talent = new TalentData{
                    talentName = "Unlock Medic Class",
                    talentDesc = "Unlocks the Medic class for this hero only.  This unlock is PERMANENT (you can never recover these talent points).",
                    talentQuote = "\"Healing the pains of others is among the highest calling known to man\" - Unknown",
                    unlockedBy = new int[] {14, 22,     41, 43, 45,  72},
                    unlockCost = 25, perLevelCost = 25,
                    bonusModType = new ModType[1],
                    maxLevel = 1,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = true
                        };
            break;

            case 25:
                // Mechanic counterpart of case 24, with the same costs and flags. unlockedBy ends
                // in 73, the stance unlock that pairs with the Engineer and Rogue side of the
                // tree.
                talent = new TalentData{
                    talentName = "Unlock Mechanic Class",
                    talentDesc = "Unlocks the Mechanic class for this hero only.  This unlock is PERMANENT (you can never recover these talent points).",
                    talentQuote = "\"Things don't work like they did, but that doesn't mean they don't work\" - Unknown",
                    unlockedBy = new int[] {15, 23,    40, 42, 44,      73},
                    unlockCost = 25, perLevelCost = 25,
                    bonusModType = new ModType[1],
                    maxLevel = 1,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = true
                        };
            break;

            case 26:
                // Like IDs 0 to 3, this sets no unlockedBy, but it costs 8 with perLevelCost 2.
                // Its 0.05 base is the largest percent base among the cost-8 talents.
                talent = new TalentData{
                    talentName = "Cancel Culture",
                    talentDesc = "Increase the chances of this hero canceling an enemy's skill with a regular attack by [0]",
                    talentQuote = "\"Better to tell people what they can do rather than what they can\" - Unknown",
                    unlockCost = 8, perLevelCost = 2,
                    bonus = new GlobalModTypes[]{GlobalModTypes.skillCancelChance},
                    bonusBase = new double[]{0.05},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Rogue},
                    permanent = false
                        };
            break;

            case 27:
                // This Rogue talent uses the activity-speed number set from case 12, with
                // tavernBoost as its one stat. Its talentQuote string is identical to the one on
                // case 59.
                talent = new TalentData{
                    talentName = "Good Help is Hard to Find",
                    talentDesc = "Increase the rarity odds bonus provided by heroes and workers by [0], or by [1] if this hero's activity is set to tavernkeeping",
                    talentQuote = "\"I know the key to defeating R. Lon Blubbard is out there somewhere, somewhere\" - The Bluedy Moos",
                    unlockedBy = new int[] {4, 5,     26, 29,     39,  58, 60},
                    unlockCost = 8, perLevelCost = 2,
                    bonus = new GlobalModTypes[]{GlobalModTypes.tavernBoost},
                    bonusBase = new double[]{0.005, 0.025},
                    bonusReduxFactor = new double[]{0.98, 0.98},
                    softcapLevel = new int[]{30, 30},
                    afterSoftCapIncrease = new double[]{0.001, 0.005},
                    bonusModType = new ModType[]{ModType.percent, ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Rogue},
                    permanent = false
                        };
            break;

            case 28:
                // Uses the 0.01 base and 0.99 factor of case 13. It has a shorter cap than its
                // tier-mates: maxLevel 20 against a softcapLevel of 30.
                talent = new TalentData{
                    talentName = "Rare Finds",
                    talentDesc = "If this hero's activity is set to adventuring, increase the chances of finding rarer equipment from battles by [0]",
                    talentQuote = "\"One man's trash is usually another man's trash, to be honest.\" - One man",
                    unlockedBy = new int[] {4, 6,     26, 30,     39,  59, 61},
                    unlockCost = 8, perLevelCost = 2,
                    bonus = new GlobalModTypes[]{GlobalModTypes.equipmentRarity},
                    bonusBase = new double[]{0.01},
                    bonusReduxFactor = new double[]{0.99},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 20,
                    classFamily = new ClassFamily[]{ClassFamily.Rogue},
                    permanent = false
                        };
            break;

            case 29:
                // Class unlock in the case 19 shape, tagged Rogue. unlockedBy pairs the cost-4 and
                // cost-8 Rogue IDs 5 and 27 with the cost-12 IDs 58, 60 and 62 and the stance
                // unlock 73.
                talent = new TalentData{
                    talentName = "Unlock Bowmaster Class",
                    talentDesc = "Unlocks the Bowmaster class for this hero only.  This unlock is PERMANENT (you can never recover these talent points).",
                    talentQuote = "\"I can shoot the nosehair off that fat guy over there.\" - Bowmaster Bob",
                    unlockedBy = new int[] {5, 27,      58, 60, 62,  73},
                    unlockCost = 25, perLevelCost = 25,
                    bonusModType = new ModType[1],
                    maxLevel = 1,
                    classFamily = new ClassFamily[]{ClassFamily.Rogue},
                    permanent = true
                        };
            break;

            case 30:
                // Rogue class unlock, again in the case 19 shape. Its unlockedBy list (6, 28, 59,
                // 61, 63, 74) mirrors case 29's list on the adventuring side of the Rogue branch.
                talent = new TalentData{
                    talentName = "Unlock Danger Ranger Class",
                    talentDesc = "Unlocks the Danger Ranger class for this hero only.  This unlock is PERMANENT (you can never recover these talent points).",
                    talentQuote = "\"I like nature more than people... like any sane person would.\" - Ranger Rob",
                    unlockedBy = new int[] {6, 28,      59, 61, 63,  74},
                    unlockCost = 25, perLevelCost = 25,
                    bonusModType = new ModType[1],
                    maxLevel = 1,
                    classFamily = new ClassFamily[]{ClassFamily.Rogue},
                    permanent = true
                        };
            break;

            case 31:
                // Magus talent in the cost-8 tier using the 0.01 base and 0.99 factor of case 13,
                // with skillSpeed as its stat. Its eight-ID unlockedBy spans Magus IDs from the
                // cost-4 tier up to 52 and 53.
                talent = new TalentData{
                    talentName = "Faster Caster",
                    talentDesc = "Decrease the time it takes to execute skills by [0]",
                    talentQuote = "\"If you can't do things right, at least do them fast\" - Unknown",
                    unlockedBy = new int[] {7, 8, 9,      32, 33,      38, 52, 53},
                    unlockCost = 8, perLevelCost = 2,
                    bonus = new GlobalModTypes[]{GlobalModTypes.skillSpeed},
                    bonusBase = new double[]{0.01},
                    bonusReduxFactor = new double[]{0.99},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = false
                        };
            break;

            case 32:
                // Magus activity-speed talent using the two-entry set from case 12;
                // alchConvertSpeed is the only stat. unlockedBy links to 34, the Omega Priest
                // class unlock.
                talent = new TalentData{
                    talentName = "Al Kemmy",
                    talentDesc = "Improve the alchemist exchange speed by [0], or [1] if this hero's activity is set to alchemizing",
                    talentQuote = "\"Rearranging atoms?  Not that hard.\" - Arrogant Alchemist",
                    unlockedBy = new int[] {7, 8,     31,    34,    38,  52, 54},
                    unlockCost = 8, perLevelCost = 2,
                    bonus = new GlobalModTypes[]{GlobalModTypes.alchConvertSpeed},
                    bonusBase = new double[]{0.005, 0.025},
                    bonusReduxFactor = new double[]{0.98, 0.98},
                    softcapLevel = new int[]{30, 30},
                    afterSoftCapIncrease = new double[]{0.001, 0.005},
                    bonusModType = new ModType[]{ModType.percent, ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = false
                        };
            break;

            case 33:
                // Single-entry Magus talent using the 0.01 base and 0.99 factor. The description
                // speaks of a reduction while bonusModType is the same ModType.percent used by the
                // increasing talents.
                talent = new TalentData{
                    talentName = "Concentration",
                    talentDesc = "Reduce the chance by [0] this hero's queued skill will be cancelled by an enemy attack",
                    talentQuote = "\"The goal is to keep doing what you were doing even while being punched in the gonads\" - Sensei Smushnuts",
                    unlockedBy = new int[] {7, 9,     31,     35,    38,  53, 55},
                    unlockCost = 8, perLevelCost = 2,
                    bonus = new GlobalModTypes[]{GlobalModTypes.concentration},
                    bonusBase = new double[]{0.01},
                    bonusReduxFactor = new double[]{0.99},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = false
                        };
            break;

            case 34:
                // Magus class unlock in the case 19 shape. Its unlockedBy holds six IDs, ending
                // with 75, the stance unlock tied to the Rogue and Magus families.
                talent = new TalentData{
                    talentName = "Unlock Omega Priest Class",
                    talentDesc = "Unlock the Omega Priest class for this hero only.  This unlock is PERMANENT (you can never recover these talent points).",
                    talentQuote = "\"Come and touch the flowing locks of the OMEGA mullet and be soothed!\" - Priest Pete",
                    unlockedBy = new int[] {8,     32,     52, 54, 56,  75},
                    unlockCost = 25, perLevelCost = 25,
                    bonusModType = new ModType[1],
                    maxLevel = 1,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = true
                        };
            break;

            case 35:
                // Last of the 25-cost class unlocks in this range, tagged Magus. It shares 74 in
                // unlockedBy with case 30, so one stance ID can appear in the lists of class
                // unlocks from different families.
                talent = new TalentData{
                    talentName = "Unlock Arcane Archon Class",
                    talentDesc = "Unlock the Arcane Archon class for this hero only.  This unlock is PERMANENT (you can never recover these talent points).",
                    talentQuote = "\"If at first you don't succeed, nuke the site from orbit... it is the only way to be sure.\" - Ripley",
                    unlockedBy = new int[] {9,     33,  53, 55, 57, 74},
                    unlockCost = 25, perLevelCost = 25,
                    bonusModType = new ModType[1],
                    maxLevel = 1,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = true
                        };
            break;

            case 36:
                // Opens the cost-12 tier on the Engineer side (unlockCost 12, perLevelCost 3).
                // unlockedBy reaches forward to 93, 94 and 95 as well as back to 21 to 23.
                talent = new TalentData{
                    talentName = "Mining Rocks, Not Kicking Them",
                    talentDesc = "Increase ore gains from all sources by [0]",
                    talentQuote = "\"Have you ever tried hitting a rock with a pickaxe?  It sucks... a lot.\" - Couch Surfer",
                    unlockedBy = new int[] {21, 22, 23,       42, 43,     93, 94, 95},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.ore},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = false
                        };
            break;

            case 37:
                // Default-family talent in the cost-12 tier on the common 0.02, 0.98, 30, 0.005,
                // maxLevel 50 curve, with healingSpeed as its stat. unlockedBy spans 16 to 18, 46,
                // 49 and 84 to 86.
                talent = new TalentData{
                    talentName = "Regeneration Nation",
                    talentDesc = "Increase HP regeneration speed for this hero by [0]",
                    talentQuote = "\"Maybe you could try eating some food?  Or sleeping at an inn?\" - RPG Tropes",
                    unlockedBy = new int[] {16, 17, 18,       46, 49,     84, 85, 86},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.healingSpeed},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 38:
                // maxLevel 10 is one of the lowest caps among levelled talents, although the curve
                // (0.02, 0.98, soft cap 30) matches its tier-mates. unlockedBy includes
                // three-digit IDs (111 to 113), so talent IDs are not limited to two digits.
                talent = new TalentData{
                    talentName = "I Like Big SKills!",
                    talentDesc = "Increase AP regeneration speed for this hero by [0]",
                    talentQuote = "\"Generating awesome points from thin air is challenging, you know?\" - Hypotheti Cal",
                    unlockedBy = new int[] {31, 32, 33,     52, 53,     111, 112, 113},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.APregenSpeed},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 10,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = false
                        };
            break;

            case 39:
                // Two entries, one percent and one flat. The flat entry starts at 6 with factor
                // 0.97 and adds 0.5 per level after a soft cap of 27, while the percent entry's
                // soft cap is 30. So each entry of softcapLevel is set independently.
                talent = new TalentData{
                    talentName = "Status Report",
                    talentDesc = "Gives a [0] chance of inflicting a negative status effect for [1] seconds when this hero lands a regular attack",
                    talentQuote = "\"If someone is stupidified, are they even smart enough at that point to know?\" - Philosoturd",
                    unlockedBy = new int[] {26, 27, 28,      58, 59,     102, 103, 104},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.inflictStatusChance},
                    bonusBase = new double[]{0.02, 6},
                    bonusReduxFactor = new double[]{0.98, 0.97},
                    softcapLevel = new int[]{30, 27},
                    afterSoftCapIncrease = new double[]{0.005, 0.5},
                    bonusModType = new ModType[]{ModType.percent, ModType.flat},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Rogue},
                    permanent = false
                        };
            break;

            case 40:
                // High-base Engineer talent: base 0.1, with 0.025 added per level after the soft
                // cap. Both figures are well above the 0.02 and 0.005 pair most single-stat
                // talents use.
                talent = new TalentData{
                    talentName = "Ammo For Days",
                    talentDesc = "Increase the ammo that a turret will have by [0] when created by any character",
                    talentQuote = "\"Shooting more stuff is more better than shooting less stuff, am I right?\" - Some Hick",
                    unlockedBy = new int[] {23, 25,     42, 44,      95, 97, 99},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.ammoQuantity},
                    bonusBase = new double[]{0.1},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.025},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = false
                        };
            break;

            case 41:
                // This entry uses whole numbers throughout: base, factor and post-cap increase are
                // all 1, the soft cap and maxLevel are both 20, and decimalPlaces is set to {0}.
                // Only talents 41, 67, 68, 124, 165 and 176 set decimalPlaces. The rest leave it
                // at TalentData's default. bonusModType is the one-element default array rather
                // than ModType.percent.
                talent = new TalentData{
                    talentName = "Pitching Tents",
                    talentDesc = "Increase the number of heals a medic tent will provide by [0]",
                    talentQuote = "\"The firmer and longer the central pole of the tent is, the more effective it will be.\" - Dr. Richard Johnson",
                    unlockedBy = new int[] {22, 24,     43, 45,      94, 96, 98},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.tentHealQuantity},
                    bonusBase = new double[]{1},
                    bonusReduxFactor = new double[]{1},
                    softcapLevel = new int[]{20},
                    afterSoftCapIncrease = new double[]{1},
                    decimalPlaces = new int[]{0},
                    bonusModType = new ModType[1],
                    maxLevel = 20,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = false
                        };
            break;

            case 42:
                // The soft cap is 50, equal to maxLevel, and the factor is 0.99, so this is the
                // only talent whose soft cap matches a maxLevel of 50.
                talent = new TalentData{
                    talentName = "Lucky Strike",
                    talentDesc = "Increase base Luck by [0]",
                    talentQuote = "\"Luck is merely the manifestation of preparation.  Also, this talent is worthless, which is an affront to our whole profession.\" - Engineers",
                    unlockedBy = new int[] {21, 23, 25,      36, 40,     93, 95, 97},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.luck},
                    bonusBase = new double[]{0.02},
                    bonusReduxFactor = new double[]{0.99},
                    softcapLevel = new int[]{50},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = false
                        };
            break;

            case 43:
                // Engineer activity-speed talent with the case 12 numbers, capped lower at
                // maxLevel 30. unlockedBy links the material talents 21, 22 and 36 and the item
                // talent 41.
                talent = new TalentData{
                    talentName = "As a Matter of Artifact",
                    talentDesc = "Increases artifact charge speed [0], or [1] if this hero's activity is set to artifacts",
                    talentQuote = "\"Honestly, I am more interested in Artifiction.\" - Dad Jokester",
                    unlockedBy = new int[] {21, 22, 24,     36, 41,     93, 94, 96},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.artifactChargeSpeed},
                    bonusBase = new double[]{0.005, 0.025},
                    bonusReduxFactor = new double[]{0.98, 0.98},
                    softcapLevel = new int[]{30, 30},
                    afterSoftCapIncrease = new double[]{0.001, 0.005},
                    bonusModType = new ModType[]{ModType.percent, ModType.percent},
                    maxLevel = 30,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = false
                        };
            break;

            case 44:
                // Costs 12 to unlock but 4 per level, one step above its cost-12 tier-mates. Cases
                // 51, 56 and 63 share this cost pair, the damage stat and the same numbers (0.01,
                // 0.98, soft cap 20, 0.005, maxLevel 20). Their descriptions differ only in which
                // activity level scales the bonus.
                talent = new TalentData{
                    talentName = "Building Strength",
                    talentDesc = "Increase this hero's regular attack damage by [0] for each level they have in the building activity",
                    talentQuote = "\"Building stuff gives you better insight into how to knock things (and people) down.\" - Combat Philosopher",
                    unlockedBy = new int[] {25, 40,     77,  97, 99, 101},
                    unlockCost = 12, perLevelCost = 4,
                    bonus = new GlobalModTypes[]{GlobalModTypes.damage},
                    bonusBase = new double[]{0.01},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{20},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 20,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = false
                        };
            break;

            case 45:
                // Uses base 0.1 with factor 0.98, soft cap 20 and maxLevel 20. So the soft cap is
                // reached at the maximum level.
                talent = new TalentData{
                    talentName = "Potions o' Plenty",
                    talentDesc = "Increase the odds of receiving consumables from battle by [0] -only- if this hero is in the combat party",
                    talentQuote = "\"Generally speaking, you want nothing to do with liquids that come from something that recently died.\" - Dr. Richard Johnson",
                    unlockedBy = new int[] {24, 41,     76,  96, 98, 100},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.dropRate},
                    bonusBase = new double[]{0.1},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{20},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 20,
                    classFamily = new ClassFamily[]{ClassFamily.Engineer},
                    permanent = false
                        };
            break;

            case 46:
                // bonus names two stats, attack and defense, while each per-value array holds one
                // entry. Talents 58, 95 and 113 use the same form and the same numbers (0.03,
                // 0.98, soft cap 30, 0.005, maxLevel 30) for their own stat pairs.
                talent = new TalentData{
                    talentName = "Strength Through Fashion",
                    talentDesc = "Increase the amount of attack and defense that equipment provides this hero by [0]",
                    talentQuote = "\"It isn't just what you wear, it is how you wear it.\" - Fashionista",
                    unlockedBy = new int[] {16, 17, 19,       37, 47,      84, 85, 87},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.attack,GlobalModTypes.defense},
                    bonusBase = new double[]{0.03},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 30,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 47:
                // Two stats (battleStandardEffectiveness, battleStandardDuration) and two entries
                // per array. The entries have bases 0.03 and 0.05 and share factor, soft cap and
                // post-cap growth. maxLevel is 30.
                talent = new TalentData{
                    talentName = "Bearer of Bad News",
                    talentDesc = "Increase the effectiveness and duration of battle standards by [0]",
                    talentQuote = "\"Why do flags make a difference in combat?  Who cares, flags are awesome!\" - Dr. Celdon Shooper",
                    unlockedBy = new int[] {17, 19,       46, 48,   85, 87, 89},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.battleStandardEffectiveness,GlobalModTypes.battleStandardDuration},
                    bonusBase = new double[]{0.03, 0.05},
                    bonusReduxFactor = new double[]{0.98, 0.98},
                    softcapLevel = new int[]{30, 30},
                    afterSoftCapIncrease = new double[]{0.005, 0.005},
                    bonusModType = new ModType[]{ModType.percent,ModType.percent},
                    maxLevel = 30,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 48:
                // As in case 18, the initializer id is replaced by talentID at the end of the
                // method. The stat is GlobalModTypes.unlock; the curve has base 0.05, factor 0.97,
                // soft cap 20 and 0.01 after it.
                talent = new TalentData{
                    id = 48,
                    talentName = "Tactical Superiority",
                    talentDesc = "If this hero is in the adventure party, all heroes start combat with their action guage [0] full",
                    talentQuote = "\"Tactics are the currency with which battles are bought\" - Combat metaphor guy",
                    unlockedBy = new int[] {19, 47,      76,  87, 89, 91},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.unlock},
                    bonusBase = new double[]{0.05},
                    bonusReduxFactor = new double[]{0.97},
                    softcapLevel = new int[]{20},
                    afterSoftCapIncrease = new double[]{0.01},
                    bonusModType = new ModType[]{ModType.percent, ModType.percent},
                    maxLevel = 30,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 49:
                // Crit-damage talent with the largest post-cap increase in its tier, 0.06. It
                // pairs base 0.1 and factor 0.99 with an unusual soft cap of 24 and maxLevel 30.
                talent = new TalentData{
                    talentName = "This Damage is a Critical",
                    talentDesc = "Increase critical damage by [0]",
                    talentQuote = "\"Sippin' on straight crits, let the damage slide over me\" - 42 Pilots ",
                    unlockedBy = new int[] {16, 18, 20,       37,  49, 50, 84, 86, 88},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.critDamage},
                    bonusBase = new double[]{0.1},
                    bonusReduxFactor = new double[]{0.99},
                    softcapLevel = new int[]{24},
                    afterSoftCapIncrease = new double[]{0.06},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 30,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 50:
                // Default-family talent with a low 0.01 base on the common 0.98 factor and soft
                // cap 30, capped at maxLevel 30. unlockedBy spans 18, 20, 49, 51 and 86 to 90.
                talent = new TalentData{
                    talentName = "Deflectors to Full Power",
                    talentDesc = "Gives a [0] chance for regular attacks to be shrugged off by this hero for no dmage",
                    talentQuote = "\"I'm giving her all she's got, Captain!.\" - Snotty",
                    unlockedBy = new int[] {18, 20,  49, 51,       86, 88, 90},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.deflectDamage},
                    bonusBase = new double[]{0.01},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 30,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 51:
                // Same costs and numbers as case 44. Here the damage bonus is described as scaling
                // with gathering level. unlockedBy links 20, the Barbarian unlock, and 79.
                talent = new TalentData{
                    talentName = "Strength Through Hoarding",
                    talentDesc = "Increase this hero's damage by [0] for each gathering level they have",
                    talentQuote = "\"The more stuff you have, the better you are - everyone knows this.\" - Wall Street Bro",
                    unlockedBy = new int[] {20, 50,      79,  88, 90, 92},
                    unlockCost = 12, perLevelCost = 4,
                    bonus = new GlobalModTypes[]{GlobalModTypes.damage},
                    bonusBase = new double[]{0.01},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{20},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 20,
                    classFamily = new ClassFamily[1],
                    permanent = false
                        };
            break;

            case 52:
                // Magus activity-speed talent with the case 12 number set, with researchSpeed as
                // its stat and maxLevel 30. unlockedBy ties it to 34, 38 and 54 within the Magus
                // branch.
                talent = new TalentData{
                    talentName = "The Researchinator",
                    talentDesc = "Increases research speed [0], or [1] if this hero's activity is set to research",
                    talentQuote = "\"You know what helps quality research?  Being in a hurry.\" - Lazy Researcher",
                    unlockedBy = new int[] {31, 32, 34,      38, 54,      111, 112, 114},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.researchSpeed},
                    bonusBase = new double[]{0.005, 0.025},
                    bonusReduxFactor = new double[]{0.98, 0.98},
                    softcapLevel = new int[]{30, 30},
                    afterSoftCapIncrease = new double[]{0.001, 0.005},
                    bonusModType = new ModType[]{ModType.percent, ModType.percent},
                    maxLevel = 30,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = false
                        };
            break;

            case 53:
                // Magus talent on the 0.01 base and 0.99 factor, keeping maxLevel 50 while most of
                // its cost-12 Magus tier-mates stop at 30 or 20.
                talent = new TalentData{
                    talentName = "Ey Oh Weeeee",
                    talentDesc = "Increase the damage of this hero's skills that target all enemies by [0]",
                    talentQuote = "\"Collateral damage?  Never heard of it.\" - War Criminal",
                    unlockedBy = new int[] {31, 33, 35,      38, 55,       111, 113, 115},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.AOEdamage},
                    bonusBase = new double[]{0.01},
                    bonusReduxFactor = new double[]{0.99},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = false
                        };
            break;

            case 54:
                // bonus = new GlobalModTypes[1] gives a one-element array holding the default
                // GlobalModTypes member, not a stat named in source. Talents 64 to 67, 69, 70, 84,
                // 86, 102, 104 and 114 use the same form. The 0.5 base with 0.1 added after a soft
                // cap of 21 gives this talent the highest base in its tier.
                talent = new TalentData{
                    talentName = "AP Transference",
                    talentDesc = "When this hero uses a skill, gain [0] of the AP cost as HP",
                    talentQuote = "\"Mystical energies can be channeled in a variety of ways, the most basic is healing.\" - Mystical Expert",
                    unlockedBy = new int[] {32, 34, 52,      56, 112, 114, 116},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[1],
                    bonusBase = new double[]{0.5},
                    bonusReduxFactor = new double[]{0.97},
                    softcapLevel = new int[]{21},
                    afterSoftCapIncrease = new double[]{0.1},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 30,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = false
                        };
            break;

            case 55:
                // The initializer id is again superseded by talentID. There are two percent
                // entries: 0.025 with factor 0.98 and 0.05 with factor 0.97. Both have soft cap 20
                // and 0.01 growth after it, matching the two placeholders in the description.
                talent = new TalentData{
                    id = 55,
                    talentName = "Inefficient Power",
                    talentDesc = "Skills are [0] more powerful, but cost [1] more to cast",
                    talentQuote = "\"One way to describe it is: more horsepower but worse gas mileage\" - Car Metaphor Guy",
                    unlockedBy = new int[] {33, 35, 53,      57, 113, 115, 117},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.skillDamage},
                    bonusBase = new double[]{0.025, 0.05},
                    bonusReduxFactor = new double[]{0.98, 0.97},
                    softcapLevel = new int[]{20, 20},
                    afterSoftCapIncrease = new double[]{0.01, 0.01},
                    bonusModType = new ModType[]{ModType.percent, ModType.percent},
                    maxLevel = 30,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = false
                        };
            break;

            case 56:
                // Same costs and numbers as case 44, here scaling with research level. unlockedBy
                // draws on 34, 54, 79 and 114 to 118.
                talent = new TalentData{
                    talentName = "Discover More Smash More",
                    talentDesc = "Increase this hero's damage [0] for each research level they have",
                    talentQuote = "\"Back in my day television was called books.\" - Grandpa",
                    unlockedBy = new int[] {34, 54,      79,  114, 116, 118},
                    unlockCost = 12, perLevelCost = 4,
                    bonus = new GlobalModTypes[]{GlobalModTypes.damage},
                    bonusBase = new double[]{0.01},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{20},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 20,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = false
                        };
            break;

            case 57:
                // Magus talent with base 0.04, factor 0.98, soft cap 20 and maxLevel 20, with
                // dodgeChance as its stat. It shares the 12/4 cost pair with cases 44, 51, 56 and
                // 63.
                talent = new TalentData{
                    talentName = "Illusion Weaving",
                    talentDesc = "Increase the hero's dodge chance by [0] while executing skills",
                    talentQuote = "\"Maybe there is a point to all that hand waving mumbo jumbo?\" - Combat Philosopher",
                    unlockedBy = new int[] {35, 55,      78,  115, 117, 119},
                    unlockCost = 12, perLevelCost = 4,
                    bonus = new GlobalModTypes[]{GlobalModTypes.dodgeChance},
                    bonusBase = new double[]{0.04},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{20},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 20,
                    classFamily = new ClassFamily[]{ClassFamily.Magus},
                    permanent = false
                        };
             break;

             case 58:
                 // The id written in the initializer is overwritten at the end of the method. This
                 // talent follows the case 46 form with the pair mulletude and perception on the
                 // Rogue side.
                 talent = new TalentData{
                    id = 58,
                    talentName = "Dress for Success",
                    talentDesc = "Increase the amount of perception and mulletude that equipment provides this hero by [0]",
                    talentQuote = "\"I am the Senate.\" - Chancellor Ovaltine",
                    unlockedBy = new int[] {26, 27, 29,       39, 60, 102, 103, 105},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.mulletude,GlobalModTypes.perception},
                    bonusBase = new double[]{0.03},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 30,
                    classFamily = new ClassFamily[]{ClassFamily.Rogue},
                    permanent = false
                        };
             break;

             case 59:
                 // Rogue activity-speed talent with the case 12 numbers. unlockedBy holds nine
                 // IDs, among the longest lists in the table.
                 talent = new TalentData{
                    talentName = "Going Where No One Has Gone",
                    talentDesc = "Increase expedition speed [0], or [1] if this hero's activity is set to expeditioning",
                    talentQuote = "\"I know the key to defeating R. Lon Blubbard is out there somewhere, somewhere\" - The Bluedy Moos",
                    unlockedBy = new int[] {26, 28, 30,       39, 61, 63,  102, 104, 106},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.expedSpeed},
                    bonusBase = new double[]{0.005, 0.025},
                    bonusReduxFactor = new double[]{0.98, 0.98},
                    softcapLevel = new int[]{30, 30},
                    afterSoftCapIncrease = new double[]{0.001, 0.005},
                    bonusModType = new ModType[]{ModType.percent, ModType.percent},
                    maxLevel = 50,
                    classFamily = new ClassFamily[]{ClassFamily.Rogue},
                    permanent = false
                        };
            break;

            case 60:
                // Single-entry Rogue talent with base 0.03, factor 0.98, soft cap 30 and maxLevel
                // 30. Its stat is critChance, the same stat used by case 4.
                talent = new TalentData{
                    talentName = "Doing the Splits",
                    talentDesc = "Regular attacks have a [0] chance to be duplicated onto another enemy in combat",
                    talentQuote = "\"Not that kind of split you idiot!\" - Bowling Coach",
                    unlockedBy = new int[] {27, 29,  58, 62,       103, 105, 107},
                    unlockCost = 12, perLevelCost = 3,
                    bonus = new GlobalModTypes[]{GlobalModTypes.critChance},
                    bonusBase = new double[]{0.03},
                    bonusReduxFactor = new double[]{0.98},
                    softcapLevel = new int[]{30},
                    afterSoftCapIncrease = new double[]{0.005},
                    bonusModType = new ModType[]{ModType.percent},
                    maxLevel = 30,
                    classFamily = new ClassFamily[]{ClassFamily.Rogue},
                    permanent = false
                        };
                break;

                case 61:
                    // Uses the same stat pair as case 58 (mulletude, perception) with a higher
                    // base of 0.05, and otherwise the same curve and maxLevel 30.
                    talent = new TalentData{
                        talentName = "Animal Magnetism",
                        talentDesc = "Animals called forth to help you in battle are [0] stronger",
                        talentQuote = "\"Crikey!  Depending on wild animals is risky - be sure to not get eaten.\" - Steve Irwin",
                        unlockedBy = new int[] {28, 30, 59,       63, 104, 106, 108},
                        unlockCost = 12, perLevelCost = 3,
                        bonus = new GlobalModTypes[]{GlobalModTypes.mulletude,GlobalModTypes.perception},
                        bonusBase = new double[]{0.05},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{30},
                        afterSoftCapIncrease = new double[]{0.005},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 30,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue},
                        permanent = false
                            };
                break;

                case 62:
                    // Rogue talent with the same numbers as case 60 and the same critChance stat.
                    // Only the texts and unlockedBy differ.
                    talent = new TalentData{
                        talentName = "Stay on Target",
                        talentDesc = "Each non-crit by this hero will increase the chance of a crit by [0].  A crit will reset this bonus.",
                        talentQuote = "\"If at first you don't succeed, keep failing, I guess.\" - Some Pathetic Guy",
                        unlockedBy = new int[] {29, 60,      77,  105, 107, 109},
                        unlockCost = 12, perLevelCost = 3,
                        bonus = new GlobalModTypes[]{GlobalModTypes.critChance},
                        bonusBase = new double[]{0.03},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{30},
                        afterSoftCapIncrease = new double[]{0.005},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 30,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue},
                        permanent = false
                            };
                break;

                case 63:
                    // Same costs and numbers as case 44, here scaling with expeditioning level,
                    // tagged Rogue.
                    talent = new TalentData{
                        talentName = "Exploratory Power",
                        talentDesc = "Increase this hero's damage by [0] for each expeditioning level they have",
                        talentQuote = "\"The more you've traveled the more you know, and the more you know the more you can whoop on people.\" - Combat Philosopher",
                        unlockedBy = new int[] {30, 61,      78,  106, 108, 110},
                        unlockCost = 12, perLevelCost = 4,
                        bonus = new GlobalModTypes[]{GlobalModTypes.damage},
                        bonusBase = new double[]{0.01},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.005},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 20,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue},
                        permanent = false
                            };
                break;

                case 64:
                    // Cases 64 to 67 form their own group: unlockedBy is the single value 999,
                    // they cost 10 to unlock and 3 per level, and classFamily names two families,
                    // so each belongs to both. 999 also has a case of its own at the end of the
                    // switch. bonusModType is the one-element default array here.
                    talent = new TalentData{
                        talentName = "Inspired Constructication",
                        talentDesc = "Each time this hero lands a killing blow, one construction effort is advanced by [0] seconds",
                        talentQuote = "\"Sometimes watching others achieve glory can inspire greatness in oneself.\" - Unknown Philosopher",
                        unlockedBy = new int[] {999},
                        unlockCost = 10, perLevelCost = 3,
                        bonus = new GlobalModTypes[1],
                        bonusBase = new double[]{0.5},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.005},
                        bonusModType = new ModType[1],
                        maxLevel = 20,
                        classFamily = new ClassFamily[]{ClassFamily.Brawler, ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 65:
                    // The initializer id is overwritten at the end of the method, as in case 18.
                    // Apart from the text and the family pair (Rogue and Engineer), the numbers
                    // match case 64 exactly.
                    talent = new TalentData{
                        id = 65,
                        talentName = "Charge It Like It's Hot!",
                        talentDesc = "Each time this hero uses an item, ALL charging artifacts receive [0] seconds of charge",
                        talentQuote = "\"How artifacts receive charge at all is an enduring mystery.  Kinda like how leftover pizza is so good.\" - Philosopher",
                        unlockedBy = new int[] {999},
                        unlockCost = 10, perLevelCost = 3,
                        bonus = new GlobalModTypes[1],
                        bonusBase = new double[]{0.5},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.005},
                        bonusModType = new ModType[1],
                        maxLevel = 20,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue, ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 66:
                    // Same group shape as case 64, with a base of 1 instead of 0.5, tagged Rogue
                    // and Magus.
                    talent = new TalentData{
                        talentName = "Feet Wings",
                        talentDesc = "Each time this hero lands a critical hit, a random expedition will get [0] seconds of progress",
                        talentQuote = "\"Hermes' Sandals seem really impractical - how could those tiny wings allow smoeone to fly?\" - Hack Jandy",
                        unlockedBy = new int[] {999},
                        unlockCost = 10, perLevelCost = 3,
                        bonus = new GlobalModTypes[1],
                        bonusBase = new double[]{1},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.005},
                        bonusModType = new ModType[1],
                        maxLevel = 20,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue, ClassFamily.Magus},
                        permanent = false
                            };
                break;

                case 67:
                    // Same group shape, with 0.05 growth after the soft cap, ten times case 64's
                    // figure, and decimalPlaces {2} set.
                    talent = new TalentData{
                        talentName = "The Mind's Eye",
                        talentDesc = "Every time this hero uses a skill, one research effort is advanced by [0] seconds",
                        talentQuote = "\"The brain is quite powerful and sometimes can have a mind of its own.\" - Dr. Sigmold Fraud",
                        unlockedBy = new int[] {999},
                        unlockCost = 10, perLevelCost = 3,
                        bonus = new GlobalModTypes[1],
                        bonusBase = new double[]{0.5},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.05},
                        decimalPlaces = new int[]{2},
                        bonusModType = new ModType[1],
                        maxLevel = 20,
                        classFamily = new ClassFamily[]{ClassFamily.Brawler, ClassFamily.Magus},
                        permanent = false
                            };
                break;

                case 68:
                    // This is the first entry with requiredForUnlock. Here it holds the same
                    // single ID as unlockedBy. Cases 68 to 71 pair one to one with 64 to 67: 68
                    // needs 64, 69 needs 65, 70 needs 66 and 71 needs 67. The description holds a
                    // [*] placeholder as well as [0]. The cost pair is 15 and 5.
                    talent = new TalentData{
                        talentName = "Brown (nose) Smithing",
                        talentDesc = "Increase all stats of this hero by [0] for each level of the blacksmith -> current bonus: [*]",
                        talentQuote = "\"It takes strength and skill to be a good blacksmith and just a mouth to criticize one.\" - Philosopher",
                        unlockedBy = new int[] {64},
                        requiredForUnlock = new int[]{64},
                        unlockCost = 15, perLevelCost = 5,
                        bonus = new GlobalModTypes[]{GlobalModTypes.allstats},
                        bonusBase = new double[]{0.5},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.1},
                        decimalPlaces = new int[]{2},
                        bonusModType = new ModType[1],
                        maxLevel = 20,
                        classFamily = new ClassFamily[]{ClassFamily.Brawler, ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 69:
                    // Two entries with the flat one first: base 6 (flat, factor 0.97) and 0.04
                    // (percent, factor 0.98). Both soft caps are 20 and both add 0.001 after them.
                    // perLevelCost is 4 here against case 68's 5.
                    talent = new TalentData{
                        talentName = "Killbuffer",
                        talentDesc = "Whenever this hero kills an enemy, a random hero will get a random buff for [0] seconds and [1] effect",
                        talentQuote = "\"I want your weapons, your secrets, it’s all mine now.\" - Erik Killbuffer",
                        unlockedBy = new int[] {65},
                        requiredForUnlock = new int[]{65},
                        unlockCost = 15, perLevelCost = 4,
                        bonus = new GlobalModTypes[1],
                        bonusBase = new double[]{6, 0.04},
                        bonusReduxFactor = new double[]{0.97, 0.98},
                        softcapLevel = new int[]{20,20},
                        afterSoftCapIncrease = new double[]{0.001,0.001},
                        bonusModType = new ModType[]{ModType.flat,ModType.percent},
                        maxLevel = 20,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue,ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 70:
                    // Requires 66 in both lists. There are two percent entries with base 0.1 each
                    // and matching factors, soft caps and post-cap growth. bonus is the
                    // one-element default array.
                    talent = new TalentData{
                        talentName = "Weaponized Syphillis",
                        talentDesc = "Skills have a [0] greater chance of causing negative status effects and those effects last [1] longer",
                        talentQuote = "\"Some civilizations were known to lauch rotting carcasses into their enemies' midst for fun and profit.\" - Historian",
                        unlockedBy = new int[] {66},
                        requiredForUnlock = new int[]{66},
                        unlockCost = 15, perLevelCost = 4,
                        bonus = new GlobalModTypes[1],
                        bonusBase = new double[]{0.1,0.1},
                        bonusReduxFactor = new double[]{0.98, 0.98},
                        softcapLevel = new int[]{20,20},
                        afterSoftCapIncrease = new double[]{0.001,0.001},
                        bonusModType = new ModType[]{ModType.percent,ModType.percent},
                        maxLevel = 20,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue,ClassFamily.Magus},
                        permanent = false
                            };
                break;

                case 71:
                    // Requires 67. bonus names attack and intelligence while each per-value array
                    // has a single entry of base 0.015.
                    talent = new TalentData{
                        talentName = "Strong Mind Stong Body",
                        talentDesc = "Increase Attack and Intelligence by [0] of the base of each other",
                        talentQuote = "\"A strong body begets a strong mind and verse vice-a\" - Dr. Richard Johnson",
                        unlockedBy = new int[] {67},
                        requiredForUnlock = new int[]{67},
                        unlockCost = 15, perLevelCost = 4,
                        bonus = new GlobalModTypes[]{GlobalModTypes.attack, GlobalModTypes.intelligence},
                        bonusBase = new double[]{0.015},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.001},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 20,
                        classFamily = new ClassFamily[]{ClassFamily.Brawler, ClassFamily.Magus},
                        permanent = false
                            };
                break;

                case 72:
                    // The stance unlocks 72 to 75 use the two lists differently: unlockedBy holds
                    // three IDs (here a class unlock, another class unlock and a cross-family
                    // talent), while requiredForUnlock holds one of 64 to 67. The pairing is 72 to
                    // 64, 73 to 65, 74 to 66 and 75 to 67. They keep the 25/25 cost, maxLevel 1
                    // and permanent flag of the class unlocks, but set bonus to {unlock} and name
                    // two families.
                    talent = new TalentData{
                        talentName = "Let's Get Stoned (Stance)",
                        talentDesc = "Unlock the Stone Stance for this hero.  This unlock is PERMANENT (you can never recover these talent points).",
                        talentQuote = "\"Let's reclaim the term 'Stoner' for good!\" - Some Stoner",
                        unlockedBy = new int[] {19, 24, 68},
                        requiredForUnlock = new int[]{64},
                        unlockCost = 25, perLevelCost = 25,
                        bonus = new GlobalModTypes[]{GlobalModTypes.unlock},
                        bonusModType = new ModType[1],
                        maxLevel = 1,
                        classFamily = new ClassFamily[]{ClassFamily.Brawler, ClassFamily.Engineer},
                        permanent = true
                            };
                break;

                case 73:
                    // Stance unlock requiring 65. unlockedBy lists 25, 29 and 69, which are the
                    // Mechanic and Bowmaster unlocks plus the talent tied to 65.
                    talent = new TalentData{
                        talentName = "Smokin' in the Boys Room",
                        talentDesc = "Unlock the Smoke Stance for this hero.  This unlock is PERMANENT (you can never recover these talent points).",
                        talentQuote = "\"Smooooooooooookin'!\" - The Mask",
                        unlockedBy = new int[] {25, 29, 69},
                        requiredForUnlock = new int[]{65},
                        unlockCost = 25, perLevelCost = 25,
                        bonus = new GlobalModTypes[]{GlobalModTypes.unlock},
                        bonusModType = new ModType[1],
                        maxLevel = 1,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue,ClassFamily.Engineer},
                        permanent = true
                            };
                break;

                case 74:
                    // Stance unlock requiring 66. unlockedBy lists 30, 35 and 70.
                    talent = new TalentData{
                        talentName = "Lightning Crashes",
                        talentDesc = "Unlock the Lightning Stance for this hero.  This unlock is PERMANENT (you can never recover these talent points).",
                        talentQuote = "\"We're going to just be throwing copper all up in here!\" - Live",
                        unlockedBy = new int[] {30, 35, 70},
                        requiredForUnlock = new int[]{66},
                        unlockCost = 25, perLevelCost = 25,
                        bonus = new GlobalModTypes[]{GlobalModTypes.unlock},
                        bonusModType = new ModType[1],
                        maxLevel = 1,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue,ClassFamily.Magus},
                        permanent = true
                            };
                break;

                case 75:
                    // Stance unlock requiring 67. unlockedBy lists 20, 34 and 71.
                    talent = new TalentData{
                        talentName = "Meditative State",
                        talentDesc = "Unlock the Meditative Stance for this hero.  This unlock is PERMANENT (you can never recover these talent points).",
                        talentQuote = "\"The key to long life is meditation and Yoga!\" - Health Nut",
                        unlockedBy = new int[] {20, 34, 71},
                        requiredForUnlock = new int[]{67},
                        unlockCost = 25, perLevelCost = 25,
                        bonus = new GlobalModTypes[]{GlobalModTypes.unlock},
                        bonusModType = new ModType[1],
                        maxLevel = 1,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue,ClassFamily.Magus},
                        permanent = true
                            };
                break;

                // A case with only a break leaves talent null, so GetTalentData returns null for
                // 76 to 79 just as for an unknown ID. Any lookup of these IDs, including ones read
                // from another talent's unlockedBy, has to handle null. The same applies to every
                // other bare case further down.
                case 76: break;
                case 77: break;
                case 78: break;
                case 79: break;
                // Class unlocks 80 to 83 each list four IDs in requiredForUnlock: two class
                // unlocks from the 25-cost group, one of 64 to 67 and the matching stance from 72
                // to 75. For example, 80 needs 19, 24, 64 and 72. Both costs are 9999, maxLevel is
                // 1, permanent is true, and two families are named.
                case 80:
                    talent = new TalentData{
                        talentName = "Unlock Master Monk Class",
                        talentDesc = "Unlock the Master Monk class for this hero only.  This unlock is PERMANENT (you can never recover these talent points).",
                        talentQuote = "\"It's such a sweet sensation to punch dudes really hard\" - Monky Mark (of the Munky Bunch)",
                        unlockedBy = new int[] {76, 91, 100, 120},
                        requiredForUnlock = new int[]{19, 24, 64, 72},
                        unlockCost = 9999, perLevelCost = 9999,
                        bonusModType = new ModType[1],
                        maxLevel = 1,
                        classFamily = new ClassFamily[]{ClassFamily.Engineer,ClassFamily.Brawler},
                        permanent = true
                            };
                break;


                case 81:
                    // Same shape as case 80. requiredForUnlock is 25, 29, 65 and 73, the Mechanic
                    // and Bowmaster unlocks, the 65 talent and its stance.
                    talent = new TalentData{
                        talentName = "Unlock Assassassin Class",
                        talentDesc = "Unlock the Assassassin class for this hero only.  This unlock is PERMANENT (you can never recover these talent points).",
                        talentQuote = "\"Assassassin's are like fine dining while other fighters are like cheap buffets\" - Combat Philosopher",
                        unlockedBy = new int[] {77, 101, 109, 121},
                        requiredForUnlock = new int[]{25, 29, 65, 73},
                        unlockCost = 9999, perLevelCost = 9999,
                        bonusModType = new ModType[1],
                        maxLevel = 1,
                        classFamily = new ClassFamily[]{ClassFamily.Engineer,ClassFamily.Rogue},
                        permanent = true
                            };
                break;


                case 82:
                    // Same shape as case 80. requiredForUnlock is 30, 35, 66 and 74, tagged Magus
                    // and Rogue.
                    talent = new TalentData{
                        talentName = "Unlock Cursed Necromancer Class",
                        talentDesc = "Unlock the Cursed Necromancer class for this hero only.  This unlock is PERMANENT (you can never recover these talent points).",
                        talentQuote = "\"\" - Combat Philosopher",
                        unlockedBy = new int[] {78, 110, 119, 122},
                        requiredForUnlock = new int[]{30, 35, 66, 74},
                        unlockCost = 9999, perLevelCost = 9999,
                        bonusModType = new ModType[1],
                        maxLevel = 1,
                        classFamily = new ClassFamily[]{ClassFamily.Magus,ClassFamily.Rogue},
                        permanent = true
                            };
                break;


                case 83:
                    // Same shape as case 80. requiredForUnlock is 20, 34, 67 and 75, tagged Magus
                    // and Brawler.
                    talent = new TalentData{
                        talentName = "Unlock Holy Paladin Class",
                        talentDesc = "Unlock the Holy Paladin class for this hero only.  This unlock is PERMANENT (you can never recover these talent points).",
                        talentQuote = "\"It should be 'Holey Paladin' because we lance things full of holes\" - Paladin Paul",
                        unlockedBy = new int[] {79, 92, 118, 123},
                        requiredForUnlock = new int[]{20, 34, 67, 75},
                        unlockCost = 9999, perLevelCost = 9999,
                        bonusModType = new ModType[1],
                        maxLevel = 1,
                        classFamily = new ClassFamily[]{ClassFamily.Magus, ClassFamily.Brawler},
                        permanent = true
                            };
                break;

                case 84:
                    // Opens the cost-16 tier on the default-family side (unlockCost 16,
                    // perLevelCost 4). bonus is the one-element default array; the curve has base
                    // 0.015, factor 0.98, soft cap 20, 0.001 after it and maxLevel 20.
                    talent = new TalentData{
                        talentName = "Wings Like Eagles",
                        talentDesc = "Reduce the time required for the next action after a regular attack by [0]",
                        talentQuote = "\"When Swords Fly.\" - Famous Prince Song",
                        unlockedBy = new int[] {37, 46, 49,      85, 86,     124, 125, 126},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[1],
                        bonusBase = new double[]{0.015},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.001},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 20,
                        classFamily = new ClassFamily[1],
                        permanent = false
                            };
                break;

                case 85:
                    // Two percent entries (0.03 and 0.05) with factor 0.97 and a soft cap of 25
                    // each, under the single stat unlock. maxLevel is 50, high for this tier.
                    talent = new TalentData{
                        talentName = "Shield Bash",
                        talentDesc = "Provides a [0] chance to block [1] of incoming damage from a regular attack and reflect it onto the attacker",
                        talentQuote = "\"Not much is more satifying than bashing a dude on the head with the thing you ostensibly use for defense.\" - Brawler Bro",
                        unlockedBy = new int[] {37, 46, 47,      84, 87,      124, 125, 127},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[]{GlobalModTypes.unlock},
                        bonusBase = new double[]{0.03, 0.05},
                        bonusReduxFactor = new double[]{0.97, 0.97},
                        softcapLevel = new int[]{25,25},
                        afterSoftCapIncrease = new double[]{0.004,0.005},
                        bonusModType = new ModType[]{ModType.percent,ModType.percent},
                        maxLevel = 50,
                        classFamily = new ClassFamily[1],
                        permanent = false
                            };
                break;

                case 86:
                    // Same structure as case 84: the default bonus element, base 0.025, soft cap
                    // 20 and maxLevel 20.
                    talent = new TalentData{
                        talentName = "Takin' a Bath",
                        talentDesc = "Increase the base chance for splash damage on nearby enemies on regular attacks to [0]",
                        talentQuote = "\"One might ask, 'How can sword damage splash?'  But that would be foolishly trying to make sense of nonsense.\" - Philosopherder",
                        unlockedBy = new int[] {37, 49, 50,      84, 88,      124, 126, 128},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[1],
                        bonusBase = new double[]{0.025},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.001},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 20,
                        classFamily = new ClassFamily[1],
                        permanent = false
                            };
                break;

                case 87:
                    // Uses the 9999 cost pair of the high class unlocks, but maxLevel 10 and
                    // permanent false, with two percent entries under the unlock stat.
                    talent = new TalentData{
                        talentName = "Dojo Want to Know?",
                        talentDesc = "TBD",
                        talentQuote = "\"TBD.\" - TBD guy",
                        unlockedBy = new int[] {46, 47, 48,      85, 89,           125, 127, 129},
                        unlockCost = 9999, perLevelCost = 9999,
                        bonus = new GlobalModTypes[]{GlobalModTypes.unlock},
                        bonusBase = new double[]{0.03, 0.05},
                        bonusReduxFactor = new double[]{0.98,0.98},
                        softcapLevel = new int[]{30,30},
                        afterSoftCapIncrease = new double[]{0.005,0.005},
                        bonusModType = new ModType[]{ModType.percent,ModType.percent},
                        maxLevel = 10,
                        classFamily = new ClassFamily[1],
                        permanent = false
                            };
                break;

                case 88: break;

                case 89:
                    // Default-family talent with base 0.05, factor 0.97, soft cap 20, 0.01 after
                    // it and maxLevel 25, with classXP as its stat. Cases 99 and 117 use the same
                    // numbers for activity XP and skill XP.
                    talent = new TalentData{
                        talentName = "Classy Move",
                        talentDesc = "Increase class XP gain for this hero by [0]",
                        talentQuote = "\"Weird to think that by doing your job you get better at your job\" - Ensign Obvious",
                        unlockedBy = new int[] {47, 48,  87, 91,     127, 129},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[]{GlobalModTypes.classXP},
                        bonusBase = new double[]{0.05},
                        bonusReduxFactor = new double[]{0.97},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.01},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 25,
                        classFamily = new ClassFamily[1],
                        permanent = false
                            };
                break;

                case 90: break;

                case 91: break;

                case 92:
                    // Two per-value entries: 0.05 and 0.025 base, factors 0.98, soft caps 20, and
                    // post-cap growth 0.02 and 0.01. bonus names damage and maxLevel is 25.
                    talent = new TalentData{
                        talentName = "Outnumbered Outshmumbered",
                        talentDesc = "When this hero enters a battle where enemies outnumber heroes, gives a [0] chance to generate a [1] global damage buff for that battle",
                        talentQuote = "\"You often strike hardest when the odds are most bleak\" - Combat Philosopher",
                        unlockedBy = new int[] {51, 83, 90,     130, 152},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[]{GlobalModTypes.damage},
                        bonusBase = new double[]{0.05, 0.025},
                        bonusReduxFactor = new double[]{0.98,0.98},
                        softcapLevel = new int[]{20,20},
                        afterSoftCapIncrease = new double[]{0.02,0.01},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 25,
                        classFamily = new ClassFamily[1],
                        permanent = false
                            };
                break;

                case 93:
                    // Engineer talent in the cost-16 tier with gems as its stat, on the common
                    // 0.02, 0.98, soft cap 30, 0.005, maxLevel 50 curve.
                    talent = new TalentData{
                        talentName = "A Gem in the Rough",
                        talentDesc = "Increase gem gains from all sources by [0]",
                        talentQuote = "\"Hunting for gems in the dark where they don't sparkle is sad and hard\" - Mopey Miner",
                        unlockedBy = new int[] {36, 42, 43,      94, 95,     131, 132, 133},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[]{GlobalModTypes.gems},
                        bonusBase = new double[]{0.02},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{30},
                        afterSoftCapIncrease = new double[]{0.005},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 50,
                        classFamily = new ClassFamily[]{ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 94:
                    // XP talent with base 0.05, factor 0.98, soft cap 20 and a small 0.001
                    // post-cap growth, capped at maxLevel 20.
                    talent = new TalentData{
                        talentName = "Eugeneics",
                        talentDesc = "Increase base XP gain [0]",
                        talentQuote = "\"I am the leading expert in XP studies.\" - Dr. Eugene Eugene",
                        unlockedBy = new int[] {36, 41, 43,      93, 96,     131, 132, 134},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[]{GlobalModTypes.xp},
                        bonusBase = new double[]{0.05},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.001},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 20,
                        classFamily = new ClassFamily[]{ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 95:
                    // Costs 12 and 3 despite its position among the cost-16 Engineer talents.
                    // Otherwise it follows the case 46 form with aptitude and luck as its stat
                    // pair.
                    talent = new TalentData{
                        talentName = "Aptitude Reflects Leadership",
                        talentDesc = "Increase the amount of aptitude and luck that equipment provides this hero by [0]",
                        talentQuote = "\"That's the worst aptitude I ever heard.\" - Gerry Burptier",
                        unlockedBy = new int[] {36, 40, 42,      93, 97,     131, 133, 135},
                        unlockCost = 12, perLevelCost = 3,
                        bonus = new GlobalModTypes[]{GlobalModTypes.aptitude,GlobalModTypes.luck},
                        bonusBase = new double[]{0.03},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{30},
                        afterSoftCapIncrease = new double[]{0.005},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 30,
                        classFamily = new ClassFamily[]{ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 96: break;

                case 97: break;

                case 98:
                    // Activity-speed numbers from case 12, with two stats (apothecaryDistillSpeed
                    // and apothecaryBrewSpeed) and cost 12/3.
                    talent = new TalentData{
                        talentName = "Potions a Plenty",
                        talentDesc = "Increases marketplace credit gain, and distilling and brewing speed [0], or [1] if this hero's activity is set to potioneering",
                        talentQuote = "\"When I heard 'brewing' I was seriously thinking of something else, something better\" - IPA Snob",
                        unlockedBy = new int[] {41, 45,      96, 100,  134, 136},
                        unlockCost = 12, perLevelCost = 3,
                        bonus = new GlobalModTypes[]{GlobalModTypes.apothecaryDistillSpeed,GlobalModTypes.apothecaryBrewSpeed},
                        bonusBase = new double[]{0.005, 0.025},
                        bonusReduxFactor = new double[]{0.98, 0.98},
                        softcapLevel = new int[]{30, 30},
                        afterSoftCapIncrease = new double[]{0.001, 0.005},
                        bonusModType = new ModType[]{ModType.percent, ModType.percent},
                        maxLevel = 50,
                        classFamily = new ClassFamily[]{ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 99:
                    // Same numbers as case 89 with activityXP as the stat, tagged Engineer, with a
                    // six-ID unlockedBy.
                    talent = new TalentData{
                        talentName = "Touching Grass",
                        talentDesc = "Increase activity XP gain for this hero's activities by [0]",
                        talentQuote = "\"Sometimes you just have to get out there and actually do stuff\" - Random Nagger",
                        unlockedBy = new int[] {40, 44,      97, 101, 135, 137},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[]{GlobalModTypes.activityXP},
                        bonusBase = new double[]{0.05},
                        bonusReduxFactor = new double[]{0.97},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.01},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 25,
                        classFamily = new ClassFamily[]{ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 100: break;

                case 101: break;

                case 102:
                    // Two entries, percent then flat. The flat one starts at 0.2, uses factor 0.96
                    // and adds 0.01 per level after its soft cap of 25; the percent one has soft
                    // cap 20. maxLevel is 20, below the second soft cap.
                    talent = new TalentData{
                        talentName = "All Tied Up",
                        talentDesc = "Provides a [0] chance that an enemy will be delayed by [1] seconds after a regular attack by this hero",
                        talentQuote = "\"How familiar are you with advanced knots?\" - Derek Blaine",
                        unlockedBy = new int[] {39, 58, 59,      103, 104,      138, 139, 140},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[1],
                        bonusBase = new double[]{0.015, 0.2},
                        bonusReduxFactor = new double[]{0.98, 0.96},
                        softcapLevel = new int[]{20,25},
                        afterSoftCapIncrease = new double[]{0.001, 0.01},
                        bonusModType = new ModType[]{ModType.percent, ModType.flat},
                        maxLevel = 20,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue},
                        permanent = false
                            };
                break;

                case 103:
                    // Rogue talent with base 0.1, factor 0.98, soft cap 20, 0.01 after it and
                    // maxLevel 20, with damage as its stat.
                    talent = new TalentData{
                        talentName = "Punish Weirdos",
                        talentDesc = "Increase damage dealt by this hero to enemies with a status effect by [0]",
                        talentQuote = "\"Kick 'em when they're down... or up... just kick 'em whenever, I guess.\" - Combat Philosopher",
                        unlockedBy = new int[] {39, 58, 60,      102, 105,     138, 139, 141},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[]{GlobalModTypes.damage},
                        bonusBase = new double[]{0.1},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.01},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 20,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue},
                        permanent = false
                            };
                break;

                case 104:
                    // bonus is the one-element default array. Base 0.1 and 0.04 post-cap growth,
                    // with soft cap 20 and maxLevel 30.
                    talent = new TalentData{
                        talentName = "Just Get On With It Already",
                        talentDesc = "When this hero is in the adventure party, speed up event completion and map resupply by [0]",
                        talentQuote = "\"I Hate Waiting\" - Spanish Swordsman",
                        unlockedBy = new int[] {39, 59, 61,      102, 106,      138, 140, 142},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[1],
                        bonusBase = new double[]{0.1},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.04},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 30,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue},
                        permanent = false
                            };
                break;

                case 105: break;
                case 106: break;

                case 107:
                    // No bonus is set here, so that member keeps TalentData's default. The costs
                    // are 9999 and maxLevel is 10.
                    talent = new TalentData{
                        talentName = "TBD Dungeon Diving Talent",
                        talentDesc = "Does nothing LOL",
                        talentQuote = "\"TBD Dungeon Diving Talent\" - TBD",
                        unlockedBy = new int[] {60, 62,  105, 109,       141, 143},
                        unlockCost = 9999, perLevelCost = 9999,
                        bonusBase = new double[]{0.05},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{30},
                        afterSoftCapIncrease = new double[]{0.005},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 10,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue},
                        permanent = false
                            };
                break;

                case 108:
                    // Two percent entries with different soft caps (15 and 20), bases 0.02 and
                    // 0.05, and factors 0.98 and 0.97. bonus names featureXP.
                    talent = new TalentData{
                        talentName = "Double Feature",
                        talentDesc = "Increases XP gain for all feature by [0], but the feature (if any) that this hero's activity is aligned with gets [1] more instead",
                        talentQuote = "\"Let's feature a preacher creature teacher or maybe Mack Reacher?\" - Idiot",
                        unlockedBy = new int[] {61, 63,  106, 110,       142, 144},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[]{GlobalModTypes.featureXP},
                        bonusBase = new double[]{0.02,0.05},
                        bonusReduxFactor = new double[]{0.98, 0.97},
                        softcapLevel = new int[]{15,20},
                        afterSoftCapIncrease = new double[]{0.01,0.01},
                        bonusModType = new ModType[]{ModType.percent,ModType.percent},
                        maxLevel = 25,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue},
                        permanent = false
                            };
                break;

                case 109: break;
                case 110: break;

                case 111: break;

                case 112: break;

                case 113:
                    // Magus talent in the case 46 form with intelligence and spirit as its stat
                    // pair, costing 16 and 4.
                    talent = new TalentData{
                        talentName = "Smart Clothing",
                        talentDesc = "Increase the amount of intelligence and spirit that equipment provides this hero by [0]",
                        talentQuote = "\"The ability of things you wear making you smarter is really an incredible technology.\" - Melon Husk",
                        unlockedBy = new int[] {38, 53, 55,      111, 115,     145, 147, 149},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[]{GlobalModTypes.intelligence, GlobalModTypes.spirit},
                        bonusBase = new double[]{0.03},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{30},
                        afterSoftCapIncrease = new double[]{0.005},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 30,
                        classFamily = new ClassFamily[]{ClassFamily.Magus},
                        permanent = false
                            };
                break;

                case 114:
                    // The one-element default bonus with base 1, factor 0.98, soft cap 20, 0.001
                    // after it and maxLevel 20.
                    talent = new TalentData{
                        talentName = "AP is life",
                        talentDesc = "When receiving what would be fatal damage, each remaining point of AP will absorb [0] damage and be consumed instead",
                        talentQuote = "\"Why stall when you've still got plenty of gas in the tank?\" - Car Metaphor Guy",
                        unlockedBy = new int[] {52, 54, 56,      112, 116,      146, 148, 150},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[1],
                        bonusBase = new double[]{1},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.001},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 20,
                        classFamily = new ClassFamily[]{ClassFamily.Magus},
                        permanent = false
                            };
                break;

                case 115: break;

                case 116:
                    // Close to the activity-speed set from case 12, but the bases are 0.004 and
                    // 0.02 instead of 0.005 and 0.025. The factors, soft caps and post-cap growth
                    // are the same.
                    talent = new TalentData{
                        talentName = "Don't Mess With the Blessed",
                        talentDesc = "Increase blessings power by [0], or [1] if this hero's activity is set to blessing",
                        talentQuote = "\"Ironically, it is a blessing to be blessed\" - Misuses 'Irony' Guy",
                        unlockedBy = new int[] {54, 56,      114, 118,     148, 150},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[]{GlobalModTypes.blessingBoost},
                        bonusBase = new double[]{0.004, 0.02},
                        bonusReduxFactor = new double[]{0.98, 0.98},
                        softcapLevel = new int[]{30, 30},
                        afterSoftCapIncrease = new double[]{0.001, 0.005},
                        bonusModType = new ModType[]{ModType.percent, ModType.percent},
                        maxLevel = 50,
                        classFamily = new ClassFamily[]{ClassFamily.Magus},
                        permanent = false
                            };
                break;

                case 117:
                    // Same numbers as case 89 (0.05, 0.97, soft cap 20, 0.01, maxLevel 25), with
                    // skillXP as the stat, tagged Magus.
                    talent = new TalentData{
                        talentName = "Experienced Skills",
                        talentDesc = "Increase skill XP gain for this hero's skills by [0]",
                        talentQuote = "\"Is getting better faster better or faster than getting faster better?\" - Mobius Logic",
                        unlockedBy = new int[] {55, 57,  115, 119,       149, 151},
                        unlockCost = 16, perLevelCost = 4,
                        bonus = new GlobalModTypes[]{GlobalModTypes.skillXP},
                        bonusBase = new double[]{0.05},
                        bonusReduxFactor = new double[]{0.97},
                        softcapLevel = new int[]{20},
                        afterSoftCapIncrease = new double[]{0.01},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 25,
                        classFamily = new ClassFamily[]{ClassFamily.Magus},
                        permanent = false
                            };
                break;

                case 118: break;
                case 119: break;
                case 120: break;
                case 121: break;
                case 122: break;
                case 123: break;

                case 124:
                    // This is the first talent to set bonusMetric, here to MetricType.kills. Cases
                    // 133, 138 and 145 set it too, and each of their descriptions has a [*]
                    // placeholder for a current bonus. It opens the cost-20 tier (20 and 5) with a
                    // small 0.0075 base.
                    talent = new TalentData{
                        talentName = "All You Desire is Kill",
                        talentDesc = "Increases regular attack damage by [0] per every Log(10) kills by this hero -> current bonus: [*]",
                        talentQuote = "\"Everything gets better with practice... including killing these monstrous freaks\" - Grim Opiner",
                        unlockedBy = new int[] {84, 85, 86,      125, 126,     160, 161, 162},
                        unlockCost = 20, perLevelCost = 5,
                        bonus = new GlobalModTypes[]{GlobalModTypes.damage},
                        bonusBase = new double[]{0.0075},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{30},
                        afterSoftCapIncrease = new double[]{0.001},
                        decimalPlaces = new int[]{2,2},
                        bonusModType = new ModType[]{ModType.percent},
                        bonusMetric = MetricType.kills,
                        maxLevel = 50,
                        classFamily = new ClassFamily[1],
                        permanent = false
                            };
                break;

                case 125: break;

                case 126: break;

                case 127: break;

                case 128:
                    // Default-family activity-speed talent using the case 12 numbers, with
                    // gardenBoost as its stat and the cost pair 20/5.
                    talent = new TalentData{
                        talentName = "Growing Apart",
                        talentDesc = "Increases all garden function speed by [0], or by [1] if this hero's activity is set to gardening",
                        talentQuote = "\"A weed sprouts in a pinhead of dirt.  Bring the weed inside with tender care and it dies in minutes\" - Planter Fastee Itus",
                        unlockedBy = new int[] {86, 88, 90,      126, 130,     162, 164},
                        unlockCost = 20, perLevelCost = 5,
                        bonus = new GlobalModTypes[]{GlobalModTypes.gardenBoost},
                        bonusBase = new double[]{0.005, 0.025},
                        bonusReduxFactor = new double[]{0.98, 0.98},
                        softcapLevel = new int[]{30, 30},
                        afterSoftCapIncrease = new double[]{0.001, 0.005},
                        bonusModType = new ModType[]{ModType.percent, ModType.percent},
                        maxLevel = 50,
                        classFamily = new ClassFamily[1],
                        permanent = false
                            };
                break;

                case 129: break;

                case 130: break;

                case 131:
                    // Engineer talent with runestones as its stat, on the common 0.02, 0.98, soft
                    // cap 30, 0.005, maxLevel 50 curve, costing 20 and 5.
                    talent = new TalentData{
                        talentName = "Follow the Trail",
                        talentDesc = "Increase runestone gains from all sources by [0]",
                        talentQuote = "\"Hey look, a trail of glowing stones, let's follow it!\" - Genius Gatherer",
                        unlockedBy = new int[] {93, 94, 95,      132, 133,     165, 166, 167},
                        unlockCost = 20, perLevelCost = 5,
                        bonus = new GlobalModTypes[]{GlobalModTypes.runestones},
                        bonusBase = new double[]{0.02},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{30},
                        afterSoftCapIncrease = new double[]{0.005},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 50,
                        classFamily = new ClassFamily[]{ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 132: break;

                case 133:
                    // Kill-metric talent like case 124, with damageReduction as its stat, base
                    // 0.02 and a small 0.001 post-cap growth.
                    talent = new TalentData{
                        talentName = "All You Know is Kill",
                        talentDesc = "Decrease damage received from regular attacks by [0] per every Log(10) kills by this hero -> current bonus: [*]",
                        talentQuote = "\"The effort an enemy can put into an attack is noticably less after it climbs over the corpses of its fellows\" - Grim Opiner",
                        unlockedBy = new int[] {93, 95, 97,      131, 135,     165, 167, 169},
                        unlockCost = 20, perLevelCost = 5,
                        bonus = new GlobalModTypes[]{GlobalModTypes.damageReduction},
                        bonusBase = new double[]{0.02},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{30},
                        afterSoftCapIncrease = new double[]{0.001},
                        bonusModType = new ModType[]{ModType.percent},
                        bonusMetric = MetricType.kills,
                        maxLevel = 50,
                        classFamily = new ClassFamily[]{ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 134: break;

                case 135:
                    // Engineer activity-speed talent using the case 12 numbers, with studySpeed as
                    // its stat. unlockedBy has seven IDs.
                    talent = new TalentData{
                        talentName = "Book It!",
                        talentDesc = "Increases study speed by [0], or [1] if this hero's activity is set to studying",
                        talentQuote = "\"I'm only saying I read all these books for the free pizza you know\" - Dishonest kid",
                        unlockedBy = new int[] {95, 97, 99,      133, 137,     167, 169},
                        unlockCost = 20, perLevelCost = 5,
                        bonus = new GlobalModTypes[]{GlobalModTypes.studySpeed},
                        bonusBase = new double[]{0.005, 0.025},
                        bonusReduxFactor = new double[]{0.98, 0.98},
                        softcapLevel = new int[]{30, 30},
                        afterSoftCapIncrease = new double[]{0.001, 0.005},
                        bonusModType = new ModType[]{ModType.percent, ModType.percent},
                        maxLevel = 50,
                        classFamily = new ClassFamily[]{ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 136: break;

                case 137:
                    // Single-entry Engineer talent with base 0.02, factor 0.98, soft cap 30, 0.001
                    // after it and maxLevel 50. unlockedBy includes 183, one of the highest IDs
                    // referenced in the table.
                    talent = new TalentData{
                        talentName = "Reflectation",
                        talentDesc = "Provides a [0] chance when receiving damage from a skill to reflect that damage onto the casting enemy instead",
                        talentQuote = "\"I'm rubber and you're glue, skills you cast bounce off me and stick to you!\" - Bad comeback kid",
                        unlockedBy = new int[] {97, 99, 101,      135,      169, 183},
                        unlockCost = 20, perLevelCost = 5,
                        bonus = new GlobalModTypes[]{GlobalModTypes.studySpeed},
                        bonusBase = new double[]{0.02},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{30},
                        afterSoftCapIncrease = new double[]{0.001},
                        bonusModType = new ModType[]{ModType.percent,ModType.percent},
                        maxLevel = 50,
                        classFamily = new ClassFamily[]{ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 138:
                    // Rogue kill-metric talent with dodgeChance as its stat, base 0.05 and factor
                    // 0.97.
                    talent = new TalentData{
                        talentName = "All You Want is Kill",
                        talentDesc = "Increases dodge chance by [0] per every Log(10) kills by this hero -> current bonus: [*]",
                        talentQuote = "\"It is hard for enemies to land a hit when you are surrounded by a wall of corpses\" - Grim Opiner",
                        unlockedBy = new int[] {102, 103, 104,      139, 140,     170, 171, 172},
                        unlockCost = 20, perLevelCost = 5,
                        bonus = new GlobalModTypes[]{GlobalModTypes.dodgeChance},
                        bonusBase = new double[]{0.05},
                        bonusReduxFactor = new double[]{0.97},
                        softcapLevel = new int[]{30},
                        afterSoftCapIncrease = new double[]{0.001},
                        bonusModType = new ModType[]{ModType.percent},
                        bonusMetric = MetricType.kills,
                        maxLevel = 50,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue},
                        permanent = false
                            };
                break;

                case 139: break;
                case 140: break;

                case 141:
                    // Rogue talent with base 0.06, factor 0.97, an unusual soft cap of 23, 0.01
                    // after it and maxLevel 35, with inflictStatusChance as its stat.
                    talent = new TalentData{
                        talentName = "Subvert the Status Quo",
                        talentDesc = "When this hero is in the adventuring party, increase the chance that a status effect will work on a boss or miniboss by [0]",
                        talentQuote = "\"What's our vector, Victor?\" - Captain Oveur",
                        unlockedBy = new int[] {104, 106, 108,      140, 144,      172, 174},
                        unlockCost = 20, perLevelCost = 5,
                        bonus = new GlobalModTypes[]{GlobalModTypes.inflictStatusChance},
                        bonusBase = new double[]{0.06},
                        bonusReduxFactor = new double[]{0.97},
                        softcapLevel = new int[]{23},
                        afterSoftCapIncrease = new double[]{0.01},
                        bonusModType = new ModType[]{ModType.percent, ModType.percent},
                        maxLevel = 35,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue},
                        permanent = false
                            };
                break;

                case 142:
                    // Has the same unlockedBy list as case 141. There are two entries, percent
                    // 0.025 and flat 1, with factors 0.97 and 0.96 and soft caps 25 and 15. The
                    // flat entry adds 0.1 per level after its cap.
                    talent = new TalentData{
                        talentName = "Straight Trippin'",
                        talentDesc = "Provides a [0] chance to delay an enemy's next action by [1] seconds whenever this hero dodges a regular attack.",
                        talentQuote = "\"¡Olé!\" - Audience watching some fool get hogtied",
                        unlockedBy = new int[] {104, 106, 108,      140, 144,      172, 174},
                        unlockCost = 20, perLevelCost = 5,
                        bonus = new GlobalModTypes[]{GlobalModTypes.unlock},
                        bonusBase = new double[]{0.025,1},
                        bonusReduxFactor = new double[]{0.97, 0.96},
                        softcapLevel = new int[]{25,15},
                        afterSoftCapIncrease = new double[]{0.005,0.1},
                        bonusModType = new ModType[]{ModType.percent, ModType.flat},
                        maxLevel = 50,
                        classFamily = new ClassFamily[]{ClassFamily.Rogue},
                        permanent = false
                            };
                break;

                case 143: break;
                case 144: break;

                case 145:
                    // Magus kill-metric talent with skillDamage as its stat, base 0.01, factor
                    // 0.98 and 0.001 post-cap growth.
                    talent = new TalentData{
                        talentName = "All You Require is Kill",
                        talentDesc = "Increase skill effectiveness by [0] per every Log(10) kills by this hero -> current bonus: [*]",
                        talentQuote = "\"What better way to inform yourself on how enemies best die than by killing them a lot?\" - Grim Opiner",
                        unlockedBy = new int[] {111, 112, 113,      146, 147,      175, 176, 177},
                        unlockCost = 20, perLevelCost = 5,
                        bonus = new GlobalModTypes[]{GlobalModTypes.skillDamage},
                        bonusBase = new double[]{0.01},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{30},
                        afterSoftCapIncrease = new double[]{0.001},
                        bonusModType = new ModType[]{ModType.percent},
                        bonusMetric = MetricType.kills,
                        maxLevel = 50,
                        classFamily = new ClassFamily[]{ClassFamily.Magus},
                        permanent = false
                            };
                break;

                case 146: break;
                case 147: break;

                case 148:
                    // Two percent entries (0.025 and 0.05), each with factor 0.97, soft cap 25 and
                    // 0.005 post-cap growth, under the unlock stat. maxLevel is 50.
                    talent = new TalentData{
                        talentName = "Side Steppin' Skills",
                        talentDesc = "Provides a [0] chance to dodge an incoming skill.  If the skill is >75% magic, that chance is [1] instead.",
                        talentQuote = "\"When skills are your business, you can recognize when the business of others is headed your way... and get out of the way\" - Smart Skiller",
                        unlockedBy = new int[] {112, 114, 116,      146, 150,      176, 178},
                        unlockCost = 20, perLevelCost = 5,
                        bonus = new GlobalModTypes[]{GlobalModTypes.unlock},
                        bonusBase = new double[]{0.025, 0.05},
                        bonusReduxFactor = new double[]{0.97, 0.97},
                        softcapLevel = new int[]{25,25},
                        afterSoftCapIncrease = new double[]{0.005,0.005},
                        bonusModType = new ModType[]{ModType.percent, ModType.percent},
                        maxLevel = 50,
                        classFamily = new ClassFamily[]{ClassFamily.Magus},
                        permanent = false
                            };
                break;

                case 149:
                    // Same numbers as case 85 (0.03 and 0.05, factor 0.97, soft caps 25, post-cap
                    // 0.004 and 0.005), tagged Magus.
                    talent = new TalentData{
                        talentName = "Skillsorption",
                        talentDesc = "Provides a [0] chance to nullify [1] of incoming damage from a skill and turn 2% of it into AP",
                        talentQuote = "\"The ultimate insult for a skillcaster is to have your skill end up fueling your target's skills\" - Sad Skiller",
                        unlockedBy = new int[] {113, 115, 117,      147, 151,      177, 179},
                        unlockCost = 20, perLevelCost = 5,
                        bonus = new GlobalModTypes[]{GlobalModTypes.unlock},
                        bonusBase = new double[]{0.03, 0.05},
                        bonusReduxFactor = new double[]{0.97, 0.97},
                        softcapLevel = new int[]{25,25},
                        afterSoftCapIncrease = new double[]{0.004,0.005},
                        bonusModType = new ModType[]{ModType.percent, ModType.percent},
                        maxLevel = 50,
                        classFamily = new ClassFamily[]{ClassFamily.Magus},
                        permanent = false
                            };
                break;

                // Another run of bare cases: IDs 150 to 161 return null like any unknown ID.
                case 150: break;
                case 151: break;
                case 152: break; 
                case 153: break;
                case 154: break;
                case 155: break;
                case 156: break;

                case 157: break;

                case 158: break;
                case 159: break;

                case 160: break;

                case 161: break;

                case 162:
                    // Opens the cost-24 tier (24 and 6). Base 0.04 with factor 0.96 and a soft cap
                    // of 15, one of the earliest soft caps in the table, then 0.01 per level up to
                    // maxLevel 30.
                    talent = new TalentData{
                        talentName = "You're Not the Boss of Me",
                        talentDesc = "Increase this hero's damage dealt by regular attacks to bosses, minibosses, and minions by [0]",
                        talentQuote = "\"I do what I want!\" - Petulant idiot",
                        unlockedBy = new int[] {124, 126, 128,      160, 164,      188, 190},
                        unlockCost = 24, perLevelCost = 6,
                        bonus = new GlobalModTypes[]{GlobalModTypes.bossDamage},
                        bonusBase = new double[]{0.04},
                        bonusReduxFactor = new double[]{0.96},
                        softcapLevel = new int[]{15},
                        afterSoftCapIncrease = new double[]{0.01},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 30,
                        classFamily = new ClassFamily[1],
                        permanent = false
                            };
                break;

                case 163: break;

                case 164: break;

                case 165:
                    // Engineer talent with blueprints as its stat, on base 0.02 and factor 0.98,
                    // with a soft cap of 28 and decimalPlaces {2}.
                    talent = new TalentData{
                        talentName = "Printing Press",
                        talentDesc = "Increase blueprint gains from all sources by [0]",
                        talentQuote = "\"What is so special about these dumb blue papers anyway?\" - Idiot",
                        unlockedBy = new int[] {131, 132, 133,      166, 167,     191, 192, 193},
                        unlockCost = 24, perLevelCost = 6,
                        bonus = new GlobalModTypes[]{GlobalModTypes.blueprints},
                        bonusBase = new double[]{0.02},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{28},
                        afterSoftCapIncrease = new double[]{0.005},
                        decimalPlaces = new int[]{2},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 50,
                        classFamily = new ClassFamily[]{ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 166:
                    // Same stat (bossDamage) and the same numbers as case 162, including soft cap
                    // 15 and maxLevel 30, but tagged Engineer, and the description speaks of a
                    // decrease.
                    talent = new TalentData{
                        talentName = "Nobody is my Boss",
                        talentDesc = "Decrease regular attack damage dealt by bosses, minibosses, and minions to this hero by [0]",
                        talentQuote = "\"When my boss yells at me I just tune out and think about literally anything else\" - Idiot",
                        unlockedBy = new int[] {131, 132, 134,      165, 168,       191, 192},
                        unlockCost = 24, perLevelCost = 6,
                        bonus = new GlobalModTypes[]{GlobalModTypes.bossDamage},
                        bonusBase = new double[]{0.04},
                        bonusReduxFactor = new double[]{0.96},
                        softcapLevel = new int[]{15},
                        afterSoftCapIncrease = new double[]{0.01},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 30,
                        classFamily = new ClassFamily[]{ClassFamily.Engineer},
                        permanent = false
                            };
                break;

                case 167: break;

                case 168: break;
                case 169: break;

                case 170: break;

                case 171: break;

                case 172: break;

                case 173: break;

                case 174: break;

                case 175: break;
                case 176: 
                    // Same numbers as case 165 (0.02, 0.98, soft cap 28, 0.005, decimalPlaces {2},
                    // maxLevel 50), but the stat is unlock and the family is Magus.
                    talent = new TalentData{
                        talentName = "Bosses Be Dumb",
                        talentDesc = "When this hero is in the adventuring party, decrease the effectivess of boss and miniboss skills by [0]",
                        talentQuote = "\"Why work for someone else when you can not work for yourself?\" - Unwashed hobo",
                        unlockedBy = new int[] {145, 145, 148,      175, 178,       197, 198},
                        unlockCost = 24, perLevelCost = 6,
                        bonus = new GlobalModTypes[]{GlobalModTypes.unlock},
                        bonusBase = new double[]{0.02},
                        bonusReduxFactor = new double[]{0.98},
                        softcapLevel = new int[]{28},
                        afterSoftCapIncrease = new double[]{0.005},
                        decimalPlaces = new int[]{2},
                        bonusModType = new ModType[]{ModType.percent},
                        maxLevel = 50,
                        classFamily = new ClassFamily[]{ClassFamily.Magus},
                        permanent = false
                            };
                break;
                // Minimal entry: only id and unlockedBy are set, and unlockedBy contains 999
                // itself. 999 is also the only value in the unlockedBy lists of 64 to 67. Every
                // other member keeps TalentData's defaults, and the id written here is overwritten
                // with the same value at the end of the method.
                case 999: 
                    talent = new TalentData{
                        id = 999,
                        unlockedBy = new int[]{999},
                            };
                break;
        }

        // The null check has to come before the id write, because assigning a member through a
        // null reference throws NullReferenceException. Returning talent here returns null, so
        // unknown and empty IDs reach the caller as null.
        if(talent == null) return talent;

        // Overrides any id the case wrote, so every returned talent carries exactly the key it was
        // requested with. For example, GetTalentData(48) ends with id 48 whatever its initializer
        // held, and GetTalentData(0), whose case never sets id, still gets id 0.
        talent.id = talentID;
        // Returns the freshly built object. Nothing here keeps a reference to it, so the caller
        // owns it alone.
        return talent;
    }
}

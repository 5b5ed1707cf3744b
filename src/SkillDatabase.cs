/*
 * Builds and serves the combat skill catalogue held in Combat.skillData. BuildSkillDatabase
 * creates each hero and enemy SkillData with an object initializer. The Hit, Inflict, Boost and
 * Effect helpers fill its skillEffects list, and AddSkill then loads the icon, sets the XP and
 * per-level scaling fields that all skills share, and appends the entry. GetSkillForClass,
 * GetDefaultClassSkill and GetSkillData all read that same list. Until BuildSkillDatabase has run
 * they find nothing and return an empty array or null. The list belongs to the Combat component in
 * the combat field; this code appends to it and filters it but never removes or reorders entries.
 */
using System.Linq;
using UnityEngine;

public partial class SkillDatabase : MonoBehaviour
{
    /// <summary>
    /// Reference to the Combat component whose skillData list this class fills and searches. Each
    /// method here dereferences it, so it must be assigned before any of them is called, or the
    /// call throws NullReferenceException.
    /// </summary>
    public Combat combat;

    /// <summary>
    /// Returns the skills whose classID equals the argument, in the order BuildSkillDatabase added
    /// them, not sorted by tier or id. For class 11 the result is ids 111, 110, 112, because the
    /// tier-2 entry (110) is added after the tier-1 entry (111). A class with no entries, or a call
    /// made before the database is built, yields an empty array rather than null.
    /// </summary>
    public SkillData[] GetSkillForClass(int classID)
    {
        // ToArray builds a new array on each call, so callers may reorder it freely. Its elements
        // are still the same SkillData objects held in combat.skillData, since SkillData is a
        // reference type (GetDefaultClassSkill returns null for it). Changing a field on a
        // returned element therefore changes the shared entry.
        return combat.skillData.Where(x => x.classID == classID).ToArray();
    }

    /// <summary>
    /// Picks the skill a class starts with: the first entry in list order with this classID and
    /// tier 1. BuildSkillDatabase adds exactly one tier-1 skill for each classID from 0 to 20, so
    /// for those classes the result is unambiguous. For any other classID, or before the build, the
    /// method returns null and callers must handle that.
    /// </summary>
    public SkillData GetDefaultClassSkill(int classID)
    {
        // The two Where calls act as a single filter on classID and tier. ToArray materialises
        // every match even though only the first one is used.
        var list = combat.skillData.Where(x => x.classID == classID).Where(x => x.tier == 1).ToArray();
        // Guards the index on the next line: with no tier-1 match, list[0] would throw
        // IndexOutOfRangeException, so the empty case returns null instead.
        if (list.Length == 0) return null;
        return list[0];
    }

    /// <summary>
    /// Finds a skill by its id. Ids are numbers chosen per entry, not list positions, and they do
    /// not run in sequence (hero ids such as 6, 18 or 111; enemy ids 1, 1000 upward and 9999).
    /// Lookups must therefore go through this search rather than indexing skillData.
    /// </summary>
    public SkillData GetSkillData(int skillID)
    {
        // Find returns the first entry in list order whose id matches, or null when none does, so
        // an unknown id gives null rather than an exception. AddSkill never checks for an existing
        // id, so if BuildSkillDatabase ran twice each id would appear twice and this would keep
        // returning the first copy. id and classID are separate fields: GetSkillData(9999) finds
        // the flee skill added last, whatever skills carry classID 9999.
        return combat.skillData.Find((SkillData data) => data.id == skillID);
    }

    // Fills Combat.skillData (GameManager.Awake calls it before the enemy database reads skills).
    // Hero skills: id = 10 x classID + n; one tier-1 skill per class, learned at class level 2 and put in
    // holder 0 (HeroClass.LevelUpClass); tier 2 at class level 3, tier 3 at level 5 (the class cap before building 65).
    // Enemy skills keep classID 9999 (SkillData default): no class learns them and enemies pay no AP.
    public void BuildSkillDatabase()
    {
        //HERO SKILLS
        //Noob (0)
        AddSkill(new SkillData(6) { classID = 0, tier = 1, unlockClassLevel = 2, skillName = "Cinnamoroll",
            description = "Curls up into a ball and rolls into an enemy. Adorable, and it kind of hurts",
            baseCost = 4, baseCooldown = 10, baseWindUpDelay = 1.5f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 1), Inflict(StatusEffects.dazed, 6, 0.2, 1) } });
        // This entry sets afterSkillDelayMult to 1.1 itself, so AddSkill's zero check leaves it
        // alone. The tier-1 entry above sets no value, so it gets 1 if SkillData starts that field
        // at 0. With baseCost 7, AddSkill computes firstLevelExpNeeded as 20 + 7 × 15 = 125, the
        // same as every tier-2 hero skill here, since each costs 7.
        AddSkill(new SkillData(7) { classID = 0, tier = 2, unlockClassLevel = 3, skillName = "Noodle Arm Flurry",
            description = "Flails wildly at a few random enemies",
            baseCost = 7, baseCooldown = 15, baseWindUpDelay = 2f, afterSkillDelayMult = 1.1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(0.8, -1) } });
        // There is no Hit, so the only effect is the status roll: base chance 0.5, 15 seconds,
        // target count 10. Being aimed at adversaries, it is built with the carry-over flag true.
        // baseCost 11 gives firstLevelExpNeeded 20 + 11 × 15 = 185, shared by all tier-3 hero
        // skills here because each costs 11.
        AddSkill(new SkillData(9) { classID = 0, tier = 3, unlockClassLevel = 5, skillName = "Contagious Stupidity",
            description = "Says something so dumb that every enemy gets a little stupider",
            baseCost = 11, baseCooldown = 20, baseWindUpDelay = 2.5f, afterSkillDelayMult = 1.2f, percentAptEffect = 0.5f, defenseStat = Stats.spirit,
            skillEffects = { Inflict(StatusEffects.stupidified, 15, 0.5, 10) } });
        //Fighter (1)
        AddSkill(new SkillData(10) { classID = 1, tier = 1, unlockClassLevel = 2, skillName = "Haymaker",
            description = "A big wind-up punch to one enemy",
            baseCost = 4, baseCooldown = 10, baseWindUpDelay = 1.5f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.5, 1) } });
        // The target is self, so Boost sets the carry-over flag false. The amount 1.4 is above 1,
        // so the Buff it builds gets true as its last argument. Its cooldown of 25 is longer than
        // the 15 used by several other tier-2 entries.
        AddSkill(new SkillData(11) { classID = 1, tier = 2, unlockClassLevel = 3, skillName = "Guard Up",
            description = "Raises the fists and hardens the abs: more defense for a while",
            baseCost = 7, baseCooldown = 25, baseWindUpDelay = 1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Boost(GlobalModTypes.defense, 1.4, 45, SkillEffectTargetType.self, 1) } });
        // Id 18 sits in class 1's block although it does not follow 10 and 11. Lookups and the
        // icon path use the id exactly as written, so its sprite is loaded from Icons/Skills/18.
        // Hit and Inflict both target one adversary, so each is built with the carry-over flag
        // true.
        AddSkill(new SkillData(18) { classID = 1, tier = 3, unlockClassLevel = 5, skillName = "Salty Jellyfish Slap",
            description = "Slaps an enemy with a jellyfish that stings and poisons. The jellyfish is kept salted with your mullets",
            baseCost = 11, baseCooldown = 20, baseWindUpDelay = 2f, afterSkillDelayMult = 1.1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.8, 1), Inflict(StatusEffects.poison, 15, 0.6, 1) } });
        //Magus (2)
        AddSkill(new SkillData(20) { classID = 2, tier = 1, unlockClassLevel = 2, skillName = "Fireball",
            description = "Hurls a ball of fire that may set the enemy on fire",
            baseCost = 4, baseCooldown = 10, baseWindUpDelay = 1.5f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.4, 1), Inflict(StatusEffects.burn, 10, 0.4, 1) } });
        // Hit and Inflict both use a target count of 3 and both aim at adversaries, so both are
        // built with the flag true and the same count. afterSkillDelayMult 1.1 is set here, so
        // AddSkill keeps it.
        AddSkill(new SkillData(21) { classID = 2, tier = 2, unlockClassLevel = 3, skillName = "Lightning Bolt",
            description = "Lightning Bolt! Lightning Bolt! Lightning Bolt! Hits three enemies and may daze them",
            baseCost = 7, baseCooldown = 15, baseWindUpDelay = 2f, afterSkillDelayMult = 1.1f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.1, 3), Inflict(StatusEffects.dazed, 8, 0.3, 3) } });
        // Mixes sides. Hit(1.2, 10) aims at adversaries with the flag true, then a self-targeted
        // luck Boost of 1.2 for 60 seconds gets the flag false. Its afterSkillDelayMult of 1.2 is
        // the largest value any entry in this file sets.
        AddSkill(new SkillData(22) { classID = 2, tier = 3, unlockClassLevel = 5, skillName = "Fortune Cookie",
            description = "Crumbles a mystic fortune cookie over every enemy and reads the fortune. Half the time the fortune is bad and burns",
            baseCost = 11, baseCooldown = 20, baseWindUpDelay = 2.5f, afterSkillDelayMult = 1.2f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.2, 10), Boost(GlobalModTypes.luck, 1.2, 60, SkillEffectTargetType.self, 1) } });
        //Rogue (3)
        AddSkill(new SkillData(30) { classID = 3, tier = 1, unlockClassLevel = 2, skillName = "Backstab",
            description = "Sneaks behind an enemy and stabs; it may bleed",
            baseCost = 4, baseCooldown = 10, baseWindUpDelay = 1.5f, percentAptEffect = 0.7f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.3, 1), Inflict(StatusEffects.bleed, 12, 0.5, 1) } });
        // A status-only skill: one Inflict of blind on two adversaries at base chance 0.7. With no
        // Hit in front of it, this Inflict is the first adversary effect in the list.
        AddSkill(new SkillData(31) { classID = 3, tier = 2, unlockClassLevel = 3, skillName = "Pocket Sand",
            description = "Throws sand in the eyes of two enemies",
            baseCost = 7, baseCooldown = 15, baseWindUpDelay = 1f, percentAptEffect = 0.7f, defenseStat = Stats.defense,
            skillEffects = { Inflict(StatusEffects.blind, 10, 0.7, 2) } });
        // baseCost 11 with a 2-second windup; AddSkill turns the cost into firstLevelExpNeeded
        // 185.
        AddSkill(new SkillData(39) { classID = 3, tier = 3, unlockClassLevel = 5, skillName = "Silver Stake",
            description = "A silver stake through the heart: three times the power against the undead",
            baseCost = 11, baseCooldown = 20, baseWindUpDelay = 2f, afterSkillDelayMult = 1.1f, percentAptEffect = 0.7f, defenseStat = Stats.defense,
            skillEffects = { Hit(3, 1) } }); //ExecuteSkills divides by the power when the target is not Undead
        //Engineer (4)
        AddSkill(new SkillData(40) { classID = 4, tier = 1, unlockClassLevel = 2, skillName = "Wrench Toss",
            description = "Throws a heavy wrench at an enemy's head",
            baseCost = 4, baseCooldown = 10, baseWindUpDelay = 1.5f, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.3, 1) } });
        // Hit power 0.5 is the lowest in the file, paired with a daze roll on the same count of
        // 10. The cooldown is 18 rather than the 15 several other tier-2 hero skills use.
        AddSkill(new SkillData(41) { classID = 4, tier = 2, unlockClassLevel = 3, skillName = "Flashbang",
            description = "A homemade flashbang that may daze every enemy",
            baseCost = 7, baseCooldown = 18, baseWindUpDelay = 1.5f, afterSkillDelayMult = 1.1f, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(0.5, 10), Inflict(StatusEffects.dazed, 8, 0.4, 10) } });
        // Healing goes through Effect: target needsHealing, amount 0.25, 2 targets. Because the
        // target is not adversary, the flag is false. defenseStat is still set to defense, as on
        // the other entries of class 4.
        AddSkill(new SkillData(42) { classID = 4, tier = 3, unlockClassLevel = 5, skillName = "Duct Tape Patch-Up",
            description = "Tapes the two most wounded party members back together",
            baseCost = 11, baseCooldown = 20, baseWindUpDelay = 2f, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Effect(SkillEffectType.heal, SkillEffectTargetType.needsHealing, 0.25, 2) } });
        //Barbarian (5)
        AddSkill(new SkillData(50) { classID = 5, tier = 1, unlockClassLevel = 2, skillName = "Skull Crusher",
            description = "Me smash! A brutal overhead blow to one enemy",
            baseCost = 4, baseCooldown = 10, baseWindUpDelay = 1.8f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.6, 1) } });
        // Two adversary effects and no Hit: DelayCharacter with amount 1.5 on 10 targets, then a
        // fear roll on 10. Both are built with the carry-over flag true, and the skill deals no
        // damage.
        AddSkill(new SkillData(51) { classID = 5, tier = 2, unlockClassLevel = 3, skillName = "Intimidating Shout",
            description = "A terrifying shout that delays every enemy and may frighten them",
            baseCost = 7, baseCooldown = 18, baseWindUpDelay = 1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Effect(SkillEffectType.DelayCharacter, SkillEffectTargetType.adversary, 1.5, 10), Inflict(StatusEffects.fear, 8, 0.3, 10) } });
        // The Hit is built with the flag true and the self attack Boost (1.3 for 30 seconds) with
        // the flag false. afterSkillDelayMult is 1.2.
        AddSkill(new SkillData(52) { classID = 5, tier = 3, unlockClassLevel = 5, skillName = "Rampage",
            description = "Smashes through several random enemies and gets angrier doing it",
            baseCost = 11, baseCooldown = 20, baseWindUpDelay = 2f, afterSkillDelayMult = 1.2f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.3, -1), Boost(GlobalModTypes.attack, 1.3, 30, SkillEffectTargetType.self, 1) } });
        //Soldier (6)
        AddSkill(new SkillData(60) { classID = 6, tier = 1, unlockClassLevel = 2, skillName = "Shield Bash",
            description = "Bashes an enemy with a shield; it may be dazed",
            baseCost = 4, baseCooldown = 10, baseWindUpDelay = 1.5f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 1), Inflict(StatusEffects.dazed, 8, 0.4, 1) } });
        // A defense Boost of 1.25 for 45 seconds on 5 allies, built with the flag false. Its
        // cooldown of 30 is double that of several other tier-2 entries.
        AddSkill(new SkillData(61) { classID = 6, tier = 2, unlockClassLevel = 3, skillName = "Hold the Line",
            description = "Drills the party into formation: more defense for everyone",
            baseCost = 7, baseCooldown = 30, baseWindUpDelay = 1.5f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Boost(GlobalModTypes.defense, 1.25, 45, SkillEffectTargetType.ally, 5) } });
        // A single random-target Hit at power 1.2 with afterSkillDelayMult 1.1; cost 11 gives
        // firstLevelExpNeeded 185.
        AddSkill(new SkillData(62) { classID = 6, tier = 3, unlockClassLevel = 5, skillName = "Disciplined Volley",
            description = "A well-drilled volley of spears at several random enemies",
            baseCost = 11, baseCooldown = 20, baseWindUpDelay = 2f, afterSkillDelayMult = 1.1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, -1) } });
        //Omega Priest (7)
        AddSkill(new SkillData(70) { classID = 7, tier = 1, unlockClassLevel = 2, skillName = "Holy Mend",
            description = "Heals the party member who needs it most",
            baseCost = 4, baseCooldown = 10, baseWindUpDelay = 1.5f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Effect(SkillEffectType.heal, SkillEffectTargetType.needsHealing, 0.3, 1) } });
        // The target argument passes ally, so Inflict builds this status effect with the
        // carry-over flag false. The base chance is 1. The cooldown of 40 is the longest in the
        // file.
        AddSkill(new SkillData(71) { classID = 7, tier = 2, unlockClassLevel = 3, skillName = "Warcry of the Omega Mullet",
            description = "A holy warcry that inspires the whole party for a random while",
            baseCost = 7, baseCooldown = 40, baseWindUpDelay = 1f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Inflict(StatusEffects.inspired, 30, 1, 5, SkillEffectTargetType.ally) } }); //ExecuteSkills rolls the warcry duration itself
        // Two ally Effects on 5 targets: heal with amount 0.2, then cleanseNegStatus with amount
        // 10. Neither gets the carry-over flag.
        AddSkill(new SkillData(72) { classID = 7, tier = 3, unlockClassLevel = 5, skillName = "Purifying Prayer",
            description = "Heals the whole party and shortens their negative status effects",
            baseCost = 11, baseCooldown = 25, baseWindUpDelay = 2.5f, afterSkillDelayMult = 1.2f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Effect(SkillEffectType.heal, SkillEffectTargetType.ally, 0.2, 5), Effect(SkillEffectType.cleanseNegStatus, SkillEffectTargetType.ally, 10, 5) } });
        //Arcane Archon (8)
        AddSkill(new SkillData(80) { classID = 8, tier = 1, unlockClassLevel = 2, skillName = "Elemental Bolt",
            description = "A bolt of a random element that may leave a random ailment",
            baseCost = 4, baseCooldown = 10, baseWindUpDelay = 1.5f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.3, 1), Inflict(StatusEffects.randomNegative, 10, 0.3, 1) } });
        // The only difference from a plain hit is the SkillEffectType passed to Hit. ApDrain still
        // goes through Hit, so it aims at one adversary with power 1.1 and the flag true.
        AddSkill(new SkillData(81) { classID = 8, tier = 2, unlockClassLevel = 3, skillName = "Mana Siphon",
            description = "Damages an enemy and turns a quarter of the damage into AP",
            baseCost = 7, baseCooldown = 15, baseWindUpDelay = 1.5f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.1, 1, SkillEffectType.ApDrain) } });
        // Hit on 10 targets, then Effect(cleansePosStatus) on adversaries with amount 10 and 10
        // targets. Both are built with the flag true.
        AddSkill(new SkillData(82) { classID = 8, tier = 3, unlockClassLevel = 5, skillName = "Elemental Storm",
            description = "Earth, Wind, Water, Fire, Lightning, Awesome, Stupid: hits every enemy and strips their good status effects",
            baseCost = 11, baseCooldown = 22, baseWindUpDelay = 2.5f, afterSkillDelayMult = 1.2f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.1, 10), Effect(SkillEffectType.cleansePosStatus, SkillEffectTargetType.adversary, 10, 10) } });
        //Bowmaster (9)
        AddSkill(new SkillData(90) { classID = 9, tier = 1, unlockClassLevel = 2, skillName = "Aimed Shot",
            description = "Takes careful aim and shoots one enemy",
            baseCost = 4, baseCooldown = 10, baseWindUpDelay = 1.8f, percentAptEffect = 0.7f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.5, 1) } });
        // A single-target Hit followed by DelayCharacter with amount 2 on one adversary. That is
        // the largest DelayCharacter amount here; the others use 1 or 1.5.
        AddSkill(new SkillData(91) { classID = 9, tier = 2, unlockClassLevel = 3, skillName = "Pinning Arrow",
            description = "Pins an enemy in place, delaying its next action",
            baseCost = 7, baseCooldown = 15, baseWindUpDelay = 1.5f, percentAptEffect = 0.7f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.1, 1), Effect(SkillEffectType.DelayCharacter, SkillEffectTargetType.adversary, 2, 1) } });
        // One plain Hit at power 1 on a target count of 10. windup 2.5f and afterSkillDelayMult
        // 1.2.
        AddSkill(new SkillData(92) { classID = 9, tier = 3, unlockClassLevel = 5, skillName = "Arrow Rain",
            description = "A rain of arrows on every enemy",
            baseCost = 11, baseCooldown = 20, baseWindUpDelay = 2.5f, afterSkillDelayMult = 1.2f, percentAptEffect = 0.7f, defenseStat = Stats.defense,
            skillEffects = { Hit(1, 10) } });
        //Danger Ranger (10)
        AddSkill(new SkillData(100) { classID = 10, tier = 1, unlockClassLevel = 2, skillName = "Thorn Lash",
            description = "Whips two enemies with a thorny vine that may make them bleed",
            baseCost = 4, baseCooldown = 10, baseWindUpDelay = 1.5f, percentAptEffect = 0.7f, defenseStat = Stats.defense,
            skillEffects = { Hit(1, 2), Inflict(StatusEffects.bleed, 12, 0.4, 2) } });
        // A single self Effect of type summonAnimal with amount 1 and 1 target. It has no damage
        // or status part, and the carry-over flag is false.
        AddSkill(new SkillData(101) { classID = 10, tier = 2, unlockClassLevel = 3, skillName = "Call of the Wild",
            description = "Calls an animal companion to fight alongside the party, or makes the one already here stronger",
            baseCost = 7, baseCooldown = 30, baseWindUpDelay = 2f, percentAptEffect = 0.7f, defenseStat = Stats.defense,
            skillEffects = { Effect(SkillEffectType.summonAnimal, SkillEffectTargetType.self, 1, 1) } });
        // Heal on 5 allies with amount 0.15, then a regen Inflict on the same count of allies for
        // 20 seconds with base chance 2. Both effects are ally-targeted, so both get the flag
        // false.
        AddSkill(new SkillData(102) { classID = 10, tier = 3, unlockClassLevel = 5, skillName = "Nature's Embrace",
            description = "Heals the party and gives them regeneration",
            baseCost = 11, baseCooldown = 25, baseWindUpDelay = 2f, afterSkillDelayMult = 1.1f, percentAptEffect = 0.5f, defenseStat = Stats.spirit,
            skillEffects = { Effect(SkillEffectType.heal, SkillEffectTargetType.ally, 0.15, 5), Inflict(StatusEffects.regen, 20, 2, 5, SkillEffectTargetType.ally) } });
        //Medic (11)
        AddSkill(new SkillData(111) { classID = 11, tier = 1, unlockClassLevel = 2, skillName = "Bandage",
            description = "Gimme a bandage, stat! Heals the party member who needs it most",
            baseCost = 4, baseCooldown = 10, baseWindUpDelay = 1.5f, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Effect(SkillEffectType.heal, SkillEffectTargetType.needsHealing, 0.3, 1) } });
        // GetDefaultClassSkill(11) still returns 111 even though 110 is the smaller id, because it
        // filters by tier and not by id. The summonMedical Effect is self-targeted with amount
        // 0.5.
        AddSkill(new SkillData(110) { classID = 11, tier = 2, unlockClassLevel = 3, skillName = "Medical Tent",
            description = "Sets up a medical tent that patches up wounded heroes, or restocks the one already up",
            baseCost = 7, baseCooldown = 30, baseWindUpDelay = 2.5f, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Effect(SkillEffectType.summonMedical, SkillEffectTargetType.self, 0.5, 1) } });
        // A cleanseNegStatus Effect on 5 allies with amount 15, with no heal beside it. The flag
        // is false.
        AddSkill(new SkillData(112) { classID = 11, tier = 3, unlockClassLevel = 5, skillName = "Antiseptic Spray",
            description = "Sprays the party, shortening their negative status effects",
            baseCost = 11, baseCooldown = 20, baseWindUpDelay = 1.5f, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Effect(SkillEffectType.cleanseNegStatus, SkillEffectTargetType.ally, 15, 5) } });
        //Mechanic (12)
        AddSkill(new SkillData(122) { classID = 12, tier = 1, unlockClassLevel = 2, skillName = "Anti-Mech Spanner",
            description = "Unscrews an enemy's bolts: three times the damage against mechs",
            baseCost = 4, baseCooldown = 10, baseWindUpDelay = 1.5f, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 1) } }); //ExecuteSkills triples it against the Mech family
        // A self Effect of type summonTurret with amount 1. windup 2.5f and cooldown 30 are set,
        // and afterSkillDelayMult is left for AddSkill to fill.
        AddSkill(new SkillData(121) { classID = 12, tier = 2, unlockClassLevel = 3, skillName = "Tinkerbell",
            description = "Builds Tinkerbell, a little turret that shoots enemies; recasting reloads it and sharpens its aim",
            baseCost = 7, baseCooldown = 30, baseWindUpDelay = 2.5f, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Effect(SkillEffectType.summonTurret, SkillEffectTargetType.self, 1, 1) } });
        // Cost 11 gives firstLevelExpNeeded 185. afterSkillDelayMult 1.1 is kept because it is
        // nonzero.
        AddSkill(new SkillData(123) { classID = 12, tier = 3, unlockClassLevel = 5, skillName = "Scattershot Blunderbuss",
            description = "Fires a blunderbuss of scrap; the luckier the hero, the more targets it finds",
            baseCost = 11, baseCooldown = 20, baseWindUpDelay = 2f, afterSkillDelayMult = 1.1f, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.4, 1) } }); //ExecuteSkills adds up to three random targets by luck
        //Paladin (13) to Knight (20): classes without data yet, a default skill each
        AddSkill(new SkillData(130) { classID = 13, tier = 1, unlockClassLevel = 2, skillName = "Holy Strike",
            description = "A strike infused with the Omega Mullet's light",
            baseCost = 5, baseCooldown = 10, baseWindUpDelay = 1.5f, percentAptEffect = 0.5f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.4, 1) } });
        // Classes 13 to 20 each get only this tier-1 entry, so GetSkillForClass returns a single
        // element for them. Their baseCost of 5 gives firstLevelExpNeeded 20 + 5 × 15 = 95. This
        // Hit uses the drain type.
        AddSkill(new SkillData(140) { classID = 14, tier = 1, unlockClassLevel = 2, skillName = "Life Drain",
            description = "Drains an enemy's life and keeps a quarter of it",
            baseCost = 5, baseCooldown = 10, baseWindUpDelay = 1.5f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.2, 1, SkillEffectType.drain) } });
        // A single Hit at power 1.8 with cooldown 12 and a 2-second windup. Its
        // afterSkillDelayMult comes from AddSkill.
        AddSkill(new SkillData(150) { classID = 15, tier = 1, unlockClassLevel = 2, skillName = "Assassinate",
            description = "Strikes from the shadows before the enemy knows it is dead",
            baseCost = 5, baseCooldown = 12, baseWindUpDelay = 2f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.8, 1) } });
        // One random-target Hit at power 0.9 with a 1-second windup; cost 5 again gives 95 for
        // firstLevelExpNeeded.
        AddSkill(new SkillData(160) { classID = 16, tier = 1, unlockClassLevel = 2, skillName = "Flurry of Fists",
            description = "Punches a few random enemies very fast",
            baseCost = 5, baseCooldown = 10, baseWindUpDelay = 1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(0.9, -1) } });
        // Hit and burn both on 3 targets, each built with the flag true.
        AddSkill(new SkillData(170) { classID = 17, tier = 1, unlockClassLevel = 2, skillName = "Cannon Barrage",
            description = "Fires the ship's cannons at three enemies",
            baseCost = 5, baseCooldown = 12, baseWindUpDelay = 2f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1, 3), Inflict(StatusEffects.burn, 10, 0.3, 3) } });
        // A single Hit plus a poison roll for 15 seconds at base chance 0.5, both on one
        // adversary.
        AddSkill(new SkillData(180) { classID = 18, tier = 1, unlockClassLevel = 2, skillName = "Acid Flask",
            description = "Throws a flask of acid that may poison",
            baseCost = 5, baseCooldown = 10, baseWindUpDelay = 1.5f, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 1), Inflict(StatusEffects.poison, 15, 0.5, 1) } });
        // The random-target Hit is built with the flag true, followed by a self attack Boost of
        // 1.2 for 30 seconds with the flag false.
        AddSkill(new SkillData(190) { classID = 19, tier = 1, unlockClassLevel = 2, skillName = "Frenzy",
            description = "RAWRWRRWRWR! Hits random enemies and gets angrier",
            baseCost = 5, baseCooldown = 12, baseWindUpDelay = 1.5f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1, -1), Boost(GlobalModTypes.attack, 1.2, 30, SkillEffectTargetType.self, 1) } });
        // A single-target Hit, then DelayCharacter with amount 1.5 on one adversary; both effects
        // are flagged.
        AddSkill(new SkillData(200) { classID = 20, tier = 1, unlockClassLevel = 2, skillName = "Lance Charge",
            description = "Runs an enemy through with a lance, knocking it back",
            baseCost = 5, baseCooldown = 12, baseWindUpDelay = 2f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.5, 1), Effect(SkillEffectType.DelayCharacter, SkillEffectTargetType.adversary, 1.5, 1) } });

        //ENEMY SKILLS (EnemyDatabase attaches them; enemies pay no AP, so no cost)
        AddSkill(new SkillData(1) { skillName = "Barf", description = "Barfs on a hero. Gross, and a little stupefying",
            baseWindUpDelay = 1.5f, baseCooldown = 10, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 1), Inflict(StatusEffects.stupidified, 10, 0.2, 1) } });
        // Enemy entries set no baseCost, tier or unlockClassLevel, so those keep whatever
        // SkillData(id) gives them. AddSkill's firstLevelExpNeeded is therefore 20 plus 15 times
        // that baseCost. This one hits 5 targets with a stupidified roll on the same count.
        AddSkill(new SkillData(1000) { skillName = "Super Puke", description = "A royal torrent of puke over the whole party",
            baseWindUpDelay = 3f, baseCooldown = 18, afterSkillDelayMult = 1.2f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 5), Inflict(StatusEffects.stupidified, 12, 0.3, 5) } });
        // A single Hit plus a slow roll for 10 seconds at base chance 0.4.
        AddSkill(new SkillData(1001) { skillName = "Slime Splat", description = "Splats a hero with sticky slime that slows them down",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 1), Inflict(StatusEffects.slow, 10, 0.4, 1) } });
        // A plain spirit-checked Hit with percentAptEffect 0.2. afterSkillDelayMult is left for
        // AddSkill.
        AddSkill(new SkillData(1002) { skillName = "Magic Goo", description = "A blob of magical goo",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.3, 1) } });
        // A single plain Hit at power 1.2; there is no status effect.
        AddSkill(new SkillData(1003) { skillName = "Nerdy Noogie", description = "A pathetic noogie",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 1) } });
        // baseFailChance 0.25f is set here. Only three entries in the file set it: this one, 1106
        // and 1110.
        AddSkill(new SkillData(1004) { skillName = "Sassy Spark", description = "A spell she doesn't really know how to cast yet",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.2f, defenseStat = Stats.spirit, baseFailChance = 0.25f,
            skillEffects = { Hit(1.4, 1) } });
        // Hit and burn both use the random target count, and both are flagged.
        AddSkill(new SkillData(1005) { skillName = "Hellfire Sneeze", description = "Sneezes brimstone over a few heroes",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(0.9, -1), Inflict(StatusEffects.burn, 10, 0.3, -1) } });
        // A single Hit with a confused roll for 8 seconds at base chance 0.3.
        AddSkill(new SkillData(1006) { skillName = "Juggling Pins", description = "Pelts a hero with juggling pins until they are confused",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.1, 1), Inflict(StatusEffects.confused, 8, 0.3, 1) } });
        // Hit and slow both on 5 targets, with afterSkillDelayMult 1.1.
        AddSkill(new SkillData(1007) { skillName = "Web Spray", description = "Sprays sticky web over the party",
            baseWindUpDelay = 2.5f, baseCooldown = 16, afterSkillDelayMult = 1.1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1, 5), Inflict(StatusEffects.slow, 12, 0.5, 5) } });
        // Hit power 1.8 with a daze roll on one hero; windup 2.5f and cooldown 16.
        AddSkill(new SkillData(1008) { skillName = "Yogurt Smash", description = "Smushes a hero into yogurt",
            baseWindUpDelay = 2.5f, baseCooldown = 16, afterSkillDelayMult = 1.1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.8, 1), Inflict(StatusEffects.dazed, 8, 0.4, 1) } });
        AddSkill(new SkillData(1009) { skillName = "Low Blow", description = "Goes for the nuts of a few heroes",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(0.9, -1), Inflict(StatusEffects.dazed, 6, 0.3, -1) } });
        // A single Hit, then DelayCharacter with amount 1.5 on one adversary.
        AddSkill(new SkillData(1010) { skillName = "Bull Rush", description = "Charges a hero, knocking back their next action",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.3, 1), Effect(SkillEffectType.DelayCharacter, SkillEffectTargetType.adversary, 1.5, 1) } });
        AddSkill(new SkillData(1011) { skillName = "Horn Beam", description = "Shoots a beam of magic from that weird horn",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.4, 1) } });
        AddSkill(new SkillData(1012) { skillName = "Poison Berry Burst", description = "Bursts poisonous juice over a few heroes",
            baseWindUpDelay = 1.5f, baseCooldown = 14, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(0.8, -1), Inflict(StatusEffects.poison, 15, 0.4, -1) } });
        AddSkill(new SkillData(1013) { skillName = "Rotten Bite", description = "A bite from a rotten mouth that poisons",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 1), Inflict(StatusEffects.poison, 15, 0.5, 1) } });
        // A spirit-checked Hit on 5 targets with a fear roll on 5.
        AddSkill(new SkillData(1014) { skillName = "Emotional Damage", description = "Screams about what you did this time at the whole party",
            baseWindUpDelay = 2.5f, baseCooldown = 16, afterSkillDelayMult = 1.1f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1, 5), Inflict(StatusEffects.fear, 8, 0.3, 5) } });
        AddSkill(new SkillData(1015) { skillName = "Smurfy Hex", description = "A small blue curse that makes a hero stupid",
            baseWindUpDelay = 2f, baseCooldown = 16, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.6, 1), Inflict(StatusEffects.stupidified, 15, 0.5, 1) } });
        // Hit power 0.6 on 5 targets is the lowest enemy hit power here, paired with a daze roll
        // at base chance 0.5.
        AddSkill(new SkillData(1016) { skillName = "Toxic Cloud", description = "A fart so foul it dazes the whole party",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(0.6, 5), Inflict(StatusEffects.dazed, 8, 0.5, 5) } });
        AddSkill(new SkillData(1017) { skillName = "Draconic Slash", description = "A skilled sword slash that leaves a bleeding cut",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.4, 1), Inflict(StatusEffects.bleed, 12, 0.4, 1) } });
        AddSkill(new SkillData(1018) { skillName = "Greater Noogie", description = "A slightly less pathetic noogie",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.3, 1), Inflict(StatusEffects.dazed, 6, 0.2, 1) } });
        // Three effects: Hit and an inept roll aimed at one hero (flag true each), then a self
        // intelligence Boost of 1.2 (flag false).
        AddSkill(new SkillData(1019) { skillName = "Cutting Remark", description = "Magic and big clever words that leave a hero feeling inept; she feels smarter for it",
            baseWindUpDelay = 1.5f, baseCooldown = 14, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.2, 1), Inflict(StatusEffects.inept, 12, 0.4, 1), Boost(GlobalModTypes.intelligence, 1.2, 30, SkillEffectTargetType.self, 1) } });
        AddSkill(new SkillData(1020) { skillName = "Giant Stomp", description = "Stomps a few heroes flat",
            baseWindUpDelay = 2.5f, baseCooldown = 15, afterSkillDelayMult = 1.2f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.3, -1), Inflict(StatusEffects.dazed, 8, 0.3, -1) } });
        AddSkill(new SkillData(1021) { skillName = "Angsty Wail", description = "A wail of teenage angst at the whole party",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(0.9, 5), Inflict(StatusEffects.fear, 8, 0.3, 5) } });
        // Effects on both sides. The heal on needsHealing gets the flag false, and the sleep roll
        // on one adversary gets it true.
        AddSkill(new SkillData(1022) { skillName = "Bedside Manner", description = "Patches up a wounded ally, then tells a hero to hold still and say 'ahhhh'",
            baseWindUpDelay = 2f, baseCooldown = 18, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Effect(SkillEffectType.heal, SkillEffectTargetType.needsHealing, 0.3, 1), Inflict(StatusEffects.sleep, 6, 0.4, 1) } });
        AddSkill(new SkillData(1023) { skillName = "Rock Your World", description = "Rocks the whole party, maybe to stone",
            baseWindUpDelay = 2.5f, baseCooldown = 16, afterSkillDelayMult = 1.1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1, 5), Inflict(StatusEffects.stoned, 6, 0.3, 5) } });
        // The Hit uses the drain type at power 1.5, followed by a confused roll on the same single
        // target.
        AddSkill(new SkillData(1024) { skillName = "Sloppy Slurp", description = "Gives a hero the tongue and slurps up some of their health",
            baseWindUpDelay = 2f, baseCooldown = 16, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.5, 1, SkillEffectType.drain), Inflict(StatusEffects.confused, 8, 0.3, 1) } });
        // The party-wide version of 1026, with Hit 1.2 and blind on 5 targets, a 3-second windup
        // and afterSkillDelayMult 1.2.
        AddSkill(new SkillData(1025) { skillName = "Ketchup Breath", description = "Breathes a wave of ketchup over the party, right in the eyes",
            baseWindUpDelay = 3f, baseCooldown = 18, afterSkillDelayMult = 1.2f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 5), Inflict(StatusEffects.blind, 10, 0.4, 5) } });
        AddSkill(new SkillData(1026) { skillName = "Ketchup Squirt", description = "Squirts ketchup in a hero's eyes",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.1, 1), Inflict(StatusEffects.blind, 8, 0.4, 1) } });
        // The party-wide version of 1028: poison on 5 targets for 15 seconds instead of 12.
        AddSkill(new SkillData(1027) { skillName = "Relish Breath", description = "Breathes sour relish over the party",
            baseWindUpDelay = 3f, baseCooldown = 18, afterSkillDelayMult = 1.2f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 5), Inflict(StatusEffects.poison, 15, 0.4, 5) } });
        AddSkill(new SkillData(1028) { skillName = "Relish Spit", description = "Spits sour relish at a hero",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 1), Inflict(StatusEffects.poison, 12, 0.4, 1) } });
        // Hit on 5 targets plus DelayCharacter with amount 1 on 5; percentAptEffect is 1.
        AddSkill(new SkillData(1029) { skillName = "Suppression Fire", description = "Sprays the party with bullets, pinning them down",
            baseWindUpDelay = 3f, baseCooldown = 18, afterSkillDelayMult = 1.2f, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 5), Effect(SkillEffectType.DelayCharacter, SkillEffectTargetType.adversary, 1, 5) } });
        AddSkill(new SkillData(1030) { skillName = "Stun Prod", description = "Zaps a hero with a stun prod",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.1, 1), Inflict(StatusEffects.dazed, 8, 0.4, 1) } });
        // Hit power 2 is the highest among the enemy entries, with poison for 20 seconds at base
        // chance 0.6.
        AddSkill(new SkillData(1031) { skillName = "Nightmare Bite", description = "A huge venomous bite",
            baseWindUpDelay = 3f, baseCooldown = 18, afterSkillDelayMult = 1.2f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(2, 1), Inflict(StatusEffects.poison, 20, 0.6, 1) } });
        AddSkill(new SkillData(1032) { skillName = "Butt Chomp", description = "Chomps a hero's butt clean off",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.3, 1), Inflict(StatusEffects.bleed, 12, 0.4, 1) } });
        AddSkill(new SkillData(1033) { skillName = "Greatest Noogie", description = "The least pathetic noogie of all",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.4, 1), Inflict(StatusEffects.dazed, 8, 0.3, 1) } });
        // Uses StatusEffects.random, not randomNegative, on the random target count.
        AddSkill(new SkillData(1034) { skillName = "Wacky Blast", description = "A wacky spell on a few heroes with a random effect",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(0.9, -1), Inflict(StatusEffects.random, 10, 0.4, -1) } });
        AddSkill(new SkillData(1035) { skillName = "Face Blaster", description = "Blows the whole party's faces clean off with magic",
            baseWindUpDelay = 2.5f, baseCooldown = 15, afterSkillDelayMult = 1.1f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1, 5) } });
        AddSkill(new SkillData(1036) { skillName = "Grave Omen", description = "Foretells a hero's death, which is frightening",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.2, 1), Inflict(StatusEffects.fear, 8, 0.4, 1) } });
        AddSkill(new SkillData(1037) { skillName = "Blade Juggle", description = "Juggles blades right into a few heroes",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(0.9, -1), Inflict(StatusEffects.bleed, 10, 0.3, -1) } });
        AddSkill(new SkillData(1038) { skillName = "Hot Balls", description = "Throws flaming balls at a few heroes",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(0.9, -1), Inflict(StatusEffects.burn, 10, 0.4, -1) } });
        AddSkill(new SkillData(1039) { skillName = "Stupid Skull", description = "Tosses the skull of a very dumb person; stupidity is contagious",
            baseWindUpDelay = 1.5f, baseCooldown = 14, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.1, 1), Inflict(StatusEffects.stupidified, 15, 0.5, 1) } });
        AddSkill(new SkillData(1040) { skillName = "Blood Frenzy", description = "Claws wildly at a few heroes",
            baseWindUpDelay = 1.5f, baseCooldown = 14, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1, -1), Inflict(StatusEffects.bleed, 12, 0.4, -1) } });
        // A self defense Boost of 1.5 for 30 seconds and nothing else. 1.5 is the largest Boost
        // amount in the file, and its flag is false.
        AddSkill(new SkillData(1041) { skillName = "Jade Skin", description = "Hardens its stone skin",
            baseWindUpDelay = 1f, baseCooldown = 20, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Boost(GlobalModTypes.defense, 1.5, 30, SkillEffectTargetType.self, 1) } });
        AddSkill(new SkillData(1042) { skillName = "Horn Gore", description = "Gores a hero and riles itself up",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.4, 1), Boost(GlobalModTypes.attack, 1.2, 30, SkillEffectTargetType.self, 1) } });
        AddSkill(new SkillData(1043) { skillName = "Overcharge", description = "Discharges a jolt through the whole party",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(0.9, 5), Effect(SkillEffectType.DelayCharacter, SkillEffectTargetType.adversary, 1, 5) } });
        // Hit power 0.7 with a randomNegative roll, both on the random target count.
        AddSkill(new SkillData(1044) { skillName = "Dire Prophecy", description = "Tells a few heroes' fortunes, all of them bad",
            baseWindUpDelay = 1.5f, baseCooldown = 14, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(0.7, -1), Inflict(StatusEffects.randomNegative, 10, 0.4, -1) } });
        AddSkill(new SkillData(1045) { skillName = "Brain Rot", description = "No brain, and it's contagious: the whole party gets stupider",
            baseWindUpDelay = 2f, baseCooldown = 16, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Inflict(StatusEffects.stupidified, 15, 0.5, 5) } });
        AddSkill(new SkillData(1046) { skillName = "Gangrene", description = "A festering touch that poisons deeply",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.3, 1), Inflict(StatusEffects.poison, 20, 0.6, 1) } });
        AddSkill(new SkillData(1047) { skillName = "Sick Burn", description = "Breathes hot, sickly fire on a hero",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.3, 1), Inflict(StatusEffects.burn, 10, 0.5, 1) } });
        AddSkill(new SkillData(1048) { skillName = "Savage Gore", description = "Murder death kill: a savage goring that bleeds",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.6, 1), Inflict(StatusEffects.bleed, 12, 0.5, 1) } });
        // A stupidified roll on 5 adversaries (flag true) and an attack Boost on 3 allies (flag
        // false); there is no Hit.
        AddSkill(new SkillData(1049) { skillName = "Stupidity Infusion", description = "Radiates pure stupid over the party and pumps up its allies",
            baseWindUpDelay = 2f, baseCooldown = 16, percentAptEffect = 0.5f, defenseStat = Stats.spirit,
            skillEffects = { Inflict(StatusEffects.stupidified, 15, 0.5, 5), Boost(GlobalModTypes.attack, 1.2, 30, SkillEffectTargetType.ally, 3) } });
        AddSkill(new SkillData(1050) { skillName = "Skull Crack", description = "Cracks a few skulls and gets quicker for it",
            baseWindUpDelay = 1.5f, baseCooldown = 14, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1, -1), Boost(GlobalModTypes.agility, 1.2, 30, SkillEffectTargetType.self, 1) } });
        AddSkill(new SkillData(1051) { skillName = "Sorcerous Horn", description = "A serious spell that may seal a hero's skills",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.3, 1), Inflict(StatusEffects.seal, 10, 0.4, 1) } });
        // Three effects: Hit and a frozen roll on one hero, then a defense Boost of 1.2 on one
        // ally, which gets the flag false.
        AddSkill(new SkillData(1052) { skillName = "Ice Sculpture", description = "Turns a hero into an ice sculpture and shores up an ally",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.2, 1), Inflict(StatusEffects.frozen, 6, 0.4, 1), Boost(GlobalModTypes.defense, 1.2, 30, SkillEffectTargetType.ally, 1) } });
        // A seal roll on one hero, then an intelligence Boost on 2 allies; there is no damage.
        AddSkill(new SkillData(1053) { skillName = "Mystic Scrabble", description = "Spells out a rune that seals a hero's skills and sharpens an ally's mind",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Inflict(StatusEffects.seal, 10, 0.5, 1), Boost(GlobalModTypes.intelligence, 1.2, 30, SkillEffectTargetType.ally, 2) } });
        // Hit with the syphonRez type at power 1.2 on one adversary.
        AddSkill(new SkillData(1054) { skillName = "Raise Dead", description = "Hurts a hero and uses the life to raise a fallen ally",
            baseWindUpDelay = 2.5f, baseCooldown = 18, afterSkillDelayMult = 1.1f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.2, 1, SkillEffectType.syphonRez) } });
        AddSkill(new SkillData(1055) { skillName = "Tidal Wave", description = "A wave of water crashes over the party",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.5f, defenseStat = Stats.spirit,
            skillEffects = { Hit(0.9, 5), Inflict(StatusEffects.slow, 10, 0.3, 5) } });
        AddSkill(new SkillData(1056) { skillName = "Frost Stomp", description = "A freezing stomp on a few heroes",
            baseWindUpDelay = 2.5f, baseCooldown = 15, afterSkillDelayMult = 1.1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, -1), Inflict(StatusEffects.frozen, 6, 0.3, -1) } });
        AddSkill(new SkillData(1057) { skillName = "Stupid Stomp", description = "A stomp infused with stupidity",
            baseWindUpDelay = 2.5f, baseCooldown = 15, afterSkillDelayMult = 1.1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, -1), Inflict(StatusEffects.stupidified, 15, 0.4, -1) } });
        AddSkill(new SkillData(1058) { skillName = "Fire Dash", description = "Runs through a few heroes, leaving them burning",
            baseWindUpDelay = 1.5f, baseCooldown = 14, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1, -1), Inflict(StatusEffects.burn, 10, 0.4, -1) } });
        AddSkill(new SkillData(1059) { skillName = "Spaz Out", description = "Spazzes out all over a few heroes and gets stronger",
            baseWindUpDelay = 1.5f, baseCooldown = 15, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.1, -1), Boost(GlobalModTypes.attack, 1.3, 30, SkillEffectTargetType.self, 1) } });
        AddSkill(new SkillData(1060) { skillName = "Stupid Breath", description = "Breathes pure stupid on a few heroes",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(0.9, -1), Inflict(StatusEffects.stupidified, 15, 0.5, -1) } });
        AddSkill(new SkillData(1061) { skillName = "Acid Rain", description = "Floating blobs of acid rain on the whole party",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.5f, defenseStat = Stats.spirit,
            skillEffects = { Hit(0.9, 5), Inflict(StatusEffects.burn, 10, 0.3, 5) } });
        AddSkill(new SkillData(1062) { skillName = "Arm Cannon", description = "Fires its arm cannons and braces behind its stone",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.4, 1), Boost(GlobalModTypes.defense, 1.2, 30, SkillEffectTargetType.self, 1) } });
        // Heal on needsHealing with amount 0.25 and 2 targets, then a regen roll on 2 allies at
        // base chance 2. Both are built with the flag false.
        AddSkill(new SkillData(1063) { skillName = "Photosynthesis", description = "Soaks up the sun to heal and regenerate its allies",
            baseWindUpDelay = 2f, baseCooldown = 18, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Effect(SkillEffectType.heal, SkillEffectTargetType.needsHealing, 0.25, 2), Inflict(StatusEffects.regen, 15, 2, 2, SkillEffectTargetType.ally) } });
        AddSkill(new SkillData(1064) { skillName = "Frozen Fist", description = "A punch from a frozen boulder",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.4, 1), Inflict(StatusEffects.frozen, 6, 0.4, 1) } });
        AddSkill(new SkillData(1065) { skillName = "Magma Slam", description = "Slams the ground and splashes magma on the party",
            baseWindUpDelay = 2.5f, baseCooldown = 15, afterSkillDelayMult = 1.1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1, 5), Inflict(StatusEffects.burn, 10, 0.4, 5) } });
        AddSkill(new SkillData(1066) { skillName = "Stupid Pulse", description = "A pulse of pure stupid; its allies feel tougher",
            baseWindUpDelay = 2f, baseCooldown = 16, percentAptEffect = 0.5f, defenseStat = Stats.spirit,
            skillEffects = { Inflict(StatusEffects.stupidified, 15, 0.5, 5), Boost(GlobalModTypes.defense, 1.2, 30, SkillEffectTargetType.ally, 3) } });
        AddSkill(new SkillData(1067) { skillName = "Contagious Yawn", description = "A yawn so lazy a hero falls asleep; it naps behind its scales",
            baseWindUpDelay = 2.5f, baseCooldown = 18, afterSkillDelayMult = 1.2f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Inflict(StatusEffects.sleep, 6, 0.5, 1), Boost(GlobalModTypes.defense, 1.3, 30, SkillEffectTargetType.self, 1) } });
        AddSkill(new SkillData(1068) { skillName = "Lazy Tail Flop", description = "Flops its tail on a hero, if it can be bothered",
            baseWindUpDelay = 2.5f, baseCooldown = 15, afterSkillDelayMult = 1.2f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.5, 1), Inflict(StatusEffects.dazed, 8, 0.3, 1) } });
        // Hit on 5 targets plus a self mulletude Boost of 1.3.
        AddSkill(new SkillData(1069) { skillName = "Mullet Whip", description = "Whips the party with its sad mullet and feels a bit better about it",
            baseWindUpDelay = 2.5f, baseCooldown = 16, afterSkillDelayMult = 1.1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1, 5), Boost(GlobalModTypes.mulletude, 1.3, 30, SkillEffectTargetType.self, 1) } });
        AddSkill(new SkillData(1070) { skillName = "Lazy Meteor", description = "Eventually drops a meteor on the whole party",
            baseWindUpDelay = 3f, baseCooldown = 18, afterSkillDelayMult = 1.2f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.2, 5), Inflict(StatusEffects.burn, 10, 0.3, 5) } });
        // Two Inflicts on 5 targets after the Hit: stupidified at 0.4, then sleep at 0.2.
        AddSkill(new SkillData(1071) { skillName = "Stupid Lazy Breath", description = "Breathes pure stupid and infinite lazy over the party",
            baseWindUpDelay = 3f, baseCooldown = 18, afterSkillDelayMult = 1.2f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1, 5), Inflict(StatusEffects.stupidified, 15, 0.4, 5), Inflict(StatusEffects.sleep, 6, 0.2, 5) } });
        AddSkill(new SkillData(1072) { skillName = "Poison Ooze", description = "Oozes poison onto a hero",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.1, 1), Inflict(StatusEffects.poison, 15, 0.5, 1) } });
        AddSkill(new SkillData(1073) { skillName = "Lava Splat", description = "Splats a hero with hot volcanic sludge",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 1), Inflict(StatusEffects.burn, 10, 0.5, 1) } });
        AddSkill(new SkillData(1074) { skillName = "Slush Splat", description = "Splats a hero with frozen slurry",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.1, 1), Inflict(StatusEffects.frozen, 6, 0.4, 1) } });
        AddSkill(new SkillData(1075) { skillName = "Stupid Splat", description = "Splats a hero with slimy stupid",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.1, 1), Inflict(StatusEffects.stupidified, 15, 0.5, 1) } });
        AddSkill(new SkillData(1076) { skillName = "Dark Pulse", description = "A pulse of darkness that blinds the party",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(0.9, 5), Inflict(StatusEffects.blind, 10, 0.3, 5) } });
        AddSkill(new SkillData(1077) { skillName = "Carnage Flames", description = "Watches the world, and the party, burn",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1, 5), Inflict(StatusEffects.burn, 10, 0.4, 5) } });
        AddSkill(new SkillData(1078) { skillName = "Trickery", description = "Chaotic tricks that confuse the party",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(0.8, 5), Inflict(StatusEffects.confused, 8, 0.4, 5) } });
        AddSkill(new SkillData(1079) { skillName = "Radiate Stupid", description = "Radiates pure stupidity at the party",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(0.9, 5), Inflict(StatusEffects.stupidified, 15, 0.4, 5) } });
        AddSkill(new SkillData(1080) { skillName = "Infused Darkness", description = "Darkness infused with stupidity; who knows what it does",
            baseWindUpDelay = 2.5f, baseCooldown = 16, afterSkillDelayMult = 1.1f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1, 5), Inflict(StatusEffects.randomNegative, 10, 0.4, 5) } });
        AddSkill(new SkillData(1081) { skillName = "Ancient Arcana", description = "Old magic that hits the party and wards the caster's allies",
            baseWindUpDelay = 3f, baseCooldown = 18, afterSkillDelayMult = 1.2f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.1, 5), Boost(GlobalModTypes.spirit, 1.25, 30, SkillEffectTargetType.ally, 3) } });
        AddSkill(new SkillData(1082) { skillName = "Molten Bolt", description = "A bolt of molten rock",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.4, 1), Inflict(StatusEffects.burn, 10, 0.5, 1) } });
        AddSkill(new SkillData(1083) { skillName = "Arctic Blast", description = "A blast of arctic cold",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.3, 1), Inflict(StatusEffects.frozen, 6, 0.4, 1), Boost(GlobalModTypes.spirit, 1.2, 30, SkillEffectTargetType.self, 1) } });
        // Three effects: heal and cleanseNegStatus on allies with a count of 7 (flag false), then
        // a confused roll on 5 adversaries (flag true).
        AddSkill(new SkillData(1084) { skillName = "Scientomology Sermon", description = "Heals its allies and bores the party into confusion",
            baseWindUpDelay = 2.5f, baseCooldown = 18, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Effect(SkillEffectType.heal, SkillEffectTargetType.ally, 0.2, 7), Effect(SkillEffectType.cleanseNegStatus, SkillEffectTargetType.ally, 10, 7),
                             Inflict(StatusEffects.confused, 8, 0.3, 5) } });
        AddSkill(new SkillData(1085) { skillName = "Aquarium Wave", description = "A wave of fish and water over the party",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1, 5), Inflict(StatusEffects.slow, 10, 0.4, 5) } });
        AddSkill(new SkillData(1086) { skillName = "Penguin Blizzard", description = "A blizzard (sadly without penguins) over the party",
            baseWindUpDelay = 2.5f, baseCooldown = 16, afterSkillDelayMult = 1.1f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1, 5), Inflict(StatusEffects.frozen, 6, 0.3, 5) } });
        AddSkill(new SkillData(1087) { skillName = "Dumb Spell", description = "A spell so dumb it seals skills and stupefies",
            baseWindUpDelay = 2.5f, baseCooldown = 16, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Inflict(StatusEffects.stupidified, 15, 0.5, 5), Inflict(StatusEffects.seal, 8, 0.3, 5) } });
        // Hit with the syphonRez type at power 1.3, as in 1054 but stronger.
        AddSkill(new SkillData(1088) { skillName = "Corpse Conjuring", description = "Takes a hero's life to stand a fallen ally back up",
            baseWindUpDelay = 2.5f, baseCooldown = 18, afterSkillDelayMult = 1.1f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.3, 1, SkillEffectType.syphonRez) } });
        // Three adversary effects on one target, all flagged: a seal roll, cleansePosStatus with
        // amount 10, and DelayCharacter with amount 1.
        AddSkill(new SkillData(1089) { skillName = "Spellbind", description = "Binds a hero's skills, strips their good effects and slows their next move",
            baseWindUpDelay = 2f, baseCooldown = 16, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Inflict(StatusEffects.seal, 10, 0.5, 1), Effect(SkillEffectType.cleansePosStatus, SkillEffectTargetType.adversary, 10, 1),
                             Effect(SkillEffectType.DelayCharacter, SkillEffectTargetType.adversary, 1, 1) } });
        AddSkill(new SkillData(1090) { skillName = "Calorie Burn", description = "Burns calories, and the party, like crazy",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1, 5), Inflict(StatusEffects.burn, 10, 0.4, 5) } });
        // Hit with the ApDrain type at power 1.4 on one adversary.
        AddSkill(new SkillData(1091) { skillName = "Electric Bill", description = "Charges a hero high rates, and keeps the AP",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.4, 1, SkillEffectType.ApDrain) } });
        AddSkill(new SkillData(1092) { skillName = "Legless Logic", description = "Who needs legs? Stupefies a hero and smartens up an ally",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.2, 1), Inflict(StatusEffects.stupidified, 15, 0.5, 1), Boost(GlobalModTypes.intelligence, 1.2, 30, SkillEffectTargetType.ally, 1) } });
        AddSkill(new SkillData(1093) { skillName = "Frost Breath", description = "Freezing breath over the party",
            baseWindUpDelay = 2.5f, baseCooldown = 16, afterSkillDelayMult = 1.1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1, 5), Inflict(StatusEffects.frozen, 6, 0.3, 5) } });
        AddSkill(new SkillData(1094) { skillName = "Blinding Light", description = "A flash of light that blinds the party",
            baseWindUpDelay = 2.5f, baseCooldown = 16, afterSkillDelayMult = 1.1f, percentAptEffect = 0.5f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1, 5), Inflict(StatusEffects.blind, 10, 0.4, 5) } });
        AddSkill(new SkillData(1095) { skillName = "Inferno Breath", description = "A roaring inferno over the party",
            baseWindUpDelay = 2.5f, baseCooldown = 16, afterSkillDelayMult = 1.1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.1, 5), Inflict(StatusEffects.burn, 10, 0.4, 5) } });
        AddSkill(new SkillData(1096) { skillName = "Infused Breath", description = "Breath infused with pure stupidity",
            baseWindUpDelay = 2.5f, baseCooldown = 16, afterSkillDelayMult = 1.1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.1, 5), Inflict(StatusEffects.stupidified, 15, 0.4, 5) } });
        AddSkill(new SkillData(1097) { skillName = "Primal Roar", description = "A nightmare roar that hits and frightens the party",
            baseWindUpDelay = 3f, baseCooldown = 18, afterSkillDelayMult = 1.2f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 5), Inflict(StatusEffects.fear, 8, 0.4, 5) } });
        // There is no Hit. An attack Boost on 3 allies gets the flag false, and a DelayCharacter
        // with amount 1 on one adversary gets it true.
        AddSkill(new SkillData(1098) { skillName = "Herding Whistle", description = "Whistles the herd into a frenzy and hurries a hero out of position",
            baseWindUpDelay = 1.5f, baseCooldown = 16, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Boost(GlobalModTypes.attack, 1.2, 30, SkillEffectTargetType.ally, 3), Effect(SkillEffectType.DelayCharacter, SkillEffectTargetType.adversary, 1, 1) } });
        // Id 1100 is added right after 1098. Lookups compare ids by value, so gaps in the
        // numbering do not matter.
        AddSkill(new SkillData(1100) { skillName = "Armored Chomp", description = "A chomp from an armored jaw",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.4, 1), Inflict(StatusEffects.bleed, 12, 0.4, 1) } });
        // Hit and slow on the random target count, then a defense Boost of 1.2 on 2 allies.
        AddSkill(new SkillData(1101) { skillName = "Blueberry Blast", description = "A juicy blast of blueberry that slows a few heroes and firms up its kin",
            baseWindUpDelay = 2f, baseCooldown = 15, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.1, -1), Inflict(StatusEffects.slow, 10, 0.4, -1), Boost(GlobalModTypes.defense, 1.2, 30, SkillEffectTargetType.ally, 2) } });
        // A single Hit with the drain type at power 1.6 and afterSkillDelayMult 1.1.
        AddSkill(new SkillData(1102) { skillName = "Devour", description = "It needs to eat heroes: bites a hero and heals from it",
            baseWindUpDelay = 2.5f, baseCooldown = 16, afterSkillDelayMult = 1.1f, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.6, 1, SkillEffectType.drain) } });
        AddSkill(new SkillData(1103) { skillName = "Plague Bite", description = "A bite from a rodent of unusual size",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.3, 1), Inflict(StatusEffects.poison, 15, 0.5, 1) } });
        AddSkill(new SkillData(1104) { skillName = "Face Chopper", description = "Spinning blades that chop a hero's face",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.3, 1), Inflict(StatusEffects.bleed, 12, 0.5, 1) } });
        AddSkill(new SkillData(1105) { skillName = "Mini Rockets", description = "A salvo of small rockets at a few heroes",
            baseWindUpDelay = 1.5f, baseCooldown = 14, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(0.9, -1) } });
        // baseFailChance 0.25f with a single Hit at power 1.4.
        AddSkill(new SkillData(1106) { skillName = "Buggy Laser", description = "A laser running on buggy software; it doesn't always fire",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 1f, defenseStat = Stats.defense, baseFailChance = 0.25f,
            skillEffects = { Hit(1.4, 1) } });
        AddSkill(new SkillData(1107) { skillName = "Double Tap", description = "Two precise shots at one hero",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.5, 1) } });
        AddSkill(new SkillData(1108) { skillName = "Hulk Smash", description = "This thing can smash: a few heroes get smashed and dazed",
            baseWindUpDelay = 2.5f, baseCooldown = 16, afterSkillDelayMult = 1.2f, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.4, -1), Inflict(StatusEffects.dazed, 8, 0.4, -1) } });
        AddSkill(new SkillData(1109) { skillName = "Pacification Barrage", description = "Urban pacification for the whole party",
            baseWindUpDelay = 2.5f, baseCooldown = 16, afterSkillDelayMult = 1.1f, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 5), Inflict(StatusEffects.fear, 8, 0.3, 5) } });
        // baseFailChance 0.15f on a Hit across 5 targets.
        AddSkill(new SkillData(1110) { skillName = "Laser Sweep", description = "An upgraded, still buggy laser swept across the party",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 1f, defenseStat = Stats.defense, baseFailChance = 0.15f,
            skillEffects = { Hit(1, 5) } });
        // Two self Boosts for 30 seconds, defense 1.4 and aptitude 1.2, each built with the flag
        // false.
        AddSkill(new SkillData(1111) { skillName = "Armor Plating", description = "Bolts on more armor and a bigger gun",
            baseWindUpDelay = 1.5f, baseCooldown = 20, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Boost(GlobalModTypes.defense, 1.4, 30, SkillEffectTargetType.self, 1), Boost(GlobalModTypes.aptitude, 1.2, 30, SkillEffectTargetType.self, 1) } });
        AddSkill(new SkillData(1112) { skillName = "Termination Protocol", description = "It didn't come back to protect you",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.6, 1) } });
        AddSkill(new SkillData(1113) { skillName = "Animatronic Chomp", description = "A terrifying animatronic bite",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 1), Inflict(StatusEffects.fear, 8, 0.3, 1) } });
        AddSkill(new SkillData(1114) { skillName = "Liquefy", description = "Turns a hero into chunky liquid, given the chance",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.6, 1), Inflict(StatusEffects.bleed, 12, 0.5, 1) } });
        // The only entry that passes bombDamage (2). Hit and seal use 5 targets, and the bomb
        // Inflict uses the random count.
        AddSkill(new SkillData(1115) { skillName = "Horror Payload", description = "Hexes the party and plants bombs on a few heroes",
            baseWindUpDelay = 3f, baseCooldown = 20, afterSkillDelayMult = 1.2f, percentAptEffect = 0.2f, defenseStat = Stats.spirit,
            skillEffects = { Hit(1.1, 5), Inflict(StatusEffects.seal, 8, 0.3, 5), Inflict(StatusEffects.bomb, 8, 0.5, -1, bombDamage: 2) } });
        AddSkill(new SkillData(1116) { skillName = "Gross Sparks", description = "Sparks fly from exposed wiring and flesh",
            baseWindUpDelay = 1.5f, baseCooldown = 12, percentAptEffect = 1f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.2, 1), Inflict(StatusEffects.burn, 10, 0.4, 1) } });
        AddSkill(new SkillData(1117) { skillName = "Metal Slam", description = "A slam from heavy metal arms that knocks a hero back",
            baseWindUpDelay = 2f, baseCooldown = 14, percentAptEffect = 0.8f, defenseStat = Stats.defense,
            skillEffects = { Hit(1.4, 1), Effect(SkillEffectType.DelayCharacter, SkillEffectTargetType.adversary, 1.5, 1) } });
        // Id 9999 is the last entry added. Its single self Effect of type flee has amount 1.
        AddSkill(new SkillData(9999) { skillName = "Fade Away", description = "The shade fades back into the shadows",
            baseWindUpDelay = 3f, baseCooldown = 20, percentAptEffect = 0.5f, defenseStat = Stats.spirit,
            skillEffects = { Effect(SkillEffectType.flee, SkillEffectTargetType.self, 1, 1) } });
    }

    // The shared parts of every skill: its icon, skill XP and the per-level multipliers, then into Combat.skillData
    void AddSkill(SkillData data)
    {
        // The path is built from the id, so id 20 loads "Icons/Skills/20" from a Resources folder.
        // When no Sprite exists there, Resources.Load returns null and the skill is stored with a
        // null icon; nothing here checks for that.
        data.icon = Resources.Load<Sprite>("Icons/Skills/" + data.id);
        // An entry whose afterSkillDelayMult is still 0 gets 1, a multiplier that changes nothing,
        // while entries that set 1.1 or 1.2 pass through. As a result, no skill added here can
        // keep a value of 0.
        if (data.afterSkillDelayMult == 0) data.afterSkillDelayMult = 1f;
        // The XP for the first skill level grows with cost: 4 gives 80, 5 gives 95, 7 gives 125
        // and 11 gives 185.
        data.firstLevelExpNeeded = 20 + data.baseCost * 15;
        // These five scaling values are the same for all skills. The literals without f go to
        // double fields (expLevelMult, costLevelMult, levelPowerMult), and the two f literals
        // below need that suffix because their fields are float.
        data.expLevelMult = 1.6;
        data.costLevelMult = 1.06;
        data.levelPowerMult = 1.05;
        // The cooldown and windup multipliers are below 1, while the cost and power multipliers
        // above are above 1.
        data.levelCooldownMult = 0.98f;
        data.levelWindupMult = 0.98f;
        // The entry joins the list only after all of its fields are set. No check for a duplicate
        // id happens here.
        combat.skillData.Add(data);
    }

    // Effects; only effects on adversaries carry their targets over to the next adversary effect
    static SkillEffect Effect(SkillEffectType type, SkillEffectTargetType target, double amount, int targets)
    {
        // The last constructor argument is true for adversary targets and false for self, ally and
        // needsHealing. In 1098, for example, the ally Boost gets false and the adversary delay
        // gets true.
        return new SkillEffect(type, target, amount, targets, target == SkillEffectTargetType.adversary);
    }

    // targets: a count, -1 for 2 or more at random, 5 for the whole party (enemy skills) or 10 for every enemy (hero skills)
    static SkillEffect Hit(double power, int targets, SkillEffectType type = SkillEffectType.damage)
    {
        // Hit fixes the target to adversary, so each hit is built with the flag true. The power
        // goes into the amount slot, and the optional type replaces damage with drain, ApDrain or
        // syphonRez in the entries that pass one.
        return Effect(type, SkillEffectTargetType.adversary, power, targets);
    }

    // chance: the base chance per target, scaled by the square root of the caster's mulletude over the target's
    static SkillEffect Inflict(StatusEffects status, float seconds, double chance, int targets,
        SkillEffectTargetType target = SkillEffectTargetType.adversary, double bombDamage = 0)
    {
        // The chance goes into the SkillEffect amount slot, while the seconds and bombDamage go
        // into a new StatusEffect for each call. Passing ally as the target (as 71, 102 and 1063
        // do) turns the flag false.
        return new SkillEffect(SkillEffectType.inflictStatus, target, chance, targets, target == SkillEffectTargetType.adversary,
            statusEff: new StatusEffect(status, seconds, bombDamage, true));
    }

    // amount: a multiplier on the stat (above 1 a buff, below 1 a debuff)
    static SkillEffect Boost(GlobalModTypes stat, double amount, float seconds, SkillEffectTargetType target, int targets)
    {
        // amount is used twice, as the SkillEffect amount and as the Buff multiplier, so the two
        // always match. The Buff's last argument is amount > 1. Each Boost in BuildSkillDatabase
        // passes a value from 1.2 to 1.5, so all of them get true.
        return new SkillEffect(SkillEffectType.buff, target, amount, targets, target == SkillEffectTargetType.adversary,
            new Buff(stat, ModType.percent, amount, seconds, BuffSource.Skill, amount > 1));
    }
}

// The game's enums (top-level, as the callers name them), beside the static class GameData
// that six files import with `using static GameData;`.
// Where the code casts a value to int, compares it with an id or indexes by it, the number is
// given and the line that fixed it is named; elsewhere the order is free.

public static class GameData { }

// Resources are found by type (Player.GetResource), one per value (Player.cs:293);
// names are icon names ("Icons/Resources/" + type).
public enum ResourceType
{
    none, // 0: BuildingData.resourceProduced of non-producers (Player.GetResourceBuilding)
    mullets, ooze, wood, ore, gems, runestones, blueprints,
    turds, mapFragments, marketplaceCredits, particles,
    platinumMullets, vileOoze, possessedLogs, brimstone, soulStone, irradiatedRunestones, redprints, cubicTurdconia,
    Kraptonite, Amethyst, AquaSlab, LivingJade, TopazOre, SiliceousSchist, OrangeSapphire, Lazulite,
    FireDiamond, FracturedMoonstone, HellStone, UnicornTear, Lifestone, Voidstone,
    sprockets, sproings, powerSpheres, canvas, floatstones, focusingLens,
    cobbedCorn, mulletBlossom, wartyMushroom, appull, fluffynuggs, bootyPepper, wheatLoaf, poppingFruit,
    mulletWood, garlick, eyeballFruit, dongFruit, plumpkin, careRots, waturdmelon, bassFruit, gemRoot,
    bernerner, keyThistle, hatMushroom, cedarApple, tumorFruit, crescentPepper, cakeRoot, ladyBlossom,
    onionRings, waspJellyfish, cupcake, rubyFruit, diamondRoot,
    dragonMullets
}

// crappy=0 ... awesome=7: AchievementManager.cs:834-841 (salvage cheev tier = (int)rarity, BlacksmithManager.cs:2581),
// HeroPassive.cs:88-246 ((int)rarity >= 1..7), Hero.cs:126-133 (r++ from crappy).
public enum Rarity
{
    /// <summary>
    /// A new tier above awesome would take 8, past the 1-7 range the listed checks compare against.
    /// </summary>
    crappy = 0, common = 1, uncommon = 2, rare = 3, uber = 4, epic = 5, legendary = 6, awesome = 7
}

public enum GlobalModTypes
{
    none = 0, // default: AchievementData bonusType, `new GlobalModTypes[1]` in TalentDatabase
    activityXP, agility, airshipDamage, airshipDefense, airshipManueverability, airshipRam, airshipRepair,
    airshipResources, airshipXP, alchConvertCost, alchConvertSpeed, alchMaxVatCapacity, allstats,
    ammoQuantity, AOEdamage, apothecaryBoost, apothecaryBrewCost, apothecaryBrewSpeed, apothecaryDistillEff,
    apothecaryDistillSpeed, apothecaryDonateCredit, apothecaryIncreasedStock, apothecaryPurchaseDiscount,
    apothecaryStorageCost, apothecaryStorgeSpace, apothecaryUpgradePoints, APregenSpeed, aptitude,
    artifactBoost, artifactChargeSpeed, artifactUpgCost, attack, battleStandardDuration,
    battleStandardEffectiveness, battleStart, bazaarExchangeRate, bazaarIncreasedStock,
    bazaarPurchaseDiscount, bazaarRestockSpeed, bazaarUpgradePoints, blacksmithBoost, blacksmithCosts,
    blacksmithCraftingQueues, blacksmithCraftRarity, blacksmithResources, blessingBoost, blessingCostRedux,
    blessingDuration, blessingSlot, blueprints, bossDamage, buildBoost, buildEfficiency, buildingSpace,
    buildSpeed, classXP, combatMullets, combatOoze, concentration, consumableSlot, critChance, critDamage,
    critDamageReduction, damage, damageReduction, decreaseCombatAmbush, defense, deflectDamage, dodgeChance,
    dragonMulletOnLevelUp, dropRate, dungeonCooldown, enemyDodgeChanceRedux, equipmentRarity, equipmentSlot,
    eventBoost, expedBoost, expedCost, expedMaxDistance, expedRewards, expedSpeed, expedSuccess,
    expedUpgradePoints, exploreBagSlot, exploreBoost, factionXP, featureXP, fleeMulletsLost,
    fleeSuccessChance, fleeTimerRedux, forgeSpeed, formanLearnSpeed, freeRerollChance, gardenBoost,
    gardenEngineeringSpeed, gardenHarvestAmount, gardenPrepTime, gardenReplantTime, gardenSoilSturdiness,
    gatherBoost, gems, healingSpeed, heroHireCost, heroRarity, hireHeroRefreshRate, increaseCombatSurprise,
    // Combat.cs:1156 treats statusChanceNone..statusChanceSlow as "inflicts a status"
    // (SpecialProperty.GetInflictedStatusEffect): the inflictX values lie between them.
    statusChanceNone,
    /// <summary>
    /// A new inflict value has to sit between statusChanceNone and statusChanceSlow to be treated
    /// as inflicting a status.
    /// </summary>
    inflictBerzerk, inflictBleed, inflictBlind, inflictBurn, inflictConfused, inflictDazed, inflictFear,
    inflictFrozen, inflictInept, inflictPoison, inflictSeal, inflictSleep, inflictSlow, inflictStoned,
    inflictStupidified,
    statusChanceSlow,
    /// <summary>
    /// inflictStatusChance comes after statusChanceSlow, so it falls outside that range.
    /// </summary>
    inflictStatusChance, infPortalEnemyGrowthRate, infPortalEntryCost, infPortalTravelSpeed,
    intelligence, intervention, interventionExecutionSpeed, interventionPointRegen, itemBoost,
    itemConsumeChance, itemDamage, itemDupeChance, itemDuration, itemStackSize, libraryXpBoost, luck,
    mapFragments, mapmakerBoost, marketEquipQty, materialSlot, maxAP, maxHP, maxWorkers, mullets, mulletude,
    offeringSlot, ooze, oozeCollectorBoost, ore, perception, platMulletChance, platMullets,
    rareEnemyChance, rareResourceAmount, rareResourceChance, rarity, reduceCritsReceived,
    regAttackRecoverySpeed, rerollCostDiscount, rerollStatsBoost, researchBoost, researchEfficiency,
    researchPower, researchSpeed, researchTeamUpgPoints, resistAllStatus, resistBerzerk, resistBleed,
    resistBlind, resistBurn, resistConfused, resistDazed, resistFear, resistFrozen, resistInept,
    resistPoison, resistSeal, resistSleep, resistSlow, resistStoned, resistStupidified, resourceCap,
    rezSpeed, runestones, salvageMatsBoost, salvageTierBoost, secretMapDiscoveryChance, secretMapEnemyNerf,
    secretMapTravelSpeed, skillApCost, skillCancelChance, skillCooldown, skillDamage, skillDamageReduction,
    skillLoadoutSlot, skillRecovery, skillSlot, skillSpeed, skillXP, spawnBerzerk, spawnBleed, spawnBlind,
    spawnBurn, spawnConfused, spawnDazed, spawnFear, spawnFrozen, spawnPoison, spawnSeal, spawnSleep,
    spawnSlow, spawnStoned, spawnStupid, spirit, splashDamageAmount, splashDamageChance, startingHeroStats,
    studyEffect, studySpeed, talentPoints, targetingQuality, tavernBoost,
    tentHealQuantity, turds, unlock, upgradeBoost, wood, workerEffectiveness, workerGainTime, xp
}

public enum ModType { flat, percent, add, bonusToOtherStat }

// Every value but all/none is a Stat every hero and enemy has (Hero.cs:1128, 1373 loop over the values
// and GetStat each); order of Hero.cs:1253-1263. Names are icon names ("Icons/Stats/" + stat).
public enum Stats
{
    /// <summary>
    /// By position, maxHP = 0 through perception = 10, then all = 11 and none = 12. A new hero stat
    /// placed before all keeps the hero stats a 0-10 block. An unset Stats field reads as maxHP,
    /// not none.
    /// </summary>
    maxHP, maxAP, attack, defense, spirit, intelligence, agility, luck, mulletude, aptitude, perception,
    all, none
}

// One GameFeature per value (Player.cs:1552), found by type.
public enum Feature
{
    Global,
    achievements, activities, airships, alchemy, apothecary, armory, artifactChargers, artifacts,
    autoBlessingRenew, autoExploreBagDeposit, autoSalvage, availableBlessingSlot, bazaar, blacksmith,
    /// <summary>
    /// ExploreUI takes GetFeature(Feature.combatHelpers): its unlocked flag shows or hides the
    /// helper panel and its level sets how many helper slots appear.
    /// </summary>
    blacksmithForges, blessings, blessingSlot, cartographer, classes, combatHelpers, combatStances,
    consumableSlots, craft, equipment, equipmentSlots, expedArtifact, expedBlacksmith, expedition, expedLair,
    expedParts, expedRecipe, expedResearch, expedRitual, expedRuins, expedsAvailable, expedTomb,
    expedTreasure, expedTrollTower, exploration, explore, exploreBagAutoRefill, exploreBagSlots, exploring,
    factions, fortress, garden, gather, heroSlots, infinityPortals, interventions, inventory,
    library, marketplace, materialSlots, maxResourceStack, maxStackSize, particles, quests, queuedBuilds,
    research, resources, salvageWhenInvFull, skillLoadoutSlots, skills, talents, tavern, upgrade, workers
}

public enum StatusEffects
{
    /// <summary>
    /// none = 0, so an unset StatusEffects field means no effect.
    /// </summary>
    none,
    awesomified, barrier, berzerk, bleed, blind, bomb, burn, confused, dazed, fear, frozen, haste, inept,
    inspired, lure, poison, random, randomNegative, randomPositive, regen, seal, sharpsight, sleep,
    slow, stoned, stupidified, thorns
}

// undecided = 0: research that names no unlockedBy must not match GetUnlockableResearch(expedition).
public enum UnlockType { undecided, byDefault, building, expedition, faction, featureLevel, infinityPortal, overworld, secretArea, tunnel }

// One Party (HeroManager.cs:417) and one Activity (Hero.cs:340) per value, found by value.
public enum Activities
{
    /// <summary>
    /// ExploreUI fills its hero slots from the explore party.
    /// </summary>
    idle, explore, gather, build, forge, research, study, tavern, expedition, maps, artifacts, blessing,
    alchemy, apothecary, garden, oozeCollecting, sail
}

public enum MapType { overworld, dungeon, tunnel, hidden, infinityPortal }

public enum EventType
{
    /// <summary>
    /// ExploreUI.GetEnemyBattleSlots maps enemies to the normal enemy slots and every other value
    /// to the boss slots.
    /// </summary>
    random, enemies, treasure, boss, miniboss, dungeon, healer, teacher, training, boost, activityBoost,
    airship, apGenerator, blacksmith, breakpots, burialGround, consumables, enemyDebuff, rummage, tavernRefresh
}

public enum ItemType { equipment, consumable, material }

// Metrics.GetMetric finds a metric by id == (int)type (Metrics.cs:15), creating it on first use: the numbers
// only need to be distinct and stable.
public enum MetricType
{
    /// <summary>
    /// A member inserted above another shifts every later id by one, e.g. one placed before
    /// apRestored would move apRestored from 1 to 2.
    /// </summary>
    none,
    apRestored, apUsed, attacks, bioengineeringTime, buffsGiven, buffsHad, buildTime, combinedLevel,
    completions, consumablesDropped, consumablesUsed, count, critsLanded, critsTaken, damageDealt,
    damageTaken, deaths, dodges, durationBest, durationCurrent, durationLast, durationOffline, durationTotal,
    equipmentCrafted, equipmentDropped, events, exp, hpRestored, interventions, itemDamage, itemsUsed, kills,
    largestHarvest, longestHarvest, mapUnlockAttempts, matsDropped, misses, partyWipes,
    partyWipesToday, roamerLast, roamers, roamerStreak, rumors, skillUsed, statusEffectsGiven,
    statusEffectsHad, totalHarvests
}

public enum ItemUseEffect { buff, cureStatus, damage, distract, heroDimension, random, restoreAP, restoreHP, resurrect, statusEffect, weaken }

/// <summary>
/// normal = 0 is the only value ExploreUI routes to the enemy slots, and the other four go to the
/// boss slots. An unset EnemyType field reads as normal.
/// </summary>
public enum EnemyType { normal, minion, rare, miniboss, boss }

public enum EnemyFamily { Barfy, Beast, Demon, Dragon, Elemental, Humanoid, Mech, Mystical, Slime, Undead }

public enum DungeonEventType
{
    commonMonstersApproach, branchingPath, bridgeCrossing, cursedChest, distractedEnemies, resourceTrader,
    shortCut, vendor, miniBoss, finalBoss
}

public enum IncreaseType { additive, multiplicative, linear, exponential }

/// <summary>
/// none = 0, so an unset EquipSlot field means no slot.
/// </summary>
public enum EquipSlot { none, weapon, shield, head, chest, legs, feet, accessory }

/// <summary>
/// Hero = 0 is the only value ExploreUI routes to hero slots. Enemy, Animal, Turret and MedicTent
/// are placed by enemyType instead. An unset CombatantType field reads as Hero.
/// </summary>
public enum CombatantType { Hero, Enemy, Animal, Turret, MedicTent }

/// <summary>
/// None = 0 is the source of a buff whose field was never set.
/// </summary>
public enum BuffSource { None, Skill, Item, Event, Roamer, CombatRoamer, Intervention, Stance, Talent }

public enum SkillEffectTargetType
{
    self, ally, allyPartyExceptSelf, adversary, everyone, everyoneExceptSelf, needsHealing, needsRez,
    allyStatusCleanse, adversaryStatusCleanse
}

// unassigned = 0: a hero whose HeroPassive was never generated (new HeroPassive()) gets one (HeroManager.cs:191).
public enum HeroPassiveType
{
    unassigned,
    adventureBoost, alchemyBoost, apothecaryBoost, artifactBoost, blessingBoost, buildBoost, cheaperSkills,
    cheaperToHire, craftBoost, effectiveSkills, expedBoost, fasterAPregen, fasterHealing, fasterItems,
    fasterRes, fasterSkills, gardenBoost, gatherBoost, growthAgi, growthAllStats, growthAP, growthApt,
    growthAtt, growthDef, growthHP, growthInt, growthLuck, growthMul, growthPer, growthSpt, hairy,
    lessBadStatus, moreActivityXP, moreClassXP, moreCritDamage, moreCrits, moreDodge, moreGoodStatus,
    moreItemEffect, moreRegDamage, moreSkillDamage, moreSkillXP, moreTalentPoints, moreXP, oozeCollectBoost,
    reduxRegDamage, reduxSkillDamage, researchBoost, slimy, studyBoost, tavernBoost
}

public enum SkillEffectType
{
    damage, heal, buff, inflictStatus, cleanseNegStatus, cleansePosStatus, drain, ApDrain, DelayCharacter,
    flee, summonAnimal, summonMedical, summonTurret, syphonRez
}

public enum RoamerType
{
    random, AP, HP, artifactCharge, blackmithMats, buff, consumable, damage, equipment, exploreSpeed,
    mapFragment, material, monster, mullets, newEvent, particle, rareMat, resupplyMinigame, statusEffect, treasure
}

public enum MapTerrainType { grass, dirt, forest, desert, snow, swamp, lakes, mountains, cave, city, building, dungeon, lava, slime }

public enum ExpedType
{
    /// <summary>
    /// none = 0 is the value of an unset ExpedType field.
    /// </summary>
    none, airshipParts, artifact, barn, craftRecipe, depot, lair, maps, research, ritualSite, ruins, sewer,
    stump, tomb, treasure, trollTower, well
}

// none = 0: central talents are declared `classFamily = new ClassFamily[1]` (e.g. TalentDatabase.cs:81) and must
// not take Brawler's cost multiplier (TalentManager.cs:580).
public enum ClassFamily { none, Brawler, Magus, Rogue, Engineer }

/// <summary>
/// None = 0, so an unset mode field starts in no mode, as with BazaarMode, GardenPlotFunction and
/// EquipUpgradeMode below.
/// </summary>
public enum BlacksmithMode { None, Upgrade, Craft, Reroll, RollAgain, Salvage, Database }

public enum BazaarMode { none, purchase, trade, dispose, emblem, upgrades, database }

public enum SkillLoudoutMode { none }

public enum ResourceSuperType { basic, rare, salvage, airship, plant, premium }

public enum ResearchSlotType { team = 0, available = 1 }

public enum PurchaseType { dragonMullet }

public enum MultPercentType { additive }

public enum ItemUseScope { local, global }

public enum GardenPlotFunction { none, grow, replant, engineer, transition }

public enum EquipUpgradeMode { none, stats, rarity, addProperty, removeProperty, upgradeProperty }

public enum Element { none }

public enum DamageType { regular, attack, skill, item, splash, statusEffect, roamer, intervention }

/// <summary>
/// waiting = 0 is the value of an unset CombatStatus field.
/// </summary>
public enum CombatStatus { waiting, casting, defending, usingItem, dead }

public enum CombatPriority { LowHP, Strong, AOE, Buffer }

// Building categories. Building ids are BuildingList.
public enum BuildingType { Producer, Passive, Special }

public enum BookType { account, hero }

// Blessing.cs sets the first eight; BlessingManager.cs:485-488, 639-642 names its four resource costs resource..resource1bil:
// the same four costs that Blessing.CanAffordThis pays as resources.
public enum BlessingCostType
{
    basicResource, rareResource, blacksmithResource, plant, material, rareMaterial, consumable, equipment,
    /// <summary>
    /// Each alias shares a value with one of the first four names, e.g. resource1000 ==
    /// rareResource == 1. A switch cannot list both names of a pair as cases, and ToString on such
    /// a value may return either name.
    /// </summary>
    resource = basicResource, resource1000 = rareResource, resource1mil = blacksmithResource, resource1bil = plant
}

// Stance ids of StanceData (SkillClass.cs:231-305).
public enum BattleStance { smash, balanced, fire, utility, smoke, stone, lightning, meditative }

public enum BattleActions { attack, skill, item, defend, wait }

/// <summary>
/// none = 0 is the direction of an unset ArrowDirection field.
/// </summary>
public enum ArrowDirection { none, up, down, left, right, upLeft, upRight, downLeft, downRight }

public enum MapModifier { fewerRoamers, lowerApRegen, lowerHpRegen, moreBosses, noItems, noSkills, strongerEnemies }

public enum BlessingBonusType
{
    resource, stat, damage, damageReduction, dropRate, mainXP, rarity, APregen, HPregen, battleStart,
    eventBoost, advCombat, feature, airshipStuff
}

// Research ids (ResearchDatabase.GetResearchData cases), matched by what Research.CompleteResearch does for each.
public enum ResearchType
{
    /// <summary>
    /// Members here carry explicit numbers. An unnumbered member takes the previous value plus one,
    /// so one added after genomancyUnlock would become 57. C# accepts a repeated number without
    /// complaint, so a new id has to be checked against the listed ones.
    /// </summary>
    equipmentSlots = 16,        // Equipment Hoarder
    exploreBagSlots = 18,
    bagSlotsConsumable = 19,
    matSlots = 20,
    skillLoadoutSlotsRes = 26,
    expedMoreAvail = 28,        // +1 available expedition option
    blacksmithFaster = 29,      // +1 forge queue (Player.cs:384 reads research 29 for blacksmithForges.XPforLastLevel)
    unlockSecondForge = 100,    // reveals the architectnodrome building (plot 31)
    unlockRitualExped = 101,
    unlockHuntExped = 102,      // Ruins Expedition -> Feature.expedRuins
    statingExped = 103,         // +1 skill slot -> Feature.skills
    midGameResearch = 104,      // "Unlock 3 more research projects"
    blessingSlot = 105,
    blessingAvail = 106,
    unlockResTeam2 = 107,
    unlockResTeam3 = 108,
    unlockExpedTeam2 = 109,
    unlockExpedTeam3 = 110,
    unlockExpedTeam4 = 111,     // no research 111 exists (ResearchDatabase.researchIdList skips it)
    blacksmithDouble = 112,     // +1 forge, unlocks 113 (Player.cs:378 counts 112 and 113 as forges)
    unlockThirdForge = 113,
    unlockArtifactMeltdown = 114, // +1 artifact charger
    unlockHeroSlot = 115,
    unlockHeroSlot2 = 116,
    unlockBoneAutomag = 117,    // artifact expeditions
    unlockAlchemyAuto = 118,    // +1 alchemizer (Player.cs:398)
    unlockDistillerAuto = 119,
    unlockFortress2 = 120,      // unlock a new faction
    // Unlocked by research 104 (Research.cs:111-115): the three research that are locked by default and
    // that nothing else unlocks are 11, 12, 13 (which name is which changes nothing).
    statingStations = 11,       // More Rarer Heroes
    weaponskillUpgrade = 12,    // Rare trinkets (better equipment)
    consumeUpgrade = 13,        // Item duplicator
    // "custom unlocked" (Research.cs:193-200): unlocked elsewhere, no completion effect.
    unlockHabitat = 44,         // more building space, unlocked at fortress level 5 (GameFeature.cs:245)
    genomancyUnlock = 56        // garden (bio)engineering, unlocked with the garden (Fortress.cs:691)
}

// Stance ids (SkillClass.cs:231-305), matched by the change effect in Hero.cs:412-501.
public enum StanceTypes
{
    /// <summary>
    /// These numbers equal BattleStance positions, smash 0 through meditative 7, so each stance
    /// keeps the number of the BattleStance it sits beside.
    /// </summary>
    offense = 0,   // smash: less delay between attacks
    dexterity = 1, // balanced: shorter negative / longer positive effects
    defense = 2,   // fire: restores AP
    damaging = 3,  // utility: uses items
    evasive = 4,   // smoke: dodge buff
    tanking = 5,   // stone: defense and spirit buff
    mystical = 6,  // lightning: daze and delay enemies
    support = 7    // meditative: regen and inspired
}

// Plot ids (PlotPoint.cs).
public enum Plots
{
    UnlockSkillsFirstTime = 25, // "Skills Are Now Available" (HeroClass.cs:61)
    ClassFeatureUnlock = 34     // "You Can Now Change Classes" (HeroClass.cs:82)
}

// Class ids (ClassDatabase.cs): HeroClass.cs:78-81 unlocks "the 4 basic classes" (plot 34) at Noob level 3,
// i.e. ids 1-4. Mage = Magus and Rogue = Rogue by name; Priest and Scout take Fighter and Engineer.
public enum CombatClasses { Priest = 1, Mage = 2, Rogue = 3, Scout = 4 }

// Building ids (Fortress.cs:609-710, Player.GetBuilding).
public enum BuildingList
{
    forgeBuilding = 6, // the architectnodrome (blueprint producer 6): unlocked by research 100 (Research.cs:89-94)
    cartographer = 15, // Fortress.cs:617
    shrine = 40        // the OMEGA MULLET shrine / blessings building (Fortress.cs:663, Blessing.cs:250)
}

// Plot ids (PlotPoint.cs) shown by Research.cs:94-105.
public enum PlotType
{
    expedKitchenRit = 20, // "A New Expedition Type is Available: Ritual Sites"
    expedSmithy = 21,     // "... Old Ruins"
    forgeBuilding = 31    // "Build the Architectnodrome for Blueprints"
}

// Upgrade ids of the cartographer building 15: 2-4 are taken (Player.cs:1224-1336, ExploreManager.cs:291).
public enum CartographerUpgrades { mapSuccessBonus = 0, feeGains = 1 }

// Upgrade ids of the class building 65: 2 is taken (Hero.cs:233-234, talent points).
public enum classUpgradeAnchors { levelOfClasses = 0, bonusClassXP = 1 }

// PopUpBox importance (GameManager.cs:977-983: 1 and 2 can be hidden by settings 0/1, 3 always shows).
public enum WindowBoxType { simpleNotif = 3 } // Research.cs:231, same class, uses 3 for its other research popup

// Achievement group ids (AchievementManager.BuildCheeveDB).
public enum GeneralCheevType
{
    infinitySurvived = 1500,    // "Probing Infinity"
    infinitySurvivedTime = 1510 // "Enduring Infinity": survive N seconds (ExploreManager.cs:1415 passes durationLast)
}

// Bonus index of Player.TalentBonusRollUp: talent 27 bonus 0 applies for all heroes, 1 for tavernkeepers
// (TalentDatabase.cs:506, Tavern.cs:673-674); Item.cs:146 passes all heroes.
public enum TalentEffectType { itemRarity = 0 }

// player.settings indexes (GameManager.ToggleSetting).
public enum SettingsSetting { blessingsButton = 7 } // case 7: blessingManager.CheckVacantBlessingSlots

public enum Settings { highlightFeatures = 4 } // case 4: artifactManager.UpgradeableArtifacts

// PopUpBox importance: "Brewing is complete!" in BrewerSlot.cs:46 uses 2.
public enum PopUpType { button = 2 }

// Talent ids (TalentDatabase.cs).
public enum MonumentTalents { ClassExp = 89 } // "Classy Move", the classXP talent (TalentDatabase.cs:1558)

// Hint ids (Player.GetHint creates a hint on first use): ids no other hint uses.
public enum Hints { clickFragments = 36 }

public enum HintType { libraryHint = 52 }

// Faction ids (FactionManager.cs).
public enum FactionType { trainingGrounds = 8 } // the research faction; research 120 shows "Icons/Factions/8"

// Achievement group ids (AchievementManager.BuildCheeveDB).
public enum CheevFamily { mullet = 5 } // "A Hairy Happenstance": mullets gained all-time

public enum AchievementGroups { finalAchievements = 999999 } // "Cheeving for Cheevs", tier 7 unlocks a research team

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The main scene, built in code: what the Unity scene held (the engine's scene file is not part of the scripts).
// One GameObject per manager and database, every serialized field given what the inspector gave it, then activated.
// No game logic here.
public static class MainScene
{
    // The scene's one instance of each of these
    static readonly string[] sceneObjects = {
        "GameManager", "Menu", "MenuButtonController", "OverviewManager", "BestiaryManager", "HeroManager", "SkillManager", "TalentManager", "ClassManager",
        "ExploreManager", "ExploreUI", "MapSelectionManager", "DungeonManager", "Combat", "UseItem", "Roamer", "Fortress", "ForemanManager", "ExpeditionManager",
        "ResearchManager", "BlessingManager", "BlacksmithManager", "TooltipPopup", "Tavern", "OfflineProgress", "FactionManager", "ArtifactManager",
        "LibraryManager", "PurchaseManager", "SaveLoadPage", "SettingsManager", "AlchemyManager", "MarketplaceManager", "AchievementManager",
        "ApothecaryManager", "BazaarMgr", "GardenMgr", "Cartographer", "Inventory", "InventoryUI", "SaveGame", "LoadGame", "RandomGenerators",
        "SkillDatabase", "MapDatabase", "EnemyDatabase", "BuildingDatabase", "ItemDatabase", "DungeonEventDatabase", "ClassDatabase", "TalentDatabase",
        "ResearchDatabase", "BookDatabase", "ArtifactDatabase", "PurchaseDatabase", "ExecuteSkills",
    };

    // Arrays and lists of components: as many as the code indexes ("Type.field" = count; the line that needs it beside each)
    static readonly Dictionary<string, int> counts = new Dictionary<string, int> {
        // GameManager
        { "GameManager.resourceBoxes", 10 },  // GameManager.cs:285-298 [0..9]: mullets, plat, dragon, particles, ooze, wood, ore, gems, runestones, blueprints
        { "GameManager.settingsSliders", 14 },  // GameManager.cs:1161 i < numberOfSettings (14); ExploreManager.cs:2086 [12]
        { "Fade.extraFadingImages", 1 },  // GameManager.cs:997 and AchievementManager.cs:456 [0] (popup and cheev popup)
        // Menu (new game)
        { "Menu.statButtons", 11 },  // Menu.cs:384 statButtons[whichStat], stats 0..10
        { "Menu.boostImages", 3 },  // Menu.cs:380 boostImages[availableBoosts], 3 boosts
        // Alchemy: 5 vats (Alchemist.cs:36), 15 exchange rates (Alchemist.cs:34), 14 selectable resources
        { "AlchemyManager.exchangeRateText", 15 },  // AlchemyManager.cs:862 one per exchRates entry
        { "AlchemyManager.alchemizerGridItem", 5 },  // AlchemyManager.cs:387 one per vat
        { "AlchemyManager.vatIcon", 5 },  // AlchemyManager.cs:388
        { "AlchemyManager.resImage", 5 },  // AlchemyManager.cs:389
        { "AlchemyManager.resAmount", 5 },  // AlchemyManager.cs:390, 935
        { "AlchemyManager.timeLeft", 5 },  // AlchemyManager.cs:938
        { "AlchemyManager.targetResImage", 5 },  // AlchemyManager.cs:396
        { "AlchemyManager.RemoveResButton", 5 },  // AlchemyManager.cs:398
        { "AlchemyManager.alchemizer", 5 },  // AlchemyManager.cs:290 ColorPulse(vat index)
        { "AlchemyManager.resourceSelectionIcons", 14 },  // AlchemyManager.cs:552-776 [0..13]
        { "AlchemyManager.resourceSelectionFrames", 14 },  // AlchemyManager.cs:517 i < 14
        // Apothecary: 4 distillers, 3 brewers (Apothecary.cs:14-15)
        { "ApothecaryManager.distillerSlots", 4 },  // ApothecaryManager.cs:346 one per distiller; :1134 every slot distills its own
        { "ApothecaryManager.brewingSlots", 3 },  // ApothecaryManager.cs:352 one per brewer; :403 every slot brews its own
        { "ApothecaryManager.requiredBrewIngredients", 4 },  // ApothecaryManager.cs:2237 one per brewIngredients (<= 2 in ItemDatabase)
        { "ApothecaryManager.brewIngredientBoxes", 4 },  // ApothecaryManager.cs:1768 one per brewIngredients
        { "ApothecaryManager.upgradePointCostText", 4 },  // ApothecaryManager.cs:2313-2340 [0..3]
        { "ApothecaryManager.upgradePointButton", 4 },  // ApothecaryManager.cs:2316-2345 [0..3]
        { "ApothecaryManager.upgradeBonusText", 9 },  // ApothecaryManager.cs:2365-2380 [0..8]
        { "ApothecaryManager.upgradeCostText", 9 },  // ApothecaryManager.cs:2357 i < 9
        { "ApothecaryManager.upgradeButtons", 9 },  // ApothecaryManager.cs:2360 i < 9
        // Bazaar
        { "BazaarMgr.tradeSlot", 6 },  // BazaarMgr.cs:1115 counter < 6
        { "BazaarMgr.tradeGiveSlot", 6 },  // BazaarMgr.cs:1079
        { "BazaarMgr.tradeReceiveSlot", 6 },  // BazaarMgr.cs:1082
        { "BazaarMgr.makeTradeButton", 6 },  // BazaarMgr.cs:1086
        { "BazaarMgr.resetTradeButton", 6 },  // BazaarMgr.cs:1096
        { "BazaarMgr.tradeSlotLockImage", 6 },  // BazaarMgr.cs:1118
        { "BazaarMgr.exhaustedStockLabel", 6 },  // BazaarMgr.cs:1119
        { "BazaarMgr.exchangeBoxUp", 7 },  // BazaarMgr.cs:729 i < 7
        { "BazaarMgr.exchangeBoxDown", 7 },  // BazaarMgr.cs:741 i < 7
        { "BazaarMgr.convertUpFromEmblem", 7 },  // BazaarMgr.cs:761-958 [0..6]
        { "BazaarMgr.convertUpToEmblem", 7 },  // BazaarMgr.cs:763-959 [0..6]
        { "BazaarMgr.convertUpCostText", 7 },  // BazaarMgr.cs:766-961 [0..6]
        { "BazaarMgr.convertUpButton", 7 },  // BazaarMgr.cs:767-962 [0..6]
        { "BazaarMgr.convertDownFromEmblem", 7 },  // BazaarMgr.cs:773-974 [0..6]
        { "BazaarMgr.convertDownToEmblem", 7 },  // BazaarMgr.cs:772-973 [0..6]
        { "BazaarMgr.convertDownCostText", 7 },  // BazaarMgr.cs:776-976 [0..6]
        { "BazaarMgr.convertDownButton", 7 },  // BazaarMgr.cs:777-977 [0..6]
        { "BazaarMgr.upgradePointCostText", 4 },  // BazaarMgr.cs:2029-2064 [0..3]
        { "BazaarMgr.upgradePointButton", 4 },  // BazaarMgr.cs:2032-2072 [0..3]
        { "BazaarMgr.upgradeBonusText", 8 },  // BazaarMgr.cs:1991-2021 [0..7]
        { "BazaarMgr.upgradeCostText", 8 },  // BazaarMgr.cs:1976 i < 8
        { "BazaarMgr.upgradeButtons", 8 },  // BazaarMgr.cs:1983 i < 8
        { "BazaarMgr.gainedFromText", 5 },  // BazaarMgr.cs:1471-1475 [0..4]
        { "BazaarMgr.consumedByText", 5 },  // BazaarMgr.cs:1478-1482 [0..4]
        { "BazaarMgr.droppedByEnemySlot", 6 },  // BazaarMgr.cs:1740 counter < 6
        { "BazaarMgr.foundInMapImage", 5 },  // BazaarMgr.cs:1772-1848 [0..4]
        // Bestiary
        { "BestiaryManager.skillImage", 4 },  // BestiaryManager.cs:225 index < 4
        { "BestiaryManager.skillName", 4 },  // BestiaryManager.cs:219
        { "BestiaryManager.skillDescription", 4 },  // BestiaryManager.cs:220
        { "BestiaryManager.materialBox", 6 },  // BestiaryManager.cs:252 index < 6
        { "BestiaryManager.materialImage", 6 },  // BestiaryManager.cs:242
        { "BestiaryManager.materialChance", 6 },  // BestiaryManager.cs:243
        { "BestiaryManager.propertyImage", 6 },  // BestiaryManager.cs:270 index < 6
        { "BestiaryManager.propertyChance", 6 },  // BestiaryManager.cs:264
        { "BestiaryManager.statRanges", 11 },  // BestiaryManager.cs:352-361 [0..10]
        // Blacksmith
        { "BlacksmithManager.salvageResourceBoxes", 14 },  // BlacksmithManager.cs:205-231 [0..13]
        { "BlacksmithManager.forgeSlots", 6 },  // BlacksmithManager.cs:2512 i < 6 (6 forges, Player.cs:130)
        { "BlacksmithManager.forgeSlotImages", 6 },  // BlacksmithManager.cs:2520
        { "BlacksmithManager.forgeSlotDurationText", 6 },  // BlacksmithManager.cs:2539 i < 6
        { "BlacksmithManager.forgeQueueImages", 14 },  // BlacksmithManager.cs:2563 i < 14
        // Blessings
        { "BlessingManager.entireSlotImage", 6 },  // BlessingManager.cs:617 offering slots < 6
        { "BlessingManager.nameText", 6 },  // BlessingManager.cs:634
        { "BlessingManager.resetOffering", 6 },  // BlessingManager.cs:668
        { "BlessingManager.offeringCostBoxes", 6 },  // BlessingManager.cs:644
        { "BlessingManager.offeringEffectIcon", 6 },  // BlessingManager.cs:635
        { "BlessingManager.offeringEffectText", 6 },  // BlessingManager.cs:637
        { "BlessingManager.durationText", 6 },  // BlessingManager.cs:651
        { "BlessingManager.offerButton", 6 },  // BlessingManager.cs:654
        { "BlessingManager.lockImage", 6 },  // BlessingManager.cs:622
        // Combat and exploring
        { "Combat.interventionImage", 8 },  // Combat.cs:2526 one per intervention (8, GameManager.cs:456-472)
        { "Combat.interventionFrame", 8 },  // Combat.cs:2481 [intervention id 0..7]
        { "Combat.interventionButton", 8 },  // Combat.cs:2531 [count] of the interventionImage loop
        { "Combat.xpBox", 5 },  // Combat.cs:2178 i < 5 (party of 5)
        { "Combat.xpTextBox", 5 },  // Combat.cs:2577 one per explore hero
        { "DungeonManager.dungeonEventChoices", 2 },  // DungeonManager.cs:405-406 [0..1]
        { "ExploreManager.exploreProgressSlider", 5 },  // ExploreManager.cs:590-634 [0..4], :1985 i < 5
        { "ExploreManager.eventSlider", 6 },  // ExploreManager.cs:2300-2379 [0..5]
        { "ExploreManager.eventImage", 6 },  // ExploreManager.cs:2302-2344 same index as eventSlider
        { "ExploreManager.infinityThresholdImage", 5 },  // ExploreManager.cs:1384 i < 5
        { "ExploreManager.infinityThresholdText", 5 },  // ExploreManager.cs:1386
        { "ExploreManager.resupplyRoamer", 5 },  // ExploreManager.cs:2168 the resupply mini-game's roamers to click (Roamer.cs:387)
        { "ExploreUI.heroBattleSlots", 5 },  // ExploreUI.cs:149 i < 5
        { "ExploreUI.enemyBattleSlots", 7 },  // ExploreUI.cs:35 i < 7
        { "ExploreUI.bossBattleSlots", 3 },  // ExploreUI.cs:55-56 [1], [2]
        { "ExploreUI.combatHelperSlots", 4 },  // ExploreUI.cs:109 i < 4
        { "BattleSlot.statusImage", 3 },  // BattleSlot.cs:469 i <= 2
        { "BattleSlot.buffImage", 3 },  // BattleSlot.cs:705 i <= 2
        { "BattleSlot.buffUpArrows", 3 },  // BattleSlot.cs:694
        { "BattleSlot.buffDownArrows", 3 },  // BattleSlot.cs:695
        { "BattleSlot.availableStanceImages", 8 },  // BattleSlot.cs:524 [stance.id], 8 stances per hero (Hero.cs:111)
        { "MapSelectionManager.mapNodes", 5 },  // MapSelectionManager.cs:226 i < 5 (5 maps a page)
        { "MapSelectionManager.heroSlots", 5 },  // MapSelectionManager.cs:680 positionCounter < 5
        { "MapSelectionManager.mapModifierImages", 5 },  // MapSelectionManager.cs:504 i < 5
        { "MapSelectionManager.unlockThresholdImage", 5 },  // MapSelectionManager.cs:537 j < 5
        { "MapSelectionManager.unlockThresholdText", 5 },  // MapSelectionManager.cs:543
        // Expeditions
        { "ExpeditionManager.teamUpgLvlText", 5 },  // ExpeditionManager.cs:350 i < 5
        { "ExpeditionManager.teamUpgValueText", 5 },  // ExpeditionManager.cs:342-346 [0..4]
        { "ExpeditionManager.teamUpgButton", 5 },  // ExpeditionManager.cs:353
        // Factions: 5 benefits, 3 drawbacks, 10 factions (FactionManager.cs:134-343)
        { "FactionManager.curBenefitImage", 5 },  // FactionManager.cs:411-476 [0..4]
        { "FactionManager.curDrawbackImage", 3 },  // FactionManager.cs:484-493 [0..2]
        { "FactionManager.newBenefitImage", 5 },  // FactionManager.cs:578-631 [0..4]
        { "FactionManager.newDrawbackImage", 3 },  // FactionManager.cs:636-645 [0..2]
        { "FactionManager.availableFactionImages", 10 },  // FactionManager.cs:522 one per faction id 1..10
        { "FactionManager.curBenefitText", 5 },  // FactionManager.cs:413-476 [0..4]
        { "FactionManager.curDrawbackText", 3 },  // FactionManager.cs:486-495 [0..2]
        { "FactionManager.newBenefitText", 5 },  // FactionManager.cs:580-633 [0..4]
        { "FactionManager.newDrawbackText", 3 },  // FactionManager.cs:638-647 [0..2]
        // Fortress and foremen
        { "ForemanManager.foremanImages", 5 },  // ForemanManager.cs:303 one per foreman (5, ForemanManager.cs:122-195)
        { "ForemanManager.foremanActivityImages", 5 },  // ForemanManager.cs:305
        { "Fortress.upgradeEffectImage", 5 },  // Fortress.cs:1606, 2276 j < 5
        { "Fortress.upgradeEffectText", 5 },  // Fortress.cs:1608, 2277
        { "Fortress.upgradeImage", 5 },  // Fortress.cs:1517-1526 [0..4]
        { "Fortress.upgradeLevelText", 5 },  // Fortress.cs:1519, 2345
        { "Fortress.buildingHintBox", 6 },  // Fortress.cs:1832 i = 1..5
        { "Fortress.buildingHintBoxText", 6 },  // Fortress.cs:1849
        // Garden: 5 upgrades per plot
        { "GardenMgr.upgradeLevelText", 5 },  // GardenMgr.cs:506 i < 5
        { "GardenMgr.upgradeCostText", 5 },  // GardenMgr.cs:532
        { "GardenMgr.upgradeImage", 5 },  // GardenMgr.cs:514
        { "GardenMgr.upgradeValueText", 5 },  // GardenMgr.cs:511
        { "GardenMgr.upgradeButton", 5 },  // GardenMgr.cs:515
        // Inventory
        { "Inventory.consumableMoveAmountButton", 5 },  // Inventory.cs:105-136 [0..4]
        { "InventorySlot.specialPropertySlot", 4 },  // InventorySlot.cs:744 itemProperty < 4
        // Library
        { "LibraryManager.masteryStars", 5 },  // LibraryManager.cs:736 s < 5
        { "BookSlot.masteryStars", 5 },  // BookSlot.cs:48, 63 i < 5
        // Offline progress
        { "OfflineProgress.heroImage", 10 },  // OfflineProgress.cs:209 i < 10
        { "OfflineProgress.heroActivityImage", 10 },  // OfflineProgress.cs:171
        { "OfflineProgress.heroXpImage", 10 },  // OfflineProgress.cs:177
        { "OfflineProgress.heroXpText", 10 },  // OfflineProgress.cs:180
        { "OfflineProgress.resGainedImages", 17 },  // OfflineProgress.cs:464 subSize - 1 < 17
        { "OfflineProgress.resGainedText", 17 },  // OfflineProgress.cs:466
        // Research: 6 teams (Player.cs:144)
        { "ResearchManager.currentResearchSlots", 6 },  // ResearchManager.cs:171 one per team (slot.slotID), :229 [selectedTeam.slot]
        { "ResearchManager.teamAssignedResourceBoxes", 6 },  // ResearchManager.cs:344, 937 i < 6
        { "ResearchManager.assignedResourcesBoxBtn", 6 },  // ResearchManager.cs:344, 867 i < 6
        { "ResearchManager.resourceLoadingButtons", 7 },  // ResearchManager.cs:375, 954 i < 7
        { "ResearchManager.teamUpgLvlText", 5 },  // ResearchManager.cs:1148 i < 5
        { "ResearchManager.teamUpgValueText", 5 },  // ResearchManager.cs:1153-1165
        { "ResearchManager.teamUpgButton", 5 },  // ResearchManager.cs:1178, 1217 [4]
        { "ResearchManager.teamUpgCost", 5 },  // ResearchManager.cs:1175
        { "ResearchSlot.upgradeLevelsText", 4 },  // ResearchSlot.cs:192 i < 4
        { "ResearchSlot.loadedResourceImages", 6 },  // ResearchSlot.cs:107 i < 6
        // Other managers
        { "AchievementSlot.completionIcons", 12 },  // AchievementSlot.cs:184 i < 12
        { "SaveLoadPage.saveGamesBoxes", 8 },  // SaveLoadPage.cs:36 x > 7 stops: 8 saves shown
        { "SkillManager.skillLoadoutEntry", 5 },  // SkillManager.cs:388 [i2 - 1], i2 = 1..5
        { "Tavern.hireHeroImage", 12 },  // Tavern.cs:547 one per available hero (<= 12, :554)
        { "Tavern.selectHeroButton", 12 },  // Tavern.cs:554 k <= 11
        { "Tavern.heroRarity", 12 },  // Tavern.cs:549
        { "Tavern.heroRarityOdds", 8 },  // Tavern.cs:650 p < 8
        { "Tavern.statTextBox", 11 },  // Tavern.cs:102 i < 11
        { "Tavern.tavernGlobalBonusImages", 2 },  // Tavern.cs:660-662 [0..1]
        // Sprite and plain-data arrays the code indexes (Make leaves these empty today; they need placeholders / default values)
        { "Menu.plotImages", 5 },  // Menu.cs:205 plotImages[curStory], story 0..4 (new game)
        { "BattleSlot.deadImage", 1 },  // BattleSlot.cs:314 deadImage[Random.Range(0, Length)] on every death
        { "Combat.InterventionIcon", 8 },  // Combat.cs:2530 [count] < intervention level
        { "ForemanManager.foremenSprites", 5 },  // ForemanManager.cs:303 [foreman index]
        { "Fortress.foremenSprites", 5 },  // Fortress.cs:2016 [currentForeman.id]
        { "ExploreManager.dungeonBackgrounds", 4 },  // ExploreManager.cs:1857-1869 [0..3]
        { "Roamer.resupplyIcons", 1 },  // Roamer.cs:325 [Random.Range(0, Length)]
        { "AlchemyManager.darker", 5 },  // AlchemyManager.cs:291 bool per vat
        { "AlchemyManager.changeRate", 5 },  // AlchemyManager.cs:328 float per vat
    };

    // Prefab fields: an inactive template carrying the components the code gets from its instances
    static readonly Dictionary<string, string> prefabs = new Dictionary<string, string> {
        { "GameManager.plotPanelPrefab", "PlotPanel" },  // GameManager.GeneratePlotBox
        { "GameManager.popupBoxPrefab", "Fade" },  // GameManager.PopUpBoxInitiation
        { "GameManager.hintBoxPrefab", "HintBox" },  // GameManager.GenerateHintBox
        { "AchievementManager.cheevPopupPrefab", "Fade" },  // AchievementManager.cs:452 (extraFadingImages[0])
        { "BattleSlot.effectPrefab", "Fade,Image" },  // BattleSlot.cs:136 (also GetComponent<Image>() on the clone, :139)
        { "CombatHelperSlot.effectPrefab", "Fade,Image" },  // CombatHelperSlot.cs:98 (also GetComponent<Image>(), :101)
        { "Cartographer.effectPrefab", "Fade,Image" },  // Cartographer.cs:192 (also GetComponent<Image>(), :185)
        { "Combat.combatRoamer", "Fade" },  // Combat.cs:1938
        { "BuildingSlot.resourceFadePrefab", "Fade" },  // BuildingSlot.cs:205
        { "BlacksmithManager.salvageResourcePrefab", "Fade" },  // BlacksmithManager.cs:1584
        { "TalentManager.plusOnePrefab", "Fade" },  // TalentManager.cs:340 (its TMP child is Fade.fadingText, :343)
        { "ExploreManager.exploreMessagePrefab", "Fade" },  // ExploreManager.cs:1697
        { "ExploreManager.buffBoxPrefab", "BuffBox" },  // ExploreManager.cs:1626
        { "ExploreManager.ghostNinja", "GhostNinja,Image,Button" },  // ExploreManager.cs:456 (GhostNinja.Start gets Image and Button on itself)
        { "OverviewManager.plotButtonPrefab", "PlotButtonSlot" },
        { "BlacksmithManager.statBoxPrefab", "/Image,/TextMeshProUGUI" },  // BlacksmithManager.cs:1363
        { "BlacksmithManager.propertyDescPrefab", "/TextMeshProUGUI" },  // BlacksmithManager.cs:1354  // OverviewManager.cs:239
    };

    // Containers searched with GetComponentsInChildren<T>(): "Type.field" = (slot type, count)
    static readonly Dictionary<string, (string type, int count)> slotContainers = new Dictionary<string, (string, int)> {
        { "GameManager.milestoneBox", ("ParticleMilestoneRow", 20) },  // GameManager.cs:1204 one per particle milestone (20, :479-498)
        { "AchievementManager.achievementsBox", ("AchievementSlot", 12) },  // AchievementManager.cs:511 i < 12
        { "AlchemyManager.resourcesConsumedBox", ("InventorySlot", 14) },  // AlchemyManager.cs:890 one per converted resource type (14 selectable)
        { "AlchemyManager.resourcesCreatedBox", ("InventorySlot", 14) },  // AlchemyManager.cs:907
        { "ApothecaryManager.storeSellSlotContainer", ("StoreSellSlot", 18) },  // ApothecaryManager.cs:2195 lim 18
        { "ApothecaryManager.donateSlotContainer", ("StoreSellSlot", 18) },  // ApothecaryManager.cs:1015 lim 18
        { "ApothecaryManager.storageBoxContainer", ("InventorySlot", 20) },  // ApothecaryManager.cs:1093 lim 20
        { "ApothecaryManager.inventoryStorageDisplayContainer", ("InventorySlot", 20) },  // ApothecaryManager.cs:1042 lim 20
        { "ApothecaryManager.distillerInventoryContainer", ("InventorySlot", 20) },  // ApothecaryManager.cs:987 lim 20
        { "ApothecaryManager.brewingItemSelectionContainer", ("InventorySlot", 50) },  // ApothecaryManager.cs:1070 lim 50
        { "ApothecaryManager.databaseItemContainer", ("InventorySlot", 50) },  // ApothecaryManager.cs:959 lim 50
        { "ArtifactManager.artifactShelf", ("ArtifactSlot", 12) },  // ArtifactManager.cs:310 i < 12
        { "ArtifactManager.chargingShelf", ("ArtifactSlot", 6) },  // ArtifactManager.cs:352 i < 6
        { "ArtifactManager.costBoxContainer", ("InventorySlot", 10) },  // ArtifactManager.cs:463 num < 10
        { "BazaarMgr.storeSellSlotContainer", ("StoreSellSlot", 18) },  // BazaarMgr.cs:1919 i < 18
        { "BazaarMgr.donateSlotContainer", ("StoreSellSlot", 18) },  // BazaarMgr.cs:1037 i < 18
        { "BazaarMgr.databaseItemContainer", ("InventorySlot", 50) },  // BazaarMgr.cs:989 i < 50
        { "BestiaryManager.enemyPanel", ("BeastiarySlot", 37) },  // BestiaryManager.cs:176 one per enemy of a family (Humanoid: 37)
        { "BlacksmithManager.equipmentSlotsParent", ("InventorySlot", 20) },  // BlacksmithManager.cs:1129 20 a page (slotsPerPage)
        { "BlacksmithManager.costBoxContainer", ("InventorySlot", 8) },  // BlacksmithManager.cs:1644-1664, 2301-2321 resource + material costs (<= 7 resources by :586; 5 with today's items)
        { "BlessingManager.blessingSlotBox", ("BlessingSlot", 7) },  // BlessingManager.cs:387 slot < 7
        { "HeroManager.NPCPanel", ("Button", 20) },  // HeroManager.cs:134 NPCslots (>= 20)
        { "BlessingManager.typesContainer", ("Image,/TextMeshProUGUI", 38) },  // BlessingManager.cs:96 one per possible blessing type (<= 38)
        { "OfflineProgress.equipmentBox", ("Image,/TextMeshProUGUI", 52) },  // OfflineProgress.cs:61
        { "GardenMgr.selectPlantsButtonContainer", ("Button", 30) },  // GardenMgr.cs:97 one per plant
        { "ClassManager.classContainer", ("ClassSlot", 21) },  // ClassManager.cs:119 one per class 0..20 (slotID)
        { "Combat.combatRewardsBoxHolder", ("InventorySlot", 16) },  // Combat.cs:2621 pos < 16
        { "ExpeditionManager.teamSlotContainer", ("ExpeditionSlot", 10) },  // ExpeditionManager.cs:242 [team.slot], 10 teams (Player.cs:135)
        { "ExpeditionManager.availableExpeditionContainer", ("ExpeditionSlot", 20) },  // ExpeditionManager.cs:458 one per offer (max 5 + 9 + 3 + 3 expedsAvailable)
        { "ForemanManager.trainingBoxContainer", ("ForemanTrainingBox", 7) },  // ForemanManager.cs:276 x < 7
        { "Fortress.producerPanel", ("BuildingSlot", 6) },  // Fortress.cs:182 one per Producer building (6 in BuildingDatabase)
        { "Fortress.passivePanel", ("BuildingSlot", 13) },  // Fortress.cs:187 one per Passive building (13)
        { "Fortress.specialPanel", ("BuildingSlot", 1) },  // Fortress.cs:192 one per Special building (1: 500)
        { "Fortress.upgradeBoxContainer", ("InventorySlot", 9) },  // Fortress.cs:532 boxesUsed < 9
        { "GardenMgr.plantBoxContainer", ("ResourceBox", 30) },  // GardenMgr.cs:119 plants 1..30, in tier order
        { "GardenMgr.gardenPlotContainer", ("GardenPlotBox", 10) },  // GardenMgr.cs:111 one per plot (10, Garden.cs:17); OfflineProgress.cs:718 [plot.id]
        { "GardenMgr.upgradeBoxContainer", ("GardenUpgradeSlot", 12) },  // GardenMgr.cs:636 i < 12
        { "HeroManager.heroPanel", ("HeroManagerSlot", 20) },  // HeroManager.cs:203 j < maxAllowedHeroes (20)
        { "HeroManager.activityBoxContainer", ("ActivityBox", 17) },  // HeroManager.cs:1091 one per activity (17 Activities)
        { "InventoryUI.equipItemsParent", ("InventorySlot", 20) },  // InventoryUI.cs:50 page size (none in the code; 20 as the blacksmith)
        { "InventoryUI.exploreBagItemsParent", ("InventorySlot", 20) },  // InventoryUI.cs:77 page size
        { "InventoryUI.consumableItemsParent", ("InventorySlot", 20) },  // InventoryUI.cs:105 page size
        { "InventoryUI.materialsItemsParent", ("InventorySlot", 20) },  // InventoryUI.cs:136 page size
        { "LibraryManager.accountBookshelf", ("BookSlot", 12) },  // LibraryManager.cs:832 u < 12
        { "LibraryManager.heroBookshelf", ("BookSlot", 12) },  // LibraryManager.cs:864 u < 12
        { "MapSelectionManager.consumableFoundBox", ("InventorySlot", 12) },  // MapSelectionManager.cs:689 one per consumable drop (max 12 a map)
        { "MapSelectionManager.materialsFoundBox", ("InventorySlot", 32) },  // MapSelectionManager.cs:705 one per material its enemies drop (max 32 a map)
        { "MapSelectionManager.equipmentFoundBox", ("InventorySlot", 20) },  // MapSelectionManager.cs:722 one per equipment drop (max 20 a map)
        { "MapSelectionManager.mobsContainer", ("InventorySlot", 28) },  // MapSelectionManager.cs:740-777 stagingID <= 27
        { "MapSelectionManager.tunnelNodeHolder", ("MapNode", 20) },  // MapSelectionManager.cs:241 stagingID 19..0 (20 tunnels)
        { "MapSelectionManager.infinityNodeHolder", ("MapNode", 10) },  // MapSelectionManager.cs:217 one per infinity portal (10)
        { "OfflineProgress.resGainedGrid", ("PopupHolder", 17) },  // OfflineProgress.cs:471 subSize < 17
        { "PurchaseManager.purchaseBoxContainer", ("PurchaseBox", 16) },  // PurchaseManager.cs:136 i < 16
        { "ResearchManager.availableResearchBox", ("ResearchSlot", 25) },  // ResearchManager.cs:1371 listIndexer < 25
        { "ResearchManager.maxedResearchBox", ("ResearchSlot", 25) },  // ResearchManager.cs:1497 listIndexer < 25
        { "SkillManager.AvailableSkillSlotsBox", ("SkillSlot", 36) },  // SkillManager.cs:457 i < totalSkillSlots (36)
        { "SkillManager.EquippedSkillSlotsBox", ("EquippedSkillSlot", 6) },  // EquippedSkillSlot.slot 0..5 (6 combat skill slots, HeroManager.cs:157)
        { "TalentManager.upgradesContainer", ("TalentSlot", 177) },  // TalentManager.cs:165 talentSlots[talent.id], ids 0..176
    };

    // Components an object needs beside the field's own ("A" on the object, "/A+B" on a child); on arrays, each element
    static readonly Dictionary<string, string> parts = new Dictionary<string, string> {
        { "Menu.statButtons", "Image,/Image,/Image" },  // Menu.cs:267 hides GetComponentsInChildren<Image>()[1], Menu.cs:384 shows the next [1]
        { "ResearchManager.resourceLoadingButtons", "Image,/Image" },  // ResearchManager.cs:375
        { "ResearchManager.assignedResourcesBoxBtn", "/ResourceBox" },  // ResearchManager.cs:865
        { "Fortress.upgradeImage", "Button,/Image" },
        { "Fortress.statusMessageText", "TextMeshProUGUI" },  // Fortress.cs:1650, 1655, 1897, 1903 statusMessageText.GetComponent<TextMeshProUGUI>()
        { "ForemanManager.foremanImages", "Button" },  // ForemanManager.cs:304, 323 foremanImages[index].GetComponent<Button>()
        { "Roamer", "Button" },  // Roamer.cs:124 (the scene object itself)
        { "ExploreManager.resupplyRoamer", "Button" },  // Roamer.cs:124 on each resupply roamer
        { "ExploreManager.exploreProgressSlider", "/ImageAnimation+Image" },  // ExploreManager.cs:1178
        { "ExploreManager.dungeonSlider", "/ImageAnimation+Image" },  // DungeonManager.cs:392, ExploreManager.cs:1178 (dungeons and tunnels)
        { "BuffBox.buffImage", "PopupHolder" },
        { "AlchemyManager.vatIcon", "Button" },  // AlchemyManager.cs:393 GetComponent<Button>()
        { "AlchemyManager.targetResImage", "Button" },  // AlchemyManager.cs:404
        { "ArtifactSlot.icon", "Button" },  // ArtifactSlot.cs:55
        { "BlacksmithManager.rerollImage", "ImageAnimation+Image" },  // BlacksmithManager.cs:1481
        { "BlacksmithManager.salvageAnimation", "ImageAnimation+Image" },  // BlacksmithManager.cs:1609
        { "ExpeditionSlot.manageTeamButton", "Image" },  // ExpeditionSlot.cs:32
        { "ResearchSlot.ManageTeamBtn", "Image" },  // ResearchSlot.cs:42, 47 GetComponent<Image>()
        { "BookSlot.bookImage", "Button" },  // BookSlot.cs:45, 56 GetComponent<Button>()
        { "FactionManager.availableFactionImages", "Button" },  // FactionManager.cs:552, 557 GetComponent<Button>()
        { "SkillManager.skillLoadoutEntry", "/TextMeshProUGUI,/Image" },
        { "HeroManager.heroActivity", "Button" },  // HeroManager.cs:1179, 1185 heroActivity.GetComponent<Button>()
        { "HeroManager.heroClassFrame", "Button" },  // HeroManager.cs:1180, 1186
        { "BlacksmithManager.upgradeButton", "/TextMeshProUGUI" },  // BlacksmithManager.cs:2060, 2066 GetComponentInChildren<TextMeshProUGUI>()
        { "BlacksmithManager.craftButton", "/TextMeshProUGUI" },  // BlacksmithManager.cs:2073, 2079
        { "BlacksmithManager.crappyButton", "Image,/Image" },  // BlacksmithManager.cs:507, 523 GetComponentsInChildren<Image>()[1] (the outline)
        { "BlacksmithManager.commonButton", "Image,/Image" },  // BlacksmithManager.cs:507, 523 GetComponentsInChildren<Image>()[1] (the outline)
        { "BlacksmithManager.uncommonButton", "Image,/Image" },  // BlacksmithManager.cs:507, 523 GetComponentsInChildren<Image>()[1] (the outline)
        { "BlacksmithManager.rareButton", "Image,/Image" },  // BlacksmithManager.cs:507, 523 GetComponentsInChildren<Image>()[1] (the outline)
        { "BlacksmithManager.uberButton", "Image,/Image" },  // BlacksmithManager.cs:507, 523 GetComponentsInChildren<Image>()[1] (the outline)
        { "BlacksmithManager.epicButton", "Image,/Image" },  // BlacksmithManager.cs:507, 523 GetComponentsInChildren<Image>()[1] (the outline)
        { "BlacksmithManager.legendaryButton", "Image,/Image" },  // BlacksmithManager.cs:507, 523 GetComponentsInChildren<Image>()[1] (the outline)
        { "BlacksmithManager.awesomeButton", "Image,/Image" },  // BlacksmithManager.cs:507, 523 GetComponentsInChildren<Image>()[1] (the outline)
        { "BattleSlot.availableStanceImages", "Button" },  // BattleSlot.cs:529-538 GetComponent<Button>() on each stance image
        { "ApothecaryManager.concentrateButton", "/TextMeshProUGUI" },  // ApothecaryManager.cs:1530, 1535 GetComponentInChildren<TextMeshProUGUI>() (the label)
        { "ApothecaryManager.diluteButton", "/TextMeshProUGUI" },  // ApothecaryManager.cs:1532, 1537
        { "MarketplaceManager.alchemistButton", "/TextMeshProUGUI" },  // MarketplaceManager.cs:70, 76 GetComponentInChildren<TextMeshProUGUI>() (the stall label)
        { "MarketplaceManager.apothecaryButton", "/TextMeshProUGUI" },  // MarketplaceManager.cs:83, 89 GetComponentInChildren<TextMeshProUGUI>() (the stall label)
        { "MarketplaceManager.bazaarButton", "/TextMeshProUGUI" },  // MarketplaceManager.cs:95, 101 GetComponentInChildren<TextMeshProUGUI>() (the stall label)
        { "MarketplaceManager.armoryButton", "/TextMeshProUGUI" },  // MarketplaceManager.cs:107, 113 GetComponentInChildren<TextMeshProUGUI>() (the stall label)
        { "MarketplaceManager.questsButton", "/TextMeshProUGUI" },  // MarketplaceManager.cs:119, 125 GetComponentInChildren<TextMeshProUGUI>() (the stall label)
        { "MarketplaceManager.acheivementsButton", "/TextMeshProUGUI" },  // MarketplaceManager.cs:131, 137 GetComponentInChildren<TextMeshProUGUI>() (the stall label)
        { "PurchaseManager.DMstoreConfSlider", "/Image" },  // PurchaseManager.cs:373 DMstoreConfSlider.GetComponentInChildren<Image>() (the toggle)
    };

    // A component on an object; a button gets its own Image beside it, as Unity makes one (Button.image)
    static Component Add(GameObject obj, Type type)
    {
        // Reuses a component already on the object, so a type named both by the field and by a
        // parts spec is added only once, and later GetComponent calls see that one.
        Component component = obj.GetComponent(type) ?? obj.AddComponent(type);
        // The Image is added only when none is there yet, so one added earlier is kept. A spec
        // like "Button,/Image" therefore gives the object its own Image plus a separate child
        // Image.
        if (component is UnityEngine.UI.Button && obj.GetComponent<UnityEngine.UI.Image>() == null)
            obj.AddComponent(typeof(UnityEngine.UI.Image));
        return component;
    }

    // What the inspector set on each element of an array or container, or on a prefab ("field=i": the element's index; "Type.member": on its Type component; "Type.field" as a value: that scene object's field)
    static readonly Dictionary<string, string> values = new Dictionary<string, string> {
        { "ClassManager.classContainer", "slotID=i" },  // ClassSlot.slotID = class id 0..20
        { "ResearchManager.currentResearchSlots", "slotID=i" },  // ResearchManager.cs:171 one per team
        { "ResearchManager.availableResearchBox", "slotType=available" },  // ResearchSlot.cs:73
        { "ResearchManager.maxedResearchBox", "slotType=available" },
        { "SkillManager.EquippedSkillSlotsBox", "slot=i" },  // EquippedSkillSlot.slot 0..5
        { "ArtifactManager.chargingShelf", "chargingSlot=true" },
        { "ApothecaryManager.storeSellSlotContainer", "feature=apothecary" },
        { "ApothecaryManager.donateSlotContainer", "feature=apothecary" },
        { "BazaarMgr.storeSellSlotContainer", "feature=bazaar" },
        { "BazaarMgr.donateSlotContainer", "feature=bazaar" },
        // InventorySlot.UseItem (InventorySlot.cs:817) acts by where the slot is
        { "InventoryUI.equipItemsParent", "slotLocation=inventory" },
        { "InventoryUI.consumableItemsParent", "slotLocation=inventory" },
        { "InventoryUI.materialsItemsParent", "slotLocation=inventory" },
        { "InventoryUI.exploreBagItemsParent", "slotLocation=exploreBagSlots" },
        { "ApothecaryManager.databaseItemContainer", "slotLocation=consumableSlots" },
        { "BazaarMgr.databaseItemContainer", "slotLocation=materialSlots" },
        { "ApothecaryManager.storageBoxContainer", "slotLocation=apothecary" },
        { "ApothecaryManager.distillerInventoryContainer", "slotLocation=apothecary" },
        { "ApothecaryManager.brewingItemSelectionContainer", "slotLocation=apothecary" },
        { "ApothecaryManager.inventoryStorageDisplayContainer", "slotLocation=explore" },
        { "BlacksmithManager.equipmentSlotsParent", "slotLocation=blacksmith" },
        { "ExploreManager.ghostNinja", "Button.interactable=false" },  // GhostNinja.cs:33-43 Start makes only cherubs and reapers clickable
        // The header's boxes (GameManager.SetupOnStartUp) tick on every tab (ResourceBox.cs:28) and stay shown while a resource is still 0 (:70)
        { "GameManager.resourceBoxes", "tabLocation=GameManager.overviewGroup,updateFrequency=1,hideable=false" },
        { "GardenMgr.plantBoxContainer", "tabLocation=GameManager.gardenGroup,hideable=false" },  // ResourceBox.cs:28 ticks on the garden tab; GardenMgr.cs:121-122 AssignResource must leave a never-grown plant's box active for GetComponentInChildren<Image>()
    };

    // Arrays the inspector filled with objects the scene already holds: "Type.field" = the scene objects' fields, set once all is wired
    static readonly Dictionary<string, string> links = new Dictionary<string, string> {
        { "SettingsManager.helpTabs", "SettingsManager.terminologyTab,SettingsManager.heroTab,SettingsManager.itemTab,SettingsManager.statsTab,SettingsManager.skillsTab,"
            + "SettingsManager.classesTab,SettingsManager.talentsTab,SettingsManager.exploringTab,SettingsManager.combatBasicsTab,SettingsManager.advancedCombatTab,"
            + "SettingsManager.fortressTab,SettingsManager.mapsTab,SettingsManager.blacksmithTab,SettingsManager.marketplaceTab,SettingsManager.artifactsTab,"
            + "SettingsManager.expeditionsTab,SettingsManager.researchTab,SettingsManager.blessingsTab,SettingsManager.libraryTab,SettingsManager.airshipsTab,"
            + "SettingsManager.factionTab" },  // SettingsManager.cs:166 HideAllTabs hides the help tab shown before
    };

    // Objects the code finds by name with GameObject.Find: "Type.field" = the object's name in the scene
    static readonly Dictionary<string, string> names = new Dictionary<string, string> {
        { "HeroManager.newAvatar", "ChangeAvatarImage" },  // HeroManager.cs:426, 722
        { "HeroManager.heroImage", "Hero Detail Image" },  // HeroManager.cs:428
        { "HeroManager.heroNameText", "Hero Name" },  // HeroManager.cs:494
        { "ExpeditionManager.bonusIcon", "ExpeditionBonusIcon" },  // ExpeditionManager.cs:719 its tooltip is keyed by name (TooltipPopup.cs:61); "bonusIcon" is Fortress.cs:1774's
    };

    // Component fields the code assigns before it reads them (runtime state): null, as in the inspector
    static readonly HashSet<string> runtimeFields = new HashSet<string> {
        "GameManager.currentTab",  // GameManager.cs:522 null check in ChangeTabs
        "Combat.currentCombatRoamer",  // Combat.cs:2544 null check
        "ExpeditionManager.selectedSlot",  // ExpeditionManager.cs:670 null check
        "HeroManager.currentPanel",  // HeroManager.cs:800 null check
        "ExploreManager.currentPanel",  // ExploreManager.cs:2013 set by SetWindows, compared at :429
        "ApothecaryManager.selectedPurchaseGridSlot",  // ApothecaryManager.cs:583, 1402 null checks
        "ApothecaryManager.selectedDonateGridSlot",  // ApothecaryManager.cs:590, 1382
        "ApothecaryManager.selectedStorageGridSlot",  // ApothecaryManager.cs:596, 1470
        "ApothecaryManager.selectedDistillerGridSlot",  // ApothecaryManager.cs:1440
        "BazaarMgr.selectedPurchaseGridSlot",  // BazaarMgr.cs:444, 1368 null checks
        "BazaarMgr.selectedDisposalGridSlot",  // BazaarMgr.cs:456, 1409
    };

    /// <summary>
    /// These are shared by every Load and overwritten by the next one; Find reads them, so Load
    /// must have run before Find is called.
    /// </summary>
    static Dictionary<Type, Component> instances;
    static Assembly game;
    static Sprite placeholder;

    // setUp runs after the fields are wired and before any Awake (the start and the tests point the game at the time server there)
    public static GameManager Load(Action<GameManager> setUp = null)
    {
        // Only types from this assembly have their fields wired; walking base types stops at the
        // first type from outside it.
        game = typeof(MainScene).Assembly;
        // A fresh map on every Load, so fields and Find resolve to the newest scene's objects,
        // never to a previous Load's.
        instances = new Dictionary<Type, Component>();
        // Every Sprite field left empty gets this one shared sprite. If the resource is missing,
        // Resources.Load returns null and those fields stay null.
        placeholder = Resources.Load<Sprite>("placeholder");
        GameObject root = new GameObject("Main Scene");
        // Everything is built under an inactive root, so no Awake or OnEnable runs while fields
        // are still being filled. They run only when the root is activated at the end.
        root.SetActive(false);
        // Every scene object is registered before any of them is wired. That way a field typed as
        // another manager gets that manager's single instance, wherever the two sit in the list.
        foreach (string name in sceneObjects)
        {
            GameObject obj = new GameObject(name);
            obj.transform.SetParent(root.transform, false);
            // The throwing overload makes a misspelled entry fail the load at once. The map is
            // keyed by the exact type, so a field declared as a base type does not match an
            // instance.
            instances[game.GetType(name, true)] = obj.AddComponent(game.GetType(name, true));
            // A parts entry keyed by a bare type name (such as "Roamer") applies to the scene
            // object itself.
            AddParts(obj, parts.GetValueOrDefault(name), 0);
        }
        // Scene objects are wired at depth 0. Each nested component level adds one to the depth
        // until Make's limit is reached.
        foreach (Component component in instances.Values.ToList())
        {
            Wire(component, 0);
        }
        // Links are filled only after every scene object is wired, so the fields they read already
        // hold their objects.
        foreach (KeyValuePair<string, string> link in links)
        {
            string[] key = link.Key.Split('.');
            Component owner = instances[game.GetType(key[0])];
            FieldInfo f = owner.GetType().GetField(key[1]);
            // Each name is a scene object's field, read as it is now. Its value must fit the
            // array's element type, or Array.Copy throws.
            object[] linked = link.Value.Split(',').Select(SceneField).ToArray();
            // Only array fields can be linked: the element type comes from GetElementType.
            Array array = Array.CreateInstance(f.FieldType.GetElementType(), linked.Length);
            Array.Copy(linked, array, linked.Length);
            f.SetValue(owner, array);
        }
        GameManager GM = (GameManager)instances[typeof(GameManager)];
        // Runs while the tree is still inactive, so anything it changes is already in place when
        // Awake reads it.
        setUp?.Invoke(GM);
        // Activation runs Awake and OnEnable across the whole tree in one go.
        root.SetActive(true);
        return GM;
    }

    /// <summary>
    /// Scene objects come from the map. Any other type, such as a component on a child, falls back
    /// to a search of loaded objects, which returns the first match.
    /// </summary>
    public static Component Find(Type type)
    {
        return instances.TryGetValue(type, out Component component) ? component : (Component)UnityEngine.Object.FindObjectOfType(type);
    }

    /// <summary>
    /// These are the fields Unity would serialize: public or [SerializeField], not readonly, not
    /// [NonSerialized], and instance only. Properties are never included.
    /// </summary>
    static IEnumerable<FieldInfo> SerializedFields(Type type)
    {
        // DeclaredOnly on each level yields every inherited field exactly once, with DeclaringType
        // naming the class that declares it.
        for (Type t = type; t != null && t.Assembly == game; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || f.IsNotSerialized || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null))
                    continue;
                yield return f;
            }
        }
    }

    static void Wire(Component component, int depth)
    {
        foreach (FieldInfo f in SerializedFields(component.GetType()))
        {
            // Keys use the declaring class's short name, so an inherited field is configured under
            // its base class, with no namespace.
            string key = f.DeclaringType.Name + "." + f.Name;
            // Skipped fields keep whatever their initializer gave them, which is null for a
            // component reference without one.
            if (!runtimeFields.Contains(key))
                f.SetValue(component, Make(f.FieldType, f.GetValue(component), component, f.Name, key, depth));
        }
    }

    /// <summary>
    /// The checks run in this order: scene instance, Sprite, array or List, GameObject or
    /// component, serializable data class, and anything else unchanged. The scene instance comes
    /// first so a manager-typed field never gets a private copy.
    /// </summary>
    static object Make(Type type, object value, Component owner, string name, string key, int depth, bool element = false)
    {
        // Array elements skip this check: each element of a scene type gets its own new object,
        // not the shared instance.
        if (!element && instances.TryGetValue(type, out Component single))
            return single;
        // An initializer's sprite is kept. Otherwise the shared placeholder is used, which can be
        // null.
        if (type == typeof(Sprite))
            return value ?? placeholder;
        // Only arrays and List<T> are filled. Other collection types fall through to the later
        // checks.
        if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
        {
            Type elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            int count = counts.TryGetValue(key, out int n) ? n : 0;
            // An existing value is kept when no count is configured or when it already has
            // elements. For example, new int[0] with a count of 5 is replaced by 5 elements, while
            // new int[3] with a count of 5 stays at 3. A null field with no count becomes an empty
            // collection.
            if (value != null && (count == 0 || ((IList)value).Count > 0))
                return value;
            IList list = type.IsArray ? Array.CreateInstance(elementType, count) : (IList)Activator.CreateInstance(type);
            for (int i = 0; i < count; i++)
            {
                // Elements are named after the field with their index ("statButtons 0") and are
                // built under the field's key, so prefab, parts and container entries apply to
                // each one. Value types left null become their default, such as false or 0.
                object item = Make(elementType, null, owner, name + " " + i, key, depth, true) ?? (elementType.IsValueType ? Activator.CreateInstance(elementType) : null);
                // Only component elements take values. GameObject and data elements have none, so
                // SetValues returns without effect.
                SetValues(item as Component, key, i);
                if (type.IsArray) list[i] = item; else list.Add(item);
            }
            return list;
        }
        if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
        {
            // Depth is a guard against components that reference their own kind. Objects are made
            // for Make depths 0 to 3 (the field of a scene object and three levels of nested
            // fields), and anything deeper stays null. Abstract types cannot be added, so they
            // stay null too.
            if (depth > 3 || type.IsAbstract)
                return null;
            bool isPrefab = prefabs.TryGetValue(key, out string prefabParts);
            // A prefab gets no child under the owner. Anything else becomes a new child, named
            // from the names table when GameObject.Find must find it, and otherwise after the
            // field.
            GameObject obj = isPrefab ? GameObject.CreatePrefab(name) : Child(owner, names.GetValueOrDefault(key, name));
            // A GameObject field gets the object itself. A component field gets that component,
            // reused if already there.
            Component component = type == typeof(GameObject) ? null : Add(obj, type);
            // Only the game's own components are wired. Unity components such as Image or Button
            // keep their defaults.
            if (component != null && type.Assembly == game)
                Wire(component, depth + 1);
            // Prefab parts go on before the parts table. Add reuses types already present, so a
            // type named in both is not doubled.
            AddParts(obj, prefabParts, depth);
            AddParts(obj, parts.GetValueOrDefault(key), depth);
            // Values are applied through the Transform, so only "Type.member" entries (such as
            // "Button.interactable") reach the prefab's components.
            if (isPrefab)
                SetValues(obj.transform, key, 0);
            // Slots are created in index order. The code reads them back with
            // GetComponentsInChildren, which returns them in hierarchy order, so slot i is child
            // i.
            if (slotContainers.TryGetValue(key, out var slots))
            {
                for (int i = 0; i < slots.count; i++)
                {
                    GameObject slot = Child(obj.transform, slots.type + " " + i);
                    AddParts(slot, slots.type, depth);
                    // Values go on the component of the spec's first type, with the slot's index.
                    // For example, ClassSlot 3 gets slotID 3.
                    SetValues(slot.GetComponent(TypeOf(slots.type.Split('+', ',')[0])), key, i);
                }
            }
            // For GameObject fields there is no component, so the object itself is returned.
            return component ?? (object)obj;
        }
        // Data objects need this assembly, [Serializable], a public parameterless constructor, and
        // nesting below 10. Otherwise the value is returned unchanged.
        if (type.IsClass && type.Assembly == game && type.IsSerializable && depth < 10 && type.GetConstructor(Type.EmptyTypes) != null)
        {
            // An initialized instance is filled in place and keeps its own values.
            object data = value ?? Activator.CreateInstance(type);
            foreach (FieldInfo f in SerializedFields(type))
            {
                // Only class-typed fields are visited. Strings and Unity object references inside
                // data keep their values, which means a Sprite or component there stays null
                // unless initialized.
                if (f.FieldType.IsClass && f.FieldType != typeof(string) && !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
                    f.SetValue(data, Make(f.FieldType, f.GetValue(data), owner, f.Name, type.Name + "." + f.Name, depth + 1));
            }
            return data;
        }
        // Numbers, strings, enums and structs keep their initializer value.
        return value;
    }

    // Adds the components a spec names: "A" on the object itself, "/A+B" on a new child; the game's components get their fields wired
    static void AddParts(GameObject obj, string spec, int depth)
    {
        // A null or empty spec adds nothing. Each comma-separated part is handled on its own, so
        // "/Image,/Image" makes two children.
        foreach (string part in (spec ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            // Every "/" part makes a new child, named after the rest of the part, such as
            // "ImageAnimation+Image". "+" puts several types on that one child.
            GameObject target = part.StartsWith("/") ? Child(obj.transform, part.Substring(1)) : obj;
            foreach (Type type in part.TrimStart('/').Split('+').Select(TypeOf))
            {
                Component component = Add(target, type);
                // Depth goes up by one here too, so components added by a spec follow the same
                // depth limit as fields.
                if (type.Assembly == game)
                    Wire(component, depth + 1);
            }
        }
    }

    // What the inspector set on each element ("field=i" is the element's index)
    static void SetValues(Component component, string key, int index)
    {
        // Elements without a component (GameObjects, data) and keys without an entry take no
        // values.
        if (component == null || !values.TryGetValue(key, out string spec))
            return;
        // Entries are split on ',' and then on '=', so neither character can appear inside a
        // value.
        foreach (string[] assignment in spec.Split(',').Select(a => a.Split('=')))
        {
            // "Type.member=value": on the object's Type component (a property too, e.g. Button.interactable)
            string[] member = assignment[0].Split('.');
            // With a "Type." prefix, the member is looked up on that component of the same object,
            // which must be present there.
            Component target = member.Length == 2 ? component.GetComponent(TypeOf(member[0])) : component;
            FieldInfo f = target.GetType().GetField(member.Last());
            // A field is used when one exists. Otherwise the property of that name is used, as
            // with Button.interactable.
            PropertyInfo p = target.GetType().GetProperty(member.Last());
            Type type = f?.FieldType ?? p.PropertyType;
            // "i" stands for the element's index. Enum names are parsed case-sensitively. A Unity
            // object type reads a scene object's field (for example "GameManager.overviewGroup"),
            // which gets null unless that field was already wired.
            object value = assignment[1] == "i" ? index : type.IsEnum ? Enum.Parse(type, assignment[1])
                : typeof(UnityEngine.Object).IsAssignableFrom(type) ? SceneField(assignment[1]) : assignment[1];
            // InvariantCulture makes text such as "1.5" convert the same way on every locale.
            // Enums and objects are already of the member's type.
            value = type.IsEnum || value is UnityEngine.Object ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            if (f != null) f.SetValue(target, value); else p.SetValue(target, value);
        }
    }

    // "Type.field" of a scene object (already wired: the owner's fields are wired in the order they are declared)
    static object SceneField(string path)
    {
        // The path is "Type.field", where Type must be one of the scene objects and the field must
        // be public. Reading it does not trigger any wiring.
        string[] parts = path.Split('.');
        Component owner = instances[game.GetType(parts[0])];
        return owner.GetType().GetField(parts[1]).GetValue(owner);
    }

    static Type TypeOf(string name)
    {
        // Game types are tried first, so a game class wins over a Unity type of the same name.
        // Then each namespace prefix is tried in turn. A name found nowhere makes First throw.
        return game.GetType(name) ?? new[] { "UnityEngine.", "UnityEngine.UI.", "TMPro." }.Select(ns => typeof(GameObject).Assembly.GetType(ns + name)).First(t => t != null);
    }

    static GameObject Child(Component owner, string name)
    {
        GameObject child = new GameObject(name);
        // With worldPositionStays false, the child keeps local default values under its parent.
        // Names are not made unique, so siblings can share a name.
        child.transform.SetParent(owner.transform, false);
        return child;
    }
}

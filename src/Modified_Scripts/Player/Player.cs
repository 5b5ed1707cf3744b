/*
 * Holds the whole state of one player's game as public, serializable fields, along with the rules
 * that derive caps, bonuses and gains from that state. The constructor seeds a new game: it
 * creates an entry for every resource type and feature, the map objects, six forges, ten
 * expedition teams and six research teams. CheckForNewThingsOnLoad brings a loaded save up to date
 * by adding entries for anything in the game databases that the save lacks. It then calls
 * ConfirmBaseUpgradeValues to recompute slot and count values from purchases, research, buildings,
 * artifacts and achievements. UpdateSpecificGlobalModifier rebuilds the shared per-type
 * GlobalModifier kept in GM.globalMods, which the gain and capacity methods read. Many methods go
 * through GM.player rather than this instance, so they only behave consistently when this object
 * is GM.player.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Player {
	/// <summary>
	/// Set by the constructor, where an empty string is replaced with
	/// RandomGenerators.GetRandomName(); a null username is stored as null.
	/// </summary>
	public string username;
	public float gameTimer;
	public float boughtTime;

	[Header("Maps")]
	public Map curMap;

	public double fortressSpaceUsed;

	// Current count of rejected expedition challenges today.
	public int expedRejections;

	public int blessingResets;

	[Header("Settings")]
	public CombatPriority combatPriority;
	/// <summary>
	/// When true, GetExploreBoostSpeed returns 1.5 instead of 1; nothing in this class sets it or
	/// compares it with exploreSpeedBoostTimeLeft.
	/// </summary>
	public bool exploreSpeedBoostActive;
	/// <summary>
	/// A value of 0 makes UpdateSpecificGlobalModifier skip the faction modifier; any other value
	/// makes it read the current faction data from GM.factionManager.
	/// </summary>
	public int currentFactionID;
	/// <summary>
	/// Assigned by BuildForemanList on GM.player, and only at the moment the foreman with id 0 is
	/// newly created.
	/// </summary>
	public Foreman currentForeman;
	public float wipeoutTimer;

	/// <summary>
	/// The constructor starts exploreSpeedBoostTimeLeft at 60 * 60, and GainExploreBoostTime adds
	/// to it without an upper limit.
	/// </summary>
	[Header("Dragon Mullet Buys")]
	public float exploreSpeedBoostTimeLeft;

	/// <summary>
	/// BuildResources keeps one Resource per ResourceType, and GetResource returns the first entry
	/// of a type. Lookups in this class therefore dereference the result directly.
	/// </summary>
	[Header("Resources")]
	public List<Resource> resources = new List<Resource>();
	/// <summary>
	/// Holds one GameFeature per Feature value, created by UpdateFeatures. Many features use level
	/// as a count (slot caps, team counts, stack size), which GetMaxItemSlots and similar getters
	/// return as is.
	/// </summary>
	public List<GameFeature> features = new List<GameFeature>();

	[Header("Heroes")]
	public int nextHeroID = 1;
	/// <summary>
	/// Looked up by id in GetHero and iterated by TalentBonusRollUp, so every hero in the list
	/// contributes its talents to the global bonuses.
	/// </summary>
	public List<Hero> heroes = new List<Hero>();
	public List<Hero> availableHeroes = new List<Hero>();
	public List<Character> combatHelpers = new List<Character>();
	/// <summary>
	/// AddMap appends overworld maps here and routes dungeon, tunnel, hidden and infinity portal
	/// data to the lists below. The constructor unlocks maps[0], so BuildMapObjects must have added
	/// at least one overworld entry.
	/// </summary>
	public List<Overworld> maps = new List<Overworld>();
	public List<Dungeon> dungeons = new List<Dungeon>();
	public List<Tunnel> tunnels = new List<Tunnel>();
	public List<InfinityMap> challengeMaps = new List<InfinityMap>();
	public List<HiddenMap> hiddenMaps = new List<HiddenMap>();

	/// <summary>
	/// The constructor empties this list and UpdateBuildings fills it from fortress data. Code that
	/// calls GetBuilding with a fixed id (15, 20, 30, 60, 500) uses the result without a null
	/// check.
	/// </summary>
	[Header("Fortress Stuff")]
	public List<Building> buildings = new List<Building>();
	public string fortressName = "Turd Fortress";

	/// <summary>
	/// A bazaar or garden that comes back null from a save is replaced with a fresh instance in
	/// CheckForNewThingsOnLoad; apothecary itself is not null-checked there, only its brewers list.
	/// </summary>
	[Header("Marketplace Stuff")]
	public Alchemist alchemist = new Alchemist();
	public Apothecary apothecary = new Apothecary();
	public Bazaar bazaar = new Bazaar();

	/// <summary>
	/// UpdateArtifacts adds any artifact id from the database that is missing here.
	/// ConfirmBaseUpgradeValues and ConfirmItemSlots read artifacts 135, 136 and 94 without a null
	/// check.
	/// </summary>
	[Header("Artifact Stuff")]
	public List<Artifact> artifacts = new List<Artifact>();
 
	/// <summary>
	/// The constructor creates ten teams with slots 0 to 9. ConfirmBaseUpgradeValues unlocks the
	/// first N teams in list order and locks the rest.
	/// </summary>
	[Header("Expeditions")]
	public List<ExpeditionTeam> expeditionTeams = new List<ExpeditionTeam>();
	public List<Expedition> availableExpeditions = new List<Expedition>();
	public float expedRejectionTimer = 43200f;

	/// <summary>
	/// The constructor empties this list before GM.researchDB.UpdateResearch runs. GetResearch
	/// returns null for an absent id, and the slot formulas cast bonusAmount to int, dropping any
	/// fraction.
	/// </summary>
	[Header("Research")]
	public List<Research> research = new List<Research>();
	public List<ResearchTeam> researchTeams = new List<ResearchTeam>();

	[Header("Blessings")]
	public List<Blessing> activeBlessings = new List<Blessing>();
	/// <summary>
	/// GetAvailableBlessing searches this list by each entry's slot value, not by list index, and
	/// the first match wins.
	/// </summary>
	public List<Blessing> availableBlessings = new List<Blessing>();
	public float blessingResetTimer = 21600f;
	public float blessingExpireTimer = 43200f;

	/// <summary>
	/// The constructor builds six forges with indexes 0 to 5. The blacksmithForges feature level
	/// computed in ConfirmBaseUpgradeValues is kept separately from this list.
	/// </summary>
	[Header("Blacksmith Stuff")]
	public List<BlacksmithForge> blacksmithForges = new List<BlacksmithForge>();
	/// <summary>
	/// GetPlayerItemData creates entries on demand and appends them at the end;
	/// CheckForNewThingsOnLoad later sorts them by itemID.
	/// </summary>
	public List<PlayerItemData> playerItemData = new List<PlayerItemData>();
	public List<int> queuedCraftingItems = new List<int>();
	public bool blacksmithConfirmationToggle = true;
	public int blacksmithRarityAutoSalvage = -1;

	[Header("Library Stuff")]
	public float libraryStudyBurstTimer = 60f * 60f * 24f; // 24 hours in seconds.

	[Header("Garden")]
	public Garden garden = new Garden();

	public bool autoItems = true;
	public bool autoSkills = true;
	public bool dragonMulletStoreConfirmationBox = true;
	/// <summary>
	/// Padded with true on load until it has GM.numberOfSettings entries; extra entries are never
	/// removed.
	/// </summary>
	public List<bool> settings = new List<bool>();

	/// <summary>
	/// AddBuff merges new buffs into matching entries or appends them, and the GetGlobal…BuffValue
	/// methods sum these lists additively around 1.
	/// </summary>
	[Header("Misc Lists")]
	public List<Buff> globalHeroBuffs = new List<Buff>();
	public List<Buff> globalEnemyBuffs = new List<Buff>();
	public List<Faction> factions = new List<Faction>();
	/// <summary>
	/// GetPlotProgress and GetHint create and append any missing id, so both always return an
	/// entry.
	/// </summary>
	public List<PlotProgress> plotProgress = new List<PlotProgress>();
	public List<Hint> hints = new List<Hint>();
	public List<Purchase> purchases = new List<Purchase>();
	public List<QueuedBuild> queuedBuilds = new List<QueuedBuild>();
	public List<Foreman> foremen = new List<Foreman>();
	/// <summary>
	/// GetBeastiaryEntry creates an entry on first lookup, using the enemy family from GM.enemyDB.
	/// </summary>
	public List<EnemyKillInfo> beastiary = new List<EnemyKillInfo>();
	public List<Book> globalBooks = new List<Book>();
	/// <summary>
	/// GetAchievement adds a group the first time its data is seen and merges new tiers on every
	/// later call, including each call made from UpdateSpecificGlobalModifier.
	/// </summary>
	public List<AchievementGroup> achievements = new List<AchievementGroup>();

	/// <summary>
	/// The caps for these four inventories are kept as feature levels, which ConfirmItemSlots
	/// recomputes and GetMaxItemSlots reads.
	/// </summary>
	[Header("Inventory Stuff")]
	public List<Item> inventory = new List<Item>();
	public List<Item> consumableInventory = new List<Item>();
	public List<Item> materialsInventory = new List<Item>();
	public List<Item> exploreBag = new List<Item>();

	/// <summary>
	/// WipeoutTimeTime reads and decrements the partyWipesToday metric held here.
	/// </summary>
	[Header("Misc Stuff")]
	public Metrics metrics = new Metrics();
	/// <summary>
	/// Only the first countdown starts at this value; WipeoutTimeTime resets it to 60 * 60 * 24
	/// after each decrement.
	/// </summary>
	public float wipeoutDecrementTimer = 21600f; // Equal to 6 hours.

	/// <summary>
	/// Leaves every field at its declared initializer and runs none of the setup in the other
	/// constructor. An instance made this way has no resources, features, maps or buildings until
	/// BuildResources, UpdateFeatures, BuildMapObjects and the other Update calls in
	/// CheckForNewThingsOnLoad run.
	/// </summary>
	public Player() {}

	/// <summary>
	/// Order matters here. BuildResources and UpdateFeatures run first because
	/// GetFeature(Feature.interventions) further down dereferences its result, and BuildMapObjects
	/// must run before maps[0] is touched. ConfirmBaseUpgradeValues is not called, so slot and
	/// count features keep the defaults from UpdateFeatures.
	/// </summary>
	public Player(string username, GameManager GM) {
		// Only an empty string triggers a random name; a null username is stored as null.
		if (username == "") {
			username = RandomGenerators.GetRandomName();
		}
		this.username = username;
		BuildResources();
		UpdateFeatures();
		availableHeroes = new List<Hero>();
		BuildMapObjects(GM);
		maps[0].unlocked = true;
		buildings = new List<Building>();
		globalBooks = new List<Book>();

		// Six forges, given indexes 0 to 5.
		for (int i = 0; i < 6; i++) {
			blacksmithForges.Add(new BlacksmithForge(i));
		}

		expeditionTeams = new List<ExpeditionTeam>();
		// Ten expedition teams with slots 0 to 9, matched later by GetExpeditionTeam.
		for (int i = 0; i < 10; i++) {
			expeditionTeams.Add(new ExpeditionTeam(i));
		}
		availableExpeditions = new List<Expedition>();

		research = new List<Research>();
		GM.researchDB.UpdateResearch();

		researchTeams = new List<ResearchTeam>();
		// Six research teams, given indexes 0 to 5.
		for (int i = 0; i < 6; i++) {
			researchTeams.Add(new ResearchTeam(i));
		}

		inventory = new List<Item>();
		consumableInventory = new List<Item>();
		materialsInventory = new List<Item>();
		exploreBag = new List<Item>();
		globalHeroBuffs = new List<Buff>();
		globalEnemyBuffs = new List<Buff>();
		beastiary = new List<EnemyKillInfo>();
		factions = new List<Faction>();
		combatHelpers = new List<Character>();
		playerItemData = new List<PlayerItemData>();
		// Runs while the foremen list is still the empty one from the field initializer. Every
		// ForemanData therefore becomes a new Foreman, and the one with id 0 becomes
		// GM.player.currentForeman.
		BuildForemanList(GM);

		// Both values start at 1. InterventionTime only accrues while XPforLastLevel is below
		// XPforNextLevel, so it adds nothing until the cap rises.
		GameFeature GF = GetFeature(Feature.interventions);
		GF.XPforLastLevel = 1;
		GF.XPforNextLevel = 1;
		// Starts the explore boost timer at 60 * 60 = 3600; GainExploreBoostTime adds to it.
		exploreSpeedBoostTimeLeft = 60 * 60;

		metrics = new Metrics() {
			metrics = new List<Metric>()
		};
	}

	public void CheckForNewThingsOnLoad(GameManager GM) {
		// Example: with 5 saved settings and GM.numberOfSettings at 8, three true entries are
		// appended. A longer saved list is left unchanged.
		while (settings.Count < GM.numberOfSettings) {
			settings.Add(true);
		}
		// These early steps run before the Build and Update calls further down, so they can only
		// rely on entries that the loaded save already contains.
		if (bazaar == null) {
			bazaar = new Bazaar();
		}
		if (garden == null) {
			garden = new Garden();
		}
		// Rebuilds a missing brewers list with three brewers. The first is built with true, the
		// second also with true once the apothecary feature level is 7 or more, and the third with
		// false in both cases.
		if (apothecary.brewers == null) {
			if (GetFeature(Feature.apothecary).level < 7) {
				apothecary.brewers = new List<Brewer>() {
					new Brewer(true),
					new Brewer(false),
					new Brewer(false)
				};
			} else {
				apothecary.brewers = new List<Brewer>() {
					new Brewer(true),
					new Brewer(true),
					new Brewer(false)
				};
			}
		}
		// More than 7 training upgrades on the first foreman triggers a full rebuild. The ids of
		// unlocked foremen are recorded, the list is replaced with fresh Foreman objects from
		// GM.foremanManager data, foremen[0] is promoted, and the recorded ids are unlocked again.
		// Anything else stored on the old foremen is not carried over, and BuildForemanList points
		// GM.player.currentForeman at the new id 0 object.
		if (GM.player.foremen[0].trainingUpgrades.Count > 7) {
			List<int> unlockedForemenIDs = new List<int>();
			foreach (Foreman foreman in GM.player.foremen) {
				if (foreman.unlocked) {
					unlockedForemenIDs.Add(foreman.id);
				}
			}
			foremen = new List<Foreman>();
			BuildForemanList(GM);
			foremen[0].PromoteForeman(GM);

			foreach (int foremanID in unlockedForemenIDs) {
				GetForeman(foremanID).UnlockForeman();
			}
		}
		// Unlocks the bazaar for saves that already completed tunnel map 3 but lack the unlock,
		// then calls GM.GeneratePlotBox(45).
		if (!GetFeature(Feature.bazaar).unlocked && GM.mapDB.FindTunnelMap(3).mapComplete) {
			GM.player.GetFeature(Feature.bazaar).Unlock(GM);
			GM.GeneratePlotBox(45);
		}
		// Attempt to correct the apothecary credits mistake from 1.2.5a
		if (apothecary.apothecaryCredits.amount > 0) {
			// Moves any leftover apothecary credits into the marketplaceCredits resource, covering
			// both the current amount and the all-time total. The apothecary amount is then zeroed
			// so the transfer does not repeat on the next load; the apothecary's gainedAllTime is
			// left as it was.
			GetResource(ResourceType.marketplaceCredits).amount += apothecary.apothecaryCredits.amount;
			GetResource(ResourceType.marketplaceCredits).gainedAllTime += apothecary.apothecaryCredits.gainedAllTime;
			apothecary.apothecaryCredits.amount = 0;
		}

		// Each of these adds only entries missing from the save and leaves existing ones as they
		// are. The exceptions are GetAchievement, which merges new tiers into saved groups, and
		// UpdateBuildings, which adds new upgrades to saved buildings.
		BuildResources();
		BuildMapObjects(GM);
		UpdateBuildings(GM.fortress);
		UpdateAchievements(GM);
		BuildForemanList(GM);
		UpdateAvailablePurchases();
		UpdateFeatures();
		UpdateArtifacts(GM);
		UpdateBooks(GM);
		GM.researchDB.UpdateResearch();
		// Sorting gives playerItemData a fixed itemID order, no matter in what order
		// GetPlayerItemData appended entries.
		GM.player.playerItemData = GM.player.playerItemData.OrderBy(res => res.itemID).ToList();
		// Runs last because it reads purchases, research, buildings, artifacts, features and
		// achievements that the calls above make sure exist.
		ConfirmBaseUpgradeValues(GM);
	}

	/// <summary>
	/// FindMapData is called for every type. A MapType not listed below is looked up but added to
	/// no list.
	/// </summary>
	public void AddMap(MapType type, int mapLevel, MapDatabase mapDB) {
		MapData objectData = mapDB.FindMapData(mapLevel, type);
		if (type == MapType.overworld) {
			maps.Add(new Overworld(mapLevel, objectData));
		} else if (type == MapType.dungeon) {
			dungeons.Add(new Dungeon(mapLevel, objectData));
		} else if (type == MapType.hidden) {
			hiddenMaps.Add(new HiddenMap(mapLevel, objectData));
		} else if (type == MapType.tunnel) {
			tunnels.Add(new Tunnel(mapLevel, objectData));
		} else if (type == MapType.infinityPortal) {
			challengeMaps.Add(new InfinityMap(mapLevel, objectData));
		}
	}

	/// <summary>
	/// Only creates foremen for ids that GetForeman cannot find, so repeated calls add nothing. An
	/// existing foreman with id 0 does not reset currentForeman.
	/// </summary>
	public void BuildForemanList(GameManager GM) {
		foreach (ForemanData foremanData in GM.foremanManager.foremanData) {
			Foreman check = GetForeman(foremanData.id);
			if (check == null) {
				check = new Foreman(foremanData);
				foremen.Add(check);
				if (foremanData.id == 0) {
					GM.player.currentForeman = check;
				}
			}
		}
	}

	/// <summary>
	/// For each of the five data sets, a map is added only when GM.mapDB cannot find one at that
	/// level, so the method can be called repeatedly. AddMap routes by each entry's own mapType,
	/// not by which data set the entry came from.
	/// </summary>
	public void BuildMapObjects(GameManager GM) {
		foreach (MapData areaData in GM.exploreManager.areaData) {
			if (GM.mapDB.FindAreaMap(areaData.mapLevel) == null) {
				AddMap(areaData.mapType, areaData.mapLevel, GM.mapDB);
			}
		}
		foreach (MapData dungeonData in GM.exploreManager.dungeonData) {
			if (GM.mapDB.FindDungeonMap(dungeonData.mapLevel) == null) {
				AddMap(dungeonData.mapType, dungeonData.mapLevel, GM.mapDB);
			}
		}
		foreach (MapData tunnelData in GM.exploreManager.tunnelData) {
			if (GM.mapDB.FindTunnelMap(tunnelData.mapLevel) == null) {
				AddMap(tunnelData.mapType, tunnelData.mapLevel, GM.mapDB);
			}
		}
		foreach (MapData hiddenMapData in GM.exploreManager.hiddenData) {
			if (GM.mapDB.FindHiddenMap(hiddenMapData.mapLevel) == null) {
				AddMap(hiddenMapData.mapType, hiddenMapData.mapLevel, GM.mapDB);
			}
		}
		foreach (MapData infinityPortalData in GM.exploreManager.infinityPortalData) {
			if (GM.mapDB.FindInfinityPortal(infinityPortalData.mapLevel) == null) {
				AddMap(infinityPortalData.mapType, infinityPortalData.mapLevel, GM.mapDB);
			}
		}
	}

	/// <summary>
	/// Any ResourceType value without an entry gets a new Resource. Existing entries and their
	/// amounts stay untouched, so this can run on every load.
	/// </summary>
	public void BuildResources() {
		//Make sure each ResourceType exists as a Resource
		foreach (ResourceType resourceType in System.Enum.GetValues(typeof(ResourceType))) {
			if (GetResource(resourceType) == null) {
				resources.Add(new Resource(resourceType));
			}
		}
	}

	/// <summary>
	/// Tunnel space is scaled by the buildingSpace modifier, while the particle, purchase and
	/// fortress bonuses are added after scaling. Example: base 100 plus one completed tunnel worth
	/// 20 gives 120, and a calcMultValue of 1.1 with calcAddValue 0 makes 132. Particles at 3000
	/// add 100 (only above 2250), one purchase 132 adds 50 and fortress level 4 adds 20, so the
	/// result is Floor(302) = 302.
	/// </summary>
	public double CalculateMaxBuildingSpace(GameManager GM) {
		double total = 100;
		foreach (Tunnel tunnel in tunnels) {
			if (tunnel.metrics.GetMetricValue(MetricType.completions) > 0) {
				total += GM.mapDB.FindTunnelMapData(tunnel.mapLevel).spaceAwarded;
			}
		}
		// Calling UpdateSpecificGlobalModifier here recomputes the shared buildingSpace modifier
		// before it is read, so the result reflects current research, artifacts and buffs.
		GlobalModifier modifier = UpdateSpecificGlobalModifier(GlobalModTypes.buildingSpace, GM);
		int chapter3Bonus = 0;
		if (GetResource(ResourceType.particles).amount > 2250) {
			chapter3Bonus = 100;
		}

		int advancedFortressPlanning = GetPurchase(132).purchased * 50;
		int fortressBonus = GetFeature(Feature.fortress).level * 5;

		return System.Math.Floor(total * modifier.calcMultValue + modifier.calcAddValue + chapter3Bonus + advancedFortressPlanning + fortressBonus);
	}

	/// <summary>
	/// Takes 1% of the current mullets, scaled by the fleeMulletsLost modifier, as the upper end
	/// passed to CustomFunctions.WeightedRange, with 1 as the lower end and 1.33 as the third
	/// argument. For example, 5000 mullets at multiplier 1 give an upper end of 50.
	/// </summary>
	public double CalculateMulletsDroppedWhileFleeing(GameManager GM) {
		double calculatedAmount = GetResource(ResourceType.mullets).amount * 0.01 * UpdateSpecificGlobalModifier(GlobalModTypes.fleeMulletsLost, GM).calcMultValue;
		return CustomFunctions.WeightedRange(1, calculatedAmount, 1.33);
	}

	//Check if the user has enough of that item in inventory to cover the cost
	public bool CanAffordItem(Item item, GameManager GM, double discount = 1) {
		// Equipment counts as affordable when one piece of that id and rarity is in the inventory;
		// quantity and discount are ignored. Other items compare item.quantity divided by discount
		// with the held stack, so quantity 10 with discount 2 needs 5 in stock, and a missing
		// stack fails.
		ItemData data = GM.inventoryScript.GetItemData(item.id);
		if (data.type == ItemType.equipment) {
			Item equipcheck = GM.inventoryScript.GetEquipmentFromInventory(item.id, item.rarity);
			if (equipcheck == null) {
				return false;
			}
			return true;
		} else {
			Item invItem = GM.inventoryScript.GetSpecificItemFromInventory(item.id, data.type);
			if (invItem == null) {
				return false;
			}
			if (item.quantity / discount > invItem.quantity) {
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Equal amounts count as affordable; only a cost above the held amount fails. GetResource must
	/// find the type, which BuildResources ensures.
	/// </summary>
	public bool CanAffordResource(Resource res) {
		if (res.amount > GetResource(res.type).amount) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// A buff matches on type, on source and on having at least minDuration left (5 by default). A
	/// stored buff with BuffSource.None matches any requested source.
	/// </summary>
	public bool CheckCurrentBuffExists(GlobalModTypes buffType, bool heroBuffs, BuffSource source, float minDuration = 5) {
		List<Buff> checkList;
		if (heroBuffs == true) {
			checkList = globalHeroBuffs;
		} else {
			checkList = globalEnemyBuffs;
		}

		foreach (Buff buff in checkList) {
			if (buff.buff == buffType) {
				if (buff.buffSource == source || buff.buffSource == BuffSource.None) {
					if (buff.buffDuration >= minDuration) {
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Recomputes derived feature levels from their sources on each call instead of adding to them,
	/// so repeated calls give the same values; the alchemy vats below are the exception. Each block
	/// only runs once its feature is unlocked.
	/// </summary>
	public void ConfirmBaseUpgradeValues(GameManager GM) {
		ConfirmItemSlots(GM);
		Building checkBuilding;
		GameFeature checkGameFeature = GetFeature(Feature.blacksmith);
		if (checkGameFeature.unlocked) {
			GameFeature blacksmithForgePoints = GetFeature(Feature.blacksmithForges);
			// Example: with no purchases or research bonuses the level is 1, plus 1 once artifact
			// 135 reaches its maximum level.
			blacksmithForgePoints.level = 1 + GetPurchase(160).purchased + (int)GetResearch(112).bonusAmount + (int)GetResearch(113).bonusAmount;
			Artifact artifact = GetArtifact(135);
			ArtifactData artifactData = ArtifactDatabase.GetArtifactData(135);
			if (artifact.level >= artifactData.maxLevel) {
				blacksmithForgePoints.level += 1;
			}
			// The blacksmith feature level adds one more at each of levels 5, 7 and 10, so at
			// level 7 it adds 2 to the purchase, research and artifact sum.
			blacksmithForgePoints.XPforLastLevel = GetPurchase(161).purchased + (int)GetResearch(29).bonusAmount + (int)GetArtifact(136).bonus;
			if (checkGameFeature.level >= 5) {
				blacksmithForgePoints.XPforLastLevel += 1;
			}
			if (checkGameFeature.level >= 7) {
				blacksmithForgePoints.XPforLastLevel += 1;
			}
			if (checkGameFeature.level >= 10) {
				blacksmithForgePoints.XPforLastLevel += 1;
			}
		}

		checkGameFeature = GetFeature(Feature.alchemy);
		if (checkGameFeature.unlocked) {
			int alchemyVatCount = 1 + GetPurchase(156).purchased + (int)GetResearch(118).bonusAmount;
			if (checkGameFeature.level >= 5) {
				alchemyVatCount += 1;
			}
			// Unlocks at most one vat per call and never locks vats above the computed count. A
			// jump of two in alchemyVatCount therefore needs two calls.
			if (GM.player.alchemist.GetNumberOfUnlockedVats() < alchemyVatCount) {
				GM.player.alchemist.UnlockNextVat();
			}
		}

		checkGameFeature = GetFeature(Feature.expedition);
		if (checkGameFeature.unlocked) {
			checkBuilding = GetBuilding(30);

			GameFeature expeds = GetFeature(Feature.expedsAvailable);
			// Example: building upgrade 0 at level 1, with no purchase or research, gives 5 + 1 -
			// 1 = 5 available expeditions.
			expeds.level = 5 + checkBuilding.GetBuildingUpgrade(0).level - 1 + GetPurchase(171).purchased + (int)GetResearch(28).bonusAmount;

			// An upgrade 1 level below 1 is raised to 1 before purchases and research are added,
			// so at least one team is counted.
			int expedTeams = checkBuilding.GetBuildingUpgrade(1).level;
			if (expedTeams <= 0) {
				expedTeams = 1;
			}
			expedTeams += GetPurchase(170).purchased + (int)GetResearch(109).bonusAmount + (int)GetResearch(110).bonusAmount;

			// foundTeams counts every team in list order, so the first expedTeams teams end up
			// unlocked and all later ones locked. With expedTeams 3, slots 0 to 2 are unlocked and
			// slots 3 to 9 are locked, and counts above ten change nothing. Locking sets the field
			// directly, while unlocking goes through team.Unlock().
			int foundTeams = 0;
			foreach (ExpeditionTeam team in expeditionTeams) {
				if (foundTeams < expedTeams && team.unlocked == false) {
					team.Unlock();
				}
				if (foundTeams >= expedTeams && team.unlocked == true) {
					team.unlocked = false;
				}
				foundTeams += 1;
			}
		}

		checkGameFeature = GetFeature(Feature.blessings);
		if (checkGameFeature.unlocked) {
			GameFeature blessingSlots = GetFeature(Feature.availableBlessingSlot);
			// Example: with no purchase or research bonus there are 2 slots, and 3 once the
			// blessings feature reaches level 5.
			blessingSlots.level = 2 + GetPurchase(191).purchased + (int)GetResearch(106).bonusAmount;
			if (GetFeature(Feature.blessings).level >= 5) {
				blessingSlots.level += 1;
			}
		}

		checkGameFeature = GetFeature(Feature.interventions);
		if (checkGameFeature.unlocked) {
			Resource particles = GetResource(ResourceType.particles);
			// Sets the interventions level from particle thresholds; for example, 2500 particles
			// give level 5 (at least 1500, below 3000). It then sets the cap XPforNextLevel to the
			// same number, replacing any increase from GainInterventionLevel.
			if (particles.amount >= 12000) {
				checkGameFeature.level = 8;
			} else if (particles.amount >= 6000) {
				checkGameFeature.level = 7;
			} else if (particles.amount >= 3000) {
				checkGameFeature.level = 6;
			} else if (particles.amount >= 1500) {
				checkGameFeature.level = 5;
			} else if (particles.amount >= 800) {
				checkGameFeature.level = 4;
			} else if (particles.amount >= 400) {
				checkGameFeature.level = 3;
			} else if (particles.amount >= 200) {
				checkGameFeature.level = 2;
			} else {
				checkGameFeature.level = 1;
			}
			checkGameFeature.XPforNextLevel = checkGameFeature.level;
		}
	}

	/// <summary>
	/// The flags choose which caps to recompute. Building 60 must exist because its upgrades are
	/// read before any flag is checked. Inside this method, the exploreBag parameter hides the
	/// exploreBag field.
	/// </summary>
	public void ConfirmItemSlots(GameManager GM, bool equipment = true, bool consumables = true, bool exploreBag = true, bool materials = true) {
		Building checkBuilding = GetBuilding(60);
		BuildingUpgrade checkUpgrade = checkBuilding.GetBuildingUpgrade(4); 	// Skill packs or item slot increase
		if (equipment == true) {
			BuildingUpgrade checkUpgrade2 = checkBuilding.GetBuildingUpgrade(2); 	// Item slots storage ON/OFF
			GameFeature equipSlots = GetFeature(Feature.equipmentSlots);
			// Example: two purchases of 115 and research 16 at 3 give 20 + 4 + 3 = 27, plus
			// upgrade 2's effect when that upgrade has a level.
			equipSlots.level = 20 + GetPurchase(115).purchased * 2 + (int)GetResearch(16).bonusAmount; 	// remember to update this when more research is added
			if (checkUpgrade2.level > 0) {
				equipSlots.level += (int)checkUpgrade2.effectAmount;
			}
		}
		if (consumables == true) {
			GameFeature consumeSlots = GetFeature(Feature.consumableSlots);
			consumeSlots.level = 24 + GetPurchase(115).purchased * 2 + (int)GetResearch(19).bonusAmount;
			if (checkUpgrade.level > 0) {
				// The cast binds before the multiplication, so an effectAmount of 1.5 becomes 1
				// and then 2. This base of 24 replaces the starting level 16 set by
				// UpdateFeatures.
				consumeSlots.level += (int)checkUpgrade.effectAmount * 2;
			}
		}
		if (exploreBag == true) {
			BuildingUpgrade checkUpgrade2 = checkBuilding.GetBuildingUpgrade(3); 	// Item slots storage ON/OFF
			GameFeature exploreBagSlots = GetFeature(Feature.exploreBagSlots);
			exploreBagSlots.level = 4 + GetPurchase(118).purchased + (int)GetResearch(18).bonusAmount;
			if (checkUpgrade2.level > 0) {
				exploreBagSlots.level += (int)checkUpgrade2.effectAmount;
			}
		}
		if (materials == true) {
			GameFeature materialSlots = GetFeature(Feature.materialSlots);
			// Achievement bonuses go through System.Convert.ToInt16, which rounds to the nearest
			// value with ties to even (2.5 becomes 2, 3.5 becomes 4). The (int) casts, by
			// contrast, drop the fraction.
			materialSlots.level = 60 + GetPurchase(117).purchased * 2 + (int)GetResearch(20).bonusAmount;  // remember to update this when more research is added
			
			AchievementGroupData achievement2200 = GM.GetAchievementData(2200);
			// Each GetAchievement call may add the group or merge new tiers before the tier is
			// read.
			if (GetAchievement(achievement2200, GM).GetCheevTier(1).completed > 0) {
				materialSlots.level += System.Convert.ToInt16(achievement2200.GetCheevTierData(1).bonusAmount);
			}
			if (GetAchievement(achievement2200, GM).GetCheevTier(3).completed > 0) {
				materialSlots.level += System.Convert.ToInt16(achievement2200.GetCheevTierData(3).bonusAmount);
			}
			if (GetAchievement(achievement2200, GM).GetCheevTier(5).completed > 0) {
				materialSlots.level += System.Convert.ToInt16(achievement2200.GetCheevTierData(5).bonusAmount);
			}
			if (GetAchievement(achievement2200, GM).GetCheevTier(7).completed > 0) {
				materialSlots.level += System.Convert.ToInt16(achievement2200.GetCheevTierData(7).bonusAmount);
			}
			if (GetAchievement(achievement2200, GM).GetCheevTier(9).completed > 0) {
				materialSlots.level += System.Convert.ToInt16(achievement2200.GetCheevTierData(9).bonusAmount);
			}
			if (GetAchievement(achievement2200, GM).GetCheevTier(10).completed > 0) {
				materialSlots.level += System.Convert.ToInt16(achievement2200.GetCheevTierData(10).bonusAmount);
			}

			if (checkUpgrade.level > 0) {
				materialSlots.level += (int)checkUpgrade.effectAmount * 2;
			}

			// Artifact 94 counts only once the artifacts feature is unlocked, and bazaar upgrade 7
			// only once the bazaar is unlocked.
			if (GetFeature(Feature.artifacts).unlocked) {
				materialSlots.level += System.Convert.ToInt32(GetArtifact(94).bonus);
			}

			if (GetFeature(Feature.bazaar).unlocked) {
				materialSlots.level += System.Convert.ToInt16(GM.player.bazaar.GetUpgradeValue(7));
			}
		}
	}

	/// <summary>
	/// Adds to the remaining time with no cap; it does not set exploreSpeedBoostActive.
	/// </summary>
	public void GainExploreBoostTime(float duration) {
		exploreSpeedBoostTimeLeft += duration;
	}

	/// <summary>
	/// Raises the level and the cap together by one. The next ConfirmBaseUpgradeValues call sets
	/// both back to the particle-based level.
	/// </summary>
	public void GainInterventionLevel() {
		GameFeature intervention = GetFeature(Feature.interventions);
		intervention.level += 1;
		intervention.XPforNextLevel += 1;
	}

	// This is the generic resource gain function, meant to cover all cases where no post-analysis needs to be recorded.
	public double GainResource(Resource resource, GameManager GM) {
		// Applies global bonuses and side effects because the optional flags default to false. The
		// return value is the amount after bonuses, not resource.amount.
		return GainResource(resource.type, resource.amount, GM);
	}
	// Advanced version that allows for an assortment of other effects, including just checking how much would be gained and adding in global bonuses.
	public double GainResource(ResourceType resourceType, double amount, GameManager GM, bool justCheckingDontGain = false, bool skipBonuses = false) {
		// A missing resource entry is created before the amount check, so even a zero or negative
		// call leaves an entry; such calls return 0 without bonuses or side effects. Plant and
		// premium resources skip the multiplier. Example: 100 wood with a wood multiplier of 1.25
		// gains and returns 125, while justCheckingDontGain returns the same 125 and gains
		// nothing. The shared modifier is recomputed even when only checking.
		Resource resource = GetResource(resourceType);
		if (resource == null) {
			resources.Add(new Resource(resourceType));
			resource = GetResource(resourceType);
		}
		if (amount <= 0) {
			return 0;
		}

		// Add up all resource bonuses.
		if (skipBonuses == false && resource.GetSuperType() != ResourceSuperType.plant && resource.GetSuperType() != ResourceSuperType.premium) {
			amount *= UpdateSpecificGlobalModifier(resource.ConvertToGlobalModType(), GM).calcMultValue;
		}

		// If we're just checking and not gaining, we're finished.
		if (justCheckingDontGain == true) {
			return amount;
		}

		// Gain the resource bonus amount
		resource.Gain(amount, GM);

		// If we are gaining particles (exp), run the particle check.
		if (resourceType == ResourceType.particles) {
			// Runs after the gain, so GM.ParticleCheck sees the new particle total.
			GM.ParticleCheck();
		}

		// Check for Mullet related cheevers.
		if (resource.type == ResourceType.mullets) {
			GM.cheevManager.CheckCheevProgress((int)CheevFamily.mullet, 0);
		}

		return amount;
	}

	/// <summary>
	/// Creates and logs the group the first time a data id is seen, and otherwise merges any tiers
	/// missing from the saved group. It never returns null and can change achievements on any call.
	/// </summary>
	public AchievementGroup GetAchievement(AchievementGroupData data, GameManager GM) {
		AchievementGroup achievement = achievements.Find(cheev => cheev.id == data.groupId);
		if (achievement == null) {
			achievement = new AchievementGroup(data);
			achievements.Add(achievement);
			Debug.Log("Added new cheevy group ID: " + achievement.id.ToString());
		} else {
			achievement.CheckForAddedCheevs(data);
		}
		return achievement;
	}

	/// <summary>
	/// Returns null for an unknown id. Callers in this class that use fixed ids dereference the
	/// result, relying on UpdateArtifacts having run.
	/// </summary>
	public Artifact GetArtifact(int id) {
		return artifacts.Find(artifact => artifact.id == id);
	}

	// Update this if we can increase the number of charge slots during play.
	public int GetArtifactChargeSlots() {
		// Reads the artifactChargers feature level as is; UpdateFeatures gives it no special
		// starting level.
		GameFeature checkFeature = GetFeature(Feature.artifactChargers);
		return checkFeature.level;
	}

	public Blessing GetAvailableBlessing(int slot) {
		return availableBlessings.Find(blessing => blessing.slot == slot);
	}

	// Used for acquiring and unlocking books that are purchased in the Marketplace
	public Book GetAccountBook(int id) {
		// Creates the book from BookDatabase on first request, so the result is non-null whenever
		// the database has data for the id. GetMaxWorkers and UpdateBooks rely on this.
		Book book = globalBooks.Find(checkBook => checkBook.id == id);
		if (book == null){
			book = new Book(BookDatabase.GetBookData(id));
			globalBooks.Add(book);
		}
		return book;
	}

	/// <summary>
	/// Returns null for an id not in buildings.
	/// </summary>
	public Building GetBuilding(int id) {
		return buildings.Find(building => building.id == id);
	}

	/// <summary>
	/// Matches on the team's slot, the value given to its constructor, not on its position in the
	/// list.
	/// </summary>
	public ExpeditionTeam GetExpeditionTeam(int id) {
		return expeditionTeams.Find(expedTeam => expedTeam.slot == id);
	}

	/// <summary>
	/// Creates and stores a hint for an unknown id, so the result is never null.
	/// </summary>
	public Hint GetHint(int id) {
		Hint hint = hints.Find(what => what.id == id);
		if (hint != null) {
			return hint;
		} else {
			hint = new Hint(id);
			hints.Add(hint);
		}
		return hint;
	}

	/// <summary>
	/// Returns null for an unknown id. Inside the lookup, the lambda parameter shadows the research
	/// field.
	/// </summary>
	public Research GetResearch(int id) {
		return research.Find(research => research.id == id);
	}

	/// <summary>
	/// Adds one worker to GM.workerFeature only while its count is below GetMaxWorkers with no
	/// preview upgrade; at the maximum the call does nothing.
	/// </summary>
	public void GainNewWorker(GameManager GM) {
		if (GM.workerFeature.assignedWorkers < GetMaxWorkers(GM)) { 
			GM.workerFeature.assignedWorkers += 1;
		}
	}

	/// <summary>
	/// A negative amount returns an empty Resource and gains nothing, while zero still gives at
	/// least 1. If the roll is uniform over 0 to 1, the chances are 25% ooze, 25% wood, 20% ore,
	/// 15% gems, 10% runestones and 5% blueprints. The per-type multiplier is applied and the
	/// amount raised to at least 1 before GainResource adds global bonuses. The returned Resource
	/// holds the amount actually gained.
	/// </summary>
	public Resource GainRandomResource(double amount, GameManager GM) {
		if (amount < 0) {
			return new Resource();
		}

		ResourceType type;
		double randomNumber = CustomFunctions.GetRandomNumber(0, 1); // Used to determine the resource gained
		if (randomNumber <= 0.25) {
			type = ResourceType.ooze;
		} else if (randomNumber <= 0.50) {
			type = ResourceType.wood;
		} else if (randomNumber <= 0.70) {
			type = ResourceType.ore;
		} else if (randomNumber <= 0.85) {
			type = ResourceType.gems;
		} else if (randomNumber <= 0.95) {
			type = ResourceType.runestones;
		} else {
			type = ResourceType.blueprints;
		}

		amount *= CustomFunctions.GetRandomResourceMult(type);
		if (amount < 1) {
			amount = 1;
		}

		Resource gain = new Resource(type, amount);
		gain.amount = GainResource(gain, GM);
			
		return gain;
	}

	// Get # of unused workers
	public int GetAvailableWorkers(GameManager GM) {
		// The difference is not clamped, so it goes negative when the workers in use exceed the
		// assigned count.
		return GetFeature(Feature.workers).assignedWorkers - GetWorkersInUse(GM);
	}

	// Returns a global factor by which all combat actions are multiplied. Currently the only "boost" is Dragon Mullet related, and accounts for +50% combat speed.
	public float GetExploreBoostSpeed() {
		// Only the flag is checked here; the remaining boost time plays no part.
		if (exploreSpeedBoostActive == false) {
			return 1;
		} else {
			return 1.5f;
		}
	}

	public Faction GetFaction(int id) {
		return factions.Find(faction => faction.id == id);
	}

	// Find a foreman by id.
	public Foreman GetForeman(int id) {
		// Returns null for an unknown id.
		return foremen.Find(foremen => foremen.id == id);
	}

	// DEBUFF that player takes.
	public double GetGlobalEnemyBuffValue(GlobalModTypes mod) {
		// Buffs combine additively around 1: each matching buff adds its amount minus 1, whatever
		// its source or remaining duration. Example: enemy buffs of 1.2 and 0.9 give 1 + 0.2 - 0.1
		// = 1.1.
		double baseValue = 1;
		foreach (Buff buff in globalEnemyBuffs) {
			if (buff.buff == mod) {
				baseValue += buff.modAmount - 1;
			}
		}
		return baseValue;
	}

	// BUFF that the player benefits from.
	public double GetGlobalHeroBuffValue(GlobalModTypes mod) {
		// Follows the same additive rule as the enemy version. UpdateSpecificGlobalModifier feeds
		// this result into every modifier as a multiplier.
		double baseValue = 1;
		foreach (Buff buff in globalHeroBuffs) {
			if (buff.buff == mod) {
				baseValue += buff.modAmount - 1;
			}
		}
		return baseValue;
	}

	public Hero GetHero(int hero_id) {
		return heroes.Find(hero => hero.id == hero_id);
	}

	/// <summary>
	/// Without a skills feature, it falls back to level 2 from a temporary object that is not added
	/// to features.
	/// </summary>
	public int GetMaxEquippedSkills() {
		GameFeature checkFeature = GetFeature(Feature.skills);
		if (checkFeature == null) {
			checkFeature = new GameFeature(Feature.skills) {unlocked = true, level = 2}; 
		}
		return checkFeature.level;
	}

	public int GetMaxExpeditions() {
		GameFeature checkFeature = GetFeature(Feature.expedsAvailable);
		return checkFeature.level;
	}

	/// <summary>
	/// Materials and every other type that is neither equipment nor consumable use materialSlots;
	/// exploreBag only matters for consumables.
	/// </summary>
	public int GetMaxItemSlots(ItemType type, bool exploreBag = false) {
		if (type == ItemType.equipment) {
			GameFeature checkFeature = GetFeature(Feature.equipmentSlots);
			return checkFeature.level;
		} else if (type == ItemType.consumable) {
			if (exploreBag == true) {
				GameFeature checkFeature = GetFeature(Feature.exploreBagSlots);
				return checkFeature.level;
			} else {
				GameFeature checkFeature = GetFeature(Feature.consumableSlots);
				return checkFeature.level;
			}
		} else {
			GameFeature checkFeature = GetFeature(Feature.materialSlots);
			return checkFeature.level;
		}
	}

	/// <summary>
	/// Example: maxStackSize level 10 for a consumable outside the bag gives 50, and a talent 22
	/// roll-up of 1.15 makes that 57.5, rounded up to 58. Materials use ten times the level, while
	/// equipment and bag consumables use the level itself.
	/// </summary>
	public int GetMaxStackSize(ItemType type, bool consumeBag = false) {
		double bonusValue = TalentBonusRollUp(heroes, 22, 0, 1);
		double stackSizeBase = GetFeature(Feature.maxStackSize).level;
		if (type == ItemType.consumable) {
			if (consumeBag == false) {
				stackSizeBase *= 5;
			}
		} else if (type == ItemType.material) {
			stackSizeBase *= 10;
		}
		return (int) System.Math.Ceiling(stackSizeBase * bonusValue);
	}

	// Determine how many total workers the player has available to use in different departments.
	public int GetMaxWorkers(GameManager GM, int whichUpgrade = -1) {
		// With whichUpgrade at -1 or 5, only the current worker level and the book 11 bonus count.
		// Otherwise it previews the next upgrade of building 500 by adding the next cost's
		// increaseAmount, truncated to int, or 0 at the last level. A missing upgrade returns the
		// bare feature level without the book bonus. The book bonus is floored and added only once
		// a chapter is complete, and GetAccountBook creates book 11 if it is missing.
		GameFeature checkFeature = GetFeature(Feature.workers);
		
		int baseValue = 0;
		if (whichUpgrade != -1 && whichUpgrade != 5) { // If we are looking at the next World upgrade. We add this value to the minimum value we have, so we can see the actual number only after the next world is cleared.
			BuildingUpgradeData buildDataCheck = GM.fortress.GetBuildingData(500).GetBuildingUpgradeData(whichUpgrade);
			BuildingUpgrade checkUpgrade = GetBuilding(500).GetBuildingUpgrade(whichUpgrade);
			if (checkUpgrade == null) { // For whatever reason, the building upgrade doesn't exist (probably a new one added to the game), do not break anything and return the base value.
				return checkFeature.level;
			}
			UpgradeCost checkNextCost = buildDataCheck.GetUpgradeCost(checkUpgrade.level + 1);
			if (checkNextCost == null) {
				baseValue = 0;
			} else {
				baseValue = (int) checkNextCost.increaseAmount;
			}
		}

		int advancedEngineers = 0;
		Book checkBook = GetAccountBook(11);
		if (checkBook.chaptersComplete > 0) {
			BookData bookData = BookDatabase.GetBookData(11);
			advancedEngineers = (int) System.Math.Floor(checkBook.DetermineBonus(bookData, GM.libraryManager.globalStudyEffectBonus));
		}

		return checkFeature.level + baseValue + advancedEngineers;
	}

	// Includes all areas workers are used, including jobs.
	public int GetWorkersInUse(GameManager GM) {
		// Sums workers from fortress buildings, each listed feature's assignedWorkers, expeditions
		// and research. A feature left out of this list is not counted as in use by
		// GetAvailableWorkers.
		int total = 0;
		total += GM.fortress.GetTotalFortressWorkers();
		total += GM.player.GetFeature(Feature.tavern).assignedWorkers;
		total += GM.player.GetFeature(Feature.cartographer).assignedWorkers;
		total += GM.player.GetFeature(Feature.alchemy).assignedWorkers;
		total += GM.player.GetFeature(Feature.apothecary).assignedWorkers;
		total += GM.player.GetFeature(Feature.bazaar).assignedWorkers;
		total += GM.player.GetFeature(Feature.blacksmith).assignedWorkers;
		total += GM.player.GetFeature(Feature.artifacts).assignedWorkers;
		total += GM.expeditionManager.GetTotalExpedWorkers();
		total += GM.researchManager.GetTotalResearchWorkers();
		total += GM.player.GetFeature(Feature.blessings).assignedWorkers;
		total += GM.player.GetFeature(Feature.library).assignedWorkers;
		total += GM.player.GetFeature(Feature.garden).assignedWorkers;
		return total; // Very easy to forget to add this to the above list if more things can be added to Departments. Please remember.
	}

	/// <summary>
	/// Returns the one shared GlobalModifier per type in GM.globalMods, creating it on first
	/// request. It does not recompute anything, so GetTimePerIP and InterventionTime see whatever
	/// the last UpdateSpecificGlobalModifier call for that type left. One such call is the
	/// interventionPointRegen update in UpdateFrequentlyAccessedGlobalBonuses.
	/// </summary>
	public GlobalModifier GetModifier(GlobalModTypes type, GameManager GM) {
		GlobalModifier checkModifier = GM.globalMods.Find(mods => mods.modifier == type);
		if (checkModifier == null) {
			checkModifier = new GlobalModifier(type);
			GM.globalMods.Add(checkModifier);
		}
		return checkModifier;
	}

	public int GetNumberOfLoadoutSlots() {
		GameFeature feature = GetFeature(Feature.skillLoadoutSlots);
		return feature.level;
	}

	/// <summary>
	/// Creates and appends an entry for an unknown item id, so the list stays unsorted until the
	/// next load sorts it.
	/// </summary>
	public PlayerItemData GetPlayerItemData(int id) {
		PlayerItemData checkData = playerItemData.Find(data => data.itemID == id);
		if (checkData == null) {
			checkData = new PlayerItemData(id);
			playerItemData.Add(checkData);
		}
		return checkData;
	}

	/// <summary>
	/// Creates and stores progress for an unknown id, so the result is never null.
	/// </summary>
	public PlotProgress GetPlotProgress(int id) {
		PlotProgress plotProg = plotProgress.Find(plot => plot.id == id);
		if (plotProg != null) {
			return plotProg;
		} else {
			plotProg = new PlotProgress(id);
			plotProgress.Add(plotProg);
		}
		return plotProg;
	}

	// Used for purchasing Purchases
	public Purchase GetPurchase(int id) {
		// Returns null for ids not in purchases; UpdateAvailablePurchases adds every id from
		// PurchaseDatabase.
		return purchases.Find(purchase => purchase.id == id);
	}

	public Resource GetResource(ResourceType type) {
		return resources.Find(resource => resource.type == type);
	}

	/// <summary>
	/// Delegates to Resource.HasEnough on the stored entry. The lookup result is dereferenced, so
	/// an absent type throws a NullReferenceException.
	/// </summary>
	public bool HasEnoughResource(ResourceType resourceType, double amount, int amount2 = 0) {
		Resource checkGuy = GetResource(resourceType);
		return checkGuy.HasEnough(amount);
	}

	/// <summary>
	/// Adds straight to the stored amount, bypassing Resource.Gain, the global bonuses and the
	/// particle and mullet checks in GainResource. A null refund does nothing.
	/// </summary>
	public void RefundResource(Resource res) {
		if (res == null) {
			return;
		}
		GetResource(res.type).amount += res.amount;
	}

	// Remove resources from the player and return the amount removed
	public double SpendResource(ResourceType resourceType, double amount) {
		// Returns the requested amount as passed, whatever Resource.Spend actually removes.
		Resource resource = GetResource(resourceType);
		resource.Spend(amount);
		return amount;
	}

	/// <summary>
	/// Calls GetAchievement for each group only for its side effects: adding missing groups and
	/// merging new tiers into saved ones.
	/// </summary>
	public void UpdateAchievements(GameManager GM) {
		foreach (AchievementGroupData data in GM.achievementData) {
			GetAchievement(data, GM);
		}
	}

	public void UpdateArtifacts(GameManager GM) {
		// Adds a fresh Artifact from ArtifactDatabase for each listed id that is missing, and logs
		// it; existing artifacts keep their state.
		foreach (int id in GM.artifactManager.artifactDB.artifactIdList) {
			Artifact checkArtifact = GetArtifact(id);
			if (checkArtifact == null) {
				Debug.Log("Artifact ID missing is: " + id);
				ArtifactData data = ArtifactDatabase.GetArtifactData(id);
				artifacts.Add(new Artifact(data));
			}
		}
	}

	// Update globals that are called frequently, for performance sake.
	public void UpdateFrequentlyAccessedGlobalBonuses(GameManager GM) {
		// Active battle global values.

		// Attack or deal damage effects.
		UpdateSpecificGlobalModifier(GlobalModTypes.damage, GM);
		// Each call here recomputes the shared modifier for its type in GM.globalMods and ignores
		// the returned reference. Code that reads these through GetModifier then gets current
		// values without recomputing.
		UpdateSpecificGlobalModifier(GlobalModTypes.skillDamage, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.splashDamageChance, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.splashDamageAmount, GM);

		// Spell effects that can apply to both attack and receive.
		UpdateSpecificGlobalModifier(GlobalModTypes.healingSpeed, GM);

		// Use or earn AP effects.
		UpdateSpecificGlobalModifier(GlobalModTypes.APregenSpeed, GM);

		// Receive damage effects.
		UpdateSpecificGlobalModifier(GlobalModTypes.critChance, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.reduceCritsReceived, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.critDamage, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.critDamageReduction, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.damageReduction, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.dodgeChance, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.enemyDodgeChanceRedux, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.skillDamageReduction, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.regAttackRecoverySpeed, GM);

		// Caster effects.
		UpdateSpecificGlobalModifier(GlobalModTypes.concentration, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.skillCancelChance, GM);

		// Skill effects.
		UpdateSpecificGlobalModifier(GlobalModTypes.skillSpeed, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.skillCooldown, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.skillXP, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.skillApCost, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.skillRecovery, GM);

		// Active explore global values.
		UpdateSpecificGlobalModifier(GlobalModTypes.targetingQuality, GM);

		// Resource, worker and experience gain.
		UpdateSpecificGlobalModifier(GlobalModTypes.workerEffectiveness, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.featureXP, GM);
		UpdateSpecificGlobalModifier(GlobalModTypes.classXP, GM);

		// Intervention global values.
		UpdateSpecificGlobalModifier(GlobalModTypes.interventionPointRegen, GM);

		// Kingdom global values.
		UpdateSpecificGlobalModifier(GlobalModTypes.resourceCap, GM);
	}

	/// <summary>
	/// The none type gets a fresh modifier that is not stored. For any other type, the shared
	/// modifier is reset and rebuilt from research, artifacts, blessings, library, garden, faction
	/// and hero buffs, then from the type-specific sources in the switch, and finally through both
	/// bonus passes. GetModifier hands out this same object, so any reference already held
	/// elsewhere changes with it.
	/// </summary>
	public GlobalModifier UpdateSpecificGlobalModifier(GlobalModTypes modType, GameManager GM) {
		if (modType == GlobalModTypes.none) {
			return new GlobalModifier();
		}
		GlobalModifier modifier = GetModifier(modType, GM);
		modifier.ResetValue();

		modifier.AddMultValue(GM.researchManager.GetSpecificResearchValue(modType, ModType.percent));
		modifier.AddAddValue(GM.researchManager.GetSpecificResearchValue(modType, ModType.flat));
		modifier.AddMultValue(GM.artifactManager.GetSumArtifactValue(modType, UpgradeDisplayType.xMultiplier));
		modifier.AddAddValue(GM.artifactManager.GetSumArtifactValue(modType, UpgradeDisplayType.flat));
		modifier.AddMultValue(GM.blessingManager.GetSpecificBlessingValue(modType));
		modifier.AddMultValue(GM.libraryManager.GetSpecificLibraryValue(modType, ModType.percent));
		modifier.AddAddValue(GM.libraryManager.GetSpecificLibraryValue(modType, ModType.flat));
		modifier.AddMultValue(GM.player.garden.GetUpgradeBonusValue(modType));

		// The faction value is added only when a faction is chosen and its value differs from 1,
		// so a neutral 1 is left out.
		if (GM.player.currentFactionID != 0) {
			double factionModifierValue = GM.factionManager.currentFactionData.GetModifierValue(GM.factionManager.currentFaction, modType);
			if (factionModifierValue != 1) {
				modifier.AddMultValue(factionModifierValue);
			}
		}

		modifier.AddMultValue(GetGlobalHeroBuffValue(modType));

		Resource particles = GetResource(ResourceType.particles);

		AchievementGroupData achievementCheck;
		BuildingUpgrade checkUpgrade;
		BuildingUpgrade checkUpgrade2;

		// Types not listed here keep only the general sources above. Particle thresholds add a
		// fixed 1.05 once the amount reaches the stated value, and achievement bonuses apply only
		// for completed tiers.
		switch (modType) {
			case GlobalModTypes.activityXP:
				achievementCheck = GM.GetAchievementData(600);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(2).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(2).bonusAmount);
				}
				if (GetAchievement(achievementCheck, GM).GetCheevTier(4).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(4).bonusAmount);
				}
				if (GetAchievement(achievementCheck, GM).GetCheevTier(6).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(6).bonusAmount);
				}
				if (GetAchievement(achievementCheck, GM).GetCheevTier(8).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(8).bonusAmount);
				}
				if (GetAchievement(achievementCheck, GM).GetCheevTier(10).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(10).bonusAmount);
				}
				break;
			case GlobalModTypes.alchConvertCost:
				if (particles.amount >= 1750) {
					modifier.AddMultValue(1.05);
				}
				achievementCheck = GM.GetAchievementData(4050);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(5).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(5).bonusAmount);
				}
				break;
			case GlobalModTypes.alchConvertSpeed:
				achievementCheck = GM.GetAchievementData(4050);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(4).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(4).bonusAmount);
				}
				break;
			case GlobalModTypes.alchMaxVatCapacity:
				achievementCheck = GM.GetAchievementData(4050);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(2).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(2).bonusAmount);
				}
				break;
			case GlobalModTypes.apothecaryBrewCost:
				achievementCheck = GM.GetAchievementData(5210);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(3).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(3).bonusAmount);
				}
				break;
			case GlobalModTypes.apothecaryBrewSpeed:
				achievementCheck = GM.GetAchievementData(5150);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(5).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(5).bonusAmount);
				}
				achievementCheck = GM.GetAchievementData(5230);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(3).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(3).bonusAmount);
				}
				if (GetAchievement(achievementCheck, GM).GetCheevTier(6).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(6).bonusAmount);
				}
				break;
			case GlobalModTypes.apothecaryDistillEff:
				achievementCheck = GM.GetAchievementData(5160);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(6).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(6).bonusAmount);
				}
				break;
			case GlobalModTypes.apothecaryDistillSpeed:
				achievementCheck = GM.GetAchievementData(5140);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(5).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(5).bonusAmount);
				}
				break;
			case GlobalModTypes.apothecaryDonateCredit:
				achievementCheck = GM.GetAchievementData(5140);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(2).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(2).bonusAmount);
				}
				break;
			case GlobalModTypes.apothecaryIncreasedStock:
				achievementCheck = GM.GetAchievementData(5150);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(2).completed > 0) {
					modifier.AddAddValue(achievementCheck.GetCheevTierData(2).bonusAmount);
				}
				break;
			case GlobalModTypes.apothecaryPurchaseDiscount:
				achievementCheck = GM.GetAchievementData(5160);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(3).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(3).bonusAmount);
				}
				break;
			case GlobalModTypes.apothecaryStorageCost:
				achievementCheck = GM.GetAchievementData(5160);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(6).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(6).bonusAmount);
				}
				break;
			case GlobalModTypes.apothecaryStorgeSpace:
				achievementCheck = GM.GetAchievementData(5190);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(3).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(3).bonusAmount);
				}
				break;
			case GlobalModTypes.apothecaryUpgradePoints:
				achievementCheck = GM.GetAchievementData(5210);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(6).completed > 0) {
					modifier.AddAddValue(achievementCheck.GetCheevTierData(6).bonusAmount);
				}
				break;
			case GlobalModTypes.artifactBoost:
				achievementCheck = GM.GetAchievementData(6050);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(10).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(10).bonusAmount);
				}
				break;
			case GlobalModTypes.artifactChargeSpeed:
				if (particles.amount >= 700) {
					modifier.AddMultValue(1.05);
				}
				achievementCheck = GM.GetAchievementData(6050);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(1).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(1).bonusAmount);
				}
				break;
			case GlobalModTypes.artifactUpgCost:
				achievementCheck = GM.GetAchievementData(6050);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(2).completed > 0) {
					// Cost-style modifiers add the reciprocal of the tier bonus, so a bonus of
					// 1.25 adds 1 / 1.25 = 0.8.
					modifier.AddMultValue(1 / achievementCheck.GetCheevTierData(2).bonusAmount);
				}
				break;
			case GlobalModTypes.blacksmithCosts:
				if (particles.amount >= 500) {
					modifier.AddMultValue(1.05);
				}
				break;
			case GlobalModTypes.blessingBoost:
				achievementCheck = GM.GetAchievementData(9050);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(6).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(6).bonusAmount);
				}
				break;
			case GlobalModTypes.blessingCostRedux:
				achievementCheck = GM.GetAchievementData(9050);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(2).completed > 0) {
					modifier.AddMultValue(1 / achievementCheck.GetCheevTierData(2).bonusAmount);
				}
				break;
			case GlobalModTypes.blessingDuration:
				achievementCheck = GM.GetAchievementData(9050);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(11).completed > 0) {
					modifier.AddMultValue(1 / achievementCheck.GetCheevTierData(11).bonusAmount);
				}
				if (particles.amount >= 2000) {
					modifier.AddMultValue(1.05);
				}
				break;
			case GlobalModTypes.blueprints:
				modifier.AddMultValue(TalentBonusRollUp(heroes, 165));
				achievementCheck = GM.GetAchievementData(999999);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(7).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(7).bonusAmount);
				}
				break;
			case GlobalModTypes.buildEfficiency:
				achievementCheck = GM.GetAchievementData(3500);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(2).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(2).bonusAmount);
				}
				break;
			case GlobalModTypes.buildSpeed:
				if (particles.amount >= 300) {
					modifier.AddMultValue(1.05);
				}
				break;
			case GlobalModTypes.dropRate:
				checkUpgrade = GetBuilding(20).GetBuildingUpgrade(4); 	// Artifact Scraper for increasing drop rate
				if (checkUpgrade.level > 0) {
					// Building upgrades feed the modifier in different forms: here as 1 +
					// effectAmount, elsewhere as effectAmount itself or as its reciprocal. The
					// stored effectAmount therefore has to suit the form each case uses.
					modifier.AddMultValue(1 + checkUpgrade.effectAmount);
				}
				break;
			case GlobalModTypes.dungeonCooldown:
				achievementCheck = GM.GetAchievementData(1060);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(2).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(2).bonusAmount);
				}
				if (GetAchievement(achievementCheck, GM).GetCheevTier(4).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(4).bonusAmount);
				}
				if (GetAchievement(achievementCheck, GM).GetCheevTier(7).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(7).bonusAmount);
				}
				break;
			case GlobalModTypes.expedMaxDistance:
				achievementCheck = GM.GetAchievementData(7050);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(4).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(4).bonusAmount);
				}
				break;
			case GlobalModTypes.expedSpeed:
				achievementCheck = GM.GetAchievementData(7050);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(7).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(7).bonusAmount);
				}
				if (particles.amount >= 900) {
					modifier.AddMultValue(1.05);
				}
				break;
			case GlobalModTypes.expedSuccess:
				achievementCheck = GM.GetAchievementData(7100);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(5).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(5).bonusAmount);
				}
				if (GetAchievement(achievementCheck, GM).GetCheevTier(11).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(11).bonusAmount);
				}
				break;
			case GlobalModTypes.freeRerollChance:
				achievementCheck = GM.GetAchievementData(5100);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(4).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(4).bonusAmount);
				}
				break;
			case GlobalModTypes.gems:
				modifier.AddMultValue(TalentBonusRollUp(heroes, 93));
				achievementCheck = GM.GetAchievementData(999999);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(5).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(5).bonusAmount);
				}
				break;
			case GlobalModTypes.heroHireCost:
				if (particles.amount >= 100) {
					modifier.AddMultValue(1.05);
				}
				achievementCheck = GM.GetAchievementData(505);
				// Tiers are checked from 0 upward and the loop stops at the first incomplete tier.
				// With tiers 0, 1 and 3 done, only tiers 0 and 1 contribute.
				for (int i = 0; i < 7; i++) { // Update if you add any more Cheevy Tiers
					if (GetAchievement(achievementCheck, GM).GetCheevTier(i).completed <= 0) {
						break;
					}
					modifier.AddMultValue(1 / achievementCheck.GetCheevTierData(i).bonusAmount);
				}
				break;
			case GlobalModTypes.infPortalEnemyGrowthRate:
				achievementCheck = GM.GetAchievementData(1500);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(7).completed > 0) {
					modifier.AddMultValue(1 / achievementCheck.GetCheevTierData(7).bonusAmount);
				}
				checkUpgrade2 = GM.player.GetBuilding(15).GetBuildingUpgrade(4); // Find the nullifying machine for Infinity Maps super AD chance
				if (checkUpgrade2.level > 0) {
					modifier.AddMultValue(1 / checkUpgrade2.effectAmount);
				}
				break;
			case GlobalModTypes.infPortalEntryCost:
				achievementCheck = GM.GetAchievementData(1500);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(2).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(2).bonusAmount);
				}
				checkUpgrade2 = GM.player.GetBuilding(15).GetBuildingUpgrade(3); // Find the nullifying machine for Infinity Maps super AD chance
				if (checkUpgrade2.level > 0) {
					modifier.AddMultValue(checkUpgrade2.effectAmount);
				}
				break;
			case GlobalModTypes.infPortalTravelSpeed:
				achievementCheck = GM.GetAchievementData(1500);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(4).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(4).bonusAmount);
				}
				break;
			case GlobalModTypes.interventionPointRegen:
				if (particles.amount >= 1000) {
					modifier.AddMultValue(1.05);
				}
				break;
			case GlobalModTypes.itemBoost:
				achievementCheck = GM.GetAchievementData(2100);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(3).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(3).bonusAmount);
				}
				break;
			case GlobalModTypes.itemDupeChance:
				achievementCheck = GM.GetAchievementData(2200);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(4).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(4).bonusAmount);
				}
				break;
			case GlobalModTypes.mullets:
				achievementCheck = GM.GetAchievementData(999999);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(1).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(1).bonusAmount);
				}
				modifier.AddMultValue(TalentBonusRollUp(heroes, 13));
				break;
			case GlobalModTypes.ooze:
				achievementCheck = GM.GetAchievementData(999999);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(2).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(2).bonusAmount);
				}
				// Uses the highest wave completed in infinity portal 1; FindInfinityPortal must
				// return a map here, or this throws.
				if (GM.mapDB.FindInfinityPortal(1).highestWaveCompleted >= 12) {
					modifier.AddMultValue(1.05);
				}
				break;
			case GlobalModTypes.ore:
				modifier.AddMultValue(TalentBonusRollUp(heroes, 36));
				achievementCheck = GM.GetAchievementData(999999);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(4).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(4).bonusAmount);
				}
				break;
			case GlobalModTypes.rerollCostDiscount:
				achievementCheck = GM.GetAchievementData(5100);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(2).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(2).bonusAmount);
				}
				break;
			case GlobalModTypes.rerollStatsBoost:
				achievementCheck = GM.GetAchievementData(5100);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(6).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(6).bonusAmount);
				}
				break;
			case GlobalModTypes.researchEfficiency:
				achievementCheck = GM.GetAchievementData(8050);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(6).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(6).bonusAmount);
				}
				break;
			case GlobalModTypes.researchSpeed:
				if (particles.amount >= 1250) {
					modifier.AddMultValue(1.05);
				}
				achievementCheck = GM.GetAchievementData(8050);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(5).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(5).bonusAmount);
				}
				break;
			case GlobalModTypes.runestones:
				modifier.AddMultValue(TalentBonusRollUp(heroes, 131));
				achievementCheck = GM.GetAchievementData(999999);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(6).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(6).bonusAmount);
				}
				break;
			case GlobalModTypes.secretMapDiscoveryChance:
				achievementCheck = GM.GetAchievementData(1070);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(2).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(2).bonusAmount);
				}
				break;
			case GlobalModTypes.secretMapEnemyNerf:
				achievementCheck = GM.GetAchievementData(1070);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(7).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(7).bonusAmount);
				}
				break;
			case GlobalModTypes.secretMapTravelSpeed:
				achievementCheck = GM.GetAchievementData(1070);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(4).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(4).bonusAmount);
				}
				checkUpgrade = GM.player.GetBuilding(15).GetBuildingUpgrade(2); 	// Spy Drones using upgrade bonusValue for calcs
				if (checkUpgrade.level > 0) {
					modifier.AddMultValue(1 + checkUpgrade.effectAmount);
				}
				break;
			case GlobalModTypes.studySpeed:
				if (particles.amount >= 2500) {
					modifier.AddMultValue(1.05);
				}
				break;
			case GlobalModTypes.wood:
				achievementCheck = GM.GetAchievementData(999999);
				if (GetAchievement(achievementCheck, GM).GetCheevTier(3).completed > 0) {
					modifier.AddMultValue(achievementCheck.GetCheevTierData(3).bonusAmount);
				}
				modifier.AddMultValue(TalentBonusRollUp(heroes, 21));
				if (GM.mapDB.FindInfinityPortal(2).highestWaveCompleted >= 4) {
					modifier.AddMultValue(1.05);
				}
				break;
			case GlobalModTypes.xp:
				if (particles.amount >= 600) {
					modifier.AddMultValue(1.05);
				}
				break;
		}

		if (modType == GlobalModTypes.airshipManueverability) {
			Debug.Log("Trace this nonsense");
		}

		modifier.DetermineBonusValue();
		modifier.DetermineBonusValue(IncreaseType.additive); // All mods that need additive calculation, so need to run twice.
		return modifier;
	}

	// Adds all bonuses from new buff into check lists
	public void AddBuff(Buff newBuff, bool heroBuffs, GameManager GM) {
		// A new buff merges into every entry that matches it on type, source and modType.
		// CombatRoamer entries gain 0.01 per repeat and keep their duration. Other entries merge
		// only when both amounts lie on the same side of 1: the amounts are averaged and 90% of
		// the new duration is added, so 1.2 for 60 and 1.4 for 100 become 1.3 for 150. If nothing
		// merges, the new object itself is stored and a buff box is generated.
		List<Buff> checkList;
		CombatantType buffLocation;
		if (heroBuffs == true) {
			checkList = globalHeroBuffs;
			buffLocation = CombatantType.Hero;
		} else {
			checkList = globalEnemyBuffs;
			buffLocation = CombatantType.Enemy;
		}
		bool hasExisted = false;
		foreach (Buff buff in checkList) {
			// If we already have buff that is the same, just update the buff value and duration. Also if a buffed value is higher, we DON'T put it in the list.
			if (buff.buff == newBuff.buff && buff.buffSource == newBuff.buffSource && buff.modType == newBuff.modType) {
				if (buff.buffSource == BuffSource.CombatRoamer) {
					buff.modAmount += 0.01;
					hasExisted = true;
				} else if ((buff.modAmount > 1 && newBuff.modAmount > 1) || (buff.modAmount < 1 && newBuff.modAmount < 1)) {
					buff.modAmount = (buff.modAmount + newBuff.modAmount) / 2f;
					buff.buffDuration += newBuff.buffDuration * 0.9f;
					hasExisted = true;
				}
			}
		}
		if (hasExisted == false) {
			// Otherwise add the new buff to the list and show it.
			checkList.Add(newBuff);
			GM.exploreManager.GenerateBuffBoxPrefab(buffLocation, newBuff);
		}
	}

	/// <summary>
	/// The heroes parameter hides the field of the same name; callers here pass the field. Each
	/// hero's talent value minus 1 is summed onto a base of 1, and the total is then scaled by
	/// modifier. Talents of 1.1 and 1.05 give 1.15, and an empty list gives exactly modifier. A
	/// nonzero whichBonus reads GetTalentBonus instead of calculatedValue.
	/// </summary>
	public double TalentBonusRollUp(List<Hero> heroes, int talentID, int whichBonus = 0, double modifier = 1) {
		double bonusValue = 1;
		foreach (Hero hero in heroes) {
			Talent talent = hero.GetTalent(talentID);
			// Talent calculations multiply, they don't add. So we minus the default base 1 here.
			if (whichBonus == 0) { // Return calculatedValue
				bonusValue += talent.calculatedValue - 1;
			} else {
				bonusValue += talent.GetTalentBonus(hero, false, whichBonus) - 1;
			}
		}

		bonusValue *= modifier;
		return bonusValue;
	}

	// Get the beastiary entry on a specified enemy based on ID, create new enemy if one isn't there and give dummy data
	public EnemyKillInfo GetBeastiaryEntry(int enemyID, GameManager GM) {
		// A missing entry is created with the enemy's family from GM.enemyDB and kept, so the
		// result is never null for an enemy the database knows.
		EnemyKillInfo checkGuy = beastiary.Find(data => data.enemyID == enemyID);
		if (checkGuy == null) {
			EnemyData data = GM.enemyDB.GetEnemy(enemyID);
			checkGuy = new EnemyKillInfo(enemyID, data.family);
			beastiary.Add(checkGuy);
		}
		return checkGuy;
	}

	/// <summary>
	/// Adds up bought for items whose data type matches; ids with no ItemData are skipped.
	/// </summary>
	public int GetBoughtItemCount(GameManager GM, ItemType type) {
		int total = 0;
		foreach (PlayerItemData data in playerItemData) {
			ItemData itemDataCheck = GM.inventoryScript.GetItemData(data.itemID);
			if (itemDataCheck != null && itemDataCheck.type == type) {
				total += data.bought;
			}
		}
		return total;
	}

	/// <summary>
	/// Sums crafted over consumable items only.
	/// </summary>
	public int GetBrewedItemCount(GameManager GM) {
		int total = 0;
		foreach (PlayerItemData data in playerItemData) {
			ItemData itemDataCheck = GM.inventoryScript.GetItemData(data.itemID);
			if (itemDataCheck != null && itemDataCheck.type == ItemType.consumable) {
				total += data.crafted;
			}
		}
		return total;
	}

	/// <summary>
	/// concentrate picks the upgraded counter, and otherwise the rerolled counter, summed over
	/// consumable items.
	/// </summary>
	public int GetDistilledItemCount(GameManager GM, bool concentrate) {
		int total = 0;
		foreach (PlayerItemData data in playerItemData) {
			ItemData itemDataCheck = GM.inventoryScript.GetItemData(data.itemID);
			if (itemDataCheck != null && itemDataCheck.type == ItemType.consumable) {
				if (concentrate == true) {
					total += data.upgraded;
				} else {
					total += data.rerolled;
				}
			}
		}
		return total;
	}

	// Called to update what purchases are currently available. Only needs to be recalculated when importing a new game, and only one purchase matters.
	public void UpdateAvailablePurchases() {
		// A null list from a save is replaced before missing ids are added; saved purchases keep
		// their purchased counts.
		if (purchases == null) {
			purchases = new List<Purchase>();
		}
		foreach (int id in PurchaseDatabase.purchaseIdList) {
			if (GetPurchase(id) == null) {
				purchases.Add(new Purchase(id));
			}
		}
	}

	// Update the list of active Buildings on load. Only used when importing a new game. Should be able to remove this...
	public void UpdateBuildings(Fortress fortress) {
		// Missing buildings are created whole. An existing building gets upgrades only when the
		// data lists more upgrades than it has, and then each upgrade id it lacks is added; with
		// equal counts, no upgrade is checked.
		foreach (BuildingData buildingObj in fortress.buildingData) {
			Building checkUpgradeObject = GetBuilding(buildingObj.id);
			if (checkUpgradeObject == null) {
				Building tempBuilding = new Building(buildingObj);
				buildings.Add(tempBuilding);
			} else if (buildingObj.buildingUpgradeData.Count > checkUpgradeObject.buildingUpgrades.Count) {
				Debug.Log("Adding new upgrade for building " + buildingObj.buildingName);
				foreach (BuildingUpgradeData upgradeData in buildingObj.buildingUpgradeData) {
					Debug.Log("Checking upgradeData # " + upgradeData.upgradeID);
					if (checkUpgradeObject.GetBuildingUpgrade(upgradeData.upgradeID) == null) {
						Debug.Log("upgradeData # " + upgradeData.upgradeID + " was null, adding it");
						BuildingUpgrade newBuildingUpgrade = new BuildingUpgrade(upgradeData);
						checkUpgradeObject.buildingUpgrades.Add(newBuildingUpgrade);
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns null for a type not in features; most callers here dereference the result, relying
	/// on UpdateFeatures.
	/// </summary>
	public GameFeature GetFeature(Feature type) {
		return features.Find(feature => feature.type == type);
	}
	
	// Check to see if this resource is produced in the fortress, and find the buildingData related to it.
	public Building GetResourceBuilding(ResourceType resourceType, GameManager GM) {
		// Finds the first building data that produces the resource and returns the player's
		// building with that id. It returns null when nothing produces the resource or the player
		// has no such building.
		BuildingData building = GM.fortress.buildingData.Find(a => a.resourceProduced == resourceType);
		if (building != null) {
			return buildings.Find(building2 => building2.id == building.id);
		}
		return null;
	}

	// Returns how long it takes to regain an IP, taking into account global bonuses.
	public float GetTimePerIP(GameManager GM) {
		// Example: with an interventionPointRegen multiplier of 1.25, one point takes 86400 / 1.25
		// = 69120. The stored modifier is read without recomputing.
		return 60 * 60 * 24 / (float) GetModifier(GlobalModTypes.interventionPointRegen, GM).calcMultValue;
	}

	/// <summary>
	/// While below the cap, adds duration / 86400 times the regen multiplier and clamps the result
	/// at XPforNextLevel. Example: 43200 at multiplier 1 adds 0.5, matching one point per
	/// GetTimePerIP span.
	/// </summary>
	public void InterventionTime(float duration, GameManager GM) {
		GameFeature intervent = GetFeature(Feature.interventions);
		double amtToAdd = duration / 86400f * GetModifier(GlobalModTypes.interventionPointRegen, GM).calcMultValue;
		if (intervent.XPforLastLevel < intervent.XPforNextLevel) {
			intervent.XPforLastLevel += amtToAdd;
			if (intervent.XPforLastLevel > intervent.XPforNextLevel) {
				intervent.XPforLastLevel = intervent.XPforNextLevel;
			}
		}
	}

	// Used to confirm / ignore Discovered items in the blacksmith.
	public float GetEquipDiscoverProgress(int id) {
		// Goes through GetPlayerItemData, so asking about an unseen item creates its entry.
		return GetPlayerItemData(id).percentDiscovered;
	}

	public int GetEquipTotalGained(int id) {
		return GetPlayerItemData(id).gained;
	}

	// Update the global books list. Only used when importing a new game.
	public void UpdateBooks(GameManager GM) {
		// Each book id is resolved through BookDatabase and passed to GetAccountBook, which
		// creates any missing book; existing books are untouched.
		foreach (int id in GM.libraryManager.bookIdList) {
			BookData bookCheck = BookDatabase.GetBookData(id);
			GetAccountBook(bookCheck.id);
		}
	}

	// Update the list of available features on load. Only used when importing a new game.
	public void UpdateFeatures() {
		// Defaults apply only to features created here, and saved features keep their values. The
		// slot defaults (16 consumable, 30 material) are replaced by ConfirmItemSlots' bases of 24
		// and 60 when that runs. Skills starts at level 2 without setting unlocked.
		if (features == null) {
			features = new List<GameFeature>();
		}
		foreach (Feature featureType in System.Enum.GetValues(typeof(Feature))) {
			if (GetFeature(featureType) == null) {
				GameFeature feature = new GameFeature(featureType);
				if (feature.type == Feature.Global) {
					feature.unlocked = true;
				}
				if (feature.type == Feature.skills) {
					feature.level = 2;
				}
				if (feature.type == Feature.heroSlots) {
					feature.unlocked = true;
					feature.level = 3;
				}
				if (feature.type == Feature.maxStackSize) {
					feature.unlocked = true;
					feature.level = 10;
				}
				if (feature.type == Feature.equipmentSlots) {
					feature.unlocked = true;
					feature.level = 20;
				}
				if (feature.type == Feature.exploreBagSlots) {
					feature.unlocked = true;
					feature.level = 4;
				}
				if (feature.type == Feature.consumableSlots) {
					feature.unlocked = true;
					feature.level = 16;
				}
				if (feature.type == Feature.materialSlots) {
					feature.unlocked = true;
					feature.level = 30;
				}
				if (feature.type == Feature.combatStances) {
					feature.unlocked = true;
					feature.level = 3;
				}
				if (feature.type == Feature.expedTrollTower) { // Active Trolls in Expedition AFK Damage Reduction
					feature.level = 0;
				}

				features.Add(feature);
			}
		}
	}

	// Update time multiplier for full wipeouts
	public void WipeoutTimeTime(float duration) {
		// The metric value is cast to int, so nothing happens until at least one full wipe is
		// counted. The timer counts down by duration, and on going below zero it removes one wipe
		// and restarts at 60 * 60 * 24. The overshoot is dropped, so at most one wipe is removed
		// per call; for example, 100 left with a duration of 150 removes one wipe and resets the
		// timer.
		Metric wiped = metrics.GetMetric(MetricType.partyWipesToday);
		if ((int)wiped.value <= 0) {
			return;
		}

		if (wipeoutDecrementTimer > 0) {
			wipeoutDecrementTimer -= duration;
			if (wipeoutDecrementTimer < 0) {
				wiped.UpdateAmount(-1);
				wipeoutDecrementTimer = 60 * 60 * 24; // 1 day
			}
		}
	}
}

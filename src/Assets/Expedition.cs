/*
 * Models one randomized expedition offer from creation to payout. The constructor rolls rarity,
 * picks a type (through DetermineExpeditionType when none is given), then derives level, distance,
 * expiry and a cost list whose size and amounts grow with rarity, type and level. AdvanceProgress
 * spends elapsed time against distanceRemaining. CompleteExpedition rolls against
 * CalcSuccessChance, fills the reward lists by type, grants them to the player and queues a result
 * note on the expedition manager. level, expedRarity, expedType and baseSuccessChance are read
 * across all these steps, and rewardsBonus must be set before any resource reward is added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Marked Serializable; every field except rewardsBonus is kept when an instance is serialized.
/// </summary>
[Serializable]
public class Expedition
{
	/// <summary>
	/// Price to launch. The constructor always adds the mullet cost first, and AddCost merges later
	/// entries by resource type, so each type appears at most once.
	/// </summary>
	public List<Resource> costToUndertake = new List<Resource>();

	/// <summary>
	/// level is capped at 99 by the constructor. longDesc runs from 0 to 3 and picks a text variant
	/// in GetTypeLongDesc. terrainType is rolled from 1 to 9.
	/// </summary>
	public int level, terrainType, longDesc;
	public Rarity expedRarity;
	public ExpedType expedType;

	/// <summary>
	/// Distance is in the units that AdvanceProgress covers as duration / 3600 * speed;
	/// distanceRemaining counts down to 0 on arrival.
	/// </summary>
	public double distance, distanceRemaining;
	/// <summary>
	/// baseSuccessChance is set by DetermineExpeditionType; if it is still 0 at completion, 0.85 is
	/// used instead.
	/// </summary>
	public float timeUntilExpiration, baseSuccessChance;
	/// <summary>
	/// Running totals of the durations passed to AdvanceProgress: timeUnderway while distance
	/// remains, timeComplete after arrival.
	/// </summary>
	public float timeUnderway, timeComplete;

	/// <summary>
	/// Filled only during a successful CompleteExpedition and then granted in full; resources stack
	/// by type, and non-equipment items stack by id.
	/// </summary>
	public List<Resource> expeditionResourceRewards = new List<Resource>();
	public List<Item> expeditionItemRewards = new List<Item>();
	/// <summary>
	/// Multiplier applied to every resource reward by AddExpeditionResourceReward. It is set from
	/// the team in CompleteExpedition before any reward is added, and it is 0 on a new or
	/// deserialized instance until then.
	/// </summary>
	[NonSerialized] double rewardsBonus;

	/// <summary>
	/// Order matters here. Rarity is rolled before the type so that DetermineExpeditionType can
	/// scale the success chance by it. level is fixed before AddCost, which raises it to a power.
	/// </summary>
	public Expedition (ExpedType type, int featureLevel, GameManager GM)
	{

		// The integer overload of Range excludes its max, so this gives 0 to 3, one value per text
		// variant.
		longDesc = UnityEngine.Random.Range(0, 4);

		terrainType = UnityEngine.Random.Range(1, 10);

		// Example: featureLevel 5 gives a complexity of 13, which is the upper bound passed to the
		// level roll.
		int _complexity = (featureLevel * 2) + 3;

		// The weighted roll is rounded to a whole level, and the next check caps it at 99.
		level = (int)Math.Round(CustomFunctions.RandomWeightedTowardsMedian(1, _complexity, 0, 0));

		if (level > 99)
			level = 99;

		int minRewards = 1;
		int maxRewards = 1;
		int numRange = 2;

		// rarityMod scales how far each threshold sits below 1. With rarityMod 1 the chances are:
		// awesome 0.7%, legendary 1.5%, epic 4%, uber 5%, rare 13.8%, uncommon 40%, common 35%. At
		// 1.2 the uncommon threshold drops to 0.22, which cuts common to 22%.
		float rarityMod = Convert.ToSingle(GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.rarity, GM).calcMultValue);

		float odds_awesome = 1 - (0.007f * rarityMod);
		float odds_legendary = 1 - (0.022f * rarityMod);
		float odds_epic = 1 - (0.062f * rarityMod);
		float odds_uber = 1 - (0.112f * rarityMod);
		float odds_rare = 1 - (0.250f * rarityMod);
		float odds_uncommon = 1 - (0.650f * rarityMod);

		// The thresholds are checked from rarest down, so the first one exceeded decides the
		// rarity.
		float rarity = UnityEngine.Random.Range(0f, 1f);

		// Each tier raises the number of cost rolls (minRewards and maxRewards) and numRange,
		// which lets those rolls reach the costlier resources lower in the list below.
		if (rarity > odds_awesome)
		{
			expedRarity = Rarity.awesome;
			minRewards += 2;
			maxRewards += 4;
			numRange += 6;
		}
		else if (rarity > odds_legendary)
		{
			expedRarity = Rarity.legendary;
			minRewards += 2;
			maxRewards += 3;
			numRange += 5;
		}
		else if (rarity > odds_epic)
		{
			expedRarity = Rarity.epic;
			minRewards += 1;
			maxRewards += 3;
			numRange += 4;
		}
		else if (rarity > odds_uber)
		{
			expedRarity = Rarity.uber;
			minRewards += 1;
			maxRewards += 2;
			numRange += 3;
		}
		else if (rarity > odds_rare)
		{
			expedRarity = Rarity.rare;
			maxRewards += 2;
			numRange += 2;
		}
		else if (rarity > odds_uncommon)
		{
			expedRarity = Rarity.uncommon;
			maxRewards += 1;
			numRange += 1;
		}
		else
		{
			expedRarity = Rarity.common;
		}
		
		// With an explicit type, DetermineExpeditionType is skipped, so baseSuccessChance stays 0
		// and CompleteExpedition later treats it as 0.85.
		if (type == ExpedType.none)
		{
			DetermineExpeditionType(GM);
		}
		else
		{
			expedType = type;
		}
		

		// Sewer replaces the rarity-based numRange and maxRewards outright but keeps minRewards.
		// Its rarity becomes crappy, which DetermineRarityCostMult prices like common.
		// DetermineExpeditionType has already run, so the success chance still reflects the rarity
		// rolled above.
		if (expedType == ExpedType.sewer)
		{
			expedRarity = Rarity.crappy;
			numRange = 4;
			maxRewards = 3;
		}
		
		// These type bonuses add on top of the rarity bonuses rather than replacing them.
		if (expedType == ExpedType.artifact)
		{
			numRange += 3;
			minRewards += 1;
			maxRewards += 3;
		}
		else if (expedType == ExpedType.craftRecipe)
		{
			numRange += 1;
			minRewards += 1;
			maxRewards += 2;
		}
		else if (expedType == ExpedType.research)
		{
			numRange += 3;
			minRewards += 2;
			maxRewards += 4;
		}
		else if (expedType == ExpedType.tomb)
		{
			numRange += 3;
			minRewards += 1;
			maxRewards += 2;
		}

		// Levels above 20 pass both checks, adding 2 to numRange and 2 to maxRewards.
		if (level > 10)
		{
			numRange += 1;
			maxRewards += 1;
		}

		if (level > 20)
		{
			numRange += 1;
			maxRewards += 1;
		}

		float costMultiplier = DetermineRarityCostMult();

		// Holding at least 700 particles takes 5% off. Dividing by expedCostMult then scales every
		// cost; for example, 0.95 / 1.25 gives 0.76.
		double badFarter = 1d;
		if (GM.player.GetResource(ResourceType.particles).amount >= 700d)
		{
			badFarter = 0.95;
		}

		badFarter /= GM.expeditionManager.expedCostMult;

		// Example at level 5: the distance falls between 13 and 45 before the rarity multiplier.
		distance = CustomFunctions.GetRandomNumber(3d + (level * 2d), 20d + (level * 5d)) * costMultiplier;
		distanceRemaining = distance;
		// Example at level 5: 1.35^4 is about 3.32, so a base of 50 to 400 becomes roughly 166 to
		// 1328 mullets before the rarity and discount factors.
		double mulletCost = CustomFunctions.GetRandomNumber(50d, 400d) * Mathf.Pow(1.35f, level - 1) * costMultiplier * badFarter;

		Resource mullet = new Resource(ResourceType.mullets, mulletCost);

		costToUndertake.Add(mullet);
		// The expiry also scales with costMultiplier, so rarer offers stay available longer.
		timeUntilExpiration = UnityEngine.Random.Range(14400f, 66400f) * costMultiplier;

		// The integer Range excludes maxRewards. A common low-level depot with min 1 and max 1
		// gets exactly 1 roll, because Unity returns min when the bounds are equal. An awesome
		// depot at level 10 or below (3 and 5) gets 3 or 4 rolls.
		int numChanceRolls = UnityEngine.Random.Range(minRewards, maxRewards);
		for (int i = 0; i < numChanceRolls; i++)
		{
			// Picks an index below numRange. A small range keeps the rolls among the basic
			// resources at the top of the list. The same resource can be picked more than once,
			// and AddCost sums the picks into one entry.
			int possibleRewards = UnityEngine.Random.Range(0, numRange);

			if (possibleRewards == 0)
			{
				AddCost(ResourceType.ooze, 10d, 21d, 1.3d, costMultiplier, badFarter);
			}
			else if (possibleRewards == 1)
			{
				AddCost(ResourceType.wood, 30d, 101d, 1.35d, costMultiplier, badFarter);
			}
			else if (possibleRewards == 2)
			{
				AddCost(ResourceType.ore, 25d, 91d, 1.35d, costMultiplier, badFarter);
			}
			else if (possibleRewards == 3)
			{
				AddCost(ResourceType.gems, 20d, 71d, 1.35d, costMultiplier, badFarter);
			}
			else if (possibleRewards == 4)
			{
				AddCost(ResourceType.runestones, 15d, 61d, 1.35d, costMultiplier, badFarter);
			}
			else if (possibleRewards == 5)
			{
				AddCost(ResourceType.blueprints, 10d, 51d, 1.3d, costMultiplier, badFarter);
			}
			else if (possibleRewards == 6)
			{
				AddCost(ResourceType.turds, 1d, 4d, 1.33d, costMultiplier, badFarter);
			}
			else if (possibleRewards == 7)
			{
				AddCost(ResourceType.vileOoze, 4d, 9d, 1.3d, costMultiplier, badFarter);
			}
			else if (possibleRewards == 8)
			{
				AddCost(ResourceType.possessedLogs, 4d, 10d, 1.34d, costMultiplier, badFarter);
			}
			else if (possibleRewards == 9)
			{
				AddCost(ResourceType.brimstone, 4d, 9d, 1.33d, costMultiplier, badFarter);
			}
			else if (possibleRewards == 10)
			{
				AddCost(ResourceType.soulStone, 3d, 9d, 1.32d, costMultiplier, badFarter);
			}
			else if (possibleRewards == 11)
			{
				AddCost(ResourceType.irradiatedRunestones, 3d, 8d, 1.31d, costMultiplier, badFarter);
			}
			else if (possibleRewards == 12)
			{
				AddCost(ResourceType.redprints, 1d, 8d, 1.3d, costMultiplier, badFarter);
			}
			else if (possibleRewards == 13)
			{
				AddCost(ResourceType.cubicTurdconia, 1d, 5d, 1.29d, costMultiplier, badFarter);
			}

		}
	}

	/// <summary>
	/// Leaves every field at its default: empty lists, level 0, rarity and type at their zero
	/// values, and no costs.
	/// </summary>
	public Expedition ()
	{

	}
	
		/// <summary>
		/// Adds a random amount between low and high, multiplied by level^exponent and by the
		/// rarity and discount factors, with a minimum of 1. Example: wood at level 10 uses 10^1.35
		/// ≈ 22.4, so 30–101 becomes about 672–2262 before the multipliers. At level 0 the power is
		/// 0 and the floor of 1 applies.
		/// </summary>
		public void AddCost (ResourceType resType, double low, double high, double exponent, double rarityCostMult, double costMod)
	{
		double baseAmount = UnityEngine.Random.Range((float)low, (float)high) * Math.Pow(level, exponent) * rarityCostMult * costMod;

		if (baseAmount < 1d)
			baseAmount = 1d;
		  
		// Merges into an existing entry of the same type instead of adding a second entry.
		bool doNotAdd = false;
		foreach (Resource res in costToUndertake)
		{
			if (res.type == resType)
			{
				res.amount += baseAmount;
				doNotAdd = true;
			}
		}

		if (!doNotAdd)
		{
			Resource resource = new Resource(resType, baseAmount);
			costToUndertake.Add(resource);
		}
	}
	
	/// <summary>
	/// Equipment is always appended as its own entry. Any other item adds its quantity to the entry
	/// with the same id, or is appended if there is none.
	/// </summary>
	public void AddExpeditionIteamReward (Item itemToAdd, GameManager GM)
	{
		if (GM.inventoryScript.GetItemData(itemToAdd.id).type == ItemType.equipment)
		{
			expeditionItemRewards.Add(itemToAdd);
			return;
		}
		
		bool doNotAdd = false;
		foreach (Item item in expeditionItemRewards)
		{
			if (item.id == itemToAdd.id)
			{
				item.quantity += itemToAdd.quantity;
				doNotAdd = true;
			}
				
		}

		if (!doNotAdd)
		{
			expeditionItemRewards.Add(itemToAdd);
		}
	}

	/// <summary>
	/// Scales the passed Resource in place by rewardsBonus before merging. Callers that read its
	/// amount afterward, such as the reward messages, therefore see the bonus-adjusted value.
	/// rewardsBonus must be set first, because its default is 0.
	/// </summary>
	public void AddExpeditionResourceReward (Resource resource)
	{
		if (expeditionResourceRewards == null)
			expeditionResourceRewards = new List<Resource>();
		
		resource.amount *= rewardsBonus;
		bool doNotAdd = false;
		foreach (Resource res in expeditionResourceRewards)
		{
			if (res.type == resource.type)
			{
				res.amount += resource.amount;
				doNotAdd = true;
			}
		}

		if (!doNotAdd)
		{
			expeditionResourceRewards.Add(resource);
		}
	}

	/// <summary>
	/// Converts duration into distance as duration / 3600 * speed and returns how much of duration
	/// was actually spent travelling. Example: duration 1800 at speed 10 covers 5. With only 3
	/// remaining, the extra 2 takes 2 * 3600 / 10 = 720, so 1080 is returned and added to
	/// timeUnderway.
	/// </summary>
	public float AdvanceProgress (float duration, double speed, ExpeditionSlot slot)
	{
		// Once the expedition has arrived, time only accrues to timeComplete and 0 is returned.
		if (distanceRemaining <= 0)
		{
			timeComplete += duration;
			return 0;
		}
		
		double durationMin = (duration / 3600) * speed;
		if (durationMin < distanceRemaining)
		{
			distanceRemaining -= durationMin;
			slot.expedTeam.distanceTraveled += durationMin;
			timeUnderway += duration;
			return duration;
		}
		// Arrival step: only the remaining distance is credited to the team, and the overshoot is
		// converted back into unused time.
		slot.expedTeam.distanceTraveled += distanceRemaining;
		float extraTime = (float)(durationMin - distanceRemaining) * 3600 / (float)speed;
		distanceRemaining = 0;
		float durationUsed = duration - extraTime;
		timeUnderway += durationUsed;
		return durationUsed;
	}
	
	/// <summary>
	/// Returns 100–300 (the integer Range excludes 301) × rarity multiplier × level × a per-type
	/// factor. Types without a branch, such as gems, use a factor of 1. Example: level 4 rare wood
	/// with a roll of 200 gives 200 × 1.3 × 4 × 2.25 = 2340.
	/// </summary>
	public double CalcResourceRewards(ResourceType type)
	{
		double resourceMod = 1d;
		if (type == ResourceType.mullets)
		{
			resourceMod = 3d;
		}
		else if (type == ResourceType.wood)
		{
			resourceMod = 2.25d;
		}
		else if (type == ResourceType.ore)
		{
			resourceMod = 1.5d;
		}
		else if (type == ResourceType.ooze)
		{
			resourceMod = 1.25d;
		}
		else if (type == ResourceType.runestones)
		{
			resourceMod = 0.85d;
		}
		else if (type == ResourceType.blueprints)
		{
			resourceMod = 0.75d;
		}
		else if (type == ResourceType.platinumMullets)
		{
			resourceMod = 0.25d;
		}
		
		return UnityEngine.Random.Range(100, 301) * DetermineRarityCostMult() * level * resourceMod;
	}

	/// <summary>
	/// Luck adds sqrt(combined party luck) / 4000; a luck of 1,000,000 gives 0.25. Below a base of
	/// 0.5 the chance itself is multiplied up. From 0.5 on, the failure chance is divided down
	/// instead, so with positive factors and a base below 1 the result stays under 1. Example: base
	/// 0.8, luck 0.25, other factors 1 gives failure 0.2 / 1.25 = 0.16 and success 0.84.
	/// </summary>
	public double CalcSuccessChance (GameManager GM, double expedTeamBonus = 1d)
	{
		double luckMod = Math.Sqrt(GM.heroManager.GetParty(Activities.expedition).GetCombinedStat(Stats.luck, false)) / 4000;
		double mod = GM.expeditionManager.expedSuccessMult;
		
		if (baseSuccessChance < 0.5)
		{
			return baseSuccessChance * (1 + (float)luckMod) * mod * expedTeamBonus;
		}
		else
		{
			double failChance = (1 - baseSuccessChance) / (1 + (float)luckMod);
			failChance /= Convert.ToSingle(expedTeamBonus);
			failChance /= mod;
			return 1 - failChance;
		}
	}
	
	/// <summary>
	/// Hours left at this speed, multiplied by 3600 to match the time unit that AdvanceProgress
	/// divides by.
	/// </summary>
	public float CalcTimeRemaining(double speed)
	{
		return (float)(distanceRemaining / speed * 3600);
	}

	/// <summary>
	/// Returns cheevId, which is 1 by default or the id of the artifact, research or book unlocked
	/// by this run. One particle is granted whatever the outcome, and a result note is queued in
	/// both outcomes.
	/// </summary>
	public int CompleteExpedition(GameManager GM, ExpeditionTeam team)
	{
		int cheevId = 1;
		
		GM.player.GainResource(ResourceType.particles, 1, GM);

		// Applies to expeditions built with an explicit type, which never received a base chance.
		if (baseSuccessChance == 0f)
			baseSuccessChance = 0.85f;

		double successChance = CalcSuccessChance(GM, team.GetSuccessChanceUpgradeBonus(GM));
		
		// The expedition succeeds when the roll does not exceed successChance.
		double roll = CustomFunctions.GetRandomNumber(0d, 1d);
		double random;

		string str = "";
		if (roll > successChance)
		{
			//Task did not succeed
			str = RandomGenerators.GetExpeditionFailMessage();
			team.failedExpeds += 1;
			GM.cheevManager.CheckCheevProgress(7100, 0);
			
		}
		else
		{
			//Task succeeded
			team.completedExpeds += 1;
			// This must come before every AddExpeditionResourceReward call below, since each call
			// multiplies by it.
			rewardsBonus = team.GetRewardsBonus(GM);

			int rewardMult = 1;

			// The integer Range excludes its max. Common always gives 1, uncommon 1–3, rare 2–4,
			// uber 2–5, epic 3–6, legendary 4–7 and awesome 5–9. Crappy has no case and keeps 1.
			switch (expedRarity)
			{
				case Rarity.common:
				rewardMult = UnityEngine.Random.Range(1, 2);
				break;

				case Rarity.uncommon:
				rewardMult = UnityEngine.Random.Range(1, 4);
				break;

				case Rarity.rare:
				rewardMult = UnityEngine.Random.Range(2, 5);
				break;

				case Rarity.uber:
				rewardMult = UnityEngine.Random.Range(2, 6);
				break;

				case Rarity.epic:
				rewardMult = UnityEngine.Random.Range(3, 7);
				break;

				case Rarity.legendary:
				rewardMult = UnityEngine.Random.Range(4, 8);
				break;

				case Rarity.awesome:
				rewardMult = UnityEngine.Random.Range(5, 10);
				break;
			}
			
			switch (expedType)
			{
				// Each roll grants one resource: 25% sprockets, 21% sproings, 17% canvas, 16%
				// floatstones, 13% power spheres and 8% focusing lens. Each amount runs from its
				// base up to level times that base.
				case ExpedType.airshipParts:
					for (int i = 1; i <= rewardMult; i++)
					{
						double roll4 = CustomFunctions.GetRandomNumber(0d, 1d);
						if (roll4 < 0.25)
						{
							AddExpeditionResourceReward(new Resource(ResourceType.sprockets, CustomFunctions.GetRandomNumber(6d, level * 6d)));
						}
						else if (roll4 < 0.46)
						{
							AddExpeditionResourceReward(new Resource(ResourceType.sproings, CustomFunctions.GetRandomNumber(5d, level * 5d)));
						}
						else if (roll4 < 0.63)
						{
							AddExpeditionResourceReward(new Resource(ResourceType.canvas, CustomFunctions.GetRandomNumber(4d, level * 4d)));
						}
						else if (roll4 < 0.79)
						{
							AddExpeditionResourceReward(new Resource(ResourceType.floatstones, CustomFunctions.GetRandomNumber(3d, level * 3d)));
						}
						else if (roll4 < 0.92)
						{
							AddExpeditionResourceReward(new Resource(ResourceType.powerSpheres, CustomFunctions.GetRandomNumber(2d, level * 2d)));
						}
						else
						{
							AddExpeditionResourceReward(new Resource(ResourceType.focusingLens, CustomFunctions.GetRandomNumber(1d, level * 1d)));
						}
					}
					str = "Well, hey, you salvaged some parts from that wreckage that can be used.  Pretty sweet job by those expedition type people... just saying maybe give them a raise.";
					break;
				
				case ExpedType.artifact:
					// Unlocks at most one artifact whatever rewardMult is; cheevId takes its id
					// only when one was still locked.
					Artifact locArt = GM.artifactManager.GetLockedArtifact(UnlockType.expedition);
					if (locArt != null)
					{
						locArt.Unlock();
						ArtifactData locArtDef = ArtifactDatabase.GetArtifactData(locArt.id);
						str = "You found a new artifact!  The mystical and mighty " + locArtDef.name + " has been added to your artifact shelf!";
						cheevId = locArt.id;
					}
					else
					{
						str = "You found where the artifact was, but it looks like a previous expedition got it already.  Whoops!";
					}
					break;
				
				case ExpedType.barn:
					str = str + "You broke in to that barn and stole: ";
					int highestPlant = GM.player.garden.highestUnlockedPlant;
					for (int i = 1; i <= rewardMult; i++)
					{
						// The integer Range excludes highestPlant, so plant ids from 1 up to
						// highestPlant − 1 are drawn.
						int randPlant = UnityEngine.Random.Range(1, highestPlant);
						double amount = CustomFunctions.WeightedRange(9d, 10 * level * DetermineRarityCostMult(), 1.33d);
						Resource thing = new Resource(PlantData.GetPlantData(randPlant).type, amount);
						AddExpeditionResourceReward(thing);
						// thing.amount already includes rewardsBonus here, because
						// AddExpeditionResourceReward scaled it in place.
						str = str + thing.amount.ToString("n0") + " " +  thing.DisplayName();
						// Joins the entries with " and " and closes the last one with a period.
						if (i < rewardMult)
							str = str + " and ";
						else
							str = str + ".  ";
					}
					break;
				
				case ExpedType.depot:
					str = str + "You raided the crap out of that depot and gained: ";
					for (int i = 1; i <= rewardMult; i++)
					{
						// Each roll picks a resource through DetermineWhichResourceReward and
						// sizes it with CalcResourceRewards; repeated picks of the same type
						// merge.
						ResourceType which = DetermineWhichResourceReward();
						random = CalcResourceRewards(which);
						Resource thing = new Resource(which, random);
						AddExpeditionResourceReward(thing);
						str = str + thing.amount.ToString("n0") + " " +  thing.DisplayName();
						if (i < rewardMult)
							str = str + " and ";
						else
							str = str + ".  ";
					}
					break;

				case ExpedType.lair:
					str = str + "You pillaged that monster lair and found ";
					for (int i = 1; i <= rewardMult; i++)
					{
						// randBonus ranges over 1..rewardMult and amount over 1..3×level−1. Item
						// amounts are not scaled by rewardsBonus, which applies only to resources.
						int randBonus = UnityEngine.Random.Range(1, rewardMult+1);
						int amount = UnityEngine.Random.Range(1, level * 3);
						ItemData drop = GM.inventoryScript.GetRandomMaterial(randBonus);
						Item thing = new Item(drop.id, GM, GM.inventoryScript, amount);
						AddExpeditionIteamReward(thing, GM);
						str = str + amount.ToString() + " " + drop.name;
						if (i < rewardMult)
							str = str + " and ";
						else
							str = str + ".  ";
					}
					break;

				case ExpedType.maps:
					// All rolls accumulate into one Resource that is added once, so rewardsBonus
					// scales the total a single time.
					Resource map = new Resource(ResourceType.mapFragments);
					for (int i = 1; i <= rewardMult; i++)
					{
						map.amount += CustomFunctions.GetRandomNumber(3d, 10d + level) * DetermineRarityCostMult() * level;
					}
					AddExpeditionResourceReward(map);
					str = str + "Your lazy douche explorers wanded around forever and only came back with " + map.amount.ToString("n0") + " map fragments.  What turds! ";
					break;

				case ExpedType.research:
					Research locRes = GM.researchManager.GetLockedResearch(UnlockType.expedition);
					if (locRes != null)
					{
						locRes.Unlock(GM);
						ResearchData locResDef = GM.researchDB.GetResearchData(locRes.id);
						str = "That lab had tons of interesting stuff!  A huge collection of spores, molds, and fungus, but most importantly, enough data for a new research project, " + locResDef.name + ".  It is available research right meow!";
						cheevId = locRes.id;
					}
					else
					{
						str = "You searched that lab forever, but other than questionable organ-looking stuff in jars, you found nothing!";
					}
					break;

				case ExpedType.ritualSite:
					str = str + "You discovered some junk laying around the ritual site: ";
					for (int i = 1; i <= rewardMult; i++)
					{
						// Integer division: at level 7 this passes 3 and 1.
						ItemData chooseLoot = GM.inventoryScript.GetRandomConsumable(level / 2, level / 5);
						// Example: rare (1.3) gives 1.3–2.6, rounded up to 2 or 3.
						int amount = Mathf.CeilToInt(UnityEngine.Random.Range(1f, 2f) * DetermineRarityCostMult());
						Item thing = new Item(chooseLoot.id, GM, GM.inventoryScript, amount);
						AddExpeditionIteamReward(thing, GM);
						str = str + amount.ToString() + " " + chooseLoot.name;
						if (i < rewardMult)
							str = str + " and ";
						else
							str = str + ".  ";
					}
					str = str + "Also, 10,000 farts.";
					break;

				case ExpedType.ruins:
					// Looks for the map one level beyond the highest explored and falls back to
					// the highest map when that one is not found.
					Map map2 = GM.mapDB.FindAreaMap(GM.exploreManager.HighestMapLevel() + 1);
					if (map2 == null)
						map2 = GM.mapDB.FindAreaMap(GM.exploreManager.HighestMapLevel());
					
					MapData map2Data = GM.mapDB.FindAreaMapData(map2.mapLevel);
					
					str = str + "You found ";

					// Halved and floored, with a minimum of 1: 5 gives 2, and 1 gives 1.
					rewardMult = (int)Math.Floor((double)rewardMult / 2);
					if (rewardMult == 0)
						rewardMult = 1;
		
					for (int i = 0; i < rewardMult; i++)
					{
						// Fourth root of level; level 16 gives item level 2.
						float itemLevel = Mathf.Pow(level, 0.25f);
						int id = map2Data.equipmentDroptable.GetRandomDropFromTable();
		
						ItemData itemData = GM.inventoryScript.GetItemData(id);
		
						Item thing = new Item(id, GM, GM.inventoryScript, 1, itemLevel);
						AddExpeditionIteamReward(thing, GM);
		
						str = str + "a " + GM.inventoryUI.GetFormattedRarityColorString(thing.rarity, itemData.name);
						
						// The loop is zero-based, so no " and " follows the last item.
						if (i < rewardMult - 1)
							str = str + " and ";
		
					}
		
					str = str + " just laying around in those ruins!  " + RandomGenerators.GetExclamation();
					break;

				case ExpedType.sewer:
				
					str = "You found some crap...";
					
					Map sewerMap = GM.mapDB.FindAreaMap(GM.exploreManager.HighestMapLevel());
					
					MapData sewerMapData = GM.mapDB.FindAreaMapData(sewerMap.mapLevel);
					
					// Replaces the rarity-based count with 1 to level rolls.
					rewardMult = UnityEngine.Random.Range(1, level + 1);
					
					for (int i = 0; i < rewardMult; i++)
					{
						// Each roll gives one of three outcomes: 2% one Cubic Turdconia, 8% one
						// equipment drop from the current map's table, otherwise 2 to 12+level
						// turds.
						double stuff = CustomFunctions.GetRandomNumber(0d, 1d);
						
						if (stuff < 0.02)
						{
							str += " and rare crap...";
							AddExpeditionResourceReward(new Resource(ResourceType.cubicTurdconia, 1d));
						}
						else if (stuff < 0.1)
						{
							int id = sewerMapData.equipmentDroptable.GetRandomDropFromTable();
		
							ItemData itemData = GM.inventoryScript.GetItemData(id);

							str += " and some crappy junk...";
							
							Item thing = new Item(itemData.id, GM, GM.inventoryScript, 1, 1f, 3);
							AddExpeditionIteamReward(thing, GM);
						}
						else
						{
							double amount = CustomFunctions.GetRandomNumber(2d, 12d + level);
							AddExpeditionResourceReward(new Resource(ResourceType.turds, amount));
						}
					}
						
					str += " and some turds.  Wow.  So worth it.";
					break;
				

				// Pays mullets relative to the entry cost: sqrt(rarity multiplier) × mullet cost ×
				// levReward × 0.85–1 × 1–1.15. levReward spans 1.09 to level^1.12 + 0.18, about
				// 13.36 at level 10, so higher levels can return many times the fee.
				case ExpedType.stump:
					double rand = UnityEngine.Random.Range(0.85f, 1f);
					double random2 = UnityEngine.Random.Range(1f, 1.15f);
					double levReward = UnityEngine.Random.Range(1.09f, (float)Math.Pow(level, 1.12) + 0.18f);
					random = Math.Sqrt((double)DetermineRarityCostMult()) * GetMulletCost() * levReward * rand * random2;
					Resource spoils = new Resource(ResourceType.mullets, random);
					AddExpeditionResourceReward(spoils);
					str = str + "You found a huge stash of " + spoils.amount.ToString("n0") + " mullets in that stump.  " + RandomGenerators.GetExclamation();
					break;

				case ExpedType.tomb:
					// Unlocks at most one book; cheevId takes its id only when one was still
					// locked.
					Book locBook = GM.libraryManager.GetLockedBook(UnlockType.expedition);
					if (locBook != null)
					{
						locBook.Unlock();
						BookData locBookDef = BookDatabase.GetBookData(locBook.id);
						str = "That was a stupidly rich dude's tomb and all you found in there was a book!  Better than nothing, I guess.  The stupidly titled " + locBookDef.name + " has been added to your library!";
						cheevId = locBook.id;
					}
					else
					{
						str = "You searched that tomb for hours and found nothing but bones, dust, and inflamed allergies.  What a stupid waste of time!";
					}
					break;


				case ExpedType.treasure:
					str = str + "Your explorer's somehow found the hidden treasure and gained a bunch of rare resources!  It's a Christmas miracle!";
					// Each roll grants one resource: 2% platinum mullets, 18% vile ooze, 45%
					// possessed logs, 12% brimstone, 10% soul stones, 8% irradiated runestones and
					// 5% redprints.
					for (int i = 0; i < rewardMult; i++)
					{
						double roll5 = CustomFunctions.GetRandomNumber(0d, 1d);


						if (roll5 < 0.02)
						{
							AddExpeditionResourceReward(new Resource(ResourceType.platinumMullets, CustomFunctions.GetRandomNumber(1d, level * 1d)));
						}
						else if (roll5 < 0.2)
						{
							AddExpeditionResourceReward(new Resource(ResourceType.vileOoze, CustomFunctions.GetRandomNumber(6d, level + 8d)));
						}
						else if (roll5 < 0.65)
						{
							AddExpeditionResourceReward(new Resource(ResourceType.possessedLogs, CustomFunctions.GetRandomNumber(5d, level + 6d)));
						}
						else if (roll5 < 0.77)
						{
							AddExpeditionResourceReward(new Resource(ResourceType.brimstone, CustomFunctions.GetRandomNumber(4d, level + 5d)));
						}
						else if (roll5 < 0.87)
						{
							AddExpeditionResourceReward(new Resource(ResourceType.soulStone, CustomFunctions.GetRandomNumber(3d, level + 3d)));
						}
						else if (roll5 < 0.95)
						{
							AddExpeditionResourceReward(new Resource(ResourceType.irradiatedRunestones, CustomFunctions.GetRandomNumber(2d, level + 2d)));
						}
						else
						{
							AddExpeditionResourceReward(new Resource(ResourceType.redprints, CustomFunctions.GetRandomNumber(1d, level * 1d)));
						}
					}
					break;

				case ExpedType.trollTower:
					// The feature's level counts trolls found, and no upgrade is tried once it
					// reaches 10. A positive return from UnlockNextUpgrade raises the level, which
					// also lowers future success chances in DetermineExpeditionType.
					GameFeature feature = GM.player.GetFeature(Feature.expedTrollTower);
					if (feature.level < 10)
					{
						double rand2 = GM.player.garden.UnlockNextUpgrade(GM);
						if (rand2 > 0d)
						{
							str += "Your expedition team didn't find a princess at the top of that tower, exactly, but instead found a troll!  Put it in your garden and feed it some plants!";
							feature.level += 1;
						}
						else
						{
							str += "It looks like some (disgusting) person used to life at the top of this tower, but it has been vacant for some time now.  Dodged that bullet!";
						}
					}
					else
					{
						str += "It looks like some (disgusting) person used to life at the top of this tower, but it has been vacant for some time now.  Dodged that bullet!";
					}
					break;

				case ExpedType.well:

					for (int i = 0; i < rewardMult; i++)
					{

						// levBonus raises the top of the roll so that higher levels reach rarer
						// tiers. Level 1 gives −0.45, a roll up to 0.55, so LivingJade at best.
						// Level 10 gives about 0.76, reaching FracturedMoonstone. Voidstone, above
						// 3.15, first becomes possible at level 18.
						double levBonus = -0.5 + (Math.Pow(level, 1.4) / 20);
		
						double roll2 = CustomFunctions.GetRandomNumber(0d, 1d + levBonus);
						
						Resource thing;
						
						if (roll2 <= 0.1f)
						{
							thing = new Resource(ResourceType.Kraptonite);
						}
						else if (roll2 <= 0.2f)
						{
							thing = new Resource(ResourceType.Amethyst);
						}
						else if (roll2 <= 0.35f)
						{
							thing = new Resource(ResourceType.AquaSlab);
						}
						else if (roll2 <= 0.55f)
						{
							thing = new Resource(ResourceType.LivingJade);
						}
						else if (roll2 <= 0.75f)
						{
							thing = new Resource(ResourceType.TopazOre);
						}
						else if (roll2 <= 0.95f)
						{
							thing = new Resource(ResourceType.SiliceousSchist);
						}
						else if (roll2 <= 1.2f)
						{
							thing = new Resource(ResourceType.OrangeSapphire);
						}
						else if (roll2 <= 1.45f)
						{
							thing = new Resource(ResourceType.Lazulite);
						}
						else if (roll2 <= 1.7f)
						{
							thing = new Resource(ResourceType.FireDiamond);
						}
						else if (roll2 <= 1.95f)
						{
							thing = new Resource(ResourceType.FracturedMoonstone);
						}
						else if (roll2 <= 2.25f)
						{
							thing = new Resource(ResourceType.HellStone);
						}
						else if (roll2 <= 2.6f)
						{
							thing = new Resource(ResourceType.UnicornTear);
						}
						else if (roll2 <= 3.15f)
						{
							thing = new Resource(ResourceType.Lifestone);
						}
						else
						{
							thing = new Resource(ResourceType.Voidstone);
						}
						
						// The amount cap is ceil(40 − sqrt(1..1000)), which lies between 9 and 39.
						// A draw of 100 gives a cap of 30 and an amount of 1 to 30 before
						// rewardsBonus.
						roll2 = CustomFunctions.GetRandomNumber(1d, 1000d);
						roll2 = 40f - (float)Math.Sqrt(roll2);
		
						int max = (int)Math.Ceiling(roll2);
		
						roll2 = CustomFunctions.GetRandomNumber(1d, max);
		
						thing.amount = roll2;
		
						AddExpeditionResourceReward(thing);
					}

					str = str + "You found some shiny junk at the bottom of the well: ";

					// Lists every resource reward gathered so far; for this type those are the
					// well finds.
					foreach (Resource resource in expeditionResourceRewards)
					{
						str = str + resource.amount.ToString("n0") + " " + resource.DisplayName() + " and ";
					}

					str += "a nice case of tetanus!";
					break;
			}
			
			// Grants everything the type branch gathered; on failure both lists stay empty and
			// nothing is granted.
			foreach (Resource resource in expeditionResourceRewards)
			{
				GM.player.GainResource(resource, GM);
			}

			foreach (Item item in expeditionItemRewards)
			{
				GM.inventoryScript.AddItem(item, false, Feature.expedition);
			}

			str = str + "  " + RandomGenerators.GetCongrats();

			
		}

		// Queued for both success and failure so the player always gets a message.
		GM.expeditionManager.completedExpeditionNotes.Add(str);
		
		return cheevId;
	}
	
	/// <summary>
	/// Builds a weighted pool in which each entry is one ticket, then picks uniformly. Maps, depot
	/// and stump get 5 tickets each and sewer gets 3, so with nothing else unlocked maps comes up 5
	/// times in 18. Tomb, artifact and research enter only while something remains locked for
	/// expeditions.
	/// </summary>
	public void DetermineExpeditionType (GameManager GM)
	{
		bool lairUnlocked = GM.player.GetFeature(Feature.expedLair).unlocked;
		bool ritualSiteUnlocked = GM.player.GetFeature(Feature.expedRitual).unlocked;
		bool ruinsUnlocked = GM.player.GetFeature(Feature.expedRuins).unlocked;
		bool treasureUnlocked = GM.player.GetFeature(Feature.expedTreasure).unlocked;
		bool artifactsUnlocked = GM.player.GetFeature(Feature.expedArtifact).unlocked;
		bool partsUnlocked = GM.player.GetFeature(Feature.expedParts).unlocked;
		bool blacksmithUnlocked = GM.player.GetFeature(Feature.expedBlacksmith).unlocked;
		bool recipeUnlocked = GM.player.GetFeature(Feature.expedRecipe).unlocked;
		bool researchUnlocked = GM.player.GetFeature(Feature.expedResearch).unlocked;
		bool libraryUnlocked = GM.player.GetFeature(Feature.expedTomb).unlocked;
		bool gardenUnlocked = GM.player.GetFeature(Feature.garden).unlocked;
		GameFeature expedTrollTower = GM.player.GetFeature(Feature.expedTrollTower);
		bool expedTrollTowerUnlocked = expedTrollTower.unlocked;
		
		List<ExpedType> possible = new List<ExpedType>();

		for (int i = 0; i < 5; i++)
		{
			possible.Add(ExpedType.maps);
			possible.Add(ExpedType.depot);
			possible.Add(ExpedType.stump);
		}

		possible.Add(ExpedType.sewer);
		possible.Add(ExpedType.sewer);
		possible.Add(ExpedType.sewer);
		
		if (lairUnlocked)
		{
			for (int i = 0; i < 4; i++)
			{
				possible.Add(ExpedType.lair);
			}
		}

		if (ritualSiteUnlocked)
		{
			for (int i = 0; i < 4; i++)
			{
				possible.Add(ExpedType.ritualSite);
			}
		}

		if (ruinsUnlocked)
		{
			for (int i = 0; i < 3; i++)
			{
				possible.Add(ExpedType.ruins);
			}
		}

		if (treasureUnlocked)
		{
			for (int i = 0; i < 3; i++)
			{
				possible.Add(ExpedType.treasure);
			}
		}
		
		// Tomb gets 1 ticket, plus 1 each for expedition level 8+, library level 9+ and library
		// level 12+, for up to 4.
		if (libraryUnlocked && GM.libraryManager.GetLockedBook(UnlockType.expedition) != null)
		{
			possible.Add(ExpedType.tomb);
			
			if (GM.player.GetFeature(Feature.expedition).level >= 8)
				possible.Add(ExpedType.tomb);
				
			if (GM.player.GetFeature(Feature.library).level >= 9)
				possible.Add(ExpedType.tomb);

			if (GM.player.GetFeature(Feature.library).level >= 12)
				possible.Add(ExpedType.tomb);
		}

		// Artifact gets 1 ticket, plus 1 each at expedition levels 6, 9 and 12, for up to 4.
		if (artifactsUnlocked && GM.artifactManager.GetLockedArtifact(UnlockType.expedition) != null)
		{
			possible.Add(ExpedType.artifact);
			
			if (GM.player.GetFeature(Feature.expedition).level >= 6)
				possible.Add(ExpedType.artifact);
				
			if (GM.player.GetFeature(Feature.expedition).level >= 9)
				possible.Add(ExpedType.artifact);

			if (GM.player.GetFeature(Feature.expedition).level >= 12)
				possible.Add(ExpedType.artifact);
		}

		if (partsUnlocked)
		{
			for (int i = 0; i < 3; i++)
			{
				possible.Add(ExpedType.airshipParts);
			}
		}

		// The blacksmith feature gates the well type.
		if (blacksmithUnlocked)
		{
			for (int i = 0; i < 3; i++)
			{
				possible.Add(ExpedType.well);
			}
		}

		if (gardenUnlocked)
		{
			for (int i = 0; i < 3; i++)
			{
				possible.Add(ExpedType.barn);
			}
		}

		if (recipeUnlocked)
		{
			possible.Add(ExpedType.craftRecipe);
		}

		// Research gets 1 ticket, plus 1 each for expedition level 10+, research level 15+ and
		// research level 20+.
		if (researchUnlocked && GM.researchManager.GetLockedResearch(UnlockType.expedition) != null)
		{
			possible.Add(ExpedType.research);
			
			if (GM.player.GetFeature(Feature.expedition).level >= 10)
				possible.Add(ExpedType.research);
				
			if (GM.player.GetFeature(Feature.research).level >= 15)
				possible.Add(ExpedType.research);

			if (GM.player.GetFeature(Feature.research).level >= 20)
				possible.Add(ExpedType.research);
		}
		
		// Troll tower leaves the pool once ten trolls have been found, and gains extra tickets at
		// expedition level 12 and garden level 15.
		if (expedTrollTowerUnlocked && expedTrollTower.level < 10)
		{
			possible.Add(ExpedType.trollTower);
			
			if (GM.player.GetFeature(Feature.expedition).level >= 12)
				possible.Add(ExpedType.trollTower);
				
			if (GM.player.GetFeature(Feature.garden).level >= 15)
				possible.Add(ExpedType.trollTower);
		}

		// Range excludes Count, so every index is valid. The pool always holds at least the 18
		// base tickets.
		int random = UnityEngine.Random.Range(0, possible.Count);
		expedType = possible[random];

		// hardestNeedLevel 2 marks the unlock-type expeditions (artifact, craftRecipe, research,
		// trollTower, tomb); rarity raises their chance instead of lowering it.
		int hardestNeedLevel = 1;
		if (expedType == ExpedType.airshipParts)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.5f, 0.8f);
		}
		else if (expedType == ExpedType.artifact)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.05f, 0.15f);
			hardestNeedLevel = 2;
			int alreadyUnlocked = GM.artifactManager.GetNumberOfArtifactsAlreadyUnlocked(UnlockType.expedition);
			// Each artifact already unlocked through expeditions multiplies the chance by 0.9;
			// three unlocked gives about 0.729 of the rolled value.
			baseSuccessChance *= (float)Math.Pow(0.9, alreadyUnlocked);
		}
		else if (expedType == ExpedType.craftRecipe)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.08f, 0.18f);
			hardestNeedLevel = 2;
		}
		else if (expedType == ExpedType.depot)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.8f, 0.95f);
		}
		else if (expedType == ExpedType.lair)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.7f, 0.9f);
		}
		else if (expedType == ExpedType.maps)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.85f, 0.95f);
		}
		else if (expedType == ExpedType.research)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.05f, 0.125f);
			hardestNeedLevel = 2;
			int alreadyUnlocked = GM.researchManager.GetNumberOfResearchesAlreadyUnlocked(UnlockType.expedition);
			baseSuccessChance *= (float)Math.Pow(0.9, alreadyUnlocked);
		}
		else if (expedType == ExpedType.trollTower)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.04f, 0.11f);
			hardestNeedLevel = 2;
			baseSuccessChance *= (float)Math.Pow(0.9, expedTrollTower.level);
		}
		else if (expedType == ExpedType.ritualSite)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.65f, 0.88f);
		}
		else if (expedType == ExpedType.ruins)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.5f, 0.8f);
		}
		else if (expedType == ExpedType.sewer)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.8f, 0.95f);
		}
		else if (expedType == ExpedType.stump)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.85f, 0.95f);
		}
		else if (expedType == ExpedType.tomb)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.05f, 0.11f);
			hardestNeedLevel = 2;
			int alreadyUnlocked = GM.libraryManager.GetNumberOfBooksAlreadyUnlocked(UnlockType.expedition);
			baseSuccessChance *= (float)Math.Pow(0.9, alreadyUnlocked);
		}
		else if (expedType == ExpedType.treasure)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.2f, 0.75f);
		}
		else if (expedType == ExpedType.well)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.65f, 0.9f);
		}
		else if (expedType == ExpedType.barn)
		{
			baseSuccessChance = UnityEngine.Random.Range(0.6f, 0.85f);
		}
		
		// Rarer ordinary expeditions get harder; a legendary depot rolled at 0.9 ends at 0.675.
		// Common and crappy are unchanged.
		if (hardestNeedLevel == 1)
		{
			if (expedRarity == Rarity.uncommon)
			{
				baseSuccessChance *= 0.98f;
				return;
			}
			
			if (expedRarity == Rarity.rare)
			{
				baseSuccessChance *= 0.95f;
				return;
			}
		
			if (expedRarity == Rarity.uber)
			{
				baseSuccessChance *= 0.9f;
				return;
			}

			if (expedRarity == Rarity.epic)
			{
				baseSuccessChance *= 0.85f;
				return;
			}
			
			if (expedRarity == Rarity.legendary)
			{
				baseSuccessChance *= 0.75f;
				return;
			}
			
			if (expedRarity == Rarity.awesome)
			{
				baseSuccessChance *= 0.65f;
				return;
			}
				
			return;
		}
		else
		{
			// Unlock-type expeditions get easier with rarity, up to ×1.2 for awesome.
			if (expedRarity == Rarity.uncommon)
			{
				baseSuccessChance *= 1.01f;
				return;
			}
			
			if (expedRarity == Rarity.rare)
			{
				baseSuccessChance *= 1.04f;
				return;
			}
		
			if (expedRarity == Rarity.uber)
			{
				baseSuccessChance *= 1.08f;
				return;
			}

			if (expedRarity == Rarity.epic)
			{
				baseSuccessChance *= 1.12f;
				return;
			}
			
			if (expedRarity == Rarity.legendary)
			{
				baseSuccessChance *= 1.16f;
				return;
			}
			
			if (expedRarity == Rarity.awesome)
			{
				baseSuccessChance *= 1.2f;
				return;
			}
				
			return;
		}
	}
	
	
	/// <summary>
	/// Used for cost, distance, expiry and reward sizes; common, crappy and any other unlisted
	/// rarity give 1.
	/// </summary>
	public float DetermineRarityCostMult()
	{
		if (expedRarity == Rarity.awesome)
		{
			return 4f;
		}
		if (expedRarity == Rarity.legendary)
		{
			return 3f;
		}
		if (expedRarity == Rarity.epic)
		{
			return 2.2f;
		}
		if (expedRarity == Rarity.uber)
		{
			return 1.6f;
		}
		if (expedRarity == Rarity.rare)
		{
			return 1.3f;
		}
		if (expedRarity == Rarity.uncommon)
		{
			return 1.15f;
		}
		
		return 1f;
	}
	
	/// <summary>
	/// Chances: wood 23%, ore 20%, ooze 19%, gems 14%, runestones 12%, blueprints 11%, platinum
	/// mullets 1%.
	/// </summary>
	public ResourceType DetermineWhichResourceReward ()
	{
		double para = CustomFunctions.GetRandomNumber(0d, 1d);
		
		if	(para <= 0.23)
		{
			return ResourceType.wood;
		}
		
		if (para <= 0.43)
		{
			return ResourceType.ore;
		}
		
		if (para <= 0.62)
		{
			return ResourceType.ooze;
		}
		
		if (para <= 0.76)
		{
			return ResourceType.gems;
		}
		
		if (para <= 0.88)
		{
			return ResourceType.runestones;
		}
		
		if (para <= 0.99)
		{
			return ResourceType.blueprints;
		}

		return ResourceType.platinumMullets;
	}
	
	/// <summary>
	/// Returns the amount of the first mullets entry in the cost, or 0 if there is none, as on an
	/// instance made with the parameterless constructor.
	/// </summary>
	public double GetMulletCost()
	{
		foreach (Resource res in costToUndertake)
		{
			if (res.type == ResourceType.mullets)
			{
				return res.amount;
			}
		}
		
		return 0d;
	}
	
	/// <summary>
	/// Types without a case, such as none, fall through to a placeholder that names the type.
	/// </summary>
	public string GetRewardsDesc ()
	{
		switch (expedType)
		{
			case ExpedType.airshipParts:
				return "Various Airship Parts";
			case ExpedType.artifact:
				return "Discover an artifact";
			case ExpedType.barn:
				return "Various plants";
			case ExpedType.craftRecipe:
				return "Discover a crafting recipe";
			case ExpedType.depot:
				return "Various Basic Resources (ooze, wood, ore, etc)";
			case ExpedType.lair:
				return "Various materials (monster drops)";
			case ExpedType.maps:
				return "Map fragments";
			case ExpedType.research:
				return "Discover a research project";
			case ExpedType.ritualSite:
				return "Various consumables";
			case ExpedType.ruins:
				return "Equipment";
			case ExpedType.sewer:
				return "Turds, Cubic Turdconia, crappy equipment";
			case ExpedType.stump:
				return "Mullets";
			case ExpedType.tomb:
				return "Discover a book";
			case ExpedType.treasure:
				return "Various rare resources (vile ooze, possessed logs, etc)";
			case ExpedType.trollTower:
				return "Garden Upgrade (Troll)";
			case ExpedType.well:
				return "Various blacksmith resources";
		}

		return "Rewards needed for: " + expedType.ToString();
	}
	
	/// <summary>
	/// Short title per type, with the same placeholder fallback as GetRewardsDesc.
	/// </summary>
	public string GetTypeDesc ()
	{
		switch (expedType)
		{
			case ExpedType.airshipParts:
				return "Plunder Airship Parts";
			case ExpedType.artifact:
				return "Locate Lost Artifact";
			case ExpedType.barn:
				return "Busted Barn Break in";
			case ExpedType.craftRecipe:
				return "Burgle Blacksmithing Bastion";
			case ExpedType.depot:
				return "Raid Resource Repository";
			case ExpedType.lair:
				return "Pillage Monster Lair";
			case ExpedType.maps:
				return "Make New Maps";
			case ExpedType.research:
				return "Loot Loathsome Laboratory";
			case ExpedType.ritualSite:
				return "Ransack Ritual Site";
			case ExpedType.ruins:
				return "Reconnoiter Rickety Ruins";
			case ExpedType.sewer:
				return "Search Suspicious Sewer";
			case ExpedType.stump:
				return "Hunt Hidden Hoard";
			case ExpedType.tomb:
				return "Desecrate Decrepit Tomb";
			case ExpedType.treasure:
				return "Unearth Unknown Treasure";
			case ExpedType.trollTower:
				return "Scout Secluded Spire";
			case ExpedType.well:
				return "Investigate Inactive Well";
		}
		
		return "Description needed for: " + expedType.ToString();
	}
	
	/// <summary>
	/// longDesc selects one of up to four texts, and the default branches cover the value 3.
	/// craftRecipe has no default, so it returns an empty string for 3. Barn has a single text, and
	/// troll tower has two.
	/// </summary>
	public string GetTypeLongDesc ()
	{
		switch (expedType)
		{
			case ExpedType.airshipParts:
				switch (longDesc)
				{
					case 0:
						return "A truck commonly used by Scientomologists to transport airship parts was seen broken down not too far from here.  Time to go see if they left anything behind.";
					case 1:
						return "You've received a tip about where an unattended airship parts transport truck is going to be in the near future.  Time to take a little trip and make that truck a lot lighter.";
					case 2:
						return "One of your heroes, before their heroic turn, once stole a truck full of sirship parts and drove it into a ditch.  Turns out, that turd-for-brains just remembered where they left, so let's take a trip, eh?";
					default:
						return "Why are all airship parts in trucks?  Why not cars or semi trailers?  Oh well, time to go find another random truck to feed your sproing and sprocket addiction.";
				}
			case ExpedType.artifact:
				switch (longDesc)
				{
					case 0:
						return "Legends tell of a powerful artifact lost long ago when the world was new... well, newer, anyway.  Recent discoveries have provided clues to the whereabouts of this artifact.  Send a team to go find it.";
					case 1:
						return "A drunk hero was found babbling about some dumb artifact in the middle of the road.  It sounds like complete nonsense, but it could be legit, so let's get searching for that thing, shall we?";
					case 2:
						return "Either the idiot who told you a story was hallucinating or they saw an artifact not too far from here.  Time to look for it based on his lunatic ravings.";
					default:
						return "You've noticed some details that just don't add up about some babbling you've heard at the tavern recently.  The clues point to an artifact and you think you have figured out where.";
				}
			case ExpedType.barn:
				return "Word in the tavern is that there exists a barn some distance from here that has the potential to house some useful plants for us.  Those trolls are hungry, let's go check!";
			case ExpedType.craftRecipe:
				switch (longDesc)
				{
					case 0:
						return "Blacksmithing shops were common for a time until people starting making too many weapons and the Scientomologists destroyed most of them.  You think you know where one was and maybe it has clues on how to make better gear.  Time to find out.";
					case 1:
						return "A deserted blacksmithing shop has been spotted in the distance on a previous expedition.  You should send a new team to see if anything was left behind that you can use in your fight against the Scientomologists.";
					case 2:
						return "A house you saw recently looked like it belonged to one of those doomsday preppers.  I bet there was something good stashed there, you should send a crew to check it out.";
				}

				return "";
			case ExpedType.depot:
				switch (longDesc)
				{
					case 0:
						return "Explorers have found a Scientomologist depot building filled to the brim with a variety of resources.  It is lightly guarded and ripe for raiding.  Let's go snag what we can without getting into a fight and return with the spoils.";
					case 1:
						return "After getting lost for days, an explorer found a shed with some reasources inside.  He was probably drunk, but it seems worth taking a look at";
					case 2:
						return "Rumors tell of a building far from here used as storage for the resources vital to your expansion.  You should go see about stealing all that stuff.";
					default:
						return "A depot building has been discovered that appears to be key to Scientomologist operations.  You should go steall that stuff to mess up their plans and get richer while you are at it!";
				}
			case ExpedType.lair:
				switch (longDesc)
				{
					case 0:
						return "A monster has been seen eating many an adventuring hero and hording their possessions in its lair.  We're going to sneak in while it is out and loot us some stuff.  Give us the cash to fund our journey!";
					case 1:
						return "An explorer spoke of a time he was knock out by a monster and drug to it's lair.  He woke us and run away, but not before noticing there was some nice stuff inside.  Sounds legit, let's go get some.";
					case 2:
						return "A rando NPC too insignificant to get a name told one of your heroes about a monster lair they saw recently, we should send a team to go check it out!";
					default:
						return "You know what sounds awesome?  Sneaking into a powerful monster's lair and stealing its stuff.  Let's do that, we're feeling lucky.";
				}
			case ExpedType.maps:
				switch (longDesc)
				{
					case 0:
						return "Drunks randos have been showing up the tavern lately telling stories of neat places full of murder death monsters on the other sides of mountains and stuff.  Maybe you should chase this info down to help find new areas to explore.";
					case 1:
						return "Wandering around and drawing out where you went would be helpful to our super weird cartographer.  Let us go and do that so can find new areas to pillage and new enemies to slaughter.  Sounds fun.";
					case 2:
						return "We need to get a better lay of the land around here so our cartographer can make more maps of places for us to kill stuff, so let's do that.";
					default:
						return "The whole world is different from what you knew, so you need some people to go out and figure out where all the best spots are, like Barfle King and McDisgusting's.";
				}
			case ExpedType.research:
				switch (longDesc)
				{
					case 0:
						return "A scrap of paper a hero found on the side of the road spoke of a research facility with clues to its location.  Perhaps you can find some clues for additional research projects of your there.  Better get a move on before the Scientomologists move it!";
					case 1:
						return "An investigation has revealed the location of a once-secret but now deserted Scientomologist research lab.  In their arrogance, you bet they left something behind we can use for our projects.  Time to see if that bet will pay off.";
					case 2:
						return "Scientomologists are not above experimenting on anything and anyone, but when their work is done, they move on.  A former lab's location has been revealed by a newly arrived worker.  Send a team and see what they can find.";
					default:
						return "In the land that OSHA forgot, laboratories are death traps.  This one is probably abondoned because it killed those who worked there.  So that's means it is unguarded!  Go plunder that booty!";
				}
			case ExpedType.ritualSite:
				switch (longDesc)
				{
					case 0:
						return "Scientomologists have a some weird rituals they perform at special sites.  These sites often have loot around them.  We've found a new one and we'd like to go investigate it.";
					case 1:
						return "We found a pretty active ritual site that might not have anything to pilfer, but at least we could spell 'You Suck' on the stone table with our own poop.  Maybe we'll get lucky and also find something useful.";
					case 2:
						return "A drunk hero at the tavern gave us a solid lead on the location of a new ritual site.  If we're careful we can sneak in, steal some stuff, and be gone before anyone is the wiser.";
					default:
						return "Scientomologists just finished construction of a new ritual site and security has not arrived yet so it is ripe for plunder.  Time to sneak in and steal stuff.";
				}
			case ExpedType.ruins:
				switch (longDesc)
				{
					case 0:
						return "Crumbled remains of structures from the old world abound.  One has been found that seems like it could have valuable items hidden within.  Please fund this expedition so we can go take a look.";
					case 1:
						return "Everyone likes wandering around broken down buildings and breaking whatver windows are left and such. Yeah, there might be monsters, but that is part of the fun.  Let's go investigate a derelict building!";
					case 2:
						return "You've heard about an old building that looks like it might have been an armory or a Wal-Mart of something, time to go check it out.";
					default:
						return "If we're lucky, these ruins will have boxes of twinkies in the basement.  If we're unlucky, we'll find a decent sword or something.  If we're super unlucky, we'll find syphillis.";
				}
			case ExpedType.sewer:
				switch (longDesc)
				{
					case 0:
						return "Most sewers just stink and that's it.  This sewer you are hearing about REALLY stinks.  And not just the smell - something is wrong with the aura of the place.  Time to investigate.";
					case 1:
						return "It seems like it is time for a field trip to the place where turds go to die.  There might be some valuable turds and crappy equipment down there, so get moving!";
					case 2:
						return "So this is what it has come to.  You are sending people who are your allies, who has chosen to follow your lead... into the sewers... for what?  What have you become?  Oh well, let's do this thing.";
					default:
						return "Aside from the smell... and all the turds... sewers are actually pretty rad places, full of secrets and treasure.  Grab those nose plugs and go find some of that!";
				}
			case ExpedType.stump:
				switch (longDesc)
				{
					case 0:
						return "Stories tell of a hero who hid his forture in a hollow tree before being captured and killed by Scientomologists.  We found a diary page that has given us enough clues to try a find this thing.";
					case 1:
						return "An explorer once saw a tree in the distance that looked like it would be perfect to hide stuff in while peeing in the woods.  A bear chased him away and so he lost the tree, but now he thinks he knows where it is.";
					case 2:
						return "We've received a rumor about an old tree stump with a golden glow.  That glow might be something useless, like actual gold, but it might be super worthwhile, like mullets - let's go see.";
					default:
						return "Yes, it is literally time to go check out a friggin tree stump because for some random reason it will have mullets inside it... maybe.  OK, let's go.";
				}
			case ExpedType.tomb:
				switch (longDesc)
				{
					case 0:
						return "Scientomologists often bury their highest ranking members with valuables.  Explorers have found an out of the way tomb that seems like an easy mark.  Not an ideal task, but saving the world requires doing unclean things at times.";
					case 1:
						return "Dead people definitely don't need stuff, but sometimes they're buried with stuff, which makes no sense.  Let's go take the stuff from the dead people that don't need stuff!";
					case 2:
						return "We might have found an undisturbed tomb from the old world.  Such things could contain pwerful objects or dazzling riches.  It is a gross job, but the fight against the scientomologists makes us desperate.";
					default:
						return "An explorer noticed something about a tomb they passed by that doesn't pass the smell test... and not just because it had a rotting corpse in it.  Go take a peek.";
				}
			case ExpedType.treasure:
				switch (longDesc)
				{
					case 0:
						return "Explorers have heard many rumors of a hidden treasure in a far away land. They think they have enough clues to find it if you fund the trip.";
					case 1:
						return "After a long night at the tavern, an explorer found an ale-soaked napkin with a map on it.  Must be treasure, let's go look!";
					case 2:
						return "Shiny stuff!  Bling!  Moolah!  There is treasure to be had out there and we're going to go find it somehow some way.";
					default:
						return "A worker that just showed up spoke about the MOAT - Mother of all Treasures - and they have a rough sketch of where it was.  Get a move on!";
				}
			case ExpedType.trollTower:
				switch (longDesc)
				{
					case 0:
						return "A distress call has been heard coming from a tower in the distance.  Your explorers are convinced that it is a damsel in distress that needs rescuing, so sure, you authorize a trip out there.  What is the worst that can happen?";
					default:
						return "Some weirdo passing through the tavern talked about his girlfriend that he keeps locked up in a tower some distance form here.  That is a super jerk move, so get a crew together and go rescue her!";
				}
			case ExpedType.well:
				switch (longDesc)
				{
					case 0:
						return "One of your explorers got a little sick while out on an excursion and barfed into an old well.  They just remembered that there was something shiny down at the bottom of it and described where it might be able to be found.  Time to check it out.";
					case 1:
						return "A common place to hide valuables is the bottom of a well and a sharp-eyed explorer noticed a good candidate for just such a cache recently.  Better hurry before the Scientomologists find it!";
					case 2:
						return "You have a lead on an old well that might have something in it.  If not, at least you can take a swig of dirty gross well water while you're there.";
					default:
						return "Well, well, well, it is time to go check out a well, but only if everyone is well and truly feeling well, I guess?";
				}
		}

		// Reached only for types without a case, such as none.
		return "No description for " + expedType.ToString() + " long desc #" + longDesc.ToString();
	}
}

/*
 * Holds one item bonus: which global modifier it affects, whether it is percent or flat, and how
 * large it is. GenerateRandomProperty picks all three at once from weighted lists and then scales
 * the result by item rarity. GeneratePropertyValue rerolls only the size for a mod type that is
 * already set. The lower and upper bounds both come from the item data's base value for the mod
 * type times a rarity factor. CanBeUpgraded and BlacksmithUpgradeProperty use the same upper bound
 * as GetHighestPossibleValue, so blacksmith upgrades stop exactly at that value. The two
 * status-effect getters turn inflict and resist bonuses into the status effect they name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SpecialProperty
{
	/// <summary>
	/// Which global modifier this property affects; the two status-effect getters read it to find a
	/// status effect.
	/// </summary>
	public GlobalModTypes bonus;
	public ModType modType; //it's really either percent or flat
	/// <summary>
	/// Size of the bonus, read according to modType; blacksmith upgrades raise it up to the rarity
	/// cap.
	/// </summary>
	public double value;
	
	/// <summary>
	/// Leaves every field at its default, so value is 0 until a generator or the caller sets it.
	/// </summary>
	public SpecialProperty()
	{
		
	}
	
	public SpecialProperty(GlobalModTypes whichBonus, ModType modType, double value)
	{
		bonus = whichBonus;
		this.modType = modType;
		this.value = value;
	}
	
	/// <summary>
	/// Rerolls only value, between the lowest and highest possible values for the current modType
	/// and rarity, so modType must be set before this is called; weight is passed straight to
	/// WeightedRange.
	/// </summary>
	public void GeneratePropertyValue(ItemData data, Rarity rarity, double weight = 2d)
	{
		value = CustomFunctions.WeightedRange(GetLowestPossibleValue(data, rarity), GetHighestPossibleValue(data, rarity), weight);
	}
	
	public void GenerateRandomProperty(ItemData data, Rarity rarity)
	{
		// The cuts at 0.3, 0.5, 0.7 and 0.9 split the roll into five bands of width 0.3, 0.2, 0.2,
		// 0.2 and 0.1, choosing stat, other, combat, defensive or economic bonuses.
		double r = CustomFunctions.GetRandomNumber(0, 1);
		
		if(r < 0.3)
		{
			//stat/skill mod
			List<GlobalModTypes> options = new List<GlobalModTypes>();
			for(int o = 0; o < 2; o++) //2 entires
			{
				options.Add(GlobalModTypes.attack);
			}
			for(int o = 0; o < 2; o++) //2 entires
			{
				options.Add(GlobalModTypes.defense);
			}
			for(int o = 0; o < 2; o++) //2 entires
			{
				options.Add(GlobalModTypes.intelligence);
			}
			for(int o = 0; o < 2; o++) //2 entires
			{
				options.Add(GlobalModTypes.spirit);
			}
			for(int o = 0; o < 2; o++) //2 entires
			{
				options.Add(GlobalModTypes.agility);
			}
			for(int o = 0; o < 2; o++) //2 entires
			{
				options.Add(GlobalModTypes.aptitude);
			}
			for(int o = 0; o < 2; o++) //2 entires
			{
				options.Add(GlobalModTypes.perception);
			}
			for(int o = 0; o < 3; o++) //3 entires
			{
				options.Add(GlobalModTypes.maxAP);
			}
			for(int o = 0; o < 3; o++) //3 entires
			{
				options.Add(GlobalModTypes.maxHP);
			}
			options.Add(GlobalModTypes.mulletude);
			options.Add(GlobalModTypes.luck);
			
			// Random.Range with integer arguments excludes the upper bound, so the index runs from
			// 0 to options.Count - 1.
			int whichOption = UnityEngine.Random.Range(0, options.Count);
			bonus = options[whichOption];
			
			double rP = CustomFunctions.GetRandomNumber(0, 1);
			// In this band a roll below 0.6 gives a percent bonus and the rest give a flat one;
			// every other band is always percent.
			if(rP < 0.6)
			{
				modType = ModType.percent;
				value = CustomFunctions.WeightedRange(0.008f, (data.level / 100), 1.6);
			}
			else
			{
				modType = ModType.flat;
				// Flat bonuses scale with item level; for example, level 10 gives a range of 11 to
				// 120.
				value = CustomFunctions.WeightedRange(data.level + 1, data.level * 12, 1.1);
			}
		}
		else if (r < 0.5)
		{
			//other
			List<GlobalModTypes> options = new List<GlobalModTypes>();
			// This list has 24 entries, so plain xp gets 8 in 24, one third of this band.
			for(int o = 0; o < 8; o++) //8 entries
			{
				options.Add(GlobalModTypes.xp);
			}
			for(int o = 0; o < 4; o++) //4 entires
			{
				options.Add(GlobalModTypes.skillXP);
			}
			for(int o = 0; o < 4; o++) //4 entires
			{
				options.Add(GlobalModTypes.classXP);
			}
			for(int o = 0; o < 4; o++) //4 entires
			{
				options.Add(GlobalModTypes.activityXP);
			}
			for(int o = 0; o < 2; o++) //2 entires
			{
				options.Add(GlobalModTypes.factionXP);
			}
			options.Add(GlobalModTypes.featureXP);
			options.Add(GlobalModTypes.airshipXP);
			
			int whichOption = UnityEngine.Random.Range(0, options.Count);
			bonus = options[whichOption];
			
			modType = ModType.percent;
			value = CustomFunctions.WeightedRange(0.006f, (data.level / 100), 1.6);
		}
		else if (r < 0.7)
		{
			//combat bonus
			List<GlobalModTypes> options = new List<GlobalModTypes>();
			// This list has 28 entries: damage gets 8 in 28 and airshipDamage gets 1 in 28.
			for(int o = 0; o < 8; o++) //8 entries
			{
				options.Add(GlobalModTypes.damage);
			}
			for(int o = 0; o < 4; o++) //4 entires
			{
				options.Add(GlobalModTypes.critDamage);
			}
			for(int o = 0; o < 4; o++) //4 entires
			{
				options.Add(GlobalModTypes.critChance);
			}
			for(int o = 0; o < 3; o++) //3 entires
			{
				options.Add(GlobalModTypes.dodgeChance);
			}
			for(int o = 0; o < 4; o++) //4 entires
			{
				options.Add(GlobalModTypes.skillDamage);
			}
			for(int o = 0; o < 2; o++) //2 entires
			{
				options.Add(GlobalModTypes.itemDamage);
			}
			for(int o = 0; o < 2; o++) //2 entires
			{
				options.Add(GlobalModTypes.splashDamageChance);
			}
			options.Add(GlobalModTypes.airshipDamage);
			
			int whichOption = UnityEngine.Random.Range(0, options.Count);
			bonus = options[whichOption];
			
			modType = ModType.percent;
			value = CustomFunctions.WeightedRange(0.006f, (data.level / 100), 1.6);
		}
		else if (r < 0.9)
		{
			//defensive bonus
			List<GlobalModTypes> options = new List<GlobalModTypes>();
			// This list has 19 entries, and targetingQuality is the rarest at 1 in 19.
			for(int o = 0; o < 4; o++) //4 entries
			{
				options.Add(GlobalModTypes.damageReduction);
			}
			for(int o = 0; o < 4; o++) //4 entires
			{
				options.Add(GlobalModTypes.skillDamageReduction);
			}
			for(int o = 0; o < 2; o++) //2 entires
			{
				options.Add(GlobalModTypes.skillSpeed);
			}
			for(int o = 0; o < 3; o++) //3 entires
			{
				options.Add(GlobalModTypes.healingSpeed);
			}
			for(int o = 0; o < 3; o++) //3 entires
			{
				options.Add(GlobalModTypes.APregenSpeed);
			}
			for(int o = 0; o < 2; o++) //2 entires
			{
				options.Add(GlobalModTypes.rezSpeed);
			}
			options.Add(GlobalModTypes.targetingQuality);
			
			int whichOption = UnityEngine.Random.Range(0, options.Count);
			bonus = options[whichOption];
			
			modType = ModType.percent;
			value = CustomFunctions.WeightedRange(0.006f, (data.level / 100), 1.6);
		}
		else
		{
			//economic bonus
			List<GlobalModTypes> options = new List<GlobalModTypes>();
			// This list has 63 entries: exploreBagSlot gets 8 in 63, and blessingBoost and
			// studySpeed get 1 in 63 each.
			for(int o = 0; o < 8; o++) //8 entries
			{
				options.Add(GlobalModTypes.exploreBagSlot);
			}
			for(int o = 0; o < 7; o++) //7 entires
			{
				options.Add(GlobalModTypes.buildBoost);
			}
			for(int o = 0; o < 7; o++) //7 entires
			{
				options.Add(GlobalModTypes.gatherBoost);
			}
			for(int o = 0; o < 7; o++) //7 entires
			{
				options.Add(GlobalModTypes.apothecaryBoost);
			}
			for(int o = 0; o < 7; o++) //7 entires
			{
				options.Add(GlobalModTypes.tavernBoost);
			}
			for(int o = 0; o < 6; o++) //6 entires
			{
				options.Add(GlobalModTypes.blacksmithBoost);
			}
			for(int o = 0; o < 5; o++) //5 entires
			{
				options.Add(GlobalModTypes.alchConvertSpeed);
			}
			for(int o = 0; o < 3; o++) //3 entires
			{
				options.Add(GlobalModTypes.oozeCollectorBoost);
			}
			for(int o = 0; o < 4; o++) //4 entires
			{
				options.Add(GlobalModTypes.artifactBoost);
			}
			for(int o = 0; o < 3; o++) //3 entires
			{
				options.Add(GlobalModTypes.expedBoost);
			}
			for(int o = 0; o < 2; o++) //2 entires
			{
				options.Add(GlobalModTypes.researchBoost);
			}
			for(int o = 0; o < 2; o++) //2 entires
			{
				options.Add(GlobalModTypes.gardenBoost);
			}
			options.Add(GlobalModTypes.blessingBoost);
			options.Add(GlobalModTypes.studySpeed);
			
			int whichOption = UnityEngine.Random.Range(0, options.Count);
			bonus = options[whichOption];
			
			modType = ModType.percent;
			value = CustomFunctions.WeightedRange(0.006f, (data.level / 100), 1.6);
		}
		
		// Every branch reaches this line, so rarity scales both percent and flat values after the
		// roll; GeneratePropertyValue skips this step because its bounds already include a rarity
		// factor.
		value *= CustomFunctions.GetPropertyRarityMod(rarity);
	}
	
	/// <summary>
	/// Returns true only while value is strictly below the rarity cap, so a property sitting
	/// exactly on the cap can no longer be upgraded.
	/// </summary>
	public bool CanBeUpgraded(ItemData data, Rarity itemRarity)
	{
		double upperLimit = data.GetModTypeValue(modType) * CustomFunctions.GetPropertyRarityMod(itemRarity, false, true);

		if(value < upperLimit)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Each upgrade adds a tenth of the gap between the lowest and highest possible values, so a
	/// property at the minimum reaches the cap in ten steps. The last step is clipped: with limits
	/// 2 and 12 the step is 1, and from 11.5 the sum 12.5 is not below 12, so value becomes 12 and
	/// 0.5 is returned. The return value is always the amount actually added.
	/// </summary>
	public double BlacksmithUpgradeProperty(ItemData data, Rarity itemRarity)
	{
		double upperLimit = data.GetModTypeValue(modType) * CustomFunctions.GetPropertyRarityMod(itemRarity, false, true);
		double curLimit = data.GetModTypeValue(modType) * CustomFunctions.GetPropertyRarityMod(itemRarity, true, false);

		
		double upgradeAmount = (upperLimit - curLimit) / 10d;
		if(upgradeAmount + value < upperLimit)
		{
			value += upgradeAmount;
			return upgradeAmount;//new value not outside of caps, so take valid upgrade amount
		}
		else
		{
			double excessAmount = upperLimit - value;
			value = upperLimit;
			return excessAmount; //new value outside of caps, so take the difference
		}
	}
	
	/// <summary>
	/// Both limits start from data.GetModTypeValue(modType) and differ only in the flags passed to
	/// GetPropertyRarityMod; BlacksmithUpgradeProperty treats this (true, false) result as the
	/// bottom of the range.
	/// </summary>
	public double GetLowestPossibleValue(ItemData data, Rarity itemRarity)
	{
		double lowerLimit = data.GetModTypeValue(modType) * CustomFunctions.GetPropertyRarityMod(itemRarity, true, false);
		
		return lowerLimit;
	}
	
	public double GetHighestPossibleValue(ItemData data, Rarity itemRarity)
	{
		double upperLimit = data.GetModTypeValue(modType) * CustomFunctions.GetPropertyRarityMod(itemRarity, false, true);
		
		return upperLimit;
	}

	/// <summary>
	/// Maps each inflict bonus to its status effect and anything else to none; no list in
	/// GenerateRandomProperty contains inflict or resist bonuses, so these come only from the
	/// three-argument constructor or direct assignment.
	/// </summary>
	public StatusEffects GetInflictedStatusEffect()
	{
		switch(bonus)
		{
			default:
				return StatusEffects.none;
			case GlobalModTypes.inflictBerzerk:
				return StatusEffects.berzerk;
			case GlobalModTypes.inflictBleed:
				return StatusEffects.bleed;
			case GlobalModTypes.inflictBlind:
				return StatusEffects.blind;
			case GlobalModTypes.inflictBurn:
				return StatusEffects.burn;
			case GlobalModTypes.inflictConfused:
				return StatusEffects.confused;
			case GlobalModTypes.inflictDazed:
				return StatusEffects.dazed;
			case GlobalModTypes.inflictFear:
				return StatusEffects.fear;
			case GlobalModTypes.inflictFrozen:
				return StatusEffects.frozen;
			case GlobalModTypes.inflictInept:
				return StatusEffects.inept;
			case GlobalModTypes.inflictPoison:
				return StatusEffects.poison;
			case GlobalModTypes.inflictSeal:
				return StatusEffects.seal;
			case GlobalModTypes.inflictSleep:
				return StatusEffects.sleep;
			case GlobalModTypes.inflictSlow:
				return StatusEffects.slow;
			case GlobalModTypes.inflictStoned:
				return StatusEffects.stoned;
			case GlobalModTypes.inflictStupidified:
				return StatusEffects.stupidified;
		}
	}
	
	/// <summary>
	/// Same mapping for resist bonuses; since bonus holds a single value, at most one of the two
	/// getters returns something other than none.
	/// </summary>
	public StatusEffects GetResistedStatusEffect()
	{
		switch(bonus)
		{
			default:
				return StatusEffects.none;
			case GlobalModTypes.resistBerzerk:
				return StatusEffects.berzerk;
			case GlobalModTypes.resistBleed:
				return StatusEffects.bleed;
			case GlobalModTypes.resistBlind:
				return StatusEffects.blind;
			case GlobalModTypes.resistBurn:
				return StatusEffects.burn;
			case GlobalModTypes.resistConfused:
				return StatusEffects.confused;
			case GlobalModTypes.resistDazed:
				return StatusEffects.dazed;
			case GlobalModTypes.resistFear:
				return StatusEffects.fear;
			case GlobalModTypes.resistFrozen:
				return StatusEffects.frozen;
			case GlobalModTypes.resistInept:
				return StatusEffects.inept;
			case GlobalModTypes.resistPoison:
				return StatusEffects.poison;
			case GlobalModTypes.resistSeal:
				return StatusEffects.seal;
			case GlobalModTypes.resistSleep:
				return StatusEffects.sleep;
			case GlobalModTypes.resistSlow:
				return StatusEffects.slow;
			case GlobalModTypes.resistStoned:
				return StatusEffects.stoned;
			case GlobalModTypes.resistStupidified:
				return StatusEffects.stupidified;
		}
	}
}

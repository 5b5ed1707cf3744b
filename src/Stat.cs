/*
 * Tracks one hero stat as a growing base plus flat and multiplicative equipment parts, combined
 * into calculatedValue by CalculateStat. For maxHP and maxAP it also keeps a current pool in
 * amountLeft, which damage, drains and restores move against calculatedValue. Nothing but
 * CalculateStat refreshes calculatedValue, so equipment changes run as ResetEquipmentStats, then
 * the Add and Apply calls, then CalculateStat. Level-ups also only raise baseValue.
 */
using System;

[Serializable]
public class Stat
{
	public Stat()
	{
	}

	/// <summary>
	/// Only maxHP and maxAP start with a full pool; other stats leave amountLeft at zero.
	/// </summary>
	public Stat(Stats stat, double initialValue)
	{
		this.stat = stat;
		this.initialValue = initialValue;
		this.baseValue = initialValue;
		this.fromEquipment = 0.0;
		this.calculatedValue = initialValue;
		if (stat == Stats.maxHP)
		{
			this.amountLeft = this.calculatedValue;
		}
		else if (stat == Stats.maxAP)
		{
			this.amountLeft = this.calculatedValue;
		}
	}

	public void AddEquipmentMult(double amount)
	{
		// Both branches add amount minus 1, so multipliers stack additively around 1.0: 1.2 then
		// 0.9 gives 1.0 + 0.2 - 0.1 = 1.1, not 1.08.
		if (amount >= 1.0)
		{
			this.fromEquipmentMult += amount - 1.0;
		}
		else
		{
			this.fromEquipmentMult -= 1.0 - amount;
		}
	}

	public void AddEquipmentStats(double amount)
	{
		this.fromEquipment += amount;
	}

	public void ApplyProperty(SpecialProperty specProperty)
	{
		if (specProperty.modType == ModType.flat)
		{
			this.fromEquipment += specProperty.value;
		}
		else
		{
			// Percent properties scale the base plus the equipment already applied, so order
			// matters. With base 10, flat +5 and then 0.1 adds 1.5 for 16.5; the reverse order
			// gives 11 + 5 = 16.
			this.fromEquipment += (this.baseValue + this.fromEquipment) * specProperty.value;
		}
	}

	public void CalculateStat(double talentPercentMod, double classPercentMod, double equipmentBoostTalent, double additiveBonus, double multiplicativeBonus = 1.0)
	{
		double equipmentBonus = this.fromEquipment * equipmentBoostTalent;
		// Example: base 10, talent 1.1, other factors 1.0, fromEquipment 5 with boost 1.2 and
		// additive 2 gives 11 + 6 + 2 = 19. Flat equipment is not scaled by the percent factors,
		// and results below 1 are raised to 1.
		this.calculatedValue = this.baseValue * talentPercentMod * classPercentMod * this.fromEquipmentMult * multiplicativeBonus + equipmentBonus + additiveBonus;
		if (this.calculatedValue < 1.0)
		{
			this.calculatedValue = 1.0;
		}
	}

	public float CurrentPercentage()
	{
		return (float)(this.amountLeft / this.calculatedValue);
	}

	public bool DrainOrUseAP(double amount)
	{
		if (this.stat == Stats.maxAP)
		{
			// Subtracts with no lower bound; any other stat returns false and is unchanged.
			this.amountLeft -= amount;
			return true;
		}
		return false;
	}

	public void GainBaseStats(double amount)
	{
		this.baseValue += amount;
	}

	public double HeroRarityStatAdjust(Rarity heroRarity)
	{
		if (heroRarity == Rarity.common)
		{
			return 0.5;
		}
		if (heroRarity == Rarity.uncommon)
		{
			return 1.0;
		}
		if (heroRarity == Rarity.rare)
		{
			return 1.3;
		}
		if (heroRarity == Rarity.uber)
		{
			return 1.7;
		}
		if (heroRarity == Rarity.epic)
		{
			return 2.0;
		}
		if (heroRarity == Rarity.legendary)
		{
			return 2.4;
		}
		if (heroRarity == Rarity.awesome)
		{
			return 2.8;
		}
		return 0.0;
	}

	public double LevelupStatGain(Hero hero, HeroPassive passive)
	{
		double growthMult = 1.0;
		// A passive adds its value at most once, and growthAllStats matches every stat: a value of
		// 0.1 gives a growthMult of 1.1.
		if (passive.passiveType == HeroPassiveType.growthAllStats)
		{
			growthMult += passive.value;
		}
		else if (this.stat == Stats.agility && passive.passiveType == HeroPassiveType.growthAgi)
		{
			growthMult += passive.value;
		}
		else if (this.stat == Stats.aptitude && passive.passiveType == HeroPassiveType.growthApt)
		{
			growthMult += passive.value;
		}
		else if (this.stat == Stats.attack && passive.passiveType == HeroPassiveType.growthAtt)
		{
			growthMult += passive.value;
		}
		else if (this.stat == Stats.defense && passive.passiveType == HeroPassiveType.growthDef)
		{
			growthMult += passive.value;
		}
		else if (this.stat == Stats.intelligence && passive.passiveType == HeroPassiveType.growthInt)
		{
			growthMult += passive.value;
		}
		else if (this.stat == Stats.luck && passive.passiveType == HeroPassiveType.growthLuck)
		{
			growthMult += passive.value;
		}
		else if (this.stat == Stats.maxAP && passive.passiveType == HeroPassiveType.growthAP)
		{
			growthMult += passive.value;
		}
		else if (this.stat == Stats.maxHP && passive.passiveType == HeroPassiveType.growthHP)
		{
			growthMult += passive.value;
		}
		else if (this.stat == Stats.mulletude && passive.passiveType == HeroPassiveType.growthMul)
		{
			growthMult += passive.value;
		}
		else if (this.stat == Stats.perception && passive.passiveType == HeroPassiveType.growthPer)
		{
			growthMult += passive.value;
		}
		else if (this.stat == Stats.spirit && passive.passiveType == HeroPassiveType.growthSpt)
		{
			growthMult += passive.value;
		}
		double statGain;
		if (this.stat == Stats.maxHP)
		{
			// HP example: baseValue 100, initialValue 50, level 10 and rare rarity give about 4.37
			// + 4.78 + 10 + 1.69 = 20.84. That is then scaled by the random factor and growthMult.
			double baseGain = Math.Pow(this.baseValue, 0.32) + Math.Pow(this.initialValue, 0.4) + hero.level + this.HeroRarityStatAdjust(hero.heroRarity) * 1.3;
			statGain = baseGain * CustomFunctions.GetRandomNumber(0.98, 1.02) * growthMult;
		}
		else if (this.stat == Stats.maxAP)
		{
			double baseGain = Math.Pow(this.baseValue, 0.24) + Math.Pow(this.initialValue, 0.3) + Math.Sqrt(hero.level) + this.HeroRarityStatAdjust(hero.heroRarity) * 0.4;
			statGain = baseGain * CustomFunctions.GetRandomNumber(0.98, 1.02) * growthMult;
		}
		else
		{
			// Other stats grow with the natural log of level, so level 1 adds nothing here.
			double baseGain = Math.Pow(this.baseValue, 0.29) + Math.Pow(this.initialValue, 0.33) + Math.Log(hero.level) + this.HeroRarityStatAdjust(hero.heroRarity);
			statGain = baseGain * CustomFunctions.GetRandomNumber(0.98, 1.02) * growthMult;
		}
		// Only baseValue changes; calculatedValue waits for the next CalculateStat.
		this.GainBaseStats(statGain);
		return statGain;
	}

	public void ResetEquipmentStats()
	{
		this.fromEquipment = 0.0;
		// Returns both equipment parts to neutral, so equipment must be applied again before
		// recalculating.
		this.fromEquipmentMult = 1.0;
	}

	public double RestoreAP(double amount)
	{
		if (this.stat != Stats.maxAP)
		{
			return 0.0;
		}
		// Returns the amount actually restored. With a maximum of 50, amountLeft 45 and amount 10,
		// the pool becomes 50 and 5 is returned; a full pool returns 0.
		if (this.amountLeft >= this.calculatedValue)
		{
			return 0.0;
		}
		if (this.amountLeft + amount < this.calculatedValue)
		{
			this.amountLeft += amount;
			return amount;
		}
		double result = this.calculatedValue - this.amountLeft;
		this.amountLeft = this.calculatedValue;
		return result;
	}

	public double RestoreHP(double amount)
	{
		if (this.stat != Stats.maxHP)
		{
			return 0.0;
		}
		// Same capping as RestoreAP, but without its full-pool early return.
		if (this.amountLeft + amount < this.calculatedValue)
		{
			this.amountLeft += amount;
			return amount;
		}
		double result = this.calculatedValue - this.amountLeft;
		this.amountLeft = this.calculatedValue;
		return result;
	}

	public void SetToMax()
	{
		if (this.stat == Stats.maxAP || this.stat == Stats.maxHP)
		{
			this.amountLeft = this.calculatedValue;
		}
	}

	public bool TakeDamage(double amount)
	{
		if (this.stat == Stats.maxHP)
		{
			this.amountLeft -= amount;
			return true;
		}
		return false;
	}

	public Stats stat;

	/// <summary>
	/// This class never changes it after construction; all three level-up formulas read it.
	/// </summary>
	public double initialValue;

	public double baseValue;

	public double fromEquipment;

	public double calculatedValue;

	public double amountLeft;

	/// <summary>
	/// The initializer gives a neutral 1.0 in every constructor.
	/// </summary>
	public double fromEquipmentMult = 1.0;
}

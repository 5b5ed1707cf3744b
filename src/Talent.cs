/*
 * Holds a hero's progress in one talent (id, level, unlock flag) and computes its bonus from the
 * matching TalentData. GetTalentBonus turns the level into a value, with a softcap, optional
 * metric scaling and a cached calculatedValue. GetBonusDisplayString fills description
 * placeholders from that value. TalentRollSuccess uses the part of the bonus above 1 as a
 * probability.
 */
using System;
using UnityEngine;

[Serializable]
public class Talent
{
	public Talent(int id)
	{
		this.id = id;
	}

	public Talent()
	{
	}

	public void LevelUp()
	{
		this.level++;
	}

	public string GetBonusDisplayString(GameManager GM, TalentData data, Hero hero, bool nextLevel = false)
	{
		string text = data.talentDesc;
		string replaced = "";
		int bonusIndex = 0;
		if (nextLevel)
		{
			text = "";
			foreach (double bonus in data.bonusBase)
			{
				if (bonusIndex > 0)
				{
					text += " | ";
				}
				// For the next-level preview the description is replaced by bare placeholders, for
				// example "[0] | [1]" for two bonuses.
				text = text + "[" + bonusIndex.ToString() + "]";
				bonusIndex++;
			}
		}
		bonusIndex = 0;
		if (data.bonusBase != null)
		{
			foreach (double bonus in data.bonusBase)
			{
				if (nextLevel)
				{
					if (bonusIndex > 0)
					{
						replaced += " | ";
					}
				}
				string oldValue = "[" + bonusIndex.ToString() + "]";
				double talentBonus = this.GetTalentBonus(hero, nextLevel, bonusIndex, true);
				string bonusText;
				if (data.bonusModType[bonusIndex] == ModType.flat)
				{
					bonusText = talentBonus.ToString("n" + data.decimalPlaces[bonusIndex].ToString());
				}
				else
				{
					// Percent bonuses are multipliers shown as their excess: 1.15 with one decimal
					// prints "15.0%".
					bonusText = ((talentBonus - 1.0) * 100.0).ToString("n" + data.decimalPlaces[bonusIndex].ToString()) + "%";
				}
				replaced = text.Replace(oldValue, bonusText);
				text = replaced;
				bonusIndex++;
			}
			if (data.bonusMetric != MetricType.none)
			{
				// "[*]" shows calculatedValue as cached by an earlier GetTalentBonus call, because
				// with noMetrics a metric talent returns before caching.
				string valueText = ((this.calculatedValue - 1.0) * 100.0).ToString("n" + data.decimalPlaces[0].ToString()) + "%";
				string oldValue = "[*]";
				replaced = text.Replace(oldValue, valueText);
				text = replaced;
			}
			if (data.id == 68)
			{
				string valueText = "+" + (GM.player.GetFeature(Feature.blacksmith).level * this.calculatedValue).ToString("n1");
				string oldValue = "[*]";
				replaced = text.Replace(oldValue, valueText);
				text = replaced;
			}
			return text;
		}
		return text;
	}

	public double GetTalentBonus(Hero hero, bool checkNextLevel = false, int whichBonus = 0, bool noMetrics = false)
	{
		TalentData talentData = TalentDatabase.GetTalentData(this.id);
		double bonus = 1.0;
		bool useBaseValue = false;
		// Missing data, permanent talents and id 999 all give a neutral 1.0.
		if (talentData == null)
		{
			this.calculatedValue = 1.0;
			return 1.0;
		}
		if (talentData.permanent)
		{
			this.calculatedValue = 1.0;
			return 1.0;
		}
		if (this.level == -1)
		{
			useBaseValue = true;
		}
		if (this.id == 999)
		{
			this.calculatedValue = 1.0;
			return 1.0;
		}
		// Level -1 or 0 gives the neutral base (0 for flat, 1.0 for percent). With checkNextLevel,
		// level 0 is previewed as level 1, while -1 stays neutral.
		if (this.level <= 0 && !checkNextLevel)
		{
			useBaseValue = true;
		}
		if (useBaseValue)
		{
			if (talentData.bonusModType[whichBonus] == ModType.flat)
			{
				bonus = 0.0;
			}
			else
			{
				bonus = 1.0;
			}
		}
		else
		{
			int cappedLevel = this.level;
			if (checkNextLevel)
			{
				cappedLevel++;
			}
			int levelsPastSoftcap;
			if (cappedLevel <= talentData.softcapLevel[whichBonus])
			{
				levelsPastSoftcap = 0;
			}
			else
			{
				levelsPastSoftcap = cappedLevel - talentData.softcapLevel[whichBonus];
				cappedLevel = talentData.softcapLevel[whichBonus];
			}
			if (talentData.bonusModType[whichBonus] == ModType.flat)
			{
				bonus = 0.0;
			}
			// Example: a percent bonus with base 0.05, factor 0.95, softcap 10 and after-softcap
			// 0.01 at level 12 gives 1 + 0.05 × 10 × 0.95^9 ≈ 1.315. Adding 0.01 × 2 makes 1.335.
			bonus += talentData.bonusBase[whichBonus] * cappedLevel * Math.Pow(talentData.bonusReduxFactor[whichBonus], cappedLevel - 1);
			if (levelsPastSoftcap > 0)
			{
				bonus += talentData.afterSoftCapIncrease[whichBonus] * levelsPastSoftcap;
			}
			if (bonus <= 0.0)
			{
				if (talentData.bonusModType[whichBonus] == ModType.flat)
				{
					bonus = 0.0;
				}
				else
				{
					bonus = 1.0;
				}
			}
		}
		if (talentData.bonusMetric != MetricType.none)
		{
			if (noMetrics)
			{
				return bonus;
			}
			double metricValue = Math.Max(1.0, hero.metrics.GetMetricValue(talentData.bonusMetric));
			// Only the excess over 1 is scaled, by log10 of the metric: 1.335 with a metric of
			// 1000 becomes about 2.005, and metrics of 1 or less leave 1.0.
			bonus = (bonus - 1.0) * Math.Log(metricValue, 10.0) + 1.0;
		}
		// Only the current-level primary bonus is cached in calculatedValue.
		if (!checkNextLevel && whichBonus == 0)
		{
			this.calculatedValue = bonus;
		}
		return bonus;
	}

	public bool TalentRollSuccess(Hero hero, int whichBonus = 0)
	{
		if (this.level <= 0)
		{
			return false;
		}
		TalentData talentData = TalentDatabase.GetTalentData(this.id);
		if (this.level > talentData.maxLevel)
		{
			this.level = talentData.maxLevel;
		}
		// A bonus of 1.25 gives a 25% success chance; a bonus of 1.0 or less never succeeds.
		float successChance = (float)this.GetTalentBonus(hero, false, whichBonus, false) - 1f;
		return UnityEngine.Random.Range(0f, 1f) < successChance;
	}

	public void Unlock()
	{
		this.unlocked = true;
	}

	public int id;

	/// <summary>
	/// -1 means unlearned; GetTalentBonus keeps it neutral even when previewing the next level.
	/// </summary>
	public int level = -1;

	public bool unlocked;

	public double calculatedValue = 1.0;
}

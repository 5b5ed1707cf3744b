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
		string text2 = "";
		int num = 0;
		if (nextLevel)
		{
			text = "";
			foreach (double num2 in data.bonusBase)
			{
				if (num > 0)
				{
					text += " | ";
				}
				text = text + "[" + num.ToString() + "]";
				num++;
			}
		}
		num = 0;
		if (data.bonusBase != null)
		{
			foreach (double num3 in data.bonusBase)
			{
				if (nextLevel)
				{
					if (num > 0)
					{
						text2 += " | ";
					}
				}
				string oldValue = "[" + num.ToString() + "]";
				double talentBonus = this.GetTalentBonus(hero, nextLevel, num, true);
				string text3;
				if (data.bonusModType[num] == ModType.flat)
				{
					text3 = talentBonus.ToString("n" + data.decimalPlaces[num].ToString());
				}
				else
				{
					text3 = ((talentBonus - 1.0) * 100.0).ToString("n" + data.decimalPlaces[num].ToString()) + "%";
				}
				text2 = text.Replace(oldValue, text3);
				text = text2;
				num++;
			}
			if (data.bonusMetric != MetricType.none)
			{
				string text4 = ((this.calculatedValue - 1.0) * 100.0).ToString("n" + data.decimalPlaces[0].ToString()) + "%";
				string oldValue2 = "[*]";
				text2 = text.Replace(oldValue2, text4);
				text = text2;
			}
			if (data.id == 68)
			{
				string text4 = "+" + (GM.player.GetFeature(Feature.blacksmith).level * this.calculatedValue).ToString("n1");
				string oldValue2 = "[*]";
				text2 = text.Replace(oldValue2, text4);
				text = text2;
			}
			return text;
		}
		return text;
	}

	public double GetTalentBonus(Hero hero, bool checkNextLevel = false, int whichBonus = 0, bool noMetrics = false)
	{
		TalentData talentData = TalentDatabase.GetTalentData(this.id);
		double num = 1.0;
		bool flag = false;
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
			flag = true;
		}
		if (this.id == 999)
		{
			this.calculatedValue = 1.0;
			return 1.0;
		}
		if (this.level <= 0 && !checkNextLevel)
		{
			flag = true;
		}
		if (flag)
		{
			if (talentData.bonusModType[whichBonus] == ModType.flat)
			{
				num = 0.0;
			}
			else
			{
				num = 1.0;
			}
		}
		else
		{
			int num2 = this.level;
			if (checkNextLevel)
			{
				num2++;
			}
			int num3;
			if (num2 <= talentData.softcapLevel[whichBonus])
			{
				num3 = 0;
			}
			else
			{
				num3 = num2 - talentData.softcapLevel[whichBonus];
				num2 = talentData.softcapLevel[whichBonus];
			}
			if (talentData.bonusModType[whichBonus] == ModType.flat)
			{
				num = 0.0;
			}
			num += talentData.bonusBase[whichBonus] * (double)num2 * Math.Pow(talentData.bonusReduxFactor[whichBonus], (double)(num2 - 1));
			if (num3 > 0)
			{
				num += talentData.afterSoftCapIncrease[whichBonus] * (double)num3;
			}
			if (num <= 0.0)
			{
				if (talentData.bonusModType[whichBonus] == ModType.flat)
				{
					num = 0.0;
				}
				else
				{
					num = 1.0;
				}
			}
		}
		if (talentData.bonusMetric != MetricType.none)
		{
			if (noMetrics)
			{
				return num;
			}
			double metricValue = Math.Max(1.0, hero.metrics.GetMetricValue(talentData.bonusMetric));
			num = (num - 1.0) * Math.Log(metricValue, 10.0) + 1.0;
		}
		if (!checkNextLevel && whichBonus == 0)
		{
			this.calculatedValue = num;
		}
		return num;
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
		float num = (float)this.GetTalentBonus(hero, false, whichBonus, false) - 1f;
		return UnityEngine.Random.Range(0f, 1f) < num;
	}

	public void Unlock()
	{
		this.unlocked = true;
	}

	public int id;

	public int level = -1;

	public bool unlocked;

	public double calculatedValue = 1.0;
}

/*
 * Describes one building upgrade: its display text and images, its base effect, and a cost list
 * filled through AddUpgradeCost.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuildingUpgradeData
{
    public int upgradeID;
    public int maxLevel;
    public string upgradeName;
    public string upgradeDesc;

    public Sprite upgradeImage;
    public Sprite upgradeEffectImage;
    public string upgradeEffectDesc;
    public double effectAmountBase;
    public IncreaseType increaseType;
    public UpgradeDisplayType upgradeDisplayType;

    public List<UpgradeCost> upgradeCosts = new List<UpgradeCost>();

    public BuildingUpgradeData()
    {

    }

    public void AddUpgradeCost(UpgradeCost cost)
    {
        upgradeCosts.Add(cost);
    }

    public UpgradeCost GetUpgradeCost(int level)
    {
        // Returns the first cost added for that level, so a later duplicate level is never
        // reached; with no match, Find returns the type's default value.
        return upgradeCosts.Find(cost => cost.level == level);
    }
}

/*
 * Holds one artifact's bonus, charge and level settings with a list of per-level costs, and checks
 * whether an upgrade is affordable. CanAffordUpgrade gets the target level's cost through
 * GetUpgradeCost, then asks the player about each resource and item in it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public enum UpgradeDisplayType {
    resource,
    timer,
    percent, xMultiplier, flat, reduxPercent, unknown, time, integer,
    multiplier = flat // ArtifactManager.GetSumArtifactValue sums the flat artifacts from 0 for Player's flat call (Player.cs:959), the others as multipliers from 1
}

[Serializable]
public class ArtifactData {
    public int id;
    public string name;
    public string desc;
    public Sprite icon;

    //Bonuses
    public GlobalModTypes bonusType;
    public double baseBonus;
    public UpgradeDisplayType upgradeDisplayType;
    public IncreaseType bonusIncreaseMethod;
    public double perLevelIncrease;

    public double decayRate;
    public double chargeForFirstLevel;
    public IncreaseType chargeIncreaseMethod;
    public double chargeIncreaseAmount;

    public int maxLevel;
    /// <summary>
    /// GetUpgradeCost looks entries up by level, so each reachable level needs its own entry.
    /// </summary>
    public List<UpgradeCost> upgradeCosts = new List<UpgradeCost>();

    public UnlockType unlockedBy;

    public bool CanAffordUpgrade(GameManager GM, int toWhatLevel, double upgCostDiscount) {
        // Levels above maxLevel are refused before any cost lookup; with maxLevel 5, a request for
        // level 6 returns false.
        if (toWhatLevel > maxLevel) {
            return false;
        }
        UpgradeCost cost = GetUpgradeCost(toWhatLevel);
        // A level with no matching cost entry counts as unaffordable.
        if (cost == null) {
            return false;
        }

        // The first resource or item the player lacks ends the check with false.
        foreach (Resource res in cost.resourceCost) {
            res.amount /= upgCostDiscount;
            if (!GM.player.CanAffordResource(res)) {
                return false;
            }
        }
        foreach (Item item in cost.itemCost) {
            item.quantity = Convert.ToInt32(Math.Ceiling(item.quantity / upgCostDiscount));
            if (!GM.player.CanAffordItem(item, GM, upgCostDiscount)) {
                return false;
            }
        }
        return true;
    }

    public UpgradeCost GetUpgradeCost(int levelToGet) {
        // List.Find returns the first entry with that level, or null when none matches.
        return upgradeCosts.Find(cost => cost.level == levelToGet);
    }

}

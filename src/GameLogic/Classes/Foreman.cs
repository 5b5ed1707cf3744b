/*
 * Tracks one foreman's unlock state, training upgrades, promotion flag and pouting cooldown. The
 * constructor copies the upgrade templates from its data and sets each one's training time from
 * this foreman's upgrade 5. StartTraining marks a single upgrade as in training, and TrainingTick
 * advances that upgrade. DemoteForeman starts a cooldown that PoutingCooldownTick counts down.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Foreman
{
    /// <summary>
    /// currentlyUpgrading is -1 while nothing is being trained.
    /// </summary>
    public int id, currentlyUpgrading = -1;
    public bool unlocked;
    public float poutingCooldown;
    public List<ForemanUpgrade> trainingUpgrades = new List<ForemanUpgrade>();
    public bool currentForeman;

    /// <summary>
    /// New ForemanUpgrade objects are built from each template, so training progress never changes
    /// the shared data. The template list must include upgrade 5, because the time calculation
    /// looks it up after copying.
    /// </summary>
    public Foreman(ForemanData data)
    {
        id = data.id;
        foreach(ForemanUpgrade upgrade in data.startingUpgrades)
        {
            ForemanUpgrade newUpgrade = new ForemanUpgrade(upgrade.id, upgrade.value);
            trainingUpgrades.Add(newUpgrade);
        }

        float abilityValue = GetUpgradeValue(5);
        foreach (ForemanUpgrade upgrade in trainingUpgrades)
        {
            upgrade.DetermineUpgradeTime(abilityValue);
        }

        if(id == 0) //We just spawned the starting foreman
        {
            unlocked = true;
        }
    }

    public Foreman()
    { //Used for save loading
    }

    /// <summary>
    /// The cooldown is not clamped and can go below zero.
    /// </summary>
    public void PoutingCooldownTick(float duration)
    {
        poutingCooldown -= duration;
    }

    /// <summary>
    /// Returns null when no upgrade has this id, and GetUpgradeValue dereferences the result
    /// without a check.
    /// </summary>
    public ForemanUpgrade GetForemanUpgrade(int id)
    {
        return trainingUpgrades.Find(upgrade => upgrade.id == id);
    }

    public float GetUpgradeValue(int id)
    {
        ForemanUpgrade relevantUpg = GetForemanUpgrade(id);
        return relevantUpg.CalculateUpgradeValue();
    }

    /// <summary>
    /// Sets this foreman as the player's current one and its own flag. Nothing here changes any
    /// other foreman.
    /// </summary>
    public void PromoteForeman(GameManager GM)
    {
        GM.player.currentForeman = this;
        currentForeman = true;
    }

    public void DemoteForeman()
    {
        currentForeman = false;
        // An upgrade 6 value of 1 gives 21600, and a value of 2 gives 10800.
        poutingCooldown = 21600 / GetUpgradeValue(6); //6 hours when maxed out (100% bonus), gets as low as 12x durring wrath
    }

    /// <summary>
    /// The previous upgrade's flag is cleared first, so at most one upgrade is marked as training
    /// by this method.
    /// </summary>
    public void StartTraining(int whichTraining)
    {
        if(currentlyUpgrading >= 0)
        {
            ForemanUpgrade currentlySelected = GetForemanUpgrade(currentlyUpgrading);
            currentlySelected.currentlyTraining = false;
        }
        currentlyUpgrading = whichTraining;
        GetForemanUpgrade(whichTraining).currentlyTraining = true;
    }

    public bool TrainingTick(float duration, GameManager GM)
    {
        // With currentlyUpgrading at -1, Find returns null and the tick reports no change.
        ForemanUpgrade trainingUpgrade = GetForemanUpgrade(currentlyUpgrading);
        if(trainingUpgrade == null)
        {
            return false;
        }

        if (trainingUpgrade.UpgradeProgress(duration, this, GM))
        { //We leveled up an upgrade
            return true;
        }

        return false; //Nothing happened
    }

    public void UnlockForeman()
    {
        unlocked = true;
    }
}

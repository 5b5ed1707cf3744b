/*
 * Keeps one artifact's saved progress: level, charge and current bonus. GainCharge turns elapsed
 * seconds into hours of charge, capped at the level's requirement, and reports when the artifact
 * is ready. LevelUp then grows the bonus and the next requirement by the data's increase methods
 * and resets the charge. Both grant artifacts feature XP at 100 per hour of charge.
 * GetTrueArtifactBonus scales the part of the bonus above 1 by the power boost.
 */
using System;

// The player's copy of an artifact (saved with the player); its fixed data is ArtifactData in Artifact.cs.
[Serializable]
public class Artifact
{
    public int id;
    public int level;
    public bool unlocked;
    public bool charging;
    public double currentCharge; //Hours of charge, like ArtifactData.chargeForFirstLevel
    public double chargeForNextLevel;
    public double bonus; //Bonus before the artifact power boost
    public GlobalModTypes bonusType;

    public Artifact()
    { }

    public Artifact(ArtifactData data)
    {
        id = data.id;
        level = 1;
        unlocked = false; //Found later: the Artifactory, maps, expeditions and factions unlock them
        charging = false;
        currentCharge = 0;
        chargeForNextLevel = data.chargeForFirstLevel;
        bonus = data.baseBonus;
        bonusType = data.bonusType;
    }

    public bool GainCharge(float duration, double chargeMult, GameManager GM) //Returns true when fully charged, ready to upgrade
    {
        ArtifactData data = ArtifactDatabase.GetArtifactData(id);
        // At max level no charge is added and false is returned, even with the charge full.
        if (level >= data.maxLevel)
        { return false; }

        if (currentCharge < chargeForNextLevel)
        {
            // Seconds become hours, then scaled. Example: 1800 s at mult 2 is 1 hour; with 0.5 h
            // left it is clipped to 0.5, giving 50 XP.
            double chargeGained = duration / 3600d * chargeMult;
            if (currentCharge + chargeGained > chargeForNextLevel)
            { chargeGained = chargeForNextLevel - currentCharge; }
            currentCharge += chargeGained;

            GM.player.GetFeature(Feature.artifacts).GainXP(chargeGained * 100, GM, GM.artifactManager.artifactParty);
        }

        return currentCharge >= chargeForNextLevel;
    }

    public string GenerateBonusDisplayString(ArtifactData data, double powerBoostMult)
    {
        double trueBonus = GetTrueArtifactBonus(data, powerBoostMult);
        switch (data.upgradeDisplayType)
        {
            case UpgradeDisplayType.flat:
                return "+" + trueBonus.ToString("0.##");
            case UpgradeDisplayType.percent:
                return "+" + DisplayConversions.ConvertToPercentDisplay(trueBonus - 1, 1);
            case UpgradeDisplayType.reduxPercent:
                // A multiplier shown as a reduction: 1.25 gives 1 - 1/1.25, which is 20%.
                return "-" + DisplayConversions.ConvertToPercentDisplay(1 - (1 / trueBonus), 1);
            default:
                return DisplayConversions.ConvertToXmultDisplay(trueBonus, 2);
        }
    }

    public double GetTrueArtifactBonus(ArtifactData data, double powerBoostMult)
    {
        if (data.upgradeDisplayType == UpgradeDisplayType.flat)
        { return bonus; } //Counts of things (slots, points) are not boosted

        // Only the part above 1 is boosted. Example: a bonus of 1.2 with a boost of 1.5 gives 1.3.
        return 1 + ((bonus - 1) * powerBoostMult);
    }

    public float HowLongUntilNextLevel(double chargeSpeedMult) //Seconds
    {
        double chargeLeft = chargeForNextLevel - currentCharge;
        if (chargeLeft <= 0)
        { return 0; }
        // Hours left divided by speed, in seconds. Example: 0.5 h at 2x is 900 s.
        return (float)(chargeLeft * 3600d / chargeSpeedMult);
    }

    public void LevelUp(ArtifactData data, GameManager GM)
    {
        // Captured before the requirement grows, so the XP matches the charge just spent.
        double chargeUsed = chargeForNextLevel;
        level++;
        bonus = IncreaseByMethod(bonus, data.bonusIncreaseMethod, data.perLevelIncrease);
        chargeForNextLevel = IncreaseByMethod(chargeForNextLevel, data.chargeIncreaseMethod, data.chargeIncreaseAmount);
        currentCharge = 0;

        if (level >= data.maxLevel && charging)
        { //Nothing left to charge for, free the charger
            charging = false;
            GM.artifactManager.chargingArtifacts.Remove(this);
        }

        GM.player.GetFeature(Feature.artifacts).GainXP(chargeUsed * 100, GM, GM.artifactManager.artifactParty);
    }

    public void Unlock()
    {
        unlocked = true;
    }

    /// <summary>
    /// Example with value 10 and amount 2: multiplicative gives 20, exponential gives 100 and any
    /// other method gives 12.
    /// </summary>
    private double IncreaseByMethod(double value, IncreaseType method, double amount)
    {
        switch (method)
        {
            case IncreaseType.multiplicative:
                return value * amount;
            case IncreaseType.exponential:
                return Math.Pow(value, amount);
            default: //additive, linear
                return value + amount;
        }
    }
}

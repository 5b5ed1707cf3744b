/// <summary>
/// Stores one upgrade track of a building: its level, which starts at -1, and its current effect
/// amount, which starts at the data's base value. LevelUp raises the level and applies that level's
/// increase according to the data's increase type: linear adds, multiplicative multiplies and
/// exponential raises to a power. GetNextLevelEffectAmout previews the same step without changing
/// state, and ConfirmCorrectUpgradeValue rebuilds the effect amount from the base.
/// </summary>
[System.Serializable]
public class BuildingUpgrade
{
    public int upgradeID;
    public int level;
    public bool currentlyUpgrading;
    public double effectAmount;
    public float totalUpgradeTime;
    public float upgradeTimeLeft;

    public BuildingUpgrade(BuildingUpgradeData data)
    {
        upgradeID = data.upgradeID;
        level = -1;
        currentlyUpgrading = false;
        effectAmount = data.effectAmountBase;
        // The initial timer uses the first cost entry.
        totalUpgradeTime = data.upgradeCosts[0].timeToComplete;
        upgradeTimeLeft = data.upgradeCosts[0].timeToComplete;
    }

    public BuildingUpgrade()
    {

    }

    public void ConfirmCorrectUpgradeValue(BuildingUpgradeData data)
    {
        double newCorrectAmount = data.effectAmountBase;

        // Applies the increases from cost entries 2 through the current level to the base value.
        // At level 3, for example, the increases from costs 2 and 3 are applied, and at level 1 or
        // below the base is kept.
        for(int i = 1; i < level; i++)
        {
            double upgradeAmount = data.GetUpgradeCost(i + 1).increaseAmount;
            if (data.increaseType == IncreaseType.linear)
            {
                newCorrectAmount += upgradeAmount;
            }
            else if (data.increaseType == IncreaseType.exponential)
            {
                newCorrectAmount = System.Math.Pow(newCorrectAmount, upgradeAmount);
            }
            else if (data.increaseType == IncreaseType.multiplicative)
            {
                newCorrectAmount *= upgradeAmount;
            }
        }

        effectAmount = newCorrectAmount;
    }

    public double GetNextLevelEffectAmout(BuildingUpgradeData data)
    {
        UpgradeCost nextLevel = data.GetUpgradeCost(level + 1);
        if(nextLevel == null)
        {
            // At the last level there is no next cost entry, so the current level's increase is
            // reused.
            nextLevel = data.GetUpgradeCost(level);
        }
        double amount = nextLevel.increaseAmount;

        if (data.increaseType == IncreaseType.linear)
        {
            return effectAmount + amount;
        }
        if (data.increaseType == IncreaseType.exponential)
        {
            // For example, an effect of 2 with an increase of 3 becomes 2^3 = 8.
            return System.Math.Pow(effectAmount, amount);
        }
        if (data.increaseType == IncreaseType.multiplicative)
        {
            return effectAmount * amount;
        }
        // An increase type not covered above gives 0.
        return 0;
    }

    public void LevelUp(BuildingUpgradeData data)
    {
        level++;

        // Uses the cost entry of the level just reached, so going from -1 to 0 applies entry 0.
        double upgradeAmount = data.GetUpgradeCost(level).increaseAmount;
        if(data.increaseType == IncreaseType.linear)
        {
            effectAmount += upgradeAmount;
        }
        else if (data.increaseType == IncreaseType.exponential)
        {
            effectAmount = System.Math.Pow(effectAmount, upgradeAmount);
        }
        else if (data.increaseType == IncreaseType.multiplicative)
        {
            effectAmount *= upgradeAmount;
        }
    }
}

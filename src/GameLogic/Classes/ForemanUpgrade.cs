using System;

[Serializable]
public class ForemanUpgrade
{
    public int id, level = 1;
    public float value;
    public bool currentlyTraining;
    public float upgradeTime, upgradeTimeLeft;

    public ForemanUpgrade(int id, float value)
    {
        this.id = id;
        this.value = value;
    }

    public ForemanUpgrade()
    {//Used for save loading
    }

    public float CalculateUpgradeValue()
    {
        switch (id)
        {
            case 0: //cost reduction
            case 1: //time reduction
            case 2: //quality boost
            case 5: //ability
            case 6: //wrath mitigation original value PLUS 5% of that value for each level
                // Example: value 10 at level 3 gives 10 + 0.5 * 2 = 11.
                return value + ((value / 20) * (level - 1));
            case 3: //max enchantment effectiveness - FLAT VALUE PLUS I UPGRADE FOR EACH LEVEL
                return Convert.ToInt32(value * level);
            case 4: //enchantment speed - INCREASE SPEED BY AN ADDITIONAL 10% (1.1 rounded down) OF THE PREVIOUS FOR EACH LEVEL
                float effectValue = value;
                for (int x = 0; x < level; x++)
                {
                    // Each level raises the value to the power 0.9, pulling it toward 1, e.g. 100
                    // becomes about 63.1 at level 1 and about 41.7 at level 2.
                    effectValue = (float)Math.Pow(effectValue, 0.9d);
                }
                return effectValue;
            default:
                return 1.0f;
        }
    }

    public bool UpgradeProgress(float duration, Foreman foreman, GameManager GM)
    { //Returns true if leveled up
        float baseDuration = duration; //This base value will be used to ensure we give accurate slow tick benefits
        bool returnFlag = false;

        // A long duration can grant several levels in one call, because LevelUp resets
        // upgradeTimeLeft and the leftover time carries into the next level.
        while (baseDuration > 0)
        {
            // Strict less-than, so a duration exactly equal to the time left levels up.
            if (baseDuration < upgradeTimeLeft)
            { //Will not level up, but we make progress
                upgradeTimeLeft -= baseDuration;
                baseDuration = 0; //We're done here, get my the fuck out of here
            }
            else
            { //We will level up, WOOOO, THEN possibly loop again if our duration is big enough
                baseDuration -= upgradeTimeLeft;
                LevelUp(foreman, GM);
                returnFlag = true;
            }
        }

        return returnFlag; //We'll only return true if we leveled up
    }

    public void LevelUp(Foreman foreman, GameManager GM)
    {
        float oldAbilityVal = 1;
        if (id == 5) //We're leveling the actual ability level itself, we need to do some nerdy stuff
        {
            // This has to be read before level++, so the ratio below compares the old level with
            // the new one.
            oldAbilityVal = CalculateUpgradeValue(); //Grab the unmodded version before we bump the level - we need this to update the timing on each of the other upgrades
        }

        level++;

        GM.player.GainResource(ResourceType.particles, 1, GM, false, false);

        if (id == 5)
        { //We're leveling the actual ability level itself, we need to do some nerdy stuff
            float newAbilityVal = CalculateUpgradeValue(); //Grab the new value after bumping the level

            //We need to go through the other upgrades and update their timings based on this new ability val:
            foreach (ForemanUpgrade upg in foreman.trainingUpgrades)
            {
                if(upg.id == 5)
                { //Wil be handled within the function
                    continue;
                }

                // Dividing both total and remaining time by the same ratio keeps the fraction
                // already done, e.g. ratio 1.05 turns 1000 left into about 952.
                upg.upgradeTime /= (newAbilityVal / oldAbilityVal);
                upg.upgradeTimeLeft /= (newAbilityVal / oldAbilityVal); //This should bne the same in this case - if this gets us ahead to the next level, we want to hold onto that progress that was made, doesn't it baby
            }

            DetermineUpgradeTime(newAbilityVal);
        }
        else
        {
            DetermineUpgradeTime(foreman.GetUpgradeValue(5));
        }
    }

    public void DetermineUpgradeTime(float learningAbilityValue)
    {
        float baseTime;
        switch(id)
        {
            case 0: //cost reduction
                baseTime = 20000;
                break;
            case 1: //time reduction
                baseTime = 25000;
                break;
            case 2: //quality boost
                baseTime = 22000;
                break;
            case 3: //max enchant effectiveness
                baseTime = 26000;
                break;
            case 4: //enchant speed
                baseTime = 28000;
                break;
            case 5: //learning ability
                baseTime = 30000;
                break;
            default: //wrath mitigation
                baseTime = 24000;
                break;
        }

        // Time grows linearly with level, e.g. level 2, base 20000, ability 1, value 2 gives
        // 20000.
        upgradeTime = (level * baseTime) / learningAbilityValue  / value; //Value here is the base time mult, so more efficient foreman do it quicker
        upgradeTimeLeft = upgradeTime; //Assume that we start at zero
    }
}

/*
 * Keeps the alchemy exchange-rate table, the alchemy vats, and running totals of resources
 * converted in each direction. exchRates holds fifteen step rates, indexed as in the table below.
 * GetExchangeRate chains these into a rate for any pair of resources, and ExchageRateUpdateTick
 * nudges one randomly chosen rate each time its countdown runs out, biased back toward a
 * caller-supplied base rate. UpdateExchangeRate is the one place that writes a rate. The vat list
 * starts with five entries, only the first unlocked, and UnlockNextVat opens the rest in list
 * order.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Marked [Serializable]; its public lists and countdown make up its whole state, and the
/// constructor fills in the default rates and vats.
/// </summary>
[Serializable]
public class Alchemist
{
    // exchange rates
    //
    // 0 - WOOD to ORE           5
    // 1 - ORE to GEMS           5    
    // 2 - GEMS to RUNESTONES    5
    // 3 - RUNESTONES to BP      5
    // 4 - WOOD to POSSESSED LOGS 100
    // 5 - ORE to BRIMSTONE      100
    // 6 - GEMS to SOULSTONE     100
    // 7 - RUNESTONES to IR RUN  100
    // 8 - BP to REDPRINTS       100
    // 9 - POSSESSED LOGS to BRI 6
    // 10- BRI to SOULSTONE      6
    // 11- SOULSTONE to IR RUN   6
    // 12- IR RUN to REDPRINTS   6
    // 13- OOZE to VILE OOZE     10
    // 14- TURDS to CUBIC TURDCONIA 50

    public List<double> exchRates;
    /// <summary>
    /// Running totals of amounts consumed by conversions, one entry per resource type when filled
    /// through AddToResourceMetrics.
    /// </summary>
    public List<Resource> resourcesConvertedFrom = new List<Resource>();
    /// <summary>
    /// Running totals of amounts produced by conversions, kept the same way.
    /// </summary>
    public List<Resource> resourcesConvertedTo = new List<Resource>();
    /// <summary>
    /// Vats in unlock order; UnlockNextVat always opens the earliest locked one.
    /// </summary>
    public List<AlchemyVat> alchemyVats = new List<AlchemyVat>();
    /// <summary>
    /// Time left before the next random rate change, in the same unit as the duration passed to the
    /// tick. It starts at 300, the same 5 * 60 the tick resets it to.
    /// </summary>
    public float exchRateUpdateCountdownTimer = 300;

    /// <summary>
    /// Default rates must stay in the order of the index table above, because GetExchangeRate and
    /// the tick's step-size groups address rates by position.
    /// </summary>
    public Alchemist()
    {
        exchRates = new List<double> { 5, 5, 5, 5, 100, 100, 100, 100, 100, 6,
        6, 6, 6, 10, 50};
        for (int i = 0; i < 5; i++)
        {
            alchemyVats.Add(new AlchemyVat());
        }
        // Only the first of the five vats starts unlocked.
        alchemyVats[0].Unlock();
    }

    /// <summary>
    /// Adds amount to the consumed or produced tally for resType, creating an entry the first time
    /// a type is seen. ResourceType.none is ignored. Amounts are added as given, so a negative
    /// amount lowers the tally.
    /// </summary>
    public void AddToResourceMetrics(bool convertedTo, ResourceType resType, double amount)
    {
        if (resType == ResourceType.none)
            return;

        List<Resource> resourceList;
        if (convertedTo)
            resourceList = resourcesConvertedTo;
        else
            resourceList = resourcesConvertedFrom;

        bool found = false;
        // The loop does not stop at a match; if a list ever held two entries of one type, both
        // would be increased.
        foreach (Resource r in resourceList)
        {
            if (r.type == resType)
            {
                r.amount += amount;
                found = true;
            }
        }

        if (!found)
        {
            Resource newRes = new Resource(resType, amount);
            resourceList.Add(newRes);
        }
    }

    /// <summary>
    /// Advances the countdown and changes at most one rate per call. While the countdown has not
    /// run out, it returns 0. Otherwise it returns the time left after the countdown: with the
    /// timer at 100 and a duration of 250, it returns 150 and resets the timer to 300. A return of
    /// 0 can also mean the countdown ended exactly on this tick. baseRates needs an entry for every
    /// index of exchRates.
    /// </summary>
    public float ExchageRateUpdateTick(float duration, double[] baseRates)
    {
        // If we haven't gone through our exchange rate wait time, then
        // don't change an exchange rate and return.
        if (duration < exchRateUpdateCountdownTimer)
        {
            exchRateUpdateCountdownTimer -= duration;
            return 0;
        }

        // subtract our countdown timer for this tick
        duration -= exchRateUpdateCountdownTimer;

        // Reset the timer for future updates
        exchRateUpdateCountdownTimer = 5.0f * 60.0f;

        // Randomly pick an exchange rate to modify
        int rateModded = UnityEngine.Random.Range(0, exchRates.Count);

        // ratio of the current rate to the base rate, cubed
        double origRate = Math.Pow(exchRates[rateModded], 3) / Math.Pow(baseRates[rateModded], 3);

        // we use this chance to decide whether to change the exchage
        // value in a negative way or a positive way
        double dn = 0.5 / origRate;

        // random roll compared against dn to pick the direction
        double chance = CustomFunctions.GetRandomNumber(0, 1);
                
        // change the rate within a slightly variable range
        double rateAmt;
        // rateModded runs from 0 to Count - 1, because Unity's integer Random.Range excludes its
        // upper bound. With fifteen rates, the final else only catches index 14. Each group's step
        // is roughly one to four percent of its default rate.
        if (rateModded >= 0 && rateModded <= 3)
        {
            rateAmt = CustomFunctions.GetRandomNumber(0.05, 0.16);
        }
        else if (rateModded >= 4 && rateModded <= 8)
        {
            rateAmt = CustomFunctions.GetRandomNumber(0.9, 2.1);
        }
        else if (rateModded >= 9 && rateModded <= 12)
        {
            rateAmt = CustomFunctions.GetRandomNumber(0.06, 0.17);
        }
        else if (rateModded == 13)
        {
            rateAmt = CustomFunctions.GetRandomNumber(0.14, 0.42);
        }
        else
        {
            rateAmt = CustomFunctions.GetRandomNumber(0.7, 1.8);
        }

        // The direction depends on dn = 0.5 / (current / base)^3. At the base rate dn is 0.5, an
        // even chance either way. At double the base dn is 0.0625, so the rate falls about 94% of
        // the time. At or below about 0.79 of the base dn reaches 1, and a roll between 0 and 1
        // cannot exceed it, so the rate rises.
        if (chance > dn)
            rateAmt *= -1.0f;

        // make the change
        UpdateExchangeRate(rateModded, rateAmt);

        // Only one change is made per call, so a caller with a long duration must call again with
        // this leftover to apply further changes.
        return duration;
    }

    /// <summary>
    /// Returns how many units of resTypeOut one unit of resTypeIn is worth, found by chaining step
    /// rates along the path between the two. Moving up a tier divides by the step rate, and moving
    /// down multiplies. With the defaults, wood to gems is 1 / (5 * 5) = 0.04 and gems to wood is
    /// 25. A special resource is reached through its base counterpart's tier: wood to brimstone is
    /// 1 / (5 * 100) = 1/500.
    /// </summary>
    public double GetExchangeRate(ResourceType resTypeIn, ResourceType resTypeOut)
    {
        switch (resTypeIn)
        {
            case ResourceType.wood:
                if (resTypeOut == ResourceType.ore)
                    return 1.0f / exchRates[0];
                else if (resTypeOut == ResourceType.gems)
                    return 1.0f / (exchRates[0] * exchRates[1]);
                else if (resTypeOut == ResourceType.runestones)
                    return 1.0f / (exchRates[0] * exchRates[1] * exchRates[2]);
                else if (resTypeOut == ResourceType.blueprints)
                    return 1.0f / (exchRates[0] * exchRates[1] * exchRates[2] * exchRates[3]);
                else if (resTypeOut == ResourceType.possessedLogs)
                    return 1.0f / exchRates[4];
                else if (resTypeOut == ResourceType.brimstone)
                    return 1.0f / (exchRates[0] * exchRates[5]);
                else if (resTypeOut == ResourceType.soulStone)
                    return 1.0f / (exchRates[0] * exchRates[1] * exchRates[6]);
                else if (resTypeOut == ResourceType.irradiatedRunestones)
                    return 1.0f / (exchRates[0] * exchRates[1] * exchRates[2] * exchRates[7]);
                else if (resTypeOut == ResourceType.redprints)
                    return 1.0f / (exchRates[0] * exchRates[1] * exchRates[2] * exchRates[3] * exchRates[8]);
                break;
            case ResourceType.ore:
                if (resTypeOut == ResourceType.wood)
                    return exchRates[0];
                else if (resTypeOut == ResourceType.gems)
                    return 1.0f / exchRates[1];
                else if (resTypeOut == ResourceType.runestones)
                    return 1.0f / (exchRates[1] * exchRates[2]);
                else if (resTypeOut == ResourceType.blueprints)
                    return 1.0f / (exchRates[1] * exchRates[2] * exchRates[3]);
                else if (resTypeOut == ResourceType.possessedLogs)
                    return exchRates[0] / exchRates[4];
                else if (resTypeOut == ResourceType.brimstone)
                    return 1.0f / exchRates[5];
                else if (resTypeOut == ResourceType.soulStone)
                    return 1.0f / (exchRates[1] * exchRates[6]);
                else if (resTypeOut == ResourceType.irradiatedRunestones)
                    return 1.0f / (exchRates[1] * exchRates[2] * exchRates[7]);
                else if (resTypeOut == ResourceType.redprints)
                    return 1.0f / (exchRates[1] * exchRates[2] * exchRates[3] * exchRates[8]);
                break;
            case ResourceType.gems:
                if (resTypeOut == ResourceType.wood)
                    return exchRates[0] * exchRates[1];
                else if (resTypeOut == ResourceType.ore)
                    return exchRates[1];
                else if (resTypeOut == ResourceType.runestones)
                    return 1.0f / exchRates[2];
                else if (resTypeOut == ResourceType.blueprints)
                    return 1.0f / (exchRates[2] * exchRates[3]);
                else if (resTypeOut == ResourceType.possessedLogs)
                    return exchRates[0] * exchRates[1] / exchRates[4];
                else if (resTypeOut == ResourceType.brimstone)
                    return exchRates[1] / exchRates[5];
                else if (resTypeOut == ResourceType.soulStone)
                    return 1.0f / exchRates[6];
                else if (resTypeOut == ResourceType.irradiatedRunestones)
                    return 1.0f / (exchRates[2] * exchRates[7]);
                else if (resTypeOut == ResourceType.redprints)
                    return 1.0f / (exchRates[2] * exchRates[3] * exchRates[8]);
                break;
            case ResourceType.runestones:
                if (resTypeOut == ResourceType.wood)
                    return exchRates[0] * exchRates[1] * exchRates[2];
                else if (resTypeOut == ResourceType.ore)
                    return exchRates[1] * exchRates[2];
                else if (resTypeOut == ResourceType.gems)
                    return exchRates[2];
                else if (resTypeOut == ResourceType.blueprints)
                    return 1.0f / exchRates[3];
                else if (resTypeOut == ResourceType.possessedLogs)
                    return exchRates[0] * exchRates[1] * exchRates[2] / exchRates[4];
                else if (resTypeOut == ResourceType.brimstone)
                    return exchRates[1] * exchRates[2] / exchRates[5];
                else if (resTypeOut == ResourceType.soulStone)
                    return exchRates[2] / exchRates[6];
                else if (resTypeOut == ResourceType.irradiatedRunestones)
                    return 1.0f / exchRates[7];
                else if (resTypeOut == ResourceType.redprints)
                    return 1.0f / (exchRates[3] * exchRates[8]);
                break;
            case ResourceType.blueprints:
                if (resTypeOut == ResourceType.wood)
                    return exchRates[0] * exchRates[1] * exchRates[2] * exchRates[3];
                else if (resTypeOut == ResourceType.ore)
                    return exchRates[1] * exchRates[2] * exchRates[3];
                else if (resTypeOut == ResourceType.gems)
                    return exchRates[2] * exchRates[3];
                else if (resTypeOut == ResourceType.runestones)
                    return exchRates[3];
                else if (resTypeOut == ResourceType.possessedLogs)
                    return exchRates[0] * exchRates[1] * exchRates[2] * exchRates[3] / exchRates[4];
                else if (resTypeOut == ResourceType.brimstone)
                    return exchRates[1] * exchRates[2] * exchRates[3] / exchRates[5];
                else if (resTypeOut == ResourceType.soulStone)
                    return exchRates[2] * exchRates[3] / exchRates[6];
                else if (resTypeOut == ResourceType.irradiatedRunestones)
                    return exchRates[3] / exchRates[7];
                else if (resTypeOut == ResourceType.redprints)
                    return 1.0f / exchRates[8];
                break;
            // Possessed logs reach the base chain through rate 4 and the special chain through
            // rates 9 to 12. By default, possessed logs to ore is 100 / 5 = 20.
            case ResourceType.possessedLogs:
                if (resTypeOut == ResourceType.wood)
                    return exchRates[4];
                else if (resTypeOut == ResourceType.ore)
                    return exchRates[4] / exchRates[0];
                else if (resTypeOut == ResourceType.gems)
                    return exchRates[4] / (exchRates[0] * exchRates[1]);
                else if (resTypeOut == ResourceType.runestones)
                    return exchRates[4] / (exchRates[0] * exchRates[1] * exchRates[2]);
                else if (resTypeOut == ResourceType.blueprints)
                    return exchRates[4] / (exchRates[0] * exchRates[1] * exchRates[2] * exchRates[3]);
                else if (resTypeOut == ResourceType.brimstone)
                    return 1.0f / exchRates[9];
                else if (resTypeOut == ResourceType.soulStone)
                    return 1.0f / (exchRates[9] * exchRates[10]);
                else if (resTypeOut == ResourceType.irradiatedRunestones)
                    return 1.0f / (exchRates[9] * exchRates[10] * exchRates[11]);
                else if (resTypeOut == ResourceType.redprints)
                    return 1.0f / (exchRates[9] * exchRates[10] * exchRates[11] * exchRates[12]);
                break;
            case ResourceType.brimstone:
                if (resTypeOut == ResourceType.wood)
                    return exchRates[0] * exchRates[5];
                else if (resTypeOut == ResourceType.ore)
                    return exchRates[5];
                else if (resTypeOut == ResourceType.gems)
                    return exchRates[5] / exchRates[1];
                else if (resTypeOut == ResourceType.runestones)
                    return exchRates[5] / (exchRates[1] * exchRates[2]);
                else if (resTypeOut == ResourceType.blueprints)
                    return exchRates[5] / (exchRates[1] * exchRates[2] * exchRates[3]);
                else if (resTypeOut == ResourceType.possessedLogs)
                    return exchRates[9];
                else if (resTypeOut == ResourceType.soulStone)
                    return 1.0f / exchRates[10];
                else if (resTypeOut == ResourceType.irradiatedRunestones)
                    return 1.0f / (exchRates[10] * exchRates[11]);
                else if (resTypeOut == ResourceType.redprints)
                    return 1.0f / (exchRates[10] * exchRates[11] * exchRates[12]);
                break;
            case ResourceType.soulStone:
                if (resTypeOut == ResourceType.wood)
                    return exchRates[0] * exchRates[1] * exchRates[6];
                else if (resTypeOut == ResourceType.ore)
                    return exchRates[1] * exchRates[6];
                else if (resTypeOut == ResourceType.gems)
                    return exchRates[6];
                else if (resTypeOut == ResourceType.runestones)
                    return exchRates[6] / exchRates[2];
                else if (resTypeOut == ResourceType.blueprints)
                    return exchRates[6] / (exchRates[2] * exchRates[3]);
                else if (resTypeOut == ResourceType.possessedLogs)
                    return exchRates[9] * exchRates[10];
                else if (resTypeOut == ResourceType.brimstone)
                    return exchRates[10];
                else if (resTypeOut == ResourceType.irradiatedRunestones)
                    return 1.0f / exchRates[11];
                else if (resTypeOut == ResourceType.redprints)
                    return 1.0f / (exchRates[11] * exchRates[12]);
                break;
            case ResourceType.irradiatedRunestones:
                if (resTypeOut == ResourceType.wood)
                    return exchRates[0] * exchRates[1] * exchRates[2] * exchRates[7];
                else if (resTypeOut == ResourceType.ore)
                    return exchRates[1] * exchRates[2] * exchRates[7];
                else if (resTypeOut == ResourceType.gems)
                    return exchRates[2] * exchRates[7];
                else if (resTypeOut == ResourceType.runestones)
                    return exchRates[7];
                else if (resTypeOut == ResourceType.blueprints)
                    return exchRates[7] / exchRates[3];
                else if (resTypeOut == ResourceType.possessedLogs)
                    return exchRates[9] * exchRates[10] * exchRates[11];
                else if (resTypeOut == ResourceType.brimstone)
                    return exchRates[10] * exchRates[11];
                else if (resTypeOut == ResourceType.soulStone)
                    return exchRates[11];
                else if (resTypeOut == ResourceType.redprints)
                    return 1.0f / exchRates[12];
                break;
            case ResourceType.redprints:
                if (resTypeOut == ResourceType.wood)
                    return exchRates[0] * exchRates[1] * exchRates[2] * exchRates[3] * exchRates[8];
                else if (resTypeOut == ResourceType.ore)
                    return exchRates[1] * exchRates[2] * exchRates[3] * exchRates[8];
                else if (resTypeOut == ResourceType.gems)
                    return exchRates[2] * exchRates[3] * exchRates[8];
                else if (resTypeOut == ResourceType.runestones)
                    return exchRates[3] * exchRates[8];
                else if (resTypeOut == ResourceType.blueprints)
                    return exchRates[8];
                else if (resTypeOut == ResourceType.possessedLogs)
                    return exchRates[9] * exchRates[10] * exchRates[11] * exchRates[12];
                else if (resTypeOut == ResourceType.brimstone)
                    return exchRates[10] * exchRates[11] * exchRates[12];
                else if (resTypeOut == ResourceType.soulStone)
                    return exchRates[11] * exchRates[12];
                else if (resTypeOut == ResourceType.irradiatedRunestones)
                    return exchRates[12];
                break;
            // Ooze has only two cases. Wood gets rate 0 * 5, which is 25 by default. Every other
            // target gets 1 / rate 13, the ooze-to-vile-ooze step, whatever that target is.
            case ResourceType.ooze:
                if (resTypeOut == ResourceType.wood)
                    return exchRates[0] * 5;
                else
                    return 1.0f / exchRates[13];
            // Vile ooze is worth rate 13 ooze, so its wood value is 5 * 5 * 10 = 250 by default;
            // any other target returns rate 13.
            case ResourceType.vileOoze:
                if (resTypeOut == ResourceType.wood)
                    return exchRates[0] * 5 * exchRates[13];
                else
                    return exchRates[13];
            // Turds follow the ooze pattern, with a fixed 15 in place of 5 and rate 14 as the
            // step, so one is worth 75 wood by default.
            case ResourceType.turds:
                if (resTypeOut == ResourceType.wood)
                    return exchRates[0] * 15;
                else
                    return 1.0f / exchRates[14];
            // By default this is worth 5 * 15 * 50 = 3750 wood; any other target returns rate 14.
            case ResourceType.cubicTurdconia:
                if (resTypeOut == ResourceType.wood)
                    return exchRates[0] * 15 * exchRates[14];
                else
                    return exchRates[14];
        }

        // Reached by any input type without a case, and by any target a case does not list, such
        // as wood to wood or wood to ooze.
        return 1.0f;
    }

    /// <summary>
    /// Counts every unlocked vat in the list, wherever it sits.
    /// </summary>
    public int GetNumberOfUnlockedVats()
    {
        int unlockedVats = 0;
        foreach (AlchemyVat vat in alchemyVats)
        {
            if (vat.unlocked)
                unlockedVats++;
        }
        return unlockedVats;
    }

    /// <summary>
    /// Adds raw amounts across all resource types in one list, so a unit of any resource counts the
    /// same. By default it sums the consumed list.
    /// </summary>
    public double GetResourceConversionSum(bool convertedFrom = true)
    {
        double sum = 0;
        if (convertedFrom)
        {
            foreach (Resource r in resourcesConvertedFrom)
            {
                sum += r.amount;
            }
        }
        else
        {
            foreach (Resource r in resourcesConvertedTo)
            {
                sum += r.amount;
            }
        }
        return sum;
    }

    /// <summary>
    /// Adds the delta to the rate at whichRate exactly as given.
    /// </summary>
    public void UpdateExchangeRate(int whichRate, double amountToChange)
    {
        exchRates[whichRate] += amountToChange;
    }

    /// <summary>
    /// Unlocks the first locked vat in list order and returns true, or returns false when every vat
    /// is already unlocked.
    /// </summary>
    public bool UnlockNextVat()
    {
        foreach (AlchemyVat vat in alchemyVats)
        {
            if (!vat.unlocked)
            {
                vat.Unlock();
                return true;
            }
        }

        return false;
    }
}

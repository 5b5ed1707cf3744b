/*
 * Turns raw game numbers into display strings: it maps ratios to letter grades, large numbers to
 * grouped, exponent or suffixed text, and multipliers to percent or "x" text. It also splits
 * seconds into day, hour, minute and second strings and maps Stats values to labels. Every method
 * is static and reads only its arguments, so no state is shared and calls can happen in any order.
 * The "n" format strings group digits according to the current culture.
 */
using System;
using UnityEngine;

public class DisplayConversions
{
    /// <summary>
    /// Thresholds are checked in ascending order and the first match wins. The first four use
    /// strict less-than and the rest use less-than-or-equal, so 0.4 gives "FF" and 0.5 also gives
    /// "FF". The "C" band covers 0.95 to 1.05, so 1.0 reads as "C". Negative input gives "FFFF",
    /// anything above 2.15 gives "SSSSS", and NaN fails every comparison and reaches the final
    /// else.
    /// </summary>
    public static string ConvertDecimalToLetterGrade(float input)
    {
        if(input < 0.1f)
        {
            return "FFFF";
        }
        else if(input < 0.2f)
        {
            return "FFF-";
        }
        else if(input < 0.3f)
        {
            return "FFF";
        }
        else if(input < 0.4f)
        {
            return "FF-";
        }
        else if(input <= 0.5f)
        {
            return "FF";
        }
        else if(input <= 0.55f)
        {
            return "F-";
        }
        else if(input <= 0.6f)
        {
            return "F";
        }
        else if(input <= 0.65f)
        {
            return "F+";
        }
        else if(input <= 0.7f)
        {
            return "F++";
        }
        else if(input <= 0.75f)
        {
            return "D--";
        }
        else if(input <= 0.8f)
        {
            return "D-";
        }
        else if(input <= 0.85f)
        {
            return "D";
        }
        else if(input <= 0.9f)
        {
            return "D+";
        }
        else if(input <= 0.95f)
        {
            return "C-";
        }
        else if(input <= 1.05f)
        {
            return "C";
        }
        else if(input <= 1.15f)
        {
            return "C+";
        }
        else if(input <= 1.25f)
        {
            return "B-";
        }
        else if(input <= 1.35f)
        {
            return "B";
        }
        else if(input <= 1.45f)
        {
            return "B+";
        }
        else if(input <= 1.55f)
        {
            return "A-";
        }
        else if(input <= 1.65f)
        {
            return "A";
        }
        else if(input <= 1.75f)
        {
            return "A+";
        }
        else if(input <= 1.85f)
        {
            return "S";
        }
        else if(input <= 1.95f)
        {
            return "SS";
        }
        else if(input <= 2.05f)
        {
            return "SSS";
        }
        else if(input <= 2.15f)
        {
            return "SSSS";
        }
        else
        {
            return "SSSSS";
        }
        
        }
    
    /// <summary>
    /// Uses a narrower scale than ConvertDecimalToLetterGrade, with bands that tighten as the value
    /// nears 1. For example, 0.93 passes the 0.92 check and stops at 0.95, giving "A", while 0.985
    /// gives "SSS". Every comparison is less-than-or-equal, so anything at or below 0.55, including
    /// negatives, gives "F-", and anything above 0.99 gives "SSSS".
    /// </summary>
    public static string ConvertDecimalToLetterGradeForSimuPenalty(float input)
    {
        if(input <= 0.55)
        {
            return "F-";
        }
        else if(input <= 0.60f)
        {
            return "F";
        }
        else if(input <= 0.65f)
        {
            return "D-";
        }
        else if(input <= 0.7f)
        {
            return "D+";
        }
        else if(input <= 0.75f)
        {
            return "C-";
        }
        else if(input <= 0.8f)
        {
            return "C";
        }
        else if(input <= 0.85f)
        {
            return "C+";
        }
        else if(input <= 0.9f)
        {
            return "B";
        }
        else if(input <= 0.92f)
        {
            return "B+";
        }
        else if(input <= 0.95f)
        {
            return "A";
        }
        else if(input <= 0.97f)
        {
            return "S";
        }
        else if(input <= 0.98f)
        {
            return "SS";
        }
        else if(input <= 0.99f)
        {
            return "SSS";
        }
        else
        {
            return "SSSS";
        }
    }

    public static string ConvertNumberForDisplay(double number)
    {
        // The cutoff is 999999.5 because "n0" rounds to whole numbers, and anything at or above it
        // would print as "1,000,000". For example, 999999.4 shows as "999,999" and 1234567
        // switches to "1.23e6".
        if(number >= 999999.5d)
        {
            return ConvertToExponent(number);
        }
        else
        {
            return number.ToString("n0");
        }
    }

    public static string ConvertToExponent(double value)
    {
        // The exponent is the floor of log10 of the magnitude. For 1234567, log10 is about 6.09,
        // giving 6, and the mantissa is 1.234567, giving "1.23e6". ConvertNumberForDisplay calls
        // this only with values of at least 999999.5, so Log10 always gets a positive argument on
        // that path.
        double exponent = Math.Floor(Math.Log10(Math.Abs(value)));
        double mantissa = value / Math.Pow(10.0, exponent);
        return mantissa.ToString("F2") + "e" + exponent.ToString();
    }

    public static string ConvertNumber_T_B_M_K(double value, string TBKMformat = "n1", string elseFormat = "n0")
    {
        // The checks run from the largest unit down, so the first one reached picks the suffix.
        // For example, 2,500,000 fails the T and B checks, divides to 2.5 and gives "2.5M" with
        // the default "n1". Values below 1000, including all negatives, skip the suffixes and use
        // elseFormat, so 950 gives "950".
        if (value >= 1e12)
            return (value / 1e12).ToString(TBKMformat) + "T";
        if (value >= 1e9)
            return (value / 1e9).ToString(TBKMformat) + "B";
        if (value >= 1e6)
            return (value / 1e6).ToString(TBKMformat) + "M";
        if (value >= 1e3)
            return (value / 1e3).ToString(TBKMformat) + "K";

        return value.ToString(elseFormat);
    }

    public static string ConvertToPercentDisplay(double value, int decimalPlaces = 1)
    {
        // The input is a fraction, so 0.153 becomes 15.3 and shows as "15.3%".
        return (value * 100f).ToString("n" + $"{decimalPlaces}") + "%";
    }

    public static string ConvertToXmultDisplay(double value, int decimalPlaces = 2)
    {
        // The value is shown as-is, so 1.5 with the default two places gives "1.50x".
        return (value).ToString("n" + $"{decimalPlaces}") + "x";
    }

    /// <summary>
    /// Works in two stages: the first switch normalises value into a multiplier, and the second
    /// formats that multiplier for displayType.
    /// </summary>
    public static string FormatBonusForDisplay(GlobalModTypes modType, double value, UpgradeDisplayType displayType, int decimalPlaces = 1)
    {
        switch (modType)
        {
            case GlobalModTypes.regAttackRecoverySpeed:
            case GlobalModTypes.skillRecovery:
            case GlobalModTypes.decreaseCombatAmbush:
            case GlobalModTypes.damageReduction:
            case GlobalModTypes.skillDamageReduction:
            case GlobalModTypes.reduceCritsReceived:
            case GlobalModTypes.fleeTimerRedux:
            case GlobalModTypes.blacksmithCosts:
            case GlobalModTypes.blessingCostRedux:
            case GlobalModTypes.artifactUpgCost:
            case GlobalModTypes.expedCost:
            case GlobalModTypes.rezSpeed:
            case GlobalModTypes.hireHeroRefreshRate:
            case GlobalModTypes.heroHireCost:
            case GlobalModTypes.workerGainTime:
            case GlobalModTypes.alchConvertCost:
            case GlobalModTypes.secretMapEnemyNerf:
            case GlobalModTypes.rerollCostDiscount:
            case GlobalModTypes.apothecaryPurchaseDiscount:
            case GlobalModTypes.bazaarPurchaseDiscount:
            case GlobalModTypes.apothecaryStorageCost:
            case GlobalModTypes.skillApCost:
            case GlobalModTypes.apothecaryBrewCost:
            case GlobalModTypes.infPortalEntryCost:
            case GlobalModTypes.infPortalEnemyGrowthRate:
            case GlobalModTypes.gardenReplantTime:
            case GlobalModTypes.gardenPrepTime:
            // These mod types reduce something, so their multiplier is flipped below 1. A value
            // below 1 is taken as a bonus fraction: 0.25 becomes 1/1.25 = 0.8, which the percent
            // display shows as "-20.0%". A value of 1 or more is inverted directly: 2 becomes 0.5,
            // shown as "-50.0%".
            case GlobalModTypes.critDamageReduction: // This has to be done here because it's not a "x% chance to reduce damage taken" it's a "reduce damage taken by x% when you receive a critical hit" so it's different than Luck/ReduceCritsReceived
                {
                if (value < 1)
                    {
                    value = 1f / (1f + value);
                    }
                else
                    {
                    value = 1f / value;
                    }
                break;
                }
            default:
                {
                // Values below 1 are treated as bonus fractions and turned into multipliers, so
                // 0.25 becomes 1.25 and shows as "25.0%". Values of 1 or more are already
                // multipliers, so 1.5 shows as "50.0%".
                if(value < 1f)
                    {
                    value += 1;
                    }
                break;
                }
        }


        switch (displayType)
        {
            case UpgradeDisplayType.flat:
                {
                // Prints the normalised multiplier from the first switch, so the added 1 or the
                // inversion is already in the number.
                return (value).ToString("n" + $"{decimalPlaces}");
                }
            case UpgradeDisplayType.percent:
                {
                // Shows how far the multiplier is from 1, so 0.8 becomes "-20.0%" and 1.25 becomes
                // "25.0%".
                return ((value - 1d) * 100d).ToString("n" + $"{decimalPlaces}") + "%";
                }
            case UpgradeDisplayType.xMultiplier:
                {
                return value.ToString("n" + $"{decimalPlaces}") + "x";
                }
            default:
                {
                return value.ToString("n" + $"{decimalPlaces}");
                }
        }
    }

    /// <summary>
    /// Precision depends on the size of the value. For example, 0.055 gives "5.50%", 0.75 gives
    /// "75.0%", and 1.25 gives the gain over 1 as "+25%". Exactly 1 matches none of the first three
    /// branches and gives "No effect".
    /// </summary>
    public static string FormatImprovementPercentage(double percentage) // used for converting the expedition proficiency easing into a human readable format
    {
        if (percentage < 0.1)
        {
            return (percentage * 100f).ToString("n2") + "%";
        }
        else if(percentage < 1)
        {
            return (percentage * 100f).ToString("n1") + "%";
        }
        else if (percentage > 1)
        {
            return "+" + ((percentage - 1) * 100f).ToString("n0") + "%";
        }
        else
        {
            return "No effect";
        }
    }

    public static string FormatTime_D_H_M_S(float timeToDisplay, int numberOfThingsToDisplay = 2)
    {
        // Days and then hours are peeled off timeToDisplay, so minutes and seconds come from what
        // remains.
        int days = 0;
        int hours = 0;
        if (timeToDisplay >= 86400f)
        {
            days = Mathf.FloorToInt(timeToDisplay / 86400f);
            timeToDisplay -= days * 86400f;
        }
        if (timeToDisplay >= 3600f)
        {
            hours = Mathf.FloorToInt(timeToDisplay / 3600f);
            timeToDisplay -= hours * 3600f;
        }
        int minutes = Mathf.FloorToInt(timeToDisplay / 60);
        // The modulo runs on the float remainder and is then floored, so fractional seconds are
        // dropped: 61.9 gives 1m 1s.
        int seconds = Mathf.FloorToInt(timeToDisplay % 60);

        // numberOfThingsToDisplay counts units starting from the largest non-zero one. For
        // example, 90061 seconds splits into 1d, 1h, 1m and 1s, which gives "1d 1h" with 2 and all
        // four with 4. Smaller units can print as zero, as in "1d 0h", and counts of 1 or less
        // show only the leading unit.
        if (days > 0)
        {
            if(numberOfThingsToDisplay >= 4)
            {
                return days + "d " + hours + "h " + minutes + "m " + seconds + "s";
            }
            else if(numberOfThingsToDisplay == 3)
            {
                return days + "d " + hours + "h " + minutes + "m";
            }
            else if(numberOfThingsToDisplay == 2)
            {
                return days + "d " + hours + "h";
            }
            else
            {
                return days + "d";
            }
        }
        else if(hours > 0)
        {
            if (numberOfThingsToDisplay >= 3)
            {
                return hours + "h " + minutes + "m " + seconds + "s";
            }
            else if (numberOfThingsToDisplay == 2)
            {
                return hours + "h " + minutes + "m";
            }
            else
            {
                return hours + "h";
            }
        }
        else if(minutes > 0)
        {
            if (numberOfThingsToDisplay >= 2)
            {
                return minutes + "m " + seconds + "s";
            }
            else
            {
                return minutes + "m";
            }
        }
        else
        {
            return seconds + "s";
        }
    }

    /// <summary>
    /// Unlike FormatTime_D_H_M_S, each leading unit uses a fixed set of parts. Days are shown with
    /// hours and minutes but no seconds, so 3725 seconds gives "1h 2m" and 65 gives "1m 5s".
    /// </summary>
    public static string FormatTimeLeft(float timeToDisplay)
    {
        int days = 0;
        int hours = 0;
        if (timeToDisplay >= 86400f)
        {
            days = Mathf.FloorToInt(timeToDisplay / 86400f);
            timeToDisplay -= days * 86400f;
        }
        if (timeToDisplay >= 3600f)
        {
            hours = Mathf.FloorToInt(timeToDisplay / 3600f);
            timeToDisplay -= hours * 3600f;
        }
        int minutes = Mathf.FloorToInt(timeToDisplay / 60f);
        int seconds = Mathf.FloorToInt(timeToDisplay % 60f);

        if(days > 0)
        {
            return days + "d " + hours + "h " + minutes + "m";
        }
        else if(hours > 0)
        {
            return hours + "h " + minutes + "m";
        }
        else if(minutes > 0)
        {
            return minutes + "m " + seconds + "s";
        }
        else
        {
            return seconds + "s";
        }

    }

    public static string FormatTimeShort(float timeToDisplay)
    {
        // Adds one second before splitting, so a countdown with a fraction left never shows 0: 0.3
        // becomes 1.3 and shows "1", and 59.4 shows "1:00".
        timeToDisplay++;

        // There is no day unit, so hours can exceed 23.
        int hours = Mathf.FloorToInt(timeToDisplay / 3600f);
        timeToDisplay -= hours * 3600;
        int minutes = Mathf.FloorToInt(timeToDisplay / 60);
        int seconds = Mathf.FloorToInt(timeToDisplay % 60);

        string minsToDisplay = "";
        // Minutes are zero-padded only when hours lead the string. For example, 3665 becomes 3666,
        // which splits into 1h, 1m and 6s and shows "1:01:06", while 65 shows "1:06".
        if(minutes > 0 && minutes < 10 && hours > 0)
        {
            minsToDisplay = "0" + minutes;
        }
        else if(minutes > 9)
        {
            minsToDisplay = minutes + "";
        }
        else if(minutes == 0 && hours > 0)
        {
            minsToDisplay = "00";
        }
        else if(minutes < 10)
        {
            minsToDisplay = minutes + "";
        }

        string secondsToDisplay = seconds + "";
        // Seconds get two digits once there is a leading minute or hour field; on their own they
        // stay bare, so 4.2 shows "5".
        if(minutes > 0 || hours > 0)
        {
            if (seconds == 0)
            {
                secondsToDisplay = "00";
            }
            else if (seconds < 10)
            {
                secondsToDisplay = "0" + seconds;
            }
            else
            {
                secondsToDisplay = seconds + "";
            }
        }
        

        if(hours > 0)
        {
            return hours + ":" + minsToDisplay + ":" + secondsToDisplay;
        }
        else if(minutes > 0)
        {
            return minsToDisplay + ":" + secondsToDisplay;
        }
        else
        {
            return secondsToDisplay + "";
        }
    }

    public static string FormatTimeVeryShort(float timeToDisplay)
    {
        // Adds one second just as FormatTimeShort does.
        timeToDisplay++;

        // Each unit divides the whole total instead of a remainder, so the largest non-zero unit
        // shows the full count. For example, 7300 becomes 7301 and shows "2h", and 89 becomes 90
        // and shows "1m".
        int days = Mathf.FloorToInt(timeToDisplay / 86400f);
        int hours = Mathf.FloorToInt(timeToDisplay / 3600f);
        int minutes = Mathf.FloorToInt(timeToDisplay / 60);
        int seconds = Mathf.FloorToInt(timeToDisplay % 60);

        if (days > 0)
        {
            return days + "d";
        }
        else if(hours > 0)
        {
            return hours + "h";
        }
        else if(minutes > 0)
        {
            return minutes + "m";
        }
        else
        {
            return seconds + "s";
        }
    }

    /// <summary>
    /// Always produces three colon-separated, two-digit fields without a day unit, so 90000 seconds
    /// gives "25:00:00" and 65 gives "00:01:05".
    /// </summary>
    public static string FormatTimeWithColons(float timeToDisplay)
    {
        int hours = 0;
        if (timeToDisplay >= 3600f)
        {
            hours = Mathf.FloorToInt(timeToDisplay / 3600f);
            timeToDisplay -= hours * 3600f;
        }
        int minutes = Mathf.FloorToInt(timeToDisplay / 60f);
        int seconds = Mathf.FloorToInt(timeToDisplay % 60f);

        string hoursString;
        if(hours == 0)
        {
            hoursString = "00";
        }
        else if(hours < 10)
        {
            hoursString = "0" + hours;
        }
        else
        {
            // "n0" inserts the culture's group separator once hours reach 1000, as in "1,000".
            hoursString = hours.ToString("n0");
        }

        string minString;
        if(minutes == 0)
        {
            minString = "00";
        }
        else if(minutes < 10)
        {
            minString = "0" + minutes;
        }
        else
        {
            minString = minutes.ToString("n0");
        }

        string secString;
        if(seconds == 0)
        {
            secString = "00";
        }
        else if(seconds < 10)
        {
            secString = "0" + seconds;
        }
        else
        {
            secString = seconds.ToString("n0");
        }

        return hoursString + ":" + minString + ":" + secString;
    }


    /// <summary>
    /// Checks each listed Stats value in turn and returns its label. Any value not listed falls
    /// through to the final fallback string.
    /// </summary>
    public static string StatDisplayText(Stats stat)
    {
        if(stat == Stats.maxHP)
        {
            return "Max HP";
        }
        if (stat == Stats.maxAP)
        {
            return "Max AP";
        }
        if (stat == Stats.agility)
        {
            return "Agility";
        }
        if (stat == Stats.aptitude)
        {
            return "Aptitude";
        }
        if (stat == Stats.attack)
        {
            return "Attack";
        }
        if (stat == Stats.defense)
        {
            return "Defense";
        }
        if (stat == Stats.intelligence)
        {
            return "Intelligence";
        }
        if (stat == Stats.luck)
        {
            return "Luck";
        }
        if (stat == Stats.mulletude)
        {
            return "Mulletude";
        }
        if (stat == Stats.perception)
        {
            return "Perception";
        }
        if (stat == Stats.spirit)
        {
            return "Spirit";
        }
        else
        {
            return "Borked stat yo!";
            }
    }
}

/*
 * Collects multiplicative and additive contributions to one global modifier, folds them into
 * cached totals with DetermineBonusValue, and formats the multiplier as a signed percentage;
 * ResetValue has to run before contributions are collected again, or the old ones stay in the
 * lists.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class GlobalModifier
{
    public GlobalModTypes modifier;
    public double calcMultValue = 0d;
    public double calcAddValue = 0d;

    public List<double> multValues = new List<double>();
    public List<double> addValues = new List<double>();


    /// <summary>
    /// Leaves calcMultValue at 0, unlike the other two constructors.
    /// </summary>
    public GlobalModifier() { }
    public GlobalModifier(GlobalModTypes mod)//For multiplicative types
    {
        this.modifier = mod;
        this.multValues = new List<double>();
        this.addValues = new List<double>();
        this.calcMultValue = 1d;
    }
    public GlobalModifier(GlobalModTypes mod, double multValue)
    {
        this.modifier = mod;
        this.calcMultValue = multValue;
    }

    public void AddMultValue(double value)
    {
        // Skips 0, which would zero the product, and 1, which changes nothing.
        if (value == 0d || value == 1d) return;
        this.multValues.Add(value);
    }
    public void AddAddValue(double value)
    {
        if (value == 0d) return;
        this.addValues.Add(value);
    }

    public string DisplayMultValue(bool reductive = false)
    {
        // E.g. 1.05 gives "+5.0%"; reductive 1.25 gives 1 - 1/1.25 = 0.2, shown as "-20%".
        string precision = this.calcMultValue < 1.1 ? "n1" : "n0";

        if (!reductive)
            return "+" + ((this.calcMultValue - 1d) * 100d).ToString(precision) + "%";
        else
        {
            double inverted = 1d - 1d / calcMultValue;
            precision = inverted < 0.1 ? "n1" : "n0";
            return "-" + (inverted * 100d).ToString(precision) + "%";
        }
    }
    public void ResetValue()
    {
        this.multValues.Clear();
        this.addValues.Clear();
        this.calcAddValue = 0d;
        this.calcMultValue = 1d;
    }

    /// <summary>
    /// Recomputes the total from the lists and caches it; any other IncreaseType returns 1 without
    /// caching.
    /// </summary>
    public double DetermineBonusValue(IncreaseType modType = IncreaseType.multiplicative)
    {
        //Additive
        if (modType == IncreaseType.additive)
        {
            double value = 0d;
            foreach (double i in this.addValues)  value += i;

            this.calcAddValue = value;
            return value;
        }
        //Multiplicative
        else if (modType == IncreaseType.multiplicative)
        {
            double value = 1d;
            foreach (double s in this.multValues)
                if (s != 0)
                    value *= s;

            this.calcMultValue = value;
            return value;
        }

        return 1d;
    }
}

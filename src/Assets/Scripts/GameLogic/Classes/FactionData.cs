using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class FactionData
{
    public int id;
    public string factionName;
    public Sprite icon;
    public string description;

    public double expForFirstLevel, expMultPerLevel;

    public List<GlobalModTypes> benefits;
    public List<double> basebenefitAmounts;
    public List<GlobalModTypes> drawbacks;
    public List<double> basedrawbackAmounts;
    public Resource joinCost;

    public FactionData()
    {
    }

    public double GetModifierValue(Faction currentFaction, GlobalModTypes bonusType)
    { //Will return either the drawback OR the benefit depending on this type - it SHOULD never have both
        int counter = 0;
        foreach (GlobalModTypes type in benefits)
        {
            if (counter > 0 && currentFaction.level < 3)
            { //Second one unlocked at 3
                break;
            }
            if (counter > 1 && currentFaction.level < 5)
            { //Third one unlocked at 5
                break;
            }
            if (counter > 2 && currentFaction.level < 7)
            {
                break;
            }
            if (counter > 3 && currentFaction.level < 10)
            {
                break;
            }

            if (type == bonusType)
            {
                return currentFaction.CalculateBenefitValue(basebenefitAmounts[counter]);
            }
            counter++;
        }

        counter = 0;
        foreach (GlobalModTypes type in drawbacks)
        {
            if (type == bonusType)
            {
                return currentFaction.CalculateDrawbackValue(basedrawbackAmounts[counter]);
            }
            counter++;
        }

        //If we're still here, return a neutral value
        return 1d;
    }

}

using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Faction
{
    public int id;
    public bool unlocked;
    public int level;
    public double exp, expLast, expNext;
    public int timesJoined;

    public Faction(FactionData data)
    {
        id = data.id;
        if (data.id <= 2)
        {
            unlocked = true;
        }
        else
        {
            unlocked = false;
        }
        level = 1; //Start at 1
        exp = 0;
        expLast = 0;
        expNext = data.expForFirstLevel;
    }

    public Faction()
    { //Only used by the save game loader
    }

    public double CalculateBenefitValue(double baseValue)
    {
        return 1 + (baseValue * level);
    }

    public double CalculateDrawbackValue(double baseValue)
    {
        double effect = baseValue;
        for (int x = 1; x < level; x++)
        {
            effect *= 0.9d; //Each bonus provides slightly less penalty reduction
        }

        return 1 - effect;
    }

    public bool GainExp(double exp, FactionData data, GameManager GM)
    {
        this.exp += (double)exp * GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.factionXP, GM).calcMultValue;
        if (this.exp > expNext)
        {
            return LevelUp(GM, data);
        }

        return false;
    }

    public bool LevelUp(GameManager GM, FactionData data)
    {
        expLast = expNext;
        expNext += expNext * data.expMultPerLevel; //Expressly doing this calc before bumping the current level up
        level++;

        if (id == 1 && level >= 5)
        {
            GM.player.GainResource(ResourceType.dragonMullets, 1.0f, GM, false, false);
        }

        if (id == 5 && level >= 10)
        { //PTF
            Artifact relic = GM.player.GetArtifact(124);
            if (!relic.unlocked)
            { //We've already encountered the faction - unlock the artifact and show the popup here because otherwise we won't see it
                relic.Unlock();
                GM.PopUpBox("You have pleased your faction so much they have gifted you with a new artifact!  Go to the artifactory and check it out!", 3, GM.artifactsGroup, 2f, "Icons/Artifacts/124");
                return false;
            }
        }

        return true;
    }

    public void Unlock()
    {
        unlocked = true;
    }

}

using System;
using UnityEngine;

[Serializable]
public class Animal : Character
{
    public int level; //Which animal it is (icon "Icons/Summons/Animal/" + level)
    public int ownerID; //The summoning hero's id
    public double summonPower;
    public float attackDelay; //Seconds between attacks
    public int timesBoosted;

    public Animal()
    {
    }

    public Animal(Hero owner, double power)
    {
        type = CombatantType.Animal;
        ownerID = owner.id;
        summonPower = power;
        DetermineAnimalType(owner, out double loyalty, out double attackMult);

        //It fights with its master's stats; its attack is the summon's power, its HP is its loyalty (seconds it stays, see TimerTick)
        foreach (Stat stat in owner.stats)
        {
            double value = stat.calculatedValue;
            if (stat.stat == Stats.attack)
            {
                value *= power * attackMult;
            }
            else if (stat.stat == Stats.maxHP)
            {
                value = loyalty;
            }
            stats.Add(new Stat(stat.stat, value));
        }
        GetStat(Stats.maxHP).amountLeft = loyalty;

        battleTimer = attackDelay;
        curBattleTimer = battleTimer;
    }

    public void DetermineAnimalType(Hero owner, out double loyalty, out double attackMult)
    {
        level = UnityEngine.Random.Range(1, 7);
        string kind;
        switch (level)
        {
            case 1: kind = "Rabid Raccoon"; loyalty = 120; attackMult = 0.5; attackDelay = 2.5f; break;
            case 2: kind = "Spitting Llama"; loyalty = 150; attackMult = 0.6; attackDelay = 3f; break;
            case 3: kind = "Honking Goose"; loyalty = 100; attackMult = 0.45; attackDelay = 2f; break;
            case 4: kind = "Grumpy Bear"; loyalty = 200; attackMult = 1; attackDelay = 5f; break;
            case 5: kind = "Sneaky Snek"; loyalty = 140; attackMult = 0.7; attackDelay = 3.5f; break;
            default: kind = "Mullet Moose"; loyalty = 240; attackMult = 1.2; attackDelay = 6f; break;
        }
        name = owner.name + "'s " + kind;
    }

    //Summoning again while the animal is still around renews its loyalty and makes it stronger (at most 10 times)
    public void BoostExistingAnimal(double power)
    {
        Stat loyalty = GetStat(Stats.maxHP);
        loyalty.amountLeft = loyalty.calculatedValue;
        if (timesBoosted >= 10)
        {
            return;
        }
        Stat attack = GetStat(Stats.attack);
        double boost = 1 + 0.1 * (summonPower > 0 ? power / summonPower : 1);
        attack.baseValue *= boost;
        attack.calculatedValue *= boost;
        timesBoosted++;
    }

    //Loyalty runs out while exploring; ExploreManager removes the animal at 0
    public void TimerTick(float duration)
    {
        GetStat(Stats.maxHP).amountLeft -= duration;
    }

    public void SetBattleTimer(GameManager GM)
    {
        battleTimer = attackDelay / (float)GM.player.GetModifier(GlobalModTypes.regAttackRecoverySpeed, GM).calcMultValue;
        curBattleTimer = battleTimer;
    }
}

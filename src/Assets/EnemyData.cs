using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class EnemyData
{
    public int id;//unique identifier, going to increment by 10 for each new enemy
    public string name;
    public string desc;
    public EnemyType enemyType;
    public EnemyFamily family;
    public Stats damageStat;//this is the stat used when calculating the base damage of an attack.  This is generally the biggest offensive stat of the family archetype, unless Special


    public double baseExpReward;//the baseline amount of experience points rewarded to players after defeating this enemy
    public double baseMulletsReward;//the baseline amount of money rewarded for defeating this enemy

    //%modifier for how strong a given stat will be for this enemy.  A value of '1' means that the enemy's resultant stat value will be exactly what its LevelStats value says it should be (ex: if a level 2 'boss type' enemy has an 'RESPatk' value of 4.4, then its RESPatk is exactly 4.4 if 'offSetPercentage' is 1).  The value cannot be less than 0
    public double maxHPmult;
    public double atkMult;
    public double defMult;
    public double intMult;
    public double sptMult;
    public double agiMult;
    public double perMult;
    public double lukMult;
    public double aptMult;
    public double mulMult;

    public float fleeChance;
    public float splashChance;

    public bool buffer; //allows enemy to toggle between using a skill and a buff
    public List<Skill> skills = new List<Skill>(); //the list of skills this enemy can use
    public List<float> skillChance = new List<float>(); // odds that the skill of equivalent index in skillList will trigger
    public Droptables dropTable = new Droptables();
    public bool aoe; //allows for skills to target the entire party instead of a target
    public List<SpecialProperty> specialProperties = new List<SpecialProperty>();
    public List<StatusEffect> defaultStatusEffects = new List<StatusEffect>();

    public int minionID;

    //this is where the data for a given enemy gets stored/initialized
    public EnemyData(int id)
    {
        this.id = id;


    }



    public void AttachSkill(Skill skill, float chance)
    {
      skills.Add(skill);
      skillChance.Add(chance);
   }
   
   

    public void AttachSpecialProperty(GlobalModTypes propType, ModType modType, double amount)
    {
        SpecialProperty prop = new SpecialProperty(propType, modType, amount);

        specialProperties.Add(prop);
    }



    public void AttachDefaultStatusEffect(StatusEffects effect, float duration, double chanceOfHappening)
    {
        StatusEffect status = new StatusEffect(effect, duration, chanceOfHappening, false);

        defaultStatusEffects.Add(status);
    }



}

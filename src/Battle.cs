using System;
using System.Collections.Generic;
using TMPro; //This has to be included for TextMeshPro to work.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;

/// <summary>
/// One fight: its participants, the first-strike flags and the damage totals for display.
/// </summary>
public class Battle
{
    public GameManager GM;

    public float baseBattleTimer = 4; //How many seconds should it roughly take for a character's battle timer to reach 0 when they have an average agility 

    public List<Hero> battleHeroes = new List<Hero>();
    public List<Enemy> battleEnemies = new List<Enemy>();
    public List<Character> runAwayCharHoldList = new List<Character>(); //These are Characters that have run away, but need to stay around for dispaying battle info.

    public bool ambushed = false; //The party is preemptively struck, before they can get going.
    public bool preemptiveStrike = false; //The party strikes first, before the enemies can get going

    private float heroInitiatveMod = 1;
    private float enemyInitiativeMod = 1;

    public float duration = 0;

    public double damageTaken = 0;
    public double damageInflicted = 0;

    public int skillsUsed = 0;

    public string type;

    private readonly float baseRareEnemyChance = 0.005f;

    public double heroAgilityPool;
    public double enemyAgilityPool;
    public double avgBattleAgility;
    
    /// <summary>
    /// Order matters here. The heroes and heroAgilityPool come first, then the enemies, each adding
    /// to enemyAgilityPool. DetermineBattleAgilityMods needs both pools and counts, and
    /// SetupCombatParticipants needs avgBattleAgility and the initiative mods it sets.
    /// </summary>
    public Battle(EventType type, double eventLevel, Party party, GameManager GM, double difficultyBoostValue = 1) //This creates a random battle
    {
        //Create the party for combat
        this.GM = GM;
        foreach (Hero hero in party.heroes)
        {
            hero.pendingSkill = null;
            battleHeroes.Add(hero);
        }
        heroAgilityPool = party.GetCombinedStat(Stats.agility);
        
        //Create the enemies for combat
        int numEnemies = 0; //How many enemies to fight against
        EnemyType enemyType = EnemyType.normal;
        double rareMod = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.rareEnemyChance, GM).calcMultValue;
        int specificEnemyID = 0; //Used for Bosses and Minibosses
        
        if (type == EventType.enemies)
        {
            // The range grows with eventLevel, so higher levels push more rolls into the upper
            // bands. At level 10 the range is 0 to 1.1, and seven enemies (above 0.97) come up
            // about 12% of the time. The percentages below hold at level 0.
            double rng = CustomFunctions.GetRandomNumber(0, 1 + (eventLevel*0.01));
            if (rng <= 0.24) //24% chance one enemy fights you
            { numEnemies = 1; }
            else if (rng <= 0.48) //24% chance two enemies fight you
            { numEnemies = 2; }
            else if (rng <= 0.69) //21% chance three enemies fight you
            { numEnemies = 3; }
            else if (rng <= 0.84) //15% chance four enemies fight you
            { numEnemies = 4; }
            else if (rng <= 0.92) //8% chance five enemies fight you
            { numEnemies = 5; }
            else if (rng <= 0.97) //5% chance six enemies fight you
            { numEnemies = 6; }
            else //3% chance seven enemies fight you
            { numEnemies = 7; }
            // The caps apply after the roll: under level 2 at most 4, under 3 at most 5, under 4
            // at most 6.
            if (eventLevel < 2 && numEnemies > 4) //We don't want early game to be too harsh
            { numEnemies = 4; }
            else if (eventLevel < 3 && numEnemies > 5) //We don't want it to get too harsh
            { numEnemies = 5; }
            else if(eventLevel < 4 && numEnemies > 6)
            { numEnemies = 6; }
        }
        else if(type == EventType.miniboss)
        {
            numEnemies = 1;
            enemyType = EnemyType.miniboss;
            specificEnemyID = GM.player.curMap.currentWaveBossOrMinibossID;
        }
        else if(type == EventType.boss)
        {
            numEnemies = 1;
            enemyType = EnemyType.boss;
            specificEnemyID = GM.player.curMap.currentWaveBossOrMinibossID;
        }

        for (int cnt = 0; cnt < numEnemies; cnt++)
        {
            // Only a normal slot can turn rare, with chance 0.005 times rareMod. A rareMod of 2
            // gives 1%.
            if(enemyType == EnemyType.normal && CustomFunctions.GetRandomNumber(0, 1) < baseRareEnemyChance * rareMod)
            { enemyType = EnemyType.rare; }

            Enemy enemy = GenerateNewRandomEnemy(enemyType, cnt, GM.exploreManager.curMapData, specificEnemyID, difficultyBoostValue);
            battleEnemies.Add(enemy);
            if(type == EventType.boss) //Summon a few minions along with the boss
            {
                // The minions take slots 1 and 2 after the boss and use the boss data's minionID.
                // They are scaled by minionMultFactor instead of difficultyBoostValue.
                for(int cnt2 = 1; cnt2 < 3; cnt2++)
                {
                    Enemy minion = GenerateNewRandomEnemy(EnemyType.minion, cnt2, GM.exploreManager.curMapData, GM.enemyDB.GetEnemy(enemy.id).minionID, GM.exploreManager.curMapData.minionMultFactor);
                    minion.enemyType = EnemyType.minion; //Refreshing the minion type after it messes with it in the Enemy constructor
                    battleEnemies.Add(minion);
                }
            }
            
            // Reset so that each slot rolls for rare again starting from normal.
            if(enemyType == EnemyType.rare)
            { enemyType = EnemyType.normal; }
        }

        // Applied after generation, so every enemy gets the map boost, minions and bosses
        // included.
        if (GM.player.curMap.mapType == MapType.hidden)
        {
            foreach(Enemy enemy in battleEnemies)
            {
                enemy.BoostDifficulty(GM.exploreManager.hiddenMonsterStrengthBonus);
            }
        }
        else if (GM.player.curMap.mapType == MapType.infinityPortal)
        {
            //Infinity Portal Monsters are stronger than hidden monsters
            foreach(Enemy enemy in battleEnemies)
            {
                if(enemy.enemyType == EnemyType.normal)
                {
                    // A bonus of 2 becomes 2.2 for normal enemies and stays 2 for the rest.
                    enemy.BoostDifficulty(GM.exploreManager.infinityMonsterStrengthBonus * 1.1d); //Normal monsters are a little stronger than boss monsters
                }
                else
                {
                    enemy.BoostDifficulty(GM.exploreManager.infinityMonsterStrengthBonus); //Normal monsters are a little stronger than boss monsters
                }
            }
        }

        DetermineBattleAgilityMods();
        SetupCombatParticipants(GM);
    }

    public Battle(int specificCombatScenario, GameManager GM, Party party, MapData curMap) //This creates a specific battle
    {
        this.GM = GM;

        //Create the party for combat
        foreach (Hero hero in party.heroes)
        {
            hero.pendingSkill = null;
            battleHeroes.Add(hero);
        }
        heroAgilityPool = party.GetCombinedStat(Stats.agility);

        // Only the ambushed flag is set here. heroInitiatveMod changes only if the agility roll
        // below also lands on an ambush.
        if (specificCombatScenario == 1) //FirePot ambush
        {
            Enemy enemy = GenerateNewSpecificEnemy(507, 0, curMap);
            if (curMap.mapType == MapType.hidden)
            {
                enemy.BoostDifficulty(GM.exploreManager.hiddenMonsterStrengthBonus);
                Debug.Log("Boosting enemy strength by: " + GM.exploreManager.hiddenMonsterStrengthBonus);
            }
            battleEnemies.Add(enemy);
            ambushed = true;
        }

        DetermineBattleAgilityMods();
        SetupCombatParticipants(GM);
    }

    /// <summary>
    /// An ID of 0 picks from the map. Normal enemies use the regular pool and any other type uses
    /// the rare pool. The enemy's agility is added to enemyAgilityPool, which is later divided by
    /// battleEnemies.Count, so every generated enemy is expected to join the battle.
    /// </summary>
    public Enemy GenerateNewRandomEnemy(EnemyType type, int slot, MapData mapData, int specificEnemyID = 0, double difficultyBoostValue = 1)
    {
        int enemyID; //The ID of the enemy to create
        if (specificEnemyID == 0)
        {
            //The ID will be random from the map
            if (type == EnemyType.normal)
            {
                enemyID = mapData.GetRandomEnemyID();
            }
            else
            {
                enemyID = mapData.GetRandomRareEnemyID();
            }
        }
        else
        {
            enemyID = specificEnemyID;
        }

        if (type == EnemyType.miniboss)
        {
            difficultyBoostValue *= GM.exploreManager.curMapData.minibossMultFactor;
        }
        else if (type == EnemyType.boss)
        {
            difficultyBoostValue *= GM.exploreManager.curMapData.bossMultFactor;
        }

        EnemyData enemyData = GM.enemyDB.GetEnemy(enemyID);
        
        Enemy newEnemy = new Enemy(enemyData, mapData.baseEnemyStats, difficultyBoostValue);
        newEnemy.battleSlot = slot;
        
        // A rare result is stored as normal, so later enemyType checks, such as the Infinity
        // Portal boost, treat it like a normal enemy.
        if (newEnemy.enemyType == EnemyType.rare)
        { newEnemy.enemyType = EnemyType.normal; }

        //Increase the party chance of preemptive strike according to the agility of the enemies
        enemyAgilityPool += newEnemy.GetStat(Stats.agility).calculatedValue;

        newEnemy.type = CombatantType.Enemy;

        newEnemy.equippedSkills = enemyData.skills.ConvertAll(skill => new Skill(GM.combat.GetSkillData(skill.id)));
        newEnemy.skillChance = enemyData.skillChance;
        newEnemy.pendingSkill = null;

        return newEnemy;
    }

    public Enemy GenerateNewSpecificEnemy(int enemyID, int slot, MapData mapData, double difficultyBoostValue = 1)
    {
        EnemyData enemyData = GM.enemyDB.GetEnemy(enemyID);
        
        Enemy newEnemy = new Enemy(enemyData, mapData.baseEnemyStats, difficultyBoostValue);
        newEnemy.battleSlot = slot;

        enemyAgilityPool += newEnemy.GetStat(Stats.agility).calculatedValue;

        newEnemy.type = CombatantType.Enemy;

        newEnemy.equippedSkills = enemyData.skills.ConvertAll(skill => new Skill(GM.combat.GetSkillData(skill.id)));
        newEnemy.skillChance = enemyData.skillChance;
        newEnemy.pendingSkill = null;

        return newEnemy;
    }

    /// <summary>
    /// Level 10 with stat 5 gives 45 to 55.
    /// </summary>
    public double ModifyDoubleStat(double level, double stat) //Adds some randomness to the stat
    {
        return (level * UnityEngine.Random.Range(0.9f, 1.1f)) * stat;
    }

    public void DetermineBattleAgilityMods()
    {
        //Determine if one side strikes first
        double heroAverageAgility = heroAgilityPool / battleHeroes.Count;
        // The two thresholds are cumulative: rng is checked against the first, and the second
        // event gets only the gap between them. For example, hero average 20 against 10 with
        // modifiers of 1 gives factor 3, a preemptive threshold of 0.3 and an ambush threshold of
        // about 0.333, so the ambush chance is about 3.3%.
        double enemyAverageAgility = enemyAgilityPool / battleEnemies.Count;
        if (heroAverageAgility > enemyAverageAgility) //The party has a higher agility
        {
            float heroAgilityFactor = (float)((heroAverageAgility / enemyAverageAgility - 1) * 2) + 1; //The 2 is used to reach a factor of about 1.5x around twice as agile, and the plus one ensures that it's 1x if there isn't a difference
            float partyPreemptive = 0.1f * heroAgilityFactor; //Sets the party up to have about a 15% chance to get a preemptive strike off at twice the agility
            partyPreemptive *= (float)GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.increaseCombatSurprise, GM).calcMultValue;
            float partyAmbush = partyPreemptive + 0.1f / heroAgilityFactor / (float)GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.decreaseCombatAmbush, GM).calcMultValue; //There's a smaller chance that the party will be ambushed this way

            float rng = UnityEngine.Random.Range(0f, 1f);
            if (rng < partyPreemptive) //Party gets a preemptive strike
            {
                enemyInitiativeMod = 1.3f;
                preemptiveStrike = true;
            }
            else if (rng < partyAmbush) //Party gets ambushed
            {
                heroInitiatveMod = 1.3f;
                ambushed = true;
            }
        }
        else //The enemies have a higher agility
        {
            // Equal averages land here. With factor 1 and modifiers of 1, ambush is below 0.1 and
            // preemptive between 0.1 and 0.2, so each has a 10% chance.
            float enemyAgilityFactor = (float)((enemyAverageAgility / heroAverageAgility - 1) * 2) + 1; //The 2 is used to reach a factor of about 1.5x around twice as agile, and the plus one ensures that it's 1x if there isn't a difference

            float partyAmbush = 0.1f * enemyAgilityFactor; //Sets the party up to have about a 15% chance to get ambushed at twice the agility
            partyAmbush /= (float)GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.decreaseCombatAmbush, GM).calcMultValue;
            float partyPreemptive = partyAmbush + 0.1f / enemyAgilityFactor * (float)GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.increaseCombatSurprise, GM).calcMultValue; //There's a smaller chance that the party will get a preemptive strike this way

            float rng = UnityEngine.Random.Range(0f, 1f);
            if (rng < partyAmbush) //Party gets ambushed
            {
                heroInitiatveMod = 1.3f;
                ambushed = true;
            }
            else if (rng < partyPreemptive) //Party gets a preemptive strike
            {
                enemyInitiativeMod = 1.3f;
                preemptiveStrike = true;
            }
        }

        // The average over all combatants, which SetupCombatParticipants uses to scale every
        // battle timer.
        avgBattleAgility = (heroAgilityPool + enemyAgilityPool) / (battleHeroes.Count + battleEnemies.Count);
    }

    /// <summary>
    /// Must run after DetermineBattleAgilityMods, because it reads avgBattleAgility and both
    /// initiative mods.
    /// </summary>
    public void SetupCombatParticipants(GameManager GM)
    {
        double heroCombatTimerReduction = 0;
        float partyTimerInitiativeMod = 1;
        ClassData highIQDauberClassData = null;
        List<Hero> highIQDaubers = new List<Hero>();

        //Calculate the hero limited Battle timer reduction from Haste talents
        double endCombatCooldowns = 1;
        // Each hero's talent 48 value minus 1 is subtracted from 1, with a floor of 0.1. Two
        // heroes at 1.15 give 0.7.
        foreach (Hero hero in battleHeroes)
        {
            endCombatCooldowns -= hero.GetTalent(48).calculatedValue - 1; //Haste 3 talent
        }
        if (endCombatCooldowns < 0.1)
        { endCombatCooldowns = 0.1; }

        foreach (Hero hero in battleHeroes)
        {
            hero.GetTalent(124).GetTalentBonus(hero); //Top of the Class talent (calculates Scaling Potential)
            hero.GetTalent(145).GetTalentBonus(hero); //Weight Distribution talent (caluclates Incremental Potential)
            hero.GetTalent(138).GetTalentBonus(hero); //Tough Love Talent (calculates Scaling Potential)
            hero.GetTalent(133).GetTalentBonus(hero); //Nonconformist talent (calculates Incremental Potential)
            
            //Pet the Bear talent
            if (battleEnemies.Count > battleHeroes.Count && hero.GetTalent(92).TalentRollSuccess(hero))
            {
                Buff damageBuff = new Buff(GlobalModTypes.damage, ModType.percent, hero.GetTalent(92).GetTalentBonus(hero, false, 1), 999, BuffSource.Talent, true, UpgradeDisplayType.xMultiplier);
                damageBuff.expiresAtEndOfCombat = true;
                GM.player.AddBuff(damageBuff, true, GM);
                hero.GetBattleSlot(GM.exploreUI).TalentTrigger(92);
            }
            
            //Prepate the High IQ Dauber talent - but put it off, so that it can be applied to Heroes at different battleslots
            if (hero.currentClass.id == 5 && hero.status != CombatStatus.dead) //5 = academic
            {
                // The reduction is summed over academic heroes and used below as a delay chance
                // per enemy. A total of 1 or more delays every enemy.
                highIQDauberClassData = ClassDatabase.GetClass(hero.currentClass.id);
                heroCombatTimerReduction += hero.currentClass.level * highIQDauberClassData.passiveBaseEffect;
                highIQDaubers.Add(hero);
            }

            // A cube root of the agility ratio. Twice the average gives about 1.26, so the timer
            // is about 4 / 1.26 ≈ 3.17 seconds.
            double agilityFactor = Math.Pow(hero.GetEffectiveStat(Stats.agility, GM) / avgBattleAgility, 0.33333);
            hero.battleTimer = baseBattleTimer / (float)agilityFactor;
            hero.curBattleTimer = hero.battleTimer * heroInitiatveMod * partyTimerInitiativeMod * (float)endCombatCooldowns; //Reduce the initial Combat Timer going into the battle to avoid re-casting certain skills at the end of Combat
            // Grows for every hero in list order, dead ones included: 1, 1.2, 1.4 and so on, which
            // staggers the heroes' first actions.
            partyTimerInitiativeMod += 0.2f;
        }

        //Add all Combat Helper Animals
        foreach (Character character in GM.player.combatHelpers)
        {
            if(character.type == CombatantType.Animal)
            {
                Animal animalCharacter = character.ConvertToAnimal();
                animalCharacter.SetBattleTimer(GM);
            }
        }

        //Setup enemy combat stuff
        int numEnemiesDelayed = 0;
        foreach (Enemy enemy in battleEnemies)
        {
            //Delay enemies based on High IQ Dauber trigger
            if (heroCombatTimerReduction > 0 && UnityEngine.Random.Range(0f, 1f) < heroCombatTimerReduction)
            {
                enemy.DelayAction(1.5f, 0, GM);
                enemy.GetBattleSlot(GM.exploreUI).Delayed(1.5f);
                numEnemiesDelayed += 1;
            }

            double agilityFactor = Math.Pow(enemy.GetEffectiveStat(Stats.agility, GM) / avgBattleAgility, 0.33333);
            enemy.battleTimer = baseBattleTimer / (float)agilityFactor;
            enemy.curBattleTimer = enemy.battleTimer * enemyInitiativeMod;
        }

        //Process High IQ Dauber effect individually per hero to put out nice effects, provided at least 1 enemy was delayed.
        if (numEnemiesDelayed > 0)
        {
            // highIQDauberClassData is non-null whenever this list has entries.
            foreach (Hero hero in highIQDaubers)
            {
                hero.GetBattleSlot(GM.exploreUI).PassiveTrigger(highIQDauberClassData);
            }
        }

        //Roll up the PET THE BEAR talent for the player in the event monster count is higher than GUILD MEMBERS
        if (battleEnemies.Count > battleHeroes.Count) 
        { GM.player.TalentBonusRollUp(battleHeroes, 92); }
    }

    /// <summary>
    /// Damage to an enemy counts as inflicted. Damage to any other combatant type counts as taken.
    /// </summary>
    public void BattleDamageInflicted(Character damageTarget, double amount)
    {
        if (damageTarget.type == CombatantType.Enemy)
        { damageInflicted += amount; }
        else
        { damageTaken += amount; }
    }
}

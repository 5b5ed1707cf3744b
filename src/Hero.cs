using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using TMPro;

[Serializable]
public class Hero : Character
{
  //Mechanical stuff
  public int hireDateTime; //The second that they were hired
  public float heroAge;
  public HeroPassive passiveAbility = new HeroPassive();
  public Rarity heroRarity; //Hero rarity (plebian, common, uncommon, etc)
  public int avatar; //Which avatar this hero has
  public int level; //Hero level
  public double exp; //Hero exp
  public double expLast;
  public double expNext;
  public double lastExpAmountGained;
  public List<HeroClass> classProgress = new List<HeroClass>();
  public float classResetTimer;
  public List<Skill> skills = new List<Skill>();

  public List<EquippedSkillHolder> combatSkills = new List<EquippedSkillHolder>();
  public List<SkillLoadout> skillLoadouts = new List<SkillLoadout>();

  public List<Activity> activityProgress = new List<Activity>();

  //Library
  public List<Book> books = new List<Book>();
  public int currentBook;

  //Talents
  public int talentPointsEarned;
  public int talentPointsUsed;
  public float talentResetCountdown;

  //Combat
  public int queuedBattleItemID;
  public float saveApForBoss;

  //Equipment
  public Item equipHead;
  public Item equipChest;
  public Item equipWeapon;
  public Item equipShield;
  public Item equipLegs;
  public Item equipFeet;
  public Item equipAccessory;

  public bool locked;
  public bool clone;

  public List<Stance> battleStances = new List<Stance>(); //Which stance does the hero have selected for combat

  public int currentBattleStance = 1;

  public float healThreshold = 0.5f;
  public float restoreAPThreshold = 0.2f;

  public List<SpecialProperty> propertyPool = new List<SpecialProperty>();

  public Hero CloneForEquipCompare()
  {
    // Stats are rebuilt from base values so that an equipment comparison on the copy cannot alter
    // this hero's stats. The equipped items and the talents list are the same references as the
    // original's.
    Hero copyHero = new Hero
    {
      id = this.id,
      currentClass = this.currentClass,
      level = this.level,
      equipHead = this.equipHead,
      equipChest = this.equipChest,
      equipShield = this.equipShield,
      equipWeapon = this.equipWeapon,
      equipLegs = this.equipLegs,
      equipFeet = this.equipFeet,
      equipAccessory = this.equipAccessory,
      talents = this.talents,
      stats = new List<Stat>(),
      clone = true
    };

    foreach(Stat stat in this.stats)
    {
      copyHero.stats.Add(new Stat(stat.stat, stat.baseValue));
    }
    return copyHero;
  }

  #region Constructors
  //Hero Constructor (Birth)
  public Hero(GameManager GM, bool initialHero = false, double percentHeroBoost = 1)
  {
    //Some light settings
    this.id = GM.heroManager.GetUniqueHeroID(); //Heroes are 1-indexed to simplify logic
    this.type = CombatantType.Hero;
    this.hireDateTime = Epoch.Current();
    this.GenerateRandomName(GM, initialHero);
    // UnityEngine's integer Random.Range excludes its max, so this gives avatars 1 to 58.
    this.avatar = UnityEngine.Random.Range(1, 59);
    this.level = 1;
    this.exp = 0;

    //Give the hero combat skill slots
    for (int i = 0; i < 6; i++)
    {
      this.AddCombatSkillSlot();
    }


    //Create battle stances
    for (int i = 0; i < 8; i++)
    {
      battleStances.Add(new Stance(i));
    }
    currentBattleStance = 1;

    float totalRarityBonus = 0;
    double startingStatBonus = 1;

    //Do the random rarity roll
    if (initialHero == false)
    {
      double roll = CustomFunctions.GetRandomNumber(0, 1);
      List<double> weights = GM.tavern.DetermineHeroRarityOdds();

      Rarity r = Rarity.crappy;
      // The weights are read as ascending cumulative thresholds. The rarity steps up once for
      // every threshold the roll exceeds, so this relies on the Rarity enum order starting at
      // crappy. A roll above every threshold ends at crappy plus the number of weights.
      foreach (double i in weights)
      {
        if (roll <= i)
        {
          break;
        }
        r++;
      }

      //More starting stats only apply to randomly rolled heroes
      startingStatBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.startingHeroStats, GM).calcMultValue;
      var building = GM.player.GetBuilding(10);
      BuildingUpgrade staffTrainingUpgrade = building.GetBuildingUpgrade(4);
      if (staffTrainingUpgrade.level > 0)
        startingStatBonus += staffTrainingUpgrade.effectAmount;

      this.heroRarity = r;
      switch (heroRarity)
      {
        case Rarity.awesome:
          totalRarityBonus += 10;
          break;
        case Rarity.legendary:
          totalRarityBonus += 8;
          break;
        case Rarity.epic:
          totalRarityBonus += 6;
          break;
        case Rarity.uber:
          totalRarityBonus += 4;
          break;
        case Rarity.rare:
          totalRarityBonus += 3;
          break;
        case Rarity.uncommon:
          totalRarityBonus += 2;
          break;
        case Rarity.common:
          totalRarityBonus += 1;
          break;
      }
    }
    else
    {
      this.heroRarity = Rarity.crappy;
    }

    //Determine passive ability
    this.passiveAbility.GenerateNewPassive(this.heroRarity);

    //Apply bonus from village sponsor:
    totalRarityBonus *= (float)percentHeroBoost;

    //Roll initial stat numbers
    this.RollInitialStats(totalRarityBonus, startingStatBonus);

    //Determine the amount of experience required to level up out of level 1
    this.expNext = CustomFunctions.RandomWeightedTowardsMedian(96, 104, 0, totalRarityBonus * 2.8);

    //Create Class list
    this.classProgress = new List<HeroClass>();

    foreach (int classID in ClassDatabase.GetClassIDlist())
    {
      this.classProgress.Add(new HeroClass(classID)); //Creates a list of all classes and all start at level 0
    }
    // At this point every class is still at level 0, so SetClass clears slot 0 instead of loading
    // a class skill. heroAge is also 0, so the hero is not selected and cast chances are not
    // rebalanced. The level is raised to 1 only afterwards.
    this.SetClass(0, GM); //Hero begin as an explorer
    this.currentClass.level = 1;

    if (initialHero)
      this.activity = Activities.explore;
    else
      this.activity = Activities.idle;

    //Create Activity list
    this.activityProgress = new List<Activity>();
    this.BuildActivityList();

    //Create talent list
    this.talents = new List<Talent>();

    this.statusEffects = new List<StatusEffect>();

    this.metrics = new Metrics
    {
      metrics = new List<Metric>()
    };

    this.status = CombatStatus.waiting;

    // The book list must be complete before syncing, because the sync reads each book through
    // GetBook.
    this.ValidateBookList(GM.libraryManager);

    if (!initialHero)
      this.SyncHeroBooks(GM);

  }
  #endregion
  /// <summary>
  /// This total is rebuilt from scratch each time, never added to. The level term is 2 + 3 + ... +
  /// level, which comes to 14 at level 5. Activities and classes count level - 1 each and
  /// contribute nothing at level 0, while skills count their full level.
  /// </summary>
  public void CalculateTalentPoints(GameManager GM)
  {
    int total = 0;

    //Passive ability points
    if (this.passiveAbility.passiveType == HeroPassiveType.moreTalentPoints)
      total += Convert.ToInt16(this.passiveAbility.value);

    //Senior Class Job Center
    var building = GM.player.GetBuilding(65);
    BuildingUpgrade studyCenterUpgrade = building.GetBuildingUpgrade(2);
    if (studyCenterUpgrade.level > 0)
    {
      total += (int)studyCenterUpgrade.effectAmount;
    }

    if (this.heroRarity == Rarity.common)
      total += 1;
    else if (this.heroRarity == Rarity.uncommon)
      total += 3;
    else if (this.heroRarity == Rarity.rare)
      total += 6;
    else if (this.heroRarity == Rarity.uber)
      total += 10;
    else if (this.heroRarity == Rarity.epic)
      total += 15;
    else if (this.heroRarity == Rarity.legendary)
      total += 21;
    else if (this.heroRarity == Rarity.awesome)
      total += 28;

    //Level
    for (int i = 2; i <= this.level; i++)
    {
      total += i;
    }

    //Activities
    foreach (Activity activity in this.activityProgress)
    {
      if (activity.level > 0)
      {
        total += (activity.level - 1);
      }
    }

    //Classes
    foreach (HeroClass class_ in this.classProgress)
    {
      if (class_.level > 0)
      {
        total += (class_.level - 1);
      }
    }

    //Skill Levels
    foreach (Skill skill in this.skills)
    {
      total += skill.level;
    }

    this.talentPointsEarned = total;
  }

  #region Initializers
  public Hero()
  {
    //To allow other classes to inherit using 'new Hero();'
  }

  public void AddStatsFromItem(Item item)
  {
    foreach (EquipMod mod in item.attributes)
    {
      Stat stat = this.GetStat(mod.stat);

      if (mod.type == ModType.flat) stat.AddEquipmentStats(mod.amount);
      else stat.AddEquipmentMult(mod.amount);
    }

    foreach (SpecialProperty property in item.properties)
    {
      AddToPropertyPool(property);
    }
  }

  /// <summary>
  /// Properties are merged by bonus and modType. A new entry copies the item's property, so later
  /// accumulation never changes the item's own values.
  /// </summary>
  public void AddToPropertyPool(SpecialProperty property)
  {
    bool foundAndAdded = false;
    foreach (SpecialProperty poolProp in propertyPool)
    {
      if (poolProp.bonus == property.bonus && poolProp.modType == property.modType)
      {
        poolProp.value += property.value;
        foundAndAdded = true;
      }
    }

    if (foundAndAdded == false)
    {
      SpecialProperty newProperty = new SpecialProperty(property.bonus, property.modType, property.value);
      propertyPool.Add(newProperty);
    }
  }

  public void AdjustCountdowns(float duration)
  {
    // These timers keep falling below zero, because nothing here clamps them.
    this.talentResetCountdown -= duration;
    this.classResetTimer -= duration;
    this.rezResetClock -= duration;

    this.heroAge += duration;
  }

  public void BuildActivityList()
  {
    foreach (Activities activity in Enum.GetValues(typeof(Activities)))
    {
      Activity actProg = GetActivityProgress(activity);

      if (actProg == null)
      {
        actProg = new Activity(activity);
        this.activityProgress.Add(actProg);
      }
    }
  }

  public void BuildPropertyPool()
  {
    this.propertyPool.Clear();

    if (equipHead != null)
      this.AddStatsFromItem(equipHead);

    if (equipChest != null)
      this.AddStatsFromItem(equipChest);

    if (equipWeapon != null)
      this.AddStatsFromItem(equipWeapon);

    if (equipShield != null)
      this.AddStatsFromItem(equipShield);

    if (equipLegs != null)
      this.AddStatsFromItem(equipLegs);

    if (equipFeet != null)
      this.AddStatsFromItem(equipFeet);

    if (equipAccessory != null)
      this.AddStatsFromItem(equipAccessory);

  }

  public void AddCombatSkillSlot()
  {
    // The cap is six slots. Each new slot's id is the current count.
    if (this.combatSkills.Count >= 6) return;

    //Adds a skill slot to the list
    this.combatSkills.Add(new EquippedSkillHolder(this.combatSkills.Count));
  }


  public void ChangeAvatar(int whichAvatar, bool random = false)
  {
    // The integer max is exclusive, so a random avatar falls in 1 to 73.
    if (random) this.avatar = UnityEngine.Random.Range(1, 74);
    else this.avatar = whichAvatar;
  }

  public void ChangeBattleStance(int stanceID, GameManager GM)
  {
    Stance oldStance = this.GetStance(this.currentBattleStance);
    this.currentBattleStance = stanceID;


    //Stance change effect
    double bonus = 0;
    // A bonus exists only after more than 119 seconds in the old stance. It is log base 9 of the
    // duration minus 1, which is about 1.18 at 120 seconds and exactly 2 at 729 seconds, so it is
    // always positive once the threshold is passed.
    if (oldStance.currentDuration > 119)
    {
      bonus = Math.Log(oldStance.currentDuration, 9) - 1;
      Debug.Log("Effect base of stance change: " + bonus.ToString());
    }

    if (bonus > 0)
    {
      switch (stanceID)
      {
        case (int)StanceTypes.offense: //Time shortage
          if (GM.combat.inCombat)
            this.battleTimer -= (float)bonus * 0.15f;
          break;
        case (int)StanceTypes.dexterity: //Mixed up
          // Positive effects are extended. Bombs keep their duration but their damage is scaled by
          // 0.7 to the power of the bonus, and other negative effects are shortened by that same
          // factor.
          foreach (StatusEffect status in this.statusEffects)
          {
            if (status.positive)
              status.durationLeft += (float)bonus * 10;
            else if (status.statusEffect == StatusEffects.bomb)
              status.bombDamage *= Math.Pow(0.7, bonus);
            else
              status.durationLeft *= (float)Math.Pow(0.7, bonus);
          }

          foreach (Buff buff in this.buffs)
          {
            // A buff with modAmount below 1 is halved in duration, and any other buff is extended.
            if (buff.modAmount < 1)
              buff.buffDuration /= 2;
            else
              buff.buffDuration += (float)bonus * 10;
          }
          break;
        case (int)StanceTypes.defense: //AP Restore
          Stat maxAP = this.GetStat(Stats.maxAP);
          double restoreAmount = maxAP.calculatedValue * 0.15 * bonus;
          // The battle slot receives whatever the maxAP stat's RestoreAP returns, not the raw
          // amount.
          restoreAmount = maxAP.RestoreAP(restoreAmount);
          BattleSlot slot = this.GetBattleSlot(GM.exploreUI);
          slot.RestoreAP(restoreAmount);
          break;
        case (int)StanceTypes.damaging: //Die double
          if (GM.combat.inCombat)
          {
            // The number of item uses is the whole part of the bonus. Example: 120 seconds gives 1
            // use and 729 seconds gives 2. The loop stops early once no usable item is found.
            int timesToCast = (int)Math.Floor(bonus);
            for (int i = 0; i < timesToCast; i++)
            {
              this.queuedBattleItemID = GM.combat.GetItemToUse()?.id ?? 0;
              if (this.queuedBattleItemID > 0)
                GM.combat.useItem.UseItemInBattle(this);
              else break;
            }
          }
          break;
        case (int)StanceTypes.evasive: //Extra speedy boots
          double modAmt = 0.15 * bonus;
          float duration = 20 * (float)bonus;
          Buff b = new Buff(GlobalModTypes.dodgeChance, ModType.percent, modAmt, duration, BuffSource.Stance, true, UpgradeDisplayType.xMultiplier);
          // This dodge buff is added to the player, while the tanking buffs below are added to
          // this hero.
          GM.player.AddBuff(b, true, GM);
          break;
        case (int)StanceTypes.tanking: //Extra heavy plate armor
          modAmt = 0.2 * bonus;
          duration = 30 * (float)bonus;
          b = new Buff(GlobalModTypes.defense, ModType.percent, modAmt, duration, BuffSource.Stance, true, UpgradeDisplayType.xMultiplier);
          this.AddBuff(b, GM);
          b = new Buff(GlobalModTypes.spirit, ModType.percent, modAmt, duration, BuffSource.Stance, true, UpgradeDisplayType.xMultiplier);
          this.AddBuff(b, GM);
          break;
        case (int)StanceTypes.mystical: //Bamboozle
          if (GM.combat.inCombat)
          {
            double targetMulletude = this.GetEffectiveStat(Stats.mulletude, GM);

            for (int i = 0; i < GM.exploreManager.activeEvent.battle.battleEnemies.Count; i++)
            {
              Enemy enemy = GM.exploreManager.activeEvent.battle.battleEnemies[i];
              duration = 15 * (float)bonus * (float)CustomFunctions.GetRandomNumber(0.9, 1.1);
              StatusEffect bamboozled = new StatusEffect(StatusEffects.dazed, duration);

              double rando = CustomFunctions.GetRandomNumber(0, 1);
              bool delayApplied = false;
              if (rando < .45)
              {
                //Do nothing
              }
              else if (rando < .9) //applyDelay
              {
                delayApplied = true;
              }
              else //Both
              {
                delayApplied = true;
              }

              bool dazeApplied = true;
              if (delayApplied) enemy.DelayAction(bonus, targetMulletude, GM);
              if (dazeApplied) enemy.ApplyStatusEffect(bamboozled, targetMulletude, GM);
            }
          }
          break;
        case (int)StanceTypes.support: //Motivate!
          foreach (Hero hero in GM.exploreManager.exploreParty.heroes)
          {
            float regenDuration = 20 * (float)bonus * (float)CustomFunctions.GetRandomNumber(0.9, 1.1);
            StatusEffect regen = new StatusEffect(StatusEffects.regen, regenDuration);

            hero.ApplyStatusEffect(regen, 0, GM);

            float inspiredDuration = 20 * (float)bonus * (float)CustomFunctions.GetRandomNumber(0.9, 1.1);
            StatusEffect inspired = new StatusEffect(StatusEffects.inspired, inspiredDuration);

            hero.ApplyStatusEffect(inspired, 0, GM);
          }
          break;
      }
    }

    // The old stance's timer is cleared even when no bonus applied, so rapid switching earns
    // nothing.
    oldStance.currentDuration = 0;
  }

  public void CheckInCurrentBook(GameManager GM)
  {
    // A currentBook of 0 means no book is checked out.
    if (this.currentBook == 0) return;
    Book currentBook_ = GM.player.GetAccountBook(this.currentBook);
    currentBook_.CheckIn();
    this.currentBook = 0;
  }

  public void CooldownSkills(float duration)
  {
    foreach (EquippedSkillHolder holder in this.combatSkills)
    {
      // Slots that are null or hold id 0 are treated as empty.
      if (holder.skill == null || holder.skill.id == 0) continue;

      // Any cooldown above 100 is pulled down to 5 before ticking.
      if (holder.skill.coolDown > 100) holder.skill.coolDown = 5;

      holder.skill.Cooldown(duration);
    }
  }

  public int EquippedSkillCount()
  {
    int count = 0;
    foreach (EquippedSkillHolder slot in this.combatSkills)
    {
      if (slot.skill != null)
      {
        count += 1;
      }
    }

    return count;
  }

  /// <param name="GM">The GameManager Reference</param>
  /// <param name="ignoreBonuses">used to ignore bonuses when the gain is from a transfer</param>
  public double GainExp(double expGained, GameManager GM, bool ignoreBonuses = false)
  {
    if (expGained <= 0) //if no EXP
      return 0;

    if (expGained > 1000000)
      return 0;

    // NaN fails both comparisons above, so it reaches this point and is counted as 1 exp.
    if (Double.IsNaN(expGained))
    {
      expGained = 1;
    }

    // A NaN total is rolled back to the start of the current level window rather than to zero.
    if (Double.IsNaN(exp))
    {
      exp = expLast;
    }

    if (!ignoreBonuses)
    {
      double expMult = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.xp, GM).calcMultValue;

      // GetPropertyValue returns 1 plus the summed values, so subtracting 1 leaves the flat sum.
      // Example: flat props of 5 and 3 return 9, which adds 8 exp.
      expGained += this.GetPropertyValue(GlobalModTypes.xp, ModType.flat) - 1;
      expGained *= this.GetPropertyValue(GlobalModTypes.xp, ModType.percent); //EQUIP
      expGained *= this.GetBuffValue(GlobalModTypes.xp);
      expGained *= this.GetTalent(94).GetTalentBonus(this, (bool)GM, 0);
      expGained *= expMult;

      if (this.passiveAbility.passiveType == HeroPassiveType.moreXP)
      {
        expGained *= (1 + this.passiveAbility.value);
      }
    }

    this.exp += expGained;
    this.lastExpAmountGained = expGained;

    int levelsGained = 0;
    bool gainedALevel = false;
    // Each pass levels up once. From the third level gained in a single call onward, the exp above
    // expLast is halved before levelling again, so a large gain is damped. Example: expLast 100
    // and exp 400 give an overshoot of 150, leaving exp at 250, which must still reach expNext for
    // another level.
    while (this.exp >= this.expNext)
    {
      if (levelsGained > 1)
      {
        double overshoot = (this.exp - this.expLast) / 2.0;
        this.exp -= overshoot;
        if (this.exp < this.expNext)
        {
          break;
        }
      }
      this.LevelUpExp(GM);
      gainedALevel = true;
      levelsGained++;
    }

    if (gainedALevel == true) GM.PopUpBox(this.name + " is now level " + this.level.ToString() + "!", 2, GM.exploreGroup, 2f, "Icons/UI/exclamation");
    return expGained;
  }

  public Stats GainRandomStat(double amount, bool HPAPincluded)
  {
    int r;
    // The integer max is exclusive, so r falls in 1 to 11 with HP and AP included, or 1 to 9
    // without them.
    if (HPAPincluded) r = UnityEngine.Random.Range(1, 12);
    else r = UnityEngine.Random.Range(1, 10);

    if (r == 1)
    {
      this.GetStat(Stats.attack).GainBaseStats(amount);
      return Stats.attack;

    }
    else if (r == 2)
    {
      this.GetStat(Stats.defense).GainBaseStats(amount);
      return Stats.defense;

    }
    else if (r == 3)
    {
      this.GetStat(Stats.intelligence).GainBaseStats(amount);
      return Stats.intelligence;

    }
    else if (r == 4)
    {
      this.GetStat(Stats.spirit).GainBaseStats(amount);
      return Stats.spirit;

    }
    else if (r == 5)
    {
      this.GetStat(Stats.agility).GainBaseStats(amount);
      return Stats.agility;

    }
    else if (r == 6)
    {
      this.GetStat(Stats.aptitude).GainBaseStats(amount);
      return Stats.aptitude;

    }
    else if (r == 7)
    {
      this.GetStat(Stats.luck).GainBaseStats(amount);
      return Stats.luck;

    }
    else if (r == 8)
    {
      this.GetStat(Stats.mulletude).GainBaseStats(amount);
      return Stats.mulletude;

    }
    else if (r == 9)
    {
      this.GetStat(Stats.perception).GainBaseStats(amount);
      return Stats.perception;

    }
    else if (r == 10)
    {
      this.GetStat(Stats.maxHP).GainBaseStats(amount);
      return Stats.maxHP;

    }
    else if (r == 11)
    {
      this.GetStat(Stats.maxAP).GainBaseStats(amount);
      return Stats.maxAP;

    }
    // Stats.all is returned only when r falls outside 1 to 11, which the ranges above never
    // produce.
    return Stats.all;
  }

  /// <summary>
  /// Rerolls recursively until the name differs from every existing hero's name. Tents are matched
  /// to their owner by name, as shown in GetOwnedTent.
  /// </summary>
  public void GenerateRandomName(GameManager GM, bool startingGame = false)
  {
    string name = RandomGenerators.GetRandomName();

    if (!startingGame)
    {
      foreach (Hero hero in GM.player.heroes)
      {
        if (name == hero.name)
        {
          this.GenerateRandomName(GM, false);
          return;
        }
      }
    }

    this.name = name;
  }
  #endregion

  /// <summary>
  /// Gives this hero exp for his current activity, while granting exp weighted by this heroes level for the activity
  /// </summary>
  /// <param name="activity">The activity to gain experience for</param>
  /// <param name="duration">Duration, in seconds, of the activity</param>
  /// <returns>Returns the amount of exp gained</returns>
  public double GainActivityExp(Activities activity, double duration, GameManager GM)
  {
    if (duration <= 0) return 0;

    // The base is per minute of activity. Example: 120 seconds with a modifier of 1 gives 2.
    double baseAmount = (duration * GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.activityXP, GM).calcMultValue) / 60;
    baseAmount *= this.GetPropertyValue(GlobalModTypes.activityXP, ModType.percent);


    var guildHallBuilding = GM.player.GetBuilding(55);
    BuildingUpgrade guildHallUpgrade = guildHallBuilding.GetBuildingUpgrade(2);
    if (guildHallUpgrade.level > 0)
      baseAmount *= 1 + guildHallUpgrade.effectAmount;

    if (this.passiveAbility.passiveType == HeroPassiveType.moreActivityXP)
    {
      baseAmount *= 1 + this.passiveAbility.value;
    }

    double expMult = 1;

    // The talent contributes only its value above 1, and that amount is added to the multiplier.
    expMult += this.GetTalent(99).calculatedValue - 1;

    baseAmount *= expMult;

    Activity activityProgress = GetActivityProgress(activity);
    bool leveledUp = activityProgress.GainExp(baseAmount);

    if (leveledUp)
    {
      GM.PopUpBox(this.name + " leveled up an activity and is now " + activityProgress.activity.ToString() + " level " + activityProgress.level.ToString() + "!"
          , 2, GM.exploreGroup, 2f, "Icons/UI/exclamation");
      GM.player.GainResource(ResourceType.particles, 1, GM, false, false);
      CalculateTalentPoints(GM);
      GM.cheevManager.CheckCheevProgress(600, 0);
    }


    //Start to calc all bonuses for class levelup
    if (activityProgress.activity != Activities.explore)
    {
      this.GainExp((baseAmount / 15) * Math.Pow(activityProgress.level, 1.08), GM);
      this.currentClass.GainClassExp(baseAmount / 60, this, GM.player.GetBuilding(65), GM);
    }

    return baseAmount;
  }

  public int GetActivityCountAboveLevel(int level)
  {
    int count = 0;

    foreach(Activity activity in this.activityProgress)
    {
      if (activity.level >= level) count++;
    }

    return count;
  }

  public Activity GetActivityProgress(Activities act)
  {
    return activityProgress.Find(activity => activity.activity == act);
  }

  /// <summary>
  /// Hero-type books are created and stored on first request, so a hero-type id never returns null.
  /// Other book types return null.
  /// </summary>
  public Book GetBook(int book_id)
  {
    BookData data = BookDatabase.GetBookData(book_id);

    if (data.type == BookType.hero)
    {
      Book book = this.books.Find(book => book.id == book_id);
      if (book == null)
      {
        Book newBook = new Book(data);
        books.Add(newBook);
        return newBook;
      }
      else
      {
        return book;
      }
    }
    else //For now, dont handle global books
    {
      return null;
    }
  }

  public double GetBookBonus(int book_id, double globalBookBonus)
  {
    BookData bookData = BookDatabase.GetBookData(book_id);

    if (bookData.type == BookType.hero)
    {
      Book book = this.books.Find(book => book.id == book_id);
      if (book == null)
      {
        book = new Book(bookData);
        books.Add(book);
      }

      return book.DetermineBonus(bookData, globalBookBonus);
    }

    // Non-hero books give the neutral value for their mod type, which is 0 for flat and 1 for
    // percent.
    if (bookData.modType == ModType.flat) return 0; //No bonus
    return 1; //1 is default for percent
  }

  public HeroClass GetClass(int id)
  {
    return this.classProgress.Find(item => item.id == id);
  }

  public Book GetCurrentBook(GameManager GM)
  {
    if (this.currentBook != 0)
    {
      BookData bookData = BookDatabase.GetBookData(currentBook);

      if (bookData.type == BookType.hero)
      {
        return this.books.Find(book => book.id == currentBook);
      }
      else // Cache off a pointer to the global book if they're reading a global book
      {
        return GM.player.globalBooks.Find(book => book.id == currentBook);
      }
    }

    return null;
  }

  public EquippedSkillHolder GetEquippedSkillHolder(int id)
  {
    return this.combatSkills.Find(slot => slot.id == id);
  }

  public Animal GetOwnedAnimal(Player player)
  {
    foreach (Character c in player.combatHelpers)
    {
      if (c.type == CombatantType.Animal)
      {
        Animal animal = c.ConvertToAnimal();

        if (animal.ownerID == this.id)
        {
          return animal;
        }
      }
    }

    return null;
  }

  public MedicalTent GetOwnedTent(Player player)
  {
    foreach (Character c in player.combatHelpers)
    {
      if (c.type == CombatantType.MedicTent)
      {
        MedicalTent tent = c.ConvertToMedicalTent();
        // Tents are matched by hero name, while animals and turrets are matched by id.
        if (tent.owner == this.name)
        {
          return tent;
        }
      }
    }
    return null;
  }

  public Turret GetOwnedTurret(Player player)
  {
    foreach (Character c in player.combatHelpers)
    {
      if (c.type == CombatantType.Turret)
      {
        Turret turret = c.ConvertToTurret();

        if (turret.ownerID == this.id)
        {
          return turret;
        }
      }
    }

    return null;
  }

  /// <summary>
  /// Returns 1 plus the sum of matching values, and 1 when there are none. Example: percent props
  /// of 0.1 and 0.2 return 1.3.
  /// </summary>
  public double GetPropertyValue(GlobalModTypes whatPropertyType, ModType modType)
  {
    if(propertyPool.Count == 0)
    {
      return 1.0;
    }
    SpecialProperty[] matchingProps = propertyPool.Where(prop => prop.bonus == whatPropertyType).Where(prop => prop.modType == modType).ToArray();

    if(matchingProps.Length == 0)
    {
      return 1.0;
    }

    double totalValue = 1;
    foreach(SpecialProperty prop in matchingProps)
    {
      totalValue += prop.value;
    }

    return totalValue;
  }

  public Skill GetSkill(int id)
  {
    return this.skills.Find(skill => skill.id == id);
  }

  public SkillLoadout GetSkillLoadout(int whichLoadoutSlot)
  {
    SkillLoadout outputLoadout = this.skillLoadouts.Find(loadout => loadout.loadoutSlot == whichLoadoutSlot);

    if (outputLoadout == null)
    {
      outputLoadout = new SkillLoadout(whichLoadoutSlot);
      // A missing loadout is created on demand with five empty entries holding skill id 0.
      for (int i = 0; i < 5; i++)
      {
        outputLoadout.AddSkillToLoadout(i, 0, this);
      }
      this.skillLoadouts.Add(outputLoadout);
    }

    return outputLoadout;
  }

  public Skill GetSkillToCast(GameManager GM)
  {
    double ap = this.GetStat(Stats.maxAP).amountLeft;
    float rand = UnityEngine.Random.Range(.000001f, 1);

    // rand lies in (0, 1] and is reduced by each filled slot's castPercentage in slot order. Once
    // it drops to zero or below, the chosen slot and every later slot qualify, so an unaffordable
    // or cooling skill passes the turn to the next usable one. Null is returned when the
    // percentages sum to less than rand or when nothing qualifies.
    foreach (EquippedSkillHolder slot in this.combatSkills)
    {
      if (slot.skill != null && slot.skill.id != 0)
      {
        rand -= slot.castPercentage;
        if (rand <= 0)
        {
          SkillData data = GM.combat.GetSkillData(slot.skill.id);

          // The cost must be strictly below the AP left, so exactly enough AP is not enough.
          if (slot.skill.GetCost(data, GM) < ap && slot.skill.coolDown <= 0)
          {
            return slot.skill;
          }
        }
      }
    }
    return null;
  }


  public Stance GetStance(int id)
  {
    return this.battleStances.Find(stance => stance.id == id);
  }

  public double GetStudySpeedBonus(GameManager GM)
  {
    double studyBonus = 1;
    double totalStudyBonus = 1;

    //Gettem book bonus
    Book book = this.GetBook(500);
    if (book.chaptersComplete > 0) //If she's started reading
    {
      BookData bookData = BookDatabase.GetBookData(book.id);
      studyBonus += book.DetermineBonus(bookData, GM.libraryManager.globalStudyEffectBonus);
    }

    //Check passive ability
    if (this.passiveAbility.passiveType == HeroPassiveType.studyBoost)
      studyBonus *= 1 + this.passiveAbility.value;

    double talent;
    // Talent 135 receives 1 as its last argument only while the hero is studying.
    if (this.activity == Activities.study)
      talent = this.GetTalent(135).GetTalentBonus(this, false, 1);
    else
      talent = this.GetTalent(135).GetTalentBonus(this, false, 0);
    studyBonus *= talent;
    totalStudyBonus = studyBonus;

    Activity activity = this.GetActivityProgress(Activities.study);
    // The study activity's level bonus is added to the total, not multiplied in.
    totalStudyBonus += activity.GetLevelBonusMult();
    return totalStudyBonus;
  }

  public int GetTotalActivityLevels()
  {
    int totalLevel = 0;
    foreach (Activity act in this.activityProgress)
    {

      totalLevel = totalLevel + (act.level - 1);
    }
    return totalLevel;

  }

  public int GetTotalClassLevels()
  {
    int total = 0;
    foreach (HeroClass c in this.classProgress)
    {
      total += c.level;
    }

    return total;
  }

  public void InitializeTalents(GameManager GM)
  {
    foreach(Talent t in this.talents)
    {
      t.GetTalentBonus(this, GM, 0);
    }
  }

  public bool IsSkillEquipped(int skillID)
  {
    foreach (EquippedSkillHolder holder in this.combatSkills)
    {
      if (holder.skill != null)
      {
        if (holder.skill.id == skillID) return true;
      }
    }

    return false;
  }

  public void LearnSkill(SkillData data)
  {
    // Learning a skill that is already known does nothing.
    if (this.GetSkill(data.id) != null) return;

    Skill skill = new Skill(data.id, data);
    this.skills.Add(skill);
  }

  public void LevelUpExp(GameManager GM)
  {
    this.level += 1;

    //Determine amount of exp that was required for last level
    double diff = this.expNext - this.expLast;

    //Shift exp level window
    this.expLast = this.expNext;

    //Determine amount of exp to level up   
    if (this.level == 2)
    {
      this.expNext += (diff * 2);
    }
    else if (this.level == 3)
    {
      this.expNext += (diff * 1.8);
    }
    else if (this.level == 4)
    {
      this.expNext += diff * 1.6;
    }
    else if (this.level <= 10)
    {
      this.expNext += diff * 1.4;
    }
    else if (this.level <= 20)
    {
      this.expNext += diff * 1.35;
    }
    else if (this.level <= 30)
    {
      this.expNext += diff * 1.3;
    }
    else if (this.level <= 40)
    {
      this.expNext += diff * 1.25;
    }
    else if (this.level <= 50)
    {
      this.expNext += diff * 1.22;
    }
    else if (this.level <= 60)
    {
      this.expNext += diff * 1.2;
    }
    else if (this.level <= 70)
    {
      this.expNext += diff * 1.18;
    }
    else if (this.level <= 80)
    {
      this.expNext += diff * 1.15;
    }
    else if (this.level <= 90)
    {
      this.expNext += diff * 1.13;
    }
    else
    {
      this.expNext += diff * 1.11;
    }

    //RNG to pick stats going up
    foreach (Stats stat in Enum.GetValues(typeof(Stats)))
    {
      // These two values are aggregates rather than real stats, and GetStat would have nothing to
      // return for them.
      if (stat == Stats.all || stat == Stats.none)
        continue;
      this.GetStat(stat).LevelupStatGain(this, this.passiveAbility);
    }
    this.UpdateModifiedStats(GM);

    GM.player.GainResource(ResourceType.particles, 1, GM, false, false);
    this.CalculateTalentPoints(GM);
    GM.cheevManager.CheckCheevProgress(510, 0);
  }

  //Talent level up section
  public void LevelUpTalent(Talent talent, int cost, GameManager GM)
  {
    this.talentPointsUsed += cost;

    talent.LevelUp();
    talent.GetTalentBonus(this, false, 0);
    this.UpdateModifiedStats(GM);
  }

  public bool NeedsHealed()
  {
    // Dead heroes never count as needing healing.
    if (this.status == CombatStatus.dead) return false;

    if (this.GetStat(Stats.maxHP).CurrentPercentage() <= this.healThreshold)
      return true;

    return false;
  }

  public StatusEffect RandomBattleStatusEffect(bool positive, GameManager GM, float duration)
  {
    StatusEffect effect;
    if (positive)
      effect = new StatusEffect(StatusEffects.randomPositive, duration);
    else
      effect = new StatusEffect(StatusEffects.randomNegative, duration);

    this.ApplyStatusEffect(effect, this.GetEffectiveStat(Stats.mulletude, GM), GM);
    return effect;
  }

  public void RandomName()
  {
    this.name = RandomGenerators.GetRandomName();
  }

  public void ReloadEquippedSkills()
  {
    foreach (EquippedSkillHolder holder in this.combatSkills)
    {
      if (holder.skill != null && holder.skill.id > 0)
      {
        holder.skill = this.GetSkill(holder.skill.id);
      }
    }
  }

  /// <summary>
  /// Non-permanent talents drop to level -1, and only ids 0 to 3 stay unlocked. A permanent talent
  /// above level 0 keeps its unlock cost plus one per-level cost in the used points.
  /// </summary>
  public void ResetAllTalents()
  {
    //Reset all talents
    int num = 0;
    Talent talentToRemove = null;
    foreach (Talent talent in this.talents)
    {
      TalentData data = TalentDatabase.GetTalentData(talent.id);

      if (data == null)
      {
        talentToRemove = talent;
      }
      else if (data.permanent == false)
      {
        talent.level = -1; //0 is invalid (unused flag)
        if (talent.id > 3)
        {
          talent.unlocked = false;
        }
        else
        {
          talent.unlocked = true;
        }
        talent.GetTalentBonus(this, false, 0);
      }
      else if (talent.level > 0)
      {
        num += data.unlockCost + data.perLevelCost;
      }
      else
      {
        talent.unlocked = false;
      }

    }
    // Removal happens after the loop because the list cannot change during foreach. If several
    // talents lack data, only the last one found is removed.
    if (talentToRemove != null) this.talents.Remove(talentToRemove);

    this.talentPointsUsed = num;
    this.talentResetCountdown = 0;
  }

  public void ResetRezClock()
  {
    // Six hours in seconds, which is 21600.
    this.rezResetClock = 6 * 3600;
  }

  public void RollInitialStats(double topEndBonus, double bonus)
  {
    // The minimums are fixed and only the maximums scale with the starting-stat bonus. topEndBonus
    // feeds the weighting.
    double hp = CustomFunctions.RandomWeightedTowardsMedian(38, 55 * bonus, 0, topEndBonus);
    double ap = CustomFunctions.RandomWeightedTowardsMedian(7, 16 * bonus, 0, topEndBonus);
    double attack = CustomFunctions.RandomWeightedTowardsMedian(7, 15 * bonus, 0, topEndBonus);
    double defense = CustomFunctions.RandomWeightedTowardsMedian(7, 16 * bonus, 0, topEndBonus);
    double spirit = CustomFunctions.RandomWeightedTowardsMedian(7, 16 * bonus, 0, topEndBonus);
    double intelligence = CustomFunctions.RandomWeightedTowardsMedian(7, 15 * bonus, 0, topEndBonus);
    double agility = CustomFunctions.RandomWeightedTowardsMedian(6, 13 * bonus, 0, topEndBonus);
    double perception = CustomFunctions.RandomWeightedTowardsMedian(7, 15 * bonus, 0, topEndBonus);
    double luck = CustomFunctions.RandomWeightedTowardsMedian(5, 17 * bonus, 0, topEndBonus);
    double aptitude = CustomFunctions.RandomWeightedTowardsMedian(7, 15 * bonus, 0, topEndBonus);
    double mulletude = CustomFunctions.RandomWeightedTowardsMedian(6, 16 * bonus, 0, topEndBonus);

    this.stats.Clear();
    this.stats = new List<Stat>
    {
      new Stat(Stats.maxHP, hp),
      new Stat(Stats.maxAP, ap),
      new Stat(Stats.attack, attack),
      new Stat(Stats.defense, defense),
      new Stat(Stats.spirit, spirit),
      new Stat(Stats.intelligence, intelligence),
      new Stat(Stats.agility, agility),
      new Stat(Stats.luck, luck),
      new Stat(Stats.mulletude, mulletude),
      new Stat(Stats.aptitude, aptitude),
      new Stat(Stats.perception, perception)
    };
  }

  public void SetClass(int id, GameManager GM)
  {
    currentClass = GetClass(id);
    //Set specified stats
    ClassData data = ClassDatabase.GetClass(id);
    this.attackStat = data.damageStat;
    this.defendStat = data.defendingStat;

    EquippedSkillHolder equippedSkillHolder = this.GetEquippedSkillHolder(0);
    // Slot 0 is reserved for the class default skill, which needs class level 2. Below that the
    // slot is emptied.
    if (this.currentClass.level >= 2)
    {
      equippedSkillHolder.LoadSkill(this.currentClass.ReturnDefaultSkill(this, GM), 5.1f);
    }
    else
      equippedSkillHolder.ClearSkill();

    // Only a hero that has aged, meaning an existing hero rather than one being constructed,
    // becomes the selected hero when its class changes.
    if (this.heroAge > 0)
    {
      GM.heroManager.selectedHero = this;
      if (id > 0)
      {
        GM.skillManager.BalanceCastPercentages(9); //Missing power skill chance in DB ID#
      }
    }
  }

  public void SetInitialCastChances()
  {
    float total = 0;
    int count = 0;
    foreach(EquippedSkillHolder holder in this.combatSkills)
    {
      if(holder.skill != null)
      {
        total += holder.castPercentage;
        count += 1;
      }
    }

    // Chances are spread only when every equipped slot is at zero. Example: three skills get 0.333
    // each.
    if(count > 0 && total == 0)
    {
      foreach(EquippedSkillHolder holder in this.combatSkills)
      {
        if (holder.skill != null)
        {
          holder.castPercentage = (1f / count);
        }
      }
    }
  }

  public void SetItemWindupDelay(ItemData data)
  {
    // Stance 3 makes item use 1.2 times faster, and the passive divides the delay again by 1 plus
    // its value. Example: a useSpeed of 6 becomes 5, and then 4 with a 0.25 passive.
    if (this.currentBattleStance == 3)
      this.useItemDelayMax = data.useSpeed / 1.2f;
    else
      this.useItemDelayMax = data.useSpeed;

    if (this.passiveAbility.passiveType == HeroPassiveType.fasterItems)
      this.useItemDelayMax = this.useItemDelayMax / (1 + (float)this.passiveAbility.value);

    this.useItemDelay = this.useItemDelayMax;
  }

  public void SetSkillWindupDelay(Skill skill, SkillData data, GameManager GM)
  {
    float talentBonusSpeed = (float)this.GetTalent(31).calculatedValue; //Worth up to 50% faster speed from talents
    talentBonusSpeed += (float)this.GetPropertyValue(GlobalModTypes.skillSpeed, ModType.percent); //Worth up to 50% faster speed from equipment

    this.actionDelayMax = skill.GetWindupDelay(data, GM) / talentBonusSpeed;

    // Being inspired shortens the skill windup by 25%.
    if (this.CheckSpecificStatus(StatusEffects.inspired) > 0)
    {
      this.actionDelayMax *= 0.75f;
    }

    if (this.passiveAbility.passiveType == HeroPassiveType.fasterSkills)
      this.actionDelayMax = this.actionDelayMax / (1 + (float)this.passiveAbility.value);

    this.actionDelay = this.actionDelayMax;
  }

  public void SyncHeroBooks(GameManager GM)
  {
    GameFeature libFeature = GM.player.GetFeature(Feature.library);

    if (libFeature.unlocked)
    {
      // Reader assignments are copied from the first hero in the player's list.
      foreach (Book book in GM.player.heroes[0].books)
      {
        Book myBook = this.GetBook(book.id);
        myBook.hero_reader_id = book.hero_reader_id;
      }
    }
  }

  public void UpdateModifiedStats(GameManager GM)
  {
    ClassData classData = ClassDatabase.GetClass(this.currentClass.id);

    double globalBonus = 1; //Remnants of one hero vigor bonus, but additive to all stats
    double statMod = 1;
    double talentBonus = 1;

    //Start by clearing all equipment stats

    foreach (Stats statName in Enum.GetValues(typeof(Stats)))
    {
      if (statName == Stats.all || statName == Stats.none) continue;

      Stat statToReset = this.GetStat(statName);
      // Equipment stats must be cleared first, because BuildPropertyPool re-adds every item's
      // attributes to the stats through AddStatsFromItem. Skipping this would stack the equipment
      // stats on each recalculation.
      statToReset.ResetEquipmentStats();
    }

    this.BuildPropertyPool();

    //Loop thru equipped armors modifiers and apply to matching stat (global and equipment mods should all be after this)
    foreach (SpecialProperty prop in this.propertyPool)
    {
      if (prop.modType == ModType.flat)
      {
        if (prop.bonus == GlobalModTypes.attack)
          this.GetStat(Stats.attack).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.defense)
          this.GetStat(Stats.defense).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.intelligence)
          this.GetStat(Stats.intelligence).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.spirit)
          this.GetStat(Stats.spirit).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.agility)
          this.GetStat(Stats.agility).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.aptitude)
          this.GetStat(Stats.aptitude).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.perception)
          this.GetStat(Stats.perception).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.luck)
          this.GetStat(Stats.luck).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.mulletude)
          this.GetStat(Stats.mulletude).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.maxAP)
          this.GetStat(Stats.maxAP).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.maxHP)
          this.GetStat(Stats.maxHP).ApplyProperty(prop);
      }
    }

    foreach (SpecialProperty prop in this.propertyPool)
    {
      if (prop.modType == ModType.percent)
      {
        //Just doing a lazy copypasta here and only exacting the percent bonuses
        if (prop.bonus == GlobalModTypes.attack)
          this.GetStat(Stats.attack).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.defense)
          this.GetStat(Stats.defense).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.intelligence)
          this.GetStat(Stats.intelligence).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.spirit)
          this.GetStat(Stats.spirit).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.agility)
          this.GetStat(Stats.agility).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.aptitude)
          this.GetStat(Stats.aptitude).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.perception)
          this.GetStat(Stats.perception).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.luck)
          this.GetStat(Stats.luck).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.mulletude)
          this.GetStat(Stats.mulletude).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.maxAP)
          this.GetStat(Stats.maxAP).ApplyProperty(prop);
        else if (prop.bonus == GlobalModTypes.maxHP)
          this.GetStat(Stats.maxHP).ApplyProperty(prop);
      }
    }

    // Get the additional multiplier from blacksmithing and bonuses from that skillset

    Talent talent = this.GetTalent(68);
    double blacksmithingBonus = 1.0;

    // Without the talent the term is 1.0. With it the term becomes (value - 1) times the
    // blacksmith feature level. Either way it is added to the book bonus rather than multiplied.
    if (talent.level > 0)
      blacksmithingBonus = ((talent.calculatedValue - 1) * GM.player.GetFeature(Feature.blacksmith).level);

    double intToAttack = this.GetTalent(71).calculatedValue - 1;

    //Some temp values for bonuses
    double bookBonus = GetBookBonus(522, GM.libraryManager.globalStudyEffectBonus);
    // maxAP passes 1 plus the garden value, while maxHP and spirit pass the raw garden value. The
    // two forms are not interchangeable when moving code between stats.
    double gardenBonus = 1 + GM.player.garden.GetUpgradeBonusValue(GlobalModTypes.maxAP);

    Stat stat = this.GetStat(Stats.maxAP); //MAX AP
    stat.CalculateStat(this.GetTalent(7).calculatedValue, classData.GetModValue(Stats.maxAP, this.currentClass.level),
        0, blacksmithingBonus + bookBonus, gardenBonus);

    bookBonus = GetBookBonus(521, GM.libraryManager.globalStudyEffectBonus);
    stat = this.GetStat(Stats.maxHP); //MAX HP
    gardenBonus = GM.player.garden.GetUpgradeBonusValue(GlobalModTypes.maxHP);
    stat.CalculateStat(this.GetTalent(10).calculatedValue,classData.GetModValue(Stats.maxHP, this.currentClass.level),
        0, blacksmithingBonus + bookBonus, gardenBonus);

    bookBonus = GetBookBonus(516, GM.libraryManager.globalStudyEffectBonus);
    stat = this.GetStat(Stats.agility); //AGILITY
    talentBonus = 1;
    stat.CalculateStat(talentBonus, classData.GetModValue(Stats.agility, this.currentClass.level),
        0, blacksmithingBonus + bookBonus, 1);

    bookBonus = GetBookBonus(520, GM.libraryManager.globalStudyEffectBonus);
    stat = this.GetStat(Stats.perception); //PERCEPTION
    // otherTalentBonus carries over into the following stats until it is reassigned. Mulletude
    // reuses the perception value, luck reuses the aptitude value and defense reuses the attack
    // value, so reordering these blocks changes results.
    double otherTalentBonus = this.GetTalent(58).calculatedValue;
    stat.CalculateStat(this.GetTalent(0).calculatedValue, classData.GetModValue(Stats.perception, this.currentClass.level),
        otherTalentBonus, blacksmithingBonus + bookBonus, 1);

    bookBonus = GetBookBonus(519, GM.libraryManager.globalStudyEffectBonus);
    stat = this.GetStat(Stats.mulletude); //MULLETUDE
    talentBonus = 1; //used to talent here, shifted it
    stat.CalculateStat(talentBonus, classData.GetModValue(Stats.mulletude, this.currentClass.level),
        otherTalentBonus, blacksmithingBonus + bookBonus, 1);

    bookBonus = GetBookBonus(518, GM.libraryManager.globalStudyEffectBonus);
    stat = this.GetStat(Stats.aptitude); //APTITUDE
    otherTalentBonus = this.GetTalent(95).calculatedValue;
    talentBonus = this.GetTalent(1).calculatedValue;
    stat.CalculateStat(talentBonus, classData.GetModValue(Stats.aptitude, this.currentClass.level),
        otherTalentBonus, blacksmithingBonus + bookBonus, 1);

    bookBonus = GetBookBonus(517, GM.libraryManager.globalStudyEffectBonus);
    stat = this.GetStat(Stats.luck); //LUCK
    talentBonus = this.GetTalent(42).calculatedValue;
    stat.CalculateStat(talentBonus, classData.GetModValue(Stats.luck, this.currentClass.level),
        otherTalentBonus, blacksmithingBonus + bookBonus, 1);

    bookBonus = GetBookBonus(512, GM.libraryManager.globalStudyEffectBonus);
    Stat attackStat_ = this.GetStat(Stats.attack); //ATTACK
    Stat intTemp = this.GetStat(Stats.intelligence);
    otherTalentBonus = this.GetTalent(46).calculatedValue;
    talentBonus = this.GetTalent(3).calculatedValue;
    // Attack and intelligence each read the other's baseValue, not its calculated value, so
    // computing one first does not feed into the other.
    attackStat_.CalculateStat(talentBonus, classData.GetModValue(Stats.attack, this.currentClass.level), otherTalentBonus,
        intTemp.baseValue * intToAttack + blacksmithingBonus + bookBonus, 1);

    bookBonus = GetBookBonus(513, GM.libraryManager.globalStudyEffectBonus);
    stat = this.GetStat(Stats.defense); //DEFENSE
    talentBonus = this.GetTalent(11).calculatedValue;
    stat.CalculateStat(talentBonus, classData.GetModValue(Stats.defense, this.currentClass.level),
        otherTalentBonus, blacksmithingBonus + bookBonus, 1);

    bookBonus = GetBookBonus(514, GM.libraryManager.globalStudyEffectBonus);
    //INT
    otherTalentBonus = this.GetTalent(113).calculatedValue;
    talentBonus = this.GetTalent(2).calculatedValue;
    intTemp.CalculateStat(talentBonus, classData.GetModValue(Stats.intelligence, this.currentClass.level),
        otherTalentBonus, attackStat_.baseValue * intToAttack + blacksmithingBonus + bookBonus, 1);

    bookBonus = GetBookBonus(515, GM.libraryManager.globalStudyEffectBonus);
    gardenBonus = GM.player.garden.GetUpgradeBonusValue(GlobalModTypes.spirit); //SPIRIT
    stat = this.GetStat(Stats.spirit);
    talentBonus = this.GetTalent(8).calculatedValue;

    //calculates bonus for the +% passive given to other spirits
    foreach (Hero hero in GM.player.heroes)
    {
      if (hero.currentClass.id == 2 && hero.id != this.id)
      {
        globalBonus += hero.currentClass.level * ClassDatabase.GetClass(hero.currentClass.id).passiveBaseEffect;
      }
    }

    talentBonus *= globalBonus;
    stat.CalculateStat(talentBonus, classData.GetModValue(Stats.spirit, this.currentClass.level),
        otherTalentBonus, blacksmithingBonus + bookBonus, gardenBonus); //end of spirit
  }

  public void UnlockClass(int id)
  {
    HeroClass c = this.GetClass(id);
    if (c != null)
    {
      c.level = 1;
    }
  }

  public void ValidateBookList(LibraryManager libraryManager)
  {
    foreach(int book_id in libraryManager.heroBookIdList)
    {
      Book book = this.GetBook(book_id);

      // GetBook has already added any missing hero-type book, so a null here means the id's book
      // data is not hero type.
      if(book == null) //If the hero doesn't have a book, give it to them
      {
        book = new Book(BookDatabase.GetBookData(book_id));
        this.books.Add(book);
      }
    }
  }

  public StatusEffect WorstStatusEffect()
  {
    StatusEffect worstStatus = null;
    float worstTimeTillExpiry = 0;
    // Picks the negative effect with the most time left, keeping the first one on ties. Returns
    // null if there are no negative effects.
    foreach (StatusEffect stat in this.statusEffects)
    {
      if (stat.durationLeft > worstTimeTillExpiry && !stat.positive)
      {
        worstTimeTillExpiry = stat.durationLeft;
        worstStatus = stat;
      }
    }

    return worstStatus;
  }
}

/*
 * Runs battles during exploration as a stream of fixed ticks. StartCombat sets inCombat, creates
 * or reuses the active event and gives opening statuses to both sides. Update gathers frame time
 * into ticks, and each tick advances the reward countdown, any queued intervention, roamer damage
 * and fleeing, then every hero, every combat helper and every enemy. Heroes and enemies both
 * attack through AttackCharacter, which combines the hit roll from CheckForHitStrengthorMiss, the
 * CalculateDamage curve, stances, talents and status multipliers before applying damage and side
 * effects. Victory goes through EndCombat(true) and ShowRewardWindow, whose countdown then ends in
 * ConcludeBattle; defeat goes through CheckForDefeat into EndCombat(false).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Holds all battle state for the explore party. Start, Update and most helpers dereference GM and
/// the UI references without null checks, so these public fields must be assigned before the
/// component starts.
/// </summary>
public class Combat : MonoBehaviour
{
    [Header("Time variables")]
    public float combatTickPeriod = 0.05f;
    /// <summary>
    /// Accumulates frame time only while inCombat is set. It is cleared after every processed step
    /// and by ConcludeBattle.
    /// </summary>
    public float combatTickTime;
    /// <summary>
    /// Copied into rewardsTimerLeft by ShowRewardWindow, so it sets how long the reward window
    /// stays open before ConcludeBattle runs.
    /// </summary>
    public float rewardsTimerMax = 4f;
    /// <summary>
    /// While this is above zero, Update only counts down the reward window and skips all fighting.
    /// Reaching zero or below ends the battle through ConcludeBattle.
    /// </summary>
    public float rewardsTimerLeft = 0f;

    /// <summary>
    /// Master gate for the tick loop. Update clears it when there is no active event, and
    /// ConcludeBattle and the non-portal defeat path in EndCombat clear it too.
    /// </summary>
    public bool inCombat = false;
    /// <summary>
    /// When set, each step runs the flee countdown instead of roamers, hero actions and helpers,
    /// while enemies keep acting in the same step.
    /// </summary>
    public bool attemptingToFlee = false;

    public GameManager GM;
    public ExecuteSkills executeSkills;
    public UseItem useItem;
    public DungeonManager dungeonManager;
    public Party exploreParty;

    public GameObject combatRoamer;
    public GameObject rewardWindow;

    /// <summary>
    /// Weighted pool of roamer type strings filled by SetupOnStartup with 21 entries: 4
    /// combatDefend; 3 each of combatAttack, combatHeal, combatDelay and combatNegStatus; 2 each of
    /// combatCrit and combatAP; and 1 combatBomb. GenerateCombatRoamer takes index 0 after Shuffle,
    /// so these counts act as weights, and the strings must match the branches in
    /// ClickCombatRoamer.
    /// </summary>
    readonly List<string> possibleRoamers = new List<string>();

    /// <summary>
    /// Skill definitions that GetSkillData searches by id whenever a hero or an enemy queues a
    /// skill.
    /// </summary>
    public List<SkillData> skillData = new List<SkillData>(){};
    public List<EnemyData> enemyData = new List<EnemyData>(){};

    [Header("Battle Variables")]
    public Enemy currentTargetedEnemy = null;

    [Header("Battle Backgrounds")]
    public Image combatBattleBackground;

    [Header("Intervention Panel")]
    public Intervention selectedIntervention = null;
    /// <summary>
    /// The intervention that Intervene carries out when interventionCountdown reaches zero.
    /// CancelIntervention clears it.
    /// </summary>
    public Intervention queuedIntervention = null;
    /// <summary>
    /// Counts down by the raw tick time, without the explore boost or game speed that hero timers
    /// use, so its delay is close to real seconds.
    /// </summary>
    public float interventionCountdown = 0f;
    /// <summary>
    /// The starting value of the countdown, kept so the queued icon can show progress as a
    /// fraction.
    /// </summary>
    public float interventionCountdownMax = 0f;

    public GameObject interventionPanel;
    public GameObject queuedInterventionPanel;

    public Image queuedInterventionImage;
    /// <summary>
    /// interventionImage, InterventionIcon and interventionButton are indexed with the same counter
    /// in ShowInterventionWindow, and interventionFrame is indexed by intervention id in
    /// SelectIntervention. The other arrays need at least as many entries as interventionImage.
    /// </summary>
    public Image[] interventionImage;
    public Sprite[] InterventionIcon;
    public Image[] interventionFrame;
    public Button[] interventionButton;
    public Button interveneButton;

    public TextMeshProUGUI interventionName;
    public TextMeshProUGUI interventionDescription;
    public TextMeshProUGUI interventionCost;
    public TextMeshProUGUI interventionDelay;
    public TextMeshProUGUI interventionsRemaining;
    public TextMeshProUGUI interventionsMax;
    public TextMeshProUGUI nextInterventionTimeText;

    /// <summary>
    /// SelectIntervention swaps these two sprites on interventionFrame to show which intervention
    /// is selected.
    /// </summary>
    public Sprite selectedFrame;
    public Sprite unselectedFrame;

    [Header("Battle Rewards Box")]
    public TextMeshProUGUI rewardsTimerText;
    public TextMeshProUGUI rewardsHeaderText;
    public TextMeshProUGUI rewardXPDetailsText;
    public TextMeshProUGUI rewardsClickHintText;

    public Transform combatRewardsBoxHolder;
    /// <summary>
    /// Filled in Start from the children of combatRewardsBoxHolder. ShowRewardWindow addresses
    /// indexes 0 to 15, so the holder must contain at least 16 slots.
    /// </summary>
    public InventorySlot[] combatRewardBoxes;

    /// <summary>
    /// One XP panel and one text per party position. HideRewardWindow and ShowRewardWindow use
    /// indexes up to 4, so both arrays need five entries.
    /// </summary>
    public GameObject[] xpBox;
    public TextMeshProUGUI[] xpTextBox;

    /// <summary>
    /// Seconds of tick time until the next random roamer spawns, counted down only while not
    /// fleeing. EndCombat sets it to 99999 so no roamer spawns until StartCombat schedules a new
    /// one.
    /// </summary>
    float nextCombatRoamerTime = 0f;
    /// <summary>
    /// Set when an attack roamer is clicked. Once delayUntilRoamerDamage has run out in tick time,
    /// one damage value is applied to every living enemy and this flag is cleared.
    /// </summary>
    bool waitingForRoamerDamage = false;
    /// <summary>
    /// Remaining tick time before the roamer strike lands. ClickCombatRoamer sets it to 1 and
    /// EndCombat clears it.
    /// </summary>
    float delayUntilRoamerDamage = 0f;

    /// <summary>
    /// The most recently spawned roamer. ShowRewardWindow destroys it so no roamer stays clickable
    /// on the reward screen.
    /// </summary>
    public Fade currentCombatRoamer = null;

    [Header("Running away stuff")]
    public GameObject runningAway;
    public Image fleeButtonImage;
    /// <summary>
    /// Fill image that grows from 0 to 1 as the flee timer runs down.
    /// </summary>
    public Image fleeHourglass;

    // Start is called before the first frame update
    public void Start()
    {
        // GetComponentsInChildren returns components in hierarchy order, so reward slot indexes
        // follow the child order under the holder.
        combatRewardBoxes = combatRewardsBoxHolder.GetComponentsInChildren<InventorySlot>();
        // Sets the initial caption of the flee button. EndCombat restores the same caption after
        // each victory.
        GM.exploreManager.fleeButtonText.text = "Return\n\nTo Base";
    }

    /// <summary>
    /// Must run once before any random roamer is generated, because GenerateCombatRoamer reads
    /// index 0 of possibleRoamers. A second call would duplicate every entry, which keeps the
    /// weights the same but doubles the list.
    /// </summary>
    public void SetupOnStartup()
    {
        // Caches the explore party. GetItemToUse reads this cached reference for its heal, AP and
        // status lists.
        exploreParty = GM.heroManager.GetParty(Activities.explore);
        // The loop counts here fix the roamer weights described on possibleRoamers, 21 entries in
        // total.
        for (int i = 0; i < 3; i++)
        {
            possibleRoamers.Add("combatAttack");
        }
        possibleRoamers.Add("combatBomb");
        for (int i = 0; i < 2; i++)
        {
            possibleRoamers.Add("combatCrit");
        }
        for (int i = 0; i < 4; i++)
        {
            possibleRoamers.Add("combatDefend");
        }
        for (int i = 0; i < 3; i++)
        {
            possibleRoamers.Add("combatHeal");
        }
        for (int i = 0; i < 2; i++)
        {
            possibleRoamers.Add("combatAP");
        }
        for (int i = 0; i < 3; i++)
        {
            possibleRoamers.Add("combatDelay");
        }
        for (int i = 0; i < 3; i++)
        {
            possibleRoamers.Add("combatNegStatus");
        }
    }

    /// <summary>
    /// Linear search by id with List.Find, which returns the type's default value when no entry
    /// matches. The lambda parameter hides the skillData field inside its body.
    /// </summary>
    public SkillData GetSkillData(int id)
    {
        return skillData.Find(delegate (SkillData skillData) { return skillData.id == id; });
    }

    /// <summary>
    /// Runs every frame, but battle logic only runs on frames where combatTickTime has reached
    /// combatTickPeriod. Inside a step the order is: reward countdown or (intervention, roamer
    /// strike, flee or heroes and helpers, then enemies), then UI refresh, duration and run-away
    /// cleanup.
    /// </summary>
    public void Update()
    {
        // While the game is paused, time does not accumulate, so pausing cannot build up a large
        // step.
        if (GM.gameIsRunning == false) return;

        //This is stopping infinite combat bugs. There's something not right
        if (GM.exploreManager.activeEvent == null) inCombat = false;

        // Time only builds up in combat, so time spent outside combat never carries over into the
        // first step.
        if (inCombat)
        {
            combatTickTime += Time.deltaTime;
        }

        //BIG LOOP HERE - going through combat ticks
        if (inCombat && combatTickTime >= combatTickPeriod)
        {
            // A second guard, because code earlier in the same frame may have cleared the active
            // event; it returns before combatTickTime is reset.
            if (GM.exploreManager.activeEvent == null) return;

            //ticks every 0.05 secnods. In reality, the timer goes slightly higher than this, so make a mental adjustment, or just count this as the number of ticks instead.

            //REWARD WINDOW TIME
            if (rewardsTimerLeft > 0f)
            {
                // The reward countdown scales with the explore boost speed but not with gameSpeed.
                // Adding 0.49 before formatting with F0 makes the display act close to a ceiling:
                // 2.3 left shows "3", and 2.0 left shows "2".
                rewardsTimerLeft -= combatTickTime * (float)GM.player.GetExploreBoostSpeed();
                rewardsTimerText.text = (rewardsTimerLeft + .49f).ToString("F0");

                if (rewardsTimerLeft <= 0f)
                {
                    // ConcludeBattle clears inCombat and the active event, so nothing further runs
                    // for this battle.
                    ConcludeBattle();
                }
            }

            //NOT REWARD TIME
            else
            {
                //Interventions
                if (interventionCountdown > 0)
                {
                    // Uses the unscaled tick, unlike hero and enemy timers, so interventions land
                    // after about the delay shown in the panel.
                    interventionCountdown -= combatTickTime;
                    // Fill rises from 0 to 1. For example, a maximum of 4 with 1 left gives 0.75.
                    queuedInterventionImage.fillAmount = 1 - (interventionCountdown / interventionCountdownMax);
                    if (interventionCountdown <= 0)
                    {
                        // Intervene reads queuedIntervention, which QueueIntervention set when
                        // this countdown started.
                        Intervene();
                    }
                }

                if (waitingForRoamerDamage)
                {
                    delayUntilRoamerDamage -= combatTickTime;
                    if (delayUntilRoamerDamage <= 0)
                    {
                        // A single damage value is computed from one random hero's attack against
                        // one random living enemy's defense, then the same amount is applied to
                        // every living enemy. With no living enemy the damage is 0.
                        Hero randomHero = GM.heroManager.GetParty(Activities.explore).RandomPartyHero();
                        Enemy randomEnemy = GetRandomEnemyToAttack();
                        double roamerDamage = randomEnemy == null ? 0 : CalculateDamage(randomHero.GetEffectiveStat(Stats.attack, GM),
                            randomEnemy.GetEffectiveStat(Stats.defense, GM));

                        foreach(Enemy enemy in GM.exploreManager.activeEvent.battle.battleEnemies)
                        {
                            if (enemy.status != CombatStatus.dead)
                            {
                                // DamageType.roamer tags this damage separately from regular,
                                // splash and intervention damage.
                                enemy.TakeDamage(roamerDamage, false, DamageType.roamer, GM, enemy.enemyData);
                                GM.exploreUI.DamageCharacter(enemy, roamerDamage);
                            }
                        }

                        // Clearing the flag makes each click land at most once, however many
                        // visual roamers it spawned.
                        waitingForRoamerDamage = false;
                    }
                }

                //FLEEING OR IN COMBAT
                if (attemptingToFlee)
                {
                    // The flee timer runs in unscaled tick time. The hourglass shows the fraction
                    // used, 1 − remaining / max.
                    if (GM.exploreManager.currentFleeTimer > 0f)
                    {
                        GM.exploreManager.currentFleeTimer -= combatTickTime;
                        fleeHourglass.fillAmount = 1 - (GM.exploreManager.currentFleeTimer / GM.exploreManager.maxFleeTimer);
                    }
                    else
                    {
                        // The flee succeeds when the roll is above fleeBaseChance, so that value
                        // is really the chance of failing. A larger fleeSuccessChance modifier
                        // lowers it, and each map completion multiplies it by 0.99. For example,
                        // 0.5 with 100 completions becomes 0.5 × 0.366 ≈ 0.183, about an 82%
                        // escape, and boss fights multiply the failure chance by 1.25.
                        float fleeRoll = UnityEngine.Random.Range(0f, 1f);
                        float fleeBaseChance = 0.5f / (float)GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.fleeSuccessChance, GM).calcMultValue;
                        fleeBaseChance *= (float)System.Math.Pow(.99, GM.player.curMap.metrics.GetMetricValue(MetricType.completions));
                        
                        if (GM.exploreManager.activeEvent.eventType == EventType.miniboss) fleeBaseChance *= 1.1f;
                        else if (GM.exploreManager.activeEvent.eventType == EventType.boss) fleeBaseChance *= 1.25f;

                        if (fleeRoll > fleeBaseChance)
                        {
                            // On success the mullets lost by fleeing are added to the event's
                            // rewards as a negative amount, and the reward window opens in
                            // run-away mode.
                            GM.exploreManager.activeEvent.AddResourceToRewards(ResourceType.mullets, -1 *
                                GM.player.CalculateMulletsDroppedWhileFleeing(GM));
                            ShowRewardWindow(true);
                            attemptingToFlee = false;
                        }
                        else
                        {
                            // A failed roll only shows a message. The attempt still ends below, so
                            // the player has to start a new flee to try again.
                            GM.exploreManager.ExploreMessage("You tried to run but... " + RandomGenerators.GetRejection(),
                                fleeButtonImage.sprite);
                        }

                        // Both outcomes end the attempt and hide the panel, so each flee gets
                        // exactly one roll once its timer expires.
                        attemptingToFlee = false;
                        runningAway.SetActive(false);
                    }
                }
                else
                {
                    // Roamers only count down and spawn while the party is not fleeing.
                    nextCombatRoamerTime -= combatTickTime;
                    if(nextCombatRoamerTime <= 0)
                    {
                        GenerateCombatRoamer();
                        // Schedules the next spawn 0 to 10 seconds of tick time away, most often
                        // near 5.
                        SetNextCombatRoamerTime();
                    }

                    //TICK UP STATUS EFFECTS - BOSS CHECK
                    int heroSlotToFlash = 1;
                    // The hero loop runs only when an event exists, because its actions read the
                    // event's battle lists.
                    if(GM.exploreManager.activeEvent != null)
                    {
                        //First, go through the heroes
                        foreach (Hero hero in GM.exploreManager.activeEvent.battle.battleHeroes)
                        {
                            //DEAD CHECK
                            if (hero.status != CombatStatus.dead)
                            {
                                //This would be upgraded by index card combining. Library skills would also upgrade this.
                                float combatIterationTic = combatTickTime * (float)GM.player.GetExploreBoostSpeed() * 
                                    GM.gameSpeed * hero.GetExploreSpeedStatusMod();

                                //SLEEP CHECK
                                if (hero.CheckSpecificStatus(StatusEffects.sleep) > 0)
                                {
                                    // The hero's step above is tick × explore boost × gameSpeed ×
                                    // the hero's speed status modifier; for example 0.05 × 2 × 1 ×
                                    // 1 = 0.1. Sleep sets it to 0, so the item, action and battle
                                    // timers all freeze.
                                    combatIterationTic = 0f;
                                }
                                else
                                {
                                    //STONED AND FROZEN CHECK
                                    if (hero.CheckSpecificStatus(StatusEffects.stoned) > 0)
                                    {
                                        // Stone divides the step by 5, and frozen by a further
                                        // 1.5. With both, a 0.1 step becomes about 0.0133.
                                        combatIterationTic /= 5f;
                                    }

                                    if (hero.CheckSpecificStatus(StatusEffects.frozen) > 0)
                                    {
                                        combatIterationTic /= 1.5f;
                                    }
                                }

                                //no more status effects affect this beyond this point

                                //ITEM DELAY CHECK
                                if (hero.useItemDelay > 0)
                                {
                                    // Only one of the three timers advances per step, in priority
                                    // order: item windup, then skill windup, then the battle
                                    // timer. The regular attack timer waits while any windup is
                                    // pending.
                                    hero.useItemDelay -= combatIterationTic;
                                }

                                //ACTION DELAY CHECK (done by skills that delay. If a character is delaying, they cannot take an action)
                                else if (hero.actionDelay > 0)
                                {
                                    hero.actionDelay -= combatIterationTic;
                                }

                                //BATTLE TIMER CHECK - this timer doesn't affect enemy castings or using items
                                else if (hero.curBattleTimer > 0)
                                {
                                    // DecrementBattleTimer is used here rather than a direct
                                    // subtraction, unlike the two windup timers.
                                    hero.DecrementBattleTimer(combatIterationTic);
                                }

                                //SEE IF ANYBODY DIDN'T USE THEIR TOOLS WELL.
                                bool stunned = false;
                                // Berserk sets the strength of the regular attack to 1.25, and 1
                                // stays the default.
                                double berzerkValue = 1;
                                bool berzerked = false;
                                bool confused = false;

                                //ANYTHING THAT INHIBITS CHARACTER ACTIONS (doesn't stack with item windup or skill windup)
                                if(hero.curBattleTimer <= 0 && hero.actionDelay <= 0) {
                                    // These checks only run when the hero is ready to act, with
                                    // both the battle timer and the action delay at or below zero.
                                    // Fear triggers 40% of the time, restarts the battle timer and
                                    // drops any pending skill. Daze is rolled separately at 25%,
                                    // so both can fire in the same step.
                                    if (hero.CheckSpecificStatus(StatusEffects.fear) > 0)
                                    {
                                        //FEARED
                                        if (UnityEngine.Random.Range(0f, 1.0f) <= .4f)
                                        {
                                            hero.GetBattleSlot(GM.exploreUI).StatusTrigger(StatusEffects.fear);
                                            stunned = true;
                                            hero.curBattleTimer = hero.battleTimer;
                                            hero.pendingSkill = null;
                                        }
                                    }

                                    if (hero.CheckSpecificStatus(StatusEffects.dazed) > 0)
                                    {
                                        //DAZED
                                        if (UnityEngine.Random.Range(0f, 1.0f) <= .25f)
                                        {
                                            hero.GetBattleSlot(GM.exploreUI).StatusTrigger(StatusEffects.dazed);
                                            stunned = true;
                                            hero.curBattleTimer = hero.battleTimer;
                                            hero.pendingSkill = null;
                                        }
                                    }

                                    // Berserk is ignored for this step if fear or daze already
                                    // stunned the hero.
                                    if(hero.GetStatusEffect(StatusEffects.berzerk) != null && stunned == false)
                                    {
                                        berzerked = true;
                                        berzerkValue = 1.25;
                                    }

                                    if (hero.GetStatusEffect(StatusEffects.confused) != null)
                                    {
                                        confused = true;
                                    }
                                }

                                //ACTING
                                if (!stunned)
                                {
                                    // Tracks whether a pending skill fired this step, so the hero
                                    // does not also start a new action in the same step.
                                    bool hasPendingSkill = false;
                                    //USING SKILLS
                                    if (hero.actionDelay <= 0 && hero.pendingSkill != null && berzerked != true && confused == false && hero.pendingSkill.id > 0)
                                    {
                                        // The pending skill fires once its windup has run out.
                                        // Berserk and confusion block it, as does an id of 0 or
                                        // below.
                                        executeSkills.UseCombatSkill(hero);
                                        hasPendingSkill = true;
                                    }

                                    bool usingItem = false;
                                    //USING THINGS
                                    if (hero.useItemDelay <= 0 && berzerked == false && confused == false && hero.queuedBattleItemID > 0)
                                    {
                                        // A queued item is used once its windup reaches zero,
                                        // unless the hero is berserk or confused. An id of 0 or
                                        // below means no item is queued.
                                        useItem.UseItemInBattle(hero, false);
                                        usingItem = true;
                                    }

                                    //NORMAL ATTACK OR BASED ON HERO PRIORITIES
                                    if (hero.curBattleTimer <= 0 && hero.actionDelay <= 0 && hasPendingSkill == false && usingItem == false)
                                    {
                                        // Defending lasts only until the hero's next decision,
                                        // when the status goes back to waiting.
                                        if(hero.status == CombatStatus.defending)
                                        {
                                            hero.status = CombatStatus.waiting;
                                            hero.GetBattleSlot(GM.exploreUI).SetGuageToAttack();
                                        }

                                        Skill skillToUse = null;
                                        Item itemToUse = null;
                                        float doNothingChance = UnityEngine.Random.Range(0f, 1f);
                                        // The stance's DetermineAction gives the first choice. The
                                        // checks below can change skill or item into attack, but
                                        // never the other way round.
                                        BattleActions battleStance = GM.exploreManager.GetStance(hero.currentBattleStance).DetermineAction();

                                        if (berzerked || confused)
                                        {
                                            battleStance = BattleActions.attack;
                                        }
                                        else if (battleStance == BattleActions.skill)
                                        {
                                            // A skill turns into an attack when auto-skills are
                                            // off, the hero is sealed or has no equipped skills,
                                            // or, outside boss fights, when saveApForBoss is at
                                            // least the hero's current AP percentage. For example,
                                            // a threshold of 0.5 with AP at 40% saves the AP and
                                            // attacks instead.
                                            if (GM.player.autoSkills == false) battleStance = BattleActions.attack;
                                            else if (hero.CheckSpecificStatus(StatusEffects.seal) > 0) battleStance = BattleActions.attack;
                                            else if (hero.EquippedSkillCount() == 0) battleStance = BattleActions.attack;
                                            else if (GM.exploreManager.activeEvent.eventType != EventType.boss && hero.saveApForBoss >=
                                                hero.GetStat(Stats.maxAP).CurrentPercentage()) battleStance = BattleActions.attack;
                                        }
                                        else if (battleStance == BattleActions.item)
                                        {
                                            // Items turn into attacks when auto-items are off or
                                            // the hero is inept.
                                            if (GM.player.autoItems == false) battleStance = BattleActions.attack;
                                            else if (hero.CheckSpecificStatus(StatusEffects.inept) > 0) battleStance = BattleActions.attack;

                                            // In hidden maps a noItems modifier forces attacks.
                                            // CheckForModifier returning above −1 counts as the
                                            // modifier being present.
                                            if (GM.player.curMap.mapType == MapType.hidden && GM.exploreManager.curMapData.CheckForModifier(MapModifier.noItems) > -1)
                                            {
                                                battleStance = BattleActions.attack;
                                            }
                                        }

                                        if (battleStance == BattleActions.skill)
                                        {
                                            // The same check with noSkills, on hidden maps only.
                                            if (GM.player.curMap.mapType == MapType.hidden && GM.exploreManager.curMapData.CheckForModifier(MapModifier.noSkills) > -1)
                                            {
                                                battleStance = BattleActions.attack;
                                            }

                                            if (battleStance != BattleActions.attack)
                                            {
                                                // QueueSkillForUse spends the AP and starts the
                                                // windup now, and the skill itself fires in a later
                                                // step through the pending-skill branch. A null
                                                // skill or an id of 0 or below falls back to
                                                // attacking.
                                                skillToUse = hero.GetSkillToCast(GM);
                                                if (skillToUse == null) battleStance = BattleActions.attack;
                                                else if (skillToUse.id > 0)
                                                {
                                                    SkillData skillData = GetSkillData(skillToUse.id);
                                                    QueueSkillForUse(GM, skillToUse, skillData, hero);
                                                }
                                                else battleStance = BattleActions.attack;
                                            }
                                        }
                                        else if (battleStance == BattleActions.item)
                                        {
                                            // GetItemToUse goes through a fixed order of needs.
                                            // QueueItemForUse takes the item out of the bag at
                                            // queue time, not when it takes effect.
                                            itemToUse = GetItemToUse();
                                            if (itemToUse != null)
                                            {
                                                QueueItemForUse(itemToUse, hero);
                                            }
                                            else battleStance = BattleActions.attack;
                                        }

                                        if (battleStance == BattleActions.attack)
                                        {
                                            Character target;
                                            // A confused hero picks any living character, allies
                                            // included. Otherwise an enemy with the lure status is
                                            // chosen first.
                                            if (confused)
                                            {
                                                target = GetRandomConfusedTarget();
                                            }
                                            else
                                            {
                                                target = CheckForLureEnemy();
                                            }                                           

                                            if(target == null)
                                            {
                                                // The focus roll. With no marked enemy and neutral
                                                // modifiers the chance is 0.4, so 40% of attacks
                                                // follow combatPriority and 60% hit a random living
                                                // enemy. The global targetingQuality multiplier and
                                                // (1 + the hero's targetingQuality percent) scale
                                                // the chance.
                                                double attackTypeChance = CustomFunctions.GetRandomNumber(0, 1);
                                                double chanceOfChoosing;

                                                if (currentTargetedEnemy != null)
                                                {
                                                    chanceOfChoosing = 0.6667f * (float)GM.player.GetModifier(GlobalModTypes.targetingQuality, GM).calcMultValue *
                                                        (float)(1 + hero.GetPropertyValue(GlobalModTypes.targetingQuality, ModType.percent));
                                                }
                                                else
                                                {
                                                    chanceOfChoosing = 0.4f * (float)GM.player.GetModifier(GlobalModTypes.targetingQuality, GM).calcMultValue *
                                                        (float)(1 + hero.GetPropertyValue(GlobalModTypes.targetingQuality, ModType.percent));
                                                }

                                                if (attackTypeChance <= chanceOfChoosing)
                                                {
                                                    // A marked enemy wins first. After that, LowHP picks
                                                    // the lowest HP, AOE and Buffer pick the lowest-HP
                                                    // enemy with that trait and fall back to the lowest
                                                    // HP overall, and any other priority picks the enemy
                                                    // with the highest attack.
                                                    if (currentTargetedEnemy != null) target = currentTargetedEnemy;
                                                    else if (GM.player.combatPriority == CombatPriority.LowHP) target = FindLowestHPEnemy(false, false);
                                                    else if (GM.player.combatPriority == CombatPriority.AOE) target = FindLowestHPEnemy(true, false) ?? FindLowestHPEnemy(false, false);
                                                    else if (GM.player.combatPriority == CombatPriority.Buffer) target = FindLowestHPEnemy(false, true) ?? FindLowestHPEnemy(false, false);
                                                    else target = FindStrongestEnemy(GM);
                                                }
                                                else
                                                {
                                                    target = GetRandomEnemyToAttack();
                                                }
                                            }

                                            if (target != null)
                                            {
                                                // A hero who owns a medical tent uses it on 40% of
                                                // ready turns (a roll of 0.4 or below) instead of
                                                // attacking.
                                                MedicalTent tent = CheckForTent(hero);
                                                float tentUseChance = UnityEngine.Random.Range(0f, 1f);

                                                //ATTACKING THE FOE
                                                if (tent == null || tentUseChance > 0.4f)
                                                {
                                                    AttackCharacter(hero, target, true, berzerkValue);

                                                    // Class id 9's passive gives an extra hit on a
                                                    // different enemy at 0.8 strength. The chance is
                                                    // passiveBaseEffect × class level. It needs at least
                                                    // two living enemies so that the exclusion can find
                                                    // another target.
                                                    if (hero.currentClass.id == 9 && NumberOfLivingEnemies() > 1)
                                                    {
                                                        ClassData heroClass = ClassDatabase.GetClass(hero.currentClass.id);
                                                        if (UnityEngine.Random.Range(0f, 1f) < heroClass.passiveBaseEffect * hero.currentClass.level)
                                                        {
                                                            target = GetRandomEnemyToAttack(target);
                                                            AttackCharacter(hero, target, true, 0.8);
                                                            hero.GetBattleSlot(GM.exploreUI).PassiveTrigger(heroClass);
                                                        }
                                                    }

                                                    // Talent 60 gives a similar bonus hit on another
                                                    // enemy, but at the full berserk strength.
                                                    if (hero.GetTalent(60).TalentRollSuccess(hero) && NumberOfLivingEnemies() > 1)
                                                    {
                                                        hero.GetBattleSlot(GM.exploreUI).TalentTrigger(60);
                                                        target = GetRandomEnemyToAttack(target);
                                                        AttackCharacter(hero, target, true, berzerkValue);
                                                    }
                                                }

                                                //USING A TENT
                                                else
                                                {
                                                    Hero healTarget = GetHealingTarget();
                                                    double aptStat = hero.GetEffectiveStat(Stats.aptitude, GM);
                                                    // Heal amount is CalculateDamage(aptitude, 0.8 ×
                                                    // aptitude) × 0.2. At aptitude 100 this is about 100
                                                    // × 83.2 / 220 × 0.2 ≈ 7.6 HP, ±10%.
                                                    double healAmount = CalculateDamage(aptStat, aptStat * 0.8) * 0.2;
                                                    tent.UseTent(healTarget, healAmount, GM.exploreUI);
                                                    GM.exploreUI.combatHelperSlots[tent.battleSlot].Attack();
                                                    // An empty tent is marked dead in its UI slot,
                                                    // removed from the player's helpers and the hero
                                                    // slots are rebuilt.
                                                    if (tent.usesLeft <= 0)
                                                    {
                                                        GM.exploreUI.combatHelperSlots[tent.battleSlot].Dead();
                                                        GM.player.combatHelpers.Remove(tent);
                                                        GM.exploreUI.PopulateHeroSlots();
                                                    }
                                                }
                                            }
                                        }
                                        else if (battleStance == BattleActions.defend)
                                        {
                                            // Stays until the hero's next decision, where it is
                                            // turned back into waiting.
                                            hero.status = CombatStatus.defending;
                                        }

                                        //reset battle timer. If it was a defensive stance, just reset, but if it was something that isn't done instantly 
                                        //(like a wait or an item use) then use the guage to show regular cooldown.
                                        hero.ResetBattleTimer();
                                        // A wait stance also sets the status to waiting and resets
                                        // the timer with the true flag.
                                        if (battleStance == BattleActions.wait)
                                        {
                                            hero.status = CombatStatus.waiting;
                                            hero.ResetBattleTimer(true);
                                        }
                                        else hero.ResetBattleTimer();
                                    }

                                    //IN SEND BACK CITIES, DEFECTED CITIES, LULLS, CASH STUFF OR ANYTHING ELSE THE HEROES WON'T BE DONE WITH ON THEIR OWN
                                    if (GM.exploreManager.activeEvent.rewardWindowActive == false)
                                    {
                                        // Victory is checked after each hero acts, so a battle can
                                        // end partway through the hero loop. ShowRewardWindow then
                                        // sets rewardWindowActive, which stops the heroes after
                                        // this one from triggering it again.
                                        if (CheckForVictory())
                                        {
                                            EndCombat(true);
                                        }
                                    }
                                }
                            }

                            heroSlotToFlash++;
                        }
                    }

                    // Helpers act only while inCombat is still set after the hero loop.
                    if (inCombat) 
                    {
                        //COMBAT HELPERS AFTER HEROES (not using a local Character object because it has gotten deleted before without warning
                        //and caused null reference post-combat exceptions
                        Character cannon = null;
                        // A helper's step has no hero speed modifier and no sleep, stone or frozen
                        // checks.
                        foreach (Character helper in GM.player.combatHelpers)
                        {
                            float combatIterationTic = combatTickTime * (float)GM.player.GetExploreBoostSpeed() * GM.gameSpeed;

                            // Animals attack whenever their battle timer is at or below zero. With
                            // no living enemy the timer stays there and the attack is retried next
                            // step.
                            if (helper.type == CombatantType.Animal)
                            {
                                //Countdown
                                if (helper.curBattleTimer > 0)
                                {
                                    helper.curBattleTimer -= combatIterationTic;
                                }

                                //Attack
                                if (helper.curBattleTimer <= 0)
                                {
                                    Enemy randomEnemyToAttack = GetRandomEnemyToAttack();
                                    if (randomEnemyToAttack != null) AttackWithCombatHelper(helper, randomEnemyToAttack);
                                }
                            }
                            else if (helper.type == CombatantType.Turret)
                            {
                                //Find Owner and Damage
                                Turret turret = helper.ConvertToTurret();

                                //Update timers here
                                turret.timeUntilNextAction -= combatIterationTic;
                                // Turrets use their own timeUntilNextAction.
                                // AttackWithCombatHelper returns early if the random target is
                                // null.
                                if (turret.timeUntilNextAction <= 0)
                                {
                                    Enemy randomEnemyToAttack = GetRandomEnemyToAttack();
                                    AttackWithCombatHelper(helper, randomEnemyToAttack);
                                }

                                if (turret.outOfAmmo)
                                {
                                    // Only the last turret found out of ammo is remembered.
                                    // Removing it is deferred until after the loop, because
                                    // changing a List while enumerating it with foreach throws.
                                    cannon = turret;
                                }
                            }
                        }

                        // Marks the empty turret dead in its UI slot, removes it from the player's
                        // helpers and rebuilds the helper slots.
                        if(cannon != null && cannon.type == CombatantType.Turret)
                        {
                            GM.exploreUI.combatHelperSlots[cannon.battleSlot].Dead();
                            GM.player.combatHelpers.Remove(cannon);
                            GM.exploreUI.PopulateCombatHelpers();
                        }
                    }
                }

                if (inCombat)
                {
                    // A null enemy list ends combat for this frame, and nothing further in the
                    // step runs.
                    if (GM.exploreManager.activeEvent.battle.battleEnemies == null)
                    {
                        inCombat = false;
                        return;
                    }

                    //ENEMY MOVES
                    foreach (Enemy enemy in GM.exploreManager.activeEvent.battle.battleEnemies)
                    {
                        //THIS IS REALLY IMPORTANT IN CASE WE LEAVE COMBAT VIA "RUN" OR SOME OTHER METHOD AND
                        //NOT NEED TO BE CHECKING WHETHER SOMETHING IS DEAD ANYMORE
                        if (enemy.status != CombatStatus.dead && inCombat)
                        {
                            // Each enemy step re-checks inCombat, because CheckForDefeat inside
                            // this loop can end the battle and clear the active event. This step
                            // is tick × explore boost × gameSpeed.
                            float combatIterationTic = combatTickTime * (float)GM.player.GetExploreBoostSpeed() * GM.gameSpeed;

                            // Skill cooldowns, HP regeneration and status ticks use the full step,
                            // because they run before the sleep, stone and frozen reductions
                            // below.
                            enemy.CooldownSkills(combatIterationTic);
                            enemy.HpRegenTick(combatIterationTic, GM);
                            enemy.StatusEffectTick(GM.exploreUI, combatIterationTic, GM);

                            //SLEEP CHECK
                            if (enemy.CheckSpecificStatus(StatusEffects.sleep) > 0)
                            {
                                combatIterationTic = 0f;
                            }
                            else
                            {
                                //STONED AND FROZEN CHECK
                                if (enemy.CheckSpecificStatus(StatusEffects.stoned) > 0)
                                {
                                    combatIterationTic /= 5f;
                                }

                                if (enemy.CheckSpecificStatus(StatusEffects.frozen) > 0)
                                {
                                    combatIterationTic /= 1.5f;
                                }
                            }

                            // Only the battle timer gets the reduced step, further scaled by the
                            // enemy's speed status modifier.
                            enemy.DecrementBattleTimer(combatIterationTic * enemy.GetExploreSpeedStatusMod());

                            if (enemy.curBattleTimer <= 0)
                            {
                                //STUNNED CHECK
                                bool stunned = false;
                                bool berzerked = false;
                                bool confused = false;

                                // A berserk enemy that becomes ready loses its pending skill and
                                // windup, then attacks at strength 1.5.
                                if (enemy.CheckSpecificStatus(StatusEffects.berzerk) > 0)
                                {
                                    enemy.GetMonsterSlot(GM.exploreUI).StatusTrigger(StatusEffects.berzerk);
                                    enemy.pendingSkill = null;
                                    enemy.actionDelay = 0;
                                    berzerked = true;
                                 }

                                if (enemy.CheckSpecificStatus(StatusEffects.confused) > 0)
                                {
                                    confused = true;
                                }

                                if (!stunned)
                                {
                                    // Fear stuns 50% of the time, but only when no windup is in
                                    // progress. Daze stuns 33% of the time and is only rolled if
                                    // fear did not fire. Both restart the battle timer.
                                    if (enemy.CheckSpecificStatus(StatusEffects.fear) > 0 && enemy.actionDelay <= 0)
                                    {
                                        //FEARED
                                        if (UnityEngine.Random.Range(0f, 1.0f) <= .5f)
                                        {
                                            enemy.GetMonsterSlot(GM.exploreUI).StatusTrigger(StatusEffects.fear);
                                            stunned = true;
                                            enemy.curBattleTimer = enemy.battleTimer;
                                        }
                                    }

                                    if (enemy.CheckSpecificStatus(StatusEffects.dazed) > 0 && stunned == false)
                                    {
                                        //DAZED
                                        if (UnityEngine.Random.Range(0f, 1.0f) <= .33f)
                                        {
                                            enemy.GetMonsterSlot(GM.exploreUI).StatusTrigger(StatusEffects.dazed);
                                            stunned = true;
                                            enemy.curBattleTimer = enemy.battleTimer;
                                        }
                                    }
                                }

                                //decrement actionDelay
                                bool actionDelaying = false;
                                // The windup counts down from a fresh step that includes the speed
                                // status modifier, not from the reduced combatIterationTic, so
                                // sleep, stone and frozen do not slow an enemy's windup.
                                if (enemy.actionDelay > 0)
                                {
                                    enemy.actionDelay -= combatTickTime * (float)GM.player.GetExploreBoostSpeed() * GM.gameSpeed *
                                        enemy.GetExploreSpeedStatusMod();
                                    actionDelaying = true;
                                }

                                //EXECUTE SKILL
                                else if (enemy.pendingSkill != null && enemy.pendingSkill.id > 0)
                                {
                                    // The skill fires once its windup is done. actionDelaying
                                    // stops the enemy from also choosing a new action in the same
                                    // step.
                                    executeSkills.UseCombatSkill(enemy);
                                    actionDelaying = true;
                                    enemy.pendingSkill = null;
                                    BattleSlot slotToAnimate = enemy.GetMonsterSlot(GM.exploreUI);
                                    if (slotToAnimate != null)
                                    {
                                        slotToAnimate.SetGuageToAttack();
                                    }
                                }

                                // A fresh decision only happens when the enemy is neither winding
                                // up, just casting, nor stunned.
                                if (!actionDelaying && !stunned)
                                {
                                    bool willUseSkill = false;
                                    Skill skillToCast = null;

                                    // Each equipped skill is rolled in order against its chance
                                    // and must be off cooldown (see SelectRandomSkillToUse). Seal,
                                    // berserk or confusion cancel the pick.
                                    if (enemy.equippedSkills.Count > 0) skillToCast = SelectRandomSkillToUse(enemy.equippedSkills, enemy.skillChance);
                                    if (enemy.CheckSpecificStatus(StatusEffects.seal) > 0 || berzerked || confused) skillToCast = null;
                                    if (skillToCast != null) willUseSkill = true;

                                    if (willUseSkill == true)
                                    {
                                        // The chosen skill's windup is stored as both the current
                                        // and the maximum action delay, and the skill fires when
                                        // the delay reaches zero.
                                        enemy.pendingSkill = skillToCast;
                                        SkillData skillData = GetSkillData(skillToCast.id);
                                        enemy.actionDelay = skillToCast.GetWindupDelay(skillData, GM);
                                        enemy.actionDelayMax = enemy.actionDelay;
                                        BattleSlot slotToAnimate = enemy.GetMonsterSlot(GM.exploreUI);
                                        if (slotToAnimate != null)
                                        {
                                            slotToAnimate.SetGuageToSkill();
                                        }
                                    }
                                    else
                                    {
                                        enemy.pendingSkill = null;
                                        //First, check for targeting effects
                                        Character target;
                                        if (confused)
                                        {
                                            target = GetRandomConfusedTarget();
                                        }
                                        else
                                        {
                                            // A hero with the lure status draws the attack.
                                            // Otherwise GetHeroTarget chooses with weights that
                                            // favour the front of the party.
                                            target = GM.heroManager.GetParty(Activities.explore).GetHeroWithStatusEffect(StatusEffects.lure);
                                        }
                                        

                                        if(target == null) target = GetHeroTarget();

                                        double attackStrength = 1f;
                                        // A berserk enemy hits at 1.5× strength, more than the
                                        // 1.25× a berserk hero gets.
                                        if (berzerked) attackStrength = 1.5f;

                                        //Then attack
                                        AttackCharacter(enemy, target, true, attackStrength);

                                        BattleSlot slotToAnimate = enemy.GetMonsterSlot(GM.exploreUI);
                                        if (slotToAnimate != null)
                                        {
                                            slotToAnimate.SetGuageToAttack();
                                        }
                                    }
                                }

                                // Defeat is checked after every enemy that became ready.
                                CheckForDefeat();
                            }
                        }
                    }
                }

                //this prevents bugs when removing characters mid combat, simply because there may not be any characters in that slot
                //anymore.
                if (GM.exploreManager.activeEvent != null)
                {
                    //UPDATE THE MONSTER SIDE UI
                    if (GM.exploreManager.activeEvent.eventType == EventType.enemies) GM.exploreUI.UpdateAllEnemies();
                    else if (GM.exploreManager.activeEvent.eventType == EventType.miniboss) GM.exploreUI.UpdateMiniBoss();
                    else if (GM.exploreManager.activeEvent.eventType == EventType.boss) GM.exploreUI.UpdateAllBosses();

                    //INCREMENT battleDuration
                    GM.exploreManager.activeEvent.battle.duration += combatTickPeriod;

                    //REMOVE CHARACTERS TO ELIMINATE (RUNNING AWAY) FROM LISTS
                    foreach (Character stubbornCharacter in GM.exploreManager.activeEvent.battle.runAwayCharHoldList)
                    {
                        // Characters that ran away are removed only here, after all battle lists
                        // have been enumerated for this step. The list is then cleared so each
                        // character is removed once.
                        if (stubbornCharacter.type == CombatantType.Enemy) GM.exploreManager.activeEvent.battle.battleEnemies.Remove(stubbornCharacter.ConvertToEnemy());
                        else if (stubbornCharacter.type == CombatantType.Hero) GM.exploreManager.activeEvent.battle.battleHeroes.Remove(stubbornCharacter.ConvertToHero());
                    }
                    GM.exploreManager.activeEvent.battle.runAwayCharHoldList.Clear();
                }
            }
            // Any time above combatTickPeriod is dropped rather than carried into the next step.
            combatTickTime = 0f;
        }
    }

    //checks for activity, so use hero or not
    public void AttackCharacter(Character attacker, Character defender, bool first = true, 
        double damageModifer = 1f)
    {
        // Resolves one basic attack. It rolls the hit quality, builds damage from stats, crits,
        // stances, talents and statuses, applies it with splash and thorns, then handles kills,
        // passives, cancels and on-hit statuses. first is false only for the bonus hit from the
        // class id 1 passive, which stops it from chaining.
        if (defender == null) return;
        if (defender.status == CombatStatus.dead) return;
        // The attacker's battle timer is reset even when talent 50 later cancels the attack.
        attacker.ResetBattleTimer(false);

        //if combat lulls, maybe defender could be null here. A bunch of other stuff would be affected.
        if (defender == null) return;

        //SPECIAL HERO PERKS
        if (attacker.type == CombatantType.Hero)
        {
            // Class id 1's passive (chance = class level × passiveBaseEffect) makes an extra
            // non-first attack on the current defender. The rest of this call then targets a new
            // random living enemy, which can be the same one, and stops if none remain.
            if (attacker.currentClass.id == 1)
            {
                if (first)
                {
                    float casterMatchRoll = UnityEngine.Random.Range(0f, 1f);
                    ClassData playerClass = ClassDatabase.GetClass(attacker.currentClass.id);
                    float matchCasterBaseChance = attacker.currentClass.level * (float) playerClass.passiveBaseEffect;

                    if (casterMatchRoll < matchCasterBaseChance)
                    {
                        AttackCharacter(attacker, defender, false);
                        defender = GetRandomEnemyToAttack();
                        if (defender == null) return;
                        attacker.GetBattleSlot(GM.exploreUI).PassiveTrigger(playerClass);
                    }
                }
            }

            //Battle Stance Buffs
            if (attacker.ConvertToHero().currentBattleStance == 0) damageModifer *= 1.1;
            else if (attacker.ConvertToHero().currentBattleStance == 2) damageModifer *= 0.9;
            else if (attacker.ConvertToHero().currentBattleStance == 4) damageModifer *= 0.7;
            else if (attacker.ConvertToHero().currentBattleStance == 6) damageModifer *= 0.5;
            else if (attacker.ConvertToHero().currentBattleStance == 7) damageModifer *= 1.2;
        }

        //TALENT COMBAT TRIGGERS
        if (attacker.type == CombatantType.Enemy && defender.GetTalent(50).TalentRollSuccess(defender.ConvertToHero()))
        {
            // Talent 50 on a hero being attacked by an enemy cancels the whole attack: no damage,
            // no metrics and no side effects.
            defender.GetBattleSlot(GM.exploreUI).TalentTrigger(50);
            return;
        }

        //Battle Stance Buffs
        if (defender.type == CombatantType.Hero)
        {
            // Stance multipliers: when attacking, stance 0 gives ×1.1, 2 ×0.9, 4 ×0.7, 6 ×0.5 and
            // 7 ×1.2. When defending, stance 5 halves the damage taken and stance 7 takes ×0.8.
            if (defender.ConvertToHero().currentBattleStance == 5) damageModifer *= 0.5;
            if (defender.ConvertToHero().currentBattleStance == 7) damageModifer *= 0.8;
        }

        // Returns 0 for a miss, about 0.5 for a glancing blow, about 1 for a normal hit, and about
        // 1.5 or 2 for crits.
        double critStrength = CheckForHitStrengthorMiss(attacker, defender);

        //ANIMATE GUAGE HERE
        if (attacker.type == CombatantType.Hero) attacker.GetBattleSlot(GM.exploreUI).Attack();

        //DETERMINE DAMAGE HERE
        if (critStrength > 0f)
        {
            double damagePctModifier = 1f;
            // Talent 103's bonus applies only when the defender already has at least one status
            // effect.
            if (attacker.type == CombatantType.Hero && defender.statusEffects.Count > 0) damagePctModifier *= 
                    attacker.GetTalent(103).GetTalentBonus(attacker.ConvertToHero(), GM != null);

            //CRIT OR ELSE
            bool crit = false;
            EnemyData defenderEnemyData;
            
            // 1.3 separates the crit bands (1.4–1.6 and 1.9–2.1) from normal hits (0.96–1.04) and
            // glancing blows (0.4–0.6).
            if (critStrength > 1.3)
            {
                if (attacker.type == CombatantType.Hero)
                {
                    attacker.metrics.UpdateMetric(MetricType.critsLanded, 1f);
                    GM.player.metrics.UpdateMetric(MetricType.critsLanded, 1f);
                }
                if (defender.type == CombatantType.Hero)
                {
                    defender.metrics.UpdateMetric(MetricType.critsTaken, 1f);
                    GM.player.metrics.UpdateMetric(MetricType.critsTaken, 1f);
                    // A hero being crit divides the crit strength by the global reduction. For
                    // example, 1.5 / 1.25 = 1.2, which still counts as a crit because the branch
                    // has already been chosen.
                    critStrength /= GM.player.GetModifier(GlobalModTypes.critDamageReduction, GM).calcMultValue;
                }
                crit = true;
                critStrength *= attacker.GetBuffValue(GlobalModTypes.critDamage);

                if (attacker.type == CombatantType.Hero)
                {
                    critStrength *= GM.player.GetModifier(GlobalModTypes.critDamage, GM).calcMultValue;
                    if(attacker.ConvertToHero().passiveAbility.passiveType == HeroPassiveType.moreCritDamage)
                    {
                        critStrength *= 1 + attacker.ConvertToHero().passiveAbility.value;
                    }

                    // Talent 66 advances a random expedition each time the hero lands a crit, if
                    // any expedition exists.
                    Talent critAdvanceTalent = attacker.GetTalent(66);
                    if (critAdvanceTalent.level > 0)
                    {
                        Expedition randomExped = GM.expeditionManager.GetRandomExpedition();
                        if (randomExped != null)
                        {
                            ExpeditionSlot slot = GM.expeditionManager.GetSlotThatHasExped(randomExped);
                            randomExped.AdvanceProgress((float)critAdvanceTalent.calculatedValue, GM.expeditionManager.expedSpeedMult, slot);
                        }
                    }
                    critStrength *= attacker.GetTalent(49).calculatedValue;
                    // Resets the streak that talent 62 uses in CheckForHitStrengthorMiss to raise
                    // crit chance after hits without a crit.
                    attacker.attacksSinceLastCrit = 0;
                }
            }
            else
            {
                if (attacker.type == CombatantType.Hero)
                {
                    // Normal and glancing hits add to the streak. Misses add to it too, for
                    // enemies as well.
                    attacker.attacksSinceLastCrit += 1;
                }
            }

            
            // The defender's stat is chosen by the attacker's defendStat, so the attacker decides
            // which defense applies.
            double dmgDealt = CalculateDamage(attacker.GetEffectiveStat(attacker.attackStat, GM), defender.GetEffectiveStat(attacker.defendStat, GM)) 
                * critStrength * damagePctModifier;


            //STATUS EFFECT MULTS
            if (attacker.CheckSpecificStatus(StatusEffects.stoned) > 0)
            {
                // Status multipliers: a stoned attacker ×2, a stoned defender ×0.5, a bleeding
                // attacker ×0.75, a bleeding defender ×1.1 and a frozen attacker ×0.75.
                dmgDealt *= 2f;
            }
            if (defender.CheckSpecificStatus(StatusEffects.stoned) > 0)
            {
                dmgDealt *= .5f;
            }
            if (attacker.CheckSpecificStatus(StatusEffects.bleed) > 0)
            {
                dmgDealt *= .75f;
            }
            if (defender.CheckSpecificStatus(StatusEffects.bleed) > 0)
            {
                dmgDealt *= 1.1;
            }
            if (attacker.CheckSpecificStatus(StatusEffects.frozen) > 0)
            {
                dmgDealt *= .75f;
            }

            if (attacker.type == CombatantType.Hero)
            {
                // Hero talent bonuses are added, not multiplied: each adds (value − 1), and
                // talents 51, 44, 63 and 56 scale that by the hero's gather, build, expedition and
                // research levels. For example, talent 16 at 1.1 plus talent 51 at 1.02 with
                // gather level 5 gives 1 + 0.1 + 0.1 = 1.2.
                double damageMult = 1;
                Talent eventTalent = attacker.GetTalent(16);
                if (eventTalent.level > 0)
                {
                    damageMult += eventTalent.calculatedValue - 1;
                }

                eventTalent = attacker.GetTalent(51);
                if (eventTalent.level > 0)
                {
                    damageMult += (eventTalent.calculatedValue - 1) * attacker.ConvertToHero().GetActivityProgress(Activities.gather).level;
                }

                eventTalent = attacker.GetTalent(44);
                if (eventTalent.level > 0)
                {
                    damageMult += (eventTalent.calculatedValue - 1) * attacker.ConvertToHero().GetActivityProgress(Activities.build).level;
                }

                eventTalent = attacker.GetTalent(63);
                if (eventTalent.level > 0)
                {
                    damageMult += (eventTalent.calculatedValue - 1) * attacker.ConvertToHero().GetActivityProgress(Activities.expedition).level;
                }

                eventTalent = attacker.GetTalent(56);
                if (eventTalent.level > 0)
                {
                    damageMult += (eventTalent.calculatedValue - 1) * attacker.ConvertToHero().GetActivityProgress(Activities.research).level;
                }

                damageMult += attacker.GetTalent(124).calculatedValue - 1;

                // The book bonus is added to the talent sum rather than multiplied, so 1.2 with a
                // 0.05 bonus gives ×1.25.
                double libraryMult = 0;
                Book damageBook = attacker.ConvertToHero().GetBook(510);
                if (damageBook.chaptersComplete > 0)
                {
                    BookData damageBookData = BookDatabase.GetBookData(510);
                    libraryMult = damageBook.DetermineBonus(damageBookData, GM.libraryManager.globalStudyEffectBonus);
                }

                dmgDealt *= damageMult + libraryMult;

                //status effects can only be applied on hit
                eventTalent = attacker.GetTalent(39);
                if (eventTalent.TalentRollSuccess(attacker.ConvertToHero()) == true)
                {
                    // On a successful talent 39 roll the defender gets a random status with
                    // severity 8 × a random value from 1 to 2 + level / 10.
                    float severity = UnityEngine.Random.Range(1f, 2f + (eventTalent.level / 10)) * 8f;
                    defender.RandomStartBattleStatus(GM.exploreUI, false, GM, severity);
                }

                eventTalent = attacker.GetTalent(102);
                if (eventTalent.TalentRollSuccess(attacker.ConvertToHero()) == true)
                {
                    // Talent 102 delays the defender. DelayAction gets the attacker's mulletude
                    // and returns the delay actually applied, which the UI then shows.
                    float randomTimeInMinutes = (float)eventTalent.GetTalentBonus(attacker.ConvertToHero(), false, 1);
                    randomTimeInMinutes = (float) defender.DelayAction((double) randomTimeInMinutes, 
                        attacker.GetEffectiveStat(Stats.mulletude, GM), GM);
                    GM.exploreUI.DelayCharacter(defender, randomTimeInMinutes);
                }

                // Then the hero's own damage property and the global damage modifier are both
                // applied as multipliers.
                dmgDealt *= attacker.ConvertToHero().GetPropertyValue(GlobalModTypes.damage, ModType.percent);
                dmgDealt *= GM.player.GetModifier(GlobalModTypes.damage, GM).calcMultValue;

                if (defender.enemyType == EnemyType.boss || defender.enemyType == EnemyType.miniboss || 
                    defender.enemyType == EnemyType.minion)
                {
                    // Talent 162 applies only against bosses, minibosses and minions.
                    dmgDealt *= attacker.ConvertToHero().GetTalent(162).calculatedValue;
                }

                if(attacker.ConvertToHero().passiveAbility.passiveType == HeroPassiveType.moreRegDamage)
                {
                    dmgDealt *= 1 + attacker.ConvertToHero().passiveAbility.value;
                }
            }

            if (defender.type == CombatantType.Enemy && attacker.type != CombatantType.Enemy)
            {
                // The defender's EnemyData is looked up only when a non-enemy hits an enemy, and
                // it is passed to TakeDamage. In every other case it is null.
                defenderEnemyData = GM.enemyDB.GetEnemy(defender.enemyID);
                //aren't attacking an enemy being defeated
                if (attacker.currentClass.id == 12 && defenderEnemyData.family == EnemyFamily.Mech)
                {
                    ClassData atkclass = ClassDatabase.GetClass(12);

                    // Class id 12 against the Mech family multiplies damage by passiveBaseEffect ×
                    // class level; for example 0.1 × 12 gives ×1.2.
                    dmgDealt *= atkclass.passiveBaseEffect * attacker.currentClass.level;
                }
            }
            else defenderEnemyData = null;
            
            // damageModifer is applied last and carries the berserk, bonus-hit and stance factors
            // gathered above.
            dmgDealt *= damageModifer;

            // Reductions for a hero defender are divisions: its damage-reduction property, the
            // global modifier, the reduxRegDamage passive, a completed book 511, talent 133, and
            // talent 166 against bosses and minibosses.
            if (defender.type == CombatantType.Hero && dmgDealt > 0)
            {
                dmgDealt /= defender.ConvertToHero().GetPropertyValue(GlobalModTypes.damageReduction, ModType.percent);
                dmgDealt /= GM.player.GetModifier(GlobalModTypes.damageReduction, GM).calcMultValue;

                if (defender.ConvertToHero().passiveAbility.passiveType == HeroPassiveType.reduxRegDamage)
                {
                    dmgDealt /= 1 + defender.ConvertToHero().passiveAbility.value;
                }

                Book punishmentBook = defender.ConvertToHero().GetBook(511);

                if (punishmentBook.chaptersComplete > 0)
                {
                    BookData bookData = BookDatabase.GetBookData(510);
                    double redux = punishmentBook.DetermineBonus(bookData, GM.libraryManager.globalStudyEffectBonus);
                    dmgDealt /= 1 + redux;
                }

                dmgDealt /= defender.GetTalent(133).calculatedValue;

                if (attacker.enemyType == EnemyType.boss || attacker.enemyType == EnemyType.miniboss)
                {
                    dmgDealt /= defender.ConvertToHero().GetTalent(166).calculatedValue;
                }

                //THIS TALENT ACTUALLY RECIPROCATES DAMAGE TO THE ATTACKER
                Talent reciprocator = defender.GetTalent(85);
                if (reciprocator.TalentRollSuccess(defender.ConvertToHero()) == true)
                {
                    // Talent 85 moves part of the damage back onto the attacker. For example, 100
                    // damage with a 0.3 multiplier sends 30 to the attacker and leaves 70 for the
                    // defender.
                    double reciprocationMultiplier = (double) reciprocator.GetTalentBonus(defender.ConvertToHero(), false, 1);
                    double reciprocation = dmgDealt * reciprocationMultiplier;
                    dmgDealt -= reciprocation;
                    attacker.TakeDamage(reciprocation, false, DamageType.regular, GM, defenderEnemyData);

                    GM.exploreUI.DamageCharacter(attacker, dmgDealt);
                    defender.GetBattleSlot(GM.exploreUI).TalentTrigger(reciprocator.id);
                }
            }

            // Splash below uses the same final amount, so reflected damage also shrinks the
            // splash.
            defender.TakeDamage(dmgDealt, crit, DamageType.regular, GM, defenderEnemyData);
            CheckForSplashDamage(attacker, defender, dmgDealt);

            GM.exploreManager.activeEvent.battle.BattleDamageInflicted(defender, dmgDealt);

            // Thorns deal 10% of the damage dealt back to the attacker as status damage and record
            // it in the battle totals.
            if (defender.CheckSpecificStatus(StatusEffects.thorns) > 0)
            {
                attacker.TakeDamage(dmgDealt * 0.1, false, DamageType.statusEffect, GM, null);
                GM.exploreUI.DamageCharacter(attacker, dmgDealt);
                GM.exploreUI.Thorns(defender);
                GM.exploreManager.activeEvent.battle.BattleDamageInflicted(attacker, dmgDealt * .1);
            }

            // Only heroes record damage dealt, both on themselves and on the player totals.
            if (attacker.type == CombatantType.Hero)
            {
                attacker.metrics.UpdateMetric(MetricType.damageDealt, dmgDealt);
                GM.player.metrics.UpdateMetric(MetricType.damageDealt, dmgDealt);
            }

            // A killing blow by a hero counts a kill and triggers talent 64 (progress on a random
            // upgrading building) and talent 69 (a timed buff on the attacker).
            if (defender.status == CombatStatus.dead && attacker.type == CombatantType.Hero)
            {
                attacker.metrics.UpdateMetric(MetricType.kills, 1f);

                Talent fastBuildTalent = attacker.GetTalent(64);
                if (fastBuildTalent.level > 0)
                {
                    //if someone kills something, they have a baseChance - 5%/talentLevel chance to advance
                    //buildings under progress
                    Building constructingBuilding = GM.fortress.GetRandomUpgradingBuilding();
                    if (constructingBuilding != null)
                    {
                        constructingBuilding.ConstructionProgress((float)fastBuildTalent.calculatedValue);
                    }
                }

                fastBuildTalent = attacker.GetTalent(69);
                if (fastBuildTalent.level > 0)
                {
                    Buff battleBuff = new Buff(BuffSource.Talent, GM, true);
                    battleBuff.buffDuration = (float)fastBuildTalent.calculatedValue;
                    battleBuff.modAmount = fastBuildTalent.GetTalentBonus(attacker.ConvertToHero(), false, 1);
                    attacker.AddBuff(battleBuff, GM);
                }
            }

            //TALENT TRIGGERS AFTER DAMAGE DONE
            if (defender.status != CombatStatus.dead && attacker.type == CombatantType.Hero 
                && attacker.currentClass.id == 0)
            {
                float classRoll = UnityEngine.Random.Range(0f, 1f);
                ClassData classData = ClassDatabase.GetClass(attacker.currentClass.id);
                // Class id 0's passive on a surviving defender applies stupidified with a strength
                // of 5 + 0.2 × class level. The chance is class level × passiveBaseEffect.
                float chanceToTrigger = attacker.currentClass.level * (float)classData.passiveBaseEffect;

                if (classRoll < chanceToTrigger)
                {
                    StatusEffect stupidified = new StatusEffect(StatusEffects.stupidified, (float)5f + (attacker.currentClass.level * .2f));
                    defender.ApplyStatusEffect(stupidified, attacker.GetEffectiveStat(Stats.mulletude, GM), GM);
                    attacker.GetBattleSlot(GM.exploreUI).PassiveTrigger(classData);
                }
            }

            //SKILL AND ITEM AND PROPERTY EFFECTS
            if (defender.status != CombatStatus.dead && defender.actionDelay > 0)
            {
                // A cancel is only tried against a living defender that is winding up. The base
                // chance is 10%, raised by hero talent 26 and the global cancel modifier, and
                // lowered by a hero defender's talent 33 and the concentration modifier.
                double cancelnessOfAction = .1f;

                if (attacker.type == CombatantType.Hero)
                {
                    cancelnessOfAction *= (float)attacker.GetTalent(26).calculatedValue;
                    cancelnessOfAction *= GM.player.GetModifier(GlobalModTypes.skillCancelChance, GM).calcMultValue;
                }

                if (defender.type == CombatantType.Hero)
                {
                    cancelnessOfAction /= (float)defender.GetTalent(33).calculatedValue;
                    cancelnessOfAction /= GM.player.GetModifier(GlobalModTypes.concentration, GM).calcMultValue;
                }

                if (defender.CheckCancelAction(cancelnessOfAction, attacker.GetEffectiveStat(Stats.perception, GM), 
                    attacker.GetEffectiveStat(Stats.luck, GM), GM)) GM.exploreUI.CanxCharacter(defender);
            }

            // Only heroes and enemies have property pools. Any other attacker gets an empty list
            // and applies no on-hit statuses.
            List<SpecialProperty> perks = new List<SpecialProperty>();
            if (attacker.type == CombatantType.Hero) perks = attacker.ConvertToHero().propertyPool;
            else if (attacker.type == CombatantType.Enemy) perks = attacker.ConvertToEnemy().propertyPool;

            foreach (SpecialProperty playerPerk in perks)
            {
                // Relies on the order of the GlobalModTypes enum: every value from
                // statusChanceNone through statusChanceSlow counts as a status-on-hit property,
                // with its value as the chance.
                if(playerPerk.bonus >= GlobalModTypes.statusChanceNone && playerPerk.bonus <= GlobalModTypes.statusChanceSlow)
                {
                    if (CustomFunctions.GetRandomNumber(0, 1) < playerPerk.value)
                    {
                        StatusEffects chosenStatus = playerPerk.GetInflictedStatusEffect();
                        float severity;

                        if (attacker.type == CombatantType.Enemy)
                        {
                            // Enemy severity is baseStatValue^0.3 × a random value from 1 to 2. A
                            // base of 1000 gives about 7.9 to 15.9.
                            severity = (float) Math.Pow(attacker.ConvertToEnemy().baseStatValue, .3) * 
                                (float)CustomFunctions.GetRandomNumber(1, 2);
                        }
                        else
                        {
                            float statusBossMult = 1f;
                            if (defender.type == CombatantType.Enemy)
                            {
                                if (defender.enemyType == EnemyType.boss) statusBossMult = 0.33f;
                                else if (defender.enemyType == EnemyType.miniboss) statusBossMult = .5f;
                            }

                            // Hero severity is √level × a random value from 2 to 4, scaled to 0.33
                            // against bosses and 0.5 against minibosses. Level 16 gives 8 to 16
                            // normally, or about 2.6 to 5.3 against a boss.
                            severity = (float)Math.Sqrt(attacker.ConvertToHero().level) * (float)CustomFunctions.GetRandomNumber(2, 4)
                                * statusBossMult;
                        }

                        StatusEffect pendingStatusEffect = new StatusEffect(chosenStatus, severity);

                        // ApplyStatusEffect's result decides whether the defender's slot shows the
                        // status taking hold or being resisted.
                        if (defender.ApplyStatusEffect(pendingStatusEffect, attacker.GetEffectiveStat(Stats.mulletude, GM), GM) == true)
                        {
                            defender.GetBattleSlot(GM.exploreUI).StatusTrigger(pendingStatusEffect.statusEffect);
                        }
                        else defender.GetBattleSlot(GM.exploreUI).StatusResist(pendingStatusEffect.statusEffect);
                    }
                }
            }

            GM.exploreUI.DamageCharacter(defender, dmgDealt, crit);
        }
        else
        {
            // On a miss, a hero attacker records a miss. An attacked hero may instead trigger
            // talent 142, which delays the attacker, and records a dodge.
            if (attacker.type == CombatantType.Hero)
            {
                attacker.metrics.UpdateMetric(MetricType.misses, 1);
                GM.player.metrics.UpdateMetric(MetricType.misses, 1);
            }
            else if (defender.type == CombatantType.Hero)
            {
                Talent evasive = defender.GetTalent(142);
                if (evasive.TalentRollSuccess(defender.ConvertToHero()) == true)
                {
                    float delayVal = (float)evasive.GetTalentBonus(defender.ConvertToHero(), false, 1);
                    GM.exploreUI.DelayCharacter(attacker, delayVal);
                    defender.GetBattleSlot(GM.exploreUI).TalentTrigger(evasive.id);
                }

                defender.metrics.UpdateMetric(MetricType.dodges, 1);
                GM.player.metrics.UpdateMetric(MetricType.dodges, 1);
            }
            GM.exploreUI.Missed(defender);
            attacker.attacksSinceLastCrit += 1;
        }

        // After a hero's attack, its freshly reset battle timer is divided by talent 84's bonus
        // and by the global recovery-speed modifier. For example, 3 / 1.5 = 2.
        if (attacker.type == CombatantType.Hero)
        {
            Talent eventTalent = attacker.GetTalent(84);
            if (eventTalent.level > 0)
            {
                attacker.curBattleTimer /= (float)eventTalent.GetTalentBonus(attacker.ConvertToHero(), GM != null);
            }
            attacker.curBattleTimer /= (float)GM.player.GetModifier(GlobalModTypes.regAttackRecoverySpeed, GM).calcMultValue;
        }
    }

    /// <summary>
    /// Resolves one attack by an animal or turret helper against an enemy. Unlike AttackCharacter,
    /// no talents, statuses or splash apply.
    /// </summary>
    public void AttackWithCombatHelper(Character helper, Character defender)
    {
        // The timer is reset before the null check, so a helper with no target still loses its
        // turn.
        helper.curBattleTimer = helper.battleTimer;
        if (defender == null) return;

        GM.exploreUI.combatHelperSlots[helper.battleSlot].Attack();

        double critStrength = 1.0;

        if (helper.type == CombatantType.Animal)
        {
            // Animals use the shared hit roll. Turrets instead miss when a roll is above hitChance
            // and otherwise crit at 1.5 when a second roll is below critRate.
            critStrength = CheckForHitStrengthorMiss(helper, defender);
        }
        else if (helper.type == CombatantType.Turret)
        {
            Turret turret = helper.ConvertToTurret();
            if (UnityEngine.Random.Range(0f, 1f) > turret.hitChance) critStrength = 0f;
            else if (UnityEngine.Random.Range(0f, 1f) < turret.critRate) critStrength = 1.5f;
        }

        // Any crit strength above 0 deals damage, but the strength itself does not multiply it.
        if (critStrength > 0f)
        {
            double dmgDealt = 0f;
            if (helper.type == CombatantType.Animal)
            {
                dmgDealt = CalculateDamage(helper.GetEffectiveStat(helper.attackStat, GM),
                        defender.GetEffectiveStat(helper.defendStat, GM));
            }
            else if (helper.type == CombatantType.Turret)
            {
                Turret turret = helper.ConvertToTurret();
                // Turret damage uses its owner's attack stat, falling back to the first hero when
                // the owner id is not found. The result is scaled by the turret's round
                // multiplier, and Fire is then called on the turret.
                Hero turretOwnerHero = GM.player.GetHero(turret.ownerID);
                if (turretOwnerHero == null) turretOwnerHero = GM.player.heroes[0];
                
                dmgDealt = CalculateDamage(turretOwnerHero.GetEffectiveStat(turretOwnerHero.attackStat, GM),
                    defender.GetEffectiveStat(helper.defendStat, GM));

                dmgDealt *= turret.roundDamageMult;
                turret.Fire();
            }

            // The EnemyData passed to TakeDamage is looked up from the defender's enemyID on every
            // hit.
            EnemyData partnerEnemyData = GM.enemyDB.GetEnemy(defender.enemyID);
            defender.TakeDamage(dmgDealt, false, DamageType.regular, GM, partnerEnemyData);
            GM.exploreManager.activeEvent.battle.BattleDamageInflicted(defender, dmgDealt);

            GM.exploreUI.DamageCharacter(defender, dmgDealt);
        }

        helper.curBattleTimer = helper.battleTimer;
    }

    //helpers
    public bool AttemptApplyStatus(double baseChance, double attackerMulletude, double defenderMulletude)
    {
        // Success chance is baseChance × (attacker mulletude / defender mulletude). For example,
        // 0.3 × 50 / 100 = 0.15, and a roll of 0.15 or less succeeds.
        float attemptRoll = UnityEngine.Random.Range(0f, 1f);
        baseChance *= attackerMulletude /= defenderMulletude;

        if (attemptRoll <= baseChance) return true;
        else return false;
    }

    /// <summary>
    /// Scales a map's level by its type, and these levels feed the enemy level for new events in
    /// StartCombat.
    /// </summary>
    public double CalculateEventLevel(MapData data)
    {
        double level;
        // Multipliers: overworld ×1, dungeon ×1.25, hidden ×1.4, tunnel ×2 and infinity portal
        // ×2.5. A dungeon of level 8 gives 10, and an unlisted type gives 0.
        switch (data.mapType)
        {
            case MapType.overworld:
                level = data.mapLevel;
                break;
            case MapType.dungeon:
                level = data.mapLevel * 1.25;
                break;
            case MapType.hidden:
                level = data.mapLevel * 1.4;
                break;
            case MapType.tunnel:
                level = data.mapLevel * 2;
                break;
            case MapType.infinityPortal:
                level = data.mapLevel * 2.5;
                break;
            default:
                level = 0;
                break;
        }

        return level;
    }

    /// <summary>
    /// Damage is att × att^0.96 / (att + 1.5 × def), ±10%. With attack 100 and defense 100 this is
    /// 100 × 83.2 / 250 ≈ 33, so 30 to 36.6. Zero defense gives about att^0.96.
    /// </summary>
    public double CalculateDamage(double attStat, double defStat)
    {
        double attackRoll = UnityEngine.Random.Range(0.9f, 1.1f);
        return attStat * Math.Pow(attStat, .96) / (attStat + (defStat * 1.5)) * attackRoll;
    }

    /// <summary>
    /// Drops the queued intervention before it fires, stops its countdown, hides the queued panel
    /// and re-enables the intervene button.
    /// </summary>
    public void CancelIntervention()
    {
        queuedIntervention = null;
        interventionCountdown = 0f;
        CustomFunctions.HideObject(queuedInterventionPanel);
        GM.exploreManager.interveneButton.interactable = true;
    }

    /// <summary>
    /// A defeat means every hero in the battle list is dead, and an empty list also counts. It
    /// returns false when there is no active event.
    /// </summary>
    public bool CheckForDefeat()
    {
        if (GM.exploreManager.activeEvent != null)
        {
            foreach (Hero hero in GM.exploreManager.activeEvent.battle.battleHeroes)
            {
                if (hero.status != CombatStatus.dead) return false;
            }
            EndCombat(false);
            return true;
        }
        else return false;
    }

    /// <summary>
    /// Three rolls, each scaled by the same multiplier: a miss check, a glancing check, then a crit
    /// check. The multiplier is (aptitude / perception)^≈0.29, so aptitude 200 against perception
    /// 100 gives about 1.22. A smaller multiplier makes every roll smaller, which raises miss,
    /// glancing and crit chances together.
    /// </summary>
    public double CheckForHitStrengthorMiss(Character attacker, Character defender)
    {
        // With neutral modifiers: 5% miss, then 5% glancing, then crits at 0.05 × critChance, of
        // which one fifteenth are large crits (about 0.33% large and 4.67% normal at critChance
        // 1).
        double missChance = .05f, dodgeChance = 1f, critChance = 1f;

        if (attacker.CheckSpecificStatus(StatusEffects.sharpsight) > 0) critChance *= 2;

        if (attacker.type == CombatantType.Hero)
        {
            critChance *= attacker.GetTalent(4).calculatedValue;
            critChance *= GM.player.GetModifier(GlobalModTypes.critChance, GM).calcMultValue;

            // Each hit since the last crit adds (talent 62 − 1) to a crit factor. For example, 10
            // such hits at 1.05 give ×1.5.
            double critsFromMisses = attacker.attacksSinceLastCrit * (float)(attacker.GetTalent(62).calculatedValue - 1) + 1;

            critChance *= critsFromMisses;

            if (attacker.ConvertToHero().passiveAbility.passiveType == HeroPassiveType.moreCrits)
            {
                critChance *= 1 + attacker.ConvertToHero().passiveAbility.value;
            }
        }

        if (defender.type == CombatantType.Hero)
        {
            // Stance 4 sets the dodge factor to 5, so the base miss chance becomes 25%. A casting
            // hero scales the factor by talent 57.
            if (defender.ConvertToHero().currentBattleStance == 4) dodgeChance = 5f;
            if (defender.status == CombatStatus.casting) dodgeChance *= defender.GetTalent(57).calculatedValue;

            dodgeChance *= GM.player.GetModifier(GlobalModTypes.dodgeChance, GM).calcMultValue;
            critChance /= GM.player.GetModifier(GlobalModTypes.reduceCritsReceived, GM).calcMultValue;

            dodgeChance *= defender.GetTalent(138).calculatedValue;

            if (defender.ConvertToHero().passiveAbility.passiveType == HeroPassiveType.moreDodge)
            {
                dodgeChance *= 1 + defender.ConvertToHero().passiveAbility.value;
            }
        }
        
        double attackerStat = attacker.GetEffectiveStat(Stats.aptitude, GM);
        double defenderStat = defender.GetEffectiveStat(Stats.perception, GM);

        float isBlinded = attacker.CheckSpecificStatus(StatusEffects.blind);
        float isAsleep = defender.CheckSpecificStatus(StatusEffects.sleep);

        double multiplier = Math.Pow(Math.Pow(attackerStat, .83f) / Math.Pow(defenderStat, .83f), .35f);

        // Blindness halves the multiplier. A sleeping defender makes it 2.5 times larger and
        // divides dodge by 10, so it is rarely missed and rarely crit.
        if (isBlinded > 0) multiplier *= 0.5;
        if (isAsleep > 0)
        {
            multiplier *= 2.5;
            dodgeChance /= 10f;
        }
        
        double hitChance = CustomFunctions.GetRandomNumber(0f, 1f) * multiplier;

        if (hitChance <= missChance * dodgeChance) return 0f;

        // Daze on the attacker raises only the chance of a glancing blow, because the miss check
        // has already been made.
        if (attacker.CheckSpecificStatus(StatusEffects.dazed) > 0) dodgeChance *= 1.25f;

        hitChance = CustomFunctions.GetRandomNumber(0f, 1f) * multiplier;
        
        if (hitChance <= .05f * dodgeChance) return CustomFunctions.GetRandomNumber(.4f, .6f);

        hitChance = CustomFunctions.GetRandomNumber(0f, 1f) * multiplier;
        double critLimit = .05 * critChance;
        if (hitChance <= critLimit / 15f) return CustomFunctions.GetRandomNumber(1.9f, 2.1f);
        else if (hitChance <= critLimit) return CustomFunctions.GetRandomNumber(1.4f, 1.6f);
        else return CustomFunctions.GetRandomNumber(.96f, 1.04f);
    }

    public Enemy CheckForLureEnemy()
    {
        // Collects every enemy with the lure status without checking whether it is dead.
        // AttackCharacter returns early when given a dead defender.
        List<Enemy> lureEnemies = new List<Enemy>();

        foreach (Enemy enemy in GM.exploreManager.activeEvent.battle.battleEnemies)
        {
            if (enemy.GetStatusEffect(StatusEffects.lure) != null)
            {
                lureEnemies.Add(enemy);
            }
        }

        if (lureEnemies.Count > 0)
        {
            int chosenEnemy = UnityEngine.Random.Range(0, lureEnemies.Count);
            return lureEnemies[chosenEnemy];
        }
        else return null;
    }

    /// <summary>
    /// With 10% base chance (scaled by hero talent 86, the hero's splash property and the global
    /// splash modifier), deals 25% of the hit to neighbours of the defender. The damage is also
    /// scaled by the global splash modifier.
    /// </summary>
    public void CheckForSplashDamage(Character attacker, Character defender, double primaryDamage)
    {
        // Splash needs at least two members on the defender's side. For heroes, the party list is
        // counted rather than the battle list.
        if (defender.type == CombatantType.Enemy && GM.exploreManager.activeEvent.battle.battleEnemies.Count < 2) return;
        if (defender.type == CombatantType.Hero && GM.exploreManager.exploreParty.heroes.Count < 2) return;

        double splashChance = .1f;
        if (attacker.type == CombatantType.Hero)
        {
            splashChance *= (float)attacker.GetTalent(86).calculatedValue;
            splashChance *= attacker.ConvertToHero().GetPropertyValue(GlobalModTypes.splashDamageChance, ModType.percent);
            splashChance *= GM.player.GetModifier(GlobalModTypes.splashDamageChance, GM).calcMultValue;
        }

        if (CustomFunctions.GetRandomNumber(0f, 1f) > splashChance) return; //no splash, do nothing then

        double dmgToDeal = primaryDamage * .25 * GM.player.GetModifier(GlobalModTypes.splashDamageChance, GM).calcMultValue;

        List<Character> characterTargets = new List<Character>();

        if (defender.type == CombatantType.Enemy)
        {
            // Neighbour table over enemy slots 0 to 6: slot 0 hits 1 to 4; 1 hits 0, 2, 3 and 5; 2
            // hits 0, 1, 4 and 6; 3 hits 0, 1 and 5; 4 hits 0, 2 and 6; 5 hits 1 and 3; and any
            // other slot hits 2 and 4. Neighbours are read from the UI slots, not the battle list.
            if (defender.ConvertToEnemy().enemyType == EnemyType.normal)
            {
                if (defender.battleSlot == 0)
                {
                    Enemy enemy = RetreiveEnemyFromSlot(1, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                    enemy = RetreiveEnemyFromSlot(2, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                    enemy = RetreiveEnemyFromSlot(3, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                    enemy = RetreiveEnemyFromSlot(4, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                }
                else if (defender.battleSlot == 1)
                {
                    Enemy enemy = RetreiveEnemyFromSlot(0, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                    enemy = RetreiveEnemyFromSlot(2, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                    enemy = RetreiveEnemyFromSlot(3, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                    enemy = RetreiveEnemyFromSlot(5, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);
                }
                else if (defender.battleSlot == 2)
                {
                    Enemy enemy = RetreiveEnemyFromSlot(0, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                    enemy = RetreiveEnemyFromSlot(1, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                    enemy = RetreiveEnemyFromSlot(4, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                    enemy = RetreiveEnemyFromSlot(6, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);
                }
                else if (defender.battleSlot == 3)
                {
                    Enemy enemy = RetreiveEnemyFromSlot(0, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                    enemy = RetreiveEnemyFromSlot(1, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                    enemy = RetreiveEnemyFromSlot(5, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);
                }
                else if (defender.battleSlot == 4)
                {
                    Enemy enemy = RetreiveEnemyFromSlot(0, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                    enemy = RetreiveEnemyFromSlot(2, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                    enemy = RetreiveEnemyFromSlot(6, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);
                }
                else if (defender.battleSlot == 5)
                {
                    Enemy enemy = RetreiveEnemyFromSlot(1, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                    enemy = RetreiveEnemyFromSlot(3, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);

                }
                else
                {
                    Enemy enemy = RetreiveEnemyFromSlot(2, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);
                    
                    enemy = RetreiveEnemyFromSlot(4, EnemyType.normal);
                    if (enemy != null) characterTargets.Add(enemy);
                }
            }
            else if(defender.ConvertToEnemy().enemyType == EnemyType.boss)
            {
                // A boss spreads damage to minion slots 1 and 2, and a minion to the boss in slot
                // 0. Minibosses get no splash targets.
                Enemy minion = RetreiveEnemyFromSlot(1, EnemyType.minion);
                if (minion != null) characterTargets.Add(minion);

                minion = RetreiveEnemyFromSlot(2, EnemyType.minion);
                if (minion != null) characterTargets.Add(minion);
            }
            else if(defender.ConvertToEnemy().enemyType == EnemyType.minion)
            {
                Enemy boss = RetreiveEnemyFromSlot(0, EnemyType.boss);
                if (boss != null) characterTargets.Add(boss);
            }
        }
        else if (defender.type == CombatantType.Hero)
        {
            // Hero slots are treated as a row 0 to 4. The ends get one neighbour and any other
            // slot gets both the slot before and the slot after.
            if (defender.battleSlot == 0)
            {
                Hero baseChar = RetreiveHeroFromSlot(1);
                if (baseChar != null) characterTargets.Add(baseChar);
            }
            else if (defender.battleSlot == 4)
            {
                Hero baseChar = RetreiveHeroFromSlot(3);
                if (baseChar != null) characterTargets.Add(baseChar);
            }
            else
            {
                Hero hero = RetreiveHeroFromSlot(defender.battleSlot - 1);
                if (hero != null) characterTargets.Add(hero);

                hero = RetreiveHeroFromSlot(defender.battleSlot + 1);
                if (hero != null) characterTargets.Add(hero);
            }
        }

        if (characterTargets.Count < 1) return;

        foreach(Character character in characterTargets)
        {
            if(character.status != CombatStatus.dead)
            {
                // Slots of normal enemies animate in enemyBattleSlots. Any other non-miniboss
                // enemy uses bossBattleSlots at the same index.
                if (character.type == CombatantType.Hero) GM.exploreUI.heroBattleSlots[character.battleSlot].SplashDamage(dmgToDeal);
                else if (character.type == CombatantType.Enemy)
                {
                    Enemy enemy = character.ConvertToEnemy();
                    if (enemy.enemyType == EnemyType.normal) GM.exploreUI.enemyBattleSlots[character.battleSlot].SplashDamage(dmgToDeal);
                    else if (enemy.enemyType != EnemyType.miniboss) GM.exploreUI.bossBattleSlots[character.battleSlot].SplashDamage(dmgToDeal);
                }
                character.TakeDamage(dmgToDeal, false, DamageType.splash, GM, null);

                GM.exploreManager.activeEvent.battle.BattleDamageInflicted(character, dmgToDeal);
            }
        }
    }

    public bool CheckForVictory()
    {
        // True when no enemy is alive, including an empty enemy list.
        foreach(Enemy enemy in GM.exploreManager.activeEvent.battle.battleEnemies)
        {
            if (enemy.status != CombatStatus.dead) return false;
        }

        return true;
    }

    public MedicalTent CheckForTent(Hero hero)
    {
        // Returns the first medical tent whose owner string equals the hero's name, or null.
        foreach(Character character in GM.player.combatHelpers)
        {
            if (character.type == CombatantType.MedicTent)
            {
                MedicalTent tent = character.ConvertToMedicalTent();
                if (tent.owner == hero.name) return tent;
            }
        }
        return null;
    }

    public void ClearCombatBuffs()
    {
        // Buffs flagged expiresAtEndOfCombat are set to zero duration rather than removed from the
        // lists, and all other buffs are untouched.
        foreach(Buff buff in GM.player.globalHeroBuffs)
        {
            if (buff.expiresAtEndOfCombat) buff.buffDuration = 0f;
        }

        foreach(Buff buff in GM.player.globalEnemyBuffs)
        {
            if (buff.expiresAtEndOfCombat) buff.buffDuration = 0f;
        }
    }

    /// <summary>
    /// Applies the effect named by a clicked roamer's type string, then destroys the roamer and
    /// checks two achievements. The strings must match those in possibleRoamers and the presets
    /// passed to GenerateCombatRoamer.
    /// </summary>
    public void ClickCombatRoamer(Fade fade, string type)
    {
        GM.player.metrics.UpdateMetric(MetricType.roamers, 1f);
        if (type == "combatAttack")
        {
            // Spawns seven "executeCombatAttack" roamers and arms the single delayed strike that
            // Update deals to all enemies after 1 second of tick time.
            for(int i = 0; i < 7; i++)
            {
                GenerateCombatRoamer("executeCombatAttack");
                delayUntilRoamerDamage = 1f;
                waitingForRoamerDamage = true;
            }               
        }
        else if (type == "combatDefend")
        {            
            Buff defendRoamerBuff;

            bool ignoredSkills = false;
            float choice = UnityEngine.Random.Range(0f, 1f);
            // 70% of the time the buff reduces regular damage and 30% of the time skill damage.
            // The factor lies between 1.08 and 1.16, weighted toward the middle, and lasts 30.
            double randomPercent = CustomFunctions.RandomWeightedTowardsMedian(1.08d, 1.16d, 0d);
            if (choice < .7f)
            {
                defendRoamerBuff = new Buff(GlobalModTypes.damageReduction, ModType.percent,
                    randomPercent, 30f, BuffSource.CombatRoamer, true, UpgradeDisplayType.xMultiplier);
            }
            else
            {
                defendRoamerBuff = new Buff(GlobalModTypes.skillDamageReduction, ModType.percent,
                    randomPercent, 30f, BuffSource.CombatRoamer, true, UpgradeDisplayType.xMultiplier);
                ignoredSkills = true;
            }

            GM.player.AddBuff(defendRoamerBuff, true, GM);

            foreach(BattleSlot heroSlot in GM.exploreUI.heroBattleSlots)
            {
                if (heroSlot.character != null && heroSlot.character.status != CombatStatus.dead)
                {
                    heroSlot.DefendRoamerClicked(ignoredSkills);
                }
            }
        }
        else if (type == "combatDelay")
        {
            foreach (BattleSlot enemySlot in GM.exploreUI.GetEnemyBattleSlots())
            {
                if (enemySlot.character != null && enemySlot.character.status != CombatStatus.dead)
                {
                    // Each living enemy is delayed by half its own battleTimer. The zero passed as
                    // mulletude means no stat offsets the delay.
                    enemySlot.Delayed(enemySlot.character.battleTimer / 2);
                    enemySlot.character.DelayAction(enemySlot.character.battleTimer / 2, 0f, GM);
                }
            }
        }
        else if (type == "combatHeal")
        {
            foreach (BattleSlot heroSlot in GM.exploreUI.heroBattleSlots)
            {
                if (heroSlot.character != null && heroSlot.character.status != CombatStatus.dead)
                {
                    // Each living hero regains a tenth of max HP. The combatAP branch restores a
                    // fifteenth of max AP.
                    double hpRestore = heroSlot.character.GetStat(Stats.maxHP).calculatedValue / 10;
                    heroSlot.Healed(hpRestore);
                    heroSlot.character.RestoreHP(hpRestore);
                }
            }
        }
        else if (type == "combatAP")
        {
            foreach(BattleSlot heroSlot in GM.exploreUI.heroBattleSlots)
            {
                if (heroSlot.character != null && heroSlot.character.status != CombatStatus.dead)
                {
                    double apRestore = heroSlot.character.GetStat(Stats.maxAP).calculatedValue / 15;
                    heroSlot.RestoreAP(apRestore);
                    heroSlot.character.RestoreAP(apRestore);
                }
            }
        }
        else if (type == "combatBomb")
        {
            Hero heroDamage = GM.heroManager.GetParty(Activities.explore).RandomPartyHero();
            Enemy enemyDamaged = GetRandomEnemyToAttack();

            // With no living enemy this returns before the roamer is destroyed and before the
            // achievement checks.
            if (enemyDamaged == null) return;

            // Bomb strength is 5 × CalculateDamage(random hero's aptitude, random enemy's
            // defense). Every living enemy gets a bomb status built with 12 and this strength.
            double bombStrength = 5f * CalculateDamage(heroDamage.GetEffectiveStat(Stats.aptitude, GM),
                enemyDamaged.GetEffectiveStat(Stats.defense, GM));

            foreach(BattleSlot enemy in GM.exploreUI.GetEnemyBattleSlots())
            {
                if(enemy.character != null && enemy.character.status != CombatStatus.dead)
                {
                    enemy.BombRoamerClicked();
                    StatusEffect bombByHero = new StatusEffect(StatusEffects.bomb, 12f, bombStrength);
                    enemy.character.ApplyStatusEffect(bombByHero, 0, GM);
                }
            }
        }
        else if (type == "combatCrit")
        {
            // Spawns five "executeCombatCrit" roamers and gives a crit-chance buff of 1.08 to 1.16
            // lasting 30.
            for (int i = 0; i < 5; i++)
            {
                GenerateCombatRoamer("executeCombatCrit");
            }
            double randomPercent = CustomFunctions.RandomWeightedTowardsMedian(1.08d, 1.16d, 0d);
            Buff critRoll = new Buff(GlobalModTypes.critChance, ModType.percent,
                randomPercent, 30f, BuffSource.CombatRoamer, true, UpgradeDisplayType.xMultiplier);
            GM.player.AddBuff(critRoll, true, GM);
        }
        else if (type == "combatNegStatus")
        {
            foreach(BattleSlot enemy in GM.exploreUI.GetEnemyBattleSlots())
            {
                if (enemy.character != null && enemy.character.status != CombatStatus.dead)
                {
                    // Each living enemy gets a random negative status of strength 10 to 15, with
                    // mulletude 0.
                    StatusEffect combatStatus = new StatusEffect(StatusEffects.randomNegative, 
                        (float) CustomFunctions.GetRandomNumber(10,15));
                    enemy.character.ApplyStatusEffect(combatStatus, 0, GM);
                }
            }
        }
        
        // The achievement ids are passed with 0 as the second argument.
        fade.DestroyFadeObject();
        GM.cheevManager.CheckCheevProgress(100100, 0);
        GM.cheevManager.CheckCheevProgress(100090, 0);
    }

    /// <summary>
    /// Called when the reward countdown ends. It closes the battle, clears combat buffs, runs
    /// one-time tutorial unlocks, clears the event, and returns to map selection or the explore
    /// panel.
    /// </summary>
    public void ConcludeBattle()
    {
        rewardsTimerLeft = 0f;
        inCombat = false;
        waitingForRoamerDamage = false;
        combatTickTime = 0f;
        HideRewardWindow();
        ClearCombatBuffs();

        // Must run before activeEvent is cleared below, because it reads the event type. The first
        // miniboss win on a level 1 map unlocks plot 3 and the fortress, promotes the first
        // foreman and starts their training.
        if(GM.player.GetPlotProgress(3).unlocked == false && GM.exploreManager.activeEvent.eventType == EventType.miniboss &&
            GM.player.curMap.mapLevel == 1)
        {
            GM.GenerateHintBox(ArrowDirection.left, -181, 146, "Check out the Fortress screen by clicking this button.", "", 0);
            GM.GeneratePlotBox(3);
            GM.player.GetFeature(Feature.fortress).Unlock(GM, false);
            GM.player.foremen[0].PromoteForeman(GM);
            GM.player.currentForeman.StartTraining(0);
        }

        // Clearing the event stops Update's combat processing, since inCombat is also false now.
        GM.exploreManager.activeEvent = null;

        GM.exploreManager.fleeButton.interactable = true;
        if(GM.player.GetPlotProgress(2).unlocked == false)
        {
            // Plot 2 shows after any battle in which the first explore hero ends below max HP.
            Stat heroHP = GM.heroManager.GetParty(Activities.explore).heroes[0].GetStat(Stats.maxHP);
            if(heroHP.amountLeft < heroHP.calculatedValue)
            {
                GM.GeneratePlotBox(2);
            }
        }

        // Finishing a dungeon boss attack advances the dungeon wave and sends the player to map
        // selection. Every other battle returns to the explore panel.
        if (GM.player.curMap.mapType == MapType.dungeon && dungeonManager.bossAttack == true)
        {
            dungeonManager.bossAttack = false;
            GM.PopUpBox("Completed exploring " + GM.exploreManager.curMapData.mapName + 
                ". " + RandomGenerators.GetChilling(), 2, GM.exploreGroup, 2, 
                "Icons/UI/exclamation");
            GM.player.curMap.ConvertToDungeon().AdvanceWave(GM, GM.exploreManager.curMapData,
                GM.mapDB, dungeonManager);
            GM.exploreManager.ShowMapSelectionWindow();
            GM.exploreManager.SetWindows(GM.exploreManager.mapSelectionPanel);
        }
        else
        {
            GM.exploreManager.SetMapHeader();
            GM.exploreManager.SetWindows(GM.exploreManager.explorePanel);
        }

        // Gauges, unused battle items and the map roamer timer are reset after every battle.
        GM.exploreUI.ResetHeroActionGuages();
        GM.inventoryScript.ReclaimUnusedBattleItems();
        GM.exploreManager.SetRoamerTime();

        if (GM.exploreManager.activeEvent != null) GM.exploreManager.SetMapHeader();
        GM.exploreManager.UpdateMapEvents();
    }

    /// <summary>
    /// Victory completes the event and opens the reward window, leaving inCombat set so Update runs
    /// the reward countdown into ConcludeBattle. Defeat either shows the infinity-portal summary or
    /// starts a party wipe.
    /// </summary>
    public void EndCombat(bool victory)
    {
        currentTargetedEnemy = null;
        if (victory == true)
        {
            //END RESET
            GM.exploreManager.activeEvent.CompleteEvent(GM, GM.exploreUI, GM.inventoryScript);
            // Opening the reward window also sets rewardWindowActive, which stops further victory
            // checks this step.
            ShowRewardWindow();
            
            GM.exploreManager.fleeButtonText.text = "Return\n\nTo Base";
            GM.exploreManager.fleeButtonImage.sprite = GM.exploreManager.fleeMap;
            GM.tooltipPopup.tooltips["FallbackButton"] = "Retreat to the fortress and select a new map or enter a dungeon";
        }
        else
        {
            if (GM.player.curMap.mapType == MapType.infinityPortal)
            {
                GM.exploreManager.DisplayInfinitySummary(false);
            }
            else
            {
                Metric wipeMetric = GM.player.metrics.GetMetric(MetricType.partyWipesToday);

                // The wipe timer is 300 seconds plus 30 for each wipe already recorded today. For
                // example, two earlier wipes give 360, and every explore hero's rez timer is set
                // to the same value.
                GM.player.wipeoutTimer = 300f + ((float)wipeMetric.value * 30);
                GM.exploreManager.wipeoutTimerMax = GM.player.wipeoutTimer;

                foreach (Hero hero in GM.heroManager.GetParty(Activities.explore).heroes)
                {
                    hero.rezTimer = GM.player.wipeoutTimer;
                }
                wipeMetric.UpdateAmount(1);

                GM.player.metrics.UpdateMetric(MetricType.partyWipes, 1);
                GM.player.curMap.metrics.UpdateMetric(MetricType.partyWipes, 1);
                CustomFunctions.ShowObject(GM.exploreManager.wipeoutPanel);
                // A wipe ends combat at once, clears the event and resets the map to its first
                // wave.
                inCombat = false;
                GM.exploreManager.wipedOut = true;
                GM.exploreManager.nextWipeoutCost = 1;
                GM.exploreManager.SetWipeoutButtons();
                GM.exploreManager.activeEvent = null;
                GM.player.curMap.ResetMapToInitialWave(GM.exploreManager.curMapData);

                ClearCombatBuffs();
            }
        }

        waitingForRoamerDamage = false;
        delayUntilRoamerDamage = 0f;
        // A very large value stops random roamers from spawning until StartCombat schedules the
        // next one.
        nextCombatRoamerTime = 99999f;
    }

    /// <summary>
    /// Returns the living enemy with the least HP left. aoe or buffer limit the choice to enemies
    /// with that flag, and both false accepts any enemy.
    /// </summary>
    public Enemy FindLowestHPEnemy(bool aoe = false, bool buffer = false)
    {
        Enemy lowestHPEnemy = null;
        // A huge starting value so any real HP counts as lower. The enemyHP > 0 test skips dead
        // enemies.
        double lowestHP = 9e300;

        foreach(Enemy enemy in GM.exploreManager.activeEvent.battle.battleEnemies)
        {
            double enemyHP = enemy.GetStat(Stats.maxHP).amountLeft;
            if(enemyHP < lowestHP && enemyHP > 0)
            {
                // With aoe or buffer requested and no matching enemy, the result is null, and
                // callers fall back with ??.
                if(aoe && enemy.aoe)
                {
                    lowestHPEnemy = enemy;
                    lowestHP = enemy.GetStat(Stats.maxHP).amountLeft;
                }
                else if(buffer && enemy.buffer)
                {
                    lowestHPEnemy = enemy;
                    lowestHP = enemy.GetStat(Stats.maxHP).amountLeft;
                }
                else if(!aoe && !buffer)
                {
                    lowestHPEnemy = enemy;
                    lowestHP = enemy.GetStat(Stats.maxHP).amountLeft;
                }
            }
        }

        return lowestHPEnemy;
    }

    public Enemy FindStrongestEnemy(GameManager GM)
    {
        Enemy target = null;
        double val = 0;

        foreach (Enemy enemy in GM.exploreManager.activeEvent.battle.battleEnemies)
        {
            // Picks the living enemy with the highest effective attack. Ties keep the earlier
            // enemy, and if no enemy has attack above 0 the result is null.
            if (enemy.status != CombatStatus.dead && enemy.GetEffectiveStat(enemy.attackStat, GM) > val)
            {
                target = enemy;
                val = enemy.GetEffectiveStat(enemy.attackStat, GM);
            }
        }

        return target;
    }

    /// <summary>
    /// Spawns a roamer under the event panel. An empty preset picks a weighted random type that
    /// moves fast, drifts at random and lives 0.75. A preset gives a slower effect roamer that
    /// lives 1.
    /// </summary>
    public void GenerateCombatRoamer(string preset = "")
    {
        string combatRoamerType;
        float roamerLifetime;
        float movementSpeed;

        if (preset == "")
        {
            possibleRoamers.Shuffle();
            combatRoamerType = possibleRoamers[0];
            roamerLifetime = .75f;
            movementSpeed = 2.5f;
        }
        else
        {
            combatRoamerType = preset;
            roamerLifetime = 1f;
            movementSpeed = 1.5f;
        }

        // z = 1 with worldPositionStays false below, so the position is taken in the panel's local
        // space.
        Vector3 capturePos = new Vector3(0f, 0f, 1f);

        GameObject capturable = Instantiate(combatRoamer, capturePos, Quaternion.identity);
        capturable.transform.SetParent(GM.exploreManager.eventPanel.transform, false);

        Fade fade = capturable.GetComponent<Fade>();
        fade.StartFade(GM, false, combatRoamerType, roamerLifetime, movementSpeed);

        if (preset == "")
        {
            //randomize movement
            double moveRoll = CustomFunctions.GetRandomNumber(0, 1);
            // Vertical drift is 40% up, 40% down and 20% none, rolled again for left, right or
            // none.
            if (moveRoll < 0.4) fade.floatUp = true;
            else if (moveRoll < 0.8) fade.floatDown = true;

            moveRoll = CustomFunctions.GetRandomNumber(0, 1);
            if (moveRoll < 0.4) fade.floatLeft = true;
            else if (moveRoll < 0.8) fade.floatRight = true;

            // Random roamers start moving at once, and their speed is raised to 4 after StartFade.
            fade.movingDelayLeft = 0f;
            fade.moveSpeed = 4f;
        }

        // Only the latest roamer is tracked, so earlier ones are not destroyed by
        // ShowRewardWindow.
        currentCombatRoamer = fade;
    }

    public Hero GetAPRestoreTarget()
    {
        // Returns the living hero with the lowest AP fraction below 1, or null when all are full
        // or dead.
        float lowestAP = 1f;
        Hero target = null;

        foreach (Hero hero in GM.heroManager.GetParty(Activities.explore).heroes)
        {
            if (hero.status != CombatStatus.dead)
            {
                float currentAP = hero.GetStat(Stats.maxAP).CurrentPercentage();
                if (currentAP < lowestAP)
                {
                    lowestAP = currentAP;
                    target = hero;
                }
            }
        }

        return target;
    }

    public Sprite GetCombatBackground(MapTerrainType terrainType)
    {
        // Number of background variants per terrain. Unlisted terrains use 1.
        int count = 1;
        switch (terrainType)
        {
            case MapTerrainType.building: count = 7; break;
            case MapTerrainType.cave: count = 9; break;
            case MapTerrainType.city: count = 6; break;
            case MapTerrainType.desert: count = 6; break;
            case MapTerrainType.dungeon: count = 6; break;
            case MapTerrainType.forest: count = 6; break;
            case MapTerrainType.grass: count = 6; break;
            case MapTerrainType.lakes: count = 4; break;
            case MapTerrainType.lava: count = 4; break;
            case MapTerrainType.mountains: count = 7; break;
            case MapTerrainType.slime: count = 3; break;
            case MapTerrainType.snow: count = 6; break;
            case MapTerrainType.swamp: count = 6; break;
            default: break;
        }

        // Random.Range with int bounds excludes the maximum, so num is between 1 and count. For
        // cave this loads cave1 through cave9 under Backgrounds/battles.
        int num = UnityEngine.Random.Range(1, count + 1);

        return Resources.Load<Sprite>("Backgrounds/battles/" + terrainType.ToString() + num.ToString());
    }

    public Enemy GetDeadEnemy()
    {
        // Picks a uniformly random dead enemy, or null when none are dead.
        Enemy[] deadEnemies = GM.exploreManager.activeEvent.battle.battleEnemies.Where(x => x.status == CombatStatus.dead).ToArray();
        int count = deadEnemies.Length;

        if (count == 0) return null;

        int targetHero = UnityEngine.Random.Range(0, count);
        return deadEnemies[targetHero];
    }

    public Hero GetHealingTarget()
    {
        // Starting at 1.01 lets a hero at full HP still be chosen, so the result is null only when
        // every hero is dead.
        float lowestHP = 1.01f;
        Hero target = null;

        foreach (Hero hero in GM.heroManager.GetParty(Activities.explore).heroes)
        {
            if (hero.status != CombatStatus.dead)
            {
                float currentHP = hero.GetStat(Stats.maxHP).CurrentPercentage();
                if (currentHP < lowestHP)
                {
                    lowestHP = currentHP;
                    target = hero;
                }
            }
        }

        return target;
    }

    //this will be used to determine where an attack goes if there's no special targeting effect on the hero
    public Hero GetHeroTarget()
    {
        // Chooses among living heroes with weights that favour the front of the party order: two
        // heroes 55/45; three 38/33/29; four 28/26/24/22; five 24/22/20/18/16. With more than
        // five, the first hero is always chosen.
        Hero[] aliveHeroes = GM.heroManager.GetParty(Activities.explore).heroes.Where(x => x.status != CombatStatus.dead).ToArray();
        int count = aliveHeroes.Length;

        // Range(1, 101) gives an int from 1 to 100 inclusive, matching the percentage limits
        // below.
        int chosenOne = UnityEngine.Random.Range(1, 101);

        switch (count)
        {
            case 0: return null;
            case 1: return aliveHeroes[0];
            case 2:
                {
                    if (chosenOne <= 55) return aliveHeroes[0];
                    else return aliveHeroes[1];
                }
            case 3:
                {
                    if (chosenOne <= 38) return aliveHeroes[0];
                    else if (chosenOne <= 71) return aliveHeroes[1];
                    else return aliveHeroes[2];
                }
            case 4:
                {
                    if (chosenOne <= 28) return aliveHeroes[0];
                    else if (chosenOne <= 54) return aliveHeroes[1];
                    else if (chosenOne <= 78) return aliveHeroes[2];
                    else return aliveHeroes[3];
                }
            case 5:
                {
                    if (chosenOne <= 24) return aliveHeroes[0];
                    else if (chosenOne <= 46) return aliveHeroes[1];
                    else if (chosenOne <= 66) return aliveHeroes[2];
                    else if (chosenOne <= 84) return aliveHeroes[3];
                    else return aliveHeroes[4];
                }
            default: return aliveHeroes[0];
        }
    }

    /// <summary>
    /// Picks an item by need, in this order: resurrect if anyone is dead, then HP, then AP, then
    /// curing statuses, then a random-effect item. Each need asks for tier 2 first when more than
    /// one hero needs it, then tier 0.
    /// </summary>
    public Item GetItemToUse()
    {
        Item toUse = null;

        // GetRezTarget reads the explore manager's party, while the later checks use the party
        // cached in SetupOnStartup.
        if (GetRezTarget() != null)
        {
            toUse = GM.inventoryScript.GetBagItem(ItemUseEffect.resurrect, 0, true);
            if (toUse != null) return toUse;
        }


        List<Hero> whoNeedsHealed = exploreParty.WhoNeedsHealed();
        if (whoNeedsHealed.Count > 0)
        {
            if (whoNeedsHealed.Count > 1) toUse = GM.inventoryScript.GetBagItem(ItemUseEffect.restoreHP, 2, true);
            if (toUse == null) toUse = GM.inventoryScript.GetBagItem(ItemUseEffect.restoreHP, 0, true);
            if (toUse != null) return toUse;
        }

        List<Hero> whoNeedsAP = exploreParty.WhoNeedsAP();
        if (whoNeedsAP.Count > 0)
        {
            if(whoNeedsAP.Count > 1) toUse = GM.inventoryScript.GetBagItem(ItemUseEffect.restoreAP, 2, true);
            if (toUse == null) toUse = GM.inventoryScript.GetBagItem(ItemUseEffect.restoreAP, 0, true);
            if (toUse != null) return toUse;
        }

        List<Hero> whoHasBadStatus = exploreParty.WhoHasBadStatus();
        if (whoHasBadStatus.Count > 0)
        {
            if (whoHasBadStatus.Count > 1) toUse = GM.inventoryScript.GetBagItem(ItemUseEffect.cureStatus, 2, true);
            if (toUse == null) toUse = GM.inventoryScript.GetBagItem(ItemUseEffect.cureStatus, 0, true);
            if (toUse != null) return toUse;
        }

        //bottom of the barrel, gacha it
        if (toUse == null) toUse = GM.inventoryScript.GetBagItem(ItemUseEffect.random, 0, true);

        return toUse;
    }

    /// <summary>
    /// Builds a list of every living hero and enemy, so a confused character can pick itself, an
    /// ally or a foe.
    /// </summary>
    public Character GetRandomConfusedTarget()
    {
        //get a list of both heroes and enemies
        List<Character> allCharacters = new List<Character>();

        foreach(Hero hero in GM.exploreManager.activeEvent.battle.battleHeroes)
        {
            if (hero.status != CombatStatus.dead) allCharacters.Add(hero);
        }

        foreach(Enemy enemy in GM.exploreManager.activeEvent.battle.battleEnemies)
        {
            if (enemy.status != CombatStatus.dead) allCharacters.Add(enemy);
        }

        //shuffle the list
        allCharacters.Shuffle();

        //return the first index
        return allCharacters[0];
    }

    /// <summary>
    /// Returns a random living enemy other than enemyToExclude, compared by reference, or null when
    /// none qualify.
    /// </summary>
    public Enemy GetRandomEnemyToAttack(Character enemyToExclude = null)
    {
        List<Enemy> enemyTargets = new List<Enemy>();

        foreach(Enemy enemy in GM.exploreManager.activeEvent.battle.battleEnemies)
        {
            if (enemy != enemyToExclude && enemy.status != CombatStatus.dead) enemyTargets.Add(enemy);
        }

        if (enemyTargets.Count == 0) return null;

        int randomTarget = UnityEngine.Random.Range(0, enemyTargets.Count);
        return enemyTargets[randomTarget];
    }

    //some more helpers
    public Hero GetRezTarget() 
    {
        // Returns the first dead hero in party order, or null.
        Hero target = null;

        foreach (Hero hero in GM.exploreManager.exploreParty.heroes)
        {
            if (hero.status == CombatStatus.dead) return hero;
        }

        return target;
    }

    public void HideInterventionPanel()
    {
        CustomFunctions.HideObject(interventionPanel);
    }

    /// <summary>
    /// Fades out all five XP panels and the reward window, and re-enables the flee button.
    /// </summary>
    public void HideRewardWindow()
    {
        for(int i = 0; i < 5; i++)
        {
            CustomFunctions.HideObject(xpBox[i], 0.33f);
        }
        CustomFunctions.HideObject(rewardWindow, 0.33f);
        GM.exploreManager.fleeButton.interactable = true;
    }

    /// <summary>
    /// Carries out queuedIntervention when its countdown ends, dispatching on its id from 0 to 7.
    /// It then re-enables the intervene button, deducts the cost from the interventions feature and
    /// records the use.
    /// </summary>
    public void Intervene()
    {
        CustomFunctions.HideObject(queuedInterventionPanel);

        if(queuedIntervention.id == 0)
        {
            //full restore hp restore
            foreach(Hero hero in GM.exploreManager.exploreParty.heroes)
            {
                if (hero.status == CombatStatus.dead)
                {
                    // Id 0 revives dead heroes and heals the living with values far above normal
                    // maximums, which amounts to a full restore.
                    hero.Ressurect(GM.exploreUI, 9999999999);
                }
                else
                {
                    double hpRestored = hero.RestoreHP(9999999);
                    GM.exploreUI.HealCharacter(hero, hpRestored);
                }
            }
        }
        else if(queuedIntervention.id == 1)
        {
            //defense/spirit up in identical fashion
            Party party = GM.heroManager.GetParty(Activities.explore);
            // Most interventions scale with the party's total combat levels. Id 1 gives each hero
            // defense and spirit buffs of 1.33 lasting that many turns, plus a barrier three times
            // as long.
            int turns = party.TotalCombatLevels();
            foreach(Hero hero in GM.exploreManager.exploreParty.heroes)
            {
                Buff buff = new Buff(BuffSource.Intervention, GM, true);
                buff.buff = GlobalModTypes.defense;
                buff.modAmount = 1.33;
                buff.buffDuration = turns;
                hero.AddBuff(buff, GM);

                buff = new Buff(BuffSource.Intervention, GM, true);
                buff.buff = GlobalModTypes.spirit;
                buff.modAmount = 1.33;
                buff.buffDuration = turns;
                hero.AddBuff(buff, GM);

                StatusEffect barrier = new StatusEffect(StatusEffects.barrier, turns * 3);
                hero.ApplyStatusEffect(barrier, hero.GetEffectiveStat(Stats.mulletude, GM), GM);
            }
        }
        else if(queuedIntervention.id == 2)
        {
            //burn damage
            Party party = GM.heroManager.GetParty(Activities.explore);
            int duration = party.TotalCombatLevels();
            // Id 2 burns each living enemy for twice the total levels and deals immediate damage
            // from the party's combined attack against each enemy's defense.
            double dmgStat = party.GetCombinedStat(Stats.attack, false);
            
            foreach(Enemy enemy in GM.exploreManager.activeEvent.battle.battleEnemies)
            {
                if(enemy.status != CombatStatus.dead)
                {
                    StatusEffect burn = new StatusEffect(StatusEffects.burn, duration * 2);
                    enemy.ApplyStatusEffect(burn, 0, GM);
                    enemy.GetBattleSlot(GM.exploreUI).StatusTrigger(burn.statusEffect);

                    double damage = CalculateDamage(dmgStat, enemy.GetEffectiveStat(Stats.defense, GM));
                    EnemyData enemyData = GM.enemyDB.GetEnemy(enemy.enemyID);
                    enemy.TakeDamage(damage, false, DamageType.intervention, GM, enemyData);
                    GM.exploreUI.DamageCharacter(enemy, damage);
                }
            }
        }
        else if(queuedIntervention.id == 3)
        {
            //debuff ice on everyone and each enemy
            Party party = GM.heroManager.GetParty(Activities.explore);
            int baseStats = party.TotalCombatLevels();

            foreach (Enemy enemy in GM.exploreManager.activeEvent.battle.battleEnemies)
            {
                if (enemy.status != CombatStatus.dead)
                {
                    // Id 3 applies four random negative statuses to each living enemy, each with
                    // strength equal to the total levels ±5%.
                    for (int i = 0; i < 4; i++)
                    {
                        float randomization = UnityEngine.Random.Range(.95f, 1.05f);
                        
                        StatusEffect curse = new StatusEffect(StatusEffects.randomNegative, baseStats * randomization);
                        enemy.ApplyStatusEffect(curse, enemy.GetEffectiveStat(Stats.mulletude, GM), GM);
                        enemy.GetBattleSlot(GM.exploreUI).StatusTrigger(curse.statusEffect);

                    }
                }
            }
        }
        else if(queuedIntervention.id == 4)
        {
            //raises speed and atk up
            Party party = GM.heroManager.GetParty(Activities.explore);
            int turns = party.TotalCombatLevels();

            foreach (Hero hero in GM.exploreManager.exploreParty.heroes)
            {
                float randomization = UnityEngine.Random.Range(.95f, 1.05f);
                // Id 4 gives each hero haste lasting 1.5 × levels ±5%, and party-wide damage and
                // skill-damage buffs of 1.33 for the same time.
                StatusEffect speedUp = new StatusEffect(StatusEffects.haste, turns * 1.5f * randomization);
                hero.ApplyStatusEffect(speedUp, 0, GM);
                hero.GetBattleSlot(GM.exploreUI).StatusTrigger(speedUp.statusEffect);
            }

            Buff boost = new Buff(GlobalModTypes.damage, ModType.percent, 1.33, turns * 1.5f,
                BuffSource.Intervention, true, UpgradeDisplayType.xMultiplier);
            GM.player.AddBuff(boost, true, GM);
            boost = new Buff(GlobalModTypes.skillDamage, ModType.percent, 1.33, turns * 1.5f,
                BuffSource.Intervention, true, UpgradeDisplayType.xMultiplier);
            GM.player.AddBuff(boost, true, GM);
        }
        else if(queuedIntervention.id == 5)
        {
            //deAP for the team
            Party party = GM.heroManager.GetParty(Activities.explore);
            int amount = party.TotalCombatLevels();

            foreach (Hero hero in GM.exploreManager.exploreParty.heroes)
            {
                if (hero.status != CombatStatus.dead)
                {
                    // Id 5 dazes each living hero by the total levels and delays them by its
                    // fourth root. For example, 16 levels give a delay of 2.
                    StatusEffect daze = new StatusEffect(StatusEffects.dazed, amount);
                    hero.ApplyStatusEffect(daze, 0, GM);
                    hero.GetBattleSlot(GM.exploreUI).StatusTrigger(daze.statusEffect);

                    //AND DELAY
                    double delay = hero.DelayAction(Math.Pow(amount, .25), 0, GM);

                    hero.GetBattleSlot(GM.exploreUI).Delayed((float)delay);
                }
            }
        }
        else if(queuedIntervention.id == 6)
        {
            //does full HP restore and gives regen plus also does a negative to positive status effect.
            Party party = GM.heroManager.GetParty(Activities.explore);
            int turns = party.TotalCombatLevels();

            foreach(Hero hero in GM.exploreManager.exploreParty.heroes)
            {
                if (hero.status != CombatStatus.dead)
                {
                    // Id 6 heals the living to full, adds regen and two random positive statuses,
                    // then cuts every negative status to 0.1 time left.
                    double hpRestored = hero.RestoreHP(9999999);
                    GM.exploreUI.HealCharacter(hero, hpRestored);

                    StatusEffect regen = new StatusEffect(StatusEffects.regen, turns);
                    hero.ApplyStatusEffect(regen, 0, GM);
                    StatusEffect powerup = new StatusEffect(StatusEffects.randomPositive, turns);
                    hero.ApplyStatusEffect(powerup, 0, GM);
                    powerup = new StatusEffect(StatusEffects.randomPositive, turns);
                    hero.ApplyStatusEffect(powerup, 0, GM);

                    //cleanse effects
                    foreach (StatusEffect cleanse in hero.statusEffects)
                    {
                        if (cleanse.positive == false) cleanse.durationLeft = .1f;
                    }
                }
            }
        }
        else if(queuedIntervention.id == 7)
        {
            //fear effect on them. damages them.
            Party party = GM.heroManager.GetParty(Activities.explore);
            int turns = party.TotalCombatLevels();
            // Id 7 fears each living enemy and deals damage from half the sum of the party's
            // combined attack, intelligence, perception and aptitude.
            double baseStatSum = (party.GetCombinedStat(Stats.attack, false) +
                party.GetCombinedStat(Stats.intelligence, false) +
                party.GetCombinedStat(Stats.perception, false) +
                party.GetCombinedStat(Stats.aptitude, false)) / 2;

            foreach (Enemy enemy in GM.exploreManager.activeEvent.battle.battleEnemies)
            {
                if (enemy.status != CombatStatus.dead)
                {
                    StatusEffect bully = new StatusEffect(StatusEffects.fear, turns);
                    enemy.ApplyStatusEffect(bully, 0, GM);
                    enemy.GetBattleSlot(GM.exploreUI).StatusTrigger(bully.statusEffect);

                    double damage = CalculateDamage(baseStatSum, enemy.GetEffectiveStat(Stats.defense, GM));
                    EnemyData enemyData = GM.enemyDB.GetEnemy(enemy.enemyID);
                    enemy.TakeDamage(damage, false, DamageType.intervention, GM, enemyData);
                    GM.exploreUI.DamageCharacter(enemy, damage);
                }
            }
        }

        GM.exploreManager.interveneButton.interactable = true;
        // The cost is taken from XPforLastLevel, the same value SelectIntervention checks against
        // the cost and the panel shows as remaining.
        GM.player.GetFeature(Feature.interventions).XPforLastLevel -= queuedIntervention.cost;
        GM.player.metrics.UpdateMetric(MetricType.interventions, 1);
    }

    /// <summary>
    /// Counts enemies whose status is not dead. Bonus hits use it to require at least two targets.
    /// </summary>
    public int NumberOfLivingEnemies()
    {
        int count = 0;

        foreach(Enemy enemy in GM.exploreManager.activeEvent.battle.battleEnemies)
        {
            if (enemy.status != CombatStatus.dead) count++;
        }

        return count;
    }

    /// <summary>
    /// These three wrappers hand slot population to the explore UI for normal, boss and miniboss
    /// battles.
    /// </summary>
    public void PopulateMonsters()
    {
        GM.exploreUI.PopulateEnemies();
    }

    public void PopulateBosses()
    {
        GM.exploreUI.PopulateBosses();
    }

    public void PopulateMiniBoss()
    {
        GM.exploreUI.PopulateMiniBoss();
    }

    public void QueueIntervention()
    {
        // Starts the countdown for the selected intervention. The delay is baseDelay divided by
        // the execution-speed modifier, so 10 with 1.25 becomes 8 seconds.
        queuedIntervention = selectedIntervention;
        interventionCountdownMax = (float)(queuedIntervention.baseDelay /
            GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.interventionExecutionSpeed, GM).calcMultValue);
        interventionCountdown = interventionCountdownMax;
        CustomFunctions.HideObject(interventionPanel);
        CustomFunctions.ShowObject(queuedInterventionPanel);
        // The button stays disabled until Intervene or CancelIntervention enables it again, so
        // only one intervention can be queued at a time.
        GM.exploreManager.interveneButton.interactable = false;
    }

    public void QueueItemForUse(Item item, Hero hero)
    {
        // Queues the item, starts the hero's item windup and switches the gauge. The item leaves
        // the bag now, not when it takes effect.
        ItemData itemData = GM.inventoryScript.GetItemData(item.id);
        hero.queuedBattleItemID = item.id;
        hero.SetItemWindupDelay(itemData);
        hero.status = CombatStatus.usingItem;
        hero.GetBattleSlot(GM.exploreUI).SetGuageToItem();
        GM.inventoryScript.ConsumeConsumable(item.id, 1, true);
    }

    public void QueueSkillForUse(GameManager GM, Skill skill, SkillData skillData, Hero hero)
    {
        // Sets the pending skill, spends its AP now and starts the windup. Update fires the skill
        // once the hero's action delay runs out.
        hero.pendingSkill = skill;
        Talent apHog = hero.GetTalent(55);
        double apHogMultiplier = 1f;

        // Cost is the base cost × talent 55's bonus ÷ (1 + the cheaperSkills passive). For
        // example, 20 × 1.2 = 24, and 24 / 1.2 = 20.
        double skillCost = skill.GetCost(skillData, GM);

        if (apHog.level > 0)
        {
            skillCost *= apHog.GetTalentBonus(hero, false, 1);
        }

        if(hero.passiveAbility.passiveType == HeroPassiveType.cheaperSkills)
        {
            skillCost /= 1 + hero.passiveAbility.value;
        }

        hero.GetStat(Stats.maxAP).DrainOrUseAP(skillCost);

        hero.metrics.UpdateMetric(MetricType.apUsed, skillCost);
        GM.player.metrics.UpdateMetric(MetricType.apUsed, skillCost);
        hero.status = CombatStatus.casting;
        hero.SetSkillWindupDelay(skill, skillData, GM);
        hero.GetBattleSlot(GM.exploreUI).SetGuageToSkill();

        // Talent 54 heals by the unmodified base cost × its value, not by the AP actually spent.
        // For example, a base cost of 20 at 0.5 heals 10.
        apHog = hero.GetTalent(54);
        if (apHog.level > 0)
        {
            apHogMultiplier *= apHog.calculatedValue;
            hero.GetStat(Stats.maxHP).RestoreHP(skill.GetCost(skillData, GM) * apHogMultiplier);
            hero.GetBattleSlot(GM.exploreUI).Healed(skill.GetCost(skillData, GM) * apHogMultiplier);
        }
    }

    /// <summary>
    /// Null-conditional access returns null for an empty UI slot. The index must be inside
    /// heroBattleSlots.
    /// </summary>
    public Hero RetreiveHeroFromSlot(int slot)
    {
        return GM.exploreUI.heroBattleSlots[slot].character?.ConvertToHero();
    }

    /// <summary>
    /// Normal enemies are read from enemyBattleSlots and every other type from bossBattleSlots.
    /// Empty slots return null.
    /// </summary>
    public Enemy RetreiveEnemyFromSlot(int slot, EnemyType type)
    {
        if (type == EnemyType.normal)
        {
            if (GM.exploreUI.enemyBattleSlots[slot].character != null)
                return GM.exploreUI.enemyBattleSlots[slot].character.ConvertToEnemy();
        }
        else
        {
            if (GM.exploreUI.bossBattleSlots[slot].character != null)
                return GM.exploreUI.bossBattleSlots[slot].character.ConvertToEnemy();
        }

        return null;
    }

    /// <summary>
    /// Moves the highlight from the previous selection to the new one. The intervention id indexes
    /// interventionFrame, and the button is enabled only when the stored points cover the cost.
    /// </summary>
    public void SelectIntervention(int intervention)
    {
        if (selectedIntervention != null)
        {
            interventionFrame[selectedIntervention.id].sprite = unselectedFrame;
        }

        selectedIntervention = GM.GetIntervention(intervention);
        interventionFrame[selectedIntervention.id].sprite = selectedFrame;

        if (GM.player.GetFeature(Feature.interventions).XPforLastLevel >= selectedIntervention.cost) interveneButton.interactable = true;
        else interveneButton.interactable = false;

        interventionName.text = selectedIntervention.name;
        interventionDescription.text = selectedIntervention.desc;
        interventionCost.text = "Cost: " + selectedIntervention.cost.ToString() + " IP";
        // Shows the delay after the execution-speed modifier, with one decimal, matching the value
        // QueueIntervention will use.
        interventionDelay.text = "Delay: " + (selectedIntervention.baseDelay /
            GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.interventionExecutionSpeed, GM).calcMultValue).ToString("n1") + "s";
    }

    /// <summary>
    /// Rolls each skill in list order against the chance at the same index and returns the first
    /// success that is off cooldown. Earlier skills therefore come first: two skills at 0.5 each
    /// fire 50% and 25%, with 25% for no skill.
    /// </summary>
    public Skill SelectRandomSkillToUse(List<Skill> skills, List<float> chances)
    {
        int count = 0;
        foreach (Skill skill in skills)
        {
            if (CustomFunctions.GetRandomNumber(0d, 1d) <= chances[count] && skill.coolDown <= 0f)
            {
                return skill;
            }
            count++;
        }

        return null;
    }

    public void ShowInterventionWindow()
    {
        // Opens the panel with nothing selected. It shows stored points, the cap and the time per
        // point, and unlocks the first icons up to the feature's level.
        GameFeature intervene = GM.player.GetFeature(Feature.interventions);
        CustomFunctions.ShowObject(interventionPanel);
        interveneButton.interactable = false;
        selectedIntervention = null;
        interventionDescription.text = "Select an intervention to see what it does!";
        interventionCost.text = "";
        interventionDelay.text = "";
        interventionsRemaining.text = intervene.XPforLastLevel.ToString("n1");
        interventionsMax.text = intervene.XPforNextLevel.ToString("n0");
        nextInterventionTimeText.text = DisplayConversions.FormatTime_D_H_M_S(GM.player.GetTimePerIP(GM), 2);

        int count = 0;
        foreach(Image image in interventionImage)
        {
            // Entries below the feature level show their icon and are clickable. The rest show the
            // locked icon and are disabled.
            if(count < intervene.level)
            {
                image.sprite = InterventionIcon[count];
                interventionButton[count].interactable = true;
            }
            else
            {
                image.sprite = GM.heroManager.lockedIcon;
                interventionButton[count].interactable = false;
            }
            count++;
        }
    }

    /// <summary>
    /// Opens the reward window and starts the countdown that Update turns into ConcludeBattle. In
    /// run-away mode only the first reward resource is shown and the hero resets and XP panels are
    /// skipped.
    /// </summary>
    public void ShowRewardWindow(bool ranAway = false)
    {
        if (currentCombatRoamer != null)
        {
            currentCombatRoamer.DestroyFadeObject();
        }

        rewardsTimerLeft = rewardsTimerMax;
        // rewardWindowActive stops Update's victory check from firing again while the window is
        // up.
        GM.exploreManager.activeEvent.rewardWindowActive = true;
        GM.exploreManager.fleeButton.interactable = false;

        CustomFunctions.ShowObject(rewardWindow, 0.33f);
        if (GM.player.curMap.mapLevel > 1) rewardsClickHintText.text = "";

        if (ranAway == true)
        {
            rewardsHeaderText.text = RandomGenerators.GetRunAwayPhrase();
            rewardXPDetailsText.text = "Being lame, XP - 100%\nSucking at combat, coolness - 100%\nRunning away, failure + 100%";

            combatRewardBoxes[0].gameObject.SetActive(true);
            combatRewardBoxes[0].AddResource(GM.exploreManager.activeEvent.rewardResources[0]);
            GM.player.SpendResource(ResourceType.mullets, GM.exploreManager.activeEvent.rewardResources[0].amount * -1);
            return;
        }

        // Tracks which XP panel is next as the loop walks the party.
        int boxCount = 0;

        //display xp boxes
        foreach (Hero hero in GM.heroManager.GetParty(Activities.explore).heroes)
        {
            // Each hero's pending skill, windup and battle timer are cleared, and living heroes go
            // back to waiting so the next battle starts fresh.
            hero.pendingSkill = null;
            hero.actionDelay = 0f;
            hero.curBattleTimer = 0f;
            if (hero.status != CombatStatus.dead) hero.status = CombatStatus.waiting;
            CustomFunctions.ShowObject(xpBox[boxCount], 0.33f);
            xpTextBox[boxCount].text = FormatXPgain(hero.lastExpAmountGained);
            boxCount += 1;
        }
        // Unused panels are hidden at once for parties smaller than five.
        for (int i = boxCount; i < 5; i++)
        {
            CustomFunctions.HideObject(xpBox[i], 0f);
        }

        //rewards
        rewardsHeaderText.text = RandomGenerators.GetWinBattle();
        rewardXPDetailsText.text = "";

        if (GM.exploreManager.activeEvent.battle.damageTaken == 0)
        {
            rewardXPDetailsText.text += "No damage taken, 1.05x XP";
        }
        // battle.duration grows by the nominal combatTickPeriod on every step, so 4 means about 80
        // steps, not 4 real seconds.
        if (GM.exploreManager.activeEvent.battle.duration <= 4f)
        {
            rewardXPDetailsText.text += "\nFast battle completion, 1.05x XP";
        }

        // Fills up to 16 slots, resources first and then items. Rewards past the sixteenth are not
        // shown, and unused slots are deactivated.
        int pos = 0;
        foreach(Resource resource in GM.exploreManager.activeEvent.rewardResources)
        {
            if(pos < 16)
            {
                combatRewardBoxes[pos].gameObject.SetActive(true);
                combatRewardBoxes[pos].AddResource(resource);
                pos++;
            }
        }

        foreach(ItemReward item in GM.exploreManager.activeEvent.itemRewards)
        {
            if (pos >= 16) continue;
            else
            {
                combatRewardBoxes[pos].gameObject.SetActive(true);
                ItemData itemData = GM.inventoryScript.GetItemData(item.item.id);
                combatRewardBoxes[pos].AddItemCombatReward(item.item, itemData);
                pos++;
            }
        }

        while (pos < 16)
        {
            combatRewardBoxes[pos].gameObject.SetActive(false);
            pos++;
        }
    }

    /// <summary>
    /// Compacts XP for display. 9.87 gives "9.9", 532 "532", 4321 "4.3K", 54321 "54K", 2.5 million
    /// "2.5M", and one billion or more "LOTS!". The "n" format follows the current culture, so
    /// 999,999 shows as "1,000K" in English cultures.
    /// </summary>
    public string FormatXPgain(double expGain)
    {
        string expGainFormatted;

        if (expGain < 10)
        {
            expGainFormatted = expGain.ToString("n1");
        }
        else if (expGain < 1000)
        {
            expGainFormatted = expGain.ToString("n0");
        }
        else if (expGain < 10000)
        {
            expGainFormatted = (expGain / 1000f).ToString("n1") + "K";
        }
        else if (expGain < 1000000)
        {
            expGainFormatted = (expGain / 1000f).ToString("n0") + "K";
        }
        else if (expGain < 10000000)
        {
            expGainFormatted = (expGain / 1000000f).ToString("n1") + "M";
        }
        else if (expGain < 1000000000)
        {
            expGainFormatted = (expGain / 1000000f).ToString("n0") + "M";
        }
        else expGainFormatted = "LOTS!";

        return expGainFormatted;
    }

    public void SetNextCombatRoamerTime()
    {
        // 5 + a random value from 0 to 5 − another from 0 to 5 gives a delay between 0 and 10,
        // most often near 5.
        float lengthToTime = UnityEngine.Random.Range(0f, 5f);
        float extraLife = UnityEngine.Random.Range(0f, 5f) * -1;

        nextCombatRoamerTime = 5f + lengthToTime + extraLife;
    }

    /// <summary>
    /// Order matters: inCombat and the roamer timer are set and the heroes get opening effects,
    /// then the event is created unless presetBattle is set (in which case activeEvent must already
    /// exist). Its slots are then filled before spawn statuses are applied to its enemies.
    /// </summary>
    public void StartCombat(EventType combatType, MapData mapData, Roamer roamer, double enemyBoost = 1d, bool presetBattle = false)
    {
        inCombat = true;
        SetNextCombatRoamerTime();
        GM.exploreUI.ResetAllGuagesToAttack();
        GM.exploreManager.SetWindows(GM.exploreManager.combatPanel);
        GM.exploreManager.SetWindowCombatType(combatType);

        //STATUS EFFECT FROM UPGRADES
        double extraStatusChance = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.battleStart, GM).calcMultValue - 1f;

        foreach (Hero hero in GM.heroManager.GetParty(Activities.explore).heroes)
        {
            // Every hero's windup is cleared, dead ones included.
            hero.actionDelay = 0f;
            if (hero.status != CombatStatus.dead)
            {
                // The chance of a random opening status is the battleStart modifier minus 1. For
                // example, 1.15 gives 15% per living hero.
                double buffRoll = CustomFunctions.GetRandomNumber(0d, 1d);
                if (buffRoll < extraStatusChance)
                {
                    hero.RandomBattleStatusEffect(true, GM, 20f);
                }

                Talent eventTalent = hero.GetTalent(18);
                if (eventTalent.TalentRollSuccess(hero))
                {
                    // A successful talent 18 roll gives an attack buff between ×1.05 and ×1.10,
                    // lasting the talent's bonus.
                    buffRoll = UnityEngine.Random.Range(1.05f, 1.10f);
                    float battleStartDuration = (float)eventTalent.GetTalentBonus(hero, false, 1);
                    Buff battleStartBuff = new Buff(GlobalModTypes.attack, ModType.percent, buffRoll, 
                        battleStartDuration, BuffSource.Talent, true, UpgradeDisplayType.xMultiplier);
                    hero.AddBuff(battleStartBuff, GM);
                }
            }
        }
        
        double enemyLevel = CalculateEventLevel(mapData);
        // Reads the terrain from the explore manager's current map data, not the mapData
        // parameter.
        combatBattleBackground.sprite = GetCombatBackground(GM.exploreManager.curMapData.terrainType);
        
        if (combatType == EventType.enemies)
        {
            // Tutorial plots: the first normal battle shows plot 1, and the next one adds the
            // currency hint and plot 17.
            PlotProgress firstEncounter = GM.player.GetPlotProgress(1);
            PlotProgress lootGuideUnlock = GM.player.GetPlotProgress(17);
            if (firstEncounter.unlocked == false)
            {
                GM.GeneratePlotBox(1);
            }
            else if (lootGuideUnlock.unlocked == false)
            {
                GM.GenerateHintBox(ArrowDirection.up, -389, 128, "Here are your Mullets, Platinum Mullets, and Dragon Mullets", "Look\nHere");
                GM.GeneratePlotBox(17);
            }

            if (!presetBattle)
            {
                // A clicked monster roamer passes 1.15 into the new event and is then turned back
                // into a random roamer, so the bonus applies once.
                if (roamer.type == RoamerType.monster && roamer.clicked == true)
                {
                    GM.exploreManager.activeEvent = new Event(enemyLevel, EventType.enemies, GM, 1.15);
                    roamer.type = RoamerType.random;
                }
                else GM.exploreManager.activeEvent = new Event(enemyLevel, EventType.enemies, GM);
            }
            
            PopulateMonsters();
        }
        else if (combatType == EventType.boss)
        {
            // Boss and miniboss events are created the same way and show their own plot box the
            // first time.
            if (!presetBattle) GM.exploreManager.activeEvent = new Event(enemyLevel, EventType.boss, GM);
            PopulateBosses();
            if (GM.player.GetPlotProgress(22).unlocked == false)
            {
                GM.GeneratePlotBox(22);
            }
        }
        else if (combatType == EventType.miniboss)
        {
            if (!presetBattle) GM.exploreManager.activeEvent = new Event(enemyLevel, EventType.miniboss, GM);
            PopulateMiniBoss();
            if (GM.player.GetPlotProgress(8).unlocked == false)
            {
                GM.GeneratePlotBox(8);
            }
        }

        //check for starting status effects based on player globals
        List<StatusEffect> buffsToSpawn = new List<StatusEffect>();

        // Each global enemy buff of a spawn type adds one entry to the spawn list, using its
        // modAmount as the chance per enemy.
        foreach (Buff combatBuff in GM.player.globalEnemyBuffs)
        {
            switch (combatBuff.buff)
            {
                case GlobalModTypes.spawnBerzerk: buffsToSpawn = AddEffectToSpawnList(StatusEffects.berzerk, (float)combatBuff.modAmount, buffsToSpawn); break;
                case GlobalModTypes.spawnBleed: buffsToSpawn = AddEffectToSpawnList(StatusEffects.bleed, (float)combatBuff.modAmount, buffsToSpawn); break;
                case GlobalModTypes.spawnBlind: buffsToSpawn = AddEffectToSpawnList(StatusEffects.blind, (float)combatBuff.modAmount, buffsToSpawn); break;
                case GlobalModTypes.spawnBurn: buffsToSpawn = AddEffectToSpawnList(StatusEffects.burn, (float)combatBuff.modAmount, buffsToSpawn); break;
                case GlobalModTypes.spawnConfused: buffsToSpawn = AddEffectToSpawnList(StatusEffects.confused, (float)combatBuff.modAmount, buffsToSpawn); break;
                case GlobalModTypes.spawnDazed: buffsToSpawn = AddEffectToSpawnList(StatusEffects.dazed, (float)combatBuff.modAmount, buffsToSpawn); break;
                case GlobalModTypes.spawnFear: buffsToSpawn = AddEffectToSpawnList(StatusEffects.fear, (float)combatBuff.modAmount, buffsToSpawn); break;
                case GlobalModTypes.spawnFrozen: buffsToSpawn = AddEffectToSpawnList(StatusEffects.frozen, (float)combatBuff.modAmount, buffsToSpawn); break;
                case GlobalModTypes.spawnPoison: buffsToSpawn = AddEffectToSpawnList(StatusEffects.poison, (float)combatBuff.modAmount, buffsToSpawn); break;
                case GlobalModTypes.spawnSeal: buffsToSpawn = AddEffectToSpawnList(StatusEffects.seal, (float)combatBuff.modAmount, buffsToSpawn); break;
                case GlobalModTypes.spawnSleep: buffsToSpawn = AddEffectToSpawnList(StatusEffects.sleep, (float)combatBuff.modAmount, buffsToSpawn); break;
                case GlobalModTypes.spawnSlow: buffsToSpawn = AddEffectToSpawnList(StatusEffects.slow, (float)combatBuff.modAmount, buffsToSpawn); break;
                case GlobalModTypes.spawnStoned: buffsToSpawn = AddEffectToSpawnList(StatusEffects.stoned, (float)combatBuff.modAmount, buffsToSpawn); break;
                case GlobalModTypes.spawnStupid: buffsToSpawn = AddEffectToSpawnList(StatusEffects.stupidified, (float)combatBuff.modAmount, buffsToSpawn); break;
            }
        }

        foreach (StatusEffect status in buffsToSpawn)
        {
            foreach (Enemy enemy in GM.exploreManager.activeEvent.battle.battleEnemies)
            {
                // The chance travels as the StatusEffect's second constructor argument and is read
                // back as durationLeft. Every enemy rolls separately for every entry.
                double roll = CustomFunctions.GetRandomNumber(0, 1);
                if (roll < status.durationLeft)
                {
                    // Severity is 8 + 20 × (chance − roll). For example, a chance of 0.3 and a
                    // roll of 0.1 give 8 + 4 = 12, so lower rolls give stronger effects.
                    double powerLoss = (status.durationLeft - roll) * 20;
                    float severity = 8f + (float)powerLoss;
                    StatusEffect spawnStatus = new StatusEffect(status.statusEffect, severity);
                    enemy.ApplyStatusEffect(spawnStatus, 0, GM);
                    enemy.GetBattleSlot(GM.exploreUI).StatusTrigger(spawnStatus.statusEffect);
                }
            }
        }
    }

    /// <summary>
    /// Appends to the list it is given and returns that same list, so the reassignment in
    /// StartCombat leaves the reference unchanged.
    /// </summary>
    public List<StatusEffect> AddEffectToSpawnList(StatusEffects newEffect, float chance, List<StatusEffect> statusList)
    {
        StatusEffect spawnEffect = new StatusEffect(newEffect, chance);
        statusList.Add(spawnEffect);
        return statusList;
    }
}

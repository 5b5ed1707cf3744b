/*
 * Runs the exploration loop for the explore party. Update adds frame time to three tick tiers of
 * about 0.06 s, 1 s and 5 s. On the fastest tier it subtracts party progress from the current
 * wave's remaining effort, and as thresholds are crossed it starts scheduled and random events,
 * combat, dungeon events and wave advancement. Run state lives on GM.player.curMap plus the cached
 * curMapData, activeEvent and inMap fields here, and nearly every helper reads GM.player.curMap.
 * So SetUpOnStartup or ExploreMapButtonClick must set the map before those helpers run. Leaving a
 * map ends with GM.player.curMap set to null, either through ShowMapSelectionWindow or at the end
 * of DisplayInfinitySummary.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity calls Start once and Update every frame. SetUpOnStartup is a separate entry point that
/// rebuilds map, wipeout and buff-box state from saved player data. Update calls it again when a
/// wipeout timer runs out.
/// </summary>
public class ExploreManager : MonoBehaviour
{

    // All of the data needed about an Overworld
    public List<MapData> areaData = new List<MapData>();

    // All of the data needed about a Dungeon
    public List<MapData> dungeonData = new List<MapData>();

    // All of the data needed about a Hidden Map
    public List<MapData> hiddenData = new List<MapData>();

    // All of the data needed about an Challenge Map
    public List<MapData> infinityPortalData = new List<MapData>();

    // All of the data needed about a Tunnel
    public List<MapData> tunnelData = new List<MapData>();

    // Various dungeon events
    public List<DungeonEvent> dungeonEvents = new List<DungeonEvent>();

    //time variables
    [Header("Time variables")]
    private readonly float exploreTickPeriod = 0.060f;
    /// <summary>
    /// Tick periods in seconds. Update runs explore logic once at least 0.06 s has built up, slow
    /// logic at 1 s and very slow logic at 5 s. Most timers are then reduced by the time actually
    /// built up, not by the period, so one long frame gives a single larger step rather than
    /// several ticks.
    /// </summary>
    private readonly float slowTickPeriod = 1.000f;
    private readonly float verySlowTickPeriod = 5.000f;
    /// <summary>
    /// One accumulator per tier, each zeroed when its tier fires. timeSinceLastPopUp spaces queued
    /// bottom messages at least 2.1 s apart.
    /// </summary>
    public float exploreTickTime;
    public float slowTickTime;
    public float timeSinceLastPopUp;
    public float verySlowTickTime;
    /// <summary>
    /// Bounds in seconds for the random gap that ResetNextEventTime draws between random-event
    /// rolls.
    /// </summary>
    public float eventTimeMin = 10f;
    public float eventTimeMax = 15f;
    /// <summary>
    /// Seconds left on the 1.5x progress multiplier applied in Update. CheckExploreBoost adds to it
    /// and swaps the walker animation. It is separate from the player's explore speed boost, which
    /// scales most timers through GetExploreBoostSpeed.
    /// </summary>
    public float exploreBoostTime;
    /// <summary>
    /// FleeButtonPressed sets currentFleeTimer and maxFleeTimer to (baseFleeTimer + map level)
    /// divided by the flee-timer global multiplier.
    /// </summary>
    public float baseFleeTimer = 5f;
    public float maxFleeTimer;
    public float currentFleeTimer;

    /// <summary>
    /// hiddenMapExploreMult is reset to 1 every very slow tick. infinityMonsterStrengthBonus is
    /// recomputed each slow tick on infinity maps and becomes the damage multiplier for random
    /// enemy encounters there.
    /// </summary>
    public double hiddenMapExploreMult = 1;
    public double infinityPortalExploreMult = 1;
    public double infinityMonsterStrengthBonus = 1;

    /// <summary>
    /// Dungeon event state. While the decision flag is set, its timer counts down each explore tick
    /// and DungeonManager forces a choice at zero. While the result flag is set, exploring waits
    /// until its timer runs out and EventResolved is called.
    /// </summary>
    public DungeonEvent currentDungeonEvent;
    public bool dungeonEventDecisionActive;
    public float dungeonEventDecisionTimeLeft;
    public float dungeonEventDecisionTimeMax = 60;
    public bool dungeonEventResultActive;
    public float dungeonEventResultTimeLeft;
    public float dungeonEventResultTimeMax = 5;
    /// <summary>
    /// Seconds until the next roamer starts. It counts down only while no event is active, and
    /// SetRoamerTime refills it to a value between 1 and 6.
    /// </summary>
    public float roamingEventTimer;

    /// <summary>
    /// Queue of bottom messages. ExploreMessage appends to it, and PopUpBoxInitiation shows and
    /// removes the oldest entry.
    /// </summary>
    [Header("Bottom Messages")]
    public List<ExplorePopUpMessage> popupMessages = new List<ExplorePopUpMessage>();

    // Map Screen Variables
    [Header("Panels")]
    public Transform currentPanel;
    /// <summary>
    /// currentPanel holds the panel SetWindows last selected. It is kept even while
    /// mapWindowOverride holds the map list open, so the panel can be restored afterwards.
    /// </summary>
    public Transform mapSelectionPanel;
    public Transform eventPanel;
    public Transform explorePanel;
    public Transform combatPanel;
    public Transform monsterEventPanel;
    public Transform bossEventPanel;
    public Transform otherEventPanel;
    public Transform infinitySummaryPanel;

    // Map Screen
    [Header("Map Screen")]
    public Image secretMapInfoTooltip;
    /// <summary>
    /// Filled only on infinity portal maps; SetMapHeader and ExploreMapButtonClick blank them for
    /// other map types.
    /// </summary>
    public TextMeshProUGUI infinityDurationText;
    public TextMeshProUGUI infinityStrengthText;

    [Header("Text Stuff")]
    // Explore Screen UI variables
    public TextMeshProUGUI mapHeader;
    public TextMeshProUGUI otherEventText;
    public TextMeshProUGUI rewardsTimerText;
    public TextMeshProUGUI exploreBoostText;

    [Header("Images")]
    public Image exploreWindowBackgroundImage;
    public Image otherEventImage1;
    public Image exploreBackground;
    public Image exploreBoostImage;

    [Header("Settings Buttons")]
    public Image exploreButton;
    public Button fleeButton;
    public Button makeCampButton;
    public TextMeshProUGUI fleeButtonText;
    public Image fleeButtonImage;
    public Button interveneButton;
    public Button automationSettingsButton;
    public Button combatSettingsButton;
    public GameObject automationButtonPanel;
    public Button autoItemButton;
    public Button autoSkillsButton;
    public GameObject combatSettingsPanel;
    public Button combatPriorityButton;
    public TextMeshProUGUI combatPriorityButtonText;
    public Button exploreSpeedButton;
    public TextMeshProUGUI exploreSpeedButtonText;
    public TextMeshProUGUI exploreSpeedButtonTimerText;

    // Script links
    [Header("Script Links")]
    public GameManager GM;
    public Menu menu;
    public Inventory inventoryScript;
    public InventoryUI InventoryUI;
    public ExecuteSkills executeSkills;
    public UseItem useItem;
    public DungeonManager dungeonManager;

    // The current explore map & mapData
    [Header("Map variables")]
    public MapData curMapData;
    /// <summary>
    /// Duration metrics of the current map. They are bound on map entry or startup, and each
    /// explore tick adds the boosted elapsed time to them.
    /// </summary>
    public Metric currentMapTimeSpent;
    public Metric allTimeMapTimeSpent;
    /// <summary>
    /// inMap gates the explore branch of Update and SetExploreBackground. selectedMap and
    /// selectedMapData hold the choice from the map list until ExploreMapButtonClick copies them
    /// into GM.player.curMap and curMapData.
    /// </summary>
    public bool inMap;
    public Map selectedMap;
    public MapData selectedMapData;
    /// <summary>
    /// Computed from the hidden map on entry or startup, and shown in the stronger-enemies line of
    /// the hidden-map tooltip.
    /// </summary>
    public double hiddenMonsterStrengthBonus;
    public BuildingUpgrade infMonsterStrengthBldgUpg;
    /// <summary>
    /// While true, SetWindows only records the requested panel, so the map list can stay open over
    /// a running map.
    /// </summary>
    public bool mapWindowOverride;

    // GameObjects
    [Header("Game Objects")]
    public Slider eventProgressBar;
    /// <summary>
    /// The non-combat event in progress. While it is non-null, exploration pauses and Update
    /// advances the event's duration instead.
    /// </summary>
    public Event activeEvent;
    public Roamer roamer;
    public GameObject exploreMessagePrefab;

    // Global Buff stuff
    [Header("Global Mod Boxes")]
    public GameObject heroGlobalBuffPanel;
    public Transform heroGlobalBuffBoxHolder;
    public GameObject enemyGlobalBuffPanel;
    public Transform enemyGlobalBuffBoxHolder;
    public GameObject buffBoxPrefab;


    [Header("Resupply Screen")]
    public GameObject resupplyPanel;
    /// <summary>
    /// resupplyTimer counts down from resupplyTimerMax while resupplyActive is set; the slider
    /// shows the completed fraction.
    /// </summary>
    public Roamer[] resupplyRoamer;
    public Slider resupplySlider;
    public float resupplyTimer;
    public float resupplyTimerMax;
    public bool resupplyActive;

    [Header("New Explore Screen")]
    public Slider[] exploreProgressSlider;
    /// <summary>
    /// Zone 0 to 4 of the current wave, chosen by SetMapSliders from the fraction of effort left.
    /// Zone 0 covers progress up to 30%, zone 1 up to 35%, zone 2 up to 65%, zone 3 up to 70% and
    /// zone 4 the rest.
    /// </summary>
    private int exploreZone;
    public Image dungeonImage;
    /// <summary>
    /// Event markers used by UpdateMapEvents. Indices 0 and 1 mark events in zones 0, 1 and 3,
    /// indices 2 and 3 events in zone 2, and indices 4 and 5 events in zone 4.
    /// </summary>
    public Slider[] eventSlider;
    public Image[] eventImage;
    public Image exploreEndMonster;
    public Image dungeonOverlay;
    public Slider dungeonSlider;

    /// <summary>
    /// Number of background art variants per terrain; SetExploreBackground picks a number from 1 to
    /// this value.
    /// </summary>
    private readonly int maxNumberMapOptions = 2;

    public Slider dungeonEventSlider;
    public Image dungeonEventSliderImage;
    /// <summary>
    /// Overlay art for dungeon and tunnel maps. Index 0 is for ordinary events, 1 for a miniboss, 2
    /// for a branching path or shortcut and 3 for a final boss.
    /// </summary>
    public Sprite[] dungeonBackgrounds;

    [Header("Party Wipe Screen")]
    public GameObject wipeoutPanel;
    /// <summary>
    /// While wipedOut is set, Update counts down GM.player.wipeoutTimer and skips all other
    /// explore-tick logic until the timer expires.
    /// </summary>
    public bool wipedOut = false;
    public TextMeshProUGUI wipeOutCostText;
    /// <summary>
    /// Platinum mullet price of the next bribe. It starts at 1 and rises by 1 after each successful
    /// bribe.
    /// </summary>
    public double nextWipeoutCost = 1;
    public Slider wipeoutSlider;
    /// <summary>
    /// Denominator of the wipeout slider. SetUpOnStartup sets it to the remaining saved timer, so a
    /// wipeout resumed after a reload starts with a full bar.
    /// </summary>
    public float wipeoutTimerMax = 600;
    public Button wipeoutSameLevelButton;
    public Button wipeoutLowerLevelButton;
    public GameObject ghostNinja;
    public Image deadHero;
    public TextMeshProUGUI wipeoutTimerText;
    public GameObject ghostNinjaSpawner;

    [Header("Infinity Summary Screen")]
    public TextMeshProUGUI fledOrDiedText;
    public TextMeshProUGUI attemptNumberText;
    public TextMeshProUGUI prevHighWaveText;
    public TextMeshProUGUI curHighWaveText;

    public TextMeshProUGUI resourceRewardText;
    public Image resourceRewardImage;

    public TextMeshProUGUI durationSurvivedText;
    public TextMeshProUGUI totalDurationText;

    /// <summary>
    /// DisplayInfinitySummary fills the first five entries of each array from the map data's wave
    /// thresholds and descriptions.
    /// </summary>
    public Image[] infinityThresholdImage;
    public TextMeshProUGUI[] infinityThresholdText;



    //Zone things
    private double exploreProgressPerTick;

    //The worker-entrusted heroes who will go explore
    public Party exploreParty;

    //Last test of how many people are exploring
    private int numExplorers;

    //Sprites
    public Sprite complete;
    /// <summary>
    /// Sprites for reached and unreached infinity thresholds on the summary panel.
    /// </summary>
    public Sprite incomplete;

    /// <summary>
    /// Flee button art; StartEvent switches to the battle variant when combat begins.
    /// </summary>
    public Sprite fleeBattle;
    public Sprite fleeMap;

    // Battle stuff
    [Header("Random Other Stuff")]
    public List<StanceData> battleStances = new List<StanceData>();

    /// <summary>
    /// Creates stance data for ids 0 to 7, which is the set GetStance searches, and hides the
    /// infinity summary panel at once.
    /// </summary>
    public void Start()
    {
        for(int i=0; i<8; i++)
        {
            battleStances.Add(new StanceData(i));
        }

        CustomFunctions.HideObject(infinitySummaryPanel.gameObject, 0f);
    }

    // Set things Up on boot up.
    public void SetUpOnStartup()
    {
        // Find the explore group
        exploreParty = GM.heroManager.GetParty(Activities.explore);
        // numExplorers caches the party size for the multiple-explorer nerf in
        // CalcExploreProgressPerTick, and each slow tick refreshes it. This method runs at boot
        // and again whenever a wipeout timer expires.
        numExplorers = exploreParty.GetPartySize();

        // Check for wipeout
        if (GM.player.wipeoutTimer > 0f)
        {
            // A positive saved wipeout timer resumes the wipeout. The remaining time becomes the
            // slider maximum, and the return-level buttons are set from the saved setting.
            wipedOut = true;
            wipeoutTimerMax = GM.player.wipeoutTimer;
            SetWipeoutButtons();
        }

        // Check and set for active map.
        if (GM.player.curMap == null)
        {
            // A null map and a map of level 0 both mean there is no active map, so the map list is
            // shown instead.
            inMap = false;
            ShowMapSelectionWindow();
        }
        else if(GM.player.curMap.mapLevel == 0)
        {
            inMap = false;
            ShowMapSelectionWindow();
        }
        else
        {
            //Find the right map info
            GM.player.curMap = GM.mapDB.FindMap(GM.player.curMap.mapLevel, GM.player.curMap.mapType);
            // The saved map has just been replaced by the map database's instance with the same
            // level and type. Its metrics are bound only after that swap, so the tick logic and
            // the metrics use the same object.
            currentMapTimeSpent = GM.player.curMap.metrics.GetMetric(MetricType.durationCurrent);
            allTimeMapTimeSpent = GM.player.curMap.metrics.GetMetric(MetricType.durationTotal);

            // Set various map variables.
            inMap = true;
            // curMapData must be set before the helpers below, since each of them reads it.
            curMapData = GM.mapDB.FindMapData(GM.player.curMap.mapLevel, GM.player.curMap.mapType);

            // Set up the map objects
            SetMapHeader();
            // Panel, event timer, background, event markers, progress sliders and end sprite are
            // all rebuilt from the restored wave state.
            SetWindows(explorePanel);
            ResetNextEventTime();
            SetExploreBackground();
            UpdateMapEvents();
            SetMapSliders();
            SetMapEndSprite();

            // Hidden maps need their enemy strength bonus before SetMapInfoTooltip builds the
            // tooltip below.
            if (GM.player.curMap.mapType == MapType.hidden)
            {
                hiddenMonsterStrengthBonus = GM.player.curMap.ConvertToHiddenMap().DetermineEnemyStrengthBonus(curMapData, GM);
            }

            if (GM.player.wipeoutTimer > 0f)
            {
                // The wipeout panel is shown again here only when a map was restored.
                CustomFunctions.ShowObject(wipeoutPanel, 0f);
            }

            //Determine explore speed
            exploreProgressPerTick = CalcExploreProgressPerTick();
            SetMapInfoTooltip();
            infMonsterStrengthBldgUpg = GM.player.GetBuilding(15).GetBuildingUpgrade(4);
        }

        //If the player gets the message that this feature unlocked
        if (!GM.player.GetFeature(Feature.interventions).unlocked)
        {
            // The intervene button stays hidden until the interventions feature is unlocked;
            // CheckForPlot turns it on when it unlocks.
            interveneButton.gameObject.SetActive(false);
        }

        // Reset some colors
        exploreButton.color = Color.white;

        // Show Hero Slots
        GM.exploreUI.PopulateHeroSlots();

        // Update settings buttons
        UpdateSettingsButons();

        // Reset Roamer Time
        SetRoamerTime();

        //Clear the buff boxes
        foreach (Transform buffbox in heroGlobalBuffBoxHolder)
            buffbox.GetComponent<BuffBox>().DestroyBuffBox();
        // Existing boxes are destroyed before the boxes are generated again, so repeated calls of
        // this method do not leave duplicates.
        foreach (Transform buffbox in enemyGlobalBuffBoxHolder)
            buffbox.GetComponent<BuffBox>().DestroyBuffBox();

        //Generate the hero buff boxes and all the buff boxes they need
        foreach (Buff buff in GM.player.globalHeroBuffs)
            GenerateBuffBoxPrefab(CombatantType.Hero, buff);

        foreach (Buff buff in GM.player.globalEnemyBuffs)
            GenerateBuffBoxPrefab(CombatantType.Enemy, buff);

        // Hides each buff panel whose buff list is empty.
        CheckShowHideBuffBoxes();
    }

    //Called every frame
    public void Update()
    {
        //don't run the update if it's off
        if (!GM.gameIsRunning)
        {
            // Nothing advances while the game is stopped, not even the tick accumulators.
            return;
        }

        //Update tick timers
        exploreTickTime += Time.deltaTime;
        slowTickTime += Time.deltaTime;
        verySlowTickTime += Time.deltaTime;
        timeSinceLastPopUp += Time.deltaTime;

        // At most one queued message is shown every 2.1 s. The timer keeps counting while the
        // queue is empty, so a message queued after a quiet spell appears on the next frame.
        if (popupMessages.Count > 0)
        {
            if (timeSinceLastPopUp > 2.1f)
            {
                PopUpBoxInitiation();
                timeSinceLastPopUp = 0f;
            }
        }

        // Very Slow Tick things
        if (verySlowTickTime >= verySlowTickPeriod)
        {
            // Very slow tier, every 5 s. It refreshes the cached explore speed so deaths, buffs
            // and status changes take effect, then rolls class passives for living heroes. None of
            // this runs during a wipeout.
            verySlowTickTime = 0f;
            if (!wipedOut)
            {
                hiddenMapExploreMult = 1;
                if (inMap)
                {
                    exploreProgressPerTick = CalcExploreProgressPerTick();
                }
                foreach (Hero hero in exploreParty.heroes)
                {
                    if (hero.status != CombatStatus.dead)
                    {
                        //Passive abilities
                        if (hero.currentClass.id == 7)
                        {
                            // Class 7 passive. The chance per roll is passiveBaseEffect times
                            // class level, for example 0.02 × 5 = 10% every 5 s. On success, the
                            // party member with the lowest HP regains 2% of their effective max HP
                            // and both battle slots show it.
                            ClassData huntsman = ClassDatabase.GetClass(7);
                            double passiveChance = huntsman.passiveBaseEffect * hero.currentClass.level; //Chance, or 2% x level
                            if (Random.Range(0f, 1f) < passiveChance)
                            {
                                Hero lowestHP = exploreParty.WhoHasLowestHP();
                                double healAmount = lowestHP.GetEffectiveStat(Stats.maxHP, GM) * 0.02;
                                lowestHP.RestoreHP(healAmount);
                                lowestHP.GetBattleSlot(GM.exploreUI).Healed(healAmount);
                                hero.GetBattleSlot(GM.exploreUI).PassiveTrigger(huntsman);
                            }
                        }
                        else if (GM.combat.inCombat && hero.currentClass.id == 10)
                        {
                            // Class 10 passive, rolled only during combat. On success the hero
                            // attacks a random enemy through the combat system, with 0.5 passed to
                            // AttackCharacter.
                            ClassData witch = ClassDatabase.GetClass(10);
                            double passiveChance = witch.passiveBaseEffect * hero.currentClass.level; //Chance, or 4% x level
                            if (Random.Range(0f, 1f) < passiveChance)
                            {
                                Character chosenEnemy = GM.combat.GetRandomEnemyToAttack(null);
                                GM.combat.AttackCharacter(hero, chosenEnemy, false, 0.5f);
                                hero.GetBattleSlot(GM.exploreUI).PassiveTrigger(witch);
                            }
                        }
                        else if (hero.currentClass.id == 11)
                        {
                            ClassData rogue = ClassDatabase.GetClass(11);
                            double passiveChance = rogue.passiveBaseEffect * hero.currentClass.level; //Chance, or 2% x level
                            if (Random.Range(0f, 1f) < passiveChance)
                            {
                                // Class 11 passive. It picks a random party hero and cuts one of
                                // their negative status effects to 0.1 s remaining, so the effect
                                // runs out almost at once. Nothing triggers if that hero has no
                                // negative effect.
                                StatusEffect temp = exploreParty.RandomPartyHero(false, false).GetNegativeStatusEffect();
                                if (temp != null)
                                {
                                    temp.durationLeft = 0.1f;
                                    hero.GetBattleSlot(GM.exploreUI).PassiveTrigger(rogue);
                                }
                            }
                        }
                    }
                }
            }
            // Buff panels are rechecked every 5 s, even during a wipeout.
            CheckShowHideBuffBoxes();
        }

        // Slow tick things
        if (slowTickTime >= slowTickPeriod)
        {
            //Dungeon stuff
            foreach (Dungeon d in GM.player.dungeons)
            {
                // Dungeon cooldowns drop by the elapsed slow-tick time. This must run before
                // slowTickTime is zeroed below.
                if (d.cooldown > 0f)
                {
                    d.cooldown -= slowTickTime;
                }
            }

            slowTickTime = 0f;
            // With no explorers, Update returns here, which skips the explore tick for this frame.
            // The map list is shown only if it is not already the current panel.
            numExplorers = exploreParty.GetPartySize();
            if (numExplorers == 0)
            {
                //Bring up the map options if there is no explore party
                if (currentPanel != mapSelectionPanel)
                {
                    ShowMapSelectionWindow();
                }
                return;
            }

            //Infinity details
            if (inMap && GM.player.curMap.mapType == MapType.infinityPortal)
            {
                infinityDurationText.text = DisplayConversions.FormatTime_D_H_M_S((float)currentMapTimeSpent.value, 3);
                // Displayed infinity enemy power divides the part of the boost above 1 by the
                // enemy growth-rate multiplier. A boost of 1.5 with a multiplier of 2 shows (1.5 -
                // 1) / 2 + 1 = 1.25x.
                infinityMonsterStrengthBonus = (GM.player.curMap.ConvertToInfinityPortal().GetEnemyPowerBoost(curMapData) - 1) / GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.infPortalEnemyGrowthRate, GM).calcMultValue + 1;
                infinityStrengthText.text = DisplayConversions.ConvertToXmultDisplay(infinityMonsterStrengthBonus, 2) + " Enemy Power";
            }
        }

        // Explore Tick Things
        if (exploreTickTime >= exploreTickPeriod)
        {
            //Wipeout Stuff
            if (wipedOut)
            {
                //randomly spawn Ghost Ninja
                if (CustomFunctions.GetRandomNumber(0, 1) < 0.11)
                {
                    // During a wipeout, each explore tick spawns a ghost ninja under the spawner
                    // when CustomFunctions.GetRandomNumber(0, 1) comes in below 0.11.
                    Vector3 position = new Vector3(0, 0, 1);
                    GameObject ghostNin;
                    ghostNin = Instantiate(ghostNinja, position, Quaternion.identity);
                    ghostNin.transform.SetParent(ghostNinjaSpawner.transform, false);
                }

                GM.player.wipeoutTimer -= exploreTickTime;
                // The wipeout timer counts down by real elapsed time, and the slider shows the
                // remaining fraction of wipeoutTimerMax.
                wipeoutSlider.value = GM.player.wipeoutTimer / wipeoutTimerMax;
                if (GM.player.wipeoutTimer <= 0)
                {
                    //Return the player to the map at either one lowest level, or one level higher, depending on where they decide to return
                    if (GM.player.settings[12] == false && GM.player.curMap.mapLevel > 1)
                    {
                        // With setting 12 off and a map level above 1, the party returns to the
                        // area map one level down; otherwise it returns to the area map of the
                        // same level.
                        GM.player.curMap = GM.mapDB.FindAreaMap(GM.player.curMap.mapLevel - 1);
                    }
                    else
                    {
                        GM.player.curMap = GM.mapDB.FindAreaMap(GM.player.curMap.mapLevel);
                    }
                    // The returned map gets fresh wave events and the panel fades. Dead heroes are
                    // revived, and SetUpOnStartup rebuilds everything for the new map.
                    GM.player.curMap.SetCurrentWaveEvents(GM.mapDB);
                    CustomFunctions.HideObject(wipeoutPanel, 1f);
                    wipedOut = false;
                    //Ressurect anyone still dead
                    foreach (Hero hero in GM.heroManager.GetParty(Activities.explore).heroes)
                    {
                        hero.Ressurect(GM.exploreUI, 9999999999f);
                    }
                    SetUpOnStartup();
                }
                else
                {
                    // Still wiped out: show the remaining time, zero the accumulator and return.
                    // None of the explore, hero-slot or helper updates below run.
                    wipeoutTimerText.text = DisplayConversions.FormatTime_D_H_M_S(GM.player.wipeoutTimer, 2);
                    exploreTickTime = 0f;
                    return;
                }
            }

            //Dungeon Event Timers
            if (dungeonEventDecisionActive)
            {
                // The decision timer uses real elapsed time, not boosted time, and DungeonManager
                // forces a choice when it reaches zero. These two dungeon branches come before
                // exploring, so exploration waits while either is active.
                dungeonEventDecisionTimeLeft -= exploreTickTime;
                dungeonManager.dungeonEventTimerImage.fillAmount = dungeonEventDecisionTimeLeft / dungeonEventDecisionTimeMax;
                dungeonManager.dungeonEventTimerText.text = dungeonEventDecisionTimeLeft.ToString("n0");
                if (dungeonEventDecisionTimeLeft <= 0)
                {
                    dungeonManager.ForceDungeonEventChoice();
                }
            }
            else if (dungeonEventResultActive)
            {
                dungeonEventResultTimeLeft -= exploreTickTime;
                if (dungeonEventResultTimeLeft <= 0)
                {
                    dungeonEventResultActive = false;
                    dungeonManager.EventResolved();
                }
            }
            else if (inMap && !wipedOut)
            {

                // Update our explore speed boost buff
                if (GM.player.exploreSpeedBoostActive)
                {
                    // The player's explore speed boost drains real elapsed time, and only while in
                    // a map and not wiped out.
                    UseExploreBoostTime(exploreTickTime);
                }

                // Handle what happens during resupply
                if (resupplyActive)
                {
                    // Resupply runs at boosted speed and replaces exploration until it ends. For
                    // example, a 150 s resupply at a 2x boost finishes in 75 s.
                    resupplyTimer -= exploreTickTime * GM.player.GetExploreBoostSpeed();
                    resupplySlider.value = 1f - (resupplyTimer / resupplyTimerMax);

                    if (resupplyTimer <= 0)
                    {
                        EndResupply();
                    }
                }
                // If an event isn't happening, continue exploring
                else if (activeEvent == null)
                {
                    //Reduce timer towards Roamer event and trigger if done
                    roamingEventTimer -= exploreTickTime * GM.player.GetExploreBoostSpeed() * GM.gameSpeed;
                    // The roamer timer runs at boosted speed times game speed. When it reaches
                    // zero it is parked at 999, so the roamer starts only once until SetRoamerTime
                    // refills the timer.
                    if (roamingEventTimer <= 0)
                    {
                        roamingEventTimer = 999;
                        roamer.StartRoamer(RoamerType.random);
                    }

                    // While exploreBoostTime is positive, this tick's progress is multiplied by
                    // 1.5. When the boost runs out, CheckExploreBoost(0) switches the walker back
                    // to its walk animation.
                    double change = exploreProgressPerTick;
                    if (exploreBoostTime > 0)
                    {
                        change *= 1.5f;
                        exploreBoostTime -= exploreTickTime;
                        exploreBoostText.text = exploreBoostTime.ToString("n0") + "s";

                        //If the boost has ended, call it
                        if (exploreBoostTime <= 0)
                        {
                            CheckExploreBoost(0);
                        }
                    }

                    //Update the progress left (based on gametime rate)
                    GM.player.curMap.currentWaveEffortLeft -= change;

                    // Test to see if our next event will happen before or with current map location.
                    if (GM.player.curMap.currentWaveEvents.Count > 0)
                    {
                        // currentWaveEvents holds effort-left positions, paired by index with
                        // currentWaveEventTypes. Only the first entry is checked, so at most one
                        // scheduled event starts per tick, and both lists then drop their first
                        // entry. Remove by value deletes the first equal element, which here is
                        // index 0.
                        if (GM.player.curMap.currentWaveEvents[0] >= GM.player.curMap.currentWaveEffortLeft)
                        {
                            StartEvent(GM.player.curMap.currentWaveEventTypes[0]);

                            //Remove the event from the list
                            EventType tempType = GM.player.curMap.currentWaveEventTypes[0];
                            GM.player.curMap.currentWaveEventTypes.Remove(tempType);

                            double tempEvent = GM.player.curMap.currentWaveEvents[0];
                            GM.player.curMap.currentWaveEvents.Remove(tempEvent);
                        }
                    }

                    //Update Explore Progress Bar
                    double exploreProgress = 1f - (GM.player.curMap.currentWaveEffortLeft / GM.player.curMap.currentWaveEffort);

                    // Sliders only redraw while the explore tab is open. Each zone's slider maps
                    // its slice of overall progress to 0–1, and when progress leaves that slice
                    // SetMapSliders picks the new zone. For example, progress 0.5 in zone 2 gives
                    // (0.5 - 0.35) / 0.3 = 0.5.
                    if (GM.currentTab == GM.exploreGroup)
                    {
                        // Update the right slider.
                        switch (GM.player.curMap.mapType)
                        {
                            case MapType.overworld:
                            case MapType.infinityPortal:
                            case MapType.hidden:
                                switch (exploreZone)
                                {
                                    case 0:
                                        if (exploreProgress <= 0.3)
                                        {
                                            exploreProgressSlider[0].value = (float)exploreProgress / (float)0.3;
                                        }
                                        else
                                        {
                                            SetMapSliders();
                                        }
                                        break;
                                    case 1:
                                        if (exploreProgress <= 0.3 || exploreProgress > 0.35)
                                        {
                                            SetMapSliders();
                                        }
                                        else
                                        {
                                            exploreProgressSlider[1].value = (float)(exploreProgress - 0.3) / (float)0.05;
                                        }
                                        break;
                                    case 2:
                                        if (exploreProgress <= 0.35 || exploreProgress > 0.65)
                                        {
                                            SetMapSliders();
                                        }
                                        else
                                        {
                                            exploreProgressSlider[2].value = (float)(exploreProgress - 0.35) / (float)0.3;
                                        }
                                        break;
                                    case 3:
                                        if (exploreProgress <= 0.65 || exploreProgress > 0.7)
                                        {
                                            SetMapSliders();
                                        }
                                        else
                                        {
                                            exploreProgressSlider[3].value = (float)(exploreProgress - 0.65) / (float)0.05;
                                        }
                                        break;
                                    case 4:
                                        if (exploreProgress <= 0.7)
                                        {
                                            SetMapSliders();
                                        }
                                        else
                                        {
                                            exploreProgressSlider[4].value = (float)(exploreProgress - 0.7) / (float)0.3;
                                        }
                                        break;
                                }
                                break;
                            // Dungeons and tunnels use one slider for the whole wave.
                            case MapType.dungeon:
                            case MapType.tunnel:
                                dungeonSlider.value = (float)exploreProgress;
                                break;
                        }
                    }

                    //If time hits zero, roll for event
                    GM.player.curMap.timeUntilNextEvent -= exploreTickTime * (float)GM.player.GetExploreBoostSpeed() * GM.gameSpeed;
                    // Tutorial triggers are checked on every explore tick in which no event is
                    // active.
                    CheckForPlot();

                    // A random roll happens when the event timer runs out while more than 1% of
                    // the wave is still unexplored. The timer is reset whether or not anything
                    // starts.
                    if (GM.player.curMap.timeUntilNextEvent <= 0 && (GM.player.curMap.currentWaveEffortLeft / GM.player.curMap.currentWaveEffort) > 0.01f)
                    {
                        // activeEvent may already have been set by a scheduled event started
                        // earlier in this same tick, and that suppresses the roll.
                        if (activeEvent == null)
                        {
                            float eventTest = Random.Range(0f, 1f);

                            //Check for presence of explorers with chance to discover special event
                            float eventBonusMult = 1;
                            // Every player hero of class 3, not only party members, adds class
                            // level times the class passive to the multiplier. One level-5 hero
                            // with a passive of 0.1 gives 0.05 × 1.5 = 7.5% for a special event,
                            // halved to 3.75% on infinity portals.
                            foreach (Hero hero in GM.player.heroes)
                            {
                                if (hero.currentClass.id == 3)
                                {
                                    eventBonusMult += (hero.currentClass.level * (float)ClassDatabase.GetClass(hero.currentClass.id).passiveBaseEffect);
                                }
                            }

                            //Check it against the odds of something special happening
                            float prob = 0.05f * eventBonusMult;

                            //Special events are rarer onInfinity maps
                            if (GM.player.curMap.mapType == MapType.infinityPortal)
                            {
                                prob /= 2;
                            }

                            //Special Event
                            if (eventTest <= prob)
                            {
                                StartEvent(EventType.random); //Start a special event
                            }
                            else if (eventTest > prob)
                            {
                                //Set damage variables
                                double damageMult = 1;
                                //If on Hidden map, increase monster damage
                                if (GM.player.curMap.mapType == MapType.hidden)
                                {
                                    // Random encounters on hidden maps add the map's monster
                                    // strength modifier to 1. Infinity maps replace the multiplier
                                    // with the strength bonus computed in the slow tick.
                                    damageMult += curMapData.GetMonsterStrengthMod();
                                }
                                else if (GM.player.curMap.mapType == MapType.infinityPortal)
                                {
                                    damageMult = infinityMonsterStrengthBonus;
                                }

                                //Enemy Combat Event
                                StartEvent(EventType.enemies, damageMult);
                            }
                        }
                        ResetNextEventTime();
                    }

                    //zero out the effortLeft
                    if (GM.player.curMap.currentWaveEffortLeft <= 0)
                    {
                        // Wave-end handling runs each tick while effort left is at or below zero
                        // and no event is active. The branch for each map type either starts the
                        // closing fight or event, or advances the wave once that fight is done.
                        if (GM.player.curMap.mapType == MapType.dungeon)
                        {
                            Dungeon tempMap = GM.player.curMap.ConvertToDungeon();

                            // Dungeon: with no current dungeon event, the next one starts. After a
                            // miniboss or final boss event, AdvanceWave returns true when the
                            // dungeon is finished.
                            if (currentDungeonEvent == null)
                            {
                                dungeonManager.StartDungeonEvent(tempMap.nextDungeonEvent);
                            }
                            else
                            {
                                // Check if we need to respawn the final boss event.
                                if (currentDungeonEvent.dungeonEventType == DungeonEventType.miniBoss || currentDungeonEvent.dungeonEventType == DungeonEventType.finalBoss)
                                {
                                    // Clearing currentDungeonEvent means that when the next wave's
                                    // effort runs out, the first branch above starts a fresh
                                    // dungeon event.
                                    currentDungeonEvent = null;
                                    if (tempMap.AdvanceWave(GM, curMapData, GM.mapDB, dungeonManager))
                                    {
                                        // We are exiting the dungeon
                                        GM.PopUpBox("Completed exploring " + curMapData.mapName + ". " + RandomGenerators.GetChilling(), 2, GM.exploreGroup, 1.5f, "Icons/UI/boots");
                                        ShowMapSelectionWindow();
                                    }
                                    else
                                    {
                                        ResetNextEventTime();
                                        SetExploreBackground();
                                        SetMapEndSprite();
                                        SetMapHeader();
                                    }
                                }
                                else
                                {
                                    dungeonManager.StartDungeonEvent(tempMap.nextDungeonEvent);
                                }
                            }
                        }
                        else if (GM.player.curMap.mapType == MapType.tunnel)
                        {
                            // Tunnel: the closing fight is a miniboss before the last wave and a
                            // boss on it. Once it is dead, AdvanceWave either sets up the next
                            // wave or returns true, which ends the tunnel.
                            Tunnel tempMap = GM.player.curMap.ConvertToTunnel();

                            // Set if there will be a miniboss/final boss event, and fire it.
                            if (!GM.player.curMap.currentWaveMinibossDead)
                            {
                                if (inMap)
                                {
                                    if (GM.player.curMap.currentWave < curMapData.waves)
                                    {
                                        StartEvent(EventType.miniboss);
                                    }
                                    else
                                    {
                                        StartEvent(EventType.boss);
                                    }
                                }
                            }
                            //Otherwise advance the wave.  
                            else if (!tempMap.AdvanceWave(GM, curMapData, GM.mapDB, GM.exploreManager.dungeonManager))
                            {
                                ResetNextEventTime();
                                SetExploreBackground();
                                SetMapEndSprite();
                                SetMapHeader();
                            }
                            // Advancing to the next wave exits the explore.
                            else
                            {
                                GM.PopUpBox("Cleared all the monsters out of " + curMapData.mapName + ".  You now have " + curMapData.spaceAwarded + " more space to build stuff!", 2, GM.exploreGroup, 1.5f, "Icons/mapEvents/rummage");
                                // Both references are cleared so later ticks and helpers see no
                                // map.
                                GM.player.curMap = null;
                                curMapData = null;
                                ShowMapSelectionWindow();
                            }
                        }
                        else if (GM.player.curMap.mapType == MapType.overworld)
                        {
                            // Overworld: waves 1 and 2 of level 1 advance without a miniboss.
                            // Every other wave needs its miniboss dead before AdvanceWave runs,
                            // and AdvanceWave returns true when the map is complete.
                            Overworld tempMap = GM.player.curMap.ConvertToOverworld();

                            //Determine miniboss/boss
                            if (!GM.player.curMap.currentWaveMinibossDead)
                            {
                                if (GM.player.curMap.mapLevel == 1 && GM.player.curMap.currentWave < 3)
                                {
                                    tempMap.AdvanceWave(GM, curMapData, GM.mapDB);
                                    ResetNextEventTime();
                                    SetExploreBackground();
                                    SetMapEndSprite();
                                    SetMapHeader();
                                }
                                else
                                {
                                    StartEvent(EventType.miniboss);
                                }
                            }
                            //Otherwise advance the wave.  
                            else
                            {
                                //Advance the wave and return false if we don't advance because the map is complete
                                if (!tempMap.AdvanceWave(GM, curMapData, GM.mapDB))
                                {
                                    ResetNextEventTime();
                                    SetExploreBackground();
                                    SetMapEndSprite();
                                    SetMapHeader();
                                }
                                else
                                {
                                    // If the map completes and its on repeat, redo it.
                                    if (tempMap.autoRerun)
                                    {
                                        // A completed map flagged autoRerun goes into resupply and
                                        // restarts when resupply ends; otherwise the map list is
                                        // shown.
                                        StartResupply();
                                        GM.PopUpBox("Completed exploring " + curMapData.mapName + ". " + RandomGenerators.GetRestartMap(), 2, GM.exploreGroup, 1.5f, "Icons/UI/boots");
                                    }
                                    else
                                    {
                                        GM.PopUpBox("Completed exploring " + curMapData.mapName + ". " + RandomGenerators.GetChilling(), 2, GM.exploreGroup, 1.5f, "Icons/UI/boots");
                                        ShowMapSelectionWindow();
                                    }
                                }
                                // Resupply writes its own header and a map that was left has
                                // nothing to show, so the header is refreshed only while still
                                // exploring.
                                if (inMap && !resupplyActive)
                                {
                                    SetMapHeader();
                                }
                            }
                        }
                        else if (GM.player.curMap.mapType == MapType.hidden)
                        {
                            //Damage Multiplier
                            double damageMult = 1;

                            // Hidden map: CheckForModifier returns a modifier index, or a negative
                            // value when the modifier is absent. With stronger enemies the damage
                            // multiplier becomes 1 plus that modifier's value, for example 1 + 0.5
                            // = 1.5.
                            int sMonsterID = curMapData.CheckForModifier(MapModifier.strongerEnemies);

                            if (sMonsterID >= 0)
                            {
                                damageMult += curMapData.modifierValue[sMonsterID];
                            }

                            //Determine miniboss/boss
                            if (GM.player.curMap.currentWave == curMapData.waves && !GM.player.curMap.bossDead)
                            {
                                // Closing-fight order: the boss on the final wave first. With the
                                // more-bosses modifier every wave closes with a boss, otherwise
                                // with a miniboss. Once that fight is cleared, the wave advances
                                // or the map completes.
                                StartEvent(EventType.boss, damageMult);
                            }
                            else if (curMapData.CheckForModifier(MapModifier.moreBosses) >= 0 && !GM.player.curMap.currentWaveMinibossDead)
                            {
                                StartEvent(EventType.boss, damageMult);
                            }
                            else if (!GM.player.curMap.currentWaveMinibossDead)
                            {
                                StartEvent(EventType.miniboss, damageMult);
                            }
                            //Otherwise advance the wave.  
                            else if (!GM.player.curMap.ConvertToHiddenMap().AdvanceWave(GM, curMapData, GM.mapDB))
                            {
                                ResetNextEventTime();
                                SetExploreBackground();
                                SetMapEndSprite();
                                SetMapHeader();
                            }
                            else
                            {
                                GM.PopUpBox("Completed exploring " + curMapData.mapName + ". " + RandomGenerators.GetChilling(), 2, GM.exploreGroup, 1.5f, "Icons/UI/boots");
                                ShowMapSelectionWindow();
                            }
                        }
                        else if (GM.player.curMap.mapType == MapType.infinityPortal)
                        {
                            // Infinity portal: enemies scale with GetEnemyPowerBoost, even waves
                            // close with a boss and odd waves with a miniboss. This branch
                            // advances waves but never leaves the map.
                            InfinityMap tempMap = GM.player.curMap.ConvertToInfinityPortal();
                            double damageMult = tempMap.GetEnemyPowerBoost(curMapData);

                            if (!GM.player.curMap.currentWaveMinibossDead)
                            {
                                //The boss is every other wave
                                if (GM.player.curMap.currentWave % 2 == 0)
                                {
                                    StartEvent(EventType.boss, damageMult);
                                }
                                else
                                {
                                    StartEvent(EventType.miniboss, damageMult);
                                }
                            }
                            //Otherwise advance the wave.  
                            else
                            {
                                //Advance the wave 
                                tempMap.AdvanceWave(GM, curMapData, GM.mapDB);
                            }
                        }
                    }
                }
                //Else if we're in combat
                else if (!GM.combat.inCombat && !wipedOut)
                {
                    //Progress towards event
                    activeEvent.DurationTowardsCompletion(exploreTickTime * (float)GM.player.GetExploreBoostSpeed());//check in CompleteEvent function
                    // Non-combat events progress by boosted elapsed time, without the game-speed
                    // factor. The bar shows the completed fraction, and completion returns to the
                    // explore panel.
                    float eventProgress = (float)(1f - (activeEvent.eventDurationRemaining / activeEvent.totalEventDuration));
                    eventProgressBar.value = eventProgress;

                    //complete event
                    if (activeEvent.eventDurationRemaining <= 0)
                    {
                        otherEventText.text = "";
                        CompleteEvent();
                        SetWindows(explorePanel);
                    }
                }

                //Add time to the active map's duration
                if (GM.player.curMap != null)
                {
                    // Map duration metrics grow by boosted elapsed time. The curMap check matters
                    // because branches above can leave the map during this tick.
                    currentMapTimeSpent.UpdateAmount(exploreTickTime * (float)GM.player.GetExploreBoostSpeed());
                    allTimeMapTimeSpent.UpdateAmount(exploreTickTime * (float)GM.player.GetExploreBoostSpeed());
                }
            }
            else if(numExplorers > 0)
            {
                // A red explore button shows a party that is waiting with no map.
                exploreButton.color = Color.red;
            }
            else
            {
                exploreButton.color = Color.white;
            }

            // This will handle all the stuff needed outside of exploring
            foreach (Hero hero in exploreParty.heroes)
            {
                // Runs every explore tick, in a map or not: stance time builds up and hero slots
                // refresh.
                hero.GetStance(hero.currentBattleStance).AddDuration(exploreTickTime);
                hero.GetBattleSlot(GM.exploreUI).UpdateSlot();
            }

            //Go through the combat helper list and update the things needed there and delete them if they die
            Character helperToKill = null;
            foreach (Character helper in GM.player.combatHelpers)
            {
                GM.exploreUI.combatHelperSlots[helper.battleSlot].UpdateDetails();

                //Animal helpers need to check for a life timer
                if (helper.type == CombatantType.Animal)
                {
                    // Animal helpers age by the fixed tick period, not by elapsed time, and are
                    // marked dead once their HP is gone.
                    helper.ConvertToAnimal().TimerTick(exploreTickPeriod);
                    if (helper.GetStat(Stats.maxHP).amountLeft <= 0)
                    {
                        GM.exploreUI.combatHelperSlots[helper.battleSlot].Dead();
                        helperToKill = helper;
                    }
                }
            }
            if (helperToKill != null)
            {
                GM.player.combatHelpers.Remove(helperToKill);
            }
            // Zeroed last, so every step above uses the same elapsed time for this tick.
            exploreTickTime = 0f;
        }
    }

    /// <summary>
    /// Shows hint 4 at most once, and only after hint 3 has been completed.
    /// </summary>
    public void ActivateScreen()
    {
        // Activate a hint about what to do with these dungeons...
        Hint hint = GM.player.GetHint(4);
        if (!hint.completed && GM.player.GetHint(3).completed)
        {
            GM.GenerateHintBox(ArrowDirection.downLeft, -5f, 35f, "Once you discover an area's dungeon, the lock icon disappears and you can dive into that dungeon", "Click\nHere", 0);
            hint.CompleteHint();
        }
    }

    /// <summary>
    /// Needs strictly more mullets than the price. With a price of 1 and 2 mullets, a 600 s timer
    /// drops to 300 s, 1 mullet is spent and the next price becomes 2.
    /// </summary>
    public void BribeNinjas()
    {
        if (GM.player.GetResource(ResourceType.platinumMullets).amount > nextWipeoutCost)
        {
            GM.player.wipeoutTimer /= 2f;
            GM.player.SpendResource(ResourceType.platinumMullets, nextWipeoutCost);
            nextWipeoutCost += 1;
            wipeOutCostText.text = nextWipeoutCost.ToString("n0");
        }
    }

    /// <summary>
    /// One hero's progress per explore tick: (aptitude + perception) / 1.5 × tick period × game
    /// speed. That is multiplied by the slow penalty, the level bonus, talent 6's value, the
    /// explore percent boost and the passive bonus, then by the tick period again, and divided by
    /// map level. Stats of 30 and 15 at level 1, with every other factor 1, give 30 × 0.06 × 0.06 =
    /// 0.108 on a level-1 map.
    /// </summary>
    public double CalcExploreProgress(Hero hero)
    {
        double talentMult;
        double progress;
        double slowMult;
        double statAndLvlBonus;
        // Only the adventure-boost passive type raises this above 1; a passive value of 0.2 gives
        // 1.2.
        double passiveAbilityBonus = 1;
        if (hero.passiveAbility.passiveType == HeroPassiveType.adventureBoost)
        {
            passiveAbilityBonus *= 1 + hero.passiveAbility.value;
        }

        //Slow calculations
        double effectStrength = hero.CheckSpecificStatus(StatusEffects.slow);

        // Slow strength is bucketed. 0 keeps full speed, any other strength up to 60 gives 0.75,
        // above 60 gives 0.5, above 150 gives 0.35 and above 300 gives 0.2.
        if (effectStrength == 0)
        {
            slowMult = 1f;
        }
        else if (effectStrength > 300)
        {
            slowMult = 0.2f;
        }
        else if (effectStrength > 150)
        {
            slowMult = 0.35f;
        }
        else if (effectStrength > 60)
        {
            slowMult = 0.5f;
        }
        else
        {
            slowMult = 0.75f;
        }

        //Talent 
        double exploreBoostTalentValue = hero.GetTalent(6).calculatedValue;

        //Determine the raw power
        progress = (hero.GetEffectiveStat(Stats.aptitude, GM) + hero.GetEffectiveStat(Stats.perception, GM)) / 1.5 * exploreTickPeriod * GM.gameSpeed;

        //Determine level bonuses
        statAndLvlBonus = Mathf.Log(hero.level) * (0.05f * hero.level) + 1;
        // The level bonus above is ln(level) × 0.05 × level + 1, so level 1 gives 1 and level 10
        // gives about 2.15. The percent boost adds the hero's explore-boost property to 1.
        double exploreProgressPercentBoost = 1 + hero.GetPropertyValue(GlobalModTypes.exploreBoost, ModType.percent);

        //Convert to time units and return
        return slowMult * statAndLvlBonus * progress * exploreTickPeriod * exploreBoostTalentValue * exploreProgressPercentBoost * passiveAbilityBonus / GM.player.curMap.mapLevel;
    }

    //Calculates the total bonus any heroes on the explore team is providing to reveal progress for the Overworld/Hidden maps
    public double CalcExploreProgressPerTick()
    {
        // Sums the progress of living heroes, then applies in order: 0.8 per dead hero, the global
        // explore multiplier, the multiple-explorer nerf, the soft cap, boost speed times game
        // speed, and a travel-speed modifier on hidden and infinity maps. Update caches the
        // result, recomputing it on entry and every 5 s.
        double explorePerTick = 0;
        double deathMult = 1;

        foreach (Hero hero in exploreParty.heroes)
        {
            if (hero.status != CombatStatus.dead)
            {
                explorePerTick += CalcExploreProgress(hero);
            }
            else
            {
                // Two dead heroes leave 0.8 × 0.8 = 0.64 of the living heroes' sum.
                deathMult *= 0.8f;
            }
        }

        explorePerTick *= deathMult;

        //Global percentage
        explorePerTick *= GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.exploreBoost, GM).calcMultValue;

        //Reduce progress per each person if there are more than one explorer
        explorePerTick *= CalcMultipleExplorerNerf(numExplorers);

        //Soft cap explore speed after so many heroes on some maps
        explorePerTick = CalcSoftCapExplorerProgress(explorePerTick);

        //Explore Boost
        explorePerTick *= GM.player.GetExploreBoostSpeed() * GM.gameSpeed;

        // Determine global Mods for these map types
        if (GM.player.curMap.mapType == MapType.hidden)
        {
            // Hidden and infinity maps each apply their own travel-speed global modifier after the
            // boost; other map types skip this.
            explorePerTick *= GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.secretMapTravelSpeed, GM).calcMultValue;
        }
        else if (GM.player.curMap.mapType == MapType.infinityPortal)
        {
            explorePerTick *= GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.infPortalTravelSpeed, GM).calcMultValue;
        }
        return explorePerTick;
    }

    //Apply a big old nerf when you have more than one character exploring
    public double CalcMultipleExplorerNerf(int numExplorers)
    {
        // Scales party progress by party size: 1 for zero or one explorer, then 0.6, 0.5, 0.4 and
        // 0.35, and 0.3 for six or more. Three equal heroes therefore reach 1.5 times one hero's
        // rate.
        if (numExplorers <= 1)
        {
            return 1;
        }

        if (numExplorers == 2)
        {
            return 0.60;
        }

        if (numExplorers == 3)
        {
            return 0.5;
        }

        if (numExplorers == 4)
        {
            return 0.4;
        }

        if (numExplorers == 5)
        {
            return 0.35;
        }

        //6+ nerf
        return 0.3;
    }

    /// <summary>
    /// Caps per-tick progress against the wave's effort E. Progress up to E/2400 passes unchanged.
    /// The excess above E/2400 is divided by 4 when under 1 and raised to the power 0.4 otherwise,
    /// and progress above E/1200 returns E/1200. With E = 24000, 10.5 gives 10.125, 14 gives about
    /// 11.74 and 25 gives 20.
    /// </summary>
    public double CalcSoftCapExplorerProgress(double progress)
    {

        if (progress > GM.player.curMap.currentWaveEffort / 1200)
        {
            return GM.player.curMap.currentWaveEffort / 1200;
        }
        else if (progress > GM.player.curMap.currentWaveEffort / 2400)
        {
            double extra = progress - GM.player.curMap.currentWaveEffort / 2400;
            if(extra < 1)
            {
                extra /= 4;
            }
            else
            {
                extra = System.Math.Pow(extra, 0.4);
            }
            return GM.player.curMap.currentWaveEffort / 2400 + extra;
        }
        return progress;
    }


    /// <summary>
    /// EndResupply resets the map to its first wave before ShowMapSelectionWindow clears the map
    /// reference, which is the order that reset needs.
    /// </summary>
    public void CancelResupply()
    {
        EndResupply();
        ShowMapSelectionWindow();
    }

    /// <summary>
    /// Delegates the stance change to the hero, passing GM.
    /// </summary>
    public void ChangeBattleStance(Hero hero, int stanceID)
    {
        hero.ChangeBattleStance(stanceID, GM);
    }

    /// <summary>
    /// Each buff panel fades out over 0.25 s when its list is empty and fades in otherwise.
    /// </summary>
    public void CheckShowHideBuffBoxes()
    {
        // Hide buff parents if they have no buffs
        if (GM.player.globalHeroBuffs.Count == 0)
        {
            CustomFunctions.HideObject(heroGlobalBuffPanel, 0.25f);
        }
        else
        {
            CustomFunctions.ShowObject(heroGlobalBuffPanel, 0.25f);
        }
        if (GM.player.globalEnemyBuffs.Count == 0)
        {
            CustomFunctions.HideObject(enemyGlobalBuffPanel, 0.25f);
        }
        else
        {
            CustomFunctions.ShowObject(enemyGlobalBuffPanel, 0.25f);
        }

    }

    /// <summary>
    /// Adds duration to exploreBoostTime; passing 0 only refreshes the animation. The walker on the
    /// active progress slider runs while time remains and walks otherwise. Returns at once with no
    /// map.
    /// </summary>
    public void CheckExploreBoost(float duration = 0)
    {
        if (GM.player.curMap == null)
        {
            return;
        }

        // Handle animation
        Slider sl;
        // Overworld, hidden and infinity maps animate the slider of the current zone; dungeons and
        // tunnels animate their single slider.
        if (GM.player.curMap.mapType == MapType.overworld || GM.player.curMap.mapType == MapType.hidden || GM.player.curMap.mapType == MapType.infinityPortal)
        {
            sl = exploreProgressSlider[exploreZone];
        }
        else
        {
            sl = dungeonSlider;
        }

        exploreBoostTime += duration;

        if (exploreBoostTime > 0f)
        {
            exploreBoostImage.gameObject.SetActive(true);
            sl.GetComponentInChildren<ImageAnimation>().ChangeAction("run");
        }
        else
        {
            sl.GetComponentInChildren<ImageAnimation>().ChangeAction("walk");
            exploreBoostImage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Tutorial triggers keyed on map level, wave and remaining effort, each gated by a hint's
    /// completed flag or a plot's unlocked flag. Effort left counts down, so a lower threshold
    /// fires later in the wave.
    /// </summary>
    public void CheckForPlot()
    {
        PlotProgress plot;

        if (GM.player.curMap.mapLevel == 1)
        {
            if (GM.player.curMap.currentWave == 1)
            {
                if (GM.player.curMap.currentWaveEffortLeft < 35)
                {
                    // Below 35 effort left on wave 1, hint 1 completes and points at the settings
                    // buttons.
                    Hint hint4 = GM.player.GetHint(1);
                    if (!hint4.completed)
                    {
                        hint4.CompleteHint();
                        GM.GenerateHintBox(ArrowDirection.downRight, 251f, -8f, "Check out these settings.  You can change auto targeting priority, turn on/off item and skill use, and BOOST explore speed!", "Look\nHere!", 0);
                    }
                }

                // Plot 43: below 25 effort left on wave 1, the resources feature unlocks and GM
                // runs its startup setup again.
                plot = GM.player.GetPlotProgress(43); //Resources
                if (GM.player.curMap.currentWaveEffortLeft < 25 && !plot.unlocked)
                {
                    GM.GenerateHintBox(ArrowDirection.up, 394f, 129f, "Here you can see your 6 basic resources (Ooze, Wood, Ore, Gems, Runestones, and Blueprints) at a glance.", "Look\nHere!", 0);
                    GM.player.GetFeature(Feature.resources).Unlock(GM, false);
                    GM.SetupOnStartUp();
                }
            }

            if (GM.player.curMap.currentWave == 2)
            {
                // Plots 37 and 36 hand off to GeneratePlotBox. Plot 29 creates an item by id, adds
                // it to the inventory and unlocks equipment; plot 42 unlocks particles.
                plot = GM.player.GetPlotProgress(37); //Hint 2 if you havent got it yet.  
                if (GM.player.curMap.currentWaveEffortLeft < 5 && !plot.unlocked)
                {
                    GM.GeneratePlotBox(37, true, false, true);
                }

                plot = GM.player.GetPlotProgress(29); //Hint 5
                if (GM.player.curMap.currentWaveEffortLeft < 40 && !plot.unlocked)
                {
                    GM.GenerateHintBox(ArrowDirection.left, -171f, 255f, "Go to the heroes screen to equip those Turdtorial Boxers", "", 0);

                    Item gear = new Item(99999, GM, inventoryScript, 1, 1, 1, 1);
                    inventoryScript.AddItem(gear, false, Feature.explore);
                    GM.player.GetFeature(Feature.equipment).Unlock(GM, false);
                }

                plot = GM.player.GetPlotProgress(42); //Particles
                if (GM.player.curMap.currentWaveEffortLeft < 15 && !plot.unlocked)
                {
                    GM.GenerateHintBox(ArrowDirection.up, -34f, 128f, "These are your Awesome Particles.  Hover over the icon to see what bonuses they give.", "Look\nHere!", 0);
                    GM.player.GetFeature(Feature.particles).Unlock(GM, false);
                    GM.SetupOnStartUp();
                }
            }

            if (GM.player.curMap.currentWave == 3)
            {
                plot = GM.player.GetPlotProgress(35); //Inventory
                if (GM.player.curMap.currentWaveEffortLeft < 35 && !plot.unlocked)
                {
                    GM.GenerateHintBox(ArrowDirection.left, -181f, 180f, "Go see the item you just got by clicking this button to visit the Inventory tab", "", 0);
                    // Plot 35 creates another item by id, adds it and unlocks the inventory
                    // feature.
                    Item item3 = new Item(240, GM, inventoryScript, 1, 1, 1, 1);
                    inventoryScript.AddItem(item3, false, Feature.explore);
                    GM.player.GetFeature(Feature.inventory).Unlock(GM, false);
                }

                plot = GM.player.GetPlotProgress(36); //Return to fortress
                if (GM.player.curMap.currentWaveEffortLeft < 15 && !plot.unlocked)
                {
                    GM.GeneratePlotBox(36, true, false, true);
                }
            }

            // Level 1 returns here. The level-2 and level-3 branches are else-ifs, so only one
            // level's triggers run per call.
            return;
        }
        else if (GM.player.curMap.mapLevel == 2)
        {
            // On level 2, hint 37 fires once below 200 effort left, on any wave.
            if (GM.player.curMap.currentWaveEffortLeft < 200)
            {
                Hint hint = GM.player.GetHint(37);
                if (!hint.completed)
                {
                    hint.CompleteHint();
                    GM.GenerateHintBox(ArrowDirection.downLeft, -164f, -142f, "Hover over this icon to see some information about your hero.  Click it to bring up the combat stance panel.  There is also a button there to quickly take you to that hero's details page.", "Look\nHere!", 0);
                }
            }
            if (GM.player.curMap.currentWave == 1)
            {
                plot = GM.player.GetPlotProgress(38); //Interventions
                if (GM.player.curMap.currentWaveEffortLeft < 500 && !plot.unlocked)
                {
                    GM.GenerateHintBox(ArrowDirection.downRight, 251f, -8f, "Interventions are now available here.  Don't waste them, you only get 1 per day to start.", "Look\nHere!", 0);
                    GameFeature interventions = GM.player.GetFeature(Feature.interventions);
                    interventions.Unlock(GM, false);
                    // Unlocking interventions also raises the feature level by 1 and shows the
                    // intervene button. The return skips the remaining checks for this tick.
                    interventions.level += 1;
                    interveneButton.gameObject.SetActive(true);
                    return;
                }
            }
        }
        else if (GM.player.curMap.mapLevel == 3)
        {
            if (GM.player.curMap.currentWave == 1)
            {
                plot = GM.player.GetPlotProgress(33); //Talents
                if (GM.player.curMap.currentWaveEffortLeft < 600 && !plot.unlocked)
                {
                    // Unlocking talents resets the talents of every player hero.
                    GM.player.GetFeature(Feature.talents).Unlock(GM, false);
                    foreach (Hero hero in GM.player.heroes)
                    {
                        hero.ResetAllTalents();
                    }
                }
            }
            if (GM.player.curMap.currentWave == 2)
            {
                plot = GM.player.GetPlotProgress(41); //Workers
                if (GM.player.curMap.currentWaveEffortLeft < 133 && !plot.unlocked)
                {
                    GameFeature workers = GM.player.GetFeature(Feature.workers);
                    workers.Unlock(GM, false);
                    // Workers unlock at level 10 with 3 assigned. Building 500 unlocks, and the
                    // worker header and GM setup are refreshed.
                    workers.level = 10;
                    workers.assignedWorkers = 3;
                    GM.UpdateWorkerHeaderText();
                    GM.GenerateHintBox(ArrowDirection.up, 118f, 128f, "This shows idle, total, and maximum workers.  Idle will be red if it is not zero - that means you have workers not working!", "Look\nHere!", 0);
                    GM.player.GetBuilding(500).Unlock();
                    GM.SetupOnStartUp();
                }
            }
            if (GM.player.curMap.currentWave == 3)
            {
                plot = GM.player.GetPlotProgress(54); //Infinity portals and derpagon
                if (GM.player.curMap.currentWaveEffortLeft < 266 && !plot.unlocked)
                {
                    GM.player.GetFeature(Feature.infinityPortals).Unlock(GM, false);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Hides the summary and returns to the map list.
    /// </summary>
    public void CloseInfinitySummary()
    {
        CustomFunctions.HideObject(infinitySummaryPanel.gameObject);
        SetWindows(mapSelectionPanel);
    }

    /// <summary>
    /// activeEvent must be cleared before SetMapHeader, which would otherwise show the event's
    /// name. The roamer timer restarts at 1–6 s.
    /// </summary>
    public void CompleteEvent()
    {
        activeEvent.CompleteEvent(GM, GM.exploreUI, inventoryScript);
        activeEvent = null;
        SetRoamerTime();
        SetMapHeader();
        UpdateMapEvents();
    }

    /// <summary>
    /// Ends an infinity portal run, by flight or by death, shows its summary and leaves the map.
    /// </summary>
    public void DisplayInfinitySummary(bool flee)
    {
        CustomFunctions.ShowObject(infinitySummaryPanel.gameObject);
        if (flee)
            fledOrDiedText.text = "You bravely ran away from that portal";
        else
            fledOrDiedText.text = "You valiently died in that portal";

        // Every run grants 1 particle and counts as one attempt in the completions metric.
        GM.player.GainResource(ResourceType.particles, 1f, GM);
        Metric attempts = GM.player.curMap.metrics.GetMetric(MetricType.completions);
        attempts.UpdateAmount(1);
        GM.player.curMap.UpdateDurationMetrics();
        // The wave in progress is not finished, so the best wave of this run is currentWave - 1.
        int curHighestWave = GM.player.curMap.currentWave - 1;
        // prevHighestWave is read before highestWaveCompleted is updated below, so CheckUnlocks,
        // the reward and the threshold display all compare this run with the old record.
        int prevHighestWave = GM.player.curMap.highestWaveCompleted;

        //Check for portal upgrade unlocks
        GM.player.curMap.ConvertToInfinityPortal().CheckUnlocks(GM, curMapData, prevHighestWave, curHighestWave);

        //Text stuff
        attemptNumberText.text = "Attempt Number: " + attempts.value;
        prevHighWaveText.text = "Previous High Wave:" + prevHighestWave;
        curHighWaveText.text = "Current Run Wave: " + curHighestWave;

        // Rewards cover only waves beyond the old record. A previous best of 10, a run best of 13
        // and 50 per wave give 150.
        int newWaveRecord = curHighestWave - prevHighestWave;
        resourceRewardImage.sprite = CustomFunctions.GetResourceSprite(curMapData.perWaveCompletionBonus.type);
        if (newWaveRecord > 0)
        {
            resourceRewardText.text = (curMapData.perWaveCompletionBonus.amount * newWaveRecord).ToString("n0");
            GM.player.GainResource(curMapData.perWaveCompletionBonus.type, curMapData.perWaveCompletionBonus.amount * newWaveRecord, GM, false, true);
        }
        else
            resourceRewardText.text = "0";

        //Fill in time blocks
        durationSurvivedText.text = "Duration Survived: " + DisplayConversions.FormatTime_D_H_M_S((float)currentMapTimeSpent.value, 3);
        totalDurationText.text = "Total Duration: " + DisplayConversions.FormatTime_D_H_M_S((float)allTimeMapTimeSpent.value, 3);

        //Set highest wave if needed
        if (curHighestWave > prevHighestWave)
            GM.player.curMap.highestWaveCompleted = curHighestWave;

        //Set the progress over the portals thresholds and check unlocks
        for (int i = 0; i < 5; i++)
        {
            // Threshold i is marked complete if the old record already reached it, complete with a
            // NEW AWARD label if only this run reached it, and incomplete otherwise.
            infinityThresholdText[i].text = "Wave " + curMapData.waveThresholds[i] + ": " + curMapData.thresholdDescription[i];
            if (prevHighestWave >= curMapData.waveThresholds[i])
            {
                infinityThresholdImage[i].sprite = complete;
            }
            else if (curHighestWave >= curMapData.waveThresholds[i])
            {
                infinityThresholdImage[i].sprite = complete;
                infinityThresholdText[i].text += " -- NEW AWARD!";
            }
            else
            {
                infinityThresholdImage[i].sprite = incomplete;
            }
        }

        // Revive dead heroes
        foreach (Hero hero in GM.heroManager.GetParty(Activities.explore).heroes)
        {
            if (hero.status == CombatStatus.dead)
            {
                hero.Ressurect(GM.exploreUI, 9999999999f);
            }
            // A death, unlike a flight, resets rezCount for every party hero.
            if (!flee)
            {
                hero.rezCount = 0;
            }
        }
        GM.cheevManager.CheckCheevProgress((int)GeneralCheevType.infinitySurvived);
        GM.cheevManager.CheckCheevProgress((int)GeneralCheevType.infinitySurvivedTime, GM.player.curMap.metrics.GetMetricValue(MetricType.durationLast));

        // Reset combat stuff
        GM.combat.inCombat = false;
        GM.exploreManager.activeEvent = null;
        // The map is reset to its first wave before the reference is dropped. Combat flags, buffs,
        // roamer and selection are all cleared so the next entry starts clean.
        GM.player.curMap.ResetMapToInitialWave(GM.exploreManager.curMapData);
        GM.player.curMap = null;
        GM.exploreManager.curMapData = null;
        activeEvent = null;
        selectedMap = null;
        roamer.StopRoamer();
        inMap = false;
        GM.combat.ClearCombatBuffs();
    }

    /// <summary>
    /// Stops the minigame roamers and hides the panel. With flee set it returns before resetting
    /// the map, because the flee path has already shown the map list, which nulled
    /// GM.player.curMap.
    /// </summary>
    public void EndResupply(bool flee = false)
    {
        resupplyActive = false;
        foreach (Roamer roamer in resupplyRoamer)
            roamer.StopRoamer();
        CustomFunctions.HideObject(resupplyPanel);

        if (flee)
            return;

        //Reset map details
        GM.player.curMap.ResetMapToInitialWave(curMapData);
        // Rebuilds the end sprite, background, event timer, header and markers for the reset first
        // wave.
        SetMapEndSprite();
        SetExploreBackground();
        ResetNextEventTime();
        SetMapHeader();
        UpdateMapEvents();

    }

    /// <summary>
    /// Enters selectedMap. A null selection or a level-0 map only shows a rejection message.
    /// </summary>
    public void ExploreMapButtonClick()
    {
        //Check if the map is a real level.
        if (selectedMap != null && selectedMap.mapLevel != 0)
        {
            GM.player.curMap = selectedMap;
            curMapData = selectedMapData;
            // Infinity readouts are blanked on entry; the slow tick refills them on portals.
            infinityDurationText.text = "";
            infinityStrengthText.text = "";

            if (selectedMap.mapType == MapType.overworld)
            {
                GM.player.curMap.SetNextWaveBossOrMiniboss(selectedMapData);
                SetMapSliders();
                fleeButton.interactable = true;
            }
            else if (selectedMap.mapType == MapType.hidden)
            {
                GM.player.curMap.SetNextWaveBossOrMiniboss(selectedMapData);
                // Computed before SetMapInfoTooltip below, which displays it.
                hiddenMonsterStrengthBonus = GM.player.curMap.ConvertToHiddenMap().DetermineEnemyStrengthBonus(curMapData, GM);
                SetMapSliders();
                fleeButton.interactable = true;
            }
            else if (selectedMap.mapType == MapType.dungeon)
            {
                // The first dungeon entry shows plot 4; the dungeon then picks its next event from
                // the map data.
                if (!GM.player.GetPlotProgress(4).unlocked)
                {
                    GM.GeneratePlotBox(4, true, false, true);
                }
                //Determine the next event
                GM.player.curMap.ConvertToDungeon().DetermineNextDungeonEvent(curMapData);
                fleeButton.interactable = true;
            }
            else if (selectedMap.mapType == MapType.tunnel)
            {
                //Determine the next event
                if (GM.player.curMap.currentWave == curMapData.waves)
                    GM.player.curMap.ConvertToTunnel().nextDungeonEvent = DungeonEventType.finalBoss;
                else
                    GM.player.curMap.ConvertToTunnel().nextDungeonEvent = DungeonEventType.miniBoss;

                // Tunnels queue a final boss event on the last wave and a miniboss event on
                // earlier waves.
                GM.player.curMap.SetNextWaveBossOrMiniboss(selectedMapData);
            }
            else if (selectedMap.mapType == MapType.infinityPortal)
            {
                GM.player.curMap.SetNextWaveBossOrMiniboss(selectedMapData);
                SetMapSliders();
                // Infinity portals disable the flee button and the explore speed boost, and charge
                // the map-fragment entry cost.
                fleeButton.interactable = false;
                exploreSpeedButton.interactable = false;
                GM.player.exploreSpeedBoostActive = false;
                GM.player.SpendResource(ResourceType.mapFragments, selectedMap.ConvertToInfinityPortal().GetCostToEnter(selectedMapData, GM));
            }

            SetMapInfoTooltip();


            SetMapEndSprite();


            GM.mapSelectionMgr.CloseMapDetails();


            //Reset Map things      
            currentMapTimeSpent = GM.player.curMap.metrics.GetMetric(MetricType.durationCurrent);
            allTimeMapTimeSpent = GM.player.curMap.metrics.GetMetric(MetricType.durationTotal);

            // Wave 1 gets a full reset. A later saved wave only recomputes its effort, keeping the
            // wave it had reached.
            if (GM.player.curMap.currentWave == 1)
            {
                GM.player.curMap.ResetMapToInitialWave(curMapData);
            }
            else
            {
                GM.player.curMap.SetNextWaveEffort(curMapData);
            }

            ResetNextEventTime();

            // Zeroing the accumulator keeps time gathered before entry from counting toward the
            // first tick.
            exploreTickTime = 0f;
            SetWindows(explorePanel);

            //Generate Map Event Timers
            GM.player.curMap.SetCurrentWaveEvents(GM.mapDB);

            // inMap is set before SetExploreBackground, which does nothing when not in a map.
            inMap = true;

            // Reset the Explore Backgrounds
            SetExploreBackground();
            SetMapHeader();

            // The speed must be computed after the map is set, because the soft cap and the travel
            // modifiers read it.
            exploreProgressPerTick = CalcExploreProgressPerTick();
            GM.exploreUI.UpdateAllHeroes();
            exploreButton.color = Color.white;
        }
        else
        {
            GM.PopUpBox(RandomGenerators.GetRejection() + " You need to pick an area first!", 3, GM.exploreGroup, 2f, "Icons/UI/exclamation");
        }
    }

    /// <summary>
    /// Outside combat, leaving a map is immediate; in combat, this starts a flee timer instead. On
    /// infinity portals it opens the summary outside combat and refuses during combat.
    /// </summary>
    public void FleeButtonPressed()
    {
        //Infinity portals cannot be fled through this button
        if (GM.player.curMap.mapType == MapType.infinityPortal)
        {
            if (!GM.combat.inCombat)
            {
                DisplayInfinitySummary(true);
                selectedMap = null;
                return;
            }

            GM.PopUpBox("You can't flee combat while in an infinity portal.  " + RandomGenerators.GetRejection(), 3, GM.exploreGroup, 2f, "Icons/UI/exclamation");
            return;
        }

        //Check to see if we are in combat
        if (!GM.combat.inCombat)
        {
            // Map-type specific text appended to the flee message; infinity portals never reach
            // here.
            string stakes;
            switch (GM.player.curMap.mapType)
            {
                case MapType.overworld:
                    stakes = "You'll have to start over on that area you dork!";
                    break;
                case MapType.dungeon:
                    stakes = "You've lost all progress on the dungeon and have to start over.  Great job, ya dingus!";
                    break;
                case MapType.hidden:
                    stakes = "You've lost all progress on the secret area and have to start over.  Hooray for failure!";
                    break;
                case MapType.tunnel:
                    stakes = "You get no building space and the monsters reclaimed what you cleared so far.  Whoops!";
                    break;
                default:
                    stakes = "";
                    break;
            }

            // Fleeing resets the map to its first wave before the references are cleared.
            GM.player.curMap.ResetMapToInitialWave(curMapData);
            GM.PopUpBox(RandomGenerators.GetFleePhrase() + curMapData.mapName + ".  " + stakes, 3, GM.exploreGroup, 1.5f, "Icons/Battle/flee");
            activeEvent = null;
            selectedMap = null;
            curMapData = null;
            ShowMapSelectionWindow();
            roamer.StopRoamer();
            // EndResupply(true) skips its own map reset, since the map is already gone.
            if (resupplyActive)
                EndResupply(true);
        }
        //Otherwise start fleeing!
        else
        {
            // Flee time is (5 + map level) / flee-timer multiplier; level 3 with a multiplier of 2
            // gives 4 s. It is stored as both the current and the maximum value.
            currentFleeTimer = (baseFleeTimer + GM.player.curMap.mapLevel) / (float)GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.fleeTimerRedux, GM).calcMultValue;
            maxFleeTimer = currentFleeTimer;
            GM.combat.attemptingToFlee = true;
            GM.combat.runningAway.SetActive(true);
        }
    }

    /// <summary>
    /// Hero buffs go to the hero holder, and every other combatant type goes to the enemy holder.
    /// The panels are rechecked so that the first box makes its panel visible.
    /// </summary>
    public void GenerateBuffBoxPrefab(CombatantType combatantType, Buff buff)
    {
        Transform parent;

        if (combatantType == CombatantType.Hero)
        {
            parent = heroGlobalBuffBoxHolder;
        }
        else
        {
            parent = enemyGlobalBuffBoxHolder;
        }


        Vector3 position = new Vector3(0, 0, 1);
        GameObject temp;
        temp = Instantiate(buffBoxPrefab, position, Quaternion.identity);
        temp.transform.SetParent(parent, false);
        temp.GetComponent<BuffBox>().SetUpBox(buff, GM);
        CheckShowHideBuffBoxes();
    }

    /// <summary>
    /// Highest wave completed across the challenge maps, or 0 when there are none.
    /// </summary>
    public int GetFurthestInfinityWave()
    {
        int retInt = 0;
        foreach (Map map in GM.player.challengeMaps)
        {
            if (map.highestWaveCompleted > retInt)
            {
                retInt = map.highestWaveCompleted;
            }
        }
        return retInt;
    }

    /// <summary>
    /// Highest completion count among the player's maps of the given type; Convert.ToInt32 rounds
    /// the metric to the nearest integer. Types other than overworld, dungeon and hidden return 0.
    /// </summary>
    public int GetHighestMapCompletions(MapType mapType)
    {
        int temp = 0;
        switch (mapType)
        {
            case MapType.overworld:
                foreach (Overworld map in GM.player.maps)
                {
                    int x = System.Convert.ToInt32(map.metrics.GetMetricValue(MetricType.completions));
                    if (x > temp)
                    {
                        temp = x;
                    }
                }
                return temp;
            case MapType.dungeon:
                foreach (Dungeon map in GM.player.dungeons)
                {
                    int x = System.Convert.ToInt32(map.metrics.GetMetricValue(MetricType.completions));
                    if (x > temp)
                    {
                        temp = x;
                    }
                }
                return temp;
            case MapType.hidden:
                foreach (HiddenMap map in GM.player.hiddenMaps)
                {
                    int x = System.Convert.ToInt32(map.metrics.GetMetricValue(MetricType.completions));
                    if (x > temp)
                    {
                        temp = x;
                    }
                }
                return temp;
        }
        return 0;
    }

    /// <summary>
    /// Queues a message; Update shows it once earlier entries have been shown at 2.1 s spacing.
    /// </summary>
    public void ExploreMessage(string message, Sprite customImage = null, float delayUntilFade = 2f)
    {
        ExplorePopUpMessage tempmessage = new ExplorePopUpMessage(message, customImage, delayUntilFade);
        popupMessages.Add(tempmessage);
    }

    /// <summary>
    /// Shows and removes the oldest queued message, so callers must make sure the queue is not
    /// empty, as Update does.
    /// </summary>
    public void PopUpBoxInitiation()
    {
        ExplorePopUpMessage tempMessage = popupMessages[0];

        Vector3 position = new Vector3(0, 0, 1);
        GameObject fadingPopUpBox;
        fadingPopUpBox = Instantiate(exploreMessagePrefab, position, Quaternion.identity);
        fadingPopUpBox.transform.SetParent(eventPanel.transform, false);

        Fade temp = fadingPopUpBox.GetComponent<Fade>();
        temp.fadingText.text = tempMessage.message;
        temp.FadingImage.sprite = tempMessage.customImage;
        temp.timeToFade = 1f;
        temp.StartFade(GM, true, "exploreMessage", tempMessage.delayUntilFade, 1.5f);

        //Remove the pop up box.
        popupMessages.Remove(tempMessage);
    }

    /// <summary>
    /// Maps an effort-left position to a zone using the same thresholds as SetMapSliders. Position
    /// 200 of 1000 is 0.2, zone 4; position 800 of 1000 is zone 0.
    /// </summary>
    public int GetExploreZone(double eventLocation, double waveEffort)
    {
        if (eventLocation / waveEffort < 0.3)
        {
            return 4;
        }
        else if (eventLocation / waveEffort < 0.35)
        {
            return 3;
        }
        else if (eventLocation / waveEffort < 0.65)
        {
            return 2;
        }
        else if (eventLocation / waveEffort < 0.7)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Returns null when no stance has the id; Start creates ids 0 to 7.
    /// </summary>
    public StanceData GetStance(int id)
    {
        return battleStances.Find(stance => stance.stanceID == id);
    }

    /// <summary>
    /// Highest level among the player's maps with at least one completion, or 1 when there are
    /// none.
    /// </summary>
    public int HighestMapLevel()
    {
        int highest = 1;
        foreach (Map map in GM.player.maps)
        {
            if (map.metrics.GetMetricValue(MetricType.completions) > 0)
            {
                if (map.mapLevel > highest)
                {
                    highest = map.mapLevel;
                }
            }
        }
        return highest;
    }

    /// <summary>
    /// Draws a random time between 10 and 15 s until the next random-event roll.
    /// </summary>
    public void ResetNextEventTime()
    {
        GM.player.curMap.timeUntilNextEvent = Random.Range(eventTimeMin, eventTimeMax);
    }

    /// <summary>
    /// Rebuilds the explore art for the current wave and does nothing outside a map. The final wave
    /// uses end art where the map type has it.
    /// </summary>
    public void SetExploreBackground()
    {
        if (inMap)
        {
            // Determine if this is a normal map or an end map
            bool end = false;
            if (GM.player.curMap.currentWave == curMapData.waves)
            {
                end = true;
            }

            if (GM.player.curMap.mapType == MapType.overworld)
            {
                // Turn the end monster on or off.
                if (GM.player.curMap.mapLevel == 1 && GM.player.curMap.currentWave <= 2)
                {
                    // Level 1 waves 1 and 2 hide the end monster, matching Update skipping their
                    // miniboss.
                    exploreEndMonster.gameObject.SetActive(false);
                }
                else
                {
                    exploreEndMonster.gameObject.SetActive(true);
                }

                // Turn the overlays on/off
                dungeonOverlay.gameObject.SetActive(false);
                if (end)
                {
                    dungeonImage.gameObject.SetActive(true);
                    // The dungeon entrance appears on the final wave, tinted black while the
                    // dungeon of that level is locked.
                    if (GM.mapDB.FindDungeonMap(GM.player.curMap.mapLevel).unlocked)
                    {
                        dungeonImage.color = Color.white;
                    }
                    else
                    {
                        dungeonImage.color = Color.black;
                    }
                }
                else
                {
                    dungeonImage.gameObject.SetActive(false);
                }

                //Set Overworld specific background images
                exploreBackground.color = Color.white;

                // Integer Random.Range excludes its maximum, so this picks 1 or 2 and loads a path
                // such as Maps/<terrain>_end_2.
                int mapType = Random.Range(1, maxNumberMapOptions + 1);

                if (end)
                {
                    exploreBackground.sprite = Resources.Load<Sprite>("Maps/" + curMapData.terrainType.ToString() + "_end_" + mapType);
                }
                else
                {
                    exploreBackground.sprite = Resources.Load<Sprite>("Maps/" + curMapData.terrainType.ToString() + "_start_" + mapType);
                }
            }
            else if (GM.player.curMap.mapType == MapType.hidden)
            {
                //Turn off the overlays, and turn on the end monster.  
                dungeonOverlay.gameObject.SetActive(false);
                dungeonImage.gameObject.SetActive(false);
                // Hidden maps use the same art as overworld maps, tinted gray and without the
                // dungeon entrance.
                exploreBackground.color = Color.gray;
                exploreEndMonster.gameObject.SetActive(true);

                int mapType = Random.Range(1, maxNumberMapOptions + 1);

                if (end)
                {
                    exploreBackground.sprite = Resources.Load<Sprite>("Maps/" + curMapData.terrainType.ToString() + "_end_" + mapType);
                }
                else
                {
                    exploreBackground.sprite = Resources.Load<Sprite>("Maps/" + curMapData.terrainType.ToString() + "_start_" + mapType);
                }
            }
            else if (GM.player.curMap.mapType == MapType.infinityPortal)
            {
                //Turn off the overlays, and turn on the end monster.  
                dungeonOverlay.gameObject.SetActive(false);
                dungeonImage.gameObject.SetActive(false);
                exploreEndMonster.gameObject.SetActive(true);

                int mapType = Random.Range(1, maxNumberMapOptions + 1);

                // Infinity portals always use start art.
                exploreBackground.sprite = Resources.Load<Sprite>("Maps/" + curMapData.terrainType.ToString() + "_start_" + mapType);

            }
            else //dungeon or tunnel
            {
                DungeonEventType nextEvent;
                //Fetch the next dungeon event
                if (GM.player.curMap.mapType == MapType.dungeon)
                    nextEvent = GM.player.curMap.ConvertToDungeon().nextDungeonEvent;
                else
                    nextEvent = GM.player.curMap.ConvertToTunnel().nextDungeonEvent;

                //Turn on the overlay matching the next event.  
                dungeonOverlay.gameObject.SetActive(true);
                // Dungeons and tunnels show an overlay matching their next dungeon event instead
                // of terrain art.
                if (nextEvent == DungeonEventType.finalBoss)
                {
                    dungeonOverlay.sprite = dungeonBackgrounds[3];
                }
                else if (nextEvent == DungeonEventType.miniBoss)
                {
                    dungeonOverlay.sprite = dungeonBackgrounds[1];
                }
                else if (nextEvent == DungeonEventType.branchingPath || nextEvent == DungeonEventType.shortCut)
                {
                    dungeonOverlay.sprite = dungeonBackgrounds[2];
                }
                else
                {
                    dungeonOverlay.sprite = dungeonBackgrounds[0];
                }
            }
            // Event markers are redrawn for the wave whose art was just set.
            UpdateMapEvents();
        }
    }

    /// <summary>
    /// Loads the closing-fight art from Resources by enemy id. Dungeons with an id of 0 or less
    /// show the next dungeon event's icon instead, on both the end image and the main event image.
    /// </summary>
    public void SetMapEndSprite()
    {
        switch (curMapData.mapType)
        {
            case MapType.overworld:
            case MapType.infinityPortal:
            case MapType.hidden:
                exploreEndMonster.sprite = Resources.Load<Sprite>("Enemies/" + GM.player.curMap.currentWaveBossOrMinibossID);
                break;
            case MapType.tunnel:
                dungeonManager.dungeonEndEventImage.sprite = Resources.Load<Sprite>("Enemies/" + GM.player.curMap.currentWaveBossOrMinibossID);
                break;
            case MapType.dungeon:
                if (GM.player.curMap.currentWaveBossOrMinibossID > 0)
                {
                    dungeonManager.dungeonEndEventImage.sprite = Resources.Load<Sprite>("Enemies/" + GM.player.curMap.currentWaveBossOrMinibossID);
                    dungeonManager.eventMainImage.sprite = Resources.Load<Sprite>("Enemies/" + GM.player.curMap.currentWaveBossOrMinibossID);
                }
                else
                {
                    dungeonManager.dungeonEndEventImage.sprite = Resources.Load<Sprite>("Icons/MapEvents/" + GM.player.curMap.ConvertToDungeon().nextDungeonEvent.ToString());
                    dungeonManager.eventMainImage.sprite = Resources.Load<Sprite>("Icons/MapEvents/" + GM.player.curMap.ConvertToDungeon().nextDungeonEvent.ToString());
                }
                break;
        }
    }

    /// <summary>
    /// In a map with no event, the header reads type, level-wave and name, such as "overworld 2-3:
    /// name", with "Portal" in place of the type on portals. Otherwise it shows the active event's
    /// name, so activeEvent must be set in that case.
    /// </summary>
    public void SetMapHeader()
    {
        if (inMap && activeEvent == null)
        {
            if (GM.player.curMap.mapType == MapType.infinityPortal)
            {
                mapHeader.text = "Portal " + GM.player.curMap.mapLevel + "-" + GM.player.curMap.currentWave + ": " + curMapData.mapName;
            }
            else
            {
                mapHeader.text = GM.player.curMap.mapType.ToString() + " " + GM.player.curMap.mapLevel + "-" + GM.player.curMap.currentWave + ": " + curMapData.mapName;
            }
        }
        else
        {
            mapHeader.text = activeEvent.eventName;
        }
        //Reset the infinity map stuff
        if (inMap && GM.player.curMap.mapType != MapType.infinityPortal)
        {
            // Clears any infinity readouts when the current map is not a portal.
            infinityDurationText.text = "";
            infinityStrengthText.text = "";
        }
    }

    /// <summary>
    /// Hidden maps only: one tooltip line per modifier, with modifierValue read at the modifier's
    /// own index. The stronger-enemies line uses hiddenMonsterStrengthBonus instead. The text is
    /// stored under the tooltip image's name.
    /// </summary>
    public void SetMapInfoTooltip()
    {
        if (GM.player.curMap.mapType == MapType.hidden)
        {
            secretMapInfoTooltip.gameObject.SetActive(true);
            int i = 0;
            string displayText = "";
            foreach (MapModifier mapMod in curMapData.mapModifier)
            {
                if (i > 0) displayText += "\n";

                if (mapMod == MapModifier.strongerEnemies)
                {
                    displayText += CustomFunctions.GetMapModDesc(mapMod, hiddenMonsterStrengthBonus);
                }
                else
                {
                    displayText += CustomFunctions.GetMapModDesc(mapMod, curMapData.modifierValue[i]);
                }

                i++;
            }
            GM.tooltipPopup.tooltips[secretMapInfoTooltip.name] = displayText;
        }
        else
        {
            secretMapInfoTooltip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// On overworld, hidden and infinity maps, picks the zone from effort left and shows only that
    /// zone's slider, reset to 0. CheckExploreBoost(0) then gives that slider the right animation.
    /// Dungeons and tunnels fill one slider with overall progress.
    /// </summary>
    public void SetMapSliders()
    {
        if (GM.player.curMap.mapType == MapType.overworld || GM.player.curMap.mapType == MapType.hidden || GM.player.curMap.mapType == MapType.infinityPortal)
        {
            //Get the explore zone
            if (GM.player.curMap.currentWaveEffortLeft / GM.player.curMap.currentWaveEffort < 0.3)
            {
                exploreZone = 4;
            }
            else if (GM.player.curMap.currentWaveEffortLeft / GM.player.curMap.currentWaveEffort < 0.35)
            {
                exploreZone = 3;
            }
            else if (GM.player.curMap.currentWaveEffortLeft / GM.player.curMap.currentWaveEffort < 0.65)
            {
                exploreZone = 2;
            }
            else if (GM.player.curMap.currentWaveEffortLeft / GM.player.curMap.currentWaveEffort < 0.7)
            {
                exploreZone = 1;
            }
            else
            {
                exploreZone = 0;
            }

            //Only turn on the right explore progress slider
            for (int i = 0; i < 5; i++)
            {
                if (i == exploreZone)
                {
                    exploreProgressSlider[i].value = 0;
                    exploreProgressSlider[i].gameObject.SetActive(true);
                    CheckExploreBoost(0);
                }
                else
                {
                    exploreProgressSlider[i].gameObject.SetActive(false);
                }
            }
        }
        else if (GM.player.curMap.mapType == MapType.dungeon || GM.player.curMap.mapType == MapType.tunnel)
        {
            double exploreProgress = 1f - (GM.player.curMap.currentWaveEffortLeft / GM.player.curMap.currentWaveEffort);
            dungeonSlider.value = (float)exploreProgress;
        }
    }

    /// <summary>
    /// Roamer delay between 1 and 6 s.
    /// </summary>
    public void SetRoamerTime()
    {
        roamingEventTimer = Random.Range(1f, 6f);
    }

    /// <summary>
    /// Records the panel first, even under mapWindowOverride, so HideMapSelectionWindowWhileInMap
    /// can restore it. Otherwise it shows either the map list, or the event panel with only the
    /// requested sub-panel visible.
    /// </summary>
    public void SetWindows(Transform currentPanel)
    {
        this.currentPanel = currentPanel;
        if (mapWindowOverride)
        {
            return;
        }

        if (currentPanel == mapSelectionPanel)
        {
            CustomFunctions.HideObject(eventPanel.gameObject);
            CustomFunctions.ShowObject(mapSelectionPanel.gameObject);
            GM.mapSelectionMgr.LoadMapSelectionWindow();
        }
        else
        {
            CustomFunctions.ShowObject(eventPanel.gameObject);
            CustomFunctions.HideObject(mapSelectionPanel.gameObject);
            GM.mapSelectionMgr.mapSelectionWindowOpen = false;

            // Sub-panels other than the requested one are hidden; combat also hides both
            // combat-type panels instantly.
            if (currentPanel != explorePanel)
            {
                CustomFunctions.HideObject(explorePanel.gameObject);
            }

            if (currentPanel != combatPanel)
            {
                CustomFunctions.HideObject(combatPanel.gameObject);
                CustomFunctions.HideObject(bossEventPanel.gameObject, 0f);
                CustomFunctions.HideObject(monsterEventPanel.gameObject, 0f);
            }

            if (currentPanel != otherEventPanel)
            {
                CustomFunctions.HideObject(otherEventPanel.gameObject);
            }

            //Show the panel we actually want to see.
            if (currentPanel != null)
            {
                // A null panel leaves every sub-panel hidden.
                CustomFunctions.ShowObject(currentPanel.gameObject, 0.5f);
            }
        }
    }

    /// <summary>
    /// Enemy encounters use the monster panel; every other type, such as boss or miniboss, uses the
    /// boss panel.
    /// </summary>
    public void SetWindowCombatType(EventType type)
    {
        if (type == EventType.enemies)
        {
            CustomFunctions.ShowObject(monsterEventPanel.gameObject, 0f);
        }
        else
        {
            CustomFunctions.ShowObject(bossEventPanel.gameObject, 0f);
        }
    }

    /// <summary>
    /// Only the button for the return level not currently chosen is clickable. With setting 12 off,
    /// the return goes one level down and the same-level button is the enabled one.
    /// </summary>
    public void SetWipeoutButtons()
    {
        if (GM.player.settings[12])
        {
            //Set the same level as non interactable, and the lower level as interactable
            wipeoutSameLevelButton.interactable = false;
            wipeoutLowerLevelButton.interactable = true;
        }
        else
        {
            wipeoutSameLevelButton.interactable = true;
            wipeoutLowerLevelButton.interactable = false;
        }
    }

    /// <summary>
    /// Flips setting 12 and mirrors it on its slider as 0 or 1 without firing the slider's change
    /// callback.
    /// </summary>
    public void SetWipeoutReturnSetting()
    {
        GM.player.settings[12] = !GM.player.settings[12];
        GM.settingsSliders[12].SetValueWithoutNotify(System.Convert.ToInt16(GM.player.settings[12])); //SetValueWithoutNotify takes a number, so the bool setting is converted first.

        SetWipeoutButtons();
    }

    /// <summary>
    /// Clears the map and inMap, then shows the list; most ways of ending a run pass through here.
    /// </summary>
    public void ShowMapSelectionWindow()
    {
        GM.player.curMap = null;
        inMap = false;
        SetWindows(mapSelectionPanel);
        GM.mapSelectionMgr.returnToAdventuringButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the map list over a running map without clearing it; mapWindowOverride keeps
    /// SetWindows from hiding it.
    /// </summary>
    public void ShowMapSelectionWindowWhileInMap()
    {
        CustomFunctions.ShowObject(mapSelectionPanel.gameObject);
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        GM.mapSelectionMgr.mapSelectionWindowOpen = true;
        GM.mapSelectionMgr.returnToAdventuringButton.gameObject.SetActive(true);
        mapWindowOverride = true;
    }

    /// <summary>
    /// The flag is cleared before SetWindows so the recorded panel is actually shown again.
    /// </summary>
    public void HideMapSelectionWindowWhileInMap()
    {
        mapWindowOverride = false;
        SetWindows(currentPanel);
        GM.mapSelectionMgr.returnToAdventuringButton.gameObject.SetActive(false);

        GM.mapSelectionMgr.CloseMapDetails();
        GM.mapSelectionMgr.CloseMapDrops();
    }

    /// <summary>
    /// Same cleanup as CompleteEvent, but through the event's SkipEvent, then back to the explore
    /// panel.
    /// </summary>
    public void SkipEvent()
    {
        activeEvent.SkipEvent(GM);
        activeEvent = null;
        SetRoamerTime();
        SetMapHeader();
        UpdateMapEvents();
        SetWindows(explorePanel);
    }

    /// <summary>
    /// Dungeon and non-combat types create an Event in activeEvent, which pauses exploration.
    /// Combat types only call StartCombat, and enemyBoost is used only there.
    /// </summary>
    public void StartEvent(EventType eventType, double enemyBoost = 1)
    {
        roamer.StopRoamer();

        if (eventType == EventType.dungeon)
        {
            activeEvent = new Event(GM.player.curMap.mapLevel, EventType.dungeon, GM);
            otherEventText.text = activeEvent.progressBarText;
            SetWindows(otherEventPanel);
            otherEventImage1.sprite = activeEvent.eventImage;

            // The first dungeon discovery event shows plot 5.
            if (!GM.player.GetPlotProgress(5).unlocked)
            {
                GM.GeneratePlotBox(5, true, false, true);
            }
        }
        else if (eventType == EventType.enemies || eventType == EventType.boss || eventType == EventType.miniboss)
        {
            // The flee button switches to battle mode and its tooltip explains that fleeing takes
            // time.
            GM.combat.StartCombat(eventType, curMapData, roamer, enemyBoost);
            fleeButtonText.text = "Flee\n\nBattle";
            fleeButtonImage.sprite = fleeBattle;
            GM.tooltipPopup.tooltips["FallbackButton"] = "Bravely run away from this battle.  It will take time and not always succeed."; 
        }
        else
        {
            activeEvent = new Event(GM.player.curMap.mapLevel, eventType, GM);
            SetWindows(otherEventPanel);
            otherEventText.text = activeEvent.progressBarText;
            otherEventImage1.sprite = activeEvent.eventImage;
            // Non-combat events also queue a bottom message with the event's sprite.
            ExploreMessage(activeEvent.eventDescription, CustomFunctions.GetMapEventSprite(activeEvent.eventType), 2f);
        }

        // The header is refreshed last so it shows the new event's name.
        SetMapHeader();
    }

    /// <summary>
    /// Resupply time is (120 + 3 × map level) divided by the rollup for talent 104. Level 10 with a
    /// rollup of 1.25 gives 150 / 1.25 = 120 s.
    /// </summary>
    public void StartResupply()
    {
        roamer.StopRoamer();
        CustomFunctions.ShowObject(resupplyPanel, 0.5f);
        foreach (Roamer roamer in resupplyRoamer)
            roamer.StartRoamer(RoamerType.resupplyMinigame);
        resupplyActive = true;
        resupplyTimerMax = (120 + curMapData.mapLevel * 3) / (float)GM.player.TalentBonusRollUp(exploreParty.heroes, 104, 0);
        resupplyTimer = resupplyTimerMax;
        mapHeader.text = "Resupplying for next area...";
    }

    /// <summary>
    /// "main" hides both sub-panels, "automation" and "combat" each show one, and any other string
    /// does nothing.
    /// </summary>
    public void SwapSettingsButtonPanel(string showWhichPanel)
    {
        if (showWhichPanel == "main")
        {
            CustomFunctions.HideObject(automationButtonPanel, 0f);
            CustomFunctions.HideObject(combatSettingsPanel, 0f);
        }
        else if (showWhichPanel == "automation")
        {
            CustomFunctions.ShowObject(automationButtonPanel, 0f);
        }
        else if (showWhichPanel == "combat")
        {
            CustomFunctions.ShowObject(combatSettingsPanel, 0f);
        }
    }

    public void SwitchToCartographerScreen()
    {
        GM.fortress.ShowCartographyPanel();
    }

    /// <summary>
    /// Toggles the named setting. Priority cycles LowHP, Strong, Buffer, AOE and back to LowHP. The
    /// speed setting is refused on infinity portals; the buttons are refreshed afterwards.
    /// </summary>
    public void ToggleAutoSetting(string whichSetting)
    {
        if (whichSetting == "skills")
        {
            GM.player.autoSkills = !GM.player.autoSkills;
        }
        else if (whichSetting == "items")
        {
            GM.player.autoItems = !GM.player.autoItems;
        }
        else if (whichSetting == "priority")
        {
            if (GM.player.combatPriority == CombatPriority.LowHP)
            {
                GM.player.combatPriority = CombatPriority.Strong;
            }
            else if (GM.player.combatPriority == CombatPriority.Strong)
            {
                GM.player.combatPriority = CombatPriority.Buffer;
            }
            else if (GM.player.combatPriority == CombatPriority.Buffer)
            {
                GM.player.combatPriority = CombatPriority.AOE;
            }
            else
            {
                GM.player.combatPriority = CombatPriority.LowHP;
            }
        }
        else if (whichSetting == "speed")
        {
            if (curMapData.mapType == MapType.infinityPortal)
            {
                GM.PopUpBox("Explore Boost is not available in Infinity Portals!", 3, GM.exploreGroup, 1, "Icons/UI/exclamation");
                return;
            }
            GM.player.exploreSpeedBoostActive = !GM.player.exploreSpeedBoostActive;
        }
        UpdateSettingsButons();
    }

    public void UpdateMapEvents()
    {
        //Don't run the update if there is not a map
        if (GM.player.curMap == null)
        {
            // Without a map there is nothing to place.
            return;
        }

        //Add dungeon event to our list to show
        if (GM.player.curMap.mapType == MapType.dungeon || GM.player.curMap.mapType == MapType.tunnel)
        {
            //for old saves, eventlists might be null
            if (GM.player.curMap.currentWaveEvents == null)
            {
                dungeonEventSlider.gameObject.SetActive(false);
            }
            else if (GM.player.curMap.currentWaveEvents.Count == 0)
            {
                dungeonEventSlider.gameObject.SetActive(false);
            }
            else if (GM.player.curMap.currentWaveEvents[0] > 0)
            {
                // Dungeons and tunnels show only the first scheduled event, placed at 1 - position
                // / wave effort; position 250 of 1000 sits at 0.75.
                dungeonEventSlider.gameObject.SetActive(true);
                dungeonEventSlider.value = 1 - ((float)GM.player.curMap.currentWaveEvents[0] / (float)GM.player.curMap.currentWaveEffort);
                dungeonEventSliderImage.sprite = CustomFunctions.GetMapEventSprite(GM.player.curMap.currentWaveEventTypes[0]);
            }
        }

        // Counters z, y and x pick the first or second marker of the pairs for zones 0, 1 and 3,
        // zone 2, and zone 4. milestone is 30% of the wave's effort.
        int j = 0;
        double milestone = GM.player.curMap.currentWaveEffort * 0.3;
        int z = 0;
        int y = 0;
        int x = 0;

        //for old saves, eventlists might be null
        if (GM.player.curMap.currentWaveEvents == null)
        {
            return;
        }

        foreach (double eventEffort in GM.player.curMap.currentWaveEvents)
        {
            // Only events still ahead, where effort left is above their position, get markers.
            if (GM.player.curMap.currentWaveEffortLeft > eventEffort)
            {
                int zone = GetExploreZone(eventEffort, GM.player.curMap.currentWaveEffort);
                if (zone == 2)
                {
                    double start = GM.player.curMap.currentWaveEffort * 0.65;
                    double total = start - milestone;
                    // perc reduces to (start - position) / milestone. Position 500 of 1000 in zone
                    // 2 gives (650 - 500) / 300 = 0.5.
                    double perc = (GM.player.curMap.currentWaveEvents[j] - start) / (total - start);
                    int index = 0;
                    switch (y)
                    {
                        case 0:
                            index = 2;
                            break;
                        case 1:
                            index = 3;
                            break;
                    }
                    y += 1;

                    CustomFunctions.ShowObject(eventSlider[index].gameObject, 0f);
                    eventSlider[index].value = (float)perc;
                    eventImage[index].sprite = CustomFunctions.GetMapEventSprite(GM.player.curMap.currentWaveEventTypes[j]);
                }
                else if (zone == 4)
                {
                    double start = GM.player.curMap.currentWaveEffort * 0.3;
                    double total = start - milestone;
                    double perc = (GM.player.curMap.currentWaveEvents[j] - start) / (total - start);
                    int index = 0;
                    switch (x)
                    {
                        case 0:
                            index = 4;
                            break;
                        case 1:
                            index = 5;
                            break;
                    }
                    x += 1;

                    CustomFunctions.ShowObject(eventSlider[index].gameObject, 0f);
                    eventSlider[index].value = (float)perc;
                    eventImage[index].sprite = CustomFunctions.GetMapEventSprite(GM.player.curMap.currentWaveEventTypes[j]);
                }
                else
                {
                    // Zones 0, 1 and 3 measure from the full wave effort as their start.
                    double start = GM.player.curMap.currentWaveEffort;
                    double total = start - milestone;
                    double perc = (GM.player.curMap.currentWaveEvents[j] - start) / (total - start);
                    int index = 0;
                    switch (z)
                    {
                        case 0:
                            index = 0;
                            break;
                        case 1:
                            index = 1;
                            break;
                    }
                    z += 1;

                    CustomFunctions.ShowObject(eventSlider[index].gameObject, 0f);
                    eventSlider[index].value = (float)perc;
                    eventImage[index].sprite = CustomFunctions.GetMapEventSprite(GM.player.curMap.currentWaveEventTypes[j]);
                }
            }

            j++;
        }


        // Markers in each pair that got no event during this call are hidden.
        if (z == 0)
        {
            CustomFunctions.HideObject(eventSlider[0].gameObject, 0f);
            CustomFunctions.HideObject(eventSlider[1].gameObject, 0f);
        }
        else if (z == 1)
        {
            CustomFunctions.HideObject(eventSlider[1].gameObject, 0f);
        }

        if (y == 0)
        {
            CustomFunctions.HideObject(eventSlider[2].gameObject, 0f);
            CustomFunctions.HideObject(eventSlider[3].gameObject, 0f);
        }
        else if (y == 1)
        {
            CustomFunctions.HideObject(eventSlider[3].gameObject, 0f);
        }

        if (x == 0)
        {
            CustomFunctions.HideObject(eventSlider[4].gameObject, 0f);
            CustomFunctions.HideObject(eventSlider[5].gameObject, 0f);
        }
        else if (x == 1)
        {
            CustomFunctions.HideObject(eventSlider[5].gameObject, 0f);
        }
    }

    /// <summary>
    /// Auto buttons are green when on and red when off, and each priority has its own label and
    /// color.
    /// </summary>
    public void UpdateSettingsButons()
    {
        autoSkillsButton.interactable = true;
        autoItemButton.interactable = true;

        if (GM.player.autoSkills == true)
        {
            CustomFunctions.SetButtonColor(autoSkillsButton, Color.green);
        }
        else
        {
            CustomFunctions.SetButtonColor(autoSkillsButton, Color.red);
        }

        if (GM.player.autoItems == true)
        {
            CustomFunctions.SetButtonColor(autoItemButton, Color.green);
        }
        else
        {
            CustomFunctions.SetButtonColor(autoItemButton, Color.red);
        }

        if (GM.player.combatPriority == CombatPriority.LowHP)
        {
            combatPriorityButtonText.text = "Attack Priority:\nLowest HP";
            CustomFunctions.SetButtonColor(combatPriorityButton, Color.red);
        }
        else if (GM.player.combatPriority == CombatPriority.Strong)
        {
            combatPriorityButtonText.text = "Attack Priority:\nStrongest";
            CustomFunctions.SetButtonColor(combatPriorityButton, Color.green);
        }
        else if (GM.player.combatPriority == CombatPriority.Buffer)
        {
            combatPriorityButtonText.text = "Attack Priority:\nBuffer/Debuffer";
            CustomFunctions.SetButtonColor(combatPriorityButton, Color.blue);
        }
        else
        {
            combatPriorityButtonText.text = "Attack Priority:\nAOE";
            CustomFunctions.SetButtonColor(combatPriorityButton, Color.yellow);
        }

        //Explore Boost Button
        exploreSpeedButtonTimerText.text = DisplayConversions.FormatTimeWithColons(GM.player.exploreSpeedBoostTimeLeft);
        // The speed button turns non-interactable while the boost is inactive with no time left.
        if (GM.player.exploreSpeedBoostActive == false)
        {
            exploreSpeedButtonText.text = "INACTIVE";
            CustomFunctions.SetButtonColor(exploreSpeedButton, Color.red);

            if (GM.player.exploreSpeedBoostTimeLeft <= 0f)
            {
                exploreSpeedButton.interactable = false;
            }
        }
        else
        {
            exploreSpeedButtonText.text = "ACTIVE";
            CustomFunctions.SetButtonColor(exploreSpeedButton, Color.green);
        }
    }

    /// <summary>
    /// Drains the boost by real elapsed time and switches it off at zero, refreshing the buttons.
    /// </summary>
    public void UseExploreBoostTime(float duration)
    {
        GM.player.exploreSpeedBoostTimeLeft -= duration;
        exploreSpeedButtonTimerText.text = DisplayConversions.FormatTimeWithColons(GM.player.exploreSpeedBoostTimeLeft);
        if (GM.player.exploreSpeedBoostTimeLeft <= 0)
        {
            GM.player.exploreSpeedBoostActive = false;
            UpdateSettingsButons();
        }
    }

    /// <summary>
    /// Passes GM.WhichDerp a code chosen by state: 11 outside a map, 8 in combat and 7 otherwise.
    /// </summary>
    public void WhichDerp()
    {
        if (!GM.exploreManager.inMap)
        {
            GM.WhichDerp(11);
        }
        else if (GM.combat.inCombat)
        {
            GM.WhichDerp(8);
        }
        else
        {
            GM.WhichDerp(7);
        }
    }
}

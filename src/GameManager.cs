/*
 * Runs the game session from start to end. Awake requests the server time and hides every feature
 * screen through its CanvasGroup. Start fills fixed data. Then either StartNewGame or
 * SetUpLoadedGame builds the databases, installs a Player and calls each manager's startup in a
 * set order. After that, Update drives timers from Time.deltaTime, and most of them only advance
 * while gameIsRunning is true; they handle buff expiry, queued popups, autosaves that alternate
 * between two slots, header refreshes and a periodic server clock check. Many methods flip
 * gameIsRunning to pause or resume that loop, and ChangeTabs is the one path for switching feature
 * screens, showing first-visit hints and refreshing each screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    #region Variables
    #region Important Stuff
    /// <summary>
    /// Set to true only at the end of StartNewGame and SetUpLoadedGame. HideLoadGamePanel reads it
    /// to decide whether closing the panel resumes play or returns to the main menu.
    /// </summary>
    public bool gameHasBeenLoaded;
    /// <summary>
    /// Game clock. It starts at DateTime's default value and moves forward by Time.deltaTime every
    /// frame, and GetServerTime overwrites it whenever a request succeeds. SetUpLoadedGame
    /// subtracts the save's timestamp from it, so loading before any server reply gives a negative
    /// gap, and that load falls back to 5 seconds of offline time.
    /// </summary>
    public DateTime gameTime;
    public TextMeshProUGUI versionText;
    public Player player;
    /// <summary>
    /// Slot of the most recent autosave. Update flips it before each autosave, so from the starting
    /// value of 1 the first autosave goes to slot 2, the next to slot 1, and so on, which keeps the
    /// previous autosave in the other slot.
    /// </summary>
    public int currentSaveSlot = 1;
    /// <summary>
    /// Pause flag for Update: while it is false, the save, tick, slow tick and popup timers stop
    /// accumulating. Plot boxes, ShowLoadGamePanel and the end of SetUpLoadedGame clear it;
    /// CloseOfflineProgress, ClosePlotBox and HideLoadGamePanel set it again.
    /// </summary>
    public bool gameIsRunning = false;
    /// <summary>
    /// True from GeneratePlotBox until ClosePlotBox, including for plot boxes opened only for
    /// review.
    /// </summary>
    public bool plotBoxOpen = false;
    #endregion

    #region Time Variables
    private float saveTime = 0f;  //This is a timer used to determine how long has passed since the game was last saved
    /// <summary>
    /// Starts at 2.9 against a 3 second period, so the first popup check comes after 0.1 seconds of
    /// running time.
    /// </summary>
    public float popUpTickTime = 2.9f;  //This is a timer used to determine when the next popup box is shown
    private float tickTime;  //This is a timer used to determine when the next tick happens
    private float slowTickTime;  //This is a timer used to determine when the worker numbers should update
    /// <summary>
    /// Unlike the timers above, this one also grows while the game is paused, so faction experience
    /// and the server clock check follow elapsed real time.
    /// </summary>
    private float checkServerTimeTickTime;  //This is a timer used to determin when the game should check the server time

    [Header("Time Variables")]
    private readonly float savePeriod = 30f;  //The number of seconds between saves
    private readonly float tickPeriod = 0.1f;  //The number of seconds between ticks
    private readonly float popUpTickPeriod = 3f;  //The number of seconds between popUpBoxes
    private readonly float slowTickPeriod = 13.5f;  //The number of seconds between slow ticks
    private readonly float checkServerTimeTickPeriod = 60f;  //The number of seconds between checks to the clock on the server
    public float gameSpeed = 1f;
    public string timeServerUrl = "https://time.idlegame.example/play/time.php";  //The clock on the server
    #endregion

    #region Loading Screen
    [Header("LoadingScreen")]
    public GameObject loadingScreen;
    public Slider loadingBar;
    #endregion

    #region Canvas Groups
    [Header("Canvas Groups")]
    public GameObject menuCanvas;  //This is the panel containing the main menu
    public CanvasGroup currentTab;  //This is the canvasgroup that is currently open

    public CanvasGroup overviewGroup;
    public CanvasGroup heroesGroup;
    public CanvasGroup inventoryGroup;
    public CanvasGroup fortressGroup;
    public CanvasGroup exploreGroup;
    public CanvasGroup expeditionGroup;
    public CanvasGroup blessingsGroup;
    public CanvasGroup researchGroup;
    public CanvasGroup airshipGroup;
    public Transform settingsHelpGroup;  //replaces the cheeveGroup
    public CanvasGroup settingsGroup;  // replaces the "cheeves" canvas repurposing it into "settings"
    public CanvasGroup blacksmithGroup;
    public CanvasGroup artifactsGroup;
    public CanvasGroup libraryGroup;
    public CanvasGroup gardenGroup;
    public CanvasGroup marketplaceGroup;  //used to be the lab group
    public CanvasGroup factionGroup;
    #endregion

    #region Misc UI Bits
    public GameObject menuPanel;
    public GameObject saveLoadInformationPanel;
    public TextMeshProUGUI saveLocationText;
    public GameObject saveLoadPanel;
    public GameObject debugPanel;
    public GameObject tavernPanel;
    public GameObject cartographerPanel;
    public GameObject clearTunnelsPanel;
    #endregion

    #region Script Links
    [Header("Script Links")]
    public OverviewManager overviewManager;
    public BestiaryManager bestiaryManager;
    public HeroManager heroManager;
    public SkillManager skillManager;
    public ExploreManager exploreManager;
    public MapSelectionManager mapSelectionMgr;
    public ExploreUI exploreUI;
    public Combat combat;
    public Fortress fortress;
    public ForemanManager foremanManager;
    public ExpeditionManager expeditionManager;
    public ResearchManager researchManager;
    public BlessingManager blessingManager;
    public BlacksmithManager blacksmithManager;
    public TooltipPopup tooltipPopup;
    public Tavern tavern;
    public OfflineProgress offlineProgress;
    public FactionManager factionManager;
    public ArtifactManager artifactManager;
    public LibraryManager libraryManager;
    public PurchaseManager purchaseManager;
    public SaveLoadPage saveLoadPage;
    public SettingsManager settingsManager;
    public AlchemyManager alchemyManager;
    public MarketplaceManager marketplaceManager;
    public AchievementManager cheevManager;
    public ApothecaryManager apothecaryMgr;
    public BazaarMgr bazaarMgr;
    public GardenMgr gardenMgr;
    #endregion

    #region Plot Panel
    [Header("Plot Panel")]
    public GameObject plotPanelPrefab;
    public GameObject popupBoxPrefab;
    public GameObject hintBoxPrefab;
    public GameObject mainCanvas;  //the object our plot panel is instantiated on to
    #endregion

    public Texture2D cursorArrow;


    #region Pre-Built Lists
    #region Particle Milestones
    /// <summary>
    /// Filled by BuildParticleMilestoneList in ascending order of particlesRequired.
    /// UpdateParticleTooltip and ShowParticleMilestonePanel rely on that order to find the next
    /// milestone.
    /// </summary>
    public List<ParticleMilestone> particleMilestones = new List<ParticleMilestone>();
    #endregion
    #region Interventions
    [Header("Pre-Built Lists")]
    public List<Intervention> interventions = new List<Intervention>();
    #endregion
    #endregion

    #region Databases
    [Header("Databases")]
    public SkillDatabase skillDB;
    public MapDatabase mapDB;
    public EnemyDatabase enemyDB;
    public BuildingDatabase buildingDB;
    public ItemDatabase itemDB;
    public ResearchDatabase researchDB;
    public DungeonEventDatabase dungeonEventDB;

    /// <summary>
    /// GetAchievementData searches this by groupId and returns the first match.
    /// </summary>
    public List<AchievementGroupData> achievementData = new List<AchievementGroupData>();
    #endregion

    public MenuButtonController menuController;

    #region Header Boxes
    [Header("Header Boxes")]
    public Transform particleContainer;
    public Transform workerContainer;
    public Transform resourcesContainer;
    #endregion

    #region Preloaded Resources
    [Header("Preloaded Resources")]
    public ResourceBox[] resourceBoxes;

    /// <summary>
    /// Bound in SetupOnStartUp before the milestone list is built, because
    /// BuildParticleMilestoneList, ParticleCheck and the tooltip all read its amount.
    /// </summary>
    public Resource particles;

    //preloaded workers
    public GameFeature workerFeature;
    public TextMeshProUGUI workerText;

    //other preloaded things
    public Inventory inventoryScript;
    public InventoryUI inventoryUI;
    #endregion

    #region Popup Stuff
    [Header("Popup Stuff")]
    public List<PopUpMessage> popupMessages = new List<PopUpMessage>();
    #endregion

    #region Settings Toggles
    [Header("Settings Toggles")]
    public Slider[] settingsSliders;
    /// <summary>
    /// NonSerialized, so the inspector cannot change the count of 14 that SetUpSettingsOnStartUp
    /// walks.
    /// </summary>
    [NonSerialized] public int numberOfSettings = 14;
    #endregion

    #region Preloaded Images
    [Header("Preloaded Images")]
    public Sprite empty;
    #endregion

    #region Offline Progess Panel
    [Header("Offline Progess Panel")]
    public GameObject offlineProgressPanel;
    public TextMeshProUGUI offlineTimeText;
    #endregion

    #region Global Mods
    [Header("Global Mods")]
    public List<GlobalModifier> globalMods = new List<GlobalModifier>();
    #endregion

    #region FPS
    [Header("FPS")]
    public TextMeshProUGUI fpsText;
    public float deltaTime = 0.0f;
    #endregion

    #region Save/Load Panel
    [Header("Save/Load Panel")]
    public TextMeshProUGUI timeSinceSavedText;
    public TextMeshProUGUI backupSaveInputLabel;

    #endregion

    #region ParticlePanel
    [Header("ParticlePanel")]
    public Transform particlePanel;
    public Transform milestoneBox;
    /// <summary>
    /// Filled in Start from the children of milestoneBox. ShowParticleMilestonePanel needs at least
    /// one row per milestone, and the list built below has 20 milestones.
    /// </summary>
    public ParticleMilestoneRow[] particleMilestoneRows;
    #endregion
    #endregion

    /// <summary>
    /// Runs before Start. The server time request goes out first, so gameTime has a chance to be
    /// corrected before a save is loaded.
    /// </summary>
    public void Awake()
    {
        _ = StartCoroutine(GetServerTime());
        Application.targetFrameRate = 40;

        // Skills are built here, apart from BuildDatabasesOnStartUp, so they exist before either a
        // new or a loaded game is set up.
        skillDB.BuildSkillDatabase();

        //Bit of mojo to handle setting things active since it starts the game off tons faster.
        expeditionGroup.gameObject.SetActive(true);
        // Each group is made active and then hidden below through its alpha and raycast flags.
        // Screens keep their objects active, and ChangeTabs only toggles visibility.
        heroesGroup.gameObject.SetActive(true);
        inventoryGroup.gameObject.SetActive(true);
        fortressGroup.gameObject.SetActive(true);
        exploreGroup.gameObject.SetActive(true);
        researchGroup.gameObject.SetActive(true);
        overviewGroup.gameObject.SetActive(true);
        settingsGroup.gameObject.SetActive(true);
        blacksmithGroup.gameObject.SetActive(true);
        blessingsGroup.gameObject.SetActive(true);
        artifactsGroup.gameObject.SetActive(true);
        libraryGroup.gameObject.SetActive(true);
        marketplaceGroup.gameObject.SetActive(true);
        factionGroup.gameObject.SetActive(true);


        // overviewGroup is not switched off, so it stays as the visible screen. gardenGroup is
        // switched off here although it is not activated above.
        CanvasGroupSwitcher(expeditionGroup, false);
        CanvasGroupSwitcher(artifactsGroup, false);
        CanvasGroupSwitcher(researchGroup, false);
        CanvasGroupSwitcher(blessingsGroup, false);
        CanvasGroupSwitcher(blacksmithGroup, false);
        CanvasGroupSwitcher(exploreGroup, false);
        CanvasGroupSwitcher(fortressGroup, false);
        CanvasGroupSwitcher(inventoryGroup, false);
        CanvasGroupSwitcher(heroesGroup, false);
        CanvasGroupSwitcher(settingsGroup, false);
        CanvasGroupSwitcher(libraryGroup, false);
        CanvasGroupSwitcher(marketplaceGroup, false);
        CanvasGroupSwitcher(factionGroup, false);
        CanvasGroupSwitcher(gardenGroup, false);
    }

    #region StartUpStuff
    /// <summary>
    /// Runs once after every Awake. BuildInterventionData appends to interventions, so running it a
    /// second time would add a duplicate set.
    /// </summary>
    public void Start()
    {
        versionText.text = "v" + Application.version;
        menuPanel.SetActive(true);

        BuildInterventionData();

        // The default GetComponentsInChildren overload skips inactive objects, so rows on inactive
        // children are not collected.
        particleMilestoneRows = milestoneBox.GetComponentsInChildren<ParticleMilestoneRow>();
    }

    /// <summary>
    /// Shared by StartNewGame and SetUpLoadedGame after player has been assigned. It binds the
    /// header boxes and the faction state to the current player's data and copies saved settings
    /// onto the sliders.
    /// </summary>
    public void SetupOnStartUp()
    {
        player.BuildResources();
        factionManager.SetUpFactions();
        // A faction is restored only when factions are unlocked and a nonzero ID is stored.
        // Otherwise the faction manager keeps whatever state SetUpFactions left.
        if (player.GetFeature(Feature.factions).unlocked && player.currentFactionID != 0)
        {
            factionManager.currentFactionData = factionManager.GetFactionData(player.currentFactionID);
            factionManager.currentFaction = player.GetFaction(player.currentFactionID);
        }
        factionManager.ShowFactionOnHeader();
        // Refreshed here and again on every slow tick in Update.
        player.UpdateFrequentlyAccessedGlobalBonuses(this);
        workerFeature = player.GetFeature(Feature.workers);

        // resourceBoxes needs at least ten entries. Index order fixes the header layout: 0 to 2
        // are the mullet types, 3 is particles, and 4 to 9 are the remaining resources.
        resourceBoxes[0].resource = player.GetResource(ResourceType.mullets);
        resourceBoxes[1].resource = player.GetResource(ResourceType.platinumMullets);
        resourceBoxes[2].resource = player.GetResource(ResourceType.dragonMullets);

        particles = player.GetResource(ResourceType.particles);
        // Must follow the particles assignment just above, since the milestone list and the
        // tooltip read particles.amount.
        BuildParticleMilestoneList();
        resourceBoxes[3].resource = particles;

        resourceBoxes[4].resource = player.GetResource(ResourceType.ooze);
        resourceBoxes[5].resource = player.GetResource(ResourceType.wood);
        resourceBoxes[6].resource = player.GetResource(ResourceType.ore);
        resourceBoxes[7].resource = player.GetResource(ResourceType.gems);
        resourceBoxes[8].resource = player.GetResource(ResourceType.runestones);
        resourceBoxes[9].resource = player.GetResource(ResourceType.blueprints);

        // Each header container's visibility follows its feature's unlocked flag, so loading a
        // save where a feature is locked hides it again.
        if (!player.GetFeature(Feature.particles).unlocked)
        {
            particleContainer.gameObject.SetActive(false);
        }
        else
        {
            particleContainer.gameObject.SetActive(true);
        }
        if (!player.GetFeature(Feature.workers).unlocked)
        {
            workerContainer.gameObject.SetActive(false);
        }
        else
        {
            workerContainer.gameObject.SetActive(true);
        }
        if (!player.GetFeature(Feature.resources).unlocked)
        {
            resourcesContainer.gameObject.SetActive(false);
        }
        else
        {
            resourcesContainer.gameObject.SetActive(true);
        }

        exploreUI.SetUpOnStartUp();
        SetUpSettingsOnStartUp();
    }
    #endregion

    #region Update
    /// <summary>
    /// Runs every frame. gameTime, player.gameTimer and the server check timer always advance; the
    /// other timers only advance while gameIsRunning. Each timer is reset to 0 when it fires, so
    /// overshoot is passed on once and not carried forward. For example, a 0.13 s frame after 0.05
    /// s gives a 0.18 s tick, and the next tick counts from 0.
    /// </summary>
    public void Update()
    {
        gameTime = gameTime.AddSeconds(Time.deltaTime);
        player.gameTimer += Time.deltaTime;
        checkServerTimeTickTime += Time.deltaTime;
        if (gameIsRunning)
        {
            saveTime += Time.deltaTime;
            tickTime += Time.deltaTime;
            slowTickTime += Time.deltaTime;
            popUpTickTime += Time.deltaTime;
        }
        // Fast tick, every 0.1 s. Intervention time and buff durations receive the full
        // accumulated tickTime, so a long frame still drains the right amount.
        if (tickTime >= tickPeriod)
        {
            player.InterventionTime(tickTime, this);
            // Removal waits until each foreach ends, because changing a List during foreach
            // enumeration throws. Only one reference is held, so a pass removes the last expired
            // buff it finds, and any other expired buff is removed on a later tick.
            Buff buffToRemove = null;
            // Both buff lists are created together when the hero list is null, so the enemy loop
            // below always has a list to walk.
            if (player.globalHeroBuffs == null)
            {
                player.globalHeroBuffs = new List<Buff>();
                player.globalEnemyBuffs = new List<Buff>();
            }
            foreach (Buff buff in player.globalHeroBuffs)
            {
                buff.DecrementTime(tickTime);
                if (buff.buffDuration <= 0f)
                {
                    buffToRemove = buff;
                }
            }
            if (buffToRemove != null)
            {
                _ = player.globalHeroBuffs.Remove(buffToRemove);
            }
            buffToRemove = null;
            foreach (Buff buff in player.globalEnemyBuffs)
            {
                buff.DecrementTime(tickTime);
                if (buff.buffDuration <= 0f)
                {
                    buffToRemove = buff;
                }
            }
            if (buffToRemove != null)
            {
                _ = player.globalEnemyBuffs.Remove(buffToRemove);
            }
            // saveTime counts running seconds since the last autosave. SaveGame and SaveBackup do
            // not reset it.
            timeSinceSavedText.text = "Last save: " + saveTime.ToString("n1") + "s ago";
            tickTime = 0;
        }

        // At most one queued message is handled per 3 second period. The timer resets even when
        // the queue is empty, and PopUpBox preloads it when it queues into an empty list.
        if (popUpTickTime >= popUpTickPeriod)
        {
            if (popupMessages.Count > 0)
            {
                PopUpBoxInitiation();
            }
            popUpTickTime = 0;
        }

        // Autosave waits while the explore manager has an active event, decision or result.
        // saveTime keeps growing meanwhile, so the save happens on the first frame after all three
        // clear.
        if (saveTime >= savePeriod && exploreManager.activeEvent == null && !exploreManager.dungeonEventDecisionActive && !exploreManager.dungeonEventResultActive)        {
            // TestSaveGame below writes to the player's slot file, alternating with
            // currentSaveSlot.
            saveTime = 0;
            if (currentSaveSlot == 1)
            {
                currentSaveSlot = 2;
            }
            else
            {
                currentSaveSlot = 1;
            }
            TestSaveGame(currentSaveSlot);
        }
        // Slow tick, every 13.5 s of running time. It refreshes global bonuses and the worker
        // header and passes the accumulated seconds to WipeoutTimeTime.
        if (slowTickTime >= slowTickPeriod)
        {
            player.UpdateFrequentlyAccessedGlobalBonuses(this);
            UpdateWorkerHeaderText();
            player.WipeoutTimeTime(slowTickTime);
            slowTickTime = 0f;
        }
        // Fires every 60 s of elapsed time, paused or not. Faction experience is granted for the
        // whole accumulated span, about 60 s, but only while running. For example, 40 s paused
        // followed by 20 s running still grants about 60 s.
        if (checkServerTimeTickTime >= checkServerTimeTickPeriod)
        {
            if (gameIsRunning)
            {
                factionManager.GainFactionExp(checkServerTimeTickTime);
            }
            // The clock is resynced on every check, including while paused.
            _ = StartCoroutine(GetServerTime());
            checkServerTimeTickTime = 0;
            if (gameIsRunning)
            {
                cheevManager.CheckCheevProgress(1);
            }
        }
    }
    #endregion
    #region Time Handling Stuff
    /// <summary>
    /// Fetches the current time from the server and assigns it to gameTime.
    /// </summary>
    private IEnumerator GetServerTime()
    {
        UnityWebRequest webReq = UnityWebRequest.Get(timeServerUrl);

        // Request and wait for the desired page.
        webReq.timeout = 5;

        yield return webReq.SendWebRequest(); //Communicate with the server

        // The request times out after 5 seconds. On failure, timeout or a body that is not a date,
        // TryParse returns false and gameTime keeps counting from its current value.
        if (DateTime.TryParse(webReq.downloadHandler.text, out DateTime serverTime))
        {
            // Stored as UTC, matching the string that CreateSaveGame later writes from gameTime.
            gameTime = serverTime.ToUniversalTime();
        }
    }
    #endregion

    #region Startup Stuff
    /// <summary>
    /// Called by StartNewGame and SetUpLoadedGame before any player-dependent setup runs.
    /// Achievements are built here as well, while skills are built in Awake.
    /// </summary>
    public void BuildDatabasesOnStartUp()
    {
        buildingDB.BuildBuildingDatabase();
        itemDB.BuildItemDatabase();
        mapDB.BuildMapDatabase();
        enemyDB.BuildEnemyDatabase();
        dungeonEventDB.BuildDungeonEventDatabase();
        cheevManager.BuildCheeveDB();
    }

    /// <summary>
    /// Defines the eight interventions. Cost rises from 1 to 5 and baseDelay from 3 to 8 as id
    /// grows. One local variable is reused, and each new instance is added before the variable is
    /// reassigned.
    /// </summary>
    void BuildInterventionData()
    {
        Intervention avenger = new Intervention { id = 0, name = "No FOMO", desc = "Resurrect and fully heal all heroes", cost = 1, baseDelay = 3 };
        interventions.Add(avenger);
        avenger = new Intervention { id = 1, name = "Definite Defenzor", desc = "Massively buff all heroes' defense and spirit and apply a barrier to the party", cost = 1, baseDelay = 3 };
        interventions.Add(avenger);
        avenger = new Intervention { id = 2, name = "Rain of Death", desc = "Rain fire onto all enemies, doing massive damage and inflicting burn", cost = 2, baseDelay = 4 };
        interventions.Add(avenger);
        avenger = new Intervention { id = 3, name = "Evilest Eye", desc = "Inflict all sorts of negative status effects on all enemies", cost = 2, baseDelay = 5 };
        interventions.Add(avenger);
        avenger = new Intervention { id = 4, name = "Instant Pre-Workout", desc = "Massively buff all heroes' damage and apply haste", cost = 3, baseDelay = 6 };
        interventions.Add(avenger);
        avenger = new Intervention { id = 5, name = "Shockwave", desc = "Stun all enemies, inflicting daze and delaying thier next action by several seconds", cost = 3, baseDelay = 7 };
        interventions.Add(avenger);
        avenger = new Intervention { id = 6, name = "Purificationization", desc = "Heal heroes, apply regen and other positive status effects, and purge all negative status effects", cost = 4, baseDelay = 7 };
        interventions.Add(avenger);
        avenger = new Intervention { id = 7, name = "Avatar of Obliteration", desc = "Totally obliterate all enemies - any that happen to live will be really messed up", cost = 5, baseDelay = 8 };
        interventions.Add(avenger);
    }

    void BuildParticleMilestoneList()
    {
        // Cleared first, because SetupOnStartUp calls this on every load, and without the clear
        // the milestones would stack up.
        particleMilestones.Clear();
        int particleCount = Convert.ToInt32(particles.amount);
        // Thresholds go up by 100 to 1000, then by 250 to 3000, then 6000 and 12000, for 20
        // milestones in ascending order. Each one also receives the current particle count.
        particleMilestones.Add(new ParticleMilestone(100, particleCount));
        particleMilestones.Add(new ParticleMilestone(200, particleCount));
        particleMilestones.Add(new ParticleMilestone(300, particleCount));
        particleMilestones.Add(new ParticleMilestone(400, particleCount));
        particleMilestones.Add(new ParticleMilestone(500, particleCount));
        particleMilestones.Add(new ParticleMilestone(600, particleCount));
        particleMilestones.Add(new ParticleMilestone(700, particleCount));
        particleMilestones.Add(new ParticleMilestone(800, particleCount));
        particleMilestones.Add(new ParticleMilestone(900, particleCount));
        particleMilestones.Add(new ParticleMilestone(1000, particleCount));
        particleMilestones.Add(new ParticleMilestone(1250, particleCount));
        particleMilestones.Add(new ParticleMilestone(1500, particleCount));
        particleMilestones.Add(new ParticleMilestone(1750, particleCount));
        particleMilestones.Add(new ParticleMilestone(2000, particleCount));
        particleMilestones.Add(new ParticleMilestone(2250, particleCount));
        particleMilestones.Add(new ParticleMilestone(2500, particleCount));
        particleMilestones.Add(new ParticleMilestone(2750, particleCount));
        particleMilestones.Add(new ParticleMilestone(3000, particleCount));
        particleMilestones.Add(new ParticleMilestone(6000, particleCount));
        particleMilestones.Add(new ParticleMilestone(12000, particleCount));
        UpdateParticleTooltip();
    }
    #endregion

    /// <summary>
    /// Hides or shows a screen without deactivating it. Alpha, interactable and blocksRaycasts
    /// change together, so a hidden group is invisible and ignores clicks while its GameObject
    /// stays active.
    /// </summary>
    public void CanvasGroupSwitcher(CanvasGroup canvas, bool TurnOn)
    {
        if (TurnOn)
        {
            canvas.alpha = 1f;
            canvas.interactable = true;
            canvas.blocksRaycasts = true;
        }
        else
        {
            canvas.alpha = 0f;
            canvas.interactable = false;
            canvas.blocksRaycasts = false;
        }
    }

    #region Change Tabs
    /// <summary>
    /// The one path for switching screens. The previous tab is hidden, the new one shown, and then
    /// work for that tab runs. currentTab is assigned last, so the branches can compare against the
    /// tab being left; the fortress and marketplace branches use this to detect a repeated click on
    /// the same tab.
    /// </summary>
    public void ChangeTabs(CanvasGroup newTab)
    {
        if (currentTab != null)
        {
            CanvasGroupSwitcher(currentTab, false);  // because we're switching it, we always want to set the current group to hidden
        }

        CanvasGroupSwitcher(newTab, true);  // then we don't have to check the previous tab before switching
                                            // because that gets taken care of here

        HideDerpPanel(); //hides the settings/help window if its open

        // Leaving the fortress closes the cartographer and tavern with true. Clicking the fortress
        // again while on it closes the tavern with false instead, further down.
        if (newTab != fortressGroup)  //resets the cartographer/tavern page to their default state, and close the panel
        {
            if (fortress.cartographer.isOpen)
            {
                fortress.cartographer.CloseCartographerWindow(true);
            }
            if (tavern.isOpen)
            {
                tavern.CloseTavernPanel(true);
            }
        }

        // Entering explore while outside a map marks the map selection window open. Any other tab
        // marks it closed, and entering explore while in a map leaves the flag unchanged.
        if (newTab == exploreGroup && !exploreManager.inMap) //must be in an if statement because inMap could have changed when we load the game
        {
            mapSelectionMgr.mapSelectionWindowOpen = true;
        }
        else if (newTab != exploreGroup)
        {
            mapSelectionMgr.mapSelectionWindowOpen = false;
        }

        if (newTab == heroesGroup)
        {
            heroManager.ActivateScreen();
            CustomFunctions.HideObject(heroManager.heroDetails, 0);
            // This hint shows once: after plot 18 is unlocked and while hint 110 is incomplete.
            // Completing hint 110 stops it from reappearing, and 111 is the follow-up hint it
            // chains to.
            PlotProgress plot18 = player.GetPlotProgress(18);
            Hint hint110 = player.GetHint(110);
            if (plot18.unlocked && !hint110.completed)
            {
                GenerateHintBox(ArrowDirection.up, -283f, -28f, "Click the hero whose activity you want to change - this one is doing nothing, so let's change that", "Click\nHere", 111);
                hint110.CompleteHint();
            }
        }
        else if (newTab == fortressGroup)
        {
            // First fortress visit only. GeneratePlotBox(6, true) completes plot 6, so this block
            // runs once; it grants 100 wood and unlocks building 10.
            if (!player.GetPlotProgress(6).unlocked)  //if we haven't seen this segment yet, unlock it
            {
                GenerateHintBox(ArrowDirection.up, -402, 12, "This is your foreman, you can click his picture to see more details and manage his training.", "", 20);
                GeneratePlotBox(6, true);  //second parameter is whether or not we unlock it and play the animation - false only when loading a save
                player.GainResource(ResourceType.wood, 100, this);
                player.GetBuilding(10).Unlock();
            }

            // Full fortress setup runs only when arriving from another tab. A repeated click just
            // hides the foreman panel and the tavern.
            if (currentTab != fortressGroup)
            {
                fortress.SetUpOnStartup();
            }
            else
            {
                fortress.HideForemanPanel();
                if (tavern.isOpen)
                {
                    tavern.CloseTavernPanel(false);
                }
            }
        }
        else if (newTab == inventoryGroup)
        {
            Hint hint19 = player.GetHint(19);
            if (!hint19.completed && player.GetPlotProgress(35).unlocked)
            {
                GenerateHintBox(ArrowDirection.up, 303f, 63f, "This is the consumables (items you use in battle) page - navigate between pages in this screen by using these buttons", "Look\nHere", 41);
                hint19.CompleteHint();
            }
            // Both inventory pages are refreshed on every visit.
            inventoryUI.UpdateUI("explorebag");
            inventoryUI.UpdateUI("consumables");
        }
        else if (newTab == exploreGroup)
        {
            exploreManager.ActivateScreen();
            // Inside a map, the sliders are refreshed; on the selection screen, living explorers
            // are checked.
            if (exploreManager.inMap)
            {
                exploreManager.SetMapSliders();
            }
            else
            {
                mapSelectionMgr.AliveExplorersCheck();
            }
        }
        else if (newTab == marketplaceGroup)
        {
            // A repeated click on the marketplace closes every store before the window is
            // reactivated.
            if (currentTab == marketplaceGroup)
            {
                marketplaceManager.CloseAllStores();  // so we reset the page and are back on the store loading page
            }
            marketplaceManager.ActivateWindow();
            Hint hint20 = player.GetHint(20);
            if (!hint20.completed)
            {
                // Store setup and the hint both run only while hint 20 is incomplete, that is, on
                // the first visit.
                marketplaceManager.SetupOnStartup();  // calling an edit function since we refresh the market each time the main window is opened
                GenerateHintBox(ArrowDirection.up, 103, 84, "This is the marketplace where NPCs will set up shops.  First thing to notice is that there is a new resource, marketplace credits.", "Look\nHere", 120);
                hint20.CompleteHint();
            }
        }
        else if (newTab == overviewGroup)
        {
            // Progress and feature experience bars are refreshed on every visit to the overview.
            overviewManager.UpdateOverviewProgress();
            overviewManager.UpdateFeatureExpBars();
        }
        else if (newTab == expeditionGroup)
        {
            Hint hint14 = player.GetHint(14);
            if (!hint14.completed)
            {
                GenerateHintBox(ArrowDirection.up, -178f, 76f, "This is your Expedition Feature level - levels unlock new expedition types and allow for longer and more rewarding expeditions", "Look\nHere", 100);
                hint14.CompleteHint();
            }
        }
        else if (newTab == factionGroup)
        {
            factionManager.ShowFactionPanel();
        }
        else if (newTab == blacksmithGroup)
        {
            // The blacksmith selection is cleared before the buttons and equipment are rebuilt.
            blacksmithManager.ClearSelectedItem();
            Hint hint9 = player.GetHint(9);
            if (!hint9.completed)
            {
                GenerateHintBox(ArrowDirection.up, -179f, 81f, "This is your Forge level.  All actions here will raise this.  Higher levels unlock new functions and increase what those fuunctions can do.", "Look\nHere", 50);
                hint9.CompleteHint();
            }
            blacksmithManager.SetupButtons();
            blacksmithManager.DisplayEquipment();
        }
        else if (newTab == artifactsGroup)
        {
            artifactManager.RefreshCurrentShelf();
            Hint hint50 = player.GetHint(50);
            if (!hint50.completed)
            {
                GenerateHintBox(ArrowDirection.none, 35, -50, "Welcome to the Artifacts feature.  Here you will charge artifacts until your can upgrade them for increased bonuses.", "Look\nHere", 160);
                hint50.CompleteHint();
            }
        }
        else if (newTab == researchGroup)
        {
            Hint hint51 = player.GetHint(51);
            if (!hint51.completed)
            {
                GenerateHintBox(ArrowDirection.none, 0f, 0f, "Welcome to the Research feature.  Here you will load resources to pursue research projects to gain redokulous upgrades.", "Look\nHere", 180);
                hint51.CompleteHint();
            }
        }
        else if (newTab == blessingsGroup)
        {
            Hint hint31 = player.GetHint(31);
            if (!hint31.completed)
            {
                GenerateHintBox(ArrowDirection.up, -175f, 65f, "Welcome to the Blessings feature.  This is your blessing level.  Having active blessings will give you blessing XP.  Higher levels will allow for stronger blessings.", "Look\nHere", 200);
                hint31.CompleteHint();
            }
        }
        else if (newTab == libraryGroup)
        {
            libraryManager.ActivateTab();
            Hint hint35 = player.GetHint(35);
            if (!hint35.completed)
            {
                GenerateHintBox(ArrowDirection.up, -177f, 78f, "Welcome to the Library feature.  This is your library level.  Studying books will give you library XP and library levels will increase your study speed.", "Look\nHere", 210);
                hint35.CompleteHint();
            }
        }
        else if (newTab == gardenGroup)
        {
            Hint hint70 = player.GetHint(70);
            if (!hint70.completed)
            {
                GenerateHintBox(ArrowDirection.none, 0f, 0f, "Welcome to the Garden feature.  Here you will grow plants in pursuit of upgrades for the garden and your account.", "Look\nHere", 220);
                hint70.CompleteHint();
            }
        }
        // Set last, so the checks above could compare the new tab against the tab being left.
        currentTab = newTab;
    }
    #endregion
    /// <summary>
    /// Resumes the loop that SetUpLoadedGame left paused while the offline progress panel was
    /// shown.
    /// </summary>
    public void CloseOfflineProgress()
    {
        offlineProgressPanel.SetActive(false);
        gameIsRunning = true;
    }

    /// <summary>
    /// Fades the box out over 0.5 s and lets its own countdown destroy it. Play resumes even if the
    /// box was opened without pausing.
    /// </summary>
    public void ClosePlotBox(PlotPanel plotBox)
    {
        CustomFunctions.HideObject(plotBox.gameObject, 0.5f);
        plotBox.StartDestroyCountDown();
        gameIsRunning = true;
        plotBoxOpen = false;
    }

    #region Save Game Stuff
    /// <summary>
    /// Wraps the live player object and the gameTime string. buildNumber comes from
    /// Application.version parsed as a decimal: "0.6" gives 0.6, while a version with two dots such
    /// as "1.2.3" does not parse and gets the fixed fallback. SetUpLoadedGame compares this number
    /// to decide which older-save adjustments to apply.
    /// </summary>
    public Save CreateSaveGame()
    {
        Save save = new Save
        {
            player = player,
            saveTime = gameTime.ToString()
        };
        if(decimal.TryParse(Application.version, out decimal appVersion))
        {
            save.buildNumber = appVersion;
        }
        else
        {
            save.buildNumber = 7.42m;  //just using it as a fallback for now - could update to something more hardcoded, or add a max number
        }
        return save;
    }
    #endregion
    #region Utility Functions
    /// <summary>
    /// Raises the experience needed for the next interventions level by 5. Level and current
    /// experience are left unchanged.
    /// </summary>
    public void AddInterventions()
    {
        player.GetFeature(Feature.interventions).XPforNextLevel += 5;
    }

    /// <summary>
    /// Grants a fixed bundle of every resource. The popup has importance 3, which
    /// PopUpBoxInitiation never filters out.
    /// </summary>
    public void BigMullets()
    {
        player.GainResource(ResourceType.mullets, 100000, this);
        player.GainResource(ResourceType.platinumMullets, 1000, this);
        player.GainResource(ResourceType.dragonMullets, 100, this);
        player.GainResource(ResourceType.wood, 10000, this);
        player.GainResource(ResourceType.ore, 10000, this);
        player.GainResource(ResourceType.gems, 10000, this);
        player.GainResource(ResourceType.runestones, 10000, this);
        player.GainResource(ResourceType.blueprints, 10000, this);
        player.GainResource(ResourceType.ooze, 5000, this);
        player.GainResource(ResourceType.mapFragments, 1000, this);
        player.GainResource(ResourceType.particles, 100, this);
        player.GainResource(ResourceType.vileOoze, 100, this);
        player.GainResource(ResourceType.possessedLogs, 100, this);
        player.GainResource(ResourceType.brimstone, 100, this);
        player.GainResource(ResourceType.soulStone, 100, this);
        player.GainResource(ResourceType.irradiatedRunestones, 100, this);
        player.GainResource(ResourceType.redprints, 100, this);
        PopUpBox("BIG MULLETS! BIG PRIZES! I LOVE IT!", 3, overviewGroup, 2, "Icons/UI/exclamation");
    }

    /// <summary>
    /// Sets the current wave's remaining effort to 5 and drops its queued events.
    /// </summary>
    public void DebugTeleportToEndOfWave()
    {
        player.curMap.currentWaveEffortLeft = 5;
        player.curMap.currentWaveEvents.Clear();
    }

    /// <summary>
    /// Needs at least one equipment entry in itemData. The integer form of Random.Range excludes
    /// its upper bound, so with 3 ids it picks index 0 to 2. With none, Range(0, 0) returns 0 and
    /// indexing the empty list throws.
    /// </summary>
    public void GainRandomEquipment()
    {
        List<int> equipmentIDList = new List<int>();
        foreach (ItemData i in inventoryScript.itemData)
        {
            if (i.type == ItemType.equipment)
            {
                equipmentIDList.Add(i.id);
            }
        }
        int equipmentCount = equipmentIDList.Count();
        int equipmentPicked = UnityEngine.Random.Range(0, equipmentCount);
        Item gainedItem = new Item(equipmentIDList[equipmentPicked], this, inventoryScript, 1, 1, 0, 1);
        inventoryScript.AddItem(gainedItem, false, Feature.apothecary, false);
    }

    /// <summary>
    /// Instantiates a hint box and parents it to mainCanvas without keeping world position, so the
    /// x and y offsets in PositionBox are canvas-local. An empty arrowMessage uses the one-argument
    /// SetArrows. A nextHint above 0 registers the hint that follows this one.
    /// </summary>
    public void GenerateHintBox(ArrowDirection dir, float x_coord, float y_coord, string message, string arrowMessage = "", int nextHint = 0)
    {
        Vector3 plotVector = new Vector3(0, 0, 1);
        GameObject hintPanel = Instantiate(hintBoxPrefab, plotVector, Quaternion.identity);
        hintPanel.transform.SetParent(mainCanvas.transform, false);  //places it on the canvas, but doesn't scale it

        HintBox hintScript = hintPanel.GetComponent<HintBox>();
        if (arrowMessage == "")
        {
            hintScript.SetArrows(dir);
        }
        else
        {
            hintScript.SetArrows(dir, arrowMessage);
        }
        hintScript.PositionBox(x_coord, y_coord);
        hintScript.SetText(message);
        if(nextHint > 0)
        {
            hintScript.SetupNextHint(this, nextHint);
        }
    }

    /// <summary>
    /// With review true, the plot is only displayed: it is not completed, nothing pauses and no
    /// particle is given. Otherwise the plot point is completed, the game pauses unless pause is
    /// false, plot 27 unlocks the map at index 1, and one particle is granted unless awardParticle
    /// is false. plotBoxOpen is set and the roamer is stopped in both modes.
    /// </summary>
    public void GeneratePlotBox(int plot, bool pause = true, bool review = false, bool awardParticle = true)
    {
        plotBoxOpen = true;
        exploreManager.roamer.StopRoamer();
        if (!review)  //if it's false then we want it to unlock and complete the plotpoint
        {
            player.GetPlotProgress(plot).CompletePlotPoint(player);

            if (pause)
            {
                gameIsRunning = false;  //this pauses the game so the stuff in update doesn't happen
            }
            if (plot == 27)
            {
                player.maps[1].unlocked = true;
            }
            if (awardParticle)  //33 is who added the first off map portions - we added the particle reward before adding the new ones
            {
                player.GainResource(ResourceType.particles, 1, this);  //every plot point rewards a particle
            }
        }
        PlotPoint plotPoint = new PlotPoint();  //creates a new object for unlocking
        plotPoint.GeneratePlotPointDetails(plot); //generates details based on the plotID passed into this function

        Vector3 plotVector = new Vector3(0, 0, 1);
        // Parented without keeping world position so the canvas lays it out. It then fades in over
        // 0.4 s.
        GameObject plotPanel = Instantiate(plotPanelPrefab, plotVector, Quaternion.identity);
        plotPanel.transform.SetParent(mainCanvas.transform, false);  //places it on the canvas, but doesn't scale it
        PlotPanel plotPanelScript = plotPanel.GetComponent<PlotPanel>();
        plotPanelScript.DisplayPlot(plotPoint, this);
        CustomFunctions.ShowObject(plotPanelScript.gameObject, 0.4f);  //how long it takes for the plot panel to fade in
    }

    public AchievementGroupData GetAchievementData(int id)
    {
        return achievementData.Find(data => data.groupId == id);
    }

    /// <summary>
    /// Returns the first intervention whose id matches. With the list as built, the id equals the
    /// list index.
    /// </summary>
    public Intervention GetIntervention(int interventionID)
    {
        return interventions.Find(interv => interv.id == interventionID);
    }

    /// <summary>
    /// Halves buildTimeToGo only for buildings that have time left and are under construction or
    /// upgrading. For example, 90 becomes 45.
    /// </summary>
    public void HalveConstructionTimeLeft()
    {
        foreach (Building building in player.buildings)
        {
            if (building.buildTimeToGo > 0)
            {
                if (building.underConstruction || building.isUpgradingNow)
                {
                    building.buildTimeToGo /= 2;
                }
            }
        }
    }

    /// <summary>
    /// Halves production time for every building that has any left, whatever its state.
    /// </summary>
    public void HalveResourceGenTimeLeft()
    {
        foreach (Building building in player.buildings)
        {
            if (building.productionTimeLeft > 0)
            {
                building.productionTimeLeft /= 2;
            }
        }
    }

    /// <summary>
    /// Same field as HalveConstructionTimeLeft but with no state check, so every building with
    /// buildTimeToGo above 0 is halved.
    /// </summary>
    public void HalveUpgradeTimeLeft()
    {
        foreach (Building building in player.buildings)
        {
            if (building.buildTimeToGo > 0)
            {
                building.buildTimeToGo /= 2;
            }
        }
    }

    public void HideDebugPanel()
    {

        CustomFunctions.HideObject(debugPanel, 0.5f);
    }

    /// <summary>
    /// Hides instantly and then deactivates. ChangeTabs calls this on every tab switch, so the
    /// settings/help window never stays over a new screen.
    /// </summary>
    public void HideDerpPanel()
    {
        CustomFunctions.HideObject(settingsHelpGroup.gameObject, 0f);
        settingsHelpGroup.gameObject.SetActive(false);
    }

    /// <summary>
    /// After a game has been loaded, closing resumes play. Before that, it returns to the main
    /// menu.
    /// </summary>
    public void HideLoadGamePanel()
    {
        saveLoadPanel.SetActive(false);
        if (gameHasBeenLoaded)
        {
            gameIsRunning = true;
        }
        else
        {
            menuCanvas.SetActive(true);
        }
    }

    public void HideParticleMilestonePanel()
    {
        CustomFunctions.HideObject(particlePanel.gameObject, 0.5f);
    }

    public void HideSaveLoadInfoPanel()
    {
        CustomFunctions.HideObject(saveLoadInformationPanel, 0);
        saveLoadInformationPanel.SetActive(false);
    }

    /// <summary>
    /// Shows the offline panel and applies duration seconds of progress. The popup shows whole
    /// hours rounded down: 9000 s is reported as 2 hours, while all 9000 s are applied.
    /// </summary>
    public void InstantOfflineProgress(float duration)
    {
        offlineProgressPanel.SetActive(true);
        offlineProgress.CalculateOfflineProgress(duration, true);
        int hours = Mathf.FloorToInt(duration / 3600);
        PopUpBox("You got " + hours.ToString() + " hours of instant offline progress!", 1, overviewGroup, 2.5f, "Icons/UI/Timer");
    }

    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }

    /// <summary>
    /// Each milestone fires once, guarded by reached. Crossing several thresholds at once, for
    /// example going from 0 to 250 particles, queues one popup each for 100 and 200 in ascending
    /// order. Intervention milestones raise the interventions level directly.
    /// </summary>
    public void ParticleCheck()
    {
        foreach (ParticleMilestone miles in particleMilestones)
        {
            if (miles.particlesRequired <= particles.amount && !miles.reached)
            {
                PopUpBox("You reached " + miles.particlesRequired.ToString() + " particles!  " + miles.awardMsg, 3, overviewGroup, 1, "Icons/Resources/particle");
                miles.reached = true;
                if (miles.bonusType == GlobalModTypes.intervention)
                {
                    player.GetFeature(Feature.interventions).level++;  //we don't use the level up function as it does other stuff for other features
                }
            }
        }
        UpdateParticleTooltip();
    }

    /// <summary>
    /// Appends to the popup queue. When the queue was empty, the timer is preset to 2.95 against
    /// the 3 s period, so the message appears after about 0.05 s of running time instead of a full
    /// period.
    /// </summary>
    public void PopUpBox(string message, int importance, CanvasGroup source, float delayUntilFade = 2, string customImage = "Icons/UI/exclamation")
    {
        if (popupMessages.Count == 0)  //if the list is empty, we start the popup box countdown off almost counting down
        {
            popUpTickTime = 2.95f;
        }
        PopUpMessage popUp = new PopUpMessage(message, importance, source, delayUntilFade, customImage);
        popupMessages.Add(popUp);
    }
    /// <summary>
    /// Expects a non-empty queue, which Update checks before calling. The message is added to the
    /// overview log first and the log is trimmed to its newest 20, so even messages filtered out
    /// below are still logged.
    /// </summary>
    public void PopUpBoxInitiation()
    {
        PopUpMessage popUp = popupMessages[0];

        overviewManager.savedPopUpList.Add(popUp.message);
        if(overviewManager.savedPopUpList.Count > 20)
        {
            overviewManager.savedPopUpList.Remove(overviewManager.savedPopUpList[0]);
        }

        // Filtering applies only when the source is neither the current tab nor the overview. With
        // setting 0 off, importance 1 or lower is dropped. With setting 1 off, importance 2 or
        // lower is dropped, so importance 1 needs both settings on, importance 2 needs setting 1,
        // and importance 3 or more always shows.
        if (currentTab != popUp.source && popUp.source != overviewGroup)  //we just always create them on the overviewgroup to send them to the log
        {
            if (popUp.importance <= 1 && !player.settings[0])
            {
                Debug.Log("Skipping popupbox for importance: " + popUp.importance.ToString() + " " + popUp.message);
                popupMessages.Remove(popUp);
                return;
            }
            else if (popUp.importance <= 2 && !player.settings[1])
            {
                Debug.Log("Skipping popupbox for importance: " + popUp.importance.ToString() + " " + popUp.message);
                popupMessages.Remove(popUp);
                return;
            }
        }
        Vector3 popupVector = new Vector3(0, 0, 1);
        GameObject popUpPanel = Instantiate(popupBoxPrefab, popupVector, Quaternion.identity);

        popUpPanel.transform.SetParent(mainCanvas.transform, false);  //places it on the canvas, but doesn't scale it
        Fade popFadeScript = popUpPanel.GetComponent<Fade>();
        popFadeScript.fadingText.text = popUp.message;
        // The fade waits delayUntilFade seconds, 2 by default, and then fades over 1.5 s. The icon
        // is loaded by its Resources path.
        popFadeScript.StartFade(this, true, "popupBox", popUp.delayUntilFade, 1.5f);
        popFadeScript.extraFadingImages[0].sprite = Resources.Load<Sprite>(popUp.customImage);
        popFadeScript.extraFadingImages[0].color = Color.white;
        popupMessages.Remove(popUp);
    }

    /// <summary>
    /// Clears completed on every hint, so the first-visit hints in ChangeTabs show again.
    /// </summary>
    public void ResetHints()
    {
        foreach (Hint hint in player.hints)
        {
            hint.completed = false;
        }
    }
    /// <summary>
    /// The file name comes from the input label, with a fixed default when it is empty. The file is
    /// written under the username's backup folder with the same "auto" key as every other save.
    /// </summary>
    public void SaveBackup()
    {
        string nameOfNewBackup = backupSaveInputLabel.text;
        if (nameOfNewBackup == "")
        {
            nameOfNewBackup = "farts";
        }
        Save save = CreateSaveGame();
        ES3.Save("auto", save, player.username + "/backup/" + nameOfNewBackup + ".sav");
    }
    /// <summary>
    /// Writes one fixed file under persistentDataPath and then asks SaveLoadController to sync
    /// files. FetchWebGLSave reads the same path and key back.
    /// </summary>
    public void SaveGame()
    {
        Save save = CreateSaveGame();
        ES3.Save("auto", save, Application.persistentDataPath + "/ATI/ATI_save_1.sav");
        SaveLoadController.SyncFiles();
    }

    /// <summary>
    /// Returns null when the key is missing. SetUpLoadedGame reports a null save and returns.
    /// </summary>
    public Save FetchWebGLSave()
    {
        if(ES3.KeyExists("auto", Application.persistentDataPath + "/ATI/ATI_save_1.sav"))
        {
            return ES3.Load<Save>("auto", Application.persistentDataPath + "/ATI/ATI_save_1.sav");
        }
        return null;
    }
    /// <summary>
    /// Loads a save. It measures the offline gap, installs save.player, adjusts older saves, builds
    /// the databases and runs setup for the core systems and then for each unlocked feature. After
    /// that it applies offline progress and ends paused, with the offline panel open until
    /// CloseOfflineProgress.
    /// </summary>
    public void SetUpLoadedGame(Save save)
    {
        if (save == null)
        {
            SaveLoadController.PlatformSafeMessage("Something is wrong with that save!");
            return;
        }
        loadingScreen.SetActive(true);
        loadingBar.value = 0;
        gameIsRunning = true;
        Debug.Log("Setting up a save of version " + save.buildNumber.ToString());
        TimeSpan difference;
        // A timestamp that does not parse becomes TimeSpan.MinValue, whose negative TotalSeconds
        // falls into the 5 second fallback below.
        if (DateTime.TryParse(save.saveTime, out DateTime oldTime))
        {
            difference = (gameTime - oldTime);
        }
        else
        {
            difference = TimeSpan.MinValue;
        }
        double elapsedTime = difference.TotalSeconds;

        // Gaps over 100,000,000 s or below 0 are replaced with 5 s. A day offline, 86400 s, is
        // kept. A save newer than gameTime, such as one loaded before any server reply, falls back
        // to 5 s.
        if (elapsedTime > 100000000 || elapsedTime < 0)
        {
            elapsedTime = 5;  // fires when we make massive changes and things break and we try to calculate a backlog in the millions of days
        }
        menuCanvas.SetActive(false);

        saveLoadPanel.SetActive(false);
        offlineProgressPanel.SetActive(true);
        string elapsedTimeText = DisplayConversions.FormatTime_D_H_M_S((float)elapsedTime);
        // Boost time is one twelfth of the offline time: 3600 s offline gives 300 s of boost.
        float boostTime = (float)elapsedTime / 12;
        string boostTimeText = DisplayConversions.FormatTime_D_H_M_S(boostTime);
        offlineTimeText.text = "You were offline for " + elapsedTimeText + " (earned " + boostTimeText + " boost time)";

        // The loaded player replaces the current one before any setup, and every call below reads
        // it.
        player = null;
        player = save.player;

        //hard coding all this stuff in because it's only happening once or twice
        if(save.buildNumber <= 0.551m)
        {
            Debug.Log("This code fired");
            player.factions = new List<Faction>();
            factionManager.SetUpFactions();
            player.currentFactionID = 0;
        }
        player.GainExploreBoostTime((float)boostTime);

        // Databases must exist before CheckForNewThingsOnLoad and the manager setups, which read
        // them.
        BuildDatabasesOnStartUp();

        player.CheckForNewThingsOnLoad(this);  //looks to see if any features are locked that shouldn't be, and updates them

        SetupOnStartUp();

        // Core systems are set up for every save. The managers below run setup only when their
        // feature is unlocked.
        heroManager.SetUpOnStartup();
        exploreManager.SetUpOnStartup();
        combat.SetupOnStartup();
        fortress.SetUpOnStartup();
        mapSelectionMgr.SetupOnStartup();
        foremanManager.SetupOnStartup();
        tavern.SetUpOnStartup();
        inventoryScript.SetUpOnStartup();

        if (player.GetFeature(Feature.achievements).unlocked)
        {
            cheevManager.SetupOnStartup();
        }
        if (player.GetFeature(Feature.blacksmith).unlocked)
        {
            blacksmithManager.SetUpOnStartup();
        }
        if (player.GetFeature(Feature.marketplace).unlocked)
        {
            marketplaceManager.SetupOnStartup();
        }
        if (player.GetFeature(Feature.alchemy).unlocked)
        {
            alchemyManager.SetupOnStartup();
        }
        if (player.GetFeature(Feature.apothecary).unlocked)
        {
            apothecaryMgr.SetupOnStartup();
        }
        if (player.GetFeature(Feature.bazaar).unlocked)
        {
            bazaarMgr.SetupOnStartup();
        }
        if (player.GetFeature(Feature.artifacts).unlocked)
        {
            artifactManager.SetupOnStartup();
        }
        if (player.GetFeature(Feature.expedition).unlocked)
        {
            expeditionManager.SetupOnStartup();
        }
        if (player.GetFeature(Feature.research).unlocked)
        {
            researchManager.SetupOnStartup();
        }
        if (player.GetFeature(Feature.blessings).unlocked)
        {
            blessingManager.SetUpOnStartUp();
        }
        if (player.GetFeature(Feature.library).unlocked)
        {
            libraryManager.SetupOnStartup();
        }
        if (player.GetFeature(Feature.garden).unlocked)
        {
            gardenMgr.SetupOnStartup();
        }

        CustomFunctions.HideObject(loadingScreen, 0f);
        loadingScreen.SetActive(false);

        // Offline progress is applied after every system is set up and the loading screen is
        // hidden.
        offlineProgress.CalculateOfflineProgress((float)elapsedTime, false);

        ChangeTabs(overviewGroup);
        menuController.CheckButtonUnlocks();

        PopUpBox("Game loaded successfully!", 1, overviewGroup, 2, "Icons/UI/save");
        // Ends paused even though the flag was set true earlier. Everything here runs within one
        // frame, so Update never sees the earlier value.
        gameIsRunning = false;
        gameHasBeenLoaded = true;
    }

    /// <summary>
    /// Copies each saved setting onto its slider as 1 or 0. SetValueWithoutNotify does not fire the
    /// slider's onValueChanged event.
    /// </summary>
    public void SetUpSettingsOnStartUp()
    {
        for (int i = 0; i < numberOfSettings; i++)
        {
            if (player.settings[i])
            {
                settingsSliders[i].SetValueWithoutNotify(1);
            }
            else
            {
                settingsSliders[i].SetValueWithoutNotify(0);
            }
        }
    }

    public void ShowDebugPanel()
    {
        CustomFunctions.ShowObject(debugPanel, 0.5f);
    }

    /// <summary>
    /// Pauses the game, hides the main menu and fills the save slot boxes.
    /// </summary>
    public void ShowLoadGamePanel()
    {
        gameIsRunning = false;
        menuCanvas.SetActive(false);
        saveLoadPanel.SetActive(true);
        saveLoadPage.LoadSaveBoxes();
    }

    /// <summary>
    /// Flags only the first milestone above the current count as the next one. With 450 particles,
    /// the 500 row is flagged and every other row is not. At 12000 or more, no row is flagged.
    /// </summary>
    public void ShowParticleMilestonePanel()
    {
        CustomFunctions.ShowObject(particlePanel.gameObject, 0.5f);
        bool foundNextMilestone = false;
        bool nextMilestone;
        int i = 0;
        foreach (ParticleMilestone miles in particleMilestones)
        {
            if (particles.amount < miles.particlesRequired && !foundNextMilestone)
            {
                foundNextMilestone = true;
                nextMilestone = true;
            }
            else
            {
                nextMilestone = false;
            }
            particleMilestoneRows[i].LoadMilestone(miles, nextMilestone);
            i++;
        }
        // Any rows beyond the milestone count are shown empty.
        for (int j = i; j < particleMilestoneRows.Length; j++)
        {
            particleMilestoneRows[j].ShowEmpty();
        }
    }

    public void ShowSaveLoadInfoPanel()
    {
        saveLoadInformationPanel.SetActive(true);
        CustomFunctions.ShowObject(saveLoadInformationPanel, 0.5f);
        saveLocationText.text = SaveLoadController.GetSaveDataLocation(player.username);
    }

    /// <summary>
    /// Unlike ShowLoadGamePanel, this neither pauses the game nor reloads the slot boxes.
    /// </summary>
    public void ShowSaveLoadPanel()
    {
        menuCanvas.SetActive(false);
        saveLoadPanel.SetActive(true);
    }

    public void ShowSettingsPanel()
    {
        settingsHelpGroup.gameObject.SetActive(true);
        CustomFunctions.ShowObject(settingsHelpGroup.gameObject, 0.5f);
    }

    /// <summary>
    /// Builds a fresh game. Databases are built before the Player exists, the starting hero joins
    /// the party before stats are computed, and the managers are set up in a fixed order. It ends
    /// on the explore tab with a hint and the opening plot box, which pauses the game.
    /// </summary>
    public void StartNewGame(Hero startingHero, string username)
    {
        BuildDatabasesOnStartUp();
        offlineProgressPanel.SetActive(false);
        player = new Player(username, this);
        gameIsRunning = true;
        player.foremen[0].PromoteForeman(this);
        player.CheckForNewThingsOnLoad(this);  //this fires to ensure that all features are unlocked

        player.GainResource(ResourceType.platinumMullets, 1, this);
        player.GainResource(ResourceType.mullets, 10, this);

        // The starting hero always takes id 1, so the next hire starts at 2.
        startingHero.hireDateTime = Epoch.Current();
        startingHero.id = 1;

        player.heroes.Add(startingHero);
        player.nextHeroID = 2;
        heroManager.AddHeroToParty(startingHero);  // this has to happen before the update stats function call because it needs the party to update the combat stats

        // Stats are updated after the party is set, because the update needs the party.
        foreach (Hero hero in player.heroes)  // do this here since loading a hero sets the combat stats without modifying them
        {
            hero.UpdateModifiedStats(this);
        }
        player.maps[0].unlocked = true;
        exploreManager.inMap = false;
        player.GetFeature(Feature.explore).Unlock(this, false);
        player.GetFeature(Feature.combatStances).Unlock(this, false);
        // Combat stances start unlocked at level 3.
        player.GetFeature(Feature.combatStances).level = 3;
        SetupOnStartUp();
        heroManager.SetUpOnStartup();
        exploreManager.SetUpOnStartup();
        combat.SetupOnStartup();
        player.UpdateBuildings(fortress);
        mapSelectionMgr.SetupOnStartup();
        fortress.SetUpOnStartup();
        tavern.SetUpOnStartup();
        inventoryScript.SetUpOnStartup();
        researchManager.SetupOnStartup();
        blacksmithManager.SetUpOnStartup();
        foremanManager.SetupOnStartup();

        // Setting currentTab to overview makes ChangeTabs hide the overview group, which is still
        // visible after Awake, while it shows explore.
        currentTab = overviewGroup;
        ChangeTabs(exploreGroup);
        GenerateHintBox(ArrowDirection.downLeft, -90, 127, "This is the area selection window.  Right now you can only access the first overworld.  Click here to select the map and see details about it.", "Click\nHere", 0);

        // Plot 0 opens paused and grants its particle, and the game counts as loaded from here on.
        GeneratePlotBox(0, true);  // actually starting with this page
        gameHasBeenLoaded = true;
    }

    /// <summary>
    /// Reads the slot file under the username folder, the same path TestSaveGame writes, and passes
    /// the save on to SetUpLoadedGame.
    /// </summary>
    public void TestLoadGame(string username, int slot)
    {
        Save save = ES3.Load<Save>("auto", username + "/ATI_save_" + slot.ToString() + ".sav");
        SetUpLoadedGame(save);
    }

    /// <summary>
    /// Update calls this for autosaves, with the slot alternating between 1 and 2.
    /// </summary>
    public void TestSaveGame(int slot)
    {
        Save save = CreateSaveGame();
        ES3.Save("auto", save, player.username + "/ATI_save_" + slot.ToString() + ".sav");
    }
    /// <summary>
    /// A slider value of exactly 1 stores true, and any other value stores false. Settings 2, 3, 4,
    /// 6, 7, 8 and 11 then refresh their feature at once, and settings 3 and 8 only when alchemy or
    /// the library is unlocked. Other settings are only stored, and PopUpBoxInitiation reads
    /// settings 0 and 1 when it filters popups.
    /// </summary>
    public void ToggleSetting(int settingNumber)
    {
        if (settingsSliders[settingNumber].value == 1)
        {
            player.settings[settingNumber] = true;
        }
        else
        {
            player.settings[settingNumber] = false;
        }
        switch (settingNumber)
        {
            case 2:
                fortress.UpdateBuildCrews();
                break;
            case 3:
                if (player.GetFeature(Feature.alchemy).unlocked)
                {
                    alchemyManager.UpdateVats(0);
                }
                break;
            case 4:
                artifactManager.UpgradeableArtifacts();  //handles deselecting artifacts in the top boxes based on the settings
                break;
            case 11:
                blacksmithManager.CheckEmptyForge();
                break;
            case 6:
                researchManager.CheckForVacantResearch();
                break;
            case 7:
                blessingManager.CheckVacantBlessingSlots();
                break;
            case 8:
                if (player.GetFeature(Feature.library).unlocked)
                {
                    libraryManager.CheckForNoBookOrCompletedBook();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Lists only the first milestone above the current count. With 450 particles, the line for 500
    /// is added. Past 12000, no milestone line is added. The text is stored under the ParticleIcon
    /// tooltip key.
    /// </summary>
    public void UpdateParticleTooltip()
    {
        StringBuilder text = new StringBuilder();
        _ = text.Append("<size=20><b>Awesome Particles</b></size>\nTiny bits of awesome that you earn from doing awesome things.  Amassing them gives rewards.\n\n");
        _ = text.Append("The next reward you are working towards is:\n\n");
        foreach (ParticleMilestone miles in particleMilestones)
        {
            if (Convert.ToInt32(particles.amount) < miles.particlesRequired)
            {
                _ = text.Append("<b>").Append(miles.particlesRequired).Append(": ").Append(miles.bonusDesc).AppendLine("</b>");
                break;
            }
        }
        _ = text.Append("\nClick the particle icon to see all the bonuses you have earned.");
        tooltipPopup.tooltips["ParticleIcon"] = text.ToString();
    }

    /// <summary>
    /// Idle workers are the assigned workers minus those in use. With 5 assigned and 3 in use, the
    /// header shows Idle: 2 in red. Zero or fewer idle shows green.
    /// </summary>
    public void UpdateWorkerHeaderText()
    {
        string idleText = "green";
        int idleWorkers = workerFeature.assignedWorkers - player.GetWorkersInUse(this);
        if (idleWorkers > 0)
        {
            idleText = "red";
        }
        workerText.text = "Idle: <color=" + idleText + ">" + idleWorkers.ToString() + "</color>\nTot: " + workerFeature.assignedWorkers.ToString() + "\nMax: " + player.GetMaxWorkers(this).ToString();
    }

    /// <summary>
    /// Opens the settings/help window and switches it to the inner tab with index derp.
    /// </summary>
    public void WhichDerp(int derp)
    {
        ShowSettingsPanel();
        settingsManager.ChangeTabs(derp);

    }
    #endregion
}

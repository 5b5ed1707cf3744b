using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Fortress : MonoBehaviour
{
    /// <summary>
    /// Seconds of running time between fast ticks; Update compares the accumulated tickTime against
    /// it and then resets the timer to zero.
    /// </summary>
    public readonly float tickPeriod = 0.25f;
    /// <summary>
    /// Seconds between slow ticks, which refresh free space, crews, the three computed multipliers
    /// and the bonus tooltip.
    /// </summary>
    public readonly float slowTickPeriod = 5;
    /// <summary>
    /// Accumulates Time.deltaTime only while GM.gameIsRunning is true, so a paused game produces no
    /// new fast ticks.
    /// </summary>
    private float tickTime;
    /// <summary>
    /// Starts at 4.6 instead of 0 so the first slow tick fires after about 0.4 seconds of running
    /// time (4.6 + 0.4 reaches the 5 second period) rather than after a full five seconds.
    /// </summary>
    private float slowTickTime = 4.6f;
    /// <summary>
    /// Free space, recomputed by UpdateBuildingSpace as maximum space minus
    /// GM.player.fortressSpaceUsed; the 100 here only holds until that first runs. DisplaySpaceBox
    /// compares each upgrade's space cost against it.
    /// </summary>
    public double fortressSpaceAvailable = 100;    
    /// <summary>
    /// Gather speed multiplier where 1 is the base rate; refreshed from CalcOverallGatherSpeedMod,
    /// passed to every slot's UpdateBuilding, and also divides the production times shown in
    /// GenerateUpgradeEffectText.
    /// </summary>
    public double overallGatherSpeedBonusMult = 1;
    /// <summary>
    /// Gather amount multiplier where 1 is the base rate; it appears in the bonus tooltip next to
    /// the other multipliers.
    /// </summary>
    public double overallGatherAmountBonusMult = 1;
    /// <summary>
    /// Build speed multiplier from CalcOverallBuildSpeedMod(false); it is passed to each slot's
    /// UpdateBuilding on every fast tick, so a new value takes effect for running builds at the
    /// next tick.
    /// </summary>
    public double overallBuildSpeedBonusMult = 1;
    /// <summary>
    /// Build efficiency multiplier from CalcOverallBuildEfficiencyMod; resource and item costs are
    /// divided by it, so 1.25 turns a cost of 100 into 80, and the tooltip shows its reciprocal.
    /// </summary>
    public double overallBuildEfficiencyMult = 1;
    public double overallGatherAmountBonusFlat = 0;
    /// <summary>
    /// Recomputed by UpdateBuildCrews as 1 plus the number of unlocked foremen; the 2 here only
    /// applies before the first call.
    /// </summary>
    public int totalBuildCrews = 2;
    /// <summary>
    /// Total crews minus current build efforts; it can fall to zero or below, and
    /// ConstructButtonPressed and UpdateConstructionButton treat any value at or below zero as no
    /// crew free.
    /// </summary>
    public int availableBuildCrews;
    /// <summary>
    /// Read from the current foreman's upgrade value 3 in UpdateBuildCrews, but only once the
    /// queued builds feature is unlocked; until then it keeps its prior value.
    /// </summary>
    public int maxBuildingQueues;
    /// <summary>
    /// Maximum queues minus the entries already in GM.player.queuedBuilds; a positive value lets a
    /// build be queued when no crew is free.
    /// </summary>
    public int availableBuildingQueues;

    /// <summary>
    /// Fetched in SetUpOnStartup; its level and XP feed the level text and XP bar, and its
    /// assignedWorkers are the workers placed with the foreman.
    /// </summary>
    public GameFeature fortressFeature;    
    /// <summary>
    /// Party whose heroes and party effect scale build speed; the gather party below plays the same
    /// role for gather speed. Both are fetched in SetUpOnStartup.
    /// </summary>
    public Party buildParty;
    public Party gatherParty;

    /// <summary>
    /// Static definitions looked up by building id through GetBuildingData; each player Building
    /// needs a matching entry or the lookup returns null.
    /// </summary>
    public List<BuildingData> buildingData = new List<BuildingData>();
    public List<BuildingUpgradeData> buildingUpgradeData = new List<BuildingUpgradeData>();


    //Main panel gameobject reference
    public Slider fortressXpBar;
    public TextMeshProUGUI fortressLevelText;
    public Image bonusIcon;
    /// <summary>
    /// Shown only while spare build crews exist, the setting at GM.player.settings[2] is on and the
    /// fortress level is at least 1, as decided in CheckAvailableCrewsIcon.
    /// </summary>
    public Image menuAvailaberBuildCrewIcon;
    /// <summary>
    /// Its fill fraction is free space divided by maximum space, set in UpdateBuildingSpace
    /// together with the text below.
    /// </summary>
    public Slider buildingSpaceBar;
    public TextMeshProUGUI buildingSpaceText;
    public TextMeshProUGUI fortressNameText;


    //Panel GameObject Reference
    [Header("Panels")]
    public GameObject manageBuildingPanel;
    public GameObject upgradeResourcesPanel;
    public GameObject foremenPanel;


    //Selected Building and corresponding data
    private Building selectedBuilding;
    /// <summary>
    /// Set together with selectedBuilding in ShowManageBuildingPanel; the worker, construction,
    /// go-to-feature and upgrade-text handlers read both, so the panel must have been opened before
    /// they run.
    /// </summary>
    private BuildingData selectedBuildingData;



    //Component Managers    
	[Header("Component Managers")]
    public GameManager GM;
    public Menu menu;
    public Cartographer cartographer;


    //Manage Building Panel GameObject References
    [Header("Manage Building Panel")]
    public Image buildingBackgroundImage;
    public TextMeshProUGUI buildingDetailsName;
    public Image buildingPrestigeLevel;
    public TextMeshProUGUI buildingDetailsDesc;
    public Button goToFeatureButton;
    public TextMeshProUGUI goToFeatureText;
    public Transform BuildingWorkerInfoBox;
    public TextMeshProUGUI buildingWorkerText;
    public Transform statusMessageText;
    public TextMeshProUGUI maxLevelLabel;
    /// <summary>
    /// Five left-hand effect slots indexed by upgrade id 0 to 4; upgrade 5 has no effect slot of
    /// its own.
    /// </summary>
    public Image[] upgradeEffectImage;
    public TextMeshProUGUI[] upgradeEffectText;
    public TextMeshProUGUI chooseUpgradeHeader;
    public GameObject upgradeButtonBox;
    /// <summary>
    /// Five right-hand upgrade buttons; button 4 stands for upgrade 5 until that upgrade reaches
    /// level 5, and for upgrade 4 after that.
    /// </summary>
    public Image[] upgradeImage;
    public TextMeshProUGUI[] upgradeLevelText;
    public TextMeshProUGUI upgradeNameText;
    public TextMeshProUGUI upgradeDescText;
    public GameObject constructionTextLabel;
    public Transform upgradeBoxContainer;
    /// <summary>
    /// Replaced in Start by the InventorySlot children of upgradeBoxContainer;
    /// DisplayResourceCostBoxes indexes up to 8, so the container needs at least nine slots.
    /// </summary>
    public InventorySlot[] upgradeCostBoxes;
    public TextMeshProUGUI upgradeSpaceRequired;
    public TextMeshProUGUI timeToCompleteText;
    public Button upgradeButton;
    public TextMeshProUGUI upgradeButtonText;

    

    //Manage Building Panel variables
    private BuildingUpgradeData selectedBuildingUpgradeData;
    /// <summary>
    /// Upgrade, definition and cost chosen by ShowManageBuildingPanel or
    /// UpdateRightSideManageBuildingPanel; ConstructButtonPressed, DisplaySpaceBox and
    /// SpendResourcesAndItemsOnBuilding all use them, and a null cost marks an upgrade already at
    /// its last level.
    /// </summary>
    private BuildingUpgrade selectedBuildingUpgrade;
    private UpgradeCost selectedUpgradeCost;



    //Building Panels
    [Header("Building Panels")]
    public Transform producerPanel;
    public Transform passivePanel;
    public Transform specialPanel;    
    /// <summary>
    /// Overwritten in Start from producerPanel's children, so whatever the inspector held is
    /// replaced and the order follows the hierarchy.
    /// </summary>
    public BuildingSlot[] producerSlots; //An array of all the producers (The number should match buildingScript.buildingData)
    /// <summary>
    /// Indexed by producer building id 1 to 5 in UpdateBuildingHintBoxes, so index 0 is not read
    /// there and both hint arrays need at least six entries.
    /// </summary>
    public Image[] buildingHintBox; // A list of text box objects to go with the producerSlots and passiveSlots
    public TextMeshProUGUI[] buildingHintBoxText; // A list of text box objects to go with the producerSlots and passiveSlots    
    public BuildingSlot[] passiveSlots; //A list of all the passive buildings
    public BuildingSlot[] specialSlots; //A list of all the special buildings
    
    public GameObject prodcuerResourcePrefab;


    //Foreman Stuff
    [Header("Foreman Stuff")]    
    public GameFeature workerFeature;
    public Sprite[] foremenSprites;
    public Image foremanHeaderImage;
    public TextMeshProUGUI foremanBuildCrews;
    public Transform queuedBuildsImage;
    public Transform foremanQueuedBuildsBox;
    public TextMeshProUGUI foremanQueuedBuildsText;
    public Image queuedBuildIcon;
    public Image foremanQueuedBuildTipImage;
    public Foreman selectedForeman;
    /// <summary>
    /// Count of buildings that are upgrading or under construction, rebuilt by UpdateBuildEfforts;
    /// it is the exponent of the foreman's concurrent-build penalty and is subtracted from the
    /// total crews.
    /// </summary>
    public int currentBuildEfforts;

    public Transform workerImage;
    public TextMeshProUGUI foremanWorkers;

    //Cached images
    [Header("Cached Images")]
    public Sprite yes;
    public Sprite no;



    //End of Variables





    // Start is called before the first frame update
    public void Start()
    {        
        //Grab slot references
        producerSlots = producerPanel.GetComponentsInChildren<BuildingSlot>();
        // The slot arrays are gathered from the three panels here; the default
        // GetComponentsInChildren overload skips inactive objects, so only slots active at this
        // point are found, in hierarchy order.
        passiveSlots = passivePanel.GetComponentsInChildren<BuildingSlot>();
        specialSlots = specialPanel.GetComponentsInChildren<BuildingSlot>();

        // Cost boxes are collected the same way and later filled in that order by
        // DisplayResourceCostBoxes.
        upgradeCostBoxes = upgradeBoxContainer.GetComponentsInChildren<InventorySlot>();
    }

    
    /// <summary>
    /// Rebuilds the fortress view from saved player data. Each building goes to the next free slot
    /// of its type in list order, so the slot arrays must be at least as long as the number of
    /// buildings of each type. ProcessBuildingUpgrade calls this again when a new producer unlocks;
    /// the slot counters restart at zero each time, so with an unchanged building list each
    /// building lands in the same slot as before.
    /// </summary>
    public void SetUpOnStartup()
    {
        fortressFeature = GM.player.GetFeature(Feature.fortress);
        workerFeature = GM.player.GetFeature(Feature.workers);
        buildParty = GM.heroManager.GetParty(Activities.build);
        gatherParty = GM.heroManager.GetParty(Activities.gather);

        // The queue box is hidden while the queued-builds feature is locked; this method only ever
        // hides it.
        if (!GM.player.GetFeature(Feature.queuedBuilds).unlocked)
        {
            foremanQueuedBuildsBox.gameObject.SetActive(false);
        }

        HideForemanPanel();
        // Replaces the stored current foreman with what GetForeman returns for its id, so the
        // modifier methods read upgrade values through that returned object.
        GM.player.currentForeman = GM.player.GetForeman(GM.player.currentForeman.id);

        int producerSlotUsed = 0;
        int passiveSlotUsed = 0;
        int specialSlotUsed = 0;

        // Reset before the loop counts every building that is upgrading or under construction;
        // UpdateBuildCrews later recounts the same thing through UpdateBuildEfforts.
        currentBuildEfforts = 0;

        foreach (Building building in GM.player.buildings)
        {            
            BuildingData data = GetBuildingData(building.id);
            // Producer and Passive buildings go to their own arrays; every other building type
            // goes to the special slots.
            if (data.buildingType == BuildingType.Producer)
            {
                producerSlots[producerSlotUsed].LoadBuilding(building, data);
                producerSlotUsed++;
            }
            else if (data.buildingType == BuildingType.Passive)
            {
                passiveSlots[passiveSlotUsed].LoadBuilding(building, data);
                passiveSlotUsed++;
            }
            else
            {
                specialSlots[specialSlotUsed].LoadBuilding(building, data);
                specialSlotUsed++;
            }

            if (building.isUpgradingNow || building.underConstruction)
            {
                currentBuildEfforts++;
            }
        }

        // Passive slots that received no building, or hold a building with id 0, are hidden; the
        // other passive slots keep their current visibility.
        foreach (BuildingSlot passiveSlot in passiveSlots)
        {
            if (passiveSlot.building == null)
            {
                CustomFunctions.HideObject(passiveSlot.gameObject, 0);
                continue;
            }

            if (passiveSlot.building.id == 0)
            {
                CustomFunctions.HideObject(passiveSlot.gameObject, 0);
                continue;
            }
        }

        // Crews and space are refreshed before the modifiers are computed, so the concurrent-build
        // penalty uses the effort count just taken.
        UpdateBuildCrews();
        UpdateBuildingSpace();

        fortressNameText.text = GM.player.fortressName;

        // Caches upgrade 4 of building 2 for build speed and upgrade 4 of building 3 for build
        // efficiency. CalcOverallBuildEfficiencyMod reads buildEffUpg without fetching it, so it
        // must not run before this assignment; CalcOverallBuildSpeedMod fetches buildSpdUpg itself
        // if it is still null.
        buildSpdUpg = GM.player.GetBuilding(2).GetBuildingUpgrade(4);
        buildEffUpg = GM.player.GetBuilding(3).GetBuildingUpgrade(4);

        // false makes the penalty use the existing effort count minus one, the rate for builds
        // already running; panel time estimates pass true instead.
        overallBuildSpeedBonusMult = CalcOverallBuildSpeedMod(false);
        overallGatherSpeedBonusMult = CalcOverallGatherSpeedMod();
        overallBuildEfficiencyMult = CalcOverallBuildEfficiencyMod();

        cartographer.SetUpOnStartUp();

        UpdateWorkerText();

        UpdateBonusIconTooltips();
        UpdateBuildingHintBoxes();

        UpdateForemanHeader();
    }

    // Update is called once per frame
    /*
     * The fortress performs timed updates
     * - The tick updates buildings and the fortress level display
     * - The slow tick updates building space, available build crews and the overall bonus mods
     * - The tick time and slow tick both pass when the game is running
     */
    public void Update()
    {
        // Only the timers depend on gameIsRunning; while it is false neither timer grows again
        // after its reset, so both kinds of tick stop.
        if (GM.gameIsRunning)
        {
            tickTime += Time.deltaTime;
            slowTickTime += Time.deltaTime;                       
        }

        //Check and update any buildings under construction        
        if (tickTime >= tickPeriod)
        {
            // Passes the whole accumulated time, not tickPeriod, so with frames of 0.1 seconds the
            // tick fires at 0.3 and slots advance by 0.3 seconds.
            UpdateBuildings(tickTime);

            //Update fortress level display
            fortressLevelText.text = fortressFeature.level.ToString("n0");

            //Update fortress bar display
            double xpAmount = CustomFunctions.PercentToNextLevel(fortressFeature.XPforLastLevel, fortressFeature.XPforNextLevel, fortressFeature.XP);
            // PercentToNextLevel works from the XP thresholds of the last and next level and the
            // current XP; the double result is narrowed to float for the slider.
            fortressXpBar.value = (float)xpAmount;

            // Resetting to zero instead of subtracting the period loses no progress, because the
            // full elapsed time was already passed to UpdateBuildings.
            tickTime = 0;
        }

        // UpdateBuildCrews runs before CalcOverallBuildSpeedMod so currentBuildEfforts, the
        // penalty exponent, matches the buildings running now.
        if (slowTickTime >= slowTickPeriod)
        {                        
            UpdateBuildingSpace();
            UpdateBuildCrews();
            overallBuildSpeedBonusMult = CalcOverallBuildSpeedMod(false);
            overallGatherSpeedBonusMult = CalcOverallGatherSpeedMod();
            overallBuildEfficiencyMult = CalcOverallBuildEfficiencyMod();
            
            // The tooltip text is rebuilt after the three multipliers so it shows their new
            // values.
            UpdateBonusIconTooltips();
            slowTickTime = 0;
        }
    }

    #region Utility Functions    

    /// <summary>
    /// Matches the selected building's id against every queued build; UpdateConstructionButton uses
    /// it to refuse a second queued upgrade for one building, so selectedBuilding must be set.
    /// </summary>
    public bool AlreadyInQueue()
    {
        foreach (QueuedBuild queue in GM.player.queuedBuilds)
        {
            if (queue.buildingID == selectedBuilding.id)
            {
                return true;
            }
        }

        return false;
    }

    //Increase/Decrease workers via the Building Panel
    public void BuildingAddWorker()
    {
        // A spare worker must exist before one is moved; the building then recomputes its
        // production time, and the panel, the building's slot and the worker header are refreshed
        // in that order.
        if (GM.player.GetAvailableWorkers(GM) > 0)
        {
            selectedBuilding.ModiftWorkerAmount(1);
            buildingWorkerText.text = selectedBuilding.workersAssigned.ToString("n0");
            selectedBuilding.DetermineProductionTime();
            // 19 matches no upgrade slot, so no preview arrow is drawn; true selects the producer
            // layout, matching the worker box that only producers show.
            UpdateLeftSideManageBuildingPanel(false, 19, true);
            // The building finds its own slot from the data and this component, so the slot's
            // worker display follows the change.
            selectedBuilding.GetBuildingSlot(selectedBuildingData, this).UpdateWorkers();

            GM.UpdateWorkerHeaderText();
        }
    }


    public void BuildingRemoveWorker()
    {
        // Refuses to go below zero assigned workers; the panel, slot and header are refreshed like
        // when adding.
        if (selectedBuilding.workersAssigned > 0)
        {
            selectedBuilding.ModiftWorkerAmount(-1);
            buildingWorkerText.text = selectedBuilding.workersAssigned.ToString("n0");
            UpdateLeftSideManageBuildingPanel(false, 19, true);
            selectedBuilding.GetBuildingSlot(selectedBuildingData, this).UpdateWorkers();
            GM.UpdateWorkerHeaderText();
        }
    }

    /*
     * This is a penalty multiplier for working on construction for the forman if they are doing multiple things
     * Each additional construction they are doing compounds the penalty
     */
    BuildingUpgrade buildSpdUpg;
    BuildingUpgrade buildEffUpg;
    /// <summary>
    /// Raises the foreman's upgrade value 4 to a power equal to the current build efforts, or one
    /// fewer for work already counted. With a value of 0.9 and two efforts, a new build gets 0.9^2
    /// = 0.81 and a running one 0.9^1 = 0.9; with one effort a running build gets 0.9^0 = 1, so a
    /// lone project has no penalty.
    /// </summary>
    public float CalcForemanSimulPenalty(bool newConstruction)
    {
        if (newConstruction)
            return (float)Math.Pow(GM.player.currentForeman.GetUpgradeValue(4), currentBuildEfforts);
        else
            return (float)Math.Pow(GM.player.currentForeman.GetUpgradeValue(4), currentBuildEfforts-1);
    }

    /// <summary>
    /// Multiplies the foreman's upgrade value 1, one plus the cached efficiency upgrade's effect
    /// when its level is above zero, and the calcMultValue of the buildEfficiency and buildBoost
    /// global modifiers. With 1.1, an effect of 0.2 and both globals at 1, the result is 1.1 × 1.2
    /// = 1.32, and a cost of 100 then shows as 76 (100 / 1.32 rounded up).
    /// </summary>
    public double CalcOverallBuildEfficiencyMod()
    {
        double addtleffect = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.buildEfficiency, GM).calcMultValue;
        addtleffect *= GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.buildBoost, GM).calcMultValue;

        //Factor in the building upgrades
        double buildingUpgradeAmt = 1;
        // buildEffUpg is only assigned in SetUpOnStartup, so this method needs that call first. An
        // upgrade at level 0 adds nothing even if its effectAmount is nonzero.
        if (buildEffUpg.level > 0)
        {
            buildingUpgradeAmt += buildEffUpg.effectAmount;
        }

        return GM.player.currentForeman.GetUpgradeValue(1) * buildingUpgradeAmt * addtleffect;        
    }
    //Calc and update the overall build speed mod.  This is cumulative multiplier, with a value of 1 being the default (100%) speed/efficency at which things are built
    public float CalcOverallBuildSpeedMod(bool forNewConstruction)
    {
        //Factor in hero talents
        double uhappyHourMult = GM.player.TalentBonusRollUp(buildParty.heroes, 15, 1, 1);
        // The build speed result is the product of the buildBoost and buildSpeed globals, the
        // build party effect, the foreman-worker bonus, two talent 15 rollups, the concurrent
        // penalty, foreman upgrade value 0 and the speed upgrade. With everything at 1 except a
        // party effect of 1.2 and a penalty of 0.9 it is 1.08. The first rollup covers the build
        // party's heroes and this one all of the player's heroes, with different middle arguments.
        uhappyHourMult *= GM.player.TalentBonusRollUp(GM.player.heroes, 15, 0, 1);

        //Factor in the building upgrades        
        if (buildSpdUpg == null)
        {
            // Fetched here when SetUpOnStartup has not filled it yet, using the same upgrade 4 of
            // building 2.
            buildSpdUpg = GM.player.GetBuilding(2).GetBuildingUpgrade(4);
        }

        // One plus the speed upgrade's effect, counted only once that upgrade has at least one
        // level.
        double buildingUpgradeAmt = 1;
        if (buildSpdUpg.level > 0)
        {
            buildingUpgradeAmt += buildSpdUpg.effectAmount;
        }

        //Calulate global effect
        double addtlEffect = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.buildBoost, GM).calcMultValue * 
            GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.buildSpeed, GM).calcMultValue;        

        //Factor in foreman workers with a value of 2% bonus each
        double workerBonus = 1;
        // Without foreman workers the factor stays 1, so foreman upgrade value 2 only matters once
        // at least one worker is assigned; with workers it is GetWorkerBonus at the 0.02 rate
        // times that value.
        if (fortressFeature.assignedWorkers > 0)
            workerBonus = fortressFeature.GetWorkerBonus(0.02, GM) * GM.player.currentForeman.GetUpgradeValue(2);

        //Apply simulteanity penalty if working on at least 1 project already
        return (float)addtlEffect * 
               (float)buildParty.CalculatePartyEffect() * 
               (float)workerBonus * 
               (float)uhappyHourMult * 
               CalcForemanSimulPenalty(forNewConstruction) * 
               GM.player.currentForeman.GetUpgradeValue(0) * 
               (float)buildingUpgradeAmt;
    }

    /// <summary>
    /// Gather speed is the gatherBoost global, the gather party effect and two talent 12 rollups
    /// (gather party heroes, then all heroes) multiplied together; no foreman, worker or building
    /// upgrade factor enters it.
    /// </summary>
    public float CalcOverallGatherSpeedMod()
    {
        double uhappyHourMult = GM.player.TalentBonusRollUp(gatherParty.heroes, 12, 1, 1);
        uhappyHourMult *= GM.player.TalentBonusRollUp(GM.player.heroes, 12, 0, 1);

        double addtlEffect = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.gatherBoost, GM).calcMultValue;
        float overallGatherSpeedMod = (float)addtlEffect * (float)gatherParty.CalculatePartyEffect() * (float)uhappyHourMult;   
        
        return overallGatherSpeedMod;


    }

    public void CheckAvailableCrewsIcon(int availableCrews)
    {
        // The icon is hidden while the setting at index 2 is off or the fortress is below level 1,
        // whatever the crew count; otherwise it shows for any crew count above zero.
        if (!GM.player.settings[2])
        {
            menuAvailaberBuildCrewIcon.gameObject.SetActive(false);
            return;
        }

        if (fortressFeature.level < 1)
        {
            menuAvailaberBuildCrewIcon.gameObject.SetActive(false);
            return;
        }

        if (availableCrews > 0)
            menuAvailaberBuildCrewIcon.gameObject.SetActive(true);
        else
            menuAvailaberBuildCrewIcon.gameObject.SetActive(false);
    }

    //User clicked the construction button
    public void ConstructButtonPressed()
    {
        // Crews and queue counts are refreshed first so the decision below uses current numbers
        // rather than those from the last slow tick.
        UpdateBuildCrews();

        // With neither a free crew nor a free queue slot the press does nothing, and nothing is
        // spent.
        if (availableBuildCrews <= 0 && availableBuildingQueues <= 0)
        {
            return;
        }

        // Tutorial hints 3 and 43 are shown once each, hint 43 only for building 15, and both are
        // marked complete before the build starts.
        Hint hint = GM.player.GetHint(3);
        if (!hint.completed)
        {            
            GM.GenerateHintBox(ArrowDirection.left, -178, 219, "While we wait for that to be built, let's go explore the first dungeon", "", 0);
            hint.CompleteHint();
        }

        hint = GM.player.GetHint(43);
        if (!hint.completed && selectedBuilding.id == 15)
        {
            GM.GenerateHintBox(ArrowDirection.left, 5, -35, "Before attempting the 2nd overworld, let's go hire a second hero.  Click here, then click 'Enter Tavern' and hire one of the 3 losers waiting there.", "", 0);
            hint.CompleteHint();
        }

        // A free crew starts the upgrade now and reloads the slot so it shows construction;
        // otherwise the building id and upgrade id go to the end of the queue for
        // StartConstructionFromQueue to take later.
        if (availableBuildCrews > 0)
        {
            selectedBuilding.StartUpgrading(selectedBuildingUpgradeData, selectedBuildingUpgrade);
            GetBuildingSlot(selectedBuilding).LoadBuilding(selectedBuilding, selectedBuildingData);
        }
        else
        {
            QueuedBuild queue = new QueuedBuild(selectedBuilding.id, selectedBuildingUpgrade.upgradeID);
            GM.player.queuedBuilds.Add(queue);            
        }


        // Resources and space are paid here on both paths, so a queued build is already paid for
        // when it starts. Both steps read selectedUpgradeCost, which must still be the cost the
        // panel displayed.
        SpendResourcesAndItemsOnBuilding();
        ConsumeBuildingSpace(selectedUpgradeCost.spaceUsed);                
        HideManageBuildingPanel();

        // Multipliers are recomputed right away instead of waiting for the next slow tick.
        overallBuildSpeedBonusMult = CalcOverallBuildSpeedMod(false);
        overallGatherSpeedBonusMult = CalcOverallGatherSpeedMod();

        UpdateBuildCrews();
    }

    /// <summary>
    /// Adds to the player's used space and then recomputes the free amount. Crossing 50 used, for
    /// example 45 + 10 = 55, shows the space hint and plot 32 each time this runs while that plot
    /// is still locked.
    /// </summary>
    public void ConsumeBuildingSpace(double amount)
    {        
        GM.player.fortressSpaceUsed += amount;
        if (GM.player.fortressSpaceUsed > 50 && !GM.player.GetPlotProgress(32).unlocked)
        {
            GM.GenerateHintBox(ArrowDirection.up, 117, 22, "This is your available building space - when it gets low, you need to clear tunnels using that button.  You must not be in a map to do so.", "Look\nHere", 0);
            GM.GeneratePlotBox(32, false, false, true);
        }
        
        UpdateBuildingSpace();
    }

    //Updates the upgradeboxes with the resource costs and changes the box color accordingly
    //Returns true if we can afford the upgrade
    public bool DisplayResourceCostBoxes(UpgradeCost upgradeCost)
    {
        // Boxes are filled in order, resource costs first and then item costs, and the rest up to
        // index 8 are hidden, so one upgrade can list at most nine costs. Shown amounts are base
        // costs divided by overallBuildEfficiencyMult and rounded up: 250 wood at 1.2 shows 209
        // (208.33 rounded up). Affordability is checked against the adjusted amount, and any
        // unaffordable entry makes the result false.
        int boxesUsed = 0;
        bool affordable = true;

        //Check for resource costs and update the upgrade box
        foreach(Resource cost in upgradeCost.resourceCost)
        {            
            CustomFunctions.ShowObject(upgradeCostBoxes[boxesUsed].gameObject, 0);
            // A new Resource is built so the division below changes only the displayed copy, not
            // the amount held in the cost data.
            Resource displayResource = new Resource(cost.type, cost.amount);
            displayResource.amount /= overallBuildEfficiencyMult; //Adjust cost by effciency rating
            displayResource.amount = Math.Ceiling(displayResource.amount);

            upgradeCostBoxes[boxesUsed].AddResource(displayResource);

            //Make backgroun red if player doesn't have the resource
            if (!GM.player.CanAffordResource(displayResource))
            {
                upgradeCostBoxes[boxesUsed].CannotAfford();
                affordable = false;
            }

            boxesUsed++;
        }

        foreach(Item cost in upgradeCost.itemCost)
        {
            CustomFunctions.ShowObject(upgradeCostBoxes[boxesUsed].gameObject, 0);
            // Likewise a new Item is displayed, so the cost data's quantity stays unchanged.
            Item displayItem = new Item(cost.id, 1, cost.rarity, cost.quantity);
            ItemData data = GM.inventoryScript.GetItemData(cost.id);

            // Item quantities are rounded up the same way, 3 at 1.5 giving 2; a zero quantity
            // would round to 0 and is raised to 1 below.
            displayItem.quantity = Convert.ToInt32(Math.Ceiling(displayItem.quantity / overallBuildEfficiencyMult)); // Adjust cost by efficiency rating
            if (displayItem.quantity < 1)
                displayItem.quantity =1;

            upgradeCostBoxes[boxesUsed].AddItem(displayItem, data, true);

            //Make backgroun red if player doesn't have the resource
            if (!GM.player.CanAffordItem(displayItem, GM, 1))
            {
                upgradeCostBoxes[boxesUsed].CannotAfford();
                affordable = false;
            }

            boxesUsed++;
        }
              
        //Hide any remaining upgrade boxes
        while (boxesUsed < 9)
        {
            CustomFunctions.HideObject(upgradeCostBoxes[boxesUsed].gameObject, 0);
            boxesUsed++;
        }

        return affordable;
    }

    //Check if we have the space for the construction/upgrade
    //True = we have the space, False = not enough space
    public bool DisplaySpaceBox()
    {        
        // Only needing more than the free space fails, so needing 10 with exactly 10 free passes.
        // A failing amount is wrapped in TextMeshPro red color tags. It reads selectedUpgradeCost
        // and the free space from the last UpdateBuildingSpace.
        string spaceText = DisplayConversions.ConvertNumberForDisplay(selectedUpgradeCost.spaceUsed);
        bool enoughSpace = true;

        if (selectedUpgradeCost.spaceUsed > fortressSpaceAvailable)
        {
            enoughSpace = false;
            spaceText = "<color=red>" + spaceText + "</color>";            
        }

        upgradeSpaceRequired.text = spaceText;
        
        return enoughSpace;
       

    }
    

    public void SetNextBuildQueueImage()
    {
        // The first queued build gets the icon and its own tooltip; the rest are listed in a
        // second tooltip numbered from 2, so three queued builds give '#1' on the icon and '#2'
        // and '#3' in the list.
        if (GM.player.queuedBuilds.Count > 0)
        {
            QueuedBuild queue = GM.player.queuedBuilds[0];            
            BuildingData data = GM.fortress.GetBuildingData(queue.buildingID);
            BuildingUpgradeData updata = data.GetBuildingUpgradeData(queue.upgradeID);

            queuedBuildIcon.gameObject.SetActive(true);
            queuedBuildIcon.sprite = updata.upgradeImage;

            GM.tooltipPopup.tooltips[queuedBuildIcon.name] = "Queue #1 Building: " + data.buildingName + "\nUpgrade: " + updata.upgradeName;

            string NextBuilds = "";
            int count = 0;
            foreach(QueuedBuild build in GM.player.queuedBuilds)
            {
                // Skips the head of the queue, which the icon already describes; count still
                // advances so numbering starts at 2.
                if (count == 0)
                {
                    count++;
                    continue;
                }

                data = GM.fortress.GetBuildingData(build.buildingID);
                updata = data.GetBuildingUpgradeData(build.upgradeID);
                NextBuilds += "Queue #" + (count + 1).ToString() + " Building: " + data.buildingName + "\nUpgrade: " + updata.upgradeName + "\n\n";
                count++;
            }

            // With only one entry the second tooltip says no more builds are queued.
            if (GM.player.queuedBuilds.Count > 1)
                GM.tooltipPopup.tooltips[foremanQueuedBuildTipImage.name] = NextBuilds;
            else
                GM.tooltipPopup.tooltips[foremanQueuedBuildTipImage.name] = "No additional builds queued";
        }
        else
        {
            // With an empty queue only the icon is hidden; both tooltip texts keep their last
            // values.
            queuedBuildIcon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs when a building's first construction ends. It grants 25 fortress XP through the build
    /// party, applies the building's unlocks by id, shows a pop-up, adds one particle, reloads the
    /// building's slot, refreshes crews and hint boxes, and finally starts the head of the build
    /// queue. The returned value is the id of that newly started building, or 0 when nothing
    /// started.
    /// </summary>
    public int FinishConstruction(Building building)
    {        
        GM.player.GetFeature(Feature.fortress).GainXP(25, GM, buildParty); //"Hardcoding" in an amount of XP to gain for completing construction

        // GetBuildingData must find this id, since data.buildingName is used in the pop-up below.
        BuildingData data = GetBuildingData(building.id);        

        //Check for unlock if you built a building
        if (building.id == 10) //Tavern
        {
            GM.player.GetFeature(Feature.tavern).Unlock(GM);            
            GM.GeneratePlotBox(7, true, false, true);
            GM.tavern.ResetNextProductionTime();
            GM.tavern.RefreshHeroesToHire();
            GM.heroManager.SetUpOnStartup();
        }
        else if (building.id == 15) //Cartography
        {
            GM.player.GetFeature(Feature.cartographer).Unlock(GM);
        }
        else if (building.id == 20) //Blacksmith
        {
            GM.player.GetFeature(Feature.blacksmith).Unlock(GM);
            GameFeature forges = GM.player.GetFeature(Feature.blacksmithForges);
            forges.Unlock(GM);
            // Forges are set to level 1 with XPforLastLevel 1 directly after unlocking.
            forges.level = 1;
            forges.XPforLastLevel = 1;
            GM.menuController.CheckButtonUnlocks();            
            GM.blacksmithManager.StartOver();
        }
        else if (building.id == 25) //Artifacts
        {
            GM.player.GetFeature(Feature.artifacts).Unlock(GM);
            GameFeature charges = GM.player.GetFeature(Feature.artifactChargers);
            charges.Unlock(GM);
            charges.level = 1;
            GM.menuController.CheckButtonUnlocks();
            // Artifacts 90, 100, 103 and 105 are unlocked before the artifact manager's setup
            // call.
            GM.player.GetArtifact(90).Unlock();
            GM.player.GetArtifact(100).Unlock();
            GM.player.GetArtifact(103).Unlock();
            GM.player.GetArtifact(105).Unlock();
            GM.artifactManager.SetupOnStartup();
        }
        else if (building.id == 30) //Expedition
        {
            GM.player.GetFeature(Feature.expedition).Unlock(GM);
            GM.GeneratePlotBox(15, true, false, true);
            GM.menuController.CheckButtonUnlocks();
            GameFeature availExpeds = GM.player.GetFeature(Feature.expedsAvailable);
            availExpeds.Unlock(GM);
            // Available expeditions are set straight to level 5, then a team is deployed and a
            // first expedition generated before setup.
            availExpeds.level = 5;
            GM.expeditionManager.DeployNewExpeditionTeam();
            GM.expeditionManager.GenerateNewAvailableExpedition();
            GM.expeditionManager.SetupOnStartup();
        }
        else if (building.id == 35) //Research
        {
            GM.player.GetFeature(Feature.research).Unlock(GM);
            GM.researchManager.UnlockNextResearchTeam();
            GM.menuController.CheckButtonUnlocks();
            GM.researchManager.SetupOnStartup();
        }
        else if (building.id == 40) //Blessings
        {
            GM.player.GetFeature(Feature.blessings).Unlock(GM);
            GameFeature slots = GM.player.GetFeature(Feature.blessingSlot);
            slots.Unlock(GM);
            // Blessing slots start at level 1 and available offering slots at level 2; researches
            // 33, 105 and 106 are unlocked with them.
            slots.level = 1;
            GameFeature availslots = GM.player.GetFeature(Feature.availableBlessingSlot);
            availslots.Unlock(GM);
            availslots.level = 2;
            GM.player.GetResearch(33).Unlock(GM);
            GM.player.GetResearch(105).Unlock(GM);
            GM.player.GetResearch(106).Unlock(GM);            
            GM.menuController.CheckButtonUnlocks();
            GM.blessingManager.UnlockBlessingsFeature();
        }
        else if (building.id == 45) //Library
        {
            GM.player.GetFeature(Feature.library).Unlock(GM);
            GM.menuController.CheckButtonUnlocks();            
            GM.libraryManager.SetupOnStartup();
            GM.player.GetResearch(38).Unlock(GM);
        }
        else if (building.id == 48) //Garden
        {
            GM.player.GetFeature(Feature.garden).Unlock(GM);
            GM.menuController.CheckButtonUnlocks();            
            GM.gardenMgr.SetupOnStartup();
            GM.player.GetResearch(55).Unlock(GM);
            GM.player.GetResearch(56).Unlock(GM);
            GM.player.GetResearch(57).Unlock(GM);
        }
        else if (building.id == 51) // Marketplace
        {
            GM.player.GetFeature(Feature.marketplace).Unlock(GM);
            GM.player.GetFeature(Feature.alchemy).Unlock(GM);
            GM.player.GetFeature(Feature.achievements).Unlock(GM);
            GM.menuController.CheckButtonUnlocks();
            GM.alchemyManager.SetupOnStartup();
        }
        else if (building.id == 55) // Visitors Lounge
        {            
            // The Visitors Lounge has no feature to unlock; it raises hero slots by one level and
            // refreshes the hero manager.
            GameFeature heroSlots = GM.player.GetFeature(Feature.heroSlots);
            heroSlots.LevelUp(GM);            
            GM.heroManager.SetUpOnStartup();
        }
        else if (building.id == 65) // University
        {            
            // The University unlocks research 103 and levels up the skills feature.
            GM.player.GetResearch(103).Unlock(GM);
            GM.player.GetFeature(Feature.skills).LevelUp(GM);
        }


        GM.PopUpBox("Construction on " + data.buildingName + " has been completed.", 3, GM.fortressGroup, 1.5f, "Icons/UI/Build");

        // Every finished construction, like every finished upgrade in ProcessBuildingUpgrade,
        // grants one particle.
        GM.player.GainResource(ResourceType.particles, 1, GM);
        GetBuildingSlot(building).LoadBuilding(building, data);
        UpdateBuildCrews();
        UpdateBuildingHintBoxes();
        // Starting the queue last lets a queued build begin as soon as another finishes;
        // StartConstructionFromQueue does not itself check for a free crew.
        return StartConstructionFromQueue();
    }

    
    //Worker Handling
    public void ForemanAddWorker()
    {
        // Moves a spare worker to the foreman; only the build speed multiplier depends on foreman
        // workers, so it alone is recomputed right away.
        if (GM.player.GetAvailableWorkers(GM) > 0)
        {
            fortressFeature.assignedWorkers++;
            UpdateWorkerText();
            overallBuildSpeedBonusMult = CalcOverallBuildSpeedMod(false);            
        }
    }

    public void ForemanRemoveWorker()
    {
        // Returns a foreman worker to the pool, never going below zero, and recomputes build speed
        // the same way.
        if (fortressFeature.assignedWorkers > 0)
        {
            fortressFeature.assignedWorkers--;
            UpdateWorkerText();
            overallBuildSpeedBonusMult = CalcOverallBuildSpeedMod(false);
        }
    }
    
    /// <summary>
    /// Builds the effect text for one upgrade slot: its current value, and with withUpgrade a green
    /// '&gt;&gt;' preview of the next level. The value is first adjusted for producers and a few
    /// buildings, then formatted by the upgrade's display type, with the locker's upgrade 0
    /// overriding the text at the end. It reads selectedBuilding and selectedBuildingData, so the
    /// panel must be showing the building that owns the upgrade.
    /// </summary>
    public string GenerateUpgradeEffectText(bool withUpgrade, BuildingUpgrade upgrade, BuildingUpgradeData data)
    {        
        double currentEffectAmount = upgrade.effectAmount;
        double newEffectAmount = 0;

        //Bonus adjustments
        if (data.upgradeID == 1 && selectedBuildingData.buildingType == BuildingType.Producer)
        {          
            // For producers, upgrade 1's current value becomes the building's production time
            // divided by the gather speed multiplier: 10 seconds at 2.0 shows 5.0s.
            currentEffectAmount = selectedBuilding.DetermineProductionTime() / overallGatherSpeedBonusMult;            
        }

        //Special Cases
        if (selectedBuilding.id == 10 && upgrade.upgradeID == 1) //Tavern.  Effect amount stored at 0 to 4.  But it should be displayed 1 to 5
        {            
            // The stored effect amount is cast straight to the Rarity enum and the preview is the
            // next enum value; this branch returns early, so the max-level check and display types
            // below are skipped.
            Rarity rarity = (Rarity)Convert.ToInt32(upgrade.effectAmount);
            if (withUpgrade)
            {
                Rarity newRarity = (Rarity)Convert.ToInt32(upgrade.effectAmount + 1);
                return rarity.ToString() + "<color=green> >> " + newRarity.ToString() + "</color>";
            }

            return rarity.ToString();
        }
        else if (selectedBuilding.id == 25 && upgrade.upgradeID == 0) //Artifacts charging time.  Add 1 to account for the .5 effect amount
        {
            // The xMultiplier step below skips its own +1 for building 25, so this is the only
            // adjustment that building gets.
            currentEffectAmount += 1;
        }
        else if (selectedBuilding.id == 48 && (upgrade.upgradeID == 1 || upgrade.upgradeID == 2 || upgrade.upgradeID == 3))  //  Decreasting Garden action costs
        {
            currentEffectAmount -= 1;
        }


        //Generate display text based on type of upgrade
        string nonProdSpeedUpgradeText;
        // Unknown display types show a placeholder instead of a number.
        if (data.upgradeDisplayType == UpgradeDisplayType.unknown)
        {
            nonProdSpeedUpgradeText = "<shrug>";
        }
        else if (data.upgradeDisplayType == UpgradeDisplayType.integer)
        {
            // Integer values for producer ids 1 to 6 are replaced by what GainResource returns for
            // that building's resource with the two trailing flags true and false; other buildings
            // show the raw amount. 'n0' formats with group separators and no decimals.
            switch (selectedBuilding.id)
            {
                case 1:
                    currentEffectAmount = GM.player.GainResource(ResourceType.mullets, currentEffectAmount, GM, true, false);
                    break;
                case 2:
                    currentEffectAmount = GM.player.GainResource(ResourceType.wood, currentEffectAmount, GM, true, false);
                    break;
                case 3:
                    currentEffectAmount = GM.player.GainResource(ResourceType.ore, currentEffectAmount, GM, true, false);
                    break;
                case 4:
                    currentEffectAmount = GM.player.GainResource(ResourceType.gems, currentEffectAmount, GM, true, false);
                    break;
                case 5:
                    currentEffectAmount = GM.player.GainResource(ResourceType.runestones, currentEffectAmount, GM, true, false);
                    break;
                case 6:
                    currentEffectAmount = GM.player.GainResource(ResourceType.blueprints, currentEffectAmount, GM, true, false);
                    break;
            }
            nonProdSpeedUpgradeText = currentEffectAmount.ToString("n0");                        
        }
        else if (data.upgradeDisplayType == UpgradeDisplayType.time)
        {
            // Up to 60 seconds is shown as seconds with one decimal, 12.5 giving '12.5s'; longer
            // times go through FormatTimeLeft.
            if (currentEffectAmount <= 60)
            {                
                nonProdSpeedUpgradeText = currentEffectAmount.ToString("F1") + "s";
            }
            else
            {                
                nonProdSpeedUpgradeText = DisplayConversions.FormatTimeLeft((float)currentEffectAmount);                
            }
        }
        else if (data.upgradeDisplayType == UpgradeDisplayType.xMultiplier)
        {
            // The stored multiplier holds only the bonus part, so 0.25 is shown as 1.25x; building
            // 25 is excluded because its value was already raised by one above.
            if (selectedBuilding.id != 25)
                currentEffectAmount += 1; //Adjusting to start at 1:1 multiplier
            // Values close to 1 get three decimals so a small bonus such as 1.004 reads '1.004x'
            // rather than '1.00x'.
            if (currentEffectAmount > .99 && currentEffectAmount < 1.01)
            {
                nonProdSpeedUpgradeText = currentEffectAmount.ToString("n3") + "x";
            }
            else
            {
                nonProdSpeedUpgradeText = currentEffectAmount.ToString("n2") + "x";
            }
        } 
        else
        {            
            // Any other display type is formatted as an improvement percentage by
            // DisplayConversions.
            string percent = DisplayConversions.FormatImprovementPercentage(currentEffectAmount);
            nonProdSpeedUpgradeText = percent;
        }                

        // At max level only the current value is returned, with no preview; the locker's upgrade 0
        // shows its value, five times it and ten times it, so 20 becomes '20/100/200'.
        if (upgrade.level >= data.maxLevel)
        {
            if (selectedBuilding.id == 60 && upgrade.upgradeID == 0)
            {
                nonProdSpeedUpgradeText = currentEffectAmount.ToString("n0") + "/" + (currentEffectAmount * 5).ToString() + "/" + (currentEffectAmount * 10).ToString("n0");
            }
            return nonProdSpeedUpgradeText;
        }


        if (withUpgrade)
        {
            // The next level's value comes from GetNextLevelEffectAmout and gets adjustments of
            // the same kind, though the producer rules differ: upgrade 0 goes through GainResource
            // here, and upgrade 1 is divided by gather speed and multiplied by
            // DetermineWorkerEffect instead of being taken from the production time.
            newEffectAmount = upgrade.GetNextLevelEffectAmout(data);
            //Bonus adjustments
            if (data.upgradeID == 0 && selectedBuildingData.buildingType == BuildingType.Producer)
            {
                switch (selectedBuilding.id)
                {
                    case 1:
                        newEffectAmount = GM.player.GainResource(ResourceType.mullets, newEffectAmount, GM, true, false);
                        break;
                    case 2:
                        newEffectAmount = GM.player.GainResource(ResourceType.wood, newEffectAmount, GM, true, false);
                        break;
                    case 3:
                        newEffectAmount = GM.player.GainResource(ResourceType.ore, newEffectAmount, GM, true, false);
                        break;
                    case 4:
                        newEffectAmount = GM.player.GainResource(ResourceType.gems, newEffectAmount, GM, true, false);
                        break;
                    case 5:
                        newEffectAmount = GM.player.GainResource(ResourceType.runestones, newEffectAmount, GM, true, false);
                        break;
                    case 6:
                        newEffectAmount = GM.player.GainResource(ResourceType.blueprints, newEffectAmount, GM, true, false);
                        break;
                }
            }
            else if (data.upgradeID == 1 && selectedBuildingData.buildingType == BuildingType.Producer)
            {
                newEffectAmount /= overallGatherSpeedBonusMult;
                newEffectAmount *= selectedBuilding.DetermineWorkerEffect();                
            }


            //Special Cases
            if (selectedBuilding.id == 25 && upgrade.upgradeID == 0) //Artifact Charging Time adjust by 1 for .5 effect amount
            {
                // Same +1 and -1 special cases as applied to the current value.
                newEffectAmount += 1;
            }
            else if (selectedBuilding.id == 48 && (upgrade.upgradeID == 1 || upgrade.upgradeID == 2 || upgrade.upgradeID == 3)) //  Decreasting Garden action costs
            {
                newEffectAmount -= 1;
            }


            //Generate display text based on type of upgrade
            if (data.upgradeDisplayType == UpgradeDisplayType.unknown)
            {
                // Each display type appends ' >> ' and the new value in green after the current
                // text.
                nonProdSpeedUpgradeText = nonProdSpeedUpgradeText + "<color=green> >> ?????</color>";
            }
            else if (data.upgradeDisplayType == UpgradeDisplayType.integer)

            {                
                nonProdSpeedUpgradeText = nonProdSpeedUpgradeText + "<color=green> >> " + newEffectAmount.ToString("n0") + "</color>";
            }
            else if (data.upgradeDisplayType == UpgradeDisplayType.time)
            {
                
                if (newEffectAmount <= 60)
                {
                    nonProdSpeedUpgradeText = nonProdSpeedUpgradeText + "<color=green> >> " + newEffectAmount.ToString("F1") + "s</color>";
                }
                else
                {
                    nonProdSpeedUpgradeText = nonProdSpeedUpgradeText + "<color=green> >> " + DisplayConversions.FormatTimeLeft((float)newEffectAmount) + "</color>";
                }
            }
            else if (data.upgradeDisplayType == UpgradeDisplayType.xMultiplier)
            {
                if (selectedBuilding.id != 25)
                    newEffectAmount += 1; //Adjusting to start at 1:1 multiplier
                string newAmount;
                if (newEffectAmount > .99 && newEffectAmount < 1.01)
                {
                    newAmount = newEffectAmount.ToString("n3") + "x";
                }
                else
                {
                    newAmount = newEffectAmount.ToString("n2") + "x";
                }

                nonProdSpeedUpgradeText = nonProdSpeedUpgradeText + "<color=green> >> " + newAmount + "</color>";
            }
            else
            {
                
                string percent = DisplayConversions.FormatImprovementPercentage(newEffectAmount);
                nonProdSpeedUpgradeText = nonProdSpeedUpgradeText + "<color=green> >> " + percent + "</color>";
            }

        }
        
        //Special Cases    
        if (selectedBuilding.id == 60 && upgrade.upgradeID == 0)
        {
            // Locker upgrade 0 replaces the whole text with the three-part value, and with a
            // preview appends the new three-part value.
            nonProdSpeedUpgradeText = currentEffectAmount.ToString("n0") + "/" + (currentEffectAmount * 5).ToString() + "/" + (currentEffectAmount * 10).ToString("n0");
            if (withUpgrade)
            {
                nonProdSpeedUpgradeText += " <color=green> >> " + newEffectAmount.ToString("n0") + "/" + (newEffectAmount * 5).ToString() + "/" + (newEffectAmount * 10).ToString("n0");
            }            
        }

        return nonProdSpeedUpgradeText;
    }

    public BuildingData GetBuildingData(int id)
    {        
        // List.Find returns null when no definition has this id; callers use the result directly.
        return buildingData.Find(building => building.id == id);
    }

    //Returns the building slot that the building passed in is established in
    public BuildingSlot GetBuildingSlot(Building building)
    { 
        // Searches producer, then passive, then special slots for the one holding this building,
        // comparing with ==; it returns null when none holds it, so callers that chain
        // LoadBuilding need the building already loaded into a slot.
        foreach (BuildingSlot slot in producerSlots)
        {
            if (building == slot.building)
                return slot;            
        }

        foreach(BuildingSlot slot in passiveSlots)
        {
            if (building == slot.building)
                return slot;
        }

        foreach(BuildingSlot slot in specialSlots)
        {
            if (building == slot.building)
                return slot;
        }

        return null;
    }

    public int GetNumberOf5StarBuildings()
    {
        // Counts buildings whose upgrade 5 exists and is exactly at level 5; buildings without an
        // upgrade 5 are skipped by the null check.
        int count = 0;

        foreach(Building building in GM.player.buildings)
        {
            if (building.GetBuildingUpgrade(5) != null)
            {
                if (building.GetBuildingUpgrade(5).level == 5)
                    count++;
            }
        }

        return count;
    }

    //This function is to determine the number of upgrades you need to perform on a building to unlock the next building
    //Just like it says on the box
    public int GetNumberOfUpgradesToUnlockNextProducer(int buildingID)
    {        
        // Building n needs n + 1 total upgrade levels, so building 2 unlocks building 3 after 3
        // levels. ProcessBuildingUpgrade and the hint boxes both use this rule.
        int neededUpgrades = buildingID + 1;

        return neededUpgrades;
    }

    //Grabs (and returns) a random building that is currently upgrading or under constuction.
    //Returns null of there are no eligable buildings
    public Building GetRandomUpgradingBuilding()
    {
        // Collects each building that is upgrading or under construction once, since the else-if
        // stops a building that is both from being added twice, then picks one with
        // UnityEngine.Random.Range, whose int overload excludes the upper bound, so the index runs
        // from 0 to count - 1.
        List<Building> inConstructionBuildings = new List<Building>();

        foreach (Building building in GM.player.buildings)
        {
            if (building.isUpgradingNow == true)                            
                inConstructionBuildings.Add(building);            
            else if (building.underConstruction == true)
                inConstructionBuildings.Add(building);                
        }

        int buildingsToChooseFrom = inConstructionBuildings.Count;
        
        if (buildingsToChooseFrom > 0)
        {         
            return inConstructionBuildings[UnityEngine.Random.Range(0, buildingsToChooseFrom)];
        }

        return null;
        
    }

    //This function gets the fortress feature's Total assigned workers.  This includes those assinged individually
    //to fortress AND workers assigned individually to producer buildings
    public int GetTotalFortressWorkers()
    {
        // Starts with the foreman's workers and adds workersAssigned of every building in the
        // player's list, whatever its type.
        int totalWorkers = fortressFeature.assignedWorkers;

        foreach (Building building in GM.player.buildings)
        {
            totalWorkers += building.workersAssigned;
        }

        return totalWorkers;
    }

    //Calculate what should change after the upgrade has been performed
    public double GetUpgradeIncreaseAmount(BuildingData data, BuildingUpgrade whichUpgrade)
    {
        // Reads increaseAmount from the cost entry keyed by the upgrade's level as it stands when
        // called; the right-hand panel instead fetches the cost for level + 1 before an upgrade is
        // bought.
        BuildingUpgradeData upgradeData = data.GetBuildingUpgradeData(whichUpgrade.upgradeID);
        UpgradeCost cost = upgradeData.GetUpgradeCost(whichUpgrade.level);

        return cost.increaseAmount;        

    }

    //Dynamically changes the "go to feature" button based on which building it is
    public void GoToFeatureButtonFormatting()
    {
        // Buildings with their own screen show the button with a matching label; any other id
        // hides it, and GoToFeatureButtonPressed handles the same ids.
        int id = selectedBuilding.id;
        switch (id)
        {
            case 10:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Enter Tavern";
                break;

            case 15:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Open Portals";
                break;

            case 20:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Visit Blacksmith";
                break;

            case 25:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Check Artifacts";
                break;

            case 30:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "View Expeditions";
                break;

            case 35:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Enter Research Lab";
                break;

            case 40:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Check Blessings";
                break;

            case 45:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Visit Library";
                break;

            case 48:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Visit Garden";
                break;

            case 51:
                goToFeatureButton.gameObject.SetActive(true);
                goToFeatureText.text = "Visit Marketplace";
                break;

            default:
                goToFeatureButton.gameObject.SetActive(false);
                break;            
        }
    }

    //Takes the user to the feature they want
    public void GoToFeatureButtonPressed()
    {
        // The tavern and building 15 open panels through their own components; the rest switch
        // tabs. Ids without a branch do nothing, matching the hidden button.
        if (selectedBuilding.id == 10)
        {
            ShowTavernPanel();
        }
        else if (selectedBuilding.id == 15)
        {
            ShowCartographyPanel();
        }
        else if (selectedBuilding.id == 20)
        {
            GM.ChangeTabs(GM.blacksmithGroup);
        }
        else if (selectedBuilding.id == 25)
        {
            GM.ChangeTabs(GM.artifactsGroup);
        }
        else if (selectedBuilding.id == 30)
        {
            GM.ChangeTabs(GM.expeditionGroup);
        }
        else if (selectedBuilding.id == 35)
        {
            GM.ChangeTabs(GM.researchGroup);
        }
        else if (selectedBuilding.id == 40)
        {
            GM.ChangeTabs(GM.blessingsGroup);
        }
        else if (selectedBuilding.id == 45)
        {
            GM.ChangeTabs(GM.libraryGroup);
        }
        else if (selectedBuilding.id == 48)
        {
            GM.ChangeTabs(GM.gardenGroup);
        }
        else if (selectedBuilding.id == 51)
        {
            GM.ChangeTabs(GM.marketplaceGroup);
        }

    }

    //Hides the Panel that allows you interact with the Foreman
    public void HideForemanPanel()
    {
        // Clears the foreman manager's detailsShowing flag so it agrees with the hidden panel;
        // ShowFormanPanel sets it back to true.
        CustomFunctions.HideObject(foremenPanel, 0.5f);
        GM.foremanManager.detailsShowing = false;
    }

    //Hides the Panel that allows interactions with buildings and also kills certain updates from firing
    public void HideManageBuildingPanel()
    {
        // Only hides the panel; the selection fields keep their values until the next
        // ShowManageBuildingPanel.
        CustomFunctions.HideObject(manageBuildingPanel, 0.5f);
    }

    //Start or add an upgrade to a building queue.  true = start an upgrade.  false = add to building queue
    //Returns a building id of 1 or higher when it starts a queue necessitating an update on that iteam.  Returns
    //0 if there is no update
    public int ProcessBuildingUpgrade(Building building, BuildingData buildingData, BuildingUpgrade whichUpgrade)
    {
        //Re-enable the upgrade button if the panel is showing this building
        if (selectedBuilding == building)
            upgradeButton.interactable = true;

        // Completing upgrade 5 sets the upgrade whose id is its level minus one to level 1:
        // reaching level 3 of upgrade 5 sets upgrade 2 to level 1, and the panel, which treats
        // negative levels as locked, then shows it.
        if (whichUpgrade.upgradeID == 5)
            building.GetBuildingUpgrade(whichUpgrade.level - 1).level = 1;

        //Perform Unlock and pop-ups    
        string unlockstring = ""; 

        //Fix tavern production effect
        if (building.id == 10 && whichUpgrade.upgradeID == 1 && whichUpgrade.level == 1)
        {
            // Tavern upgrade 1 at level 1 gets effectAmount 1, the value GenerateUpgradeEffectText
            // casts to a Rarity.
            whichUpgrade.effectAmount = 1;
        }

        //Special Cases
        if (building.id == 20) //Blacksmith    
        {
            // Blacksmith upgrade 1 unlocks two recipes at each level from 2 to 5; the message is
            // set for every level of that upgrade, including levels that unlock nothing.
            if (whichUpgrade.upgradeID == 1)
            {
                if (whichUpgrade.level == 2)
                {
                    GM.player.GetPlayerItemData(5005).UnlockCrafting();
                    GM.player.GetPlayerItemData(5100).UnlockCrafting();
                }
                else if (whichUpgrade.level == 3)
                {
                    GM.player.GetPlayerItemData(5101).UnlockCrafting();
                    GM.player.GetPlayerItemData(5102).UnlockCrafting();
                }
                else if (whichUpgrade.level == 4)
                {
                    GM.player.GetPlayerItemData(5103).UnlockCrafting();
                    GM.player.GetPlayerItemData(5104).UnlockCrafting();
                }
                else if (whichUpgrade.level == 5)
                {
                    GM.player.GetPlayerItemData(5106).UnlockCrafting();
                    GM.player.GetPlayerItemData(5107).UnlockCrafting();
                }
                unlockstring = "You unlocked new craft recipes!  " + RandomGenerators.GetExclamation();
            }
        }

        else if (building.id == 25) //Artifacts
        {
            if (whichUpgrade.upgradeID == 2) //Unlock a new charger
            {
                // Each level of artifacts upgrade 2 adds one charger.
                GM.player.GetFeature(Feature.artifactChargers).level++;                
                unlockstring = "You unlocked a new artifact charger!  " + RandomGenerators.GetExclamation();
            }

            else if (whichUpgrade.upgradeID == 3)
            {
                // Upgrade 3 grants one artifact per level from 2 to 6; other levels leave the id
                // at 0 and grant nothing.
                int artifactID = 0;
                if (whichUpgrade.level == 2)
                    artifactID = 210;
                else if (whichUpgrade.level == 3)
                    artifactID = 209;
                else if (whichUpgrade.level == 4)
                    artifactID = 190;
                else if (whichUpgrade.level == 5)
                    artifactID = 181;
                else if (whichUpgrade.level == 6)
                    artifactID = 250;

                if (artifactID > 0)
                {
                    ArtifactData artifactData = ArtifactDatabase.GetArtifactData(artifactID);
                    GM.player.GetArtifact(artifactID).Unlock();
                    GM.PopUpBox("Through that Artifactory upgrade you found the " + artifactData.name + "!  Go check it out in your artifact collection!", 3, GM.artifactsGroup, 2, "Icons/Artifacts/" + artifactID);
                }
            }
        }

        else if (building.id == 30) //Expedition
        {
            // Upgrade 0 adds an available expedition and upgrade 1 a team; the expedition manager
            // is set up again after any expedition upgrade.
            if (whichUpgrade.upgradeID == 0)
            {
                GM.player.GetFeature(Feature.expedsAvailable).LevelUp(GM);                
            }
            else if (whichUpgrade.upgradeID == 1)
            {
                unlockstring = "You unlocked a new expedition team!  " + RandomGenerators.GetExclamation();
                GM.expeditionManager.DeployNewExpeditionTeam();

            }

            GM.expeditionManager.SetupOnStartup();
        }

        else if (building.id == 35) //Research
        {
            // The checks are cumulative, so reaching level 3 ensures researches 24, 25 and 39 are
            // all unlocked, and the unlocked test skips any already done.
            if (whichUpgrade.upgradeID == 3)
            {
                if (whichUpgrade.level >= 1)
                {
                    Research research = GM.player.GetResearch(24);
                    if (!research.unlocked)
                    {
                        research.Unlock(GM);
                    }
                }
                if (whichUpgrade.level >= 2)
                {
                    Research research = GM.player.GetResearch(25);
                    if (!research.unlocked)
                    {
                        research.Unlock(GM);
                    }
                }
                if (whichUpgrade.level >= 3)
                {
                    Research research = GM.player.GetResearch(39);
                    if (!research.unlocked)
                    {
                        research.Unlock(GM);
                    }
                }
                if (whichUpgrade.level >= 4)
                {
                    Research research = GM.player.GetResearch(41);
                    if (!research.unlocked)
                    {
                        research.Unlock(GM);
                    }
                }
                if (whichUpgrade.level >= 5)
                {
                    Research research = GM.player.GetResearch(40);
                    if (!research.unlocked)
                    {
                        research.Unlock(GM);
                    }
                }
                unlockstring = "You unlocked a new research!  " + RandomGenerators.GetExclamation();
            }
            else if (whichUpgrade.upgradeID == 5 && whichUpgrade.level == 3)
            {
                foreach (ResearchTeam team in GM.player.researchTeams)
                {
                    team.inspireTimer = 86400;
                }
            }
        }

        else if (building.id == 40) //Blessings
        {
            // Upgrade 0 levels up blessing slots; upgrade 2 grants a different reward at levels 3,
            // 5, 6, 7, 9 and 10 and nothing at the other levels.
            if (whichUpgrade.upgradeID == 0)
            {
                GM.player.GetFeature(Feature.blessingSlot).LevelUp(GM);
            }
            else if (whichUpgrade.upgradeID == 2)
            {
                if (whichUpgrade.level == 3)
                {
                    GM.player.GetFeature(Feature.autoBlessingRenew).Unlock(GM);
                    unlockstring = "You unlocked the ability to auto renew blessings!  " + RandomGenerators.GetExclamation();
                }
                else if (whichUpgrade.level == 5)
                {
                    GM.player.GainResource(ResourceType.dragonMullets, 100, GM);
                    unlockstring = "The OMEGA Mullet gave you 100 Dragon Mullets for your devotion!  " + RandomGenerators.GetExclamation();
                }
                else if (whichUpgrade.level == 6)
                {
                    GM.player.GetFeature(Feature.availableBlessingSlot).level += 1;
                    unlockstring = "You now have another option for offerings!  " + RandomGenerators.GetExclamation();
                }
                else if (whichUpgrade.level == 7)
                {
                    GM.player.GetPlayerItemData(5105).UnlockCrafting();
                    unlockstring = "You unlokced a new crafting recipe!  " + RandomGenerators.GetExclamation();
                }
                else if (whichUpgrade.level == 9)
                {
                    ArtifactData artifactData = ArtifactDatabase.GetArtifactData(182);
                    GM.player.GetArtifact(182).Unlock();
                    unlockstring = "You unlocked the new artifact " + artifactData.name + "!  " + RandomGenerators.GetExclamation();
                }
                else if (whichUpgrade.level == 10)
                {
                    GM.player.GetResearch(34).Unlock(GM);
                    unlockstring = "You unlocked a research!  " + RandomGenerators.GetExclamation();
                }
            }
            // The blessing manager is set up again after any blessings upgrade.
            GM.blessingManager.SetUpOnStartUp();
        }
        else if (building.id == 45) //Library
        {
            // Library upgrade 0 unlocks two account books at each of levels 2, 3 and 4; the
            // message is set for every level of it.
            if (whichUpgrade.upgradeID == 0)
            {
                if (whichUpgrade.level == 2)
                {
                    GM.player.GetAccountBook(2).Unlock();
                    GM.player.GetAccountBook(30).Unlock();
                }
                else if (whichUpgrade.level == 3)
                {
                    GM.player.GetAccountBook(3).Unlock();
                    GM.player.GetAccountBook(40).Unlock();

                }
                else if (whichUpgrade.level == 4)
                {
                    GM.player.GetAccountBook(50).Unlock();
                    GM.player.GetAccountBook(60).Unlock();
                }
                unlockstring = "You unlocked 2 new books!  " + RandomGenerators.GetExclamation();
            }
        }
        else if (building.id == 48) //Garden
        {
            // Each level of garden upgrade 0 opens the next plot.
            if (whichUpgrade.upgradeID == 0)
            {
                GM.player.garden.UnlockNextPlot(GM);
                unlockstring = "You unlocked a new garden plot!  " + RandomGenerators.GetExclamation();
            }
        }
        else if (building.id == 55) //Visitor Lounge    
        {
            if (whichUpgrade.upgradeID == 0)
            {
                GM.player.GetFeature(Feature.heroSlots).LevelUp(GM);
                GM.heroManager.SetUpOnStartup();
            }
        }
        else if (building.id == 60) //Locker
        {
            // Locker upgrades raise inventory-size features by the cost entry's increaseAmount,
            // truncated to int; upgrade 4 raises both consumable and material slots by it. Stack
            // tooltips are refreshed after any locker upgrade.
            int upgradeIncreaseAmount = (int)GetUpgradeIncreaseAmount(buildingData, whichUpgrade);
            if (whichUpgrade.upgradeID == 0)
            {
                GM.player.GetFeature(Feature.maxStackSize).level += upgradeIncreaseAmount;
            }
            else if (whichUpgrade.upgradeID == 1)
            {
                GM.player.GetFeature(Feature.maxResourceStack).level += upgradeIncreaseAmount;
            }
            else if (whichUpgrade.upgradeID == 2)
            {
                GM.player.GetFeature(Feature.equipmentSlots).level += upgradeIncreaseAmount;
            }
            else if (whichUpgrade.upgradeID == 3)
            {
                GM.player.GetFeature(Feature.exploreBagSlots).level += upgradeIncreaseAmount;
            }
            else if (whichUpgrade.upgradeID == 4)
            {
                GM.player.GetFeature(Feature.consumableSlots).level += upgradeIncreaseAmount;
                GM.player.GetFeature(Feature.materialSlots).level += upgradeIncreaseAmount;
            }

            GM.inventoryScript.UpdateStackTooltips();
        }
        else if (building.id == 500) //Foreman Quarters Work Upgrades
        {
            // Building 500 raises the workers feature level by its increaseAmount, whichever of
            // its upgrades finished.
            int upgradeIncreaseAmount = (int)GetUpgradeIncreaseAmount(buildingData, whichUpgrade);
            GM.player.GetFeature(Feature.workers).level += upgradeIncreaseAmount;            
        }


        //Unlock any additional stuff for building a structure
        if (building.id == 1 && GM.player.GetBuilding(2).unlocked == false)
        {
            // Producers form a chain: finishing an upgrade on building n while n + 1 is still
            // locked unlocks n + 1 once n's total upgrade levels reach n + 1. SetUpOnStartup then
            // rebuilds all slots so the new producer appears, and a plot box is shown.
            if (building.GetTotalUpgradeLevels() >= GetNumberOfUpgradesToUnlockNextProducer(building.id))
            {
                GM.player.GetBuilding(2).Unlock();
                SetUpOnStartup();
                GM.GeneratePlotBox(16);
            }
        }
        else if (building.id == 2 && GM.player.GetBuilding(3).unlocked == false)
        {
            if (building.GetTotalUpgradeLevels() >= GetNumberOfUpgradesToUnlockNextProducer(building.id))
            {
                GM.player.GetBuilding(3).Unlock();
                SetUpOnStartup();
                GM.GeneratePlotBox(11);
            }
        }
        else if (building.id == 3 && GM.player.GetBuilding(4).unlocked == false)
        {
            if (building.GetTotalUpgradeLevels() >= GetNumberOfUpgradesToUnlockNextProducer(building.id))
            {
                GM.player.GetBuilding(4).Unlock();
                SetUpOnStartup();
                GM.GeneratePlotBox(14);
            }
        }
        else if (building.id == 4 && GM.player.GetBuilding(5).unlocked == false)
        {
            if (building.GetTotalUpgradeLevels() >= GetNumberOfUpgradesToUnlockNextProducer(building.id))
            {
                GM.player.GetBuilding(5).Unlock();
                SetUpOnStartup();
                GM.GeneratePlotBox(50);
            }
        }

        // Fortress XP equals level times (upgrade id + 1), so upgrade 2 reaching level 4 gives 4 ×
        // 3 = 12 XP.
        GM.player.GetFeature(Feature.fortress).GainXP(whichUpgrade.level * (whichUpgrade.upgradeID + 1), GM, buildParty);
        GM.PopUpBox("The upgrade for " + buildingData.buildingName + " has been completed.  " + unlockstring, 3, GM.fortressGroup, 2f, "Icons/UI/exclamation");
        GM.player.GainResource(ResourceType.particles, 1, GM);

        // Space and crews are refreshed before the queue is checked, and achievement 3500 is
        // checked on every finished upgrade.
        UpdateBuildingSpace();
        UpdateBuildCrews();
        GM.cheevManager.CheckCheevProgress(3500, 0);

        // Like FinishConstruction, ends by starting the head of the queue and passing on its
        // building id or 0.
        return StartConstructionFromQueue();
        
    }

    public void RandomFortressName()
    {
        // Stores a generated name on the player and shows it at once.
        GM.player.fortressName = RandomGenerators.GetRandomFortressName();
        fortressNameText.text = GM.player.fortressName;

    }

    public void SetUpgradesBox(bool currentlyUpgrading)
    {
        //Set up the upgrades header images
        if (currentlyUpgrading)
        {
            // While an upgrade runs, only its button is shown, tinted red and not clickable, with
            // its level text cleared; upgrade 5 is drawn on button 4. The other buttons are reset
            // to white and clickable before being hidden. When nothing runs only the header
            // changes.
            chooseUpgradeHeader.text = "Currently Upgrading";            
            for (int i = 0; i < 6; i++)
            {
                if (selectedBuilding.currentlyUpgrading == i)
                {
                    int j = i;
                    if (i == 5)
                        j = 4;
                    CustomFunctions.ShowObject(upgradeImage[j].gameObject, 0);
                    upgradeImage[j].color = Color.red;
                    upgradeLevelText[j].text = "";                                       
                    upgradeImage[j].GetComponent<Button>().interactable = false;
                }
                else if (i < 5)
                {                    
                    upgradeImage[i].GetComponent<Button>().interactable = true;
                    upgradeImage[i].color = Color.white;
                    CustomFunctions.HideObject(upgradeImage[i].gameObject, 0);                    
                }
            }
        }
        else
            chooseUpgradeHeader.text = "Choose Upgrade";
    }

    public void ShowCartographyPanel()
    {
        GM.fortress.cartographer.ShowCartographerPanel();
    }

    public void ShowClearTunnelsWindow()
    {
        // Clearing tunnels is refused inside a map; otherwise the explore tab opens on map
        // selection and switches to tunnels.
        if (GM.exploreManager.inMap)
        {
            GM.PopUpBox("You can't start clearing tunnels while in a map.  Exit the current map then click the tunnels button at the bottom of hte map selection window", 3, GM.fortressGroup, 1, "Icons/UI/exclamation");
            return;
        }

        GM.ChangeTabs(GM.exploreGroup);
        GM.exploreManager.SetWindows(GM.exploreManager.mapSelectionPanel);
        GM.mapSelectionMgr.SwitchToTunnels();
    }
    
    public void ShowFormanPanel()
    {
        // Hint 10 is shown once; the foreman details then open for the current foreman and
        // detailsShowing is set to true, the counterpart of HideForemanPanel.
        Hint hint = GM.player.GetHint(10);
        if (!hint.completed)
        {
            GM.GenerateHintBox(ArrowDirection.right, -282, 104, "These are your foreman's ability grades.  Hover over the info icon to learn more about what they mean.", "Look\nHere", 60);
            hint.CompleteHint();
        }
        CustomFunctions.ShowObject(foremenPanel, 0.5f);
        GM.foremanManager.ShowForemanDetails(GM.player.currentForeman.id);
        GM.foremanManager.detailsShowing = true;
    }

    public void ShowManageBuildingPanel(Building building, Sprite prestigeSprite = null)
    {
        //Show the first hint
        Hint hint = GM.player.GetHint(2);
        if (!hint.completed)
        {
            GM.GenerateHintBox(ArrowDirection.down, -122, 133, "Once it is built, this box will show you what a building does", "Look\nHere", 24);
            hint.CompleteHint();
        }

        // Unbuilt buildings (level 0) show mystery effects and construction costs; built ones show
        // details and the upgrade buttons. The selection fields are set before any helper runs,
        // since DisplayResourceCostBoxes, DisplaySpaceBox and UpdateConstructionButton read them.
        CustomFunctions.ShowObject(manageBuildingPanel, 0.5f);
        Sprite question = Resources.Load<Sprite>("Icons/UI/questionMark");



        selectedBuilding = building;
        selectedBuildingData = GetBuildingData(building.id);
        buildingDetailsName.text = selectedBuildingData.buildingName;        
        buildingDetailsDesc.text = selectedBuildingData.buildingDesc;

        
        //Bring player building max level data if they haven't built the building yet
        if (selectedBuilding.level == 0)
        {            
            // For an unbuilt building, construction is the level-1 cost of upgrade 5, and upgrade
            // 5 becomes the selected upgrade, so ConstructButtonPressed starts it like any
            // upgrade.
            selectedUpgradeCost = selectedBuildingData.GetUpgradeCost(5, 1);
            selectedBuildingUpgrade = selectedBuilding.GetBuildingUpgrade(5);
            selectedBuildingUpgradeData = selectedBuildingData.GetBuildingUpgradeData(5);


            //Update building pane and also tooltip so the player isn't spoiled:
            buildingPrestigeLevel.color = Color.clear;            
            buildingBackgroundImage.gameObject.SetActive(false);
            goToFeatureButton.gameObject.SetActive(false);
            BuildingWorkerInfoBox.gameObject.SetActive(false);


            // The first min(upgrade count, 5) effect slots show '???' and the rest are hidden:
            // with three upgrade definitions, slots 0 to 2 are mysteries and slots 3 and 4 are
            // hidden.
            int i = 0;
            for (; i < selectedBuildingData.buildingUpgradeData.Count; i++)
            {
                if (i < 5)
                {
                    CustomFunctions.ShowObject(upgradeEffectImage[i].gameObject, 0);
                    upgradeEffectImage[i].sprite = question;
                    upgradeEffectText[i].text = "???";
                    GM.tooltipPopup.tooltips[upgradeEffectImage[i].name] = "Construct the building to discover this";
                }
            }
            for (; i < 5; i++)
            {
                CustomFunctions.HideObject(upgradeEffectImage[i].gameObject, 0);
                upgradeEffectText[i].text = "";
                GM.tooltipPopup.tooltips[upgradeEffectImage[i].name] = "";
            }


            // Passing 19, which is not below 5, skips the cost section and only draws upgrade
            // buttons; the upgrade button box is then hidden for unbuilt buildings.
            UpdateRightSideManageBuildingPanel(false, 19);                                                          
            upgradeButtonBox.SetActive(false);

            if (!selectedBuilding.underConstruction)
            {                
                CustomFunctions.ShowObject(upgradeResourcesPanel, 0);
                constructionTextLabel.SetActive(true);
                // These two must run before UpdateConstructionButton, which takes their results.
                // The time estimate divides base time by the speed for a new construction: 600
                // seconds at 1.2 shows 500 seconds.
                bool affordable = DisplayResourceCostBoxes(selectedUpgradeCost);
                bool spaceCheck = DisplaySpaceBox();
                
                UpdateConstructionButton(affordable, spaceCheck);                                                
                timeToCompleteText.gameObject.SetActive(true);
                timeToCompleteText.text = DisplayConversions.FormatTimeLeft((float)(selectedUpgradeCost.timeToComplete / CalcOverallBuildSpeedMod(true)));

                statusMessageText.gameObject.SetActive(false);
            }

        }
        else
        {
            //Update more details for the building panel
            buildingBackgroundImage.gameObject.SetActive(true);
            // The background is loaded from Resources at 'Icons/buildings/' plus the id plus 'a';
            // a missing sprite loads as null.
            buildingBackgroundImage.sprite = Resources.Load<Sprite>("Icons/buildings/" + building.id.ToString() + "a");
            buildingPrestigeLevel.color = Color.white;
            buildingPrestigeLevel.sprite = prestigeSprite;
            GoToFeatureButtonFormatting();

            if (selectedBuilding.isUpgradingNow)
            {
                statusMessageText.gameObject.SetActive(true);
                statusMessageText.GetComponent<TextMeshProUGUI>().text = "Currently Under Construction";
            }
            else if (selectedBuildingData.buildingType == BuildingType.Producer)
            {
                statusMessageText.gameObject.SetActive(true);
                statusMessageText.GetComponent<TextMeshProUGUI>().text = "Note: This building will not produce while under construction";
            }
            else
            {
                statusMessageText.gameObject.SetActive(false);
            }

            constructionTextLabel.SetActive(false);

            // The worker controls appear only for producers.
            if (selectedBuildingData.buildingType == BuildingType.Producer)
            {
                BuildingWorkerInfoBox.gameObject.SetActive(true);
                buildingWorkerText.text = building.workersAssigned.ToString("n0");                
            }
            else
            {
                BuildingWorkerInfoBox.gameObject.SetActive(false);
            }

            // Until an upgrade is picked through UpdateUpgradeCosts, the button, time and upgrade
            // texts stay hidden or empty.
            timeToCompleteText.gameObject.SetActive(false);
            upgradeButton.gameObject.SetActive(false);
            upgradeNameText.text = "";
            upgradeDescText.text = "";

            if (selectedBuildingData.buildingType == BuildingType.Producer)
            {
                UpdateLeftSideManageBuildingPanel(false, 19, true);
            }
            else
            {
                UpdateLeftSideManageBuildingPanel(false, 19);
            }
            UpdateRightSideManageBuildingPanel(false, 19);
            CustomFunctions.HideObject(upgradeResourcesPanel, 0);
        }
 
        CustomFunctions.HideObject(maxLevelLabel.gameObject, 0);
    }

    public void ShowTavernPanel()
    {
        GM.tavern.ShowTavernPanel();
    }

    //Spend the resources of the selected upgradce
    public void SpendResourcesAndItemsOnBuilding()
    {
        // Spends the selected cost scaled by overallBuildEfficiencyMult. Resource amounts are
        // divided without rounding up, unlike the displayed cost, and raised to at least 1, so 250
        // at 1.2 spends 208.33. Item quantities are divided and rounded up as in the display, also
        // with a minimum of 1.
        foreach(Resource resource in selectedUpgradeCost.resourceCost)
        {
            double amtToSpend = resource.amount / overallBuildEfficiencyMult;
            if (amtToSpend < 1)
                amtToSpend = 1;
            GM.player.SpendResource(resource.type, amtToSpend);
        }

        foreach(Item item in selectedUpgradeCost.itemCost)
        {
            ItemData data = GM.inventoryScript.GetItemData(item.id);
            int amtToSpend = Convert.ToInt32(Math.Ceiling(item.quantity / overallBuildEfficiencyMult));
            if (amtToSpend < 1)
                amtToSpend = 1;
            
            // Equipment is removed as one matching item by id and rarity, regardless of
            // amtToSpend; consumables and materials are removed by the computed amount.
            if (data.type == ItemType.equipment)
            {
                Item toSpend = GM.inventoryScript.GetEquipmentFromInventory(item.id, item.rarity);
                GM.player.inventory.Remove(toSpend);
            }
            else if (data.type == ItemType.consumable)
            {
                GM.inventoryScript.ConsumeConsumable(item.id, amtToSpend);                
            }
            else
            {
                GM.inventoryScript.DestroyMaterial(item.id, amtToSpend, Feature.fortress);                
            }


        }
    }

    /// <summary>
    /// Starts the head of the build queue and returns its building id, or 0 when nothing started.
    /// Normally it returns 0 while the queue feature is locked or the queue is empty; with
    /// offlineProgress those checks and the pop-up are skipped, so the caller must make sure the
    /// queue holds an entry. No crew check happens here.
    /// </summary>
    public int StartConstructionFromQueue(bool offlineProgress = false)
    {        
        //Check if you can build something from the build queue
        if (!offlineProgress)
        {
            GameFeature queuedBuilds = GM.player.GetFeature(Feature.queuedBuilds);
            if (!queuedBuilds.unlocked)
            {
                return 0;
            }

            if (GM.player.queuedBuilds.Count == 0)
            {                
                return 0;
            }
        }

        QueuedBuild queue = GM.player.queuedBuilds[0];        
        Building building = GM.player.GetBuilding(queue.buildingID);
        BuildingData buildingData = GM.fortress.GetBuildingData(queue.buildingID);
        BuildingUpgrade upgrade = building.GetBuildingUpgrade(queue.upgradeID);
        BuildingUpgradeData updata = buildingData.GetBuildingUpgradeData(queue.upgradeID);

        building.StartUpgrading(updata, upgrade);
        GetBuildingSlot(building).LoadBuilding(building, buildingData);

        if (!offlineProgress)
            GM.PopUpBox("The queued construction on the " + buildingData.buildingName + " has commenced", 2, GM.fortressGroup, 1.5f, "Icons/UI/exclamation");

        // The entry is removed only after its upgrade has started, so the queue shrinks by exactly
        // one.
        GM.player.queuedBuilds.Remove(queue);
        return building.id;        

    }
    
    //Updates the tooltips for the overall mods (displayed when hovering over the help icon)
    public void UpdateBonusIconTooltips()
    {
        // Efficiency is shown as its reciprocal so lower reads better: a multiplier of 1.25 shows
        // 0.80x.
        string efficiency = (1 / overallBuildEfficiencyMult).ToString("n2");

        GM.tooltipPopup.tooltips[bonusIcon.name] = "" +
            "<size=18>Build Speed Bonus: " + overallBuildSpeedBonusMult.ToString("n2") + "x" + "</size>" + "\n" +
            "<size=12>" + "<i>This is how fast your foreman builds things compared to base values" + "\nHigher is better - this will fluctuate when your forman is building multiple things as they have a concurrent building penalty</i>" + "</size>" + "\n\n" +
            "<size=18>Build Efficiency Bonus: " + efficiency + "x" + "</size>" + "\n" +
            "<size=12>" + "<i>This is how many resources it takes to build things compared to base values" + "\nLower is better" + "</i>" + "</size>" + "\n\n" +
            "<size=18>Gather Speed Bonus: " + overallGatherSpeedBonusMult.ToString("n2") + "x" + "</size>" + "\n" +
            "<size=12>" + "<i>This is how fast resources are gathered compared to base values" + "</i>" + "</size>" + "\n\n" +
            "<size=18>Gather Amount Bonus: " + overallGatherAmountBonusMult.ToString("n2") + "x" + "</size>" + "\n" +
            "<size=12>" + "<i>This is how many resources are gathered compared to base values" + "</i>" + "</size>";

    }

    //Should return total number of available build crews + adjust text shown in fortress panel
    public void UpdateBuildCrews()
    {
        // Counts efforts first, then totals the main foreman plus each unlocked foreman. With two
        // unlocked foremen and one effort, the total is 3, available is 2 and the text reads
        // '2/3'.
        UpdateBuildEfforts();
        
        totalBuildCrews = 1; //Main foreman
        foreach (Foreman foreman in GM.player.foremen)
        {
            if (foreman.unlocked)
            {
                totalBuildCrews++;
            }
        }

        availableBuildCrews = totalBuildCrews - currentBuildEfforts;
        foremanBuildCrews.text = availableBuildCrews.ToString("n0") + "/" + totalBuildCrews.ToString("n0");
        CheckAvailableCrewsIcon(availableBuildCrews);

        //Update the build queue number
        if (!GM.player.GetFeature(Feature.queuedBuilds).unlocked)
            return;

        // Convert.ToInt16 rounds the double to the nearest integer with halves going to even, so
        // 2.5 becomes 2 and 3.5 becomes 4. Available queues drop below zero if the queue already
        // holds more than the new maximum.
        maxBuildingQueues = Convert.ToInt16(GM.player.currentForeman.GetUpgradeValue(3));
        availableBuildingQueues = maxBuildingQueues - GM.player.queuedBuilds.Count;
        foremanQueuedBuildsText.text = availableBuildingQueues.ToString() + "/" + maxBuildingQueues.ToString();

        SetNextBuildQueueImage();
    }

    //Loops through all buildings and determines how many distinct build crews are currently underway
    public void UpdateBuildEfforts()
    {
        // Recounts from zero on each call, so finished buildings drop out without any separate
        // decrement.
        currentBuildEfforts = 0;
        
        foreach (Building building in GM.player.buildings)
        {
            if (building.isUpgradingNow || building.underConstruction)
            {
                currentBuildEfforts++;
            }
        }
    }

    //Update/hide appropriate hint boxes
    public void UpdateBuildingHintBoxes()
    {
        // Hint box i is tied to producer id i (1 to 5): hidden while that building is locked,
        // otherwise shown with how many more of its upgrade levels unlock the next producer.
        // Building 2 with one total level reads '2 more times' (3 - 1). Building 5's box keeps its
        // text since no producer follows it.
        for (int i = 1; i <  6; i++)
        {
            Building building = GM.player.GetBuilding(i);
            if (building.unlocked == false)
            {
                buildingHintBox[i].gameObject.SetActive(false);
                continue;
            }

            buildingHintBox[i].gameObject.SetActive(true);

            if (i != 5)
            {
                int upgradeLevels = building.GetTotalUpgradeLevels();
                int numUntilUnlock = GetNumberOfUpgradesToUnlockNextProducer(building.id) - upgradeLevels;

                BuildingData data = GetBuildingData(building.id);
                buildingHintBoxText[i].text = "Upgrade " + data.buildingName + " " + numUntilUnlock.ToString() + " more times to unlock this building";
            }
        }
    }
    
    public void UpdateBuildings(float duration)
    {
        // Each slot whose building is unlocked advances by the elapsed time with the current
        // gather and build speed multipliers, which only change on slow ticks or button presses.
        foreach (BuildingSlot slot in producerSlots)
        {
            if (slot.building.unlocked)
            {
                slot.UpdateBuilding(overallGatherSpeedBonusMult, overallBuildSpeedBonusMult, duration);
            }
        }
        foreach (BuildingSlot slot in passiveSlots)
        {
            if (slot.building.unlocked)
            {
                slot.UpdateBuilding(overallGatherSpeedBonusMult, overallBuildSpeedBonusMult, duration);
            }
        }
        foreach (BuildingSlot slot in specialSlots)
        {
            if (slot.building.unlocked)
            {
                slot.UpdateBuilding(overallGatherSpeedBonusMult, overallBuildSpeedBonusMult, duration);
            }
        }
    }
    
    //Grab and update the amount of fortress space
    public void UpdateBuildingSpace()
    {        
        // Maximum space comes from GM.player.CalculateMaxBuildingSpace and free space is maximum
        // minus used: a maximum of 200 with 50 used gives 150 free, a bar at 0.75 and the text
        // '150/200'.
        double maxBuildingSpace = GM.player.CalculateMaxBuildingSpace(GM);
        fortressSpaceAvailable = maxBuildingSpace - GM.player.fortressSpaceUsed;

        buildingSpaceBar.value = (float)fortressSpaceAvailable / (float)maxBuildingSpace;
        buildingSpaceText.text = fortressSpaceAvailable.ToString() + "/" + maxBuildingSpace.ToString();
    }

    //Update whether or not the Construction button should be interactable
    //It is only interactable when we can afford it, have the space and have a build crew or build queue available
    public void UpdateConstructionButton(bool canAfford, bool hasSpace)
    {
        // A building under construction or upgrading hides the build button box and shows the
        // status message; the checks below still run.
        if (selectedBuilding.underConstruction)
        {            
            CustomFunctions.HideObject(upgradeResourcesPanel, 0);
            statusMessageText.gameObject.SetActive(true);
            statusMessageText.GetComponent<TextMeshProUGUI>().text = "Currently Under Construction";
            upgradeButtonBox.SetActive(false);
        }
        else if (selectedBuilding.isUpgradingNow)
        {
            statusMessageText.gameObject.SetActive(true);
            statusMessageText.GetComponent<TextMeshProUGUI>().text = "Currently Under Construction";
            upgradeButtonBox.SetActive(false);
        }

        // Unbuilt buildings not yet under construction label the button 'Start Construction'.
        if (!selectedBuilding.underConstruction && selectedBuilding.level == 0)
        {            
            upgradeButtonText.text = "Start Construction";
        }

        int errorMessages = 0;
        bool buildCrewAvailable = true;
        bool alreadyInQueue = AlreadyInQueue();
        string cannotBuildMessage = "";        

        // Refreshing crews here also refreshes availableBuildingQueues, which the checks below
        // read.
        UpdateBuildCrews();
        if (availableBuildCrews <= 0)
        {
            buildCrewAvailable = false;
        }

        // An upgrade already running is the first error. The first problem sets the message and
        // later ones append an 'Also' line, so lacking both resources and space gives 'You lack
        // resources!' followed by the space line.
        if (selectedBuilding.isUpgradingNow)
        {
            cannotBuildMessage = "This building is currently being upgraded!";
            errorMessages++;
        }

        if (!canAfford)
        {
            if (errorMessages > 0)
            {
                cannotBuildMessage += "\nAlso, you lack resources!";
            }
            else
            {
                cannotBuildMessage = "You lack resources!";
                errorMessages++;
            }
        }

        // A missing crew only counts as an error when no queue slot is free either.
        if (!buildCrewAvailable && availableBuildingQueues <= 0)
        {
            if (errorMessages > 0)
            {
                cannotBuildMessage += "\nAlso, you lack an available build crew!";
            }
            else
            {
                cannotBuildMessage = "You lack an available build crew!";                
                errorMessages++;
            }
        }

        if (!hasSpace)
        {
            if (errorMessages > 0)
            {
                cannotBuildMessage += "\nAlso, you lack space to build that!";
            }
            else
            {
                cannotBuildMessage = "You lack space to build that!";                
                errorMessages++;
            }
        }

        if (alreadyInQueue)
        {
            if (errorMessages > 0)
            {
                cannotBuildMessage += "\nAlso, this building already has an upgrade in the queue!";
            }
            else
            {
                cannotBuildMessage = "This building already has an upgrade in the queue!";                
                errorMessages++;
            }
        }

        //Update the button and related text
        if (errorMessages == 0)
        {
            // With no errors, an unbuilt building gets a visible, clickable button; a built one
            // with a free crew gets 'Start Upgrade'. Both clear the tooltip.
            if (!selectedBuilding.underConstruction && selectedBuilding.level == 0)
            {
                upgradeButton.gameObject.SetActive(true);
                upgradeButton.interactable = true;
                GM.tooltipPopup.tooltips[upgradeButton.name] = "";
                return;
            }
            else if (buildCrewAvailable)
            {
                upgradeButton.interactable = true;                
                upgradeButtonText.text = "Start Upgrade";
                GM.tooltipPopup.tooltips[upgradeButton.name] = "";
                return;
            }            
        }
        
        //If there are available queue queues
        if (!buildCrewAvailable && !alreadyInQueue && availableBuildingQueues > 0 && canAfford && hasSpace)
        {
            // Without a crew but with a free queue slot, enough resources and space, and no queued
            // upgrade for this building, the button offers to add it to the queue.
            upgradeButton.interactable = true;
            upgradeButtonText.text = "Add to Build Queue";
            GM.tooltipPopup.tooltips[upgradeButton.name] = "";
            return;
        }

        // Every other case disables the button and puts the collected messages in its tooltip.
        upgradeButton.interactable = false;        
        GM.tooltipPopup.tooltips[upgradeButton.name] = cannotBuildMessage;
    }

    /// <summary>
    /// foremenSprites is indexed by the current foreman's id, so it needs an entry for every id
    /// that can be current.
    /// </summary>
    public void UpdateForemanHeader()
    {
        //Update the foreman panel with the selected foreman
        foremanHeaderImage.sprite = foremenSprites[GM.player.currentForeman.id];
        GM.tooltipPopup.tooltips[foremanHeaderImage.name] = "Current Foreman: " + GM.foremanManager.GetForemanData(GM.player.currentForeman.id).name + "\n\nClick to see more info or to change/train your foreman";
    }

    /// <summary>
    /// Fills the five left-hand effect slots from upgrades 0 to 4. A negative level means locked:
    /// producers still reveal upgrades 1 and 2, others show '???'. Unlocked upgrades show their
    /// value, with a preview when upgradeSelected is true and upgradeID matches the slot.
    /// Building-specific overrides then replace some slot texts with live feature counts.
    /// </summary>
    public void UpdateLeftSideManageBuildingPanel(bool upgradeSelected, int upgradeID, bool producer = false)
    {        
        Sprite questionMark = Resources.Load<Sprite>("Icons/UI/questionMark");

        //Update upgrade data OR keep it hidden or mystified
        int i = 0;
        for (; i < 5; i++)
        {
            BuildingUpgrade upgrade = selectedBuilding.GetBuildingUpgrade(i);
            BuildingUpgradeData data = selectedBuildingData.GetBuildingUpgradeData(i);
            if (upgrade != null)
            {                
                // Level 0 is not locked; only negative levels are.
                if (upgrade.level < 0) //Upgrade hasn't been unlocked yet
                {                    
                    CustomFunctions.ShowObject(upgradeEffectImage[i].gameObject, 0);
                    GM.tooltipPopup.tooltips[upgradeEffectImage[i].name] = data.upgradeEffectDesc;                    
                    if (producer && i == 1)
                    {                        
                        upgradeEffectImage[i].sprite = data.upgradeEffectImage;
                        upgradeEffectText[i].text = GenerateUpgradeEffectText(false, upgrade, data);
                    }
                    else if (producer && i == 2)
                    {                        
                        upgradeEffectImage[i].sprite = data.upgradeEffectImage;
                        // A locked producer upgrade 2 shows a fixed '0.10%' instead of a computed
                        // value.
                        upgradeEffectText[i].text = "0.10%";
                    }
                    else
                    {                        
                        upgradeEffectImage[i].sprite = questionMark;
                        upgradeEffectText[i].text = "???";
                        // The tooltip depends on whether the building exists: level 0 or below
                        // says construct, above says renovate.
                        if (selectedBuilding.level <= 0)
                            GM.tooltipPopup.tooltips[upgradeEffectImage[i].name] = "Construct the building to discover this";
                        else
                            GM.tooltipPopup.tooltips[upgradeEffectImage[i].name] = "Renovate the building to discover this";
                    }
                }
                else
                {
                    CustomFunctions.ShowObject(upgradeEffectImage[i].gameObject, 0);
                    upgradeEffectImage[i].sprite = data.upgradeEffectImage;
                    GM.tooltipPopup.tooltips[upgradeEffectImage[i].name] = data.upgradeEffectDesc;
                    // upgradeID 5 never equals a slot index here, so selecting upgrade 5 previews
                    // nothing on the left side.
                    if (upgradeSelected && i == upgradeID) 
                    {
                        upgradeEffectText[i].text = GenerateUpgradeEffectText(true, upgrade, data);
                    }
                    else
                    {                        
                        upgradeEffectText[i].text = GenerateUpgradeEffectText(false, upgrade, data);
                    }
                    CustomFunctions.ShowObject(upgradeImage[i].gameObject, 0);
                }
                    
            }
            else
            {
                // Upgrades the building lacks leave their slot hidden and empty.
                CustomFunctions.HideObject(upgradeEffectImage[i].gameObject, 0);
                upgradeEffectText[i].text = "";
            }
            
        }

        //Cleanup
        for (; i < 5; i++)
        {
            CustomFunctions.HideObject(upgradeEffectImage[i].gameObject, 0);
            CustomFunctions.HideObject(upgradeImage[i].gameObject, 0);
        }

        //Special Cases
        if (selectedBuilding.id == 10) //Tavern Improvements
        {
            BuildingUpgrade upgrade = selectedBuilding.GetBuildingUpgrade(2);
            if (upgrade.level >= 0)
            {
                BuildingUpgradeData data = selectedBuildingData.GetBuildingUpgradeData(2);
                float prodTime = (float)GM.player.GetBuilding(10).productionTime;
                
                // The tavern's upgrade 2 slot shows building 10's production time; its preview
                // multiplies that time by increaseAmount of data.GetUpgradeCost(upgradeID + 1), so
                // 3600 seconds with 0.9 previews 3240 seconds.
                if (upgradeID != 2)
                {
                    upgradeEffectText[2].text = DisplayConversions.FormatTime_D_H_M_S(prodTime, 2);                    
                }
                else if (upgrade.level == data.maxLevel)
                {
                    upgradeEffectText[2].text = DisplayConversions.FormatTime_D_H_M_S(prodTime, 2);
                }
                else
                {
                    upgradeEffectText[2].text = DisplayConversions.FormatTime_D_H_M_S(prodTime, 2) 
                        + "<color=green> >> " 
                        + DisplayConversions.FormatTime_D_H_M_S(prodTime * (float)(data.GetUpgradeCost(upgradeID + 1).increaseAmount), 2) 
                        + "</color>";
                }
            }
        }
        else if (selectedBuilding.id == 25) //Artifacts
        {
            BuildingUpgrade upgrade = selectedBuilding.GetBuildingUpgrade(2);
            if (upgrade.level >= 0)
            {
                BuildingUpgradeData data = selectedBuildingData.GetBuildingUpgradeData(2);
                GameFeature charger = GM.player.GetFeature(Feature.artifactChargers);
                // Shows the charger count, previewing one more when upgrade 2 is selected and
                // below its maximum.
                if (upgradeID != 2 || upgrade.level >= data.maxLevel)
                    upgradeEffectText[2].text = charger.level.ToString("n0");
                else
                    upgradeEffectText[2].text = charger.level.ToString() + "<color=green> >> " + (charger.level + 1).ToString() + "</color>"; 
            }
        }
        else if (selectedBuilding.id == 30) // Expedition
        {
            BuildingUpgrade upgrade = selectedBuilding.GetBuildingUpgrade(0);
            BuildingUpgradeData data = selectedBuildingData.GetBuildingUpgradeData(0);
            GameFeature availExped = GM.player.GetFeature(Feature.expedsAvailable);
            // Expedition upgrade 0 shows available expeditions and upgrade 1 the unlocked team
            // count, each previewing +1 when selected; upgrade 0 is shown without checking its
            // level.
            if (upgradeID != 0 || upgrade.level >= data.maxLevel)
            {
                upgradeEffectText[0].text = availExped.level.ToString("n0");
            }
            else
            {
                upgradeEffectText[0].text = availExped.level.ToString() + "<color=green> >> " + (availExped.level + 1).ToString() + "</color>";
            }

            data = selectedBuildingData.GetBuildingUpgradeData(1);
            upgrade = selectedBuilding.GetBuildingUpgrade(1);
            if (upgrade.level >= 0)
            {
                int numTeams = GM.expeditionManager.GetNumberOfUnlockedTeams();
                if (upgradeID != 1 || upgrade.level >= data.maxLevel)
                {
                    upgradeEffectText[1].text = numTeams.ToString("n0");
                }
                else
                {
                    upgradeEffectText[1].text = numTeams.ToString() + "<color=green> >> " + (numTeams + 1).ToString() + "</color>";
                }

            }
        }
        else if (selectedBuilding.id == 40) //Blessings
        {
            BuildingUpgrade upgrade = selectedBuilding.GetBuildingUpgrade(0);
            BuildingUpgradeData data = selectedBuildingData.GetBuildingUpgradeData(0);
            GameFeature blessSlot = GM.player.GetFeature(Feature.blessingSlot);
            // Shows the blessing slot count, previewing +1 when upgrade 0 is selected.
            if (upgradeID != 0 || upgrade.level >= data.maxLevel)
            {
                upgradeEffectText[0].text = blessSlot.level.ToString("n0");
            }
            else
            {
                upgradeEffectText[0].text = blessSlot.level.ToString() + "<color=green> >> " + (blessSlot.level + 1).ToString() + "</color>";
            }
        }
        else if (selectedBuilding.id == 48) //Garden
        {
            BuildingUpgrade upgrade = selectedBuilding.GetBuildingUpgrade(0);
            BuildingUpgradeData data = selectedBuildingData.GetBuildingUpgradeData(0);
            int unlockedPlots = GM.player.garden.GetNumberOfUnlockedPlots();
            // Shows the number of unlocked garden plots, previewing +1 when upgrade 0 is selected.
            if (upgradeID != 0 || upgrade.level >= data.maxLevel)
            {
                upgradeEffectText[0].text = unlockedPlots.ToString("n0");
            }
            else
            {
                upgradeEffectText[0].text = unlockedPlots.ToString() + "<color=green> >> " + (unlockedPlots + 1).ToString() + "</color>";
            }
        }
        else if (selectedBuilding.id == 55)  // Visitor Lounge
        {
            BuildingUpgrade upgrade = selectedBuilding.GetBuildingUpgrade(0);
            BuildingUpgradeData data = selectedBuildingData.GetBuildingUpgradeData(0);
            GameFeature heroSlots = GM.player.GetFeature(Feature.heroSlots);
            // Shows the hero slot count, previewing +1 when upgrade 0 is selected.
            if (upgradeID != 0 || upgrade.level >= data.maxLevel)
            {
                upgradeEffectText[0].text = heroSlots.level.ToString("n0");
            }
            else
            {
                upgradeEffectText[0].text = heroSlots.level.ToString() + "<color=green> >> " + (heroSlots.level + 1).ToString() + "</color>";
            }
        }
        else if (selectedBuilding.id == 60)  // The Locker
        {
            BuildingUpgrade upgrade = selectedBuilding.GetBuildingUpgrade(2);
            if (upgrade.level >= 0)
            {
                BuildingUpgradeData data = selectedBuildingData.GetBuildingUpgradeData(2);
                GameFeature equipSlot = GM.player.GetFeature(Feature.equipmentSlots);
                // Locker previews use fixed steps rather than the cost's increaseAmount: equipment
                // +2, bag +1, consumable +1 and material +2.
                if (upgradeID != 2 || upgrade.level >= data.maxLevel)
                    upgradeEffectText[2].text = equipSlot.level.ToString("n0");
                else
                    upgradeEffectText[2].text = equipSlot.level.ToString() + "<color=green> >> " + (equipSlot.level + 2).ToString() + "</color>";
            }

            upgrade = selectedBuilding.GetBuildingUpgrade(3);
            if (upgrade.level >= 0)
            {                
                BuildingUpgradeData data = selectedBuildingData.GetBuildingUpgradeData(3);
                GameFeature bagSlot = GM.player.GetFeature(Feature.exploreBagSlots);
                if (upgradeID != 3 || upgrade.level >= data.maxLevel)
                    upgradeEffectText[3].text = bagSlot.level.ToString("n0");                    
                else
                    upgradeEffectText[3].text = bagSlot.level.ToString() + "<color=green> >> " + (bagSlot.level + 1).ToString() + "</color>"; 
            }

            upgrade = selectedBuilding.GetBuildingUpgrade(4);
            if (upgrade.level >= 0)
            {                
                BuildingUpgradeData data = selectedBuildingData.GetBuildingUpgradeData(4);
                GameFeature consumeSlot = GM.player.GetFeature(Feature.consumableSlots);
                GameFeature matSlot = GM.player.GetFeature(Feature.materialSlots);
                if (upgradeID != 4 || upgrade.level >= data.maxLevel)
                    upgradeEffectText[4].text = consumeSlot.level.ToString() + " | " + matSlot.level.ToString();

                else
                    upgradeEffectText[4].text = consumeSlot.level.ToString() + " | " + matSlot.level.ToString() + "<color=green> >> " + (consumeSlot.level + 1).ToString() + " | " + (matSlot.level + 2).ToString() + "</color>";
            }

        }
        else if (selectedBuilding.id == 500)  // Foreman Quarters
        {
            if (selectedBuilding.level <= 0)
            {
                upgradeEffectImage[0].sprite = questionMark;
                upgradeEffectText[1].text = "???";
                upgradeEffectImage[0].sprite = questionMark;
                upgradeEffectText[2].text = "???";
            }
            else
            {
                // For a built Foreman Quarters, slot 0 shows maximum workers and slot 1 worker
                // generation time, with level texts from upgrades 0 and 1.
                BuildingUpgrade upgrade = selectedBuilding.GetBuildingUpgrade(0);
                BuildingUpgradeData data = selectedBuildingData.GetBuildingUpgradeData(0);
                upgradeEffectImage[0].sprite = data.upgradeEffectImage;
                GM.tooltipPopup.tooltips[upgradeEffectImage[0].name] = data.upgradeEffectDesc;
                upgradeLevelText[0].text = upgrade.level.ToString("n0");

                upgrade = selectedBuilding.GetBuildingUpgrade(1);
                upgradeEffectImage[1].sprite = Resources.Load<Sprite>("Icons/UI/Timer");
                GM.tooltipPopup.tooltips[upgradeEffectImage[1].name] = "Worker Generation Time";
                upgradeLevelText[1].text = upgrade.level.ToString("n0");

                // No preview for upgrade 5, -1 or no selection; otherwise the maximum workers for
                // the selected upgradeID and the gain time computed with its true argument follow
                // in green.
                if (upgradeID == 5 || upgradeID == -1 || upgradeSelected == false)
                {
                    upgradeEffectText[0].text = GM.player.GetMaxWorkers(GM, -1).ToString("n0");
                    upgradeEffectText[1].text = DisplayConversions.FormatTimeLeft(selectedBuilding.DetermineWorkerGainTime(GM, false));
                }
                else
                {
                    upgradeEffectText[0].text = GM.player.GetMaxWorkers(GM, -1).ToString() + "<color=green> >> " + GM.player.GetMaxWorkers(GM, upgradeID).ToString() + "</color>";
                    upgradeEffectText[1].text = DisplayConversions.FormatTimeLeft(selectedBuilding.DetermineWorkerGainTime(GM, false)) + "<color=green> >> " + DisplayConversions.FormatTimeLeft(selectedBuilding.DetermineWorkerGainTime(GM, true)) + "</color>";
                }


            }


            // Slots 2 to 4 are always hidden for building 500.
            for (int j = 2; j < 5; j++)
            {
                CustomFunctions.HideObject(upgradeEffectImage[j].gameObject, 0);
                upgradeEffectText[j].text = "";
            }

        }

    }

    public void UpdateRightSideManageBuildingPanel(bool upgradeSelected, int upgradeID)
    {
        // Ids 5 and above skip the selection and cost section and only redraw the buttons;
        // ShowManageBuildingPanel passes 19 this way.
        if (upgradeID < 5)
        {
            // Until upgrade 5 reaches level 5, button 4 stands for it: with upgrade 5 at level 3,
            // picking upgrade 4 selects upgrade 5 instead.
            if (selectedBuilding.GetBuildingUpgrade(5).level < 5 && upgradeID == 4)
            {
                upgradeID = 5;
            }

            selectedBuildingUpgrade = selectedBuilding.GetBuildingUpgrade(upgradeID);
            selectedBuildingUpgradeData = selectedBuildingData.GetBuildingUpgradeData(upgradeID);
            // The cost is looked up for the next level; null means there is no further level,
            // which hides the button and time and shows the max-level label.
            selectedUpgradeCost = selectedBuildingData.GetUpgradeCost(upgradeID, selectedBuildingUpgrade.level + 1);

            upgradeNameText.text = selectedBuildingUpgradeData.upgradeName;
            upgradeDescText.text = selectedBuildingUpgradeData.upgradeDesc;

            if (selectedUpgradeCost == null)
            {
                upgradeButton.gameObject.SetActive(false);
                timeToCompleteText.gameObject.SetActive(false);
                CustomFunctions.HideObject(upgradeResourcesPanel, 0.25f);
                CustomFunctions.ShowObject(maxLevelLabel.gameObject, 0.25f);
            }
            else
            {
                CustomFunctions.ShowObject(upgradeResourcesPanel, 0.5f);
                CustomFunctions.HideObject(maxLevelLabel.gameObject, 0.25f);
                // The estimate uses the new-construction penalty, counting the build about to
                // start.
                timeToCompleteText.text = DisplayConversions.FormatTimeLeft((float)(selectedUpgradeCost.timeToComplete / CalcOverallBuildSpeedMod(true)));
                bool meetsResources = DisplayResourceCostBoxes(selectedUpgradeCost);
                bool spaceCheck = DisplaySpaceBox();

                UpdateConstructionButton(meetsResources, spaceCheck);

            }


        }

        

        for (int i = 0; i < 5; i++)
        {
            int j = i;
            // Button 4 shows upgrade 5 while it is below level 5, the same rule as the selection
            // above.
            if (i == 4 && selectedBuilding.GetBuildingUpgrade(5).level < 5)
                j = 5;

            BuildingUpgrade upgrade = selectedBuilding.GetBuildingUpgrade(j);
            BuildingUpgradeData data = selectedBuildingData.GetBuildingUpgradeData(j);
            

            if (upgrade != null)
            {
                if (upgrade.level < 0) //Upgrade hasn't been unlocked yet
                {   
                   CustomFunctions.HideObject(upgradeImage[i].gameObject, 0);
                }
                else
                {
                    CustomFunctions.ShowObject(upgradeImage[i].gameObject, 0);
                    // GetComponentsInChildren includes the button's own Image at index 0, so index
                    // 1 is the first child Image, which holds the upgrade icon.
                    upgradeImage[i].GetComponentsInChildren<Image>()[1].sprite = data.upgradeImage;
                    upgradeImage[i].GetComponentInChildren<Button>().interactable = true;
                    upgradeLevelText[i].text = upgrade.level.ToString("n0");

                    if (upgrade.level == data.maxLevel)
                    {
                        upgradeLevelText[i].text += " max";
                    }                    
                }

                // All buttons are reset to white; with a selection the chosen one turns green, and
                // when upgrade 5 was selected button 4 turns green instead.
                if (upgradeSelected == false)
                {                                        
                    upgradeImage[i].color = Color.white;
                }
                else
                {
                    upgradeImage[i].color = Color.white;

                    if (upgradeID == i)
                    {                        
                        upgradeImage[i].color = Color.green;
                    }
                    else if (upgradeID == 5)
                    {
                        upgradeImage[4].color = Color.green;
                    }
                    
                }


            }
            else
            {
                CustomFunctions.HideObject(upgradeImage[i].gameObject, 0);
            }

        }

        
        // Runs last so an upgrade in progress overrides the button layout just drawn.
        SetUpgradesBox(selectedBuilding.isUpgradingNow);
    }

    //Update the resource costs based on an upgrade button being pressed
    public void UpdateUpgradeCosts(int upgradeID)
    {
        // Ignored while the game is not running. The right side runs first because it picks the
        // selected upgrade and cost; the left side then draws the matching preview.
        if (!GM.gameIsRunning)
            return;

        timeToCompleteText.gameObject.SetActive(true);
        // The button and time are shown before the right side runs, which hides them again when
        // the upgrade is at its maximum level.
        upgradeButton.gameObject.SetActive(true);
        
        UpdateRightSideManageBuildingPanel(true, upgradeID);

        if (selectedBuildingData.buildingType == BuildingType.Producer)
        {
            UpdateLeftSideManageBuildingPanel(true, upgradeID, true);
        }
        else
        {
            UpdateLeftSideManageBuildingPanel(true, upgradeID); 
        }
        
    }

    public void UpdateWorkerText()
    {
        // The foreman worker count and icon only appear once the workers feature is unlocked.
        if (workerFeature.unlocked)
        {
            foremanWorkers.text = fortressFeature.assignedWorkers.ToString("n0");
            CustomFunctions.ShowObject(workerImage.gameObject, 0);
            GM.UpdateWorkerHeaderText();            
        }
        else
        {
            CustomFunctions.HideObject(workerImage.gameObject, 0);
        }
    }
    
    //Unlocks a building
    public void UnlockBuilding(Building building, BuildingData buildingData)
    {        
        // Unlocks the building, announces it and reloads its slot; the building must already sit
        // in a slot, since GetBuildingSlot's result is used directly.
        building.Unlock();
        GM.PopUpBox(buildingData.buildingName + " has been unlocked! Go construct it right meow!", 3, GM.fortressGroup, 2f, "Icons/UI/exclamation");
        GetBuildingSlot(building).LoadBuilding(building, buildingData);  //This updates it on screen what we just unlocked        
    }

    #endregion
}

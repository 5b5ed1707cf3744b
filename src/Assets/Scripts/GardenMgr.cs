/*
 * Runs the garden screen: it advances plot timers, recomputes the garden's shared multipliers and
 * keeps the garden panels in step with the player's garden data. Update adds up frame time while
 * the game runs. About once a second it passes that time to every plot box and refreshes the open
 * manage panel and the bioengineering header. About every 15.9 seconds it refreshes the XP bar and
 * the bonuses. Button handlers act on selectedPlot, which ShowManagePlotPanel sets, and on
 * selectedPlant, which SelectThisPlantToGrow sets, so those panels must be opened first.
 * UpdateBonuses writes the regrow, prep, harvest and engineering multipliers that the display
 * methods read.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;

public class GardenMgr : MonoBehaviour
{
    /// <summary>
    /// Seconds between fast ticks, which advance the plot boxes and refresh the open manage panel.
    /// </summary>
    readonly public float gardenTickPeriod = 1f;
    /// <summary>
    /// Seconds between slow ticks, which refresh the XP bar and recompute the bonuses.
    /// </summary>
    readonly public float slowGardenTickPeriod = 15.9f;

    public GameManager GM;

    public float gardenTickTime = 0;
    /// <summary>
    /// Starts at 4.3 rather than 0, so the first slow tick comes after about 11.6 seconds of
    /// running time instead of the full 15.9.
    /// </summary>
    public float slowGardenTickTime = 4.3f;
    public Building gardenBuilding;
    public Party gardeningParty;
    /// <summary>
    /// Null while the manage panel is closed; HideManagePlotPanel clears it, and the plot handlers
    /// below dereference it without a check.
    /// </summary>
    public GardenPlot selectedPlot = null;
    /// <summary>
    /// Zero means no plant is chosen; plant ids used here run from 1 upward, as the loop in
    /// SetupOnStartup shows.
    /// </summary>
    public int selectedPlant = 0;
    /// <summary>
    /// Assigned only in the grow branch of ShowManagePlotPanel, and read by the harvest-amount
    /// calls in HarvestSelectedPlot and UpdateManagePlotPanel.
    /// </summary>
    public PlantData selectedPlantData = null;

    [Header("Header plus main screen stuff")]
    public GameFeature gardenFeature;
    public Slider gardenXpBar;
    public TextMeshProUGUI gardenLevelText;
    public Image gardenLevelImage;
    public Image bonusIcon;
    public TextMeshProUGUI gardenerChatText;
    public TextMeshProUGUI workersText;
    public Transform bioengineeringBox;
    public Image nextPlantIcon;
    public TextMeshProUGUI nextPlantDuration;

    [Header("Resource Boxes")]
    public Transform plantBoxContainer;
    /// <summary>
    /// Filled in Start; SetupOnStartup indexes slots 0 to 29, so the container needs at least 30
    /// boxes.
    /// </summary>
    public ResourceBox[] plantBoxes;

    [Header("Garden Plot Boxes")]
    public Transform gardenPlotContainer;
    /// <summary>
    /// Box k is bound to gardenPlots[k]; ShowManagePlotPanel reads index 1, so at least two boxes
    /// are expected.
    /// </summary>
    public GardenPlotBox[] gardenPlotBoxes;

    [Header("Manage Plot Panel")]
    public bool managePlotPanelOpen = false;
    public Transform managePlotPanel;
    public TextMeshProUGUI plotNumberText;
    public Transform prevPlotButton;
    public Transform nextPlotButton;
    public Image currentActivityImage;
    public Button harvestButton;
    public Button replantButton;
    public Button changePlantButton;
    public Button bioEngineerButton;
    public TextMeshProUGUI currentHarvestQtyText;
    public TextMeshProUGUI currentHarvestPerHourText;
    public TextMeshProUGUI currentActivityText;
    public TextMeshProUGUI currentActivityDurationText;
    /// <summary>
    /// This array and the four below are indexed 0 to 4 in ShowManagePlotPanel, one entry per plot
    /// upgrade.
    /// </summary>
    public TextMeshProUGUI[] upgradeLevelText;
    public TextMeshProUGUI[] upgradeCostText;
    public Image[] upgradeImage;
    public TextMeshProUGUI[] upgradeValueText;
    public Button[] upgradeButton;
    public TextMeshProUGUI statsText;

    [Header("Select Plant Panel")]
    public Transform selectPlantPanel;
    public Image selectedPlantImage;
    public Transform selectPlantsButtonContainer;
    public Button[] selectPlantsButtons;
    public TextMeshProUGUI selectedPlantNameText;
    public TextMeshProUGUI selectedPlantGrowthDurationText;
    public TextMeshProUGUI selectedPlantPrepText;
    public TextMeshProUGUI selectedPlantReplantText;
    public TextMeshProUGUI selectedPlantGrowthQtyText;
    public Button plantThisPlantButton;

    [Header("Upgrades Panel")]
    public Transform upgradesPanel;
    public Transform upgradeBoxContainer;
    /// <summary>
    /// Each upgrade page holds 12 slots; ShowUpgradePanel hides the ones it does not fill.
    /// </summary>
    public GardenUpgradeSlot[] gardenUpgradeSlots;
    public TextMeshProUGUI upgradePageText;
    public Button prevUpgradePageButton;
    public Button nextUpgradePageButton;

    /// <summary>
    /// Zero-based; ShowUpgradePanel shows it plus one.
    /// </summary>
    public int currentUpgradePage = 0;
    public int totalUpgradePages = 1;

    [Header("Saved Values")]
    public double indivEnginneringEffectMultiple = 1;
    /// <summary>
    /// Zero when no unlocked plot is bioengineering, and SetBioengineeringHeader hides the header
    /// in that case.
    /// </summary>
    public double engineeringEffectMult = 1;
    /// <summary>
    /// Used as a divisor in the replant countdown in UpdateManagePlotPanel.
    /// </summary>
    public double regrowRedutionMult = 1;
    /// <summary>
    /// Used as a divisor in the preparation countdown in UpdateManagePlotPanel.
    /// </summary>
    public double prepRedutionMult = 1;
    public double gardenHarvestAmountMult = 1;

    private void Start()
    {
        // These arrays follow hierarchy order, and that order sets which box matches which plant,
        // plot or page slot. With the default overload they skip inactive objects, so the children
        // must be active when Start runs.
        plantBoxes = plantBoxContainer.GetComponentsInChildren<ResourceBox>();
        gardenPlotBoxes = gardenPlotContainer.GetComponentsInChildren<GardenPlotBox>();
        // Button k in this array stands for plant id k+1 in ShowSelectPlantPlanel.
        selectPlantsButtons = selectPlantsButtonContainer.GetComponentsInChildren<Button>();
        gardenUpgradeSlots = upgradeBoxContainer.GetComponentsInChildren<GardenUpgradeSlot>();
    }

    /// <summary>
    /// Binds the feature, building and party from the loaded player, attaches each plot box to its
    /// plot, and sets up the 30 plant resource boxes. It then counts the upgrade pages and
    /// refreshes the worker text, XP bar, bonuses, next-plant icon and chat text. It needs Start's
    /// arrays and GM.player to be ready.
    /// </summary>
    public void SetupOnStartup()
    {

        gardenFeature = GM.player.GetFeature(Feature.garden);

        gardenBuilding = GM.player.GetBuilding(48);
        gardeningParty = GM.heroManager.GetParty(Activities.garden);

        //Load the garden plots and set them up
        int i = 0;
        foreach (var box in gardenPlotBoxes)
        {
            // Requires gardenPlots to have at least as many entries as there are plot boxes.
            box.LoadGardenPlot(GM.player.garden.gardenPlots[i]);
            i++;
        }

        //Load all the garden's resource boxes
        for (i = 1; i <= 30; i++)
        {
            // Plant id i goes into box i-1, so ids 1 to 30 fill slots 0 to 29.
            PlantData tempPlant = PlantData.GetPlantData(i);
            plantBoxes[i - 1].AssignResource(GM.player.GetResource(tempPlant.type));
            // The Image is renamed per plant type, so the tooltip dictionary entry on the next
            // line has a distinct key for each box.
            plantBoxes[i - 1].GetComponentInChildren<Image>().name = tempPlant.type.ToString() + "ResBoxImage";

            GM.tooltipPopup.tooltips[plantBoxes[i - 1].GetComponentInChildren<Image>().name] = "<size=20>" + tempPlant.displayName + "</size>";
            // With highestUnlockedPlant 3, boxes 0 to 2 are shown and marked not hideable, and
            // boxes 3 to 29 are hidden.
            if (i > GM.player.garden.highestUnlockedPlant)
            {
                plantBoxes[i - 1].HideThis();
            }
            else
            {
                plantBoxes[i - 1].hideable = false;
                plantBoxes[i - 1].ShowThis();
            }
        }

        //garden upgrade panel pages
        totalUpgradePages = System.Convert.ToInt16(Math.Ceiling(GardenUpgradeData.GetUpgradeIdList().Count / 12f));

        // Amount 0 changes no worker count; the call only refreshes the worker text and the
        // bonuses.
        AdjustWorkers(0);
        UpdateGardenXpBar();
        UpdateBonuses();

        SetNextPlantImage();
        UpdateGardenChat("none");
    }

    private void Update()
    {
        // Returns before the timers are touched, so they stay frozen while the garden is locked.
        if (!gardenFeature.unlocked)
        {
            return;
        }

        // Time builds up only while the game runs, but the tick checks below still run each frame.
        if (GM.gameIsRunning)
        {
            gardenTickTime += Time.deltaTime;
            slowGardenTickTime += Time.deltaTime;
        }

        if (gardenTickTime >= gardenTickPeriod)
        {
            foreach (GardenPlotBox gpb in gardenPlotBoxes)
            {
                // Each box gets the whole amount gathered since the last tick, which can be more
                // than 1 second after a long frame. The timer then resets to 0 rather than
                // subtracting the period, so any overshoot goes to the plots instead of carrying
                // over.
                gpb.UpdateBox(gardenTickTime);
            }

            // The manage panel is refreshed only while it is open and the garden tab is showing;
            // while it is open, selectedPlot is not null.
            if (managePlotPanelOpen && GM.currentTab == GM.gardenGroup)
            {
                UpdateManagePlotPanel();
            }

            SetBioengineeringHeader();

            gardenTickTime = 0;
        }

        if (slowGardenTickTime >= slowGardenTickPeriod)
        {
            //Bonus updat
            UpdateGardenXpBar();
            UpdateBonuses();

            slowGardenTickTime = 0;
        }
    }

    /// <summary>
    /// An amount of 1 adds a worker only if one is available, and -1 removes one only if any are
    /// assigned. Any other value, such as 0, just refreshes the text, the bonuses and the shared
    /// worker header.
    /// </summary>
    public void AdjustWorkers(int amount)
    {
        if (amount == 1)
        {
            if (GM.player.GetAvailableWorkers(GM) > 0)
            {
                gardenFeature.assignedWorkers++;
            }

        }
        else if (amount == -1 && gardenFeature.assignedWorkers > 0)
        {
            gardenFeature.assignedWorkers--;
        }

        workersText.text = gardenFeature.assignedWorkers.ToString("n0");

        UpdateBonuses();
        GM.UpdateWorkerHeaderText();
    }

    /// <summary>
    /// Steps one page and wraps at both ends. With 3 pages, forward from page 2 goes to 0 and back
    /// from page 0 goes to 2. Max keeps the page at 0 when there are no pages. The panel is then
    /// redrawn for the new page.
    /// </summary>
    public void ChangeUpgradePage(int direction)
    {
        if (direction > 0)
        {
            if (currentUpgradePage < totalUpgradePages - 1)
            {
                currentUpgradePage++;
            }
            else
            {
                currentUpgradePage = 0;
            }

        }
        else
        {
            if (currentUpgradePage > 0)
            {
                currentUpgradePage--;
            }
            else
            {
                currentUpgradePage = Math.Max(totalUpgradePages - 1, 0);
            }
        }
        ShowUpgradePanel();
    }

    /// <summary>
    /// Writes six newline-separated values into one text, in the order of the list in the comment
    /// below. The two times are in seconds and formatted to two units. Requires selectedPlot to be
    /// set.
    /// </summary>
    public void DisplayPlotStats()
    {
        // #harvests, #grown total, #replants, largest harvest, longest HarvestRecord, total time bioengineering
        int totalHarvests = System.Convert.ToInt32(selectedPlot.metrics.GetMetricValue(MetricType.totalHarvests));
        double totalPlants = selectedPlot.GetTotalPlantsGrown();
        // The replant figure is the number of entries in the plot's plantsGrown collection.
        int replants = selectedPlot.plantsGrown.Count;
        double largestHarvest = selectedPlot.metrics.GetMetricValue(MetricType.largestHarvest);
        double longestHarvest = selectedPlot.metrics.GetMetricValue(MetricType.longestHarvest);
        double bioengineerTime = selectedPlot.metrics.GetMetricValue(MetricType.bioengineeringTime);

        statsText.text = totalHarvests.ToString("n0") + "\n" +
                        totalPlants.ToString("n0") + "\n" +
                        replants.ToString("n0") + "\n" +
                        largestHarvest.ToString("n0") + "\n" +
                        DisplayConversions.FormatTime_D_H_M_S((float)longestHarvest, 2) + "\n" +
                        DisplayConversions.FormatTime_D_H_M_S((float)bioengineerTime, 2);
    }

    /// <summary>
    /// Does nothing unless the plot is growing and has more than zero to harvest. Quick mode
    /// harvests and replants at once without redrawing the panel. Normal mode harvests and then
    /// redraws the panel, so the buttons reflect the plot's new state.
    /// </summary>
    public void HarvestSelectedPlot(bool quick)
    {
        // button calls this

        if (selectedPlot.currentActivity != GardenPlotFunction.grow)
        {
            return;
        }

        if (selectedPlot.GetCurrentHarvestAmount(GM, selectedPlantData) <= 0)
        {
            return;
        }

        // Update Multipliers before harvest
        UpdateBonuses();

        if (!quick)
        {
            selectedPlot.Harvest(GM);
            ShowManagePlotPanel(selectedPlot);
        }
        else
        {
            selectedPlot.Harvest(GM);
            selectedPlot.Replant(GM);
        }


        // Every box is refreshed, not only the selected one.
        foreach (GardenPlotBox gpb in gardenPlotBoxes)
        {
            gpb.SetNewPlotActivity();
        }
        UpdateGardenXpBar();
    }

    /// <summary>
    /// Closes the panel and clears the selection. Because managePlotPanelOpen becomes false, Update
    /// stops calling UpdateManagePlotPanel, which would dereference the cleared plot.
    /// </summary>
    public void HideManagePlotPanel()
    {
        CustomFunctions.HideObject(managePlotPanel.gameObject);
        managePlotPanelOpen = false;
        selectedPlot = null;
        // The hint box appears only the first time, because the hint is marked complete right
        // after it is shown.
        Hint hint = GM.player.GetHint(65);
        if (!hint.completed)
        {
            GM.GenerateHintBox(ArrowDirection.upRight, 242, -142, "Now you want to see about upgrades?  Let's learn about trolls!", "Click\nHere");
            hint.CompleteHint();
        }
        UpdateGardenChat("none");
    }

    /// <summary>
    /// Resets the chosen plant to 0 and switches the chat back to the manage text, since the manage
    /// panel is still behind this one.
    /// </summary>
    public void HideSelectPlantPanel()
    {
        CustomFunctions.HideObject(selectPlantPanel.gameObject);
        selectedPlant = 0;
        UpdateGardenChat("manage");
    }

    public void HideUpgradesPanel()
    {
        CustomFunctions.HideObject(upgradesPanel.gameObject);
        UpdateGardenChat("none");
    }

    /// <summary>
    /// Moves to the unlocked plot whose id is one higher. If none exists, it wraps to the plot in
    /// box 0; for example, with plots 0 to 2 unlocked, moving on from plot 2 returns to plot 0.
    /// </summary>
    public void NextPlot()
    {
        foreach (GardenPlotBox box in gardenPlotBoxes)
        {
            if (box.gardenPlot.unlocked && box.gardenPlot.id == selectedPlot.id + 1)
            {
                ShowManagePlotPanel(box.gardenPlot);
                return;
            }
        }

        ShowManagePlotPanel(gardenPlotBoxes[0].gardenPlot);
        return;
    }

    /// <summary>
    /// Picking the plant that is already on the plot just replants it. Any other plant first
    /// harvests a growing crop, then resets the consecutive harvest count and puts the plot into
    /// the preparation state. Panels and all plot boxes are refreshed afterwards.
    /// </summary>
    public void PlantThisPlant()
    {
        if (selectedPlot.currentlyGrowing == selectedPlant)
        {
            // just replanting
            selectedPlot.Replant(GM);
        }
        else
        {
            if (selectedPlot.currentActivity == GardenPlotFunction.grow)
            {
                //harvest prior plant if relevant
                selectedPlot.Harvest(GM);
            }

            //transitioning from bioengineering to growing
            selectedPlot.consecutiveHarvestCount = 0;
            selectedPlot.currentlyGrowing = selectedPlant;
            selectedPlot.currentActivity = GardenPlotFunction.transition;
            // For example, a plant with a 3600-second minimum growth gets 2400 seconds of
            // preparation. UpdateManagePlotPanel shows this time divided by prepRedutionMult and
            // multiplied by upgrade 3.
            selectedPlot.duration = PlantData.GetPlantData(selectedPlant).minimumGrowthDuration / 1.5f; // give a 2/3 cut for growth cycle
        }
        HideSelectPlantPanel();
        ShowManagePlotPanel(selectedPlot);
        UpdateAllPlotActivities();

        Hint hint = GM.player.GetHint(64);
        if (!hint.completed)
        {
            GM.GenerateHintBox(ArrowDirection.upRight, 378, -114, "Feel free to look around this panel a bit then click here to close this panel", "Click\nHere");
            hint.CompleteHint();
        }
    }

    /// <summary>
    /// Goes to the plot in box id-1, which relies on box index matching plot id. From plot 0 it
    /// wraps to the last unlocked plot by finding the first locked plot and taking the box just
    /// before it.
    /// </summary>
    public void PreviousPlot()
    {
        if (selectedPlot.id > 0)
        {
            ShowManagePlotPanel(gardenPlotBoxes[selectedPlot.id - 1].gardenPlot);
        }
        else
        {
            foreach (GardenPlotBox box in gardenPlotBoxes)
            {
                if (!box.gardenPlot.unlocked)
                {
                    ShowManagePlotPanel(gardenPlotBoxes[box.gardenPlot.id - 1].gardenPlot);
                    return;
                }
            }
        }


        return;
    }

    public void Replant()
    {
        selectedPlot.Replant(GM);
        ShowManagePlotPanel(selectedPlot);
        UpdateAllPlotActivities();
    }

    /// <summary>
    /// Fills the preview for plant plantID using the selected plot's upgrades, so the manage panel
    /// must have set selectedPlot first. It also enables the plant button, which
    /// ShowSelectPlantPlanel had disabled.
    /// </summary>
    public void SelectThisPlantToGrow(int plantID)
    {
        selectedPlant = plantID;
        PlantData tempPlant = PlantData.GetPlantData(plantID);
        selectedPlantImage.sprite = Resources.Load<Sprite>("Icons/Resources/" + tempPlant.type.ToString());
        selectedPlantImage.color = Color.white;
        selectedPlantNameText.text = tempPlant.displayName;
        selectedPlantGrowthDurationText.text = DisplayConversions.FormatTime_D_H_M_S(tempPlant.minimumGrowthDuration, 2);
        // Upgrade 3 of the plot feeds both the effective replant time and the effective prep time,
        // together with the shared reduction multipliers.
        selectedPlantReplantText.text = DisplayConversions.FormatTime_D_H_M_S(PlantData.GetEffectiveReplantTime(plantID, regrowRedutionMult, selectedPlot.GetUpgradeValue(3)), 2);
        selectedPlantPrepText.text = DisplayConversions.FormatTime_D_H_M_S(PlantData.GetEffectivePrepTime(plantID, prepRedutionMult, selectedPlot.GetUpgradeValue(3)), 2);
        // Preview quantity is base growth times the harvest multiplier times the plot's upgrade 0
        // value; for example 10 × 1.5 × 2 shows 30.
        selectedPlantGrowthQtyText.text = (tempPlant.baseGrowthAmount * (gardenHarvestAmountMult) * (selectedPlot.GetUpgradeValue(0))).ToString("n0");
        plantThisPlantButton.interactable = true;

        Hint hint = GM.player.GetHint(63);
        if (!hint.completed)
        {
            GM.GenerateHintBox(ArrowDirection.left, 24, -188, "This shows you the minimum amount of time needed to harvest plants.  After this time, the amount you can harvest will gradually increase.", "Look\nHere", 224);
            hint.CompleteHint();
        }
    }

    /// <summary>
    /// Hidden whenever the combined engineering multiplier is exactly zero, which includes having
    /// no bioengineering plots.
    /// </summary>
    public void SetBioengineeringHeader()
    {
        if (engineeringEffectMult == 0)
        {
            bioengineeringBox.gameObject.SetActive(false);
            return;
        }
        bioengineeringBox.gameObject.SetActive(true);
        // One unit of remaining effort counts as 3600 seconds at multiplier 1. For example, 2
        // units at multiplier 4 show 1800 seconds left.
        nextPlantDuration.text = DisplayConversions.FormatTime_D_H_M_S((float)GM.player.garden.engineeringEffortLeft * 3600f / (float)GM.gardenMgr.engineeringEffectMult, 2) + " left";
    }

    /// <summary>
    /// Makes plot the selection and sets the panel's static parts from its state: the activity icon
    /// and text, the harvest, replant and bioengineer buttons, the five upgrade rows and the stats.
    /// It then calls UpdateManagePlotPanel for the time-dependent texts. Other handlers call it
    /// again to bring the panel back in step after changing a plot.
    /// </summary>
    public void ShowManagePlotPanel(GardenPlot plot)
    {
        CustomFunctions.ShowObject(managePlotPanel.gameObject);
        managePlotPanelOpen = true;
        selectedPlot = plot;

        // The previous and next buttons appear only once the second plot is unlocked.
        if (!gardenPlotBoxes[1].gardenPlot.unlocked)
        {
            prevPlotButton.gameObject.SetActive(false);
            nextPlotButton.gameObject.SetActive(false);
        }
        else
        {
            prevPlotButton.gameObject.SetActive(true);
            nextPlotButton.gameObject.SetActive(true);
        }

        plotNumberText.text = "Plot # " + (plot.id + 1).ToString();

        switch (selectedPlot.currentActivity)
        {
            case GardenPlotFunction.engineer:
                // A bioengineering plot shows the next plant to unlock, highestUnlockedPlant + 1,
                // drawn in black.
                currentActivityImage.sprite = Resources.Load<Sprite>("Icons/Resources/" + PlantData.GetPlantData(GM.player.garden.highestUnlockedPlant + 1).type.ToString());
                currentActivityImage.color = Color.black;
                currentActivityText.text = "Bioengineering";
                harvestButton.interactable = false;
                replantButton.interactable = false;
                bioEngineerButton.interactable = false;
                break;
            case GardenPlotFunction.grow:
                // This is the only place selectedPlantData is refreshed, so harvest amounts are
                // read against the plant of the plot most recently opened in the grow state.
                selectedPlantData = PlantData.GetPlantData(selectedPlot.currentlyGrowing);

                currentActivityImage.sprite = Resources.Load<Sprite>("Icons/Resources/" + PlantData.GetPlantData(selectedPlot.currentlyGrowing).type.ToString());
                currentActivityImage.color = Color.white;
                currentActivityText.text = "Growing";
                if (selectedPlot.GetCurrentHarvestAmount(GM, selectedPlantData) <= 0)
                {
                    harvestButton.interactable = false;
                    replantButton.interactable = false;
                }
                else
                {
                    harvestButton.interactable = true;
                    replantButton.interactable = true;
                }
                break;
            case GardenPlotFunction.none:
                currentActivityImage.color = Color.clear;
                currentActivityText.text = "Idle";
                harvestButton.interactable = false;
                // An idle plot can be replanted only if it has grown a plant before, meaning
                // currentlyGrowing is above 0.
                if (selectedPlot.currentlyGrowing > 0)
                {
                    replantButton.interactable = true;
                }
                else
                {
                    replantButton.interactable = false;
                }
                bioEngineerButton.interactable = true;
                break;
            case GardenPlotFunction.replant:
                currentActivityImage.sprite = Resources.Load<Sprite>("Icons/Resources/" + PlantData.GetPlantData(selectedPlot.currentlyGrowing).type.ToString());
                currentActivityImage.color = Color.gray;
                currentActivityText.text = "Replanting";
                harvestButton.interactable = false;
                replantButton.interactable = false;
                bioEngineerButton.interactable = true;
                break;
            case GardenPlotFunction.transition:
                currentActivityImage.sprite = Resources.Load<Sprite>("Icons/Resources/" + PlantData.GetPlantData(selectedPlot.currentlyGrowing).type.ToString());
                currentActivityImage.color = Color.gray;
                currentActivityText.text = "Preparing Plot";
                harvestButton.interactable = false;
                replantButton.interactable = false;
                bioEngineerButton.interactable = true;
                break;
            default:
                break;
        }

        // Each plot has five upgrades, shown in the five row arrays.
        for (int i = 0; i < 5; i++)
        {
            //upgrades
            upgradeLevelText[i].text = "LV " + selectedPlot.upgrades[i].ToString("n0");

            upgradeValueText[i].text = selectedPlot.GetUpgradeDisplayValue(i);
            // The icon goes black when the resource this upgrade needs belongs to a plant tier
            // above the highest unlocked plant.
            if (selectedPlot.GetUpgradeResourceTierRequired(i) > GM.player.garden.highestUnlockedPlant)
            {
                upgradeImage[i].color = Color.black;
                upgradeButton[i].interactable = false;
            }
            else
            {
                upgradeImage[i].color = Color.white;
            }
            // The cost is built as a Resource so the same object drives the affordability check,
            // the icon and the amount text.
            double amount = selectedPlot.GetUpgradeResourceCost(i);
            Resource upgradeCost = new Resource(selectedPlot.GetUpgradeResourceRequired(i), amount);
            if (GM.player.CanAffordResource(upgradeCost))
            {
                upgradeButton[i].interactable = true;
            }
            else
            {
                upgradeButton[i].interactable = false;
            }
            upgradeImage[i].sprite = Resources.Load<Sprite>("Icons/Resources/" + upgradeCost.type.ToString());
            upgradeCostText[i].text = upgradeCost.amount.ToString("n0");
        }

        DisplayPlotStats();

        // Fills the countdown and harvest texts; Update then refreshes them every fast tick while
        // the panel stays open.
        UpdateManagePlotPanel();

        Hint hint = GM.player.GetHint(61);
        if (!hint.completed)
        {
            GM.GenerateHintBox(ArrowDirection.down, 100, 23, "This is the manage plot panel.  These are upgrades that each plot has.  Use plants you've harvested to upgrade plots.", "Look\nHere", 223);
            hint.CompleteHint();
        }
        UpdateGardenChat("manage");
    }

    /// <summary>
    /// Shows the icon of the next plant to bioengineer, highestUnlockedPlant + 1.
    /// </summary>
    public void SetNextPlantImage()
    {
        PlantData tempPlant = PlantData.GetPlantData(GM.player.garden.highestUnlockedPlant + 1);
        nextPlantIcon.sprite = Resources.Load<Sprite>("Icons/Resources/" + tempPlant.type.ToString());
    }

    /// <summary>
    /// Enables one button per unlocked plant, so button k is active when plant k+1 is unlocked. It
    /// clears the preview and disables the plant button until SelectThisPlantToGrow chooses a
    /// plant.
    /// </summary>
    public void ShowSelectPlantPlanel()
    {
        CustomFunctions.ShowObject(selectPlantPanel.gameObject);
        //garden box unlocking

        int i = 1;
        foreach (Button button in selectPlantsButtons)
        {
            if (i > GM.player.garden.highestUnlockedPlant)
            {
                button.interactable = false;
            }
            else
            {
                button.interactable = true;
            }
            i++;
        }
        selectedPlantImage.color = Color.clear;
        selectedPlantNameText.text = "<no plant selected>";
        selectedPlantPrepText.text = "";
        selectedPlantGrowthDurationText.text = "";
        selectedPlantReplantText.text = "";
        selectedPlantGrowthQtyText.text = "";
        plantThisPlantButton.interactable = false;

        Hint hint = GM.player.GetHint(62);
        if (!hint.completed)
        {
            GM.GenerateHintBox(ArrowDirection.left, 139, -7, "Your only choice right now is grow cobbed corn.  Click here", "Click\nHere");
            hint.CompleteHint();
        }
        UpdateGardenChat("select");
    }

    /// <summary>
    /// Shows one page of up to 12 upgrade slots. It skips currentUpgradePage × 12 ids, so page
    /// index 1 starts at the 13th id. Page buttons are disabled only when there is exactly one
    /// page.
    /// </summary>
    public void ShowUpgradePanel()
    {
        CustomFunctions.ShowObject(upgradesPanel.gameObject);
        if (totalUpgradePages == 1)
        {
            prevUpgradePageButton.interactable = false;
            nextUpgradePageButton.interactable = false;
            upgradePageText.text = "";
        }
        else
        {
            prevUpgradePageButton.interactable = true;
            nextUpgradePageButton.interactable = true;
            upgradePageText.text = "Page " + (currentUpgradePage + 1).ToString();
        }

        var upgradeIDs = GardenUpgradeData.GetUpgradeIdList();

        int i = 0;
        int skipAmount = (currentUpgradePage * (12));
        int skippedCount = 0;

        foreach (int upgradeID in upgradeIDs)
        {
            GardenUpgradeData upgradeData = GardenUpgradeData.GetGardenUpgradeData(upgradeID);
            GardenUpgrade upgrade = GM.player.garden.GetGardenUpgrade(upgradeID);

            // A missing upgrade entry is created and stored in the player's garden. Because the
            // loop breaks once 12 slots are filled, only ids up to the end of the current page are
            // created here.
            if (upgrade == null)
            {
                upgrade = new GardenUpgrade(upgradeData);
                GM.player.garden.gardenUpgrades.Add(upgrade);
            }
            if (skippedCount >= skipAmount)
            {
                gardenUpgradeSlots[i].gameObject.SetActive(true);

                gardenUpgradeSlots[i].LoadUpgrade(upgrade, upgradeData);
                i++;
                if (i == 12)
                {
                    break;
                }
            }

            skippedCount++;
        }

        // Hides the unused slots; with 15 upgrade ids, page index 1 fills 3 slots and hides the
        // other 9.
        while (i < 12)
        {
            gardenUpgradeSlots[i].gameObject.SetActive(false);
            i++;
        }    //hide the rest of the upgrade slots

        Hint hint = GM.player.GetHint(66);
        if (!hint.completed)
        {
            GM.GenerateHintBox(ArrowDirection.none, 0, 0, "The plants in your garden attract trolls.  Feed trolls the appropriate plant to increase the upgrade they provide you.  Simple!", "Click\nHere");
            hint.CompleteHint();
        }
        UpdateGardenChat("trolls");
    }

    /// <summary>
    /// A growing crop is harvested before the plot switches to bioengineering. All boxes and the
    /// panel are then refreshed. engineeringEffectMult is not recomputed here; it counts this plot
    /// at the next UpdateBonuses call.
    /// </summary>
    public void StartEngineering()
    {
        if (selectedPlot.currentActivity == GardenPlotFunction.grow)
        {
            // if player was growing, harvest the remaining amount
            selectedPlot.Harvest(GM);
        }

        selectedPlot.StartEngineering();

        //update all idle / growing to engineering
        UpdateAllPlotActivities();

        ShowManagePlotPanel(selectedPlot);
    }

    public void UpdateAllPlotActivities()
    {
        foreach (GardenPlotBox box in gardenPlotBoxes)
        {
            box.SetNewPlotActivity();
        }
    }

    /// <summary>
    /// Combines the garden level, assigned workers, party effect and hero talents into the shared
    /// multipliers, and writes them into the bonus tooltip. engineeringEffectMult is reset to zero
    /// and rebuilt from the plots on each call.
    /// </summary>
    public void UpdateBonuses()
    {
        // For example, garden level 20 gives 1.2.
        double talentBonus = 1 + gardenFeature.level * 0.01; //+1% harvest per level
        double assignedWorkerBonus = gardenFeature.GetWorkerBonus(0.02, GM); //+2% speed per worker assigned
        double partyBonus = gardeningParty.CalculatePartyEffect();
        double talentEffect = GM.player.TalentBonusRollUp(gardeningParty.heroes, 128, 1, 1);
        // The party's talent multiplier and the all-heroes multiplier add together rather than
        // multiply: 1.1 and 1.2 give 1.3.
        talentEffect += GM.player.TalentBonusRollUp(GM.player.heroes, 128, 0, 1) - 1d;
        engineeringEffectMult = 0;

        foreach (GardenPlot plot in GM.player.garden.gardenPlots)
        {
            if (plot.unlocked && plot.currentActivity == GardenPlotFunction.engineer)
            {
                // Sums upgrade 2 over unlocked bioengineering plots; two such plots with values
                // 1.5 and 2 give 3.5 before the other factors apply.
                engineeringEffectMult += 1d * plot.GetUpgradeValue(2);
            }
        }

        double globalEngineerBoost = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.gardenEngineeringSpeed, GM).calcMultValue;

        double buildingBoostMult = 1; //bioengineering multiple boost
        // Building upgrades 1, 2 and 3 apply only once their level is above 0; below that their
        // factor stays at 1.
        if (gardenBuilding.GetBuildingUpgrade(1).level > 0)
        {
            buildingBoostMult = gardenBuilding.GetBuildingUpgrade(1).effectAmount;
        }
        // The plot total gets every factor except the building boost, which only the per-plot
        // multiple on the next line includes.
        engineeringEffectMult = engineeringEffectMult * assignedWorkerBonus * partyBonus * talentBonus * globalEngineerBoost * talentEffect;
        indivEnginneringEffectMultiple = buildingBoostMult * globalEngineerBoost * talentBonus * assignedWorkerBonus * partyBonus * talentEffect;

        double buildingReplantMult = 1;
        if (gardenBuilding.GetBuildingUpgrade(3).level > 0)
        {
            buildingReplantMult = gardenBuilding.GetBuildingUpgrade(3).effectAmount;
        }
        // The same building upgrade 3 factor feeds both the regrow and the prep multipliers.
        regrowRedutionMult =
            GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.gardenReplantTime, GM).calcMultValue *
            buildingReplantMult * talentBonus * assignedWorkerBonus * partyBonus * talentEffect;

        prepRedutionMult =
            GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.gardenPrepTime, GM).calcMultValue *
            buildingReplantMult * talentBonus * assignedWorkerBonus * partyBonus * talentEffect;

        // The harvest multiplier leaves out the worker and party bonuses used in the others.
        gardenHarvestAmountMult =
            GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.gardenHarvestAmount, GM).calcMultValue *
            talentBonus * talentEffect;
        if (gardenBuilding.GetBuildingUpgrade(2).level > 0)
        {
            gardenHarvestAmountMult *= gardenBuilding.GetBuildingUpgrade(2).effectAmount;
        }

        // The tooltip key is the bonus icon's object name, so that name must stay the same for the
        // tooltip to show.
        GM.tooltipPopup.tooltips[bonusIcon.name] =  
             "<size=16>Bioengineering Speed Mult: " + indivEnginneringEffectMultiple.ToString("n2") + "x</size>\n\n" +
             "<size=16>Harvest Qty Mult: " + gardenHarvestAmountMult.ToString("n2") + "x</size>\n\n" +
             "<size=16>Plot Preparation Speed Mult: " + prepRedutionMult.ToString("n2") + "x</size>\n\n" +
             "<size=16>Regrow Prep Speed Mult: " + regrowRedutionMult.ToString("n2") + "x</size>";
    }

    /// <summary>
    /// Any mode other than the four listed leaves the current text unchanged.
    /// </summary>
    public void UpdateGardenChat(string whichMode)
    {
        switch (whichMode)
        {
            case "none":
                gardenerChatText.text = "Welcome to my garden!  Grow plants you've already unlocked here or bioengineer new ones to grow.\n\n" +
                    "Plants can be used to upgrade the garden plots below or to feed the trolls that have come to the garden to acquire boosts.\n\n" +
                    "Gaining garden levels (among other things)\nwill cause new trolls to appear";
                break;
            case "manage":
                gardenerChatText.text = "Each plot can either grow plants or bioengineer new plants.  You can harvest plants once they have been growing for 1 growth cycle.\n\n" +
                    "Replanting the same plant takes much less time, but will yield fewer plants after each replant\n\n" +
                    "Multiple plots can combine their efforts to\nbioengineer plants";
                break;
            case "trolls":
                gardenerChatText.text = "Feeding a troll will increase the amount of the bonus that the troll gives you.  Trolls that haven't been fed yet provide no bonus.\n\n" +
                    "New trolls will show up almost every time the" +
                    " garden gains a level up to a point.  There are several\nother ways trolls may find their way here, try\nto catch them all!";
                break;
            case "select":
                gardenerChatText.text = "Select a plant to see how long the growth cycle, initial preparation, and replant times are, as well as the base amount grown in 1 cycle.\n\n" +
                    "These values are based on the curent selected plot, so they could be different for another plot with different upgrades.";
                break;
            default:
                break;
        }
    }

    public void UpdateGardenXpBar()
    {
        // Fills the bar between the XP totals for the last and next level, using the current XP.
        CustomFunctions.SetExpBar(gardenXpBar, gardenFeature.XPforLastLevel, gardenFeature.XPforNextLevel, gardenFeature.XP);

        gardenLevelText.text = gardenFeature.level.ToString("n0");
    }

    /// <summary>
    /// Refreshes the texts that change over time for the selected plot's current activity. Update
    /// calls it every fast tick while the panel is open, so it must not be called with selectedPlot
    /// null.
    /// </summary>
    public void UpdateManagePlotPanel()
    {
        switch (selectedPlot.currentActivity)
        {
            case GardenPlotFunction.engineer:
                currentHarvestQtyText.text = "";
                currentHarvestPerHourText.text = "";
                currentActivityDurationText.text = "";
                break;
            case GardenPlotFunction.grow:
                double harvestSize = selectedPlot.GetCurrentHarvestAmount(GM, selectedPlantData);
                // Rate is the current harvest over the growth time so far in hours: 120 plants
                // after 1800 seconds shows 240.0 / hr.
                double harvestPerHour = harvestSize / (selectedPlot.duration / 3600f);
                currentHarvestQtyText.text = harvestSize.ToString("n0");
                currentHarvestPerHourText.text = "(" + harvestPerHour.ToString("n1") + " / hr)";
                // This only enables the harvest button; ShowManagePlotPanel is what disables it.
                if (harvestSize > 0)
                {
                    harvestButton.interactable = true;
                }
                currentActivityDurationText.text = DisplayConversions.FormatTime_D_H_M_S(selectedPlot.duration, 2);
                break;
            case GardenPlotFunction.none:
                currentActivityDurationText.text = "for " + DisplayConversions.FormatTime_D_H_M_S(selectedPlot.duration, 2);
                currentHarvestQtyText.text = "";
                currentHarvestPerHourText.text = "";
                break;
            case GardenPlotFunction.replant:
                // The stored duration is divided by regrowRedutionMult and multiplied by upgrade 3
                // for display; 600 with multiplier 2 and upgrade value 0.8 shows 240 seconds.
                currentActivityDurationText.text = DisplayConversions.FormatTime_D_H_M_S(selectedPlot.duration / (float)GM.gardenMgr.regrowRedutionMult * (float)selectedPlot.GetUpgradeValue(3), 2) + " left";
                currentHarvestQtyText.text = "";
                currentHarvestPerHourText.text = "";
                // A negative duration means the replant phase has ended, so the full panel is
                // rebuilt to pick up the plot's next activity and buttons.
                if (selectedPlot.duration < 0)
                {
                    ShowManagePlotPanel(selectedPlot);
                    return;
                }
                break;
            case GardenPlotFunction.transition:
                // Same scaling as the replant case, but using prepRedutionMult.
                currentActivityDurationText.text = DisplayConversions.FormatTime_D_H_M_S(selectedPlot.duration / (float)GM.gardenMgr.prepRedutionMult * (float)selectedPlot.GetUpgradeValue(3), 2) + " left";
                currentHarvestQtyText.text = "";
                currentHarvestPerHourText.text = "";
                if (selectedPlot.duration < 0)
                {
                    ShowManagePlotPanel(selectedPlot);
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Checks the cost again, because the button state can be out of date, then spends it, raises
    /// the upgrade and redraws the panel. Upgrade 2 feeds engineeringEffectMult, so only that
    /// upgrade triggers an immediate bonus recompute.
    /// </summary>
    public void UpgradeGardenPlot(int whichUpgrade)
    {
        double cost = selectedPlot.GetUpgradeResourceCost(whichUpgrade);
        Resource upgradeCost = new Resource(selectedPlot.GetUpgradeResourceRequired(whichUpgrade), cost);
        if (GM.player.CanAffordResource(upgradeCost))
        {
            GM.player.SpendResource(upgradeCost.type, upgradeCost.amount);
            selectedPlot.Upgrade(whichUpgrade);

            ShowManagePlotPanel(selectedPlot);
            if (whichUpgrade == 2)
            {
                UpdateBonuses();
            }
        }
    }
}

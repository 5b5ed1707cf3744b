/*
 * Runs the expedition feature, with Update adding frame time to two ticks. A one-second tick moves
 * teams along, counts down offers and restores rejections. A slower tick refreshes global bonuses,
 * team speeds, feature XP and the offer list. Teams in GM.player.expeditionTeams are shown through
 * teamSlots by slot index, and offers in GM.player.availableExpeditions fill availableSlots. Panel
 * buttons act on selectedTeam, selectedSlot and selectedExpedition, so the matching Show method
 * has to set these first. SetupOnStartup must assign expedFeature before Update runs, and it stops
 * early while the feature is locked.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ExpeditionManager : MonoBehaviour
{
    public GameManager GM;

    /// <summary>
    /// AdvanceExpeditions always receives this fixed period, not the frame time; expedTickTime
    /// keeps the leftover.
    /// </summary>
    public readonly float expedTickPeriod = 1f;
    public float expedTickTime = 0f;
    /// <summary>
    /// slowTickTime starts 4.3 s into its period, so the first slow tick fires about 8.6 s after
    /// ticking starts.
    /// </summary>
    public readonly float slowTickPeriod = 12.9f;
    public float slowTickTime = 4.3f; //ExpeditionTeam.Upgrade sets this to 100 to force a slow tick soon

    public readonly float rejectionPeriod = 43200f; //One more rejection every 12 hours (2 a day)...
    public readonly int maxRejections = 10; //...with a cap of 10

    [Header("Feature, party and building")]
    public GameFeature expedFeature;
    public Party expedParty;
    public Building expedBuilding;
    public BuildingUpgrade expedUpgPointsUpgrade;

    [Header("Global bonuses (UpdateGlobalExpeditionBonuses)")]
    public double expedSpeedMult = 1;
    public double expedSuccessMult = 1;
    public double expedCostMult = 1;
    public double expedRewardMult = 1;
    public double expedDistanceMult = 1;
    /// <summary>
    /// Extra team upgrade points, taken from the additive part of the expedUpgradePoints modifier.
    /// </summary>
    public int expedTeamUpgPoints;

    [Header("Selection")]
    public ExpeditionTeam selectedTeam;
    public ExpeditionSlot selectedSlot;
    public Expedition selectedExpedition;
    public List<string> completedExpeditionNotes = new List<string>(); //Not saved, reset each time the game is opened

    [Header("Main screen")]
    public Slider expedXpBar;
    public TextMeshProUGUI expedLevelText;
    public Image bonusIcon;
    public Image expedResultsImage;
    public Transform teamSlotContainer; //One ExpeditionSlot per team (10, Player.expeditionTeams)
    public ExpeditionSlot[] teamSlots;

    [Header("Available Expeditions Panel")]
    public GameObject availableExpeditionsPanel;
    public Transform availableExpeditionContainer; //One ExpeditionSlot per offer shown
    public ExpeditionSlot[] availableSlots;
    public TextMeshProUGUI availableTeamText;
    public TextMeshProUGUI rejectionsText;
    public bool availablePanelOpen = false;

    [Header("Expedition Details Panel")]
    public GameObject detailsPanel;
    public TextMeshProUGUI detailsNameText;
    public TextMeshProUGUI detailsDescText;
    public TextMeshProUGUI detailsRewardsText;
    public TextMeshProUGUI detailsLevelText;
    public TextMeshProUGUI detailsDistanceText;
    public TextMeshProUGUI detailsDurationText;
    public TextMeshProUGUI detailsSuccessText;
    public TextMeshProUGUI detailsExpiresText;
    public TextMeshProUGUI detailsCostText;
    public Button undertakeButton;
    public Button rejectButton;

    [Header("Team Details Panel")]
    public GameObject teamPanel;
    public TextMeshProUGUI teamNameText;
    public TextMeshProUGUI teamLevelText;
    public TextMeshProUGUI teamExpText;
    public Slider teamExpSlider;
    public TextMeshProUGUI teamWorkersText;
    public TextMeshProUGUI teamStatsText;
    public TextMeshProUGUI availablePointsText;
    public List<TextMeshProUGUI> teamUpgLvlText; //5, one per upgrade (ExpeditionTeam.upgradeLevels)
    public List<TextMeshProUGUI> teamUpgValueText; //5
    public List<Button> teamUpgButton; //5
    public Button resetUpgradesButton;
    public TextMeshProUGUI resetCostText;

    [Header("Rewards Panel")]
    public GameObject rewardsPanel;
    public TextMeshProUGUI rewardsTitleText;
    public TextMeshProUGUI rewardsNoteText;
    public TextMeshProUGUI rewardsListText;

    [Header("Abandon")]
    public GameObject confirmPanel;

    #region Start and ticks
    private void Awake()
    {
        // Slots are collected in child order, so teamSlots[i] pairs with expeditionTeams[i] in
        // LoadTeamSlots and with a team whose slot is i in GetSlotForTeam.
        teamSlots = teamSlotContainer.GetComponentsInChildren<ExpeditionSlot>();
        availableSlots = availableExpeditionContainer.GetComponentsInChildren<ExpeditionSlot>();
    }

    private void Start()
    {
        // Every panel starts hidden until a Show method opens it again.
        CloseAvailableExpeditionsPanel();
        CloseExpeditionDetailsPanel();
        CloseTeamDetailsPanel();
        CloseRewardsPanel();
        CloseConfirmPanel();
    }

    public void SetupOnStartup()
    {
        // expedFeature is set before the unlock check so that Update can test it; the party,
        // building and bonuses are looked up only once the feature is unlocked.
        expedFeature = GM.player.GetFeature(Feature.expedition);
        if (!expedFeature.unlocked)
        {
            return;
        }
        expedParty = GM.heroManager.GetParty(Activities.expedition);
        expedBuilding = GM.player.GetBuilding(30);
        expedUpgPointsUpgrade = expedBuilding.GetBuildingUpgrade(2);

        UpdateGlobalExpeditionBonuses();
        LoadTeamSlots();
        UpdateFeatureXP();
        UpdateAvailableExpeditions();
        // The results tooltip gets its placeholder only while no notes exist in this session.
        if (completedExpeditionNotes.Count == 0)
        {
            GM.tooltipPopup.tooltips[expedResultsImage.name] = "No expeditions completed yet.  This list is not saved, it will reset each time you open the game.";
        }
    }

    private void Update()
    {
        if (!GM.gameIsRunning || !expedFeature.unlocked)
        {
            return;
        }

        // Both timers advance only while the game runs and the feature is unlocked.
        expedTickTime += Time.deltaTime;
        slowTickTime += Time.deltaTime;

        if (expedTickTime >= expedTickPeriod)
        {
            AdvanceExpeditions(expedTickPeriod);
            // The period is subtracted, not zeroed, to keep the remainder. Only one step runs per
            // frame, so a long frame's extra time spills into the following frames.
            expedTickTime -= expedTickPeriod;
        }

        if (slowTickTime >= slowTickPeriod)
        {
            UpdateGlobalExpeditionBonuses();
            foreach (ExpeditionSlot slot in teamSlots)
            {
                if (slot.expedTeam != null && slot.expedTeam.unlocked)
                {
                    slot.expedTeam.UpdateSpeed(GM);
                    slot.CheckForUnusedPoints();
                }
            }
            UpdateFeatureXP();
            UpdateAvailableExpeditions();
            GM.cheevManager.CheckCheevProgress(7050);
            // The slow tick is reset to zero, which drops any remainder.
            slowTickTime = 0;
        }
    }

    //The online tick does what OfflineProgress does for the time away: teams travel, offers count down, rejections come back
    public void AdvanceExpeditions(float duration)
    {
        // Expiry only counts down here; expired offers are removed by UpdateAvailableExpeditions
        // on the slow tick.
        DecrementRejectionTimer(duration);
        foreach (Expedition expedition in GM.player.availableExpeditions)
        {
            expedition.timeUntilExpiration -= duration;
        }

        foreach (ExpeditionSlot slot in teamSlots)
        {
            ExpeditionTeam team = slot.expedTeam;
            if (team == null || !team.unlocked)
            {
                continue;
            }
            // Only an expedition with a level above zero moves, but every unlocked slot is still
            // redrawn.
            if (team.expedition != null && team.expedition.level > 0)
            {
                // Read before advancing, so the pop-up fires only on the tick where the distance
                // crosses to zero, not on later ticks while rewards wait to be claimed.
                bool underway = team.expedition.distanceRemaining > 0;
                team.AdvanceExpedition(duration, slot);
                if (underway && team.expedition.distanceRemaining <= 0)
                {
                    GM.PopUpBox(team.ReturnTeamName() + " has reached its destination - claim the rewards of " + team.expedition.GetTypeDesc() + "!", 2, GM.expeditionGroup, 2f, "Icons/Expedition/" + team.expedition.expedType.ToString());
                }
            }
            slot.UpdateExpedition();
        }
    }

    public void DecrementRejectionTimer(float duration)
    {
        GM.player.expedRejectionTimer -= duration;
        // A loop restores one rejection for each full period covered. Example: timer 200 with
        // duration 86500 reaches -86300, and two passes bring it to 100 and add two rejections.
        // Past maxRejections the timer still cycles, but the count stops rising.
        while (GM.player.expedRejectionTimer <= 0)
        {
            GM.player.expedRejectionTimer += rejectionPeriod;
            if (GM.player.expedRejections < maxRejections)
            {
                GM.player.expedRejections++;
            }
        }
    }
    #endregion

    #region Teams
    public void LoadTeamSlots()
    {
        // Stops at the shorter of the slot array and the team list; locked teams stay loaded in
        // their slot but hidden.
        for (int i = 0; i < teamSlots.Length && i < GM.player.expeditionTeams.Count; i++)
        {
            ExpeditionTeam team = GM.player.expeditionTeams[i];
            teamSlots[i].LoadExpeditionTeam(team);
            if (team.unlocked)
            {
                CustomFunctions.ShowObject(teamSlots[i].gameObject, 0f);
                team.UpdateSpeed(GM);
                teamSlots[i].UpdateExpedition();
                teamSlots[i].CheckForUnusedPoints();
            }
            else
            {
                CustomFunctions.HideObject(teamSlots[i].gameObject, 0f);
            }
        }
    }

    public void DeployNewExpeditionTeam()
    {
        // Only the first locked team in list order is unlocked, then the whole setup runs again.
        // If every team is already unlocked, setup still reruns.
        foreach (ExpeditionTeam team in GM.player.expeditionTeams)
        {
            if (!team.unlocked)
            {
                team.Unlock();
                break;
            }
        }
        SetupOnStartup();
    }

    public ExpeditionSlot GetSlotForTeam(ExpeditionTeam team)
    {
        // The slot comes from the team's stored index and is reloaded if it holds a different
        // team, so it shows the requested team on return.
        ExpeditionSlot slot = teamSlots[team.slot];
        if (slot.expedTeam != team)
        {
            slot.LoadExpeditionTeam(team);
        }
        return slot;
    }

    public ExpeditionSlot GetSlotThatHasExped(Expedition expedition)
    {
        // Returns the slot of the first team holding this same expedition object, or null if no
        // team holds it.
        foreach (ExpeditionTeam team in GM.player.expeditionTeams)
        {
            if (team.expedition == expedition)
            {
                return GetSlotForTeam(team);
            }
        }
        return null;
    }

    public Expedition GetRandomExpedition()
    {
        // Picks uniformly among unlocked teams still travelling (distance above zero), using
        // Unity's int Random.Range, whose upper bound is exclusive; returns null if none are.
        List<Expedition> underway = new List<Expedition>();
        foreach (ExpeditionTeam team in GM.player.expeditionTeams)
        {
            if (team.unlocked && team.expedition != null && team.expedition.level > 0 && team.expedition.distanceRemaining > 0)
            {
                underway.Add(team.expedition);
            }
        }
        if (underway.Count == 0)
        {
            return null;
        }
        return underway[Random.Range(0, underway.Count)];
    }

    public int GetNumberOfUnlockedTeams()
    {
        return GM.player.expeditionTeams.FindAll(team => team.unlocked).Count;
    }

    public int GetTotalExpedFailures()
    {
        int total = 0;
        // These totals include locked teams too.
        foreach (ExpeditionTeam team in GM.player.expeditionTeams)
        {
            total += team.failedExpeds;
        }
        return total;
    }

    public int GetTotalExpedWorkers()
    {
        int total = 0;
        foreach (ExpeditionTeam team in GM.player.expeditionTeams)
        {
            total += team.assignedWorkers;
        }
        return total;
    }

    public double GetTotalTravelDistance()
    {
        double total = 0;
        foreach (ExpeditionTeam team in GM.player.expeditionTeams)
        {
            total += team.distanceTraveled;
        }
        return total;
    }

    public void ShowExpeditionTeamDetails(ExpeditionTeam team)
    {
        // The selection is set first so the panel's upgrade, reset and worker buttons act on this
        // team and slot.
        selectedTeam = team;
        selectedSlot = GetSlotForTeam(team);
        // Speed is refreshed first because currentSpeed is shown below.
        team.UpdateSpeed(GM);
        CustomFunctions.ShowObject(teamPanel, 0.5f);

        teamNameText.text = team.ReturnTeamName();
        teamLevelText.text = team.level.ToString("n0");
        teamExpText.text = team.exp.ToString("n1") + "/" + team.expNext.ToString("n0");
        CustomFunctions.SetExpBar(teamExpSlider, team.expLast, team.expNext, team.exp);
        teamWorkersText.text = team.assignedWorkers.ToString("n0");
        teamStatsText.text = team.completedExpeds.ToString("n0") + " completed, " + team.failedExpeds.ToString("n0") + " failed\n" +
            team.distanceTraveled.ToString("n1") + " km traveled\n" +
            DisplayConversions.FormatTime_D_H_M_S(team.timeUnderway, 2) + " underway, " + DisplayConversions.FormatTime_D_H_M_S(team.timeIdle, 2) + " idle";

        //Upgrades: 0 max distance, 1 speed, 2 cost, 3 rewards, 4 success chance
        teamUpgValueText[0].text = team.GetMaxDistance(GM).ToString("n1") + " km";
        teamUpgValueText[1].text = team.currentSpeed.ToString("n2") + " km/h";
        teamUpgValueText[2].text = "x" + team.GetCostDiscount(GM).ToString("n3") + " cost";
        teamUpgValueText[3].text = "x" + team.GetRewardsBonus(GM).ToString("n2") + " rewards";
        teamUpgValueText[4].text = "x" + team.GetSuccessChanceUpgradeBonus(GM).ToString("n2") + " success";

        int availPoints = team.DetermineAvailablePoints(GM);
        availablePointsText.text = "Available Points: " + availPoints.ToString("n0");
        // All five upgrade buttons share one rule: they are enabled when any point is available.
        for (int i = 0; i < 5; i++)
        {
            teamUpgLvlText[i].text = "LV" + team.upgradeLevels[i].ToString("n0");
            teamUpgButton[i].interactable = availPoints > 0;
        }

        // Reset needs at least one upgrade level and enough platinum mullets. Example: levels
        // 0,2,0,1,0 sum to 3, so only the cost decides.
        int totalUpgrades = 0;
        foreach (int lvl in team.upgradeLevels)
        {
            totalUpgrades += lvl;
        }
        resetCostText.text = team.CalcResetCost().ToString("n0");
        resetUpgradesButton.interactable = totalUpgrades > 0 && GM.player.GetResource(ResourceType.platinumMullets).amount >= team.CalcResetCost();
    }

    //Button: team panel upgrade (0-4)
    public void UpgradeTeam(int whichUpgrade)
    {
        // Only the slot's unused-points marker is refreshed here, not the open panel's text.
        selectedTeam.Upgrade(whichUpgrade, GM);
        selectedTeam.UpdateSpeed(GM);
        GetSlotForTeam(selectedTeam).CheckForUnusedPoints();
    }

    //Button: team panel reset, paid in platinum mullets
    public void ResetTeamUpgrades()
    {
        // The cost is checked again because the button state was set when the panel was last
        // drawn.
        if (GM.player.GetResource(ResourceType.platinumMullets).amount < selectedTeam.CalcResetCost())
        {
            GM.PopUpBox("You need " + selectedTeam.CalcResetCost().ToString("n0") + " platinum mullets to reset this team's upgrades!  " + RandomGenerators.GetRejection(), 3, GM.expeditionGroup, 2f, "Icons/UI/exclamation");
            return;
        }
        selectedTeam.ResetUpgrades(GM);
        selectedTeam.UpdateSpeed(GM);
        GetSlotForTeam(selectedTeam).CheckForUnusedPoints();
        // Redrawing shows the new levels, the points and the reset button state.
        ShowExpeditionTeamDetails(selectedTeam);
    }

    //Button: workers can only be added or removed while the team is not on an expedition
    public void AddWorkerToTeam()
    {
        // A worker is added only while the team has no expedition and a free worker exists; the
        // redraw happens either way.
        if (selectedTeam.expedition == null && GM.player.GetAvailableWorkers(GM) > 0)
        {
            selectedTeam.assignedWorkers++;
        }
        RefreshTeamWorkers();
    }

    public void RemoveWorkerFromTeam()
    {
        if (selectedTeam.expedition == null && selectedTeam.assignedWorkers > 0)
        {
            selectedTeam.assignedWorkers--;
        }
        RefreshTeamWorkers();
    }

    private void RefreshTeamWorkers()
    {
        // After any worker change, the speed, the slot, the panel and the header's worker count
        // are all refreshed.
        selectedTeam.UpdateSpeed(GM);
        GetSlotForTeam(selectedTeam).UpdateExpedition();
        ShowExpeditionTeamDetails(selectedTeam);
        GM.UpdateWorkerHeaderText();
    }

    public void CloseTeamDetailsPanel()
    {
        CustomFunctions.HideObject(teamPanel, 0.5f);
    }
    #endregion

    #region Offers
    public void GenerateNewAvailableExpedition()
    {
        // Adds at most one offer, with ExpedType.none at the current feature level, and nothing
        // once the list reaches GetMaxExpeditions.
        if (GM.player.availableExpeditions.Count >= GM.player.GetMaxExpeditions())
        {
            return;
        }
        GM.player.availableExpeditions.Add(new Expedition(ExpedType.none, GM.player.GetFeature(Feature.expedition).level, GM));
    }

    //Expired offers go away and new ones are offered up to the player's maximum
    public void UpdateAvailableExpeditions()
    {
        // Offers whose time is at or below zero are dropped first, so the refill counts only live
        // ones.
        GM.player.availableExpeditions.RemoveAll(expedition => expedition.timeUntilExpiration <= 0);
        // The loop relies on each call adding one offer while the list is below the maximum.
        while (GM.player.availableExpeditions.Count < GM.player.GetMaxExpeditions())
        {
            GenerateNewAvailableExpedition();
        }
        // The open list is redrawn only if a selected team is unlocked, so the list shows the new
        // offers.
        if (availablePanelOpen && selectedTeam != null && selectedTeam.unlocked)
        {
            ShowAvailableExpeditions(selectedTeam);
        }
    }

    public void ShowAvailableExpeditions(ExpeditionTeam team)
    {
        selectedTeam = team;
        selectedSlot = GetSlotForTeam(team);
        team.UpdateSpeed(GM);
        CustomFunctions.ShowObject(availableExpeditionsPanel, 0.5f);
        availablePanelOpen = true;

        availableTeamText.text = team.ReturnTeamName() + " - reach " + team.GetMaxDistance(GM).ToString("n1") + " km, speed " + team.currentSpeed.ToString("n2") + " km/h";
        rejectionsText.text = GM.player.expedRejections.ToString("n0") + "/" + maxRejections.ToString();

        // Offers fill slots in list order, and any offers beyond the slot count aren't shown.
        int i = 0;
        foreach (Expedition expedition in GM.player.availableExpeditions)
        {
            if (i >= availableSlots.Length)
            {
                break;
            }
            CustomFunctions.ShowObject(availableSlots[i].gameObject, 0f);
            availableSlots[i].LoadAvailableExpedition(expedition, GM, team);
            i++;
        }
        // Leftover slots drop their expedition and hide, so a stale offer can't be picked.
        for (; i < availableSlots.Length; i++)
        {
            availableSlots[i].expedition = null;
            CustomFunctions.HideObject(availableSlots[i].gameObject, 0f);
        }
    }

    public void ShowExpeditionDetails(Expedition expedition)
    {
        selectedExpedition = expedition;
        // Only an offer still in the list can be undertaken or rejected; otherwise the panel is
        // read-only.
        bool offered = GM.player.availableExpeditions.Contains(expedition);
        bool teamReady = selectedTeam != null && selectedTeam.unlocked && selectedTeam.expedition == null;
        CustomFunctions.ShowObject(detailsPanel, 0.5f);

        detailsNameText.text = expedition.GetTypeDesc();
        detailsDescText.text = expedition.GetTypeLongDesc();
        detailsRewardsText.text = expedition.GetRewardsDesc();
        detailsLevelText.text = expedition.level.ToString() + " (" + expedition.expedRarity.ToString() + ")";
        detailsDistanceText.text = expedition.distanceRemaining.ToString("n1") + " / " + expedition.distance.ToString("n1") + " km";
        detailsExpiresText.text = offered ? DisplayConversions.FormatTimeLeft(expedition.timeUntilExpiration) : "";

        ExpeditionTeam team = selectedTeam;
        // For an expedition already taken, the team carrying it supplies duration, reach, success
        // and cost.
        if (!offered)
        {
            team = GM.player.expeditionTeams.Find(t => t.expedition == expedition);
        }
        // Without an unlocked team, success uses a bonus of 1, reach counts as met and duration is
        // blank.
        double successBonus = 1;
        bool inReach = true;
        if (team != null && team.unlocked)
        {
            team.UpdateSpeed(GM);
            successBonus = team.GetSuccessChanceUpgradeBonus(GM);
            detailsDurationText.text = DisplayConversions.FormatTimeLeft(expedition.CalcTimeRemaining(team.currentSpeed));
            inReach = expedition.distanceRemaining <= team.GetMaxDistance(GM);
            if (!inReach)
            {
                detailsDistanceText.text = "<color=red>" + detailsDistanceText.text + "</color> (reach " + team.GetMaxDistance(GM).ToString("n1") + " km)";
            }
        }
        else
        {
            detailsDurationText.text = "";
        }
        // The shown chance is capped at 100% and printed as a percent with one decimal.
        detailsSuccessText.text = System.Math.Min(1d, expedition.CalcSuccessChance(GM, successBonus)).ToString("P1");

        bool canAfford = true;
        detailsCostText.text = "";
        // A cost line is red if it can't be afforded, and one such line makes canAfford false.
        foreach (Resource cost in GetCostForTeam(expedition, team))
        {
            bool enough = GM.player.CanAffordResource(cost);
            canAfford &= enough;
            detailsCostText.text += (enough ? "" : "<color=red>") + cost.amount.ToString("n0") + " " + cost.DisplayName() + (enough ? "" : "</color>") + "\n";
        }

        undertakeButton.gameObject.SetActive(offered);
        rejectButton.gameObject.SetActive(offered);
        // Undertaking needs an offer, an unlocked idle team, all costs affordable and the target
        // in reach; rejecting needs at least one rejection left.
        undertakeButton.interactable = offered && teamReady && canAfford && inReach;
        rejectButton.interactable = offered && GM.player.expedRejections > 0;
    }

    public List<Resource> GetCostForTeam(Expedition expedition, ExpeditionTeam team)
    {
        // Fresh Resource copies keep the discount off the expedition's own list. Example: 1000 of
        // a resource at a 0.8 discount costs 800.
        List<Resource> costs = new List<Resource>();
        foreach (Resource res in expedition.costToUndertake)
        {
            Resource cost = new Resource(res.type, res.amount);
            if (team != null && team.unlocked)
            {
                cost.amount *= team.GetCostDiscount(GM);
            }
            costs.Add(cost);
        }
        return costs;
    }

    //Button: details panel - the selected team sets out on the selected offer
    public void UndertakeExpedition()
    {
        // Checks run in order (idle team, reach, then every cost), and nothing is spent unless all
        // of them pass.
        if (selectedTeam.expedition != null)
        {
            GM.PopUpBox("That team is already on an expedition!  " + RandomGenerators.GetRejection(), 3, GM.expeditionGroup, 2f, "Icons/UI/exclamation");
            return;
        }
        if (selectedExpedition.distanceRemaining > selectedTeam.GetMaxDistance(GM))
        {
            GM.PopUpBox("That expedition is too far for this team to reach!  Upgrade its distance or send another team.", 3, GM.expeditionGroup, 2f, "Icons/UI/exclamation");
            return;
        }
        List<Resource> costs = GetCostForTeam(selectedExpedition, selectedTeam);
        foreach (Resource cost in costs)
        {
            if (!GM.player.CanAffordResource(cost))
            {
                GM.PopUpBox("You can't afford that expedition!  " + RandomGenerators.GetRejection(), 3, GM.expeditionGroup, 2f, "Icons/UI/exclamation");
                return;
            }
        }
        // Spending runs in its own loop after all checks, so a failed check never leaves a partial
        // payment.
        foreach (Resource cost in costs)
        {
            GM.player.SpendResource(cost.type, cost.amount);
        }

        // The offer leaves the list and becomes the team's expedition; the slot then loads and
        // redraws it before both panels close.
        GM.player.availableExpeditions.Remove(selectedExpedition);
        selectedTeam.expedition = selectedExpedition;
        selectedTeam.UpdateSpeed(GM);
        ExpeditionSlot slot = GetSlotForTeam(selectedTeam);
        slot.LoadNewExpedition();
        slot.UpdateExpedition();

        CloseExpeditionDetailsPanel();
        CloseAvailableExpeditionsPanel();
    }

    //Button: details panel - the offer is replaced by a new random one, using up one rejection
    public void RejectExpedition()
    {
        // Uses one rejection and tops the list back up with one new offer; the button allows this
        // only with rejections above zero.
        GM.player.availableExpeditions.Remove(selectedExpedition);
        GM.player.expedRejections--;
        GenerateNewAvailableExpedition();
        CloseExpeditionDetailsPanel();
        if (selectedTeam != null && selectedTeam.unlocked)
        {
            ShowAvailableExpeditions(selectedTeam);
        }
    }

    public void CloseAvailableExpeditionsPanel()
    {
        CustomFunctions.HideObject(availableExpeditionsPanel, 0.5f);
        availablePanelOpen = false;
    }

    public void CloseExpeditionDetailsPanel()
    {
        CustomFunctions.HideObject(detailsPanel, 0.5f);
    }
    #endregion

    #region Claim and abandon
    public void ShowExpeditionRewards(Expedition expedition, int soulFrags)
    {
        CustomFunctions.ShowObject(rewardsPanel, 0.5f);
        rewardsTitleText.text = expedition.GetTypeDesc();
        // Shows the most recently added note, or blank if there are none.
        rewardsNoteText.text = completedExpeditionNotes.Count > 0 ? completedExpeditionNotes[completedExpeditionNotes.Count - 1] : "";

        rewardsListText.text = "";
        foreach (Resource res in expedition.expeditionResourceRewards)
        {
            rewardsListText.text += res.amount.ToString("n0") + " " + res.DisplayName() + "\n";
        }
        foreach (Item item in expedition.expeditionItemRewards)
        {
            rewardsListText.text += item.quantity.ToString("n0") + " " + GM.inventoryScript.GetItemData(item.id).name + "\n";
        }
        // Soul fragments come in as a parameter, not from the expedition.
        rewardsListText.text += soulFrags.ToString("n0") + " Soul Fragments";

        // Every unlocked slot rechecks its unused-points marker after a claim.
        foreach (ExpeditionSlot slot in teamSlots)
        {
            if (slot.expedTeam != null && slot.expedTeam.unlocked)
            {
                slot.CheckForUnusedPoints();
            }
        }
        GM.cheevManager.CheckCheevProgress(7050);
    }

    public void CloseRewardsPanel()
    {
        CustomFunctions.HideObject(rewardsPanel, 0.5f);
    }

    //Button: confirm panel (ExpeditionSlot.ConfirmAbandon opens it for its slot) - nothing is refunded
    public void AbandonExpedition()
    {
        // Acts on selectedSlot; if it has no team or expedition, the panel just closes.
        if (selectedSlot != null && selectedSlot.expedTeam != null && selectedSlot.expedTeam.expedition != null)
        {
            selectedSlot.RemoveExpedition();
            selectedSlot.UpdateExpedition();
        }
        CloseConfirmPanel();
    }

    public void CloseConfirmPanel()
    {
        CustomFunctions.HideObject(confirmPanel, 0.5f);
    }
    #endregion

    #region Feature XP and bonuses
    public void UpdateFeatureXP()
    {
        // The bar holds the fraction of the way from the last level's XP to the next level's XP.
        expedXpBar.value = (float)CustomFunctions.PercentToNextLevel(expedFeature.XPforLastLevel, expedFeature.XPforNextLevel, expedFeature.XP);
        expedLevelText.text = expedFeature.level.ToString("n0");
    }

    //ExpeditionTeam applies the global expedCost, expedMaxDistance and expedRewards modifiers itself; these are the feature-wide parts
    public void UpdateGlobalExpeditionBonuses()
    {
        // The party effect scales speed and appears in the tooltip as the hero bonus.
        double partyMod = expedParty.CalculatePartyEffect();
        double talentMod = GM.player.TalentBonusRollUp(expedParty.heroes, 59, 1);
        // Talent 59 from party heroes plus the same talent over all heroes, minus 1, so the two
        // add instead of multiplying. Example: 1.2 and 1.1 give 1.3.
        talentMod += GM.player.TalentBonusRollUp(GM.player.heroes, 59, 0) - 1d;
        double passiveMod = 1;
        // Each party hero with an expedBoost passive multiplies by 1 plus its value. Example: two
        // at 0.1 give 1.21.
        foreach (Hero hero in expedParty.heroes)
        {
            if (hero.passiveAbility.passiveType == HeroPassiveType.expedBoost)
            {
                passiveMod *= 1 + hero.passiveAbility.value;
            }
        }
        double boost = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.expedBoost, GM).calcMultValue;
        double levelMod = 1 + GM.player.GetFeature(Feature.expedition).level * 0.01; //+1% per feature level

        // Speed stacks every source by multiplication. The boost also scales rewards, and the
        // feature level scales both distance and rewards.
        expedSpeedMult = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.expedSpeed, GM).calcMultValue * partyMod * talentMod * passiveMod * boost;
        expedSuccessMult = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.expedSuccess, GM).calcMultValue;
        expedDistanceMult = levelMod;
        expedRewardMult = levelMod * boost;
        expedCostMult = 1; //The cost modifier is applied by ExpeditionTeam.GetCostDiscount (and Expedition divides by this at generation)
        // Convert.ToInt32 rounds the additive value to the nearest integer, with ties going to the
        // even one.
        expedTeamUpgPoints = System.Convert.ToInt32(GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.expedUpgradePoints, GM).calcAddValue);

        GM.tooltipPopup.tooltips[bonusIcon.name] = "<size=18>Speed Bonus: " + expedSpeedMult.ToString("n2") + "x</size>" +
            "\n\n<size=18>Success Bonus: " + expedSuccessMult.ToString("n2") + "x</size>" +
            "\n\n<size=18>Distance Bonus: " + expedDistanceMult.ToString("n2") + "x</size>" +
            "\n\n<size=18>Rewards Bonus: " + expedRewardMult.ToString("n2") + "x</size>" +
            "\n\n<size=18>Hero Bonus: " + partyMod.ToString("n2") + "x</size>";
    }
    #endregion
}

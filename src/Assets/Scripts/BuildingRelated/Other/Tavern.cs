/*
 * Runs the tavern screen of the game, which offers a rotating list of heroes for hire. Update
 * turns frame time into one-second ticks that count down the tavern building's refresh timer and
 * add XP to tavernFeature.XPforLastLevel; when the timer hits zero, the hero list is regenerated
 * and the timer restarts. UpdateBonuses turns that XP, together with two global multipliers, into
 * the scaling used by DetermineHeroRarityOdds, whose cumulative odds ShowTavernPanel shows as
 * percentages. The XP is zeroed on each refresh. The remaining public methods are UI handlers for
 * selecting, hiring, evicting, buying rumors and moving workers, and they read and change the
 * shared player state on GM; SetUpOnStartup must run first because it resolves the feature, party,
 * metric and building references they all use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Tavern : MonoBehaviour
{
    /// <summary>
    /// Accumulated seconds since the last tick; both advance only while the game is running.
    /// </summary>
    private float tickTime, bonusTickTime;
    /// <summary>
    /// Length of the main tick in seconds, and the 300-second period between recomputations of
    /// heroTalentBonus.
    /// </summary>
    private readonly float tickPeriod = 1f, bonusTickPeriod = 300f;
    /// <summary>
    /// Rumor-count boundaries shared by GenerateRumor and UpdateRumorCost: below 40 is tier 1 at
    /// cost 10, below 100 is tier 2 at cost 100, and anything higher is tier 3 at cost 1000.
    /// </summary>
    private readonly double rumorThreshold1 = 40, rumorThreshold2 = 100;

    public bool isOpen;
    public Hero selectedHero;
    public GameManager GM;
    public GameFeature tavernFeature;
    public Party tavernParty;
    public Building tavern;
    public BuildingData tavernData;
    /// <summary>
    /// tavernRumors counts rumors bought and sets their tier and cost; heroEvictions counts
    /// evictions and sets the next eviction cost.
    /// </summary>
    public Metric tavernRumors, heroEvictions;
    public Image[] tavernGlobalBonusImages;
    public TextMeshProUGUI heroRefreshTimerText;

    public Button HireHeroButton;
    public Button clearHeroButton;
    /// <summary>
    /// Base of the exponential hire cost in UpdateHireHeroCost.
    /// </summary>
    public int HireHeroCostBase = 25;
    /// <summary>
    /// heroHireCost is recomputed for each selected hero; heroTalentBonus scales the party's share
    /// of tavern XP in UpdateSuccessBonus.
    /// </summary>
    public double heroHireCost = 25, heroTalentBonus = 1;
    public TextMeshProUGUI hireHeroButtonCost;

    public GameObject rumorBox;
    public TextMeshProUGUI rumorTextBox;
    /// <summary>
    /// Set only by UpdateRumorCost from the current rumor count.
    /// </summary>
    public double rumorCost;
    public TextMeshProUGUI rumorCostText;
    public Button rumorButton;
    /// <summary>
    /// Always heroEvictions plus one, set by UpdateEvictCost.
    /// </summary>
    public double evictCost;
    public TextMeshProUGUI evictCostText;
    public Button evictButton;
    public TextMeshProUGUI workerAmount;

    [Header("Hire Hero Panel")]
    public Transform selectedHeroPanel;
    /// <summary>
    /// Per-slot arrays indexed by a hero's position in GM.player.availableHeroes;
    /// UpdateHeroesAvailableForHirePanel writes selectHeroButton up to index 11, so it needs at
    /// least 12 entries.
    /// </summary>
    public Image[] hireHeroImage;
    public Button[] selectHeroButton;
    public Image[] heroRarity;
    public TextMeshProUGUI hireHeroButtonLabel;
    public TextMeshProUGUI[] heroRarityOdds;
    /// <summary>
    /// Eleven labels, filled by SelectHero in a fixed stat order and blanked by SetUpOnStartup.
    /// </summary>
    public TextMeshProUGUI[] statTextBox;
    public Image passiveImage;

    [Header("Rarity Bonuses")]
    public double globalHeroRarityBonus;
    public double globalOverallRarityBonus;
    public double workerHeroRarityOddsIncrease;

    public void Update()
    {
        // While paused, no time is added, but time already in the accumulators is still processed
        // below.
        if (GM.gameIsRunning == true) {
            tickTime += Time.deltaTime;
            bonusTickTime += Time.deltaTime;
        }
        // At most one tick is handled per frame. Subtracting tickPeriod instead of zeroing keeps
        // the remainder, so after a long frame that leaves 2.3 s there is one tick now and another
        // on the next frame with 1.3 s.
        if (tickTime >= tickPeriod) {
            // The countdown and XP gain happen only once the tavern is built, but the tick is
            // still consumed at level 0.
            if (tavern.level > 0) {
                tavern.productionTimeLeft -= tickPeriod;
                // Eviction sets the timer to 60 s, so the button is disabled once 60 s or less
                // remain, because evicting could no longer shorten the wait.
                if (tavern.productionTimeLeft <= 60) {
                    evictButton.interactable = false;
                }
                else {
                    evictButton.interactable = true;
                }
                UpdateSuccessBonus(tickPeriod);
                // RefreshHeroesToHire sets productionTime but not productionTimeLeft, so
                // ResetNextProductionTime must follow it or the countdown would stay at or below
                // zero and refresh on every tick.
                if (tavern.productionTimeLeft <= 0) {
                    RefreshHeroesToHire();
                    ResetNextProductionTime();
                }
                heroRefreshTimerText.text = "Heroes refresh in: " + DisplayConversions.FormatTime_D_H_M_S((float)tavern.productionTimeLeft, 2);
            }
            tickTime -= tickPeriod;
        }
        // Resetting to zero rather than subtracting drops any overshoot, which is harmless at this
        // 300-second granularity.
        if (bonusTickTime >= bonusTickPeriod) {
            UpdateHeroTalentBonus();
            bonusTickTime = 0;
        }
    }

    /// <summary>
    /// Resolves every reference the other methods use and resets the panel to a state with no hero
    /// selected. HireHero calls it again after each hire to redraw with the new roster. It ends by
    /// closing the panel instantly, which also clears the selection.
    /// </summary>
    public void SetUpOnStartup()
    {
        tavernFeature = GM.player.GetFeature(Feature.tavern);
        tavernParty = GM.heroManager.GetParty(Activities.tavern);
        tavernRumors = GM.player.metrics.GetMetric(MetricType.rumors);
        heroEvictions = tavernFeature.metrics.GetMetric(MetricType.count);
        tavern = GM.player.GetBuilding(10);
        tavernData = GM.fortress.GetBuildingData(10);
        selectedHero = null;
        UpdateHeroesAvailableForHirePanel();
        UpdateHeroTalentBonus();
        hireHeroButtonLabel.text = "Select hero to see cost";
        hireHeroButtonCost.text = "---";
        HireHeroButton.interactable = false;
        DetermineTavernRefreshTimer();
        UpdateRumorCost();
        UpdateEvictCost();
        // Blanks the eleven stat labels that SelectHero fills.
        for (int i = 0; i < 11; i++) {
            statTextBox[i].text = "";
        }
        UpdateWorkerAmount();
        CloseTavernPanel(true);
    }

    /// <summary>
    /// Worker count feeds tavern XP at 0.1 per worker per second in UpdateSuccessBonus.
    /// </summary>
    public void AddTavernWorker()
    {
        tavernFeature.AddWorker(GM);
        UpdateWorkerAmount();
    }

    /// <summary>
    /// Hides the detail panel, re-enables a select button for each hero currently for hire, and
    /// keeps hiring disabled until SelectHero runs again.
    /// </summary>
    public void ClearSelectedHero()
    {
        CustomFunctions.HideObject(selectedHeroPanel.gameObject, 0.5f);
        CustomFunctions.HideObject(clearHeroButton.gameObject, 0.5f);
        selectedHero = null;
        for (int i = 0;  i < GM.player.availableHeroes.Count ; i++) {
            selectHeroButton[i].interactable = true;
        }
        hireHeroButtonLabel.text = "Select hero to see cost";
        hireHeroButtonCost.text = "---";
        HireHeroButton.interactable = false;
    }

    /// <summary>
    /// Returns eight cumulative thresholds. Entry 0 is the share of the lowest tier, each later
    /// entry adds the next tier's share, and the highest tier unlocked by tavern upgrade 1 is set
    /// to exactly 1, with entries above it left at 0. Each share is min(rate × bonus, cap), and the
    /// lowest tier gets whatever remains. For the rare case with bonus 1, the shares are 0.22, 0.12
    /// and 0.05, giving [0.61, 0.83, 0.95, 1, 0, 0, 0, 0].
    /// </summary>
    public List<double> DetermineHeroRarityOdds()
    {
        // Product of three multipliers, each refreshed by UpdateBonuses; 1 × 1 × 1 gives the base
        // rates.
        double bonus = globalHeroRarityBonus * globalOverallRarityBonus * workerHeroRarityOddsIncrease;
        List<double> oddsList = new List<double>() { 0, 0, 0, 0, 0, 0, 0, 0 };
        Rarity rarityLevel;

        // With upgrade 1 not yet bought, only the lowest tier is possible. Otherwise, the
        // upgrade's effectAmount is cast to Rarity and picks the highest tier that can appear.
        if (tavern.GetBuildingUpgrade(1).level < 1) {
            rarityLevel = Rarity.crappy;
        }
        else {
            rarityLevel = (Rarity)Convert.ToInt32(tavern.GetBuildingUpgrade(1).effectAmount);
        }
        switch (rarityLevel) {
            case Rarity.crappy:
                double crappyOdds = 1;
                oddsList[0] = crappyOdds;
                return oddsList;
            case Rarity.common:
                double commonRollUpDynamic, commonRollUpCap;

                // Bonus 2 gives 0.3 and a list of [0.7, 1]. From bonus 6 upward the share is
                // capped at 0.9, leaving 0.1 for entry 0.
                if ((0.15 * bonus) < 0.9) {
                    commonRollUpDynamic = 0.15 * bonus;
                }
                else {
                    commonRollUpDynamic = 0.9;
                }
                commonRollUpCap = 1.0 - commonRollUpDynamic;
                oddsList[0] = commonRollUpCap; 
                oddsList[1] = 1;
                return oddsList;
            case Rarity.uncommon:
                double uncommonCommonRollUpCap, uncommonUncommonRollUpCap, uncommonUncommonRollUpDynamic;
                if ((0.1 * bonus) < 0.4) {
                    uncommonUncommonRollUpCap = 0.1 * bonus;
                }
                else {
                    uncommonUncommonRollUpCap = 0.4;
                }
                if ((0.2 * bonus) < 0.5) {
                    uncommonUncommonRollUpDynamic = 0.2 * bonus;
                }
                else {
                    uncommonUncommonRollUpDynamic = 0.5;
                }
                // The two caps sum to 0.9, so entry 0 never drops below 0.1 here.
                uncommonCommonRollUpCap = 1.0 - (uncommonUncommonRollUpCap + uncommonUncommonRollUpDynamic);
                oddsList[0] = uncommonCommonRollUpCap;
                oddsList[1] = uncommonCommonRollUpCap + uncommonUncommonRollUpDynamic;
                oddsList[2] = 1;
                return oddsList;
            case Rarity.rare:
                double rareEpicRollUpCap, rareRareRollUpCap, rareUncommonRollUpCap, rareCommonRollUpCap;
                if (((double)0.05 * bonus) < 0.15) {
                    rareEpicRollUpCap = 0.05 * bonus;
                }
                else {
                    rareEpicRollUpCap = 0.15;
                }
                if (((double)0.12 * bonus) < 0.36) {
                    rareRareRollUpCap = 0.12 * bonus;
                }
                else {
                    rareRareRollUpCap = 0.36;
                }
                if (((double)0.22 * bonus) < 0.39) {
                    rareUncommonRollUpCap = 0.22 * bonus;
                }
                else {
                    rareUncommonRollUpCap = 0.39;
                }
                // The three caps sum to 0.9, so entry 0 keeps at least 0.1 at any bonus.
                rareCommonRollUpCap = 1 - (rareUncommonRollUpCap + rareRareRollUpCap + rareEpicRollUpCap);
                oddsList[0] = rareCommonRollUpCap;
                oddsList[1] = rareUncommonRollUpCap + rareCommonRollUpCap;
                oddsList[2] = rareRareRollUpCap + rareUncommonRollUpCap + rareCommonRollUpCap;
                oddsList[3] = 1;
                return oddsList;
            case Rarity.uber:
                double uberLegendaryRollUpCap, uberRareRollUpCap, uberUncommonRollUpCap, uberEpicRollUpCap, uberCommonRollUpCap;
                if ((0.03 * bonus) < 0.1) {
                    uberLegendaryRollUpCap = 0.03 * bonus;
                }
                else {
                    uberLegendaryRollUpCap = 0.1;
                }
                if ((0.06 * bonus) < 0.15) {
                    uberEpicRollUpCap = 0.06 * bonus;
                }
                else {
                    uberEpicRollUpCap = 0.15;
                }
                if ((0.14 * bonus) < 0.35) {
                    uberUncommonRollUpCap = 0.14 * bonus;
                }
                else {
                    uberUncommonRollUpCap = 0.35;
                }
                if ((0.23 * bonus) < 0.31) {
                    uberRareRollUpCap = 0.23 * bonus;
                }
                else {
                    uberRareRollUpCap = 0.30;
                }
                // Entry 0 is 1 minus the four shares; each later entry adds one share in the order
                // summed below.
                uberCommonRollUpCap = 1 - (uberRareRollUpCap + uberUncommonRollUpCap + uberEpicRollUpCap + uberLegendaryRollUpCap);
                oddsList[0] = uberCommonRollUpCap; 
                oddsList[1] = uberRareRollUpCap + uberCommonRollUpCap; 
                oddsList[2] = uberUncommonRollUpCap + uberRareRollUpCap + uberCommonRollUpCap; 
                oddsList[3] = uberEpicRollUpCap + uberUncommonRollUpCap + uberRareRollUpCap + uberCommonRollUpCap;
                oddsList[4] = 1;
                return oddsList;
            case Rarity.epic:
                double epicAwesomeRollUpCap, epicLegendaryRollUpCap, epicEpicRollUpCap, epicUncommonRollUpCap, epicRareRollUpCap, epicCommonRollUpCap;
                if ((0.015 * bonus) < 0.04) {
                    epicAwesomeRollUpCap = 0.015 * bonus;
                }
                else {
                    epicAwesomeRollUpCap = 0.04;
                }
                if ((0.04 * bonus) < 0.11) {
                    epicLegendaryRollUpCap = 0.04 * bonus;
                }
                else {
                    epicLegendaryRollUpCap = 0.11;
                }
                if ((0.07 * bonus) < 0.16) {
                    epicEpicRollUpCap = 0.06 * bonus;
                }
                else {
                    epicEpicRollUpCap = 0.16;
                }
                if ((0.16 * bonus) < 0.34) {
                    epicUncommonRollUpCap = 0.16 * bonus;
                }
                else {
                    epicUncommonRollUpCap = 0.34;
                }
                if ((0.25 * bonus) < 0.35) {
                    epicRareRollUpCap = 0.25 * bonus;
                }
                else {
                    epicRareRollUpCap = 0.35;
                }
                // These caps alone can sum to 1.0, so the total is trimmed to 0.9 by shrinking
                // only the largest, last-listed share. At high bonus with every value capped, 0.35
                // becomes 0.25 and entry 0 stays at 0.1.
                if ((epicRareRollUpCap + epicUncommonRollUpCap + epicEpicRollUpCap + epicLegendaryRollUpCap + epicAwesomeRollUpCap) > 0.9) {
                    epicRareRollUpCap = 0.9 - (epicUncommonRollUpCap + epicEpicRollUpCap + epicLegendaryRollUpCap + epicAwesomeRollUpCap);
                }
                epicCommonRollUpCap = 1 - (epicRareRollUpCap + epicUncommonRollUpCap + epicEpicRollUpCap + epicLegendaryRollUpCap + epicAwesomeRollUpCap);
                oddsList[0] = epicCommonRollUpCap;
                oddsList[1] = epicRareRollUpCap + epicCommonRollUpCap;
                oddsList[2] = epicUncommonRollUpCap + epicRareRollUpCap + epicCommonRollUpCap;
                oddsList[3] = epicEpicRollUpCap + epicUncommonRollUpCap + epicRareRollUpCap + epicCommonRollUpCap;
                oddsList[4] = epicLegendaryRollUpCap + epicEpicRollUpCap + epicUncommonRollUpCap + epicRareRollUpCap + epicCommonRollUpCap;
                oddsList[5] = 1;
                return oddsList;
            case Rarity.legendary:
                double legendaryExtraordinaryRollUpCap, legendaryAwesomeRollUpCap, legendaryLegendaryRollUpCap, legendaryEpicRollUpCap, legendaryUncommonRollUpCap, legendaryRareRollUpDynamic, legendaryCommonRollUpCap;
                if ((0.005 * bonus) < 0.025) {
                    legendaryExtraordinaryRollUpCap = 0.005 * bonus;
                }
                else {
                    legendaryExtraordinaryRollUpCap = 0.025;
                }
                if ((0.02 * bonus) < 0.06) {
                    legendaryAwesomeRollUpCap = 0.02 * bonus;
                }
                else {
                    legendaryAwesomeRollUpCap = 0.06;
                }
                if ((0.05 * bonus) < 0.12) {
                    legendaryLegendaryRollUpCap = 0.05 * bonus;
                }
                else {
                    legendaryLegendaryRollUpCap = 0.12;
                }
                if ((0.09 * bonus) < 0.2) {
                    legendaryEpicRollUpCap = 0.09 * bonus;
                }
                else {
                    legendaryEpicRollUpCap = 0.2;
                }
                if ((0.18 * bonus) < 0.3) {
                    legendaryUncommonRollUpCap = 0.18 * bonus;
                }
                else {
                    legendaryUncommonRollUpCap = 0.3;
                }
                if ((0.27 * bonus) < 0.35) {
                    legendaryRareRollUpDynamic = 0.27 * bonus;
                }
                else {
                    legendaryRareRollUpDynamic = 0.35;
                }
                // The caps here sum to 1.055. With all values capped, the trimmed share becomes
                // 0.9 − 0.705 = 0.195, so entry 0 keeps 0.1.
                if ((legendaryRareRollUpDynamic + legendaryUncommonRollUpCap + legendaryEpicRollUpCap + legendaryLegendaryRollUpCap + legendaryAwesomeRollUpCap + legendaryExtraordinaryRollUpCap) > 0.9) {
                    legendaryRareRollUpDynamic = 0.9 - (legendaryUncommonRollUpCap + legendaryEpicRollUpCap + legendaryLegendaryRollUpCap + legendaryAwesomeRollUpCap + legendaryExtraordinaryRollUpCap);
                }
                legendaryCommonRollUpCap = 1 - (legendaryRareRollUpDynamic + legendaryUncommonRollUpCap + legendaryEpicRollUpCap + legendaryLegendaryRollUpCap + legendaryAwesomeRollUpCap + legendaryExtraordinaryRollUpCap);
                oddsList[0] = legendaryCommonRollUpCap;
                oddsList[1] = legendaryRareRollUpDynamic + legendaryCommonRollUpCap;
                oddsList[2] = legendaryUncommonRollUpCap + legendaryRareRollUpDynamic + legendaryCommonRollUpCap;
                oddsList[3] = legendaryEpicRollUpCap + legendaryUncommonRollUpCap + legendaryRareRollUpDynamic + legendaryCommonRollUpCap;
                oddsList[4] = legendaryLegendaryRollUpCap + legendaryEpicRollUpCap + legendaryUncommonRollUpCap + legendaryRareRollUpDynamic + legendaryCommonRollUpCap;
                oddsList[5] = legendaryAwesomeRollUpCap + legendaryLegendaryRollUpCap + legendaryEpicRollUpCap + legendaryUncommonRollUpCap + legendaryRareRollUpDynamic + legendaryCommonRollUpCap;
                oddsList[6] = 1;
                return oddsList;
            case Rarity.awesome:
                double awesomeSupremeRollUpCap, awesomeExtraordinaryRollUpCap, awesomeAwesomeRollUpCap, awesomeLegendaryRollUpCap, awesomeEpicRollUpCap, awesomeUncommonRollUpCap, awesomeRareRollUpCap, awesomeCommonRollUpCap;

                if ((0.0025 * bonus) < 0.01) {
                    awesomeSupremeRollUpCap = 0.0025 * bonus;
                }
                else {
                    awesomeSupremeRollUpCap = 0.01;
                }
                if ((0.01 * bonus) < 0.04) {
                    awesomeExtraordinaryRollUpCap = 0.01 * bonus;
                }
                else {
                    awesomeExtraordinaryRollUpCap = 0.04;
                }
                if ((0.03 * bonus) < 0.08) {
                    awesomeAwesomeRollUpCap = 0.03 * bonus;
                }
                else {
                    awesomeAwesomeRollUpCap = 0.08;
                }
                if ((0.06 * bonus) < 0.13) {
                    awesomeLegendaryRollUpCap = 0.06 * bonus;
                }
                else {
                    awesomeLegendaryRollUpCap = 0.13;
                }
                if ((0.1 * bonus) < 0.21) {
                    awesomeEpicRollUpCap = 0.10 * bonus;
                }
                else {
                    awesomeEpicRollUpCap = 0.21;
                }
                if ((0.2 * bonus) < 0.3) {
                    awesomeUncommonRollUpCap = 0.2 * bonus;
                }
                else {
                    awesomeUncommonRollUpCap = 0.3;
                }
                if ((0.3 * bonus) < 0.35) {
                    awesomeRareRollUpCap = 0.3 * bonus;
                }
                else {
                    awesomeRareRollUpCap = 0.35;
                }
                // The caps sum to 1.12. With all values capped, the trimmed share becomes 0.9 −
                // 0.77 = 0.13, keeping entry 0 at 0.1.
                if ((awesomeRareRollUpCap + awesomeUncommonRollUpCap + awesomeEpicRollUpCap + awesomeLegendaryRollUpCap + awesomeAwesomeRollUpCap + awesomeExtraordinaryRollUpCap + awesomeSupremeRollUpCap) > 0.9) {
                    awesomeRareRollUpCap = 0.9 - (awesomeUncommonRollUpCap + awesomeEpicRollUpCap + awesomeLegendaryRollUpCap + awesomeAwesomeRollUpCap + awesomeExtraordinaryRollUpCap + awesomeSupremeRollUpCap);
                }
                awesomeCommonRollUpCap = 1 - (awesomeRareRollUpCap + awesomeUncommonRollUpCap + awesomeEpicRollUpCap + awesomeLegendaryRollUpCap + awesomeAwesomeRollUpCap + awesomeExtraordinaryRollUpCap + awesomeSupremeRollUpCap);
                oddsList[0] = awesomeCommonRollUpCap;
                oddsList[1] = awesomeRareRollUpCap + awesomeCommonRollUpCap;
                oddsList[2] = awesomeUncommonRollUpCap + awesomeRareRollUpCap + awesomeCommonRollUpCap;
                oddsList[3] = awesomeEpicRollUpCap + awesomeUncommonRollUpCap + awesomeRareRollUpCap + awesomeCommonRollUpCap;
                oddsList[4] = awesomeLegendaryRollUpCap + awesomeEpicRollUpCap + awesomeUncommonRollUpCap + awesomeRareRollUpCap + awesomeCommonRollUpCap;
                oddsList[5] = awesomeAwesomeRollUpCap + awesomeLegendaryRollUpCap + awesomeEpicRollUpCap + awesomeUncommonRollUpCap + awesomeRareRollUpCap + awesomeCommonRollUpCap;
                oddsList[6] = awesomeExtraordinaryRollUpCap + awesomeAwesomeRollUpCap + awesomeLegendaryRollUpCap + awesomeEpicRollUpCap + awesomeUncommonRollUpCap + awesomeRareRollUpCap + awesomeCommonRollUpCap;
                oddsList[7] = 1;
                return oddsList;
            // Any other rarity value returns all zeros, which ShowTavernPanel displays as 0.0%
            // everywhere.
            default: return oddsList;
        }
    }

    /// <summary>
    /// Refresh length is upgrade 2's effect divided by the refresh-rate multiplier, so a multiplier
    /// of 1.5 turns 600 s into 400 s. Only productionTime changes; the running countdown is
    /// untouched.
    /// </summary>
    public void DetermineTavernRefreshTimer()
    {
        tavern.productionTime = tavern.GetBuildingUpgrade(2).effectAmount / GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.hireHeroRefreshRate, GM).calcMultValue;
    }

    /// <summary>
    /// Pays platinum to shorten the wait to 60 s instead of refreshing at once. Each eviction
    /// raises the count, so the first costs 1, the next 2, and so on.
    /// </summary>
    public void EvictHeroes()
    {
        if (GM.player.CanAffordResource(new Resource(ResourceType.platinumMullets, evictCost)) == true) {
            GM.player.SpendResource(ResourceType.platinumMullets, evictCost);
            tavern.productionTimeLeft = 60;
            heroEvictions.UpdateAmount(1);
            UpdateEvictCost();
            evictButton.interactable = false;
            rumorTextBox.text = "Gimme a minute, I'll toss these turds out with garbage and see about getting some news ones in here.  This is bad for business, though, so I am going to charge you more each time for this.";
        }
        else {
            rumorTextBox.text = "You can't even afford that!  "+RandomGenerators.GetInsult()+"  "+RandomGenerators.GetInsult();
        }
    }

    /// <summary>
    /// UpdateBonuses runs before the XP is zeroed below, so the bonus shown reflects XP earned
    /// during the last cycle. The old list is always discarded; new heroes appear only if the
    /// tavern is built, though the popup is shown either way.
    /// </summary>
    public void RefreshHeroesToHire()
    {
        UpdateBonuses();
        GM.player.availableHeroes.Clear();
        selectedHero = null;
        hireHeroButtonCost.text = "---";
        HireHeroButton.interactable = false;
        if (tavern.level > 0) {
            // Number of heroes offered comes from upgrade 0's effect amount.
            int heroesAvailable = (int)tavern.GetBuildingUpgradeEffectAmount(tavernData, 0);
            double heroRarityBonus = 1;
            BuildingUpgrade heroRarityUpgrade = tavern.GetBuildingUpgrade(3);
            // Rarity bonus passed to each new hero starts at 1 and adds upgrade 3's effect once
            // that upgrade is bought.
            if (heroRarityUpgrade.level > 0) {
                heroRarityBonus += heroRarityUpgrade.effectAmount;
            }
            for (int i = 0; i < heroesAvailable; i++) {
                Hero newHero = new Hero(GM, false, heroRarityBonus);
                // Stats are computed before the hero is listed, so SelectHero shows calculated
                // values.
                newHero.UpdateModifiedStats(GM);
                GM.player.availableHeroes.Add(newHero);
            }
            // Zeroing the XP resets the worker/hero rarity bonus to 1.00x for the next cycle, as
            // its tooltip states.
            tavernFeature.XPforLastLevel = 0;
            UpdateHeroesAvailableForHirePanel();
        }
        DetermineTavernRefreshTimer();
        GM.PopUpBox("New heroes have showed up to the tavern. You should go check them out before they get too drunk on poisonous hooch", 3, GM.heroesGroup, 1.5f, "Icons/UI/Hero");
    }

    /// <summary>
    /// heroID is the hero's index in availableHeroes and in the per-slot arrays. Affordability is
    /// checked before free slots, so an unaffordable hero shows the cost message even when the
    /// roster is also full.
    /// </summary>
    public void SelectHero(int heroID)
    {
        CustomFunctions.ShowObject(selectedHeroPanel.gameObject, 0.5f);
        CustomFunctions.ShowObject(clearHeroButton.gameObject, 0.5f);
        selectedHero = GM.player.availableHeroes[heroID];
        statTextBox[0].text = selectedHero.GetStat(Stats.maxHP).calculatedValue.ToString("n0");
        statTextBox[1].text = selectedHero.GetStat(Stats.maxAP).calculatedValue.ToString("n0");
        statTextBox[2].text = selectedHero.GetStat(Stats.attack).calculatedValue.ToString("n0");
        statTextBox[3].text = selectedHero.GetStat(Stats.defense).calculatedValue.ToString("n0");
        statTextBox[4].text = selectedHero.GetStat(Stats.intelligence).calculatedValue.ToString("n0");
        statTextBox[5].text = selectedHero.GetStat(Stats.spirit).calculatedValue.ToString("n0");
        statTextBox[6].text = selectedHero.GetStat(Stats.agility).calculatedValue.ToString("n0");
        statTextBox[7].text = selectedHero.GetStat(Stats.perception).calculatedValue.ToString("n0");
        statTextBox[8].text = selectedHero.GetStat(Stats.aptitude).calculatedValue.ToString("n0");
        statTextBox[9].text = selectedHero.GetStat(Stats.luck).calculatedValue.ToString("n0");
        statTextBox[10].text = selectedHero.GetStat(Stats.mulletude).calculatedValue.ToString("n0");
        passiveImage.sprite = Resources.Load<Sprite>("Icons/Passives/" + selectedHero.passiveAbility.passiveType.ToString());
        GM.tooltipPopup.tooltips[passiveImage.name] = selectedHero.passiveAbility.GenerateTooltipDisplayString();
        // Cost depends on the selected hero's rarity and passive, so it must be computed after
        // selectedHero is set.
        UpdateHireHeroCost();
        hireHeroButtonCost.text = heroHireCost.ToString("n0");
        if (heroHireCost > Convert.ToDouble(GM.player.GetResource(ResourceType.platinumMullets).amount)) {
            HireHeroButton.interactable = false;
            hireHeroButtonLabel.text = "You cannot afford this hero";
        }
        else if (GM.player.heroes.Count >= GM.player.GetFeature(Feature.heroSlots).level) {
            HireHeroButton.interactable = false;
            hireHeroButtonLabel.text = "You have no room for this hero";
        }
        else {
            HireHeroButton.interactable = true;
            hireHeroButtonLabel.text = "Hire this hero for:";
        }
        // Only the chosen hero's button is disabled, which marks it as selected and prevents
        // reselecting it.
        for (int i = 0; i < GM.player.availableHeroes.Count; i++) {
            if (heroID == i) {
                selectHeroButton[i].interactable = false;
            }
            else {
                selectHeroButton[i].interactable = true;
            }
        }
        rumorTextBox.text = RandomGenerators.GetSelectedHeroQuip();
    }

    /// <summary>
    /// Moves selectedHero from the offered list to the roster and charges the heroHireCost computed
    /// in SelectHero. Because that cost doubles with each owned hero, it must not be recomputed
    /// after the hero is added.
    /// </summary>
    public void HireHero()
    {
        // The slot limit is the level of the heroSlots feature.
        if (GM.player.heroes.Count >= GM.player.GetFeature(Feature.heroSlots).level) {
            GM.PopUpBox("You already have the maximum number of heroes allowed! " + RandomGenerators.GetRejection(), 3, GM.heroesGroup, 2f, "Icons/UI/exclamation");
        }
        else {
            selectedHero.hireDateTime = Epoch.Current();
            GM.player.heroes.Add(selectedHero);
            GM.player.availableHeroes.Remove(selectedHero);
            GM.player.SpendResource(ResourceType.platinumMullets, heroHireCost);
            PlotProgress p = GM.player.GetPlotProgress(33);
            // Once plot progress 33 is unlocked, newly hired heroes start with their talents
            // reset.
            if (p.unlocked == true) {
                selectedHero.ResetAllTalents();
            }
            GM.heroManager.UpdateYourHeroesPanel();
            // Fires only on the hire that brings the roster to exactly three heroes, and only
            // while building 55 is locked, so it runs once.
            if (GM.player.GetBuilding(55).unlocked == false && GM.player.heroes.Count == 3) {
                GM.player.GetBuilding(55).unlocked = true;
                GM.GeneratePlotBox(13, false, false, true);
                GM.fortress.SetUpOnStartup();
            }
            GM.player.GainResource(ResourceType.particles, 1, GM, false, false);
            GM.heroManager.SetUpOnStartup();
            // Rebuilds the tavern UI for the reduced list and clears the selection. It also closes
            // the panel instantly.
            SetUpOnStartup();
            rumorTextBox.text = "Oi, thanks for getting that turd outta here.  They were trying catch their own farts in a mug and huff them.";
            p = GM.player.GetPlotProgress(18);
            // The hint and the activities unlock appear on the second hire, and only while plot
            // progress 18 is still locked.
            if (GM.player.heroes.Count == 2) {
                if (p.unlocked == false) {
                    GM.GenerateHintBox(ArrowDirection.upLeft, -204f, 92f, "Click the heroes button to go change the activity of the hero you just hired.", "", 0);
                    GM.player.GetFeature(Feature.activities).Unlock(GM,false);
                }
            }
            GM.cheevManager.CheckCheevProgress(505, 0);
        }
    }

    public void RemoveTavernWorker()
    {
        tavernFeature.RemoveWorker(GM);
        UpdateWorkerAmount();
    }

    /// <summary>
    /// Sets both the length and the remaining time, starting a fresh countdown after a refresh.
    /// </summary>
    public void ResetNextProductionTime()
    {
        tavern.productionTime = (float)tavern.GetBuildingUpgradeEffectAmount(tavernData, 2) / GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.hireHeroRefreshRate, GM).calcMultValue;
        tavern.productionTimeLeft = tavern.productionTime;
    }

    /// <summary>
    /// Requires a non-null selectedHero. Cost = 2^(heroes owned − 1) × base × (building bonus ÷
    /// global multiplier) × rarity multiplier, reduced further by a cheaperToHire passive. With two
    /// owned heroes, base 25, no building bonus, a multiplier of 1 and a rare hero, that is 2 × 25
    /// × 1.2 = 60; with none owned, the power is 0.5.
    /// </summary>
    public void UpdateHireHeroCost()
    {
        BuildingUpgrade MetHouse = GM.player.GetBuilding(55).GetBuildingUpgrade(1);

        double heroBuildingBonus = 1;
        // Building 55's upgrade 1 affects the cost only once bought; an effect below 1 lowers the
        // cost.
        if (MetHouse.level > 0) {
            heroBuildingBonus *= MetHouse.effectAmount;
        }

        double bonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.heroHireCost, GM).calcMultValue;
        heroHireCost = (Math.Pow(2, GM.player.heroes.Count - 1) * HireHeroCostBase) * (heroBuildingBonus / bonus) * GetRarityHireMult(selectedHero.heroRarity);
        if (selectedHero.passiveAbility.passiveType == HeroPassiveType.cheaperToHire) {
            // A passive value of 0.2 cuts the cost by 20%.
            heroHireCost *= 1 - selectedHero.passiveAbility.value;
        }
    }

    /// <summary>
    /// Fills one slot per offered hero in list order and hides every slot from the hero count
    /// through index 11.
    /// </summary>
    public void UpdateHeroesAvailableForHirePanel()
    {
        int i = 0;
        foreach(Hero hero in GM.player.availableHeroes) {
            hireHeroImage[i].sprite = Resources.Load<Sprite>("Avatars/" + hero.avatar.ToString());
            selectHeroButton[i].gameObject.SetActive(true);
            heroRarity[i].sprite = Resources.Load<Sprite>("Icons/Rarity/" + hero.heroRarity.ToString());
            // Hover text for each slot shows the hero's name and upper-cased rarity.
            GM.tooltipPopup.tooltips[selectHeroButton[i].name] = "<size=26>" + hero.name + "</size>\n<size=20>A " + hero.heroRarity.ToString().ToUpper() + " hero";
            selectHeroButton[i].interactable = true;
            i++;
        }
        for (int k = i; k <= 11; k++) {
            selectHeroButton[k].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Per call, XP grows by (party effect − 1) × duration × heroTalentBonus plus 0.1 × workers ×
    /// duration. A party effect of 1.2 with talent bonus 1 and 3 workers adds 0.5 per second, or
    /// 900 XP in 30 minutes, which UpdateBonuses turns into 1.10x. A party effect below 1 subtracts
    /// XP.
    /// </summary>
    public void UpdateSuccessBonus(float duration)
    { 
        tavernFeature.XPforLastLevel += ((tavernParty.CalculatePartyEffect() - 1) * (double)duration) * heroTalentBonus;
        tavernFeature.XPforLastLevel += tavernFeature.assignedWorkers * 0.1 * (double)duration;
    }

    public void UpdateWorkerAmount()
    {
        workerAmount.text = tavernFeature.assignedWorkers.ToString("n0");
    }

    /// <summary>
    /// Rarity surcharge on the hire cost, rising from 1.0 for the lowest tier to 1.6; any other
    /// value gets 1.
    /// </summary>
    public double GetRarityHireMult(Rarity rarity)
    {
        switch (rarity) {
            case Rarity.crappy: return 1;
            case Rarity.common: return 1.05;
            case Rarity.uncommon: return 1.1;
            case Rarity.rare: return 1.2;
            case Rarity.uber: return 1.3;
            case Rarity.epic: return 1.4;
            case Rarity.legendary: return 1.5;
            case Rarity.awesome: return 1.6;
            default: return 1;
        }
    }

    /// <summary>
    /// Shows a quip and then clears the selection exactly as ClearSelectedHero does.
    /// </summary>
    public void UnselectHero()
    {
        rumorTextBox.text = "Yeah, pickings are slim - I wouldn't hire any of those wankers either.";
        ClearSelectedHero();
    }

    /// <summary>
    /// The count is raised before the tier is chosen, so the rumor bought at count 39 costs 10 but
    /// already returns a tier-2 rumor. The new cost is applied afterwards.
    /// </summary>
    public void GenerateRumor()
    {
        if (GM.player.CanAffordResource(new Resource(ResourceType.mullets, rumorCost)) == true) {
            CustomFunctions.ShowObject(rumorBox, 1f);
            GM.player.SpendResource(ResourceType.mullets, rumorCost);
            tavernRumors.UpdateAmount(1);
            string rumor;
            if (tavernRumors.value < rumorThreshold1) {
                rumor = RandomGenerators.GetRumor(1);
            }
            else if (tavernRumors.value < rumorThreshold2) {
                rumor = RandomGenerators.GetRumor(2);
            }
            else {
                rumor = RandomGenerators.GetRumor(3);
            }
            rumorTextBox.text = rumor;
            UpdateRumorCost();
        }
        else {
            rumorTextBox.text = "You can't even afford that!  " + RandomGenerators.GetRejection() + "  " + RandomGenerators.GetInsult();
        }
    }

    /// <summary>
    /// Passing true hides the panel with zero duration, as SetUpOnStartup does. Closing always
    /// drops the current selection.
    /// </summary>
    public void CloseTavernPanel(bool instant = false)
    {
        float time = 0.5f;
        if (instant == true) {
            time = 0;
        }
        CustomFunctions.HideObject(GM.tavernPanel, time);
        isOpen = false;
        ClearSelectedHero();
    }

    /// <summary>
    /// Opens the panel, shows hint 13 only until it is completed, and converts the cumulative odds
    /// into per-tier percentages for the eight labels.
    /// </summary>
    public void ShowTavernPanel()
    {
        CustomFunctions.ShowObject(GM.tavernPanel, 0.5f);
        isOpen = true;
        Hint h = GM.player.GetHint(13);
        if (h.completed == false) {
            GM.GenerateHintBox(ArrowDirection.upLeft, 386f, -281f, "Available heroes are shown here - click one to see their stats and hire them if you can afford it", "Look\nHere", 90);
            h.CompleteHint();
        }
        rumorTextBox.text = "It is getting a bit crowded in here, think you can take one of these turd blossoms with you on the way out?";
        // Bonuses are refreshed first so the odds use the current multipliers and the XP earned so
        // far.
        UpdateBonuses();
        List<double> rarOdds = DetermineHeroRarityOdds();
        int p = 0;
        double lastAmount = 0;
        // Each label shows the gap from the previous threshold, so [0.61, 0.83, 0.95, 1, 0, …]
        // displays as 61.0%, 22.0%, 12.0%, 5.0%, and then 0.0% for the rest.
        foreach (double n in rarOdds) {
            if (n <= 0) {
                heroRarityOdds[p].text = "0.0%";
            }
            else {
                heroRarityOdds[p].text = ((n - lastAmount) * 100).ToString("n1") + "%";
            }
            lastAmount = n;
            p++;
        }
        for(; p < 8; p++) {
            heroRarityOdds[p].text = "0.0%";
        }
        UpdateBonuses();
    }

    /// <summary>
    /// Reads the hero-rarity and overall-rarity global multipliers. The worker/hero multiplier is 1
    /// + XP ÷ 9000, so 4500 XP gives 1.50x. All three are written to the two bonus tooltips.
    /// </summary>
    public void UpdateBonuses()
    {
        globalHeroRarityBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.heroRarity, GM).calcMultValue;
        globalOverallRarityBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.rarity, GM).calcMultValue;
        GM.tooltipPopup.tooltips[tavernGlobalBonusImages[0].name] = "<size=20>Hero Rarity Bonus: " + globalHeroRarityBonus.ToString("n2") + "x\n\nGeneral Rarity Bonus: " + globalOverallRarityBonus.ToString("n2") + "x";
        workerHeroRarityOddsIncrease = 1 + tavernFeature.XPforLastLevel / 9000;
        GM.tooltipPopup.tooltips[tavernGlobalBonusImages[1].name] = "<size=20>Worker/Hero Rarity Bonus: " + workerHeroRarityOddsIncrease.ToString("n2") + "x</size>\n\nThis refers to the bonus that workers assigned to the tavern and heroes performing the tavernkeeping activity are providing for the next hero refresh\n\n<size=12>This will revert to 1.00x each time heroes are refreshed and then grow slowly again</size>";
    }

    /// <summary>
    /// Cost grows by one platinum for each past eviction: 0 evictions cost 1 and 4 evictions cost
    /// 5.
    /// </summary>
    public void UpdateEvictCost()
    {
        evictCost = heroEvictions.value + 1;
        evictCostText.text = evictCost.ToString("n0");
    }

    /// <summary>
    /// Product of talent 27's roll-up over the tavern party and over the whole roster; Update
    /// recomputes it every 300 s.
    /// </summary>
    public void UpdateHeroTalentBonus()
    {
        heroTalentBonus = GM.player.TalentBonusRollUp(tavernParty.heroes, 27, 1, 1);
        heroTalentBonus = heroTalentBonus * GM.player.TalentBonusRollUp(GM.player.heroes, 27, 0, 1);
    }

    /// <summary>
    /// Cost tier depends on rumors already bought and matches the tier thresholds GenerateRumor
    /// uses.
    /// </summary>
    public void UpdateRumorCost()
    {
        if (tavernRumors.value < rumorThreshold1) {
            rumorCost = 10;
        }
        else if (tavernRumors.value < rumorThreshold2) {
            rumorCost = 100;
        }
        else {
            rumorCost = 1000;
        }
        rumorCostText.text = rumorCost.ToString("n0");
    }
}

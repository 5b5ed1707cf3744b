/*
 * Drives the map selection screen. It pages through overworld areas five at a time and switches
 * between overworld, tunnel and infinity portal node holders. For a map chosen through
 * ShowMapDetails, it fills a sliding details panel plus optional drops and stats panels. Start
 * caches slot and node arrays from child objects. SetupOnStartup and LoadMapSelectionWindow then
 * read the explore party and rebuild node pages and button visibility from GM. ShowMapDetails
 * stores the chosen map and its data in GM.exploreManager, and the drop, stats, rerun and close
 * methods read those fields back, so they expect ShowMapDetails to have run first. While the
 * window is flagged open, Update polls the hero slots about every 2.1 seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using TMPro;


public class MapSelectionManager : MonoBehaviour
{

    [Header("Header")]
    public Button prevAreaButton;
    public TextMeshProUGUI nextAreaLabel;
    public Button nextAreaButton;
    public TextMeshProUGUI prevAreaLabel;
    [Header("Main Window")]
    public Transform tunnelsButton;
    public Transform infinityButton;
    public Transform comboButton;
    public Transform newPortalsButton;
    public Transform overworldNodeHolder;
    public Transform returnToAdventuringButton;
    /// <summary>
    /// Set in the inspector, not in Start. DisplayMapNodePage indexes entries 0 to 4, one per area
    /// on the current page. The close and show methods also walk every entry to deselect nodes.
    /// </summary>
    public MapNode[] mapNodes;
    public Transform tunnelNodeHolder;
    /// <summary>
    /// Rebuilt in Start from tunnelNodeHolder's children. DisplayTunnelNodes writes from index 19
    /// downward, so it needs at least 20 nodes.
    /// </summary>
    public MapNode[] tunnelNodes;
    public Transform infinityNodeHolder;
    /// <summary>
    /// Rebuilt in Start from infinityNodeHolder's children and filled from index 0 upward, one node
    /// per challenge map.
    /// </summary>
    public MapNode[] infinityNodes;
    /// <summary>
    /// UpdateHeroBoxes fills up to five of these slots. AliveExplorersCheck scans every slot.
    /// </summary>
    public MiniHeroSlot[] heroSlots;
    public TextMeshProUGUI noExplorersText;
    /// <summary>
    /// Records which node holder is currently shown. The three Switch methods read it to hide the
    /// old holder before overwriting it, and SetMapAccessButtons and UpdateHeaderLabels branch on
    /// it.
    /// </summary>
    public MapType currentMapTypeDisplay;
    [Header("Map Details Panel")]
    public Transform mapDetailsPanel;
    public TextMeshProUGUI mapNameText;
    public Image mapImage;
    public TextMeshProUGUI mapLevelText;
    public TextMeshProUGUI enemyStrengthText;
    public Button autoRerunButton;
    public TextMeshProUGUI autoRerunButtonText;
    public TextMeshProUGUI mapDescText;
    public TextMeshProUGUI mapZonesText;
    public TextMeshProUGUI mapSizeText;
    public TextMeshProUGUI mapCompletionsText;
    public TextMeshProUGUI mapDifficultyText;
    public Transform mapModificationsBox;
    /// <summary>
    /// Hidden maps use one image per modifier and then hide the rest up to index 4, so at least
    /// five images are needed.
    /// </summary>
    public Image[] mapModifierImages;
    public TextMeshProUGUI platMulletRewardsText;
    public TextMeshProUGUI dragMulletRewardsText;
    public Image mapRewardUnlockImage;
    public Image dungeonCoolDownImage;
    public Button enterAreaButton;
    public TextMeshProUGUI enterAreaButtonText;
    public Transform regularMapInfoBox;
    public Transform infinityMapInfoBox;
    [Header("Tunnel Details Only")]
    public Transform tunnelMapInfoBox;
    public TextMeshProUGUI numZonesTunnelText;
    public TextMeshProUGUI areaSizeTunnelText;
    public TextMeshProUGUI spaceAwardedText;
    public Transform clearedText;
    [Header("Infinity Details Only")]
    public TextMeshProUGUI enemyPowerIncPerMinText;
    public TextMeshProUGUI InfinityHighestWaveText;
    public TextMeshProUGUI perWaveBonusText;
    public Image perWaveBonusResImage;
    /// <summary>
    /// Paired by index with unlockThresholdText. Both arrays are read at indices 0 to 4 against the
    /// map's waveThresholds.
    /// </summary>
    public Image[] unlockThresholdImage;
    public TextMeshProUGUI[] unlockThresholdText;
    public TextMeshProUGUI costToEnterText;
    [Header("Map Drops Panel")]
    public Transform mapDropsPanel;
    public Transform consumableFoundBox;
    public InventorySlot[] consumablesFoundBoxes;
    public Transform materialsFoundBox;
    public InventorySlot[] materialsFoundBoxes;
    public Transform equipmentFoundBox;
    public InventorySlot[] equipmentFoundBoxes;
    [Header("Map Stats Panel")]
    public Transform mapStatsPanel;
    public TextMeshProUGUI mapStatisticsText;
    public Transform mobsContainer;
    public InventorySlot[] mobsBoxes;
    /// <summary>
    /// True when no hero slot holds a hero, as of the last AliveExplorersCheck.
    /// </summary>
    public bool noExplorers;
    [Header("Checks")]
    public bool livingExplorers = true;
    [Header("Cached Sprites")]
    public Sprite complete;
    public Sprite incomplete;

    /// <summary>
    /// The parameterless GetComponentsInChildren skips inactive children and includes a matching
    /// component on the holder itself. The inspector arrays are replaced with whatever is active
    /// when Start runs.
    /// </summary>
    private void Start() {
        consumablesFoundBoxes = consumableFoundBox.GetComponentsInChildren<InventorySlot>();
        materialsFoundBoxes = materialsFoundBox.GetComponentsInChildren<InventorySlot>();
        equipmentFoundBoxes = equipmentFoundBox.GetComponentsInChildren<InventorySlot>();
        mobsBoxes = mobsContainer.GetComponentsInChildren<InventorySlot>();
        tunnelNodes = tunnelNodeHolder.GetComponentsInChildren<MapNode>();
        infinityNodes = infinityNodeHolder.GetComponentsInChildren<MapNode>();
    }

    /// <summary>
    /// Shared hub for databases, player data and other managers. Almost every method dereferences
    /// it, so it must be assigned in the inspector.
    /// </summary>
    public GameManager GM;
    public bool mapSelectionWindowOpen;
    /// <summary>
    /// One-based overworld page. Page p shows area IDs (p - 1) * 5 + 1 through p * 5, so page 2
    /// shows areas 6 to 10.
    /// </summary>
    public int mapPage = 1;
    private readonly float tickPeriod = 2.1f;
    private float tickTime;
    /// <summary>
    /// Polling runs only while mapSelectionWindowOpen is true, which LoadMapSelectionWindow sets.
    /// </summary>
    private void Update() {
        if (mapSelectionWindowOpen) {
            tickTime += Time.deltaTime;
            if (tickTime >= tickPeriod) {
                AliveExplorersCheck();
                if (noExplorers) {
                    noExplorersText.gameObject.SetActive(true);
                } else {
                    noExplorersText.gameObject.SetActive(false);
                }
                // The timer is reset to zero rather than reduced by tickPeriod, so any overshoot
                // past 2.1 seconds is dropped.
                tickTime = 0f;
            }
        }
    }

    /// <summary>
    /// Refreshed by SetupOnStartup and LoadMapSelectionWindow. It is read by UpdateHeroBoxes and by
    /// the empty-party check at the end of ShowMapDetails.
    /// </summary>
    public Party exploreParty;
    /// <summary>
    /// Holds the value computed for the most recent hidden map shown. It feeds the strongerEnemies
    /// modifier tooltip.
    /// </summary>
    public double hiddenMonsterStrengthBonus;
    /// <summary>
    /// The feature checks here repeat the overworld case of SetMapAccessButtons, which
    /// SwitchToRegularMaps then runs again. noExplorers is not recomputed here; it keeps its value
    /// from the last AliveExplorersCheck, or false if none has run.
    /// </summary>
    public void SetupOnStartup() {
        exploreParty = GM.heroManager.GetParty(Activities.explore);
        UpdateHeaderLabels();
        comboButton.gameObject.SetActive(false);
        if (!GM.player.GetFeature(Feature.fortress).unlocked) {
            tunnelsButton.gameObject.SetActive(false);
        } else {
            tunnelsButton.gameObject.SetActive(true);
        }
        if (!GM.player.GetFeature(Feature.infinityPortals).unlocked) {
            infinityButton.gameObject.SetActive(false);
        } else {
            infinityButton.gameObject.SetActive(true);
        }
        // This hides whichever holder the stored currentMapTypeDisplay names, which at startup is
        // the field's inspector or default value.
        SwitchToRegularMaps();
        if (noExplorers) {
            noExplorersText.gameObject.SetActive(true);
        } else {
            noExplorersText.gameObject.SetActive(false);
        }
        DisplayTunnelNodes();
    }

    /// <summary>
    /// The first area of the next page is mapPage * 5 + 1; on page 2 that is area 11. A missing
    /// area returns without refreshing the labels. A locked area keeps the page but still refreshes
    /// them.
    /// </summary>
    public void AdvancePage() {
        int mapID = ((mapPage * 5) + 1);
        if (GM.mapDB.FindAreaMap(mapID) == null) {
            return;
        }
        if (GM.mapDB.FindAreaMap(mapID).unlocked) {
            mapPage += 1;
            DisplayMapNodePage();
        }
        UpdateHeaderLabels();
    }

    /// <summary>
    /// UpdateBars runs on every slot as a side effect of the check. A slot holding a dead hero
    /// counts as not empty but not alive, so when all slotted heroes are dead, livingExplorers and
    /// noExplorers both end up false.
    /// </summary>
    public void AliveExplorersCheck() {
        bool foundAlive = false;
        bool isEmpty = true;
        foreach (MiniHeroSlot hero in heroSlots) {
            hero.UpdateBars();
            if (hero.hero != null) {
                if (hero.hero.status != CombatStatus.dead) {
                    foundAlive = true;
                }
                isEmpty = false;
            }
        }
        livingExplorers = foundAlive;
        noExplorers = isEmpty;
    }

    /// <summary>
    /// Zero completions return 1.0 at once, with no modifier term. Otherwise the loop adds (v + 1)
    /// / 13 for v = 0..n, which totals (n + 1)(n + 2) / 26. For example, n = 1 gives 1 + 3/13,
    /// about 1.23, and n = 2 gives about 1.46. A negative n skips the loop but still gets the
    /// modifier term.
    /// </summary>
    public double CalcMapDifficultyMult(int timesComplete, MapData mapData) {
        double difficultyMult = 1.0;
        if (timesComplete == 0) {
            return difficultyMult;
        }
        for (int v = 0; v <= timesComplete; v++) {
            difficultyMult += (v + 1) / 13d;
        }
        // A non-negative result is read as the modifier's index into modifierValue. A value of
        // 0.75 adds 0.25 to the multiplier.
        int result = mapData.CheckForModifier(MapModifier.lowerHpRegen);
        if (result >= 0) {
            difficultyMult += (1 - mapData.modifierValue[result]);
        }
        return difficultyMult;
    }

    /// <summary>
    /// Wave i costs baseWaveEffort * (1 + 1.1i). With base 100 and 4 waves, the terms are 100, 210,
    /// 320 and 430, totalling 1060; dividing by 200 gives "5.3 sq km". Zero waves give "0.0 sq km".
    /// The "n1" format follows the current culture's separators.
    /// </summary>
    public string CalculateMapSize(MapData mapData) {
        double areaEffort = 0;
        for (int i = 0; i < mapData.waves; i++) {
            areaEffort += mapData.baseWaveEffort * (1 + (i * 1.1));
        }
        double num = areaEffort / 200;
        return num.ToString("n1") + " sq km";
    }

    /// <summary>
    /// Panels shrink to zero X scale over half a second but stay active. selectedMap is cleared
    /// while selectedMapData is kept, so methods that read selectedMap expect a new ShowMapDetails
    /// first. Only the overworld page nodes in mapNodes are deselected.
    /// </summary>
    public void CloseMapDetails() {
        LeanTween.scaleX(mapDetailsPanel.gameObject, 0f, .5f).setEase(LeanTweenType.easeInOutSine);
        GM.exploreManager.selectedMap = null;
        foreach (MapNode node in mapNodes) {
            node.DeselectNode();
        }
        CloseMapDrops();
        CloseMapStats();
    }

    public void CloseMapDrops() {
        LeanTween.scaleX(mapDropsPanel.gameObject, 0f, .5f).setEase(LeanTweenType.easeInOutSine);
    }

    public void CloseMapStats() {
        LeanTween.scaleX(mapStatsPanel.gameObject, 0f, .5f).setEase(LeanTweenType.easeInOutSine);
    }

    /// <summary>
    /// The number of challenge maps must not exceed infinityNodes.Length, since the index is not
    /// checked. Nodes past the last map are hidden.
    /// </summary>
    public void DisplayInfinityNodes() {
        int stagingID = 0;
        foreach (Map map in GM.player.challengeMaps) {
            MapData mapData = GM.mapDB.FindInfinityPortalData(map.mapLevel);
            infinityNodes[stagingID].LoadInfinityMap(map, mapData);
            stagingID++;
        }
        for (int k = stagingID; k < infinityNodes.Length; k++) {
            infinityNodes[k].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Page 3 covers IDs 11 to 15. Each node receives three maps that share one ID: the overworld,
    /// dungeon and hidden map. The database results are passed on as returned, without null checks.
    /// </summary>
    public void DisplayMapNodePage() {
        int mapID = (((mapPage - 1) * 5) + 1);
        for (int i = 0; i < 5; i++) {
            Map map = GM.mapDB.FindAreaMap(mapID + i);
            MapData mapData = GM.mapDB.FindAreaMapData(mapID + i);
            mapNodes[i].LoadOverworldMap(map, mapData);
            Map mapd = GM.mapDB.FindDungeonMap(mapID + i);
            MapData mapDatad = GM.mapDB.FindDungeonMapData(mapID + i);
            mapNodes[i].LoadDungeonMap(mapd, mapDatad);
            Map mapsh = GM.mapDB.FindHiddenMap(mapID + i);
            MapData mapDatash = GM.mapDB.FindHiddenMapData(mapID + i);
            mapNodes[i].LoadSecretMap(mapsh, mapDatash);
        }
    }

    /// <summary>
    /// Fills from the back: three tunnels take nodes 19, 18 and 17, and nodes 16 down to 0 are
    /// hidden. There must be at most 20 tunnels and at least 20 nodes.
    /// </summary>
    public void DisplayTunnelNodes() {
        int stagingID = 19;
        foreach (Map map in GM.player.tunnels) {
            MapData mapData = GM.mapDB.FindTunnelMapData(map.mapLevel);
            tunnelNodes[stagingID].LoadTunnelMap(map, mapData);
            stagingID--;
        }
        for (int k = stagingID; k >= 0; k--) {
            tunnelNodes[k].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Appends lines in a fixed order: progress, best time, last time, total time and offline time,
    /// then kills, exp, equipment, consumables and materials, each with a per-hour rate. Only this
    /// order ties each value to its line in mapStatisticsText.
    /// </summary>
    public string FormatMapStats(Map map, MapData mapData) {
        var sb = new System.Text.StringBuilder();
        double durationTotal = map.metrics.GetMetricValue(MetricType.durationTotal);
        double durationBest = map.metrics.GetMetricValue(MetricType.durationBest);
        double durationLast = map.metrics.GetMetricValue(MetricType.durationLast);
        double durationOffline = map.metrics.GetMetricValue(MetricType.durationOffline);
        // For example, 7200 seconds is 2 hours, so 50 kills shows as 25 / HR.
        double durationTotalHours = durationTotal / 3600; // for metrics calculated per hour
        // A total of one second or less counts as never attempted. A full clear is detected when
        // highestWaveCompleted equals the map's wave count.
        if (durationTotal > 1) {
            if (map.highestWaveCompleted == mapData.waves) {
                sb.AppendLine("Complete");
            } else {
                sb.AppendLine("Wave " + map.highestWaveCompleted + " of " + mapData.waves);
            }
        } else {
            sb.AppendLine("Never Attempted");
        }
        if (durationBest > 1) {
            sb.AppendLine(DisplayConversions.FormatTime_D_H_M_S((float)durationBest, 3));
        } else {
            sb.AppendLine("Never Attempted");
        }
        if (durationLast > 1) {
            sb.AppendLine(DisplayConversions.FormatTime_D_H_M_S((float)durationLast, 3));
        } else {
            sb.AppendLine("Never Attempted");
        }
        if (durationTotal > 1) {
            sb.AppendLine(DisplayConversions.FormatTime_D_H_M_S((float)durationTotal, 3));
        } else {
            sb.AppendLine("0s");
        }
        if (durationOffline > 1) {
            sb.AppendLine(DisplayConversions.FormatTime_D_H_M_S((float)durationOffline, 3));
        } else {
            sb.AppendLine("0s");
        }
        //kills
        double metricValue = map.metrics.GetMetricValue(MetricType.kills);
        double metricPerHourValue;
        // A zero total gives a rate of 0 instead of dividing by zero hours. The same guard is
        // repeated for each metric below.
        if (durationTotal > 0) {
            metricPerHourValue = metricValue / durationTotalHours;
        } else {
            metricPerHourValue = 0;
        }
        sb.Append(DisplayConversions.ConvertNumber_T_B_M_K(metricValue)).Append("  (").Append(DisplayConversions.ConvertNumber_T_B_M_K(metricPerHourValue)).AppendLine(" / HR)");

        //exp
        double metricEXPValue = map.metrics.GetMetricValue(MetricType.exp);
        double metricEXPPerHourValue;
        if (durationTotal > 0) {
            metricEXPPerHourValue = metricEXPValue / durationTotalHours;
        } else {
            metricEXPPerHourValue = 0;
        }
        sb.Append(DisplayConversions.ConvertNumber_T_B_M_K(metricEXPValue)).Append("  (").Append(DisplayConversions.ConvertNumber_T_B_M_K(metricEXPPerHourValue)).AppendLine(" / HR)");

        //equipment dropped
        double metricEquipDrops = map.metrics.GetMetricValue(MetricType.equipmentDropped);
        double metricEquipDropsPerHour;
        if (durationTotal > 0) {
            metricEquipDropsPerHour = metricEquipDrops / durationTotalHours;
        } else {
            metricEquipDropsPerHour = 0;
        }
        // Drop rates pass the "n1" formats so small fractional rates such as 0.4 per hour stay
        // visible. Kills and exp use the default formatting.
        sb.Append(DisplayConversions.ConvertNumber_T_B_M_K(metricEquipDrops)).Append("  (").Append(DisplayConversions.ConvertNumber_T_B_M_K(metricEquipDropsPerHour, "n1", "n1")).AppendLine(" / HR)");

        //cons dropped
        double metricConsDrops = map.metrics.GetMetricValue(MetricType.consumablesDropped);
        double metricConsDropsPerHour;
        if (durationTotal > 0) {
            metricConsDropsPerHour = metricConsDrops / durationTotalHours;
        } else {
            metricConsDropsPerHour = 0;
        }
        sb.Append(DisplayConversions.ConvertNumber_T_B_M_K(metricConsDrops)).Append("  (").Append(DisplayConversions.ConvertNumber_T_B_M_K(metricConsDropsPerHour, "n1", "n1")).AppendLine(" / HR)");

        //mats dropped
        double metricMatsDrops = map.metrics.GetMetricValue(MetricType.matsDropped);
        double metricMatsDropsPerHour;
        if (durationTotal > 0) {
            metricMatsDropsPerHour = metricMatsDrops / durationTotalHours;
        } else {
            metricMatsDropsPerHour = 0;
        }
        sb.Append(DisplayConversions.ConvertNumber_T_B_M_K(metricMatsDrops)).Append("  (").Append(DisplayConversions.ConvertNumber_T_B_M_K(metricMatsDropsPerHour, "n1", "n1")).AppendLine(" / HR)");



        return sb.ToString();
    }

    /// <summary>
    /// Opening the window turns on the Update polling. It always refreshes the overworld page,
    /// whichever holder currentMapTypeDisplay says is shown.
    /// </summary>
    public void LoadMapSelectionWindow() {
        exploreParty = GM.heroManager.GetParty(Activities.explore);
        mapSelectionWindowOpen = true;
        DisplayMapNodePage();
        UpdateHeroBoxes();
        SetMapAccessButtons();
        if (GM.player.GetBuilding(15).level > 0) {
            newPortalsButton.gameObject.SetActive(true);
        } else {
            newPortalsButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Page 1 is the floor, so the call does nothing there.
    /// </summary>
    public void PreviousPage() {
        if (mapPage == 1) { return; }
        mapPage -= 1;
        DisplayMapNodePage();
        UpdateHeaderLabels();
    }

    /// <summary>
    /// Each view hides the button for itself and shows the buttons for the other views. The tunnel
    /// and infinity buttons depend on feature unlocks, except that the infinity view shows the
    /// tunnels button with no fortress check. Dungeon and hidden types match no case and change
    /// nothing.
    /// </summary>
    public void SetMapAccessButtons() {
        switch (currentMapTypeDisplay) {
            case MapType.overworld:
                comboButton.gameObject.SetActive(false);
                if (!GM.player.GetFeature(Feature.fortress).unlocked) {
                    tunnelsButton.gameObject.SetActive(false);
                } else {
                    tunnelsButton.gameObject.SetActive(true);
                }
                if (!GM.player.GetFeature(Feature.infinityPortals).unlocked) {
                    infinityButton.gameObject.SetActive(false);
                } else {
                    infinityButton.gameObject.SetActive(true);
                }
                break;
            case MapType.tunnel:
                comboButton.gameObject.SetActive(true);
                tunnelsButton.gameObject.SetActive(false);
                if (!GM.player.GetFeature(Feature.infinityPortals).unlocked) {
                    infinityButton.gameObject.SetActive(false);
                } else {
                    infinityButton.gameObject.SetActive(true);
                }
                break;
            case MapType.infinityPortal:
                comboButton.gameObject.SetActive(true);
                tunnelsButton.gameObject.SetActive(true);
                infinityButton.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// One-time hints come first, then the other nodes are deselected, the panel is placed and the
    /// selection is stored. After that the shared fields are filled, a per-type switch runs, and
    /// final checks can only disable the entry button.
    /// </summary>
    public void ShowMapDetails(Map selectedMap, MapData selectedMapData, Image nodeImage, bool loadDetailsOnLeft, MapNode node) {
        Hint hint = GM.player.GetHint(40);
        if (!hint.completed) {
            // Completing the hint right after showing it means the box appears only the first time
            // any details are opened.
            GM.GenerateHintBox(ArrowDirection.right, -86f, -14f, "This is the area details pane, showing you all the information you'd ever like to know about any particular area", "Look\nHere", 10);
          
            hint.CompleteHint();
        }
        hint = GM.player.GetHint(41);
        // This checks completions of area map 1, not of the selected map, together with the
        // selected type being a dungeon.
        if (!hint.completed && GM.mapDB.FindAreaMap(1).metrics.GetMetricValue(MetricType.completions) >= 1 && selectedMapData.mapType == MapType.dungeon) {
            GM.GenerateHintBox(ArrowDirection.right, -86f, -14f, "Dungeons in an area have tougher enemies than overworlds, but you should be able to solo this", "Look\nHere", 30);
            
            hint.CompleteHint();
        }
        hint = GM.player.GetHint(42);
        // This waits for the selected overworld's first completion, which is also when
        // UpdateRejoinButton starts showing the auto-rerun button.
        if (!hint.completed && selectedMap.metrics.GetMetricValue(MetricType.completions) >= 1 && selectedMapData.mapType == MapType.overworld) {
            GM.GenerateHintBox(ArrowDirection.right, 293f, -126f, "Once you complete an overworld you can turn this on to grind a map repeatedly for XP and resources", "Look\nHere", 0);
            
            hint.CompleteHint();
        }
        foreach (MapNode mapNode in mapNodes) {
            if (mapNode != node) {
                mapNode.DeselectNode();
            }
        }
        // On the left, pivot x 0 at local x -538 makes the panel grow rightward from that edge. On
        // the right, pivot 1 at 538 makes it grow leftward. ShowMapDrops and ShowMapStats read
        // this pivot to open on the opposite side.
        if (loadDetailsOnLeft == true) {
            mapDetailsPanel.GetComponent<RectTransform>().pivot = new Vector2(0f, 0.5f);
            Vector3 pos = mapDetailsPanel.transform.localPosition;
            pos.x = -538f;
            mapDetailsPanel.transform.localPosition = pos;
        } else {
            mapDetailsPanel.GetComponent<RectTransform>().pivot = new Vector2(1f, 0.5f);
            Vector3 pos = mapDetailsPanel.transform.localPosition;
            pos.x = 538f;
            mapDetailsPanel.transform.localPosition = pos;
        }
        LeanTween.scaleX(mapDetailsPanel.gameObject, 1f, .5f).setEase(LeanTweenType.easeInOutSine);
        // These must be set before UpdateRejoinButton, which reads selectedMap from the explore
        // manager.
        GM.exploreManager.selectedMap = selectedMap;
        GM.exploreManager.selectedMapData = selectedMapData;
        mapLevelText.text = selectedMap.mapLevel.ToString("n0");
        enemyStrengthText.text = selectedMapData.baseEnemyStats.ToString("n0");
        mapNameText.text = selectedMapData.mapName;
        mapImage.sprite = nodeImage.sprite;
        mapDescText.text = selectedMapData.mapDesc;
        mapZonesText.text = "Number of zones: " + selectedMapData.waves.ToString("n0");
        mapSizeText.text = "Area size: " + CalculateMapSize(selectedMapData);
        mapCompletionsText.text = "# Completions: " + selectedMap.metrics.GetMetricValue(MetricType.completions).ToString("n0");
        dragMulletRewardsText.text = selectedMap.CalculateDragonMulletCompletionReward(true).ToString("n0");
        platMulletRewardsText.text = selectedMap.CalculatePlatMulletCompletionReward(true).ToString("n0");
        // The reward-unlock image is shown only until the first completion. Convert.ToInt32 rounds
        // the stored double.
        if (Convert.ToInt32(selectedMap.metrics.GetMetricValue(MetricType.completions)) == 0) {
            mapRewardUnlockImage.gameObject.SetActive(true);
        } else {
            mapRewardUnlockImage.gameObject.SetActive(false);
        }
        UpdateRejoinButton();
        switch (selectedMapData.mapType) {
            case MapType.overworld:
                regularMapInfoBox.gameObject.SetActive(true);
                infinityMapInfoBox.gameObject.SetActive(false);
                tunnelMapInfoBox.gameObject.SetActive(false);
                enterAreaButton.gameObject.SetActive(true);
                mapModificationsBox.gameObject.SetActive(false);
                enterAreaButtonText.text = "Explore Overworld";
                enterAreaButton.interactable = true;
                dungeonCoolDownImage.gameObject.SetActive(false);
                mapDifficultyText.text = "";
                break;
            case MapType.dungeon:
                regularMapInfoBox.gameObject.SetActive(true);
                infinityMapInfoBox.gameObject.SetActive(false);
                tunnelMapInfoBox.gameObject.SetActive(false);
                enterAreaButton.gameObject.SetActive(true);
                enterAreaButtonText.text = "Dive Into Dungeon";
                dungeonCoolDownImage.gameObject.SetActive(true);
                mapModificationsBox.gameObject.SetActive(false);
                // A positive cooldown disables entry. The cooling message is keyed by the image's
                // object name and the ready message by a fixed key, so both reach the same tooltip
                // only when the image is named DungeonCooldownImage.
                float cooldown = selectedMap.ConvertToDungeon().cooldown;
                mapDifficultyText.text = "";
                if (cooldown > 0) {
                    enterAreaButton.interactable = false;
                    GM.tooltipPopup.tooltips[dungeonCoolDownImage.name] = "Dungeon available in\n" + DisplayConversions.FormatTimeLeft(cooldown);
                } else {
                    enterAreaButton.interactable = true;
                    GM.tooltipPopup.tooltips["DungeonCooldownImage"] = "Dungeon available right meow!";
                }
                break;
            case MapType.hidden:
                regularMapInfoBox.gameObject.SetActive(true);
                infinityMapInfoBox.gameObject.SetActive(false);
                tunnelMapInfoBox.gameObject.SetActive(false);
                enterAreaButton.gameObject.SetActive(true);
                enterAreaButtonText.text = "Scout Secret Area";
                dungeonCoolDownImage.gameObject.SetActive(false);
                mapModificationsBox.gameObject.SetActive(true);
                enterAreaButton.interactable = true;
                HiddenMap hiddenMap = selectedMap.ConvertToHiddenMap();
                // The bonus must be computed before the modifier loop, because the strongerEnemies
                // tooltip uses it.
                hiddenMonsterStrengthBonus = hiddenMap.DetermineEnemyStrengthBonus(selectedMapData, GM);
                // Completions are truncated to int before scaling. One completion shows
                // "Difficulty Mult:1.23x".
                mapDifficultyText.text = "Difficulty Mult:" + CalcMapDifficultyMult(((int)selectedMap.metrics.GetMetricValue(MetricType.completions)), selectedMapData).ToString("n2") + "x";
                mapModificationsBox.gameObject.SetActive(true);
                int i = 0;
                // Index i is shared between mapModifierImages and modifierValue, so a map may list
                // at most five modifiers. strongerEnemies uses the computed bonus instead of its
                // stored value.
                foreach (MapModifier modifier in selectedMapData.mapModifier) {
                    mapModifierImages[i].gameObject.SetActive(true);
                    mapModifierImages[i].sprite = CustomFunctions.GetMapModIcon(modifier);
                    if (modifier ==MapModifier.strongerEnemies) {
                        GM.tooltipPopup.tooltips[mapModifierImages[i].name] = CustomFunctions.GetMapModDesc(modifier, hiddenMonsterStrengthBonus);
                    } else {
                        GM.tooltipPopup.tooltips[mapModifierImages[i].name] = CustomFunctions.GetMapModDesc(modifier, selectedMapData.modifierValue[i]);
                    }
                    
                    i++;
                }

                // i continues from the loop, so with two modifiers images 2 to 4 are hidden.
                for (; i < 5; i++) {
                    mapModifierImages[i].gameObject.SetActive(false);
                }
                break;
            case MapType.tunnel:
                tunnelMapInfoBox.gameObject.SetActive(true);
                infinityMapInfoBox.gameObject.SetActive(false);
                regularMapInfoBox.gameObject.SetActive(false);
                dungeonCoolDownImage.gameObject.SetActive(false);
                numZonesTunnelText.text = "Number of zones: " + selectedMapData.waves.ToString("n0");
                areaSizeTunnelText.text = "Area size: " + CalculateMapSize(selectedMapData);
                // A cleared tunnel hides the entry button, shows the cleared marker and reveals
                // the space awarded. Until then, the space shows as ???.
                if (selectedMap.mapComplete) {
                    spaceAwardedText.text = "Space Awarded: " + selectedMapData.spaceAwarded.ToString();
                    clearedText.gameObject.SetActive(true);
                    enterAreaButton.gameObject.SetActive(false);
                } else {
                    spaceAwardedText.text = "Space Awarded: ???";
                    clearedText.gameObject.SetActive(false);
                    enterAreaButton.gameObject.SetActive(true);
                    enterAreaButtonText.text = "Clear Tunnel";
                    enterAreaButton.interactable = true;
                }
                break;
            case MapType.infinityPortal:
                tunnelMapInfoBox.gameObject.SetActive(false);
                infinityMapInfoBox.gameObject.SetActive(true);
                regularMapInfoBox.gameObject.SetActive(false);
                dungeonCoolDownImage.gameObject.SetActive(false);
                // The per-minute increase is stored as a fraction, so 0.05 shows as "5%".
                enemyPowerIncPerMinText.text = "Enemy Power Increase/min: " + (selectedMapData.powerIncreasePerMinute * 100).ToString("n0") + "%";
                InfinityHighestWaveText.text = "Highest Wave Completed: " + selectedMap.highestWaveCompleted.ToString("n0");
                perWaveBonusText.text = selectedMapData.perWaveCompletionBonus.amount.ToString("n0");
                perWaveBonusResImage.sprite = CustomFunctions.GetResourceSprite(selectedMapData.perWaveCompletionBonus.type);
                // Exactly five thresholds are read. With a highest wave of 12, a threshold of 10
                // gets the complete sprite and one of 15 the incomplete sprite.
                for (int j = 0; j < 5; j++) {
                    if (selectedMap.highestWaveCompleted >= selectedMapData.waveThresholds[j]) {
                        unlockThresholdImage[j].sprite = complete;
                    } else {
                        unlockThresholdImage[j].sprite = incomplete;
                    }
                    unlockThresholdText[j].text = "Wave " + selectedMapData.waveThresholds[j] + ": " + selectedMapData.thresholdDescription[j];
                }
                enterAreaButton.gameObject.SetActive(true);
                enterAreaButtonText.text = "Probe Infinity";
                // Entry is allowed only when the player's map fragments are at least the portal's
                // entry cost. The fragment count is also shown in a tooltip.
                double mapCost = selectedMap.ConvertToInfinityPortal().GetCostToEnter(selectedMapData, GM);
                costToEnterText.text = mapCost.ToString("n0");
                double currentMapFrags = GM.player.GetResource(ResourceType.mapFragments).amount;
                GM.tooltipPopup.tooltips["currentMapFragsTip"] = "Current Map Fragments: " + currentMapFrags.ToString("n0");
                if (currentMapFrags >= mapCost) {
                    enterAreaButton.interactable = true;
                } else {
                    enterAreaButton.interactable = false;
                }
                break;
        }
        // These checks run after every case and can only disable the button: an empty explore
        // party or the explore manager's override blocks entry for any map type.
        if (exploreParty.heroes.Count <= 0) {
            enterAreaButton.interactable = false;
        }
        if (GM.exploreManager.mapWindowOverride) {
            enterAreaButton.interactable = false;
        }
    }

    /// <summary>
    /// Stats are closed first, so only one side panel is open at a time. If the details pivot is 1,
    /// meaning a right-side panel, drops open on the left at -538, and the reverse otherwise.
    /// </summary>
    public void ShowMapDrops() {
        CloseMapStats();
        if (mapDetailsPanel.GetComponent<RectTransform>().pivot.x == 1f) {
            mapDropsPanel.GetComponent<RectTransform>().pivot = new Vector2(0f, 0.5f);
            Vector3 pos = mapDropsPanel.transform.localPosition;
            pos.x = -538f;
            mapDropsPanel.transform.localPosition = pos;
        } else {
            mapDropsPanel.GetComponent<RectTransform>().pivot = new Vector2(1f, 0.5f);
            Vector3 pos = mapDropsPanel.transform.localPosition;
            pos.x = 538f;
            mapDropsPanel.transform.localPosition = pos;
        }
        LeanTween.scaleX(mapDropsPanel.gameObject, 1f, .5f).setEase(LeanTweenType.easeInOutSine);
        UpdateMapDropsPanel();
    }

    /// <summary>
    /// Mirrors ShowMapDrops: drops close first, and the stats panel takes the side opposite the
    /// details panel.
    /// </summary>
    public void ShowMapStats() {
        CloseMapDrops();
        if (mapDetailsPanel.GetComponent<RectTransform>().pivot.x == 1f) {
            mapStatsPanel.GetComponent<RectTransform>().pivot = new Vector2(0f, 0.5f);
            Vector3 pos = mapStatsPanel.transform.localPosition;
            pos.x = -538f;
            mapStatsPanel.transform.localPosition = pos;
        } else {
            mapStatsPanel.GetComponent<RectTransform>().pivot = new Vector2(1f, 0.5f);
            Vector3 pos = mapStatsPanel.transform.localPosition;
            pos.x = 538f;
            mapStatsPanel.transform.localPosition = pos;
        }
        LeanTween.scaleX(mapStatsPanel.gameObject, 1f, .5f).setEase(LeanTweenType.easeInOutSine);
        UpdateMapStatsPanel();
    }

    /// <summary>
    /// If the infinity view is already current, nothing is hidden and the holder is just shown
    /// again. The new type is stored before SetMapAccessButtons and UpdateHeaderLabels, because
    /// both read it.
    /// </summary>
    public void SwitchToInfinityPortals() {
        switch (currentMapTypeDisplay) {
            case MapType.tunnel:
                CustomFunctions.HideObject(tunnelNodeHolder.gameObject, 0.5f);
                break;
            case MapType.overworld:
                CustomFunctions.HideObject(overworldNodeHolder.gameObject, 0.5f);
                break;
        }
        CustomFunctions.ShowObject(infinityNodeHolder.gameObject, 0.5f);
        currentMapTypeDisplay = MapType.infinityPortal;
        SetMapAccessButtons();
        DisplayInfinityNodes();
        UpdateHeaderLabels();
    }

    /// <summary>
    /// Same pattern as SwitchToInfinityPortals. The overworld page is rebuilt from the current
    /// mapPage.
    /// </summary>
    public void SwitchToRegularMaps() {
        switch (currentMapTypeDisplay) {
            case MapType.tunnel:
                CustomFunctions.HideObject(tunnelNodeHolder.gameObject, 0.5f);
                break;
            case MapType.infinityPortal:
                CustomFunctions.HideObject(infinityNodeHolder.gameObject, 0.5f);
                break;
        }
        CustomFunctions.ShowObject(overworldNodeHolder.gameObject, 0.5f);
        currentMapTypeDisplay = MapType.overworld;
        SetMapAccessButtons();
        DisplayMapNodePage();
        UpdateHeaderLabels();
    }

    /// <summary>
    /// Same pattern. Tunnel nodes are refilled after the labels are updated.
    /// </summary>
    public void SwitchToTunnels() {
        switch (currentMapTypeDisplay) {
            case MapType.overworld:
                CustomFunctions.HideObject(overworldNodeHolder.gameObject, 0.5f);
                break;
            case MapType.infinityPortal:
                CustomFunctions.HideObject(infinityNodeHolder.gameObject, 0.5f);
                break;
        }
        CustomFunctions.ShowObject(tunnelNodeHolder.gameObject, 0.5f);
        currentMapTypeDisplay = MapType.tunnel;
        SetMapAccessButtons();
        UpdateHeaderLabels();
        DisplayTunnelNodes();
    }

    /// <summary>
    /// This flips the flag on the selected map's overworld form, then redraws the button. It relies
    /// on a selected overworld map, which is the only case where UpdateRejoinButton shows the
    /// button.
    /// </summary>
    public void ToggleAutoRerun() {
        GM.exploreManager.selectedMap.ConvertToOverworld().autoRerun = !GM.exploreManager.selectedMap.ConvertToOverworld().autoRerun;
        UpdateRejoinButton();
    }

    /// <summary>
    /// The previous label is hidden on page 1. The next label needs the next page's first area to
    /// exist and be unlocked, and is always hidden on page 3. For example, on page 3 area 16 does
    /// not show a label even when it is unlocked. Other views hide both labels.
    /// </summary>
    public void UpdateHeaderLabels() {
        if (currentMapTypeDisplay == MapType.overworld) {
            if (mapPage == 1) {
                prevAreaLabel.gameObject.SetActive(false);
            } else {
                prevAreaLabel.gameObject.SetActive(true);
                prevAreaLabel.text = "Prev Page";
            }
            Map nextMap = GM.mapDB.FindAreaMap((mapPage * 5) + 1);
            // Returning early here is safe for the previous label, because it was already set
            // above.
            if (nextMap == null) { nextAreaLabel.gameObject.SetActive(false); return; }
            if ((nextMap.unlocked == false) || (mapPage == 3)) {
                nextAreaLabel.gameObject.SetActive(false);
            } else {
                nextAreaLabel.gameObject.SetActive(true);
                nextAreaLabel.text = "Next Page";
            }
        } else {
            nextAreaLabel.gameObject.SetActive(false);
            prevAreaLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Party heroes fill slots from index 0, and the rest up to index 4 are cleared. A party larger
    /// than heroSlots would run past the array.
    /// </summary>
    public void UpdateHeroBoxes() {
        int positionCounter = 0;
        foreach (Hero hero in exploreParty.heroes) {
            heroSlots[positionCounter].LoadHero(hero);
            positionCounter += 1;
        }
        for (; positionCounter < 5; positionCounter++) {
            heroSlots[positionCounter].ClearHero();
        }
    }

    /// <summary>
    /// Runs three sections: consumables, materials and equipment. Each resets stagingID, fills
    /// slots in order and hides the leftovers. An item the player has acquired at least once of
    /// that type shows as known; otherwise it shows through AddUnknownBrewIngedient. Each list must
    /// fit its slot array.
    /// </summary>
    public void UpdateMapDropsPanel() {
        int stagingID = 0;

        foreach (Drop drop in GM.exploreManager.selectedMapData.consumableDroptable.drops) {
            consumablesFoundBoxes[stagingID].gameObject.SetActive(true);
            ItemData itemData = GM.inventoryScript.GetItemData(drop.itemID);
            if (GM.player.GetPlayerItemData(drop.itemID).TotalAcquired(ItemType.consumable) > 0) {
                consumablesFoundBoxes[stagingID].AddDatabaseConsumable(itemData);
            } else {
                consumablesFoundBoxes[stagingID].AddUnknownBrewIngedient(itemData);
            }
            stagingID++;
        }

        for (int k = stagingID; k < consumablesFoundBoxes.Length; k++) {
            consumablesFoundBoxes[k].gameObject.SetActive(false);
        }
        stagingID = 0;
        // The material list is built from the map data with the enemy database rather than taken
        // from a drop table, and it is looked up by item ID.
        List<int> mapDrops = GM.exploreManager.selectedMapData.BuildMaterialDropList(GM.enemyDB);
        foreach (int item in mapDrops) {
            materialsFoundBoxes[stagingID].gameObject.SetActive(true);
            ItemData itemData = GM.inventoryScript.GetItemData(item);
            if (GM.player.GetPlayerItemData(itemData.id).TotalAcquired(ItemType.material) > 0) {
                materialsFoundBoxes[stagingID].AddFoundInMapMaterial(itemData);
            } else {
                materialsFoundBoxes[stagingID].AddUnknownBrewIngedient(itemData);
            }
            stagingID++;
        }


        for (int k = stagingID; k < materialsFoundBoxes.Length; k++) {
            materialsFoundBoxes[k].gameObject.SetActive(false);
        }
        stagingID = 0;

        foreach (Drop drop in GM.exploreManager.selectedMapData.equipmentDroptable.drops) {
            equipmentFoundBoxes[stagingID].gameObject.SetActive(true);
            ItemData itemData = GM.inventoryScript.GetItemData(drop.itemID);
            if (GM.player.GetPlayerItemData(drop.itemID).TotalAcquired(ItemType.equipment) > 0) {
                equipmentFoundBoxes[stagingID].AddDatabaseConsumable(itemData);
            } else {
                equipmentFoundBoxes[stagingID].AddUnknownBrewIngedient(itemData);
            }
            stagingID++;
        }
        for (int k = stagingID; k < equipmentFoundBoxes.Length; k++) {
            equipmentFoundBoxes[k].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Order is regular enemies, mini-bosses, the boss ID, boss ID + 1, then rare enemies, capped
    /// at 28 slots (indices 0 to 27). For example, 20 regulars and 5 mini-bosses take slots 0 to
    /// 24, the boss pair takes 25 and 26, and only one rare enemy fits.
    /// </summary>
    public void UpdateMapStatsPanel() {
        mapStatisticsText.text = FormatMapStats(GM.exploreManager.selectedMap, GM.exploreManager.selectedMapData);
        int stagingID = 0;
        foreach (int mobID in GM.exploreManager.selectedMapData.enemiesEncountered) {
            if (stagingID > 27) {
                break;
            }
            EnemyData enemyData = GM.enemyDB.GetEnemy(mobID);
            mobsBoxes[stagingID].AddEnemy(enemyData);
            stagingID++;
        }
        foreach (int mobID in GM.exploreManager.selectedMapData.miniBossesEncountered) {
            if (stagingID > 27) {
                break;
            }
            EnemyData enemyData = GM.enemyDB.GetEnemy(mobID);
            mobsBoxes[stagingID].AddEnemy(enemyData);
            stagingID++;
        }
        if (stagingID <= 27) {
            // A boss ID of 0 or less means no boss entries are added.
            if (GM.exploreManager.selectedMapData.boss > 0) {
                EnemyData enemyData = GM.enemyDB.GetEnemy(GM.exploreManager.selectedMapData.boss);
                mobsBoxes[stagingID].AddEnemy(enemyData);
                stagingID++;
            }
        }


        if (stagingID <= 27) {
            if (GM.exploreManager.selectedMapData.boss > 0) {
                EnemyData enemyData = GM.enemyDB.GetEnemy(GM.exploreManager.selectedMapData.boss + 1);
                mobsBoxes[stagingID].AddEnemy(enemyData);
                stagingID++;
            }
        }

        foreach (int mobID in GM.exploreManager.selectedMapData.rareEnemeis) {
            if (stagingID > 27) {
                break;
            }
            EnemyData enemyData = GM.enemyDB.GetEnemy(mobID);
            mobsBoxes[stagingID].AddEnemy(enemyData);
            stagingID++;
        }
        // Every slot after the last one filled is hidden, up to the full array length.
        while (stagingID < mobsBoxes.Length) {
            mobsBoxes[stagingID].gameObject.SetActive(false);
            stagingID++;
        }
    }

    /// <summary>
    /// The button is shown only for overworld maps with at least one completion. It reads red "OFF"
    /// or green "ON" from the map's autoRerun flag. The type is taken from the Map itself, not from
    /// its MapData.
    /// </summary>
    public void UpdateRejoinButton() {
        if (GM.exploreManager.selectedMap.mapType == MapType.overworld) {
            autoRerunButton.gameObject.SetActive(true);
        } else {
            autoRerunButton.gameObject.SetActive(false);
            return;
        }
        if (Convert.ToInt32(GM.exploreManager.selectedMap.metrics.GetMetricValue(MetricType.completions)) == 0) {
            autoRerunButton.gameObject.SetActive(false);
            return;
        }
        if (GM.exploreManager.selectedMap.ConvertToOverworld().autoRerun == false) {
            autoRerunButton.gameObject.SetActive(true);
            CustomFunctions.SetButtonColor(autoRerunButton, Color.red);
            autoRerunButtonText.text = "OFF";
        } else {
            autoRerunButton.gameObject.SetActive(true);
            CustomFunctions.SetButtonColor(autoRerunButton, Color.green);
            autoRerunButtonText.text = "ON";
        }
    }
}

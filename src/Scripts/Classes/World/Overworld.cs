/*
 * Drives an overworld map's waves and completion. AdvanceWave runs when a wave is cleared. Before
 * the last wave it moves to the next wave, rebuilding effort, events and the miniboss in that
 * order, and returns false; on the last wave it calls CompleteMap and returns true. CompleteMap
 * records statistics and pays particles, platinum and dragon mullets. It then resets the map to
 * wave 1 with fresh events so it can be run again, and applies one-time unlocks tied to map levels
 * 2 to 8.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using static GameData;

[System.Serializable]
public class Overworld : Map {

    public bool autoRerun;

    public Overworld() {

    }
    
    /// <summary>
    /// A new overworld map starts locked at wave 1 with full base effort and an empty metrics list;
    /// neither events nor a miniboss are chosen here.
    /// </summary>
    public Overworld(int mapLevel, MapData data) {
        this.mapLevel = mapLevel;
        this.mapType = MapType.overworld;
        currentWaveEffort = data.baseWaveEffort;
        currentWaveEffortLeft = data.baseWaveEffort;
        currentWave = 1;
        mapComplete = false;
        highestWaveCompleted = 0;
        autoRerun = false;

        unlocked = false;
        metrics = new Metrics();
        metrics.metrics = new List<Metric>();
    }

    public bool AdvanceWave(GameManager GM, MapData data, MapDatabase mapDB) {
        // A wave number past the wave count is pulled back to the last wave, so this call
        // completes the map.
        if (currentWave > data.waves) {
            currentWave = data.waves;
        }
        //First, lets check for the highest wave completion count.
        if (highestWaveCompleted < currentWave) {
            highestWaveCompleted = currentWave;
        }
        if (currentWave < data.waves) {
            currentWave += 1;
            // Effort is set before SetCurrentWaveEvents because the event thresholds are fractions
            // of it. Example with 5 waves: a call at wave 4 moves to wave 5 and returns false, and
            // a call at wave 5 completes the map and returns true.
            SetNextWaveEffort(data);
            currentWaveMinibossDead = false;
            currentWaveEffortLeft = currentWaveEffort;
            SetCurrentWaveEvents(mapDB);
            //then we'll set the bosses themselves

            SetNextWaveBossOrMiniboss(data);
            GM.exploreManager.CheckExploreBoost(0);

            return false;
        } else {
            CompleteMap(GM, data);

            return true;
        }
    }

    public void CompleteMap(GameManager GM, MapData data) {
        mapComplete = true;
        UpdateDurationMetrics();
        // Completions is incremented before the level average and the rewards are computed, so the
        // first clear counts as completion 1; at map level 3 it pays 30 platinum and 3 dragon
        // mullets.
        metrics.UpdateMetric(MetricType.completions, 1);
        UpdateCombinedCompletionLevelMetrics(GM);
        GM.cheevManager.CheckCheevProgress(1050, 0);
        double platCount = CalculatePlatMulletCompletionReward();
        double dragonCount = CalculateDragonMulletCompletionReward();

        //Give the rewards
        GM.player.GainResource(ResourceType.particles, 1, GM, false, false);
        GM.player.GainResource(ResourceType.platinumMullets, platCount, GM, false, false);
        GM.player.GainResource(ResourceType.dragonMullets, dragonCount, GM, false, false);
        // This comes after the rewards are computed, and it zeroes the current duration that
        // UpdateDurationMetrics has just copied into the last and best values.
        ResetMapToInitialWave(data);
        SetCurrentWaveEvents(GM.mapDB);

        //Primitive unlocks
        if (mapLevel == 2) {
            // Each branch below first checks an unlocked flag, so completing the same level again
            // grants nothing further.
            if (GM.player.GetBuilding(1).unlocked == false) {
                GM.player.GetBuilding(1).unlocked = true;
                GM.GeneratePlotBox(10, false, false, true);
                GM.fortress.SetUpOnStartup();
            }

        } else if (mapLevel == 3) {
            if (GM.player.GetBuilding(51).unlocked == false) {
                GM.player.GetBuilding(51).unlocked = true;
                GM.GeneratePlotBox(49, false, false, true);
                GM.fortress.SetUpOnStartup();
            }
        } else if (mapLevel == 4) {
            if (GM.player.GetPlotProgress(52).unlocked == false) {
                GM.GeneratePlotBox(52, false, false, true);
                GM.player.GetFeature(Feature.apothecary).Unlock(GM);
                GM.player.apothecary.RestockStore(GM);
                GM.apothecaryMgr.SetupOnStartup();
                GM.marketplaceManager.SetupOnStartup();
            }
        } else if (mapLevel == 5) {
            if (GM.player.GetPlotProgress(47).unlocked == false) {
                GM.GeneratePlotBox(47, false, false, true);
                GM.player.GetArtifact(110).Unlock();
            }
        } else if (mapLevel == 6) {
            GameFeature factionFeature = GM.player.GetFeature(Feature.factions);
            if (factionFeature.unlocked == false) {
                factionFeature.Unlock(GM, false);
                GM.player.GetFaction(1).Unlock();
                GM.player.GetFaction(2).Unlock();
                GM.factionManager.ShowFactionOnHeader();
                GM.GenerateHintBox(ArrowDirection.upLeft, -343, 165, "The faction screen can be accessed by clicking here.  Go ahead and choose one now... or don't.  Whatever.", "Click\nHere");
            }
        } else if (mapLevel == 7) {
            Artifact foundArtifact = GM.player.GetArtifact(141);
            if (foundArtifact.unlocked == false) {
                foundArtifact.Unlock();
                GM.PopUpBox("You found a new artifact!  Woo!", 3, GM.exploreGroup, 2, "Icons/Resources/artifact");
            }
        } else if (mapLevel == 8) {
            Foreman foundForeman = GM.player.GetForeman(2);
            if (foundForeman.unlocked == false) {
                foundForeman.UnlockForeman();
                GM.PopUpBox("You found a new foreman!  Woo!", 3, GM.exploreGroup, 2, "Icons/UI/exclamation");
            }
        }
    }

}

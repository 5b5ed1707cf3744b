/*
 * Drives a tunnel map's waves and completion. AdvanceWave works like the overworld version, but it
 * also records whether the next dungeon event is a miniboss or the final boss, and refreshes the
 * map's end sprite. On the last wave it calls CompleteMap and returns true. CompleteMap pays
 * rewards and records statistics, then unlocks further tunnel maps and grants artifacts, books and
 * the bazaar by map level. Last, it redraws the tunnel nodes on the map selection screen.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using static GameData;

[System.Serializable]
public class Tunnel : Map {

    public DungeonEventType nextDungeonEvent;

    public Tunnel() {

    }

    /// <summary>
    /// Only the level 1 tunnel starts unlocked; the others are opened by CompleteMap on earlier
    /// tunnels. currentWave keeps its field default of 1.
    /// </summary>
    public Tunnel(int mapLevel, MapData data) {
        this.mapLevel = mapLevel;
        mapType = MapType.tunnel;
        currentWaveEffort = data.baseWaveEffort;
        currentWaveEffortLeft = currentWaveEffort;
        mapComplete = false;
        highestWaveCompleted = 0;

        if (mapLevel == 1) {
            unlocked = true;
        } else {
            unlocked = false;
        }

        metrics = new Metrics();
        metrics.metrics = new List<Metric>();
    }

    public bool AdvanceWave(GameManager GM, MapData data, MapDatabase mapDatabase, DungeonManager dungeonManager) {
        // Out-of-range wave numbers are clamped to the last wave, so this call completes the map.
        if (currentWave > data.waves) {
            currentWave = data.waves;
        }
        //First, lets check for the highest wave completion count.
        if (highestWaveCompleted < currentWave) {
            highestWaveCompleted = currentWave;
        }
        if (currentWave < data.waves) {
            currentWave += 1;
            SetNextWaveEffort(data);
            currentWaveMinibossDead = false;
            currentWaveEffortLeft = currentWaveEffort;
            SetCurrentWaveEvents(mapDatabase);
            //then we'll set the bosses themselves
            if (currentWave == data.waves) {
                nextDungeonEvent = DungeonEventType.finalBoss;
            } else {
                nextDungeonEvent = DungeonEventType.miniBoss;
            }

            // For tunnels this picks data.boss on the last wave, which matches the finalBoss event
            // set above.
            SetNextWaveBossOrMiniboss(data);
            GM.exploreManager.SetMapEndSprite();
            GM.exploreManager.CheckExploreBoost(0);

            return false;
        } else {
            CompleteMap(GM);

            return true;
        }
    }

    public void CompleteMap(GameManager GM, bool onlyUnlockTunnels = false) {
        // With onlyUnlockTunnels true, rewards and statistics are skipped, so the unlock chain and
        // node redraw can be reapplied without paying out again.
        if (onlyUnlockTunnels == false) {
            mapComplete = true;
            // The rewards are read before completions is incremented, but the tunnel formulas
            // ignore the count: level 4 pays 80 platinum mullets, 12 dragon mullets and 2
            // particles every time.
            double dragonCount = CalculateDragonMulletCompletionReward();
            double platCount = CalculatePlatMulletCompletionReward();
            metrics.UpdateMetric(MetricType.completions, 1);
            UpdateDurationMetrics();
            //Give the rewards
            GM.player.GainResource(ResourceType.particles, 2, GM, false, false);
            GM.player.GainResource(ResourceType.platinumMullets, platCount, GM, false, false);
            GM.player.GainResource(ResourceType.dragonMullets, dragonCount, GM, false, false);
        }

        // Map.Unlock only sets a flag, so repeating these lines is harmless, and the artifact and
        // book grants check their own flags so each pop-up shows once. Tunnel 3 opens two
        // branches, 4 and 5, and tunnel 9 opens 11 and 12.
        if (mapLevel == 1) {
            GM.mapDB.FindTunnelMap(2).Unlock();
        } else if (mapLevel == 2) {
            GM.mapDB.FindTunnelMap(3).Unlock();
        } else if (mapLevel == 3) {  //Unlock the 2 sub areas and the bazaar
            GM.mapDB.FindTunnelMap(4).Unlock();
            GM.mapDB.FindTunnelMap(5).Unlock();
            GM.player.GetFeature(Feature.bazaar).Unlock(GM);
            GM.GeneratePlotBox(55, false, false, true);
        } else if (mapLevel == 4) {
            GM.mapDB.FindTunnelMap(6).Unlock();
            GM.mapDB.FindTunnelMap(8).Unlock();
            Artifact foundArtifact = GM.player.GetArtifact(121);
            if (foundArtifact.unlocked == false) {
                foundArtifact.Unlock();
                GM.PopUpBox("You also found an artifact down in those tunnels!  Go check the Artifactory!", 3, GM.exploreGroup, 2, "Icons/Artifacts/121");
            }
        } else if (mapLevel == 5) {
            GM.mapDB.FindTunnelMap(7).Unlock();
            Artifact foundArtifact = GM.player.GetArtifact(122);
            if (foundArtifact.unlocked == false) {
                foundArtifact.Unlock();
                GM.PopUpBox("You also found an artifact down in those tunnels!  Go check the Artifactory!", 3, GM.exploreGroup, 2, "Icons/Artifacts/122");
            }
        } else if (mapLevel == 6) {
            Artifact foundArtifact = GM.player.GetArtifact(155);
            if (foundArtifact.unlocked == false) {
                foundArtifact.Unlock();
                GM.PopUpBox("You also found an artifact down in those tunnels!  Go check the Artifactory!", 3, GM.exploreGroup, 2, "Icons/Artifacts/155");
            }
        } else if (mapLevel == 7) {
            GM.mapDB.FindTunnelMap(9).Unlock();
            Artifact foundArtifact = GM.player.GetArtifact(160);
            if (foundArtifact.unlocked == false) {
                foundArtifact.Unlock();
                GM.PopUpBox("You also found an artifact down in those tunnels!  Go check the Artifactory!", 3, GM.exploreGroup, 2, "Icons/Artifacts/155");
            }
        } else if (mapLevel == 8) {
            GM.mapDB.FindTunnelMap(10).Unlock();
            Artifact foundArtifact = GM.player.GetArtifact(220);
            if (foundArtifact.unlocked == false) {
                foundArtifact.Unlock();
                GM.PopUpBox("You also found an artifact down in those tunnels!  Go check the Artifactory!", 3, GM.exploreGroup, 2, "Icons/Artifacts/220");
            }
        } else if (mapLevel == 9) {
            Book foundAccountBook = GM.player.GetAccountBook(150);
            if (foundAccountBook.unlocked == false) {
                foundAccountBook.Unlock();
                GM.PopUpBox("You also found a book down in those tunnels!  Go check the Library!", 3, GM.exploreGroup, 2, "Icons/Library/" + foundAccountBook.id);
            }
            GM.mapDB.FindTunnelMap(11).Unlock();
            GM.mapDB.FindTunnelMap(12).Unlock();
        } else if (mapLevel == 10) {
            Book foundAccountBook = GM.player.GetAccountBook(540);
            if (foundAccountBook.unlocked == false) {
                foundAccountBook.Unlock();
                GM.PopUpBox("You also found a book down in those tunnels!  Go check the Library!", 3, GM.exploreGroup, 2, "Icons/Library/" + foundAccountBook.id);
            }
            GM.mapDB.FindTunnelMap(13).Unlock();
        } else if (mapLevel == 12 ) {
            GM.mapDB.FindTunnelMap(16).Unlock();
            GM.mapDB.FindTunnelMap(17).Unlock();
            GM.mapDB.FindTunnelMap(18).Unlock();
        } else if (mapLevel == 13) {
            GM.mapDB.FindTunnelMap(14).Unlock();
            GM.mapDB.FindTunnelMap(15).Unlock();
        } else if (mapLevel == 18) {
            GM.mapDB.FindTunnelMap(19).Unlock();
        } else if (mapLevel == 19) {
            GM.mapDB.FindTunnelMap(20).Unlock();
        }

        // Runs on every call, including the unlock-only path, so newly opened tunnels appear at
        // once; levels with no branch above, such as 11, do only this.
        GM.mapSelectionMgr.DisplayTunnelNodes();
    }
}

/*
 * Tracks one map's run state and lifetime statistics: the current wave, how much effort it needs
 * and has left, the effort points at which events fire, which miniboss or boss the wave holds, and
 * rewards and metrics gathered across runs. Subclasses advance a wave by calling SetNextWaveEffort
 * before SetCurrentWaveEvents, since event thresholds are fractions of the wave's effort, then
 * SetNextWaveBossOrMiniboss. The completion reward methods read the completions metric, so whether
 * it has already been incremented decides whether a call sees the first-clear payout.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using static GameData;
using System;

[System.Serializable]
public class Map {
    public int mapLevel;
    public double currentWaveEffort;
    public double currentWaveEffortLeft;
    /// <summary>
    /// Waves count from 1; SetNextWaveEffort treats wave 1 as the unscaled base.
    /// </summary>
    public int currentWave = 1;
    /// <summary>
    /// Effort values at which this wave's events trigger, appended from the highest fraction of
    /// currentWaveEffort to the lowest, one per entry in currentWaveEventTypes.
    /// </summary>
    public List<double> currentWaveEvents;
    public List<EventType> currentWaveEventTypes;
    public float timeUntilNextEvent = 15f;

    public bool currentWaveMinibossDead;
    public int currentWaveBossOrMinibossID;

    public bool bossDead;
    public bool curMap;
    public bool mapComplete;

    public MapType mapType;

    public int highestWaveCompleted;
    public Metrics metrics = new Metrics();

    /// <summary>
    /// Holds at most one Resource per type, because AddToResourceRewards merges repeats into the
    /// existing entry.
    /// </summary>
    public List<Resource> allTimeResourceRewards = new List<Resource>();

    public bool unlocked;

    public Map() {

    }

    /// <summary>
    /// Platinum mullets are kept out of the all-time totals. Equipment counts once per reward
    /// whatever its quantity, consumables and materials add their quantity, and other item types
    /// are not counted.
    /// </summary>
    public void AddMapRewardStats(List<Resource> resourceRewardList, List<ItemReward> itemRewardList, GameManager GM) {
        if (resourceRewardList != null) {
            foreach (Resource res in resourceRewardList) {
                if (res.type != ResourceType.platinumMullets) {
                    AddToResourceRewards(res);
                }
            }
        }

        if (itemRewardList != null) {
            foreach (ItemReward itemReward in itemRewardList) {
                //Update how much was dropped here.
                ItemData itemData = GM.inventoryScript.GetItemData(itemReward.item.id);
                if (itemData.type == ItemType.equipment) {
                    metrics.UpdateMetric(MetricType.equipmentDropped, 1);
                } else if (itemData.type == ItemType.consumable) {
                    metrics.UpdateMetric(MetricType.consumablesDropped, itemReward.item.quantity);
                } else if (itemData.type == ItemType.material) {
                    metrics.UpdateMetric(MetricType.matsDropped, itemReward.item.quantity);
                }
            }
        }
    }

    public void AddToResourceRewards(Resource resToAdd) {
        //We iterate through all the rewards to see if we already have one.
        bool added = false;
        foreach (Resource existingReward in allTimeResourceRewards) {
            if (existingReward.type == resToAdd.type) {
                added = true;
                existingReward.amount += resToAdd.amount;
                break;
            }
        }
        if (!added) {
            // The caller's Resource object itself is stored, so later rewards of this type add
            // into that same object.
            allTimeResourceRewards.Add(resToAdd);
        }
    }

    /// <summary>
    /// checkNextLevel previews the payout one completion ahead. Example at map level 3: an
    /// overworld map pays 30 on completion 1, then 2 (half the level, rounded up) through
    /// completion 30, then 0. A dungeon pays 45, then 6 through completion 40. A hidden map pays
    /// 60, then (3 + count) × 2 with no cutoff. A tunnel pays 60 every time, and any other map type
    /// pays 0.
    /// </summary>
    public double CalculatePlatMulletCompletionReward(bool checkNextLevel = false) {
        int levelAmount = (int)metrics.GetMetricValue(MetricType.completions);

        if (checkNextLevel) { levelAmount += 1; }

        if (mapType == MapType.overworld) {
            if (levelAmount == 1) {
                return mapLevel * 10;
            } else {
                if (levelAmount > mapLevel * 10) {
                    return 0;
                } else {
                    return Mathf.CeilToInt(mapLevel / 2f);
                }
            }
        } else if (mapType == MapType.dungeon) {
            if (levelAmount == 1) {
                return mapLevel * 15;
            } else {
                if (levelAmount > 10 + (mapLevel * 10)) {
                    return 0;
                } else {
                    return mapLevel * 2;
                }
            }
        } else if (mapType == MapType.hidden) {
            if (levelAmount == 1) {
                return mapLevel * 20;
            } else {
                return (mapLevel + levelAmount) * 2;
            }
        } else if (mapType == MapType.tunnel) {
            return mapLevel * 20;
        }
        return 0;
    }

    /// <summary>
    /// At map level 3 the first completion gives 3 (overworld), 6 (dungeon) or 12 (hidden); later
    /// ones give 0, 0 and 1. Tunnels give 9 on every completion.
    /// </summary>
    public double CalculateDragonMulletCompletionReward(bool checkNextLevel = false) {
        int levelAmount = (int)metrics.GetMetricValue(MetricType.completions);

        if (checkNextLevel) { levelAmount += 1; }
        if (mapType == MapType.overworld) {
            if (levelAmount == 1) {
                return mapLevel;
            } else {
                return 0;
            }
        } else if (mapType == MapType.dungeon) {
            if (levelAmount == 1) {
                return mapLevel * 2;
            } else {
                return 0;
            }
        } else if (mapType == MapType.hidden) {
            if (levelAmount == 1) {
                return mapLevel * 4;
            } else {
                return 1;
            }
        } else if (mapType == MapType.tunnel) {
            return mapLevel * 3;
        }
        return 0;
    }

    /// <summary>
    /// Each Convert method returns this map as the named subtype, or null when the runtime type
    /// differs.
    /// </summary>
    public InfinityMap ConvertToInfinityPortal() {
        if (this is InfinityMap) return (InfinityMap)this;
        return null;
    }
    public Dungeon ConvertToDungeon() {
        if (this is Dungeon) return (Dungeon)this;
        return null;
    }

    public HiddenMap ConvertToHiddenMap() {
        if (this is HiddenMap) return (HiddenMap)this;
        return null;
    }
    public Overworld ConvertToOverworld() {
        if (this is Overworld) return (Overworld)this;
        return null;
    }
    public Tunnel ConvertToTunnel() {
        if (this is Tunnel) return (Tunnel)this;
        return null;
    }
    public Resource GetMapResourceReward(ResourceType type) {
        return allTimeResourceRewards.Find( res => res.type == type);
    }

    /// <summary>
    /// currentWave is reset first so that the effort is computed for wave 1 and a multi-wave map
    /// rolls a miniboss rather than its boss; events are not regenerated here.
    /// </summary>
    public void ResetMapToInitialWave(MapData data) {
        currentWave = 1;
        currentWaveMinibossDead = false;
        bossDead = false;
        SetNextWaveEffort(data);
        metrics.GetMetric(MetricType.durationCurrent).SetValue(0);
        SetNextWaveBossOrMiniboss(data);
    }

    /// <summary>
    /// Restarts the current wave without changing its number or its chosen miniboss or boss.
    /// </summary>
    public void ResetWaveProgress(MapData data) {
        currentWaveMinibossDead = false;
        SetNextWaveEffort(data);
    }

    public void SetCurrentWaveEvents(MapDatabase mapDatabase) {
        Event foundEvent = new Event();
        if (currentWaveEvents == null) {
            currentWaveEvents = new List<double>();
        }

        if (currentWaveEventTypes == null) {
            currentWaveEventTypes = new List<EventType>();
        }

        currentWaveEvents.Clear();
        currentWaveEventTypes.Clear();
        int eventCount = 1;

        //We decide how many events should occur.  Overworld, hidden and infinity portal maps get several,
        //every other map has 1.
        if (mapType == MapType.overworld || mapType == MapType.hidden || mapType == MapType.infinityPortal) {
            // The int overload excludes 7, so these map types get 3 to 6 events.
            eventCount = UnityEngine.Random.Range(3, 7);
        }

        // The rarity passed to event generation is the map level, plus 1 for dungeons, tunnels and
        // hidden maps or plus 2 for infinity portals; a level 5 hidden map uses 6.
        int eventRarity = mapLevel;
        if (mapType == MapType.dungeon || mapType == MapType.tunnel || mapType == MapType.hidden) {
            eventRarity += 1;
        }
        if (mapType == MapType.infinityPortal) {
            eventRarity += 2;
        }

        for (int i = 0; i < eventCount; i++) {
            currentWaveEventTypes.Add(foundEvent.GenerateRandomEvent(eventRarity));
        }
        //Determine how often the events should occur.
        if (eventCount == 1) {  //If only 1, it should occur in the middle of the wave.
            
            // Example: with currentWaveEffort 1000, a lone event triggers between 400 and 600. No
            // two bands in any branch overlap, so the list stays in descending order.
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.4f, (float)currentWaveEffort * 0.6f));
        } else if (eventCount == 3) {
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.71f, (float)currentWaveEffort * 0.95f));
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.37f, (float)currentWaveEffort * 0.64f));
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.08f, (float)currentWaveEffort * 0.29f));
        } else if (eventCount == 4) {
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.71f, (float)currentWaveEffort * 0.95f));
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.51f, (float)currentWaveEffort * 0.64f));
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.36f, (float)currentWaveEffort * 0.47f));
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.08f, (float)currentWaveEffort * 0.29f));
        } else if (eventCount == 5) {
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.71f, (float)currentWaveEffort * 0.95f));
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.50f, (float)currentWaveEffort * 0.62f));
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.36f, (float)currentWaveEffort * 0.47f));
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.18f, (float)currentWaveEffort * 0.28f));
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.05f, (float)currentWaveEffort * 0.15f));
        } else {
            // Only a count of 6 reaches this branch.
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.85f, (float)currentWaveEffort * 0.95f));
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.71f, (float)currentWaveEffort * 0.81f));
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.50f, (float)currentWaveEffort * 0.62f));
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.36f, (float)currentWaveEffort * 0.47f));
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.18f, (float)currentWaveEffort * 0.28f));
            currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.05f, (float)currentWaveEffort * 0.15f));
        }

        //If an overworld map wave is the dungeon wave, we will always give a Dungeon event, and only once.
        MapData data = mapDatabase.FindAreaMapData(mapLevel);
        // On an overworld map's final wave, while the same-level dungeon is still locked, the last
        // event type is replaced by a dungeon event.
        if (mapType == MapType.overworld && currentWave == data.waves && mapDatabase.FindDungeonMap(mapLevel).unlocked == false) {
            int lastWave = currentWaveEventTypes.Count - 1;
            currentWaveEventTypes[lastWave] = EventType.dungeon;
        }
    }

    public void SetNextWaveEffort(MapData data) {
        // Each wave past the first adds 10% of base effort, completions raise it through the
        // division by 20, and the final wave adds 5%. Example: base 100 at wave 3 with no
        // completions gives 120, or 126 if wave 3 is the last. The result is capped at twice the
        // base.
        currentWaveEffort = data.baseWaveEffort * (1 + ((currentWave - 1) * .1));
        currentWaveEffort = currentWaveEffort * (1 + metrics.GetMetricValue(MetricType.completions) / 20);
        if (data.waves == currentWave) {
            currentWaveEffort = currentWaveEffort * 1.05d;
        }

        if (currentWaveEffort > data.baseWaveEffort * 2) {
            currentWaveEffort = data.baseWaveEffort * 2;
        }
        currentWaveEffortLeft = currentWaveEffort;
    }

    public virtual void SetNextWaveBossOrMiniboss(MapData data) {
        // Overworld maps always roll a miniboss, even on their final wave; other maps use
        // data.boss on any wave at or past the wave count.
        if (currentWave < data.waves || data.mapType == MapType.overworld) {
            currentWaveBossOrMinibossID = data.GetRandomMinibossID();
        } else {
            currentWaveBossOrMinibossID = data.boss;
        }
    }

    public void UpdateCombinedCompletionLevelMetrics(GameManager GM) {
        Metric metric = metrics.GetMetric(MetricType.combinedLevel);
        // A stored 0 means no completion has been recorded, so the party's total combat levels are
        // stored directly.
        if (metric.value == 0) {  //This is our first completion
            metric.SetValue(GM.exploreManager.exploreParty.TotalCombatLevels());
        } else {
            Metric completionMetric = metrics.GetMetric(MetricType.completions);
            // A running average over completions, which must already count this run. Example: an
            // average of 60 over 2 runs, plus a third party at 90, gives (2 × 60 + 90) / 3 = 70.
            metric.value = (((completionMetric.value - 1) * metric.value) + GM.exploreManager.exploreParty.TotalCombatLevels()) / completionMetric.value;
        }
    }

    public void UpdateDurationMetrics() {
        //Grab the metrics for the map
        Metric durationBest = metrics.GetMetric(MetricType.durationBest);
        Metric durationCurrent = metrics.GetMetric(MetricType.durationCurrent);

        //Update the duration metrics.
        metrics.GetMetric(MetricType.durationLast).SetValue(durationCurrent.value);
        // A best time of 1 or less counts as unset, so the first finished run becomes the best;
        // after that only a strictly faster run replaces it.
        if (durationBest.value <= 1 || durationCurrent.value < durationBest.value) {
            durationBest.SetValue(durationCurrent.value);
        }
        durationCurrent.UpdateAmount(0);
    }

    public void Unlock() {
        unlocked = true;
    }
}

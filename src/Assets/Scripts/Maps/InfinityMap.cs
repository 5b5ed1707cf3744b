/*
 * An endless portal map: each new wave needs more effort to clear, waves alternate between the
 * map's boss and a random miniboss, and enemies grow stronger the longer the map runs. The entry
 * cost rises with the best wave completed, and CheckUnlocks pays one-time rewards when a new
 * record crosses the map data's wave thresholds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InfinityMap : Map
{
	public InfinityMap()
	{
		
	}
	
	/// <summary>
	/// Starts locked, with fresh metrics and the full base effort for the first wave; currentWave
	/// is not set here.
	/// </summary>
	public InfinityMap(int mapLevel, MapData data)
	{
		this.mapLevel = mapLevel;
		mapType = MapType.infinityPortal;

		currentWaveEffort = data.baseWaveEffort;
		currentWaveEffortLeft = currentWaveEffort;
		mapComplete = false;
		highestWaveCompleted = 0;

		unlocked = false;

		metrics = new Metrics();
		metrics.metrics = new List<Metric>();
	}
	
	public void AdvanceWave(GameManager GM, MapData data, MapDatabase mapDB)
	{
		// The wave number must rise first, because both the effort formula and the
		// boss-or-miniboss parity read the new value.
		currentWave++;
		SetNextWaveEffort(data);
        currentWaveMinibossDead = false;
        currentWaveEffortLeft = currentWaveEffort;
		
		SetCurrentWaveEvents(mapDB);
		SetNextWaveBossOrMiniboss(data);
		
		GM.exploreManager.CheckExploreBoost();
		GM.exploreManager.SetMapHeader();
		GM.exploreManager.SetMapEndSprite();
	}
	
	public void CheckUnlocks(GameManager GM, MapData data, int oldHighWave, int newHighWave)
	{
		// Only thresholds crossed between the old and new record fire, so a jump past several of
		// them pays each once; waveThresholds needs at least five entries.
		for(int i = 0; i < 5; i++)
		{
			if(oldHighWave < data.waveThresholds[i] && newHighWave >= data.waveThresholds[i])
			{ 
				if(mapLevel == 1) //cavern of cankers
				{
					if(i == 0)
					{
						GM.player.GainResource(ResourceType.ooze, 1000, GM, false, true);
					}
					if(i == 1)
					{
						GM.player.GainResource(ResourceType.vileOoze, 100, GM, false, true);
					}
					if(i == 4)
					{
						Artifact a = GM.player.GetArtifact(112);
						if(a.unlocked == false)
						{
							a.Unlock();
						}
					}
				}
				else if(mapLevel == 2) //brimstone abyss
				{
					if(i == 0)
					{
						GM.player.GainResource(ResourceType.brimstone, 100, GM, false, true);
					}
					if(i == 2)
					{
						GM.player.GetFeature(Feature.expedLair).Unlock(GM);
					}
					if(i == 3)
					{
						GM.player.GetResearch(47).Unlock(GM);
					}
					if(i == 4)
					{
						GM.player.GetAccountBook(145).Unlock(); //expeds
					}
				}
			}
		}
	}
	
	public double GetCostToEnter(MapData data, GameManager GM)
	{
		// For example, map level 2 with best wave 5 and a modifier of 1 costs 200 × 1.5 = 300.
		return Math.Ceiling((data.mapLevel * 100) * (1 + highestWaveCompleted * 0.1) * GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.infPortalEntryCost, GM).calcMultValue);
	}
	
	public double GetEnemyPowerBoost(MapData data)
	{
		double timeSpentMaterializing = metrics.GetMetricValue(MetricType.durationCurrent) / 60d;
		
		// With 0.01 per minute on wave 10 the rate is 0.07, so a metric duration of 120 gives a
		// boost of 1.14.
		return 1d + ((data.powerIncreasePerMinute + (currentWave * 0.006d)) * timeSpentMaterializing); //boost enemies over time, so you can't sit there forever
	}
	
	public override void SetNextWaveBossOrMiniboss(MapData data)
	{
		// Even waves, wave 0 included, get the boss.
		if(currentWave % 2 == 0) //boss
		{
			currentWaveBossOrMinibossID = data.boss;
		}
		else
		{
			currentWaveBossOrMinibossID = data.GetRandomMinibossID();
		}
	}
	
	public void SetNextWaveEffort(MapData data)
	{
		// For example, wave 20 needs 1.2 times the base effort.
		currentWaveEffort = data.baseWaveEffort * (1 + (currentWave * 0.01)); //1% effort requirement for each wave
	}
}

/*
 * Runs a hidden map whose completion grants one-time unlocks per level. AdvanceWave moves to the
 * next wave and calls SetNextWaveBossOrMiniboss on each advance, or calls CompleteMap on the last
 * wave. CompleteMap pays rewards, counts the completion and resets to the first wave.
 * DetermineEnemyStrengthBonus reads that completion count, so repeat runs face stronger enemies.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class HiddenMap : Map
{
	public float cooldown; //map/portal is cooling down, wait xx seconds for it to reset
	public float discoveryChance; //% chance to find the portal each exploration
	
	public HiddenMap(int mapLevel, MapData data)
	{
		this.mapLevel = mapLevel;
		mapType = MapType.hidden;

        currentWaveEffort = data.baseWaveEffort;
		currentWaveEffortLeft = currentWaveEffort;
		mapComplete = false;
		highestWaveCompleted =0;

		unlocked = false;
		
		metrics = new Metrics();
		metrics.metrics = new List<Metric>();
	}
	
	public HiddenMap()
	{
		
	}
	
	/// <summary>
	/// Clamps the wave and returns the same result as the dungeon version: true only when this call
	/// completes the map. Instead of rolling a dungeon event, it sets a boss or miniboss on every
	/// advance.
	/// </summary>
	public bool AdvanceWave(GameManager GM, MapData data, MapDatabase mapDB)
	{
		if(currentWave > data.waves)
		{
			currentWave = data.waves;
		}
		if(highestWaveCompleted < currentWave)
		{
			highestWaveCompleted = currentWave;
		}
		
		if(currentWave < data.waves)
		{
            currentWave++;
            SetNextWaveEffort(data);
			currentWaveMinibossDead = false;
			
			SetCurrentWaveEvents(mapDB);
			SetNextWaveBossOrMiniboss(data);

            GM.exploreManager.CheckExploreBoost();
            
            return false;
		}
		else
		{
			CompleteMap(GM, mapDB, data);
			
			return true;
		}
	}
	
	/// <summary>
	/// Unlike the dungeon version, this leaves the player's current map set. Levels 2 and 4 check
	/// whether plot progress 45 or 46 is still locked, rather than checking the item they grant,
	/// before giving their reward.
	/// </summary>
	public void CompleteMap(GameManager GM, MapDatabase mapDatabase, MapData data)
	{
		mapComplete = true;
		
		UpdateDurationMetrics();
		metrics.UpdateMetric(MetricType.completions, 1);
		
		GM.cheevManager.CheckCheevProgress(1070, 0);

		double dragonBonus = CalculateDragonMulletCompletionReward();
		double platBonus = CalculatePlatMulletCompletionReward();
		
		GM.player.GainResource(ResourceType.particles, 1, GM);
		GM.player.GainResource(ResourceType.platinumMullets, platBonus, GM);
		GM.player.GainResource(ResourceType.dragonMullets, dragonBonus, GM);
		
		ResetMapToInitialWave(data);
		SetCurrentWaveEvents(mapDatabase);
		
		if (mapLevel == 1)
		{
			if(GM.player.GetBuilding(60).unlocked == false) //altar of surprises
			{
				GM.GeneratePlotBox(44);
				
				GM.player.GetBuilding(60).Unlock(); //altar of surprises (L items)
				
				GM.fortress.SetUpOnStartup();
            }
		}
		else if (mapLevel == 2)
		{
			if(GM.player.GetPlotProgress(45).unlocked == false)
			{
				GM.player.GetForeman(1).UnlockForeman();
				
				GM.GeneratePlotBox(45);
			}
		}
		else if (mapLevel == 3)
		{
			if(GM.player.GetBuilding(65).unlocked == false)
			{
				GM.player.GetBuilding(65).Unlock(); //idol of longevity (K items)
				
				GM.GeneratePlotBox(24);
				
                GM.fortress.SetUpOnStartup();
            }
		}
		else if (mapLevel == 4)
		{
			if(GM.player.GetPlotProgress(46).unlocked == false)
			{
				GM.player.GetArtifact(115).Unlock(); //grinder
				
				GM.GeneratePlotBox(46);
			}
		}
		else if (mapLevel == 5)
		{
			if(GM.player.GetArtifact(172).unlocked == false)
			{
				GM.player.GetArtifact(172).Unlock();
				
				GM.PopUpBox("You found an artifact at the end of that area!", 3, GM.exploreGroup, 3);
			}
		}
		else if (mapLevel == 6)
		{
			GameFeature feature = GM.player.GetFeature(Feature.queuedBuilds);
			if(feature.unlocked == false)
			{
				GM.GeneratePlotBox(57);
				
				feature.Unlock(GM);
			}
		}
		else if (mapLevel == 7)
		{
			
		}
		else if (mapLevel == 8)
		{
			
		}
		else if (mapLevel == 9)
		{
			
		}
	}

	/// <summary>
	/// Scales the map data's monster strength by the number of completions. None gives the base
	/// value and one gives 1.69 times it. More than one gives the completions raised to the power
	/// 1.3, times the secret map modifier. For example, 3 completions give 3^1.3, about 4.17, times
	/// the base when the modifier is 1.
	/// </summary>
	public double DetermineEnemyStrengthBonus(MapData data, GameManager GM)
	{
		double multiplier = data.GetMonsterStrengthMod();

		if((int)metrics.GetMetricValue(MetricType.completions) == 0)
		{
			//first time doing this map, so you don't get the extra difficulty boost
			return multiplier;
		}
		else if((int)metrics.GetMetricValue(MetricType.completions) == 1)
        {
            return multiplier * 1.69; //2nd time = 69% boost - funny
        }
        else
		{
            double boost = System.Math.Pow(metrics.GetMetricValue(MetricType.completions), 1.3);

			double platinumMalus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.secretMapEnemyNerf, GM).calcMultValue;

			return multiplier * boost * platinumMalus;
        }
	}
}

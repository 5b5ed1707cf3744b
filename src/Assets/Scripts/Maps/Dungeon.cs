/*
 * Runs a dungeon map through its waves until the last one, then pays the completion rewards,
 * resets to the first wave and starts a cooldown. AdvanceWave and RetreatWave move the wave
 * counter, recompute the wave's effort, place its single mid-wave event and pick the next dungeon
 * event. CompleteMap runs when AdvanceWave is called on the last wave. All of these share the
 * inherited Map wave and effort fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Dungeon : Map
{
	/// <summary>
	/// Set anew in CompleteMap from a global modifier and counted down by CoolDown.
	/// </summary>
	public float cooldown;
	/// <summary>
	/// Picked by DetermineNextDungeonEvent after each wave change.
	/// </summary>
	public DungeonEventType nextDungeonEvent;
	
	public Dungeon()
	{
		
	}
	
	/// <summary>
	/// Starts locked, with a full effort pool taken from the map data and an empty metrics list.
	/// </summary>
	public Dungeon(int mapLevel, MapData data)
	{
		this.mapLevel = mapLevel;
		mapType = MapType.dungeon;
		
		currentWaveEffort = data.baseWaveEffort;
		currentWaveEffortLeft = currentWaveEffort;
		mapComplete = false;
		highestWaveCompleted = 0;

		unlocked = false;
		metrics = new Metrics();
		metrics.metrics = new List<Metric>();
	}
	
	/// <summary>
	/// Returns true only when this call completes the map. A wave number above data.waves is first
	/// clamped to it, so that value completes the map instead of advancing past it. Effort must be
	/// recomputed before the event list is rebuilt, because the event position is drawn from
	/// currentWaveEffort.
	/// </summary>
	public bool AdvanceWave(GameManager GM, MapData data, MapDatabase mapDB, DungeonManager dungeonManager)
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
			currentWaveEffortLeft = currentWaveEffort;
			
			SetCurrentWaveEvents(mapDB);
			// Runs after the increment because it compares currentWave with data.waves to decide
			// on the final boss.
			DetermineNextDungeonEvent(data);
			
			GM.exploreManager.SetMapEndSprite();
			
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
	/// Clears the player's current map. Each level's unlock below runs only while its target is
	/// still locked, so the plot box and fortress setup happen only on the first completion.
	/// </summary>
	public void CompleteMap(GameManager GM, MapDatabase mapDatabase, MapData data)
	{
		mapComplete = true;
		GM.player.curMap = null;
		GM.exploreManager.curMapData = null;
		
		UpdateDurationMetrics();
		metrics.UpdateMetric(MetricType.completions, 1);
		
		double dragonBonus = CalculateDragonMulletCompletionReward();
		double platBonus = CalculatePlatMulletCompletionReward();
		
		GM.player.GainResource(ResourceType.particles, 1, GM);
		GM.player.GainResource(ResourceType.platinumMullets, platBonus, GM);
		GM.player.GainResource(ResourceType.dragonMullets, dragonBonus, GM);
		
		GM.cheevManager.CheckCheevProgress(1060, 0);
		
		ResetMapToInitialWave(data);
		SetCurrentWaveEvents(mapDatabase);
		
		// The base of 84000 is divided by the cooldown multiplier, so a multiplier of 2 gives
		// 42000.
		cooldown = 84000f / (float)GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.dungeonCooldown, GM).calcMultValue;
		
		if (mapLevel == 1)
		{
			if(GM.player.GetBuilding(15).unlocked == false)
			{
				GM.player.GetBuilding(15).Unlock();
				GM.GenerateHintBox(ArrowDirection.upLeft, -66, -14, "You can now access the next map by clicking here - but first, go build the Portal Room in the fortress screen!", "Look\nHere");
				
				GM.GeneratePlotBox(27);

				// Tops platinum mullets up to 25: holding 10 grants 15, and holding 25 or more
				// grants none.
				double platMullets = GM.player.GetResource(ResourceType.platinumMullets).amount;
				if (platMullets < 25)
				{
					GM.player.GainResource(ResourceType.platinumMullets, 25-platMullets, GM);
				}

				GM.fortress.SetUpOnStartup();

            }
        }
		else if (mapLevel == 2)
		{
			if(GM.player.GetBuilding(20).unlocked == false)
			{
				GM.player.GetBuilding(20).Unlock();
				GM.GeneratePlotBox(39);
                
			    GM.fortress.SetUpOnStartup();
            }
		}
		else if (mapLevel == 3)
		{
			if(GM.player.GetBuilding(25).unlocked == false)
			{
				GM.player.GetBuilding(25).Unlock();
				GM.GeneratePlotBox(40);
                
			    GM.fortress.SetUpOnStartup();
            }
		}
		else if (mapLevel == 4)
		{
			if(GM.player.GetBuilding(30).unlocked == false)
			{
				GM.player.GetBuilding(30).Unlock();
				GM.GeneratePlotBox(9);
                
			    GM.fortress.SetUpOnStartup();
            }
		}
		else if (mapLevel == 5)
		{
			if(GM.player.GetBuilding(35).unlocked == false)
			{
				GM.player.GetBuilding(35).Unlock();
				GM.GeneratePlotBox(12);
                
			    GM.fortress.SetUpOnStartup();
            }
		}
		else if (mapLevel == 6)
		{
			if(GM.player.GetBuilding(40).unlocked == false)
			{
				GM.player.GetBuilding(40).Unlock();
				GM.GeneratePlotBox(30);
                
			    GM.fortress.SetUpOnStartup();
            }
		}
		else if (mapLevel == 7)
		{
			
		}
		else if (mapLevel == 8)
		{
			if(GM.player.GetBuilding(45).unlocked == false)
			{
				GM.player.GetBuilding(45).Unlock();
				GM.GeneratePlotBox(51);
                
			    GM.fortress.SetUpOnStartup();
            }
		}
		else if (mapLevel == 9)
		{
			
		}
		else if (mapLevel == 10)
		{
			if(GM.player.GetBuilding(48).unlocked == false)
			{
				GM.player.GetBuilding(48).Unlock();
				GM.GeneratePlotBox(56);
                
			    GM.fortress.SetUpOnStartup();
            }
		}
		else if (mapLevel == 11)
		{
			Foreman fm = GM.player.GetForeman(3);
			if(fm.unlocked == false)
			{
				fm.UnlockForeman();
				GM.PopUpBox("You found a new foreman!  Woo!", 3, GM.exploreGroup, 2);
			}
		}
	}
	
	public void CoolDown(float duration)
	{
		cooldown -= duration;
	}
	
	/// <summary>
	/// The last wave always gets the final boss and tunnel maps always get a miniboss. Otherwise r
	/// picks a band: distracted enemies below 0.15, trader below 0.3, shortcut below 0.45, vendor
	/// below 0.55, branching path below 0.7, miniboss below 0.9 and cursed chest above that. For
	/// example, r = 0.5 gives a vendor.
	/// </summary>
	public void DetermineNextDungeonEvent(MapData data)
	{
		if(currentWave == data.waves)
		{
			nextDungeonEvent = DungeonEventType.finalBoss;
			
			SetNextWaveBossOrMiniboss(data);
		}
		else if(data.mapType == MapType.tunnel)
		{
			nextDungeonEvent = DungeonEventType.miniBoss;
			
			SetNextWaveBossOrMiniboss(data);
		}
		else
		{
			currentWaveBossOrMinibossID = 0; //no boss or miniboss
			
			float pChance = 1.05f;
			if(mapLevel <= 3)
			{
				pChance = 0.9f; //first few maps never roll a cursed chest
			}
			
			float r = UnityEngine.Random.Range(0f, pChance);
			
			if(r < 0.15f)
			{
				nextDungeonEvent = DungeonEventType.distractedEnemies;
			}
			else if(r < 0.3f)
			{
				nextDungeonEvent = DungeonEventType.resourceTrader;
			}
			else if(r < 0.45f)
			{
				nextDungeonEvent = DungeonEventType.shortCut;
			}
			else if(r < 0.55f)
			{
				nextDungeonEvent = DungeonEventType.vendor;
			}
			else if(r < 0.7f)
			{
				nextDungeonEvent = DungeonEventType.branchingPath;
			}
			else if(r < 0.9f)
			{
				nextDungeonEvent = DungeonEventType.miniBoss;
				
				SetNextWaveBossOrMiniboss(data);
			}
			else
			{
				nextDungeonEvent = DungeonEventType.cursedChest;
			}
		}
	}
	
	/// <summary>
	/// Steps back one wave and refills the effort pool to a random 80 to 100 percent of that wave's
	/// effort. On wave 1 the wave stays the same and the refill is 95 to 100 percent. For example,
	/// an effort of 1000 with pLost 0.9 leaves 900.
	/// </summary>
	public void RetreatWave(GameManager GM, MapData data, MapDatabase mapDatabase, DungeonManager dungeonManager)
	{
		currentWaveMinibossDead = false;
		
		if(currentWave > 1) //can't retreat past wave 1
		{
			currentWave--;
			SetNextWaveEffort(data);
			float pLost = UnityEngine.Random.Range(0.8f, 1f);
			currentWaveEffortLeft = currentWaveEffort * pLost;
		}
		else
		{
			float pLost = UnityEngine.Random.Range(0.95f, 1f);
			currentWaveEffortLeft = currentWaveEffort * pLost;
		}
		
		SetCurrentWaveEvents(mapDatabase);
		DetermineNextDungeonEvent(data);
		
		GM.exploreManager.SetMapEndSprite();
	}

	/// <summary>
	/// Rebuilds the lists so they hold one event, placed at a random 40 to 60 percent of the wave's
	/// effort, which is between 400 and 600 for an effort of 1000. The lists are created when null
	/// and cleared otherwise, so repeated calls never stack events.
	/// </summary>
	public void SetCurrentWaveEvents(MapDatabase mapDatabase)
	{
        Event newEvent = new Event();

        if (currentWaveEvents == null)
		{
			currentWaveEvents = new List<double>();
		}

		if(currentWaveEventTypes == null)
		{
			currentWaveEventTypes = new List<EventType>();
		}

		currentWaveEvents.Clear();
		currentWaveEventTypes.Clear();

		currentWaveEvents.Add(UnityEngine.Random.Range((float)currentWaveEffort * 0.4f, (float)currentWaveEffort * 0.6f));
		currentWaveEventTypes.Add(newEvent.GenerateRandomEvent(mapLevel, true));
	}
}

using System.Collections.Generic;
using UnityEngine;
using static GameData;

public class MapData {
    public int mapLevel;  //This is the level of the map overall.

    public MapType mapType;
    public string mapName;
    public string mapDesc;
    public MapTerrainType terrainType;

    public double baseEnemyStats;  //This is the base stats that any of the battles on the map will be based on.

    public double minibossMultFactor; //What to multiply the stats of a miniboss by
    public double bossMultFactor; //What to multiply the stats of the boss by
    public double minionMultFactor; //What to multiply the stats of the minions (boss +1 enemy) by.

    public int boss;  //ID of the boss
    public double rareEnemyChance; //Percentage chance to encounter a rare enemy

    public List<int> enemiesEncountered = new List<int>();  //List of enemies that randomly spawn on this map
    public List<int> miniBossesEncountered = new List<int>(); //The miniBosses we may encounter here.
    public List<int> rareEnemeis = new List<int>();  //Rare enemies we'll encounter here

    public Droptables consumableDroptable = new Droptables();  //How consumables will be generated here
    public Droptables equipmentDroptable = new Droptables();  //How equipment will be generated here.
    
    //How many waves per zone here
    public int waves;
    public double baseWaveEffort;

    public bool currentlyAvailable = true;

    public int spaceAwarded;

    public List<MapModifier> mapModifier; //Can be set while the map is created, or adjusted during the game with difficulty modifiers
    public List<double> modifierValue; //We use these when setting enemeny properties.

    //_____________________________Currently used for tunnels_________________________//
    public float baseUnlockChance;
    //_______________________________________________________________________________//

    //_________________________Currently used for infinity portal____________________//
    public double powerIncreasePerMinute;
    //_______________________________________________________________________________//

    public List<int> waveThresholds;
    public List<string> thresholdDescription;

    public Resource perWaveCompletionBonus;

    public MapData() {
       
    }

    public void AddMapModifier(MapModifier mod, double value) {
        mapModifier.Add(mod);
        modifierValue.Add(value);
    }

    public List<int> BuildMaterialDropList(EnemyDatabase enemyDB) {
        List<int> materialDrops = new List<int>();
        foreach (int enemyID in enemiesEncountered) {
            EnemyData enemyData = enemyDB.GetEnemy(enemyID);
            foreach (Drop drop in enemyData.dropTable.drops) {
                if (drop.itemID >= 2000) {
                    materialDrops = AddToDropList(materialDrops, drop.itemID);
                }
            }
        }
        materialDrops.Sort();
        return materialDrops;
    }

    public List<int> AddToDropList(List<int> dropList, int dropID) {
        foreach (int itemID in dropList) {
            if (itemID == dropID) { return dropList; }
        }
        dropList.Add(dropID);
        return dropList;
    }

    public int CheckForModifier(MapModifier mod) {
        int count = 0;
        foreach (MapModifier foundMod in mapModifier) {
            if (foundMod == mod) {
                return count;
            }
            count++;
        }
        return -1;
    }

    public List<Drop> GetMassBattlesConsumableDrops(int numKills, double consumeableDropBonus = 1) {
        List<Drop> consumesFound = new List<Drop>();
        foreach (Drop itemDrop in consumableDroptable.drops) {
            int dropCount = (int)System.Math.Floor(itemDrop.dropChance * consumeableDropBonus * numKills);
            if (dropCount > 0) {
                consumesFound.Add(new Drop(itemDrop.itemID, 0, dropCount*itemDrop.quantity, false));
            }
        }
        return consumesFound;
    }

    public double GetMonsterStrengthMod() {
        int count = 0;
        foreach (MapModifier modifier in mapModifier) {
            if (modifier == MapModifier.strongerEnemies) {
                return modifierValue[count];
            }
            count++;
        }
        return 1;
    }

    public int GetRandomEnemyID() {
        int arraySize = enemiesEncountered.Count;
        int enemyIndex = Random.Range(0, arraySize);
        return enemiesEncountered[enemyIndex];
    }

    public int GetRandomRareEnemyID() {
        int arraySize = rareEnemeis.Count;

        if (arraySize > 0) {
            int enemyIndex = Random.Range(0, arraySize);
            return rareEnemeis[enemyIndex];
        }
        //If we don't have any rare enemies, we'll get a normal enemy ID.
        return GetRandomEnemyID();
    }

    public int GetRandomMinibossID() {
        int arraySize = miniBossesEncountered.Count;
        int enemyIndex = Random.Range(0, arraySize);
        return miniBossesEncountered[enemyIndex];
    }

    public List<Drop> GetSingleBattleConsumableDrops(int numKills, double consumeableDropBonus = 1) {
        List<Drop> consumeDrops = new List<Drop>();
        for (int i = 0; i < numKills; i++) {
            foreach (Drop itemDrop in consumableDroptable.drops) {
                if (CustomFunctions.GetRandomNumber(0f, 1f) < (itemDrop.dropChance * consumeableDropBonus)) {
                    consumeDrops.Add(new Drop(itemDrop.itemID, 0, itemDrop.quantity, false));
                }
            }
        }
        return consumeDrops;
    }

    public List<Drop> GetSingleBattleEquipmentDrops(bool miniBoss = true, double equipmentDropBonus = 1) {
        equipmentDroptable.drops.Shuffle();
        List<Drop> equipmentFound = new List<Drop>();
        foreach (Drop itemDrop in equipmentDroptable.drops) {
            double chance = itemDrop.dropChance;
            if (miniBoss == false) {
                chance *= 2;
            }
            if (CustomFunctions.GetRandomNumber(0f, 1f) < (chance * equipmentDropBonus)) {
                equipmentFound.Add(new Drop(itemDrop.itemID, 0, itemDrop.quantity, false));
            }
            if (equipmentFound.Count >= 2) {
                return equipmentFound;
            }
        }
        return equipmentFound;
    }

    public bool HasEnemy(int enemyID, EnemyType enemyType) {
        if (enemyType == EnemyType.normal) {
            foreach (int normalEnemyID in enemiesEncountered) {
                if (normalEnemyID == enemyID) {
                    return true;
                }
            }
            return false;
        } else if (enemyType == EnemyType.miniboss) {
            foreach (int normalEnemyID in miniBossesEncountered) {
                if (normalEnemyID == enemyID) {
                    return true;
                }
            }
            return false;
        } else if (enemyType == EnemyType.boss) {
            if (enemyID == this.boss) { return true; } else { return false; }
        } else if (enemyType == EnemyType.minion) {
            if (enemyID == this.boss + 1) { return true; } else { return false; }
        }
        return false;
    }
}

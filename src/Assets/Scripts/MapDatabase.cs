/*
 * Fills five MapData lists on GM.exploreManager (areaData, dungeonData, hiddenData, tunnelData,
 * infinityPortalData) with hard-coded map definitions, then looks entries up by level.
 * BuildMapDatabase creates each MapData, sets its basic, path, exploration, modifier and
 * drop-table fields, and appends it to the list that matches its mapType. It only appends, so it
 * should run once, and before any search of those lists. The lookups come in pairs: one scans a
 * Map list on GM.player, the other the matching MapData list, both by mapLevel. FindMap and
 * FindMapData pick the list from a MapType, because level numbers repeat in each list.
 */
using System.Collections.Generic;
using UnityEngine;

//mapLevel
/*  
    0 - null
    1 - Turdtorial Area
    2 - Slime (West)World
    3 - The Five Lands
    4 - The Doongocks
    5 - The Flameswamp
    6 - Alwayswinter Wood
    7 - Mustardfar
    8 - Middle Girth
    9 - Turdnia
    10 - Area 10
    11 - Dorksny World
    12 - The Shatturd Plains
    13 - Highrule
    14 - Pern
    15 - Fantasia
    16 - Solarse
    17 - Gravity Falls Down
    18 - Area 18
    19 - Area 19
    20 - Area 20


*/



public class MapDatabase : MonoBehaviour
{
    
    /// <summary>
    /// Every method in this class goes through GM. It reaches GM.exploreManager for the MapData
    /// lists and GM.player for the Map lists, so GM has to be assigned before BuildMapDatabase or
    /// any Find method runs; otherwise the first access throws a NullReferenceException. As a
    /// public field on a MonoBehaviour it is serialized by Unity and shown in the Inspector, where
    /// it can be wired to the scene's GameManager.
    /// </summary>
    public GameManager GM; // The game manager being used.

    //Build the maps and store them in the Explore Manager's database list.
    public void BuildMapDatabase()
    {

//-----5
        MapData newMap1 = new MapData();
        //Basic
        newMap1.mapLevel = 1; //should read like "Area 1"
        // Every entry below follows one recipe: create a MapData, set its fields, then add it to
        // the exploreManager list that matches its mapType. The lookups depend on that pairing,
        // because FindMapData chooses the list from the MapType it is given and never reads an
        // entry's mapType. An overworld entry added to dungeonData would only be found as a
        // dungeon. Nothing here checks that mapType and the chosen list agree.
        newMap1.mapType = MapType.overworld;
        newMap1.mapName = "Turdtorial Area";
        newMap1.mapDesc = "A training area for little babies filled only with wimpy Mr. Barfy enemies.  No one can possibly be defeated here.";
        // terrainType is set per entry and does not follow from mapType. Level 1 uses grass for
        // the overworld, cave for the dungeon and dirt for the hidden map, and every tunnel uses
        // cave.
        newMap1.terrainType = MapTerrainType.grass; //grass, not relevant for this one
        // Overworld unlock chances step down with level: 1.0 for levels 1 to 4, then 0.9, 0.8,
        // 0.7, 0.6, 0.5, 0.4, 0.3, 0.25, 0.2, 0.175, 0.15, 0.125 and 0.1 for levels 5 to 17.
        // Dungeons and tunnels never set this field.
        newMap1.baseUnlockChance = 1.0f; //instantly unlocked
        //Path
        newMap1.waves = 3; //three waves per trip
        // The level-1 path values show how the three map types differ. The overworld runs 3 waves
        // at effort 40, the dungeon 5 waves at 50, and the hidden map 3 waves at 250. Across the
        // overworld list, effort climbs to 4200 by level 17 while waves only reach 6.
        newMap1.baseWaveEffort = 40;
        // Base enemy stats for the three level-1 maps are 3, 5 and 7.5, so within a level the
        // overworld is lowest, the dungeon next and the hidden map highest. Levels 2 to 6 keep
        // that order: 10/13/17, 21/26/35, 46/53/60, 65/81/93, and 90/105/105, where the last two
        // tie.
        newMap1.baseEnemyStats = 3;
        // Overworld entries set only the miniboss multiplier. None of them assigns boss,
        // bossMultFactor or minionMultFactor, so those fields keep whatever values a new MapData
        // starts with. The overworld miniboss factor goes from 2.5 here to 1.63 at level 17.
        newMap1.minibossMultFactor = 2.5; //stats multiplier
        //Exploration
        newMap1.enemiesEncountered = new List<int> { 1, 2, 3, 4, 5, 6, 7 };
        newMap1.miniBossesEncountered = new List<int> { 500 }; //Wussy Mrs. Parfy
        // This map has a zero chance and no rareEnemeis list, and so do the level-1 dungeon and
        // hidden map. The first rare-enemy list appears at level 2.
        newMap1.rareEnemyChance = 0f;
        //Bostur characteristics
        //Droptable
        newMap1.consumableDroptable.AddDrop(300,0.01,1);
        
        
        // AddDrop is called on consumableDroptable and equipmentDroptable, but neither table is
        // assigned in this method, so a new MapData must already hold both. Every AddDrop call in
        // this method passes an item ID, a fraction and a final 1. The level-1 overworld lists
        // equipment 6 through 11 at 0.05 apiece.
        newMap1.equipmentDroptable.AddDrop(6,0.05,1);
        newMap1.equipmentDroptable.AddDrop(7,0.05,1);
        newMap1.equipmentDroptable.AddDrop(8,0.05,1);
        newMap1.equipmentDroptable.AddDrop(9,0.05,1);
        newMap1.equipmentDroptable.AddDrop(10,0.05,1);
        newMap1.equipmentDroptable.AddDrop(11,0.05,1);

        // This entry goes into areaData, where FindAreaMapData(1) and FindMapData(1,
        // MapType.overworld) find it. List Find returns the first match, so a second level-1
        // overworld entry added later would never be reached by a level lookup.
        GM.exploreManager.areaData.Add(newMap1);

//-----4
        MapData newMap2 = new MapData();
        //Basic
        newMap2.mapLevel = 1;
        // Level numbers restart in each list, so level 1 now exists in both areaData and
        // dungeonData. A level alone does not identify a map, which is why FindMap and FindMapData
        // also take a MapType.
        newMap2.mapType = MapType.dungeon;
        newMap2.mapName = "Turdtorial Dungeon";
        newMap2.mapDesc = "A training dungeon filled with the wimpiest possible enemies.  The biggest danger is stubbing your toe.";
        newMap2.terrainType = MapTerrainType.cave;
        //Path
        newMap2.waves = 5;
        // Dungeons have more waves than the overworld. Here that is 5 waves at 50 against the
        // overworld's 3 at 40, and the level-17 dungeon runs 17 waves at 1250.
        newMap2.baseWaveEffort = 50; 
        newMap2.baseEnemyStats = 5;
        newMap2.minibossMultFactor = 2; 
        // Dungeon and hidden entries set all three multipliers. Here the boss factor 2 equals the
        // miniboss factor 2, and the minion factor 1.2 is the lowest minion factor of any entry in
        // this method.
        newMap2.bossMultFactor = 2; 
        newMap2.minionMultFactor = 1.2;        
        //Exploration
        newMap2.enemiesEncountered = new List<int> { 1, 2, 3, 4, 5, 6, 7 };
        // The level-1 dungeon and hidden map share the miniboss list 500, 508 and 509, while the
        // level-1 overworld lists only 500.
        newMap2.miniBossesEncountered = new List<int> { 500, 508, 509 };
        // A boss ID is set only on dungeon, hidden, tunnel and portal entries. At levels 1 to 6 a
        // level's dungeon and hidden map share one boss: 1000, 1016, 1002, 1004, 1006 and 1014 in
        // turn. Boss 1000 is also tunnel1's boss.
        newMap2.boss = 1000; 
        newMap2.rareEnemyChance = 0f; 
        //Bostur characteristics
        //Droptable
        newMap2.consumableDroptable.AddDrop(290,0.015,1);
        // Item 300 drops at 0.015 here, up from 0.01 on the level-1 overworld and below the 0.02
        // of the level-1 hidden map. Item 290 is added at the same 0.015.
        newMap2.consumableDroptable.AddDrop(300,0.015,1);


        // These are the same six equipment IDs as the level-1 overworld, each raised from 0.05 to
        // 0.06. The level-1 hidden map raises them again, to 0.08.
        newMap2.equipmentDroptable.AddDrop(6,0.06,1);
        newMap2.equipmentDroptable.AddDrop(7,0.06,1);
        newMap2.equipmentDroptable.AddDrop(8,0.06,1);
        newMap2.equipmentDroptable.AddDrop(9,0.06,1);
        newMap2.equipmentDroptable.AddDrop(10,0.06,1);
        newMap2.equipmentDroptable.AddDrop(11,0.06,1);

        // Because this entry is stored in dungeonData, FindDungeonMapData(1) returns it rather
        // than the level-1 overworld entry added before it.
        GM.exploreManager.dungeonData.Add(newMap2);

//-----3
        MapData newMap3 = new MapData();
        //Basic
        newMap3.mapLevel = 1;
        // Hidden entries go to hiddenData. Apart from portals 2 to 10, they are the only
        // non-overworld entries here that set baseUnlockChance.
        newMap3.mapType = MapType.hidden;
        newMap3.mapName = "Secret Turdtorial";
        newMap3.mapDesc = "This most basic and simple secret area possible.  This is a bit harder than the dungeon, but not by much.";
        newMap3.terrainType = MapTerrainType.dirt;
        // Hidden unlock chances fall with level. They are 0.6, 0.5, 0.45, 0.4, 0.38 and 0.35 for
        // levels 1 to 6, then 0.3, 0.25, 0.2, 0.175, 0.15, 0.125 and 0.1 for levels 7 to 13, and
        // 0.175 again for levels 14 to 17.
        newMap3.baseUnlockChance = 0.6f;
        //Path
        newMap3.waves = 3;
        // At 250 per wave this map has the highest effort per wave at level 1. That is five times
        // the dungeon's 50 and more than six times the overworld's 40, though it has fewer waves
        // than the dungeon.
        newMap3.baseWaveEffort = 250;
        newMap3.baseEnemyStats = 7.5f;
        newMap3.minibossMultFactor = 2;
        newMap3.bossMultFactor = 3;
        // The hidden map's minion factor of 1.5 is above the level-1 dungeon's 1.2, and its boss
        // factor of 3 is above the dungeon's 2.
        newMap3.minionMultFactor = 1.5;
        //Exploration
        newMap3.enemiesEncountered = new List<int> { 1, 2, 3, 4, 5, 6, 7 };
        newMap3.miniBossesEncountered = new List<int> { 500, 508, 509 };
        newMap3.boss = 1000;
        newMap3.rareEnemyChance = 0f;
        //Bostur characteristics
        newMap3.mapModifier = new List<MapModifier> {MapModifier.strongerEnemies};
        // In every hidden map here, mapModifier and modifierValue are built as two lists of equal
        // length in matching order, so the value at a position sits beside the modifier at the
        // same position. Here strongerEnemies is paired with 0.75. Adding a modifier without a
        // value, or reordering only one of the lists, would put them out of step.
        newMap3.modifierValue = new List<double> {0.75};
        //Droptable
        newMap3.consumableDroptable.AddDrop(290,0.02,1);
        newMap3.consumableDroptable.AddDrop(300,0.02,1);
        // The hidden map lists three consumables at 0.02 each: the dungeon's 290 and 300 at a
        // higher rate, plus 310.
        newMap3.consumableDroptable.AddDrop(310,0.02,1);

        // At 0.08, equipment 6 to 11 reaches its highest rate at level 1. The level-2 overworld
        // reuses these six IDs at the same 0.08.
        newMap3.equipmentDroptable.AddDrop(6,0.08,1);
        newMap3.equipmentDroptable.AddDrop(7,0.08,1);
        newMap3.equipmentDroptable.AddDrop(8,0.08,1);
        newMap3.equipmentDroptable.AddDrop(9,0.08,1);
        newMap3.equipmentDroptable.AddDrop(10,0.08,1);
        newMap3.equipmentDroptable.AddDrop(11,0.08,1);

        // This entry goes into hiddenData, so FindHiddenMapData(1) and FindMapData(1,
        // MapType.hidden) return it.
        GM.exploreManager.hiddenData.Add(newMap3);

//-----2
        MapData newMap4 = new MapData();
        //Basic
        newMap4.mapLevel = 2;
        // Level 2 starts the next group of overworld, dungeon and hidden entries. Every level from
        // 1 to 17 is added in that order, so each of the three lists receives its levels in
        // ascending order.
        newMap4.mapType = MapType.overworld;
        newMap4.mapName = "Slime (West)World";
        newMap4.mapDesc = "The archtypical early RPG area that just has slimes and other pathetic enemies.  So generic and derivative.";
        newMap4.terrainType = MapTerrainType.desert;
        // All overworld maps from level 1 to 4 use 1.0. The first overworld value below 1.0 is
        // 0.9, at level 5.
        newMap4.baseUnlockChance = 1.0f; //instantly unlocked
        //Path
        newMap4.waves = 3; //three waves per trip
        // Effort jumps from 40 at level 1 to 250 here, the same as the level-1 hidden map, while
        // waves stay at 3.
        newMap4.baseWaveEffort = 250;
        // Base stats of 10 put the level-2 overworld above the level-1 hidden map's 7.5.
        newMap4.baseEnemyStats = 10;
        newMap4.minibossMultFactor = 1.75; //stats multiplier
        //Exploration
        newMap4.enemiesEncountered = new List<int> { 10, 11, 12, 13, 14, 15, 16, 17, 18, 19 };
        // Level 2 widens the overworld miniboss list to the same three IDs that the level-1
        // dungeon and hidden map use.
        newMap4.miniBossesEncountered = new List<int> { 500, 508, 509 }; //Wussy Mrs. Parfy
        // This is the first rare-enemy list. 5000 is used through level 5, except for the level-5
        // dungeon and hidden map, which use 304. 5001 is used for levels 6 to 10, 5002 for levels
        // 11 to 15, and 5001 again for levels 16 and 17.
        newMap4.rareEnemeis = new List<int> { 5000 };
        // A chance of 0.002 is one in 500. The level-2 dungeon and hidden map raise it to 0.003
        // and 0.004.
        newMap4.rareEnemyChance = 0.002;
        //Bostur characteristics
        //Droptable
        newMap4.consumableDroptable.AddDrop(300,0.02,1);
        // Besides 300 at 0.02, this map lists five consumables at 0.01. The level-2 dungeon
        // repeats the same six IDs, with 300 at 0.03 and the other five at 0.02.
        newMap4.consumableDroptable.AddDrop(310,0.01,1);
        newMap4.consumableDroptable.AddDrop(290,0.01,1);
        newMap4.consumableDroptable.AddDrop(240,0.01,1);
        newMap4.consumableDroptable.AddDrop(250,0.01,1);
        newMap4.consumableDroptable.AddDrop(260,0.01,1);
        
        // These are the same six IDs at the same 0.08 as the level-1 hidden map.
        newMap4.equipmentDroptable.AddDrop(6,0.08,1);
        newMap4.equipmentDroptable.AddDrop(7,0.08,1);
        newMap4.equipmentDroptable.AddDrop(8,0.08,1);
        newMap4.equipmentDroptable.AddDrop(9,0.08,1);
        newMap4.equipmentDroptable.AddDrop(10,0.08,1);
        newMap4.equipmentDroptable.AddDrop(11,0.08,1);

        // areaData gets its levels in ascending order, so if the list started empty this entry
        // sits at index 1.
        GM.exploreManager.areaData.Add(newMap4);

//-----1
        MapData myMap1 = new MapData();
        //Basic
        myMap1.mapLevel = 2;
        // Variable names such as myMap1, myMap0 and newMap5 do not follow level order. Lookups
        // depend only on each entry's mapLevel and on the list it is added to.
        myMap1.mapType = MapType.dungeon;
        myMap1.mapName = "Slime Chute";
        myMap1.mapDesc = "A tunnel into the underground that slimes use like a waterslide.  There is slippery ichor everywhere.  Super gross.";
        myMap1.terrainType = MapTerrainType.cave;
        //Path
        myMap1.waves = 6;
        // This dungeon runs 6 waves at 200, against the level-2 overworld's 3 waves at 250: lower
        // effort per wave but twice as many waves.
        myMap1.baseWaveEffort = 200;
        myMap1.baseEnemyStats = 13f;
        // The level-2 dungeon uses 1.7 for minibosses, 2 for bosses and 1.3 for minions. The
        // level-2 hidden map uses 1.85, 2.4 and 1.4.
        myMap1.minibossMultFactor = 1.7;
        myMap1.bossMultFactor = 2f;
        myMap1.minionMultFactor = 1.3;
        //Exploration
        myMap1.enemiesEncountered = new List<int> { 10, 11, 12, 13, 14, 15, 16, 17, 18, 19};
        myMap1.miniBossesEncountered = new List<int> { 500, 508, 509 };
        // Boss 1016 is also the boss of the level-2 hidden map, tunnel2, tunnel10 and portal1.
        // From level 9 it also appears in miniboss lists.
        myMap1.boss = 1016;
        myMap1.rareEnemeis = new List<int> { 5000 };
        myMap1.rareEnemyChance = 0.003;
        //Bostur characteristics
        //Droptable
        myMap1.consumableDroptable.AddDrop(300,0.03,1);
        myMap1.consumableDroptable.AddDrop(310,0.02,1);
        myMap1.consumableDroptable.AddDrop(290,0.02,1);
        myMap1.consumableDroptable.AddDrop(240,0.02,1);
        myMap1.consumableDroptable.AddDrop(250,0.02,1);
        myMap1.consumableDroptable.AddDrop(260,0.02,1);


        // Equipment IDs 1 and 2 first appear here at 0.05, next to 6 to 11 at 0.1. The level-2
        // hidden map raises 1 and 2 to 0.125 and 6 to 11 to 0.15.
        myMap1.equipmentDroptable.AddDrop(1,0.05,1);
        myMap1.equipmentDroptable.AddDrop(2,0.05,1);
        myMap1.equipmentDroptable.AddDrop(6,0.1,1);
        myMap1.equipmentDroptable.AddDrop(7,0.1,1);
        myMap1.equipmentDroptable.AddDrop(8,0.1,1);
        myMap1.equipmentDroptable.AddDrop(9,0.1,1);
        myMap1.equipmentDroptable.AddDrop(10,0.1,1);
        myMap1.equipmentDroptable.AddDrop(11,0.1,1);

        GM.exploreManager.dungeonData.Add(myMap1);

//-----0 
        MapData myMap0 = new MapData();
        //--Basic
        myMap0.mapLevel = 2;
        myMap0.mapType = MapType.hidden;
        myMap0.mapName = "Secrets of the Ooze (Slimes)";
        myMap0.mapDesc = "Spoiler alert: slimes hold no secrets, this is a harder area for no reason.  Might as well quit.";
        myMap0.terrainType = MapTerrainType.city;
        myMap0.baseUnlockChance = 0.5f;
        //--Path
        myMap0.waves = 3;
        // At 700 per wave this map has the highest effort of the level-2 maps, against 250 on the
        // overworld and 200 in the dungeon.
        myMap0.baseWaveEffort = 700;
        myMap0.baseEnemyStats = 17;
        myMap0.minibossMultFactor = 1.85;
        myMap0.bossMultFactor = 2.4;
        myMap0.minionMultFactor = 1.4;
        //--Exploration
        myMap0.enemiesEncountered = new List<int> { 10, 11, 12, 12, 13, 14, 14, 15, 16, 16, 17, 18, 18, 19  };
        // The enemy list set just before this has 14 entries but only 10 distinct IDs, because 12,
        // 14, 16 and 18 each appear twice. A List keeps duplicates, so each of those four IDs
        // occupies two positions.
        myMap0.miniBossesEncountered = new List<int> { 500, 508, 509 };
        myMap0.boss = 1016;
        myMap0.rareEnemeis = new List<int> { 5000 };
        myMap0.rareEnemyChance = 0.004;
        //--Map modifiers
        myMap0.mapModifier = new List<MapModifier> {MapModifier.strongerEnemies, MapModifier.lowerHpRegen};
        // Two modifiers here, with their values in the same order: strongerEnemies has 0.25 and
        // lowerHpRegen has 0.75. The level-1 hidden map gave strongerEnemies 0.75, so the same
        // modifier carries different values on different maps.
        myMap0.modifierValue = new List<double> {0.25,0.75};
        //--Bostur characteristics
        GM.exploreManager.hiddenData.Add(myMap0);
        //--Droptable
        myMap0.consumableDroptable.AddDrop(280,0.03,1);
        // This hidden map was added to hiddenData before its drops were filled. MapData is a
        // reference type, as the null start in FindMapData shows, so the list holds this same
        // object and the AddDrop calls below still change the stored entry. The level-5 and
        // level-6 hidden maps use the same order.
        myMap0.consumableDroptable.AddDrop(417,0.025,1);
        myMap0.consumableDroptable.AddDrop(448,0.01,1);


        // Equipment 1 and 2 at 0.125 and 6 to 11 at 0.15 are the highest rates these IDs get
        // anywhere in this method.
        myMap0.equipmentDroptable.AddDrop(1,0.125,1);
        myMap0.equipmentDroptable.AddDrop(2,0.125,1);
        myMap0.equipmentDroptable.AddDrop(6,0.15,1);
        myMap0.equipmentDroptable.AddDrop(7,0.15,1);
        myMap0.equipmentDroptable.AddDrop(8,0.15,1);
        myMap0.equipmentDroptable.AddDrop(9,0.15,1);
        myMap0.equipmentDroptable.AddDrop(10,0.15,1);
        myMap0.equipmentDroptable.AddDrop(11,0.15,1);
        // Item 40 first appears in an equipment table here, at 0.025. It also drops at 0.02 in the
        // level-3 dungeon, 0.04 in the level-3 hidden map and 0.2 in tunnel1.
        myMap0.equipmentDroptable.AddDrop(40,0.025,1);


//-----1
        MapData newMap5 = new MapData();
        //Basic
        newMap5.mapLevel = 3;
        newMap5.mapType = MapType.overworld;
        newMap5.mapName = "The Five Lands";
        newMap5.mapDesc = "The sequel to The Four Lands, itself a sequel to The Three Lands.";
        newMap5.terrainType = MapTerrainType.dirt;
        newMap5.baseUnlockChance = 1.0f; //instantly unlocked
        //Path
        newMap5.waves = 3; //three waves per trip
        // This map runs 3 waves at 400. Level 3 is the last overworld with 3 waves; level 4 moves
        // to 4.
        newMap5.baseWaveEffort = 400;
        newMap5.baseEnemyStats = 21;
        newMap5.minibossMultFactor = 1.62; //stats multiplier
        //Exploration
        newMap5.enemiesEncountered = new List<int> { 12, 14, 16, 18, 30, 33, 37, 100, 200 };
        // Level 3 replaces 500 and 508 in the miniboss list with 501 and 503 and keeps 509. The
        // level-3 dungeon and hidden map use the same three IDs.
        newMap5.miniBossesEncountered = new List<int> { 501, 503, 509 };
        newMap5.rareEnemeis = new List<int> { 5000 };
        newMap5.rareEnemyChance = 0.005;
        //Bostur characteristics
        //Droptable
        newMap5.consumableDroptable.AddDrop(301,0.03,1);
        // Several consumable IDs step up by one at this level: 300, 310 and 290 become 301, 311
        // and 291. On the overworld, 240, 250 and 260 stay until level 4 moves to 241, 251 and
        // 261.
        newMap5.consumableDroptable.AddDrop(311,0.015,1);
        newMap5.consumableDroptable.AddDrop(291,0.015,1);
        newMap5.consumableDroptable.AddDrop(240,0.02,1);
        newMap5.consumableDroptable.AddDrop(250,0.02,1);
        newMap5.consumableDroptable.AddDrop(260,0.02,1);
        newMap5.consumableDroptable.AddDrop(280,0.01,1);
        newMap5.consumableDroptable.AddDrop(410,0.01,1);
        
        // The level-3 overworld carries three equipment groups at once: 1 and 2 at 0.075, 6 to 11
        // at 0.1, and 31 to 39 at 0.02.
        newMap5.equipmentDroptable.AddDrop(1,0.075,1);
        newMap5.equipmentDroptable.AddDrop(2,0.075,1);
        newMap5.equipmentDroptable.AddDrop(6,0.1,1);
        newMap5.equipmentDroptable.AddDrop(7,0.1,1);
        newMap5.equipmentDroptable.AddDrop(8,0.1,1);
        newMap5.equipmentDroptable.AddDrop(9,0.1,1);
        newMap5.equipmentDroptable.AddDrop(10,0.1,1);
        newMap5.equipmentDroptable.AddDrop(11,0.1,1);
        newMap5.equipmentDroptable.AddDrop(31,0.02,1);
        newMap5.equipmentDroptable.AddDrop(32,0.02,1);
        newMap5.equipmentDroptable.AddDrop(33,0.02,1);
        newMap5.equipmentDroptable.AddDrop(34,0.02,1);
        newMap5.equipmentDroptable.AddDrop(35,0.02,1);
        newMap5.equipmentDroptable.AddDrop(36,0.02,1);
        newMap5.equipmentDroptable.AddDrop(37,0.02,1);
        newMap5.equipmentDroptable.AddDrop(38,0.02,1);
        newMap5.equipmentDroptable.AddDrop(39,0.02,1);


        GM.exploreManager.areaData.Add(newMap5);

//-----2
        MapData myMap2 = new MapData();
        //Basic
        myMap2.mapLevel = 3;
        myMap2.mapType = MapType.dungeon;
        myMap2.mapName = "Paranoidor";
        myMap2.mapDesc = "A castle occupied by a single dirty hermit... and monsters who want to eat your face.";
        myMap2.terrainType = MapTerrainType.building;
        //Path
        myMap2.waves = 7;
        // This dungeon runs 7 waves at 350, against the level-3 overworld's 3 waves at 400.
        myMap2.baseWaveEffort = 350;
        myMap2.baseEnemyStats = 26f;
        myMap2.minibossMultFactor = 1.6;
        myMap2.bossMultFactor = 2.2;
        myMap2.minionMultFactor = 1.35;
        //Exploration
        myMap2.enemiesEncountered = new List<int> {12, 14, 16, 18, 30, 33, 37, 100, 200 };
        myMap2.miniBossesEncountered = new List<int> { 501, 503, 509 };
        // Boss 1002 is shared with the level-3 hidden map and tunnel3.
        myMap2.boss = 1002;
        myMap2.rareEnemeis = new List<int> { 5000 };
        myMap2.rareEnemyChance = 0.006;
        //Bostur characteristics
        //Droptable
        myMap2.consumableDroptable.AddDrop(301,0.04,1);
        myMap2.consumableDroptable.AddDrop(311,0.02,1);
        myMap2.consumableDroptable.AddDrop(291,0.02,1);
        myMap2.consumableDroptable.AddDrop(240,0.02,1);
        myMap2.consumableDroptable.AddDrop(250,0.02,1);
        myMap2.consumableDroptable.AddDrop(260,0.02,1);
        myMap2.consumableDroptable.AddDrop(280,0.01,1);
        myMap2.consumableDroptable.AddDrop(410,0.01,1);
        // Item 456 is the one consumable this dungeon adds to the eight of the level-3 overworld.
        // It appears again in the level-3 hidden map and the level-4 overworld.
        myMap2.consumableDroptable.AddDrop(456,0.01,1);

        // This dungeon has no 6 to 11. It keeps 1 and 2 at 0.1, 31 to 39 at 0.04 and 40 at 0.02.
        myMap2.equipmentDroptable.AddDrop(1,0.1,1);
        myMap2.equipmentDroptable.AddDrop(2,0.1,1);
        myMap2.equipmentDroptable.AddDrop(31,0.04,1);
        myMap2.equipmentDroptable.AddDrop(32,0.04,1);
        myMap2.equipmentDroptable.AddDrop(33,0.04,1);
        myMap2.equipmentDroptable.AddDrop(34,0.04,1);
        myMap2.equipmentDroptable.AddDrop(35,0.04,1);
        myMap2.equipmentDroptable.AddDrop(36,0.04,1);
        myMap2.equipmentDroptable.AddDrop(37,0.04,1);
        myMap2.equipmentDroptable.AddDrop(38,0.04,1);
        myMap2.equipmentDroptable.AddDrop(39,0.04,1);
        myMap2.equipmentDroptable.AddDrop(40,0.02,1);

        GM.exploreManager.dungeonData.Add(myMap2);

//-----3
        MapData myMap3 = new MapData();
        //Basic
        myMap3.mapLevel = 3;
        myMap3.mapType = MapType.hidden;
        myMap3.mapName = "Skull Mountain";
        myMap3.mapDesc = "The rundown former base of some baddy called the Larlock Word.";
        myMap3.terrainType = MapTerrainType.mountains;
        myMap3.baseUnlockChance = 0.45f;
        //Path
        myMap3.waves = 3;
        // At 850 per wave this map has the highest effort at level 3. The hidden maps of levels 1
        // to 6 have 3 or 4 waves each.
        myMap3.baseWaveEffort = 850;
        myMap3.baseEnemyStats = 35;
        myMap3.minibossMultFactor = 1.88;
        myMap3.bossMultFactor = 2.55;
        myMap3.minionMultFactor = 1.35;
        //Exploration
        myMap3.enemiesEncountered = new List<int> {12, 14, 16, 18, 30, 33, 37, 100, 200 };
        myMap3.miniBossesEncountered = new List<int> { 501, 503, 509 };
        myMap3.boss = 1002;
        myMap3.rareEnemeis = new List<int> { 5000 };
        myMap3.rareEnemyChance = 0.007;
        //Bostur characteristics
        myMap3.mapModifier = new List<MapModifier> {MapModifier.strongerEnemies, MapModifier.fewerRoamers};
        // fewerRoamers appears only on this map, where it is paired with 0.5 and follows
        // strongerEnemies at 0.25.
        myMap3.modifierValue = new List<double> {0.25,0.5};
        //Droptable
        myMap3.consumableDroptable.AddDrop(241,0.01,1);
        // All seven consumables on this hidden map share a chance of 0.01, and none comes from the
        // 291, 301 or 311 IDs of the level-3 overworld and dungeon.
        myMap3.consumableDroptable.AddDrop(251,0.01,1);
        myMap3.consumableDroptable.AddDrop(261,0.01,1);
        myMap3.consumableDroptable.AddDrop(280,0.01,1);
        myMap3.consumableDroptable.AddDrop(417,0.01,1);
        myMap3.consumableDroptable.AddDrop(448,0.01,1);
        myMap3.consumableDroptable.AddDrop(456,0.01,1);
        
        // Equipment 31 to 39 at 0.06 and 40 at 0.04 are each above the level-3 dungeon's 0.04 and
        // 0.02.
        myMap3.equipmentDroptable.AddDrop(1,0.1,1);
        myMap3.equipmentDroptable.AddDrop(2,0.1,1);
        myMap3.equipmentDroptable.AddDrop(31,0.06,1);
        myMap3.equipmentDroptable.AddDrop(32,0.06,1);
        myMap3.equipmentDroptable.AddDrop(33,0.06,1);
        myMap3.equipmentDroptable.AddDrop(34,0.06,1);
        myMap3.equipmentDroptable.AddDrop(35,0.06,1);
        myMap3.equipmentDroptable.AddDrop(36,0.06,1);
        myMap3.equipmentDroptable.AddDrop(37,0.06,1);
        myMap3.equipmentDroptable.AddDrop(38,0.06,1);
        myMap3.equipmentDroptable.AddDrop(39,0.06,1);
        myMap3.equipmentDroptable.AddDrop(40,0.04,1);
      
        GM.exploreManager.hiddenData.Add(myMap3);

//-----4
        MapData newMap6 = new MapData();
        //Basic
        newMap6.mapLevel = 4;
        newMap6.mapType = MapType.overworld;
        newMap6.mapName = "The Doongocks";
        newMap6.mapDesc = "A forested area where a town is being reclaimed by foliage - seems like a great place for an adventure.";
        newMap6.terrainType = MapTerrainType.forest;
        newMap6.baseUnlockChance = 1.0f; //instantly unlocked
        //Path
        newMap6.waves = 4;
        // This map runs 4 waves at 700. The overworld keeps 4 waves through level 6, then uses 5
        // for levels 7 to 11 and 6 from level 12.
        newMap6.baseWaveEffort = 700;
        newMap6.baseEnemyStats = 46;
        // At 1.86 the overworld miniboss factor is higher here than at level 3 (1.62). From level
        // 6 it holds at 1.75 through level 10, then eases to 1.63 by level 17.
        newMap6.minibossMultFactor = 1.86; //stats multiplier
        //Exploration
        newMap6.enemiesEncountered = new List<int> { 30, 33, 37, 41, 200, 203, 301  };
        // Miniboss 506 replaces 509 at level 4, next to 501 and 503.
        newMap6.miniBossesEncountered = new List<int> { 501, 503, 506 };
        newMap6.rareEnemeis = new List<int> { 5000 };
        newMap6.rareEnemyChance = 0.005;
        //Bostur characteristics
        //Droptable
        newMap6.consumableDroptable.AddDrop(291,0.01,1);
        // This map lists ten consumables, all at 0.01 except 301 at 0.015.
        newMap6.consumableDroptable.AddDrop(301,0.015,1);
        newMap6.consumableDroptable.AddDrop(311,0.01,1);
        newMap6.consumableDroptable.AddDrop(241,0.01,1);
        newMap6.consumableDroptable.AddDrop(251,0.01,1);
        newMap6.consumableDroptable.AddDrop(261,0.01,1);
        newMap6.consumableDroptable.AddDrop(410,0.01,1);
        newMap6.consumableDroptable.AddDrop(417,0.01,1);
        newMap6.consumableDroptable.AddDrop(440,0.01,1);
        newMap6.consumableDroptable.AddDrop(456,0.01,1);

        // Equipment 31 to 39 is at 0.1, and 41 to 44 enters at 0.01. The level-4 dungeon raises 41
        // to 44 to 0.04, and the level-4 hidden map to 0.08.
        newMap6.equipmentDroptable.AddDrop(31,0.1,1);
        newMap6.equipmentDroptable.AddDrop(32,0.1,1);
        newMap6.equipmentDroptable.AddDrop(33,0.1,1);
        newMap6.equipmentDroptable.AddDrop(34,0.1,1);
        newMap6.equipmentDroptable.AddDrop(35,0.1,1);
        newMap6.equipmentDroptable.AddDrop(36,0.1,1);
        newMap6.equipmentDroptable.AddDrop(37,0.1,1);
        newMap6.equipmentDroptable.AddDrop(38,0.1,1);
        newMap6.equipmentDroptable.AddDrop(39,0.1,1);
        newMap6.equipmentDroptable.AddDrop(41,0.01,1);
        newMap6.equipmentDroptable.AddDrop(42,0.01,1);
        newMap6.equipmentDroptable.AddDrop(43,0.01,1);
        newMap6.equipmentDroptable.AddDrop(44,0.01,1);

        GM.exploreManager.areaData.Add(newMap6);

//-----3 
        MapData myMap5 = new MapData();
        //--Basic
        myMap5.mapLevel = 4;
        myMap5.mapType = MapType.dungeon;
        myMap5.mapName = "Under the Wishing Well";
        myMap5.mapDesc = "A system of boobytrapped tunnels under the Doongocks that has become infested with 12-year-olds looking for treasure.";
        myMap5.terrainType = MapTerrainType.cave; 
        //--Path
        myMap5.waves = 7;
        // This dungeon runs 7 waves at 420. From level 2 on, every dungeon has lower effort per
        // wave than the overworld of its level; level 1 is the exception, with 50 against 40.
        myMap5.baseWaveEffort = 420;
        myMap5.baseEnemyStats = 53;
        myMap5.minibossMultFactor = 1.85; //stats multiplier
        myMap5.bossMultFactor = 2.45;
        myMap5.minionMultFactor = 1.35;
        //--Exploration
        myMap5.enemiesEncountered = new List<int> { 30, 33, 37, 41, 200, 203, 301 };
        myMap5.miniBossesEncountered = new List<int> { 501, 503, 506 };
        // Boss 1004 is also tunnel4's boss.
        myMap5.boss = 1004;
        myMap5.rareEnemeis = new List<int> { 5000 };
        myMap5.rareEnemyChance = 0.006;
        //--Bostur characteristics
        //--Droptable
        myMap5.consumableDroptable.AddDrop(241,0.01,1);
        myMap5.consumableDroptable.AddDrop(251,0.01,1);
        myMap5.consumableDroptable.AddDrop(261,0.01,1);
        myMap5.consumableDroptable.AddDrop(281,0.01,1);
        // Items 320, 330 and 340 first appear here, at 0.005 each.
        myMap5.consumableDroptable.AddDrop(320,0.005,1);
        myMap5.consumableDroptable.AddDrop(330,0.005,1);
        myMap5.consumableDroptable.AddDrop(340,0.005,1);
        myMap5.consumableDroptable.AddDrop(440,0.01,1);
        myMap5.consumableDroptable.AddDrop(448,0.01,1);
        
        // With 20 equipment IDs, this is the largest equipment table in the method: 31 to 39 at
        // 0.15, 41 to 44 at 0.04, 45 to 49 at 0.025, and 50 and 51 at 0.01.
        myMap5.equipmentDroptable.AddDrop(31,0.15,1);
        myMap5.equipmentDroptable.AddDrop(32,0.15,1);
        myMap5.equipmentDroptable.AddDrop(33,0.15,1);
        myMap5.equipmentDroptable.AddDrop(34,0.15,1);
        myMap5.equipmentDroptable.AddDrop(35,0.15,1);
        myMap5.equipmentDroptable.AddDrop(36,0.15,1);
        myMap5.equipmentDroptable.AddDrop(37,0.15,1);
        myMap5.equipmentDroptable.AddDrop(38,0.15,1);
        myMap5.equipmentDroptable.AddDrop(39,0.15,1);
        myMap5.equipmentDroptable.AddDrop(41,0.04,1);
        myMap5.equipmentDroptable.AddDrop(42,0.04,1);
        myMap5.equipmentDroptable.AddDrop(43,0.04,1);
        myMap5.equipmentDroptable.AddDrop(44,0.04,1);
        myMap5.equipmentDroptable.AddDrop(45,0.025,1);
        myMap5.equipmentDroptable.AddDrop(46,0.025,1);
        myMap5.equipmentDroptable.AddDrop(47,0.025,1);
        myMap5.equipmentDroptable.AddDrop(48,0.025,1);
        myMap5.equipmentDroptable.AddDrop(49,0.025,1);
        myMap5.equipmentDroptable.AddDrop(50,0.01,1);
        myMap5.equipmentDroptable.AddDrop(51,0.01,1);

        GM.exploreManager.dungeonData.Add(myMap5);

//-----4
        MapData myMap4 = new MapData();
        //--Basic
        myMap4.mapLevel = 4;
        myMap4.mapType = MapType.hidden;
        myMap4.mapName = "Three-Eyed Willy's Lair";
        myMap4.mapDesc = "A secluded and sealed off grotto that probably used to house a pirate ship or something.";
        myMap4.terrainType = MapTerrainType.lakes;
        myMap4.baseUnlockChance = 0.4f;
        //--Path
        myMap4.waves = 4;
        // This hidden map runs 4 waves at 1000.
        myMap4.baseWaveEffort = 1000;
        myMap4.baseEnemyStats = 60;
        myMap4.minibossMultFactor = 1.82;
        myMap4.bossMultFactor = 2.4;
        myMap4.minionMultFactor = 1.35;
        //--Exploration
        myMap4.enemiesEncountered = new List<int> { 30, 33, 37, 41,46, 200, 203, 301 };
        // The enemy list set just before this is the level-4 overworld list with 46 added.
        myMap4.miniBossesEncountered = new List<int> { 501, 503, 506 };
        myMap4.boss = 1004;
        myMap4.rareEnemeis = new List<int> { 5000 };
        myMap4.rareEnemyChance = 0.007;
        //--Map modifiers
        myMap4.mapModifier = new List<MapModifier> {MapModifier.strongerEnemies, MapModifier.lowerApRegen};
        // lowerApRegen joins strongerEnemies here, at 0.5 next to 0.25. The level-6 hidden map
        // uses lowerApRegen again, also at 0.5.
        myMap4.modifierValue = new List<double> {0.25,0.5};
        //--Bostur characteristics
        //--Droptable
        myMap4.consumableDroptable.AddDrop(302,0.01,1);
        myMap4.consumableDroptable.AddDrop(312,0.01,1);
        myMap4.consumableDroptable.AddDrop(411,0.01,1);
        myMap4.consumableDroptable.AddDrop(418,0.01,1);
        myMap4.consumableDroptable.AddDrop(440,0.015,1);
        myMap4.consumableDroptable.AddDrop(457,0.005,1);
        
        
        
        // This equipment table starts at 41 and has none of 31 to 39, which the level-4 overworld
        // and dungeon still list.
        myMap4.equipmentDroptable.AddDrop(41,0.08,1);
        myMap4.equipmentDroptable.AddDrop(42,0.08,1);
        myMap4.equipmentDroptable.AddDrop(43,0.08,1);
        myMap4.equipmentDroptable.AddDrop(44,0.08,1);
        myMap4.equipmentDroptable.AddDrop(45,0.05,1);
        myMap4.equipmentDroptable.AddDrop(46,0.05,1);
        myMap4.equipmentDroptable.AddDrop(47,0.05,1);
        myMap4.equipmentDroptable.AddDrop(48,0.05,1);
        myMap4.equipmentDroptable.AddDrop(49,0.05,1);
        myMap4.equipmentDroptable.AddDrop(50,0.02,1);
        myMap4.equipmentDroptable.AddDrop(51,0.02,1);
      
        GM.exploreManager.hiddenData.Add(myMap4);

//-----5
        MapData newMap7 = new MapData();
        //Basic
        newMap7.mapLevel = 5;
        newMap7.mapType = MapType.overworld;
        newMap7.mapName = "The Flameswamp";
        newMap7.mapDesc = "A dangerous swamp with flame spurts, lightning sand, and rodents (squirrels?) of unusual size.";
        newMap7.terrainType = MapTerrainType.swamp;
        // This is the first overworld unlock chance below 1.0.
        newMap7.baseUnlockChance = 0.9f;
        //Path
        newMap7.waves = 4;
        newMap7.baseWaveEffort = 1000;
        newMap7.baseEnemyStats = 65;
        newMap7.minibossMultFactor = 1.8;
        //Exploration
        newMap7.enemiesEncountered = new List<int> { 3, 12, 31, 200, 203, 206, 301, 600, 700  };
        // Minibosses 504, 505 and 506 are used by all three level-5 maps.
        newMap7.miniBossesEncountered = new List<int> { 504, 505, 506 };
        newMap7.rareEnemeis = new List<int> { 5000 };
        newMap7.rareEnemyChance = 0.006;
        //Bostur characteristics
        //Droptable
        newMap7.consumableDroptable.AddDrop(281,0.01,1);
        newMap7.consumableDroptable.AddDrop(302,0.01,1);
        newMap7.consumableDroptable.AddDrop(312,0.008,1);
        newMap7.consumableDroptable.AddDrop(320,0.004,1);
        newMap7.consumableDroptable.AddDrop(330,0.004,1);
        newMap7.consumableDroptable.AddDrop(340,0.006,1);
        // Items 362, 363 and 364 drop at 0.01, 0.005 and 0.001. The level-5 dungeon adds 365, and
        // the level-5 hidden map adds 365 and 366, with rates going down to 0.0006.
        newMap7.consumableDroptable.AddDrop(362,0.01,1);
        newMap7.consumableDroptable.AddDrop(363,0.005,1);
        newMap7.consumableDroptable.AddDrop(364,0.001,1);

        // Equipment 41 to 49 is at 0.08, and 50 and 51 at 0.05.
        newMap7.equipmentDroptable.AddDrop(41,0.08,1);
        newMap7.equipmentDroptable.AddDrop(42,0.08,1);
        newMap7.equipmentDroptable.AddDrop(43,0.08,1);
        newMap7.equipmentDroptable.AddDrop(44,0.08,1);
        newMap7.equipmentDroptable.AddDrop(45,0.08,1);
        newMap7.equipmentDroptable.AddDrop(46,0.08,1);
        newMap7.equipmentDroptable.AddDrop(47,0.08,1);
        newMap7.equipmentDroptable.AddDrop(48,0.08,1);
        newMap7.equipmentDroptable.AddDrop(49,0.08,1);
        newMap7.equipmentDroptable.AddDrop(50,0.05,1);
        newMap7.equipmentDroptable.AddDrop(51,0.05,1);





        GM.exploreManager.areaData.Add(newMap7);
//-----6
        MapData myMap7 = new MapData();
        //--Basic
        myMap7.mapLevel = 5;
        myMap7.mapType = MapType.dungeon;
        myMap7.mapName = "The Gorge of Despair";
        myMap7.mapDesc = "A very sad place that can just drain years of your life away, at least if you are strapped to that weird machine over there.";
        myMap7.terrainType = MapTerrainType.cave; 
        //--Path
        myMap7.waves = 8;
        // This dungeon runs 8 waves at 500.
        myMap7.baseWaveEffort = 500;
        myMap7.baseEnemyStats = 81;
        myMap7.minibossMultFactor = 1.78; //stats multiplier
        myMap7.bossMultFactor = 2.3;
        myMap7.minionMultFactor = 1.35;
        //--Exploration
        myMap7.enemiesEncountered = new List<int> { 3, 12, 31, 34, 41, 200, 203, 206, 301, 600, 700 };
        myMap7.miniBossesEncountered = new List<int> { 504, 505, 506 };
        myMap7.boss = 1006;
        // Rare ID 304 replaces 5000 for this dungeon and the level-5 hidden map. Its chance here,
        // 0.05, is far above the overworld's 0.006, and the hidden map doubles it to 0.1.
        myMap7.rareEnemeis = new List<int> { 304 };
        myMap7.rareEnemyChance = 0.05;
        //--Bostur characteristics
        //--Droptable
        myMap7.consumableDroptable.AddDrop(281,0.008,1);
        myMap7.consumableDroptable.AddDrop(291,0.02,1);
        myMap7.consumableDroptable.AddDrop(302,0.01,1);
        myMap7.consumableDroptable.AddDrop(312,0.01,1);
        myMap7.consumableDroptable.AddDrop(320,0.01,1);
        myMap7.consumableDroptable.AddDrop(330,0.01,1);
        myMap7.consumableDroptable.AddDrop(340,0.0075,1);
        myMap7.consumableDroptable.AddDrop(362,0.012,1);
        myMap7.consumableDroptable.AddDrop(363,0.006,1);
        myMap7.consumableDroptable.AddDrop(364,0.0015,1);
        myMap7.consumableDroptable.AddDrop(365,0.0008,1);
        
        // Equipment 45 to 49 is at 0.1, 50 and 51 at 0.075, and 52 to 55 enters at 0.025.
        myMap7.equipmentDroptable.AddDrop(45,0.1,1);
        myMap7.equipmentDroptable.AddDrop(46,0.1,1);
        myMap7.equipmentDroptable.AddDrop(47,0.1,1);
        myMap7.equipmentDroptable.AddDrop(48,0.1,1);
        myMap7.equipmentDroptable.AddDrop(49,0.1,1);
        myMap7.equipmentDroptable.AddDrop(50,0.075,1);
        myMap7.equipmentDroptable.AddDrop(51,0.075,1);
        myMap7.equipmentDroptable.AddDrop(52,0.025,1);
        myMap7.equipmentDroptable.AddDrop(53,0.025,1);
        myMap7.equipmentDroptable.AddDrop(54,0.025,1);
        myMap7.equipmentDroptable.AddDrop(55,0.025,1);

        GM.exploreManager.dungeonData.Add(myMap7);
        
//-----7
        MapData myMap6 = new MapData();
        //--Basic
        myMap6.mapLevel = 5;
        myMap6.mapType = MapType.hidden;
        myMap6.mapName = "Cliffs of Craziness";
        myMap6.mapDesc = "A rocky area with super tall and steep cliffs.  Climbing them would be inconceivable.";
        myMap6.terrainType = MapTerrainType.mountains;
        myMap6.baseUnlockChance = 0.38f;
        //--Path
        myMap6.waves = 4;
        // This hidden map runs 4 waves at 1200.
        myMap6.baseWaveEffort = 1200;
        myMap6.baseEnemyStats = 93;
        myMap6.minibossMultFactor = 1.77;
        myMap6.bossMultFactor = 2.25;
        myMap6.minionMultFactor = 1.35;
        //--Exploration
        myMap6.enemiesEncountered = new List<int> { 3, 12, 31, 34, 41, 200, 203, 206, 301, 600, 700 };
        myMap6.miniBossesEncountered = new List<int> { 504, 505, 506 };
        myMap6.boss = 1006;
        myMap6.rareEnemeis = new List<int> { 304 };
        // At 0.1, one roll in ten, this is the highest rareEnemyChance in the method.
        myMap6.rareEnemyChance = 0.1;
        //--Map modifiers
        myMap6.mapModifier = new List<MapModifier> {MapModifier.strongerEnemies, MapModifier.lowerHpRegen, MapModifier.noItems};
        // Three modifiers with three values. noItems is paired with 0f, a float literal that
        // becomes a double when stored in the List of double.
        myMap6.modifierValue = new List<double> {0.25,0.6,0f};
        //--Bostur characteristics
        GM.exploreManager.hiddenData.Add(myMap6);
        //--Droptable
        myMap6.consumableDroptable.AddDrop(242,0.005,1);
        // Like the level-2 hidden map, this entry is already in hiddenData when its drops are
        // added. Because the list holds a reference to it, the stored entry still receives them.
        myMap6.consumableDroptable.AddDrop(252,0.005,1);
        myMap6.consumableDroptable.AddDrop(262,0.005,1);
        myMap6.consumableDroptable.AddDrop(282,0.005,1);
        myMap6.consumableDroptable.AddDrop(292,0.01,1);
        myMap6.consumableDroptable.AddDrop(321,0.002,1);
        myMap6.consumableDroptable.AddDrop(331,0.002,1);
        myMap6.consumableDroptable.AddDrop(362,0.015,1);
        myMap6.consumableDroptable.AddDrop(363,0.0075,1);
        myMap6.consumableDroptable.AddDrop(364,0.0025,1);
        myMap6.consumableDroptable.AddDrop(365,0.0012,1);
        // At 0.0006, item 366 has the lowest chance in this table.
        myMap6.consumableDroptable.AddDrop(366,0.0006,1);
        
        // Equipment 50 and 51 is at 0.08, 52 to 55 at 0.04, and 56 to 60 enters at 0.03.
        myMap6.equipmentDroptable.AddDrop(50,0.08,1);
        myMap6.equipmentDroptable.AddDrop(51,0.08,1);
        myMap6.equipmentDroptable.AddDrop(52,0.04,1);
        myMap6.equipmentDroptable.AddDrop(53,0.04,1);
        myMap6.equipmentDroptable.AddDrop(54,0.04,1);
        myMap6.equipmentDroptable.AddDrop(55,0.04,1);
        myMap6.equipmentDroptable.AddDrop(56,0.03,1);
        myMap6.equipmentDroptable.AddDrop(57,0.03,1);
        myMap6.equipmentDroptable.AddDrop(58,0.03,1);
        myMap6.equipmentDroptable.AddDrop(59,0.03,1);
        myMap6.equipmentDroptable.AddDrop(60,0.03,1);

//-----6
        MapData newMap8 = new MapData();
        //Basic
        newMap8.mapLevel = 6;
        newMap8.mapType = MapType.overworld;
        newMap8.mapName = "Alwayswinter Wood";
        newMap8.mapDesc = "How does any of the foliage stay alive if it is always winter?  Seems implausible.";
        newMap8.terrainType = MapTerrainType.snow;
        newMap8.baseUnlockChance = 0.8f;
        //Path
        newMap8.waves = 4;
        newMap8.baseWaveEffort = 1300;
        newMap8.baseEnemyStats = 90;
        newMap8.minibossMultFactor = 1.75; //stats multiplier
        //Exploration
        newMap8.enemiesEncountered = new List<int> { 16, 43, 48, 53, 58, 801 };
        newMap8.miniBossesEncountered = new List<int> { 503, 505, 506 };
        // Level 6 switches the rare ID to 5001. Every overworld and dungeon map keeps 5001 up to
        // level 10.
        newMap8.rareEnemeis = new List<int> { 5001 };
        newMap8.rareEnemyChance = 0.004;
        //Bostur characteristics
        //Droptable
        newMap8.consumableDroptable.AddDrop(242,0.01,1);
        newMap8.consumableDroptable.AddDrop(252,0.01,1);
        newMap8.consumableDroptable.AddDrop(262,0.01,1);
        newMap8.consumableDroptable.AddDrop(292,0.01,1);
        newMap8.consumableDroptable.AddDrop(321,0.005,1);
        newMap8.consumableDroptable.AddDrop(331,0.005,1);
        // Items 356, 357 and 358 drop at 0.01, 0.005 and 0.002. The level-6 dungeon adds 359 at
        // 0.001.
        newMap8.consumableDroptable.AddDrop(356,0.01,1);
        newMap8.consumableDroptable.AddDrop(357,0.005,1);
        newMap8.consumableDroptable.AddDrop(358,0.002,1);
        newMap8.consumableDroptable.AddDrop(411,0.005,1);
        newMap8.consumableDroptable.AddDrop(418,0.005,1);
        newMap8.consumableDroptable.AddDrop(449,0.004,1);
        
        // Equipment 50 and 51 is at 0.075, 52 to 60 at 0.04, and 61 and 62 enters at 0.01.
        newMap8.equipmentDroptable.AddDrop(50,0.075,1);
        newMap8.equipmentDroptable.AddDrop(51,0.075,1);
        newMap8.equipmentDroptable.AddDrop(52,0.04,1);
        newMap8.equipmentDroptable.AddDrop(53,0.04,1);
        newMap8.equipmentDroptable.AddDrop(54,0.04,1);
        newMap8.equipmentDroptable.AddDrop(55,0.04,1);
        newMap8.equipmentDroptable.AddDrop(56,0.04,1);
        newMap8.equipmentDroptable.AddDrop(57,0.04,1);
        newMap8.equipmentDroptable.AddDrop(58,0.04,1);
        newMap8.equipmentDroptable.AddDrop(59,0.04,1);
        newMap8.equipmentDroptable.AddDrop(60,0.04,1);
        newMap8.equipmentDroptable.AddDrop(61,0.01,1);
        newMap8.equipmentDroptable.AddDrop(62,0.01,1);


        

        GM.exploreManager.areaData.Add(newMap8);
//-----7
        MapData myMap8 = new MapData();
        //--Basic
        myMap8.mapLevel = 6;
        myMap8.mapType = MapType.dungeon;
        myMap8.mapName = "Gauntletgrim";
        myMap8.mapDesc = "This place has really short ceilings, like it was made for kids or, uh, Dwarves.  Can I say Dwarves?  Elf needs food, badly!";
        myMap8.terrainType = MapTerrainType.cave; 
        //--Path
        myMap8.waves = 9; 
        // This dungeon runs 9 waves at 600.
        myMap8.baseWaveEffort = 600; 
        myMap8.baseEnemyStats = 105; 
        myMap8.minibossMultFactor = 1.75; 
        myMap8.bossMultFactor = 2.2;
        myMap8.minionMultFactor = 1.35;
        //--Exploration
        myMap8.enemiesEncountered = new List<int> { 16, 43, 48, 53, 58, 801 };
        myMap8.miniBossesEncountered = new List<int> { 503, 505, 506 };
        // Boss 1014 is used again for the level-10 dungeon and as tunnel9's boss.
        myMap8.boss = 1014;
        myMap8.rareEnemeis = new List<int> { 5001 };
        myMap8.rareEnemyChance = 0.005;
        //--Bostur characteristics
        //--Droptable
        myMap8.consumableDroptable.AddDrop(282,0.01,1);
        myMap8.consumableDroptable.AddDrop(292,0.01,1);
        myMap8.consumableDroptable.AddDrop(356,0.012,1);
        myMap8.consumableDroptable.AddDrop(357,0.006,1);
        myMap8.consumableDroptable.AddDrop(358,0.0025,1);
        myMap8.consumableDroptable.AddDrop(359,0.001,1);
        myMap8.consumableDroptable.AddDrop(441,0.007,1);
        myMap8.consumableDroptable.AddDrop(457,0.009,1);
        myMap8.consumableDroptable.AddDrop(464,0.002,1);
        
        // Equipment 52 to 60 is at 0.05, and 61 and 62 at 0.02.
        myMap8.equipmentDroptable.AddDrop(52,0.05,1);
        myMap8.equipmentDroptable.AddDrop(53,0.05,1);
        myMap8.equipmentDroptable.AddDrop(54,0.05,1);
        myMap8.equipmentDroptable.AddDrop(55,0.05,1);
        myMap8.equipmentDroptable.AddDrop(56,0.05,1);
        myMap8.equipmentDroptable.AddDrop(57,0.05,1);
        myMap8.equipmentDroptable.AddDrop(58,0.05,1);
        myMap8.equipmentDroptable.AddDrop(59,0.05,1);
        myMap8.equipmentDroptable.AddDrop(60,0.05,1);
        myMap8.equipmentDroptable.AddDrop(61,0.02,1);
        myMap8.equipmentDroptable.AddDrop(62,0.02,1);

        GM.exploreManager.dungeonData.Add(myMap8);
        
//-----6
        MapData myMap9 = new MapData();
        //--Basic
        myMap9.mapLevel = 6;
        myMap9.mapType = MapType.hidden;
        myMap9.mapName = "Icegustbreeze Dale";
        myMap9.mapDesc = "As one would expect from the name, this place is pretty chilly.  Better bundle up!";
        myMap9.terrainType = MapTerrainType.snow;
        myMap9.baseUnlockChance = 0.35f;
        //--Path
        myMap9.waves = 4;
        // This hidden map runs 4 waves at 1500.
        myMap9.baseWaveEffort = 1500;
        myMap9.baseEnemyStats = 105;
        myMap9.minibossMultFactor = 1.75;
        myMap9.bossMultFactor = 2.15;
        myMap9.minionMultFactor = 1.35;
        //--Exploration
        myMap9.enemiesEncountered = new List<int> {16, 43, 48, 53, 58, 61, 600, 603, 801  };
        // The enemy list set just before this is the level-6 overworld list with 61, 600 and 603
        // added.
        myMap9.miniBossesEncountered = new List<int> { 503, 505, 506 };
        myMap9.boss = 1014;
        myMap9.rareEnemeis = new List<int> { 5001 };
        myMap9.rareEnemyChance = 0.005;
        //--Map modifiers
        myMap9.mapModifier = new List<MapModifier> {MapModifier.strongerEnemies, MapModifier.moreBosses, MapModifier.lowerApRegen};
        // moreBosses is paired with 1.0 and sits between strongerEnemies at 0.3 and lowerApRegen
        // at 0.5. The order of these values only has to match the order of the modifier list.
        myMap9.modifierValue = new List<double> {0.3, 1.0, 0.5};
        //--Bostur characteristics
        GM.exploreManager.hiddenData.Add(myMap9);
        //--Droptable
        myMap9.consumableDroptable.AddDrop(303,0.01,1);
        myMap9.consumableDroptable.AddDrop(313,0.01,1);
        myMap9.consumableDroptable.AddDrop(340,0.01,1);
        myMap9.consumableDroptable.AddDrop(441,0.01,1);
        myMap9.consumableDroptable.AddDrop(464,0.01,1);
        
        // Equipment 61 and 62 is at 0.025, and 70 to 73 enters at 0.01.
        myMap9.equipmentDroptable.AddDrop(61,0.025,1);
        myMap9.equipmentDroptable.AddDrop(62,0.025,1);
        myMap9.equipmentDroptable.AddDrop(70,0.01,1);
        myMap9.equipmentDroptable.AddDrop(71,0.01,1);
        myMap9.equipmentDroptable.AddDrop(72,0.01,1);
        myMap9.equipmentDroptable.AddDrop(73,0.01,1);

//-----7
        MapData newMap10 = new MapData();
        //Basic
        newMap10.mapLevel = 7;
        newMap10.mapType = MapType.overworld;
        newMap10.mapName = "Mustardfar";
        newMap10.mapDesc = "In a land far, far away, lava is everywhere, which is good for cooking hot dogs as long as you stay on the high ground.";
        newMap10.terrainType = MapTerrainType.lava;
        newMap10.baseUnlockChance = 0.7f; 
        //Path
        newMap10.waves = 5;
        newMap10.baseWaveEffort = 1500;
        newMap10.baseEnemyStats = 120;
        newMap10.minibossMultFactor = 1.75; //stats multiplier
        //Exploration
        newMap10.enemiesEncountered = new List<int> { 14, 39, 42, 57, 309, 604 };
        // This map lists only two minibosses, 502 and 509, the same pair as the level-7 dungeon.
        newMap10.miniBossesEncountered = new List<int> { 502, 509 };
        newMap10.rareEnemeis = new List<int> { 5001 };
        newMap10.rareEnemyChance = 0.005;
        //Bostur characteristics
        //Droptable
        newMap10.consumableDroptable.AddDrop(242,0.015,1);
        newMap10.consumableDroptable.AddDrop(243,0.008,1);
        newMap10.consumableDroptable.AddDrop(252,0.015,1);
        newMap10.consumableDroptable.AddDrop(262,0.015,1);
        newMap10.consumableDroptable.AddDrop(282,0.01,1);
        newMap10.consumableDroptable.AddDrop(303,0.01,1);
        newMap10.consumableDroptable.AddDrop(313,0.01,1);
        // Items 350, 351 and 352 drop at 0.01, 0.005 and 0.002. The level-7 dungeon adds 353 at
        // 0.001.
        newMap10.consumableDroptable.AddDrop(350,0.01,1);
        newMap10.consumableDroptable.AddDrop(351,0.005,1);
        newMap10.consumableDroptable.AddDrop(352,0.002,1);

        // From level 7 the overworld equipment uses IDs 70 and up. Here 70 to 78 are at 0.05.
        // Level 8 lists them at 0.07 plus 79 to 82 at 0.02, and from level 9 all of 70 to 82 are
        // at 0.07.
        newMap10.equipmentDroptable.AddDrop(70,0.05,1);
        newMap10.equipmentDroptable.AddDrop(71,0.05,1);
        newMap10.equipmentDroptable.AddDrop(72,0.05,1);
        newMap10.equipmentDroptable.AddDrop(73,0.05,1);
        newMap10.equipmentDroptable.AddDrop(74,0.05,1);
        newMap10.equipmentDroptable.AddDrop(75,0.05,1);
        newMap10.equipmentDroptable.AddDrop(76,0.05,1);
        newMap10.equipmentDroptable.AddDrop(77,0.05,1);
        newMap10.equipmentDroptable.AddDrop(78,0.05,1);





        GM.exploreManager.areaData.Add(newMap10);

//-----8
        MapData myMap10 = new MapData();
        //--Basic
        myMap10.mapLevel = 7;
        myMap10.mapType = MapType.dungeon;
        myMap10.mapName = "The Low Ground";
        myMap10.mapDesc = "Since the high ground is where you want to be, the low ground (underground in a lava area) is definitely where you DON'T want to be.";
        myMap10.terrainType = MapTerrainType.cave; 
        //--Path
        myMap10.waves = 10;
        // This dungeon runs 10 waves at 700.
        myMap10.baseWaveEffort = 700;
        myMap10.baseEnemyStats = 140;
        myMap10.minibossMultFactor = 1.75; //stats multiplier
        myMap10.bossMultFactor = 2.1;
        myMap10.minionMultFactor = 1.35;
        //--Exploration
        myMap10.enemiesEncountered = new List<int> { 14, 39, 42, 57, 309, 604 };
        myMap10.miniBossesEncountered = new List<int> { 502, 509 };
        // Boss 1012 is also the boss of tunnel8 and portal2.
        myMap10.boss = 1012;
        myMap10.rareEnemeis = new List<int> { 5001 };
        myMap10.rareEnemyChance = 0.006;
        //--Bostur characteristics
        //--Droptable
        myMap10.consumableDroptable.AddDrop(350,0.012,1);
        myMap10.consumableDroptable.AddDrop(351,0.006,1);
        myMap10.consumableDroptable.AddDrop(352,0.0025,1);
        myMap10.consumableDroptable.AddDrop(353,0.001,1);
        myMap10.consumableDroptable.AddDrop(341,0.01,1);
        myMap10.consumableDroptable.AddDrop(444,0.005,1);
        myMap10.consumableDroptable.AddDrop(452,0.004,1);
        myMap10.consumableDroptable.AddDrop(457,0.01,1);
        myMap10.consumableDroptable.AddDrop(464,0.01,1);
        
        // Equipment 70 to 78 is at 0.06, and 79 to 82 at 0.03.
        myMap10.equipmentDroptable.AddDrop(70,0.06,1);
        myMap10.equipmentDroptable.AddDrop(71,0.06,1);
        myMap10.equipmentDroptable.AddDrop(72,0.06,1);
        myMap10.equipmentDroptable.AddDrop(73,0.06,1);
        myMap10.equipmentDroptable.AddDrop(74,0.06,1);
        myMap10.equipmentDroptable.AddDrop(75,0.06,1);
        myMap10.equipmentDroptable.AddDrop(76,0.06,1);
        myMap10.equipmentDroptable.AddDrop(77,0.06,1);
        myMap10.equipmentDroptable.AddDrop(78,0.06,1);
        myMap10.equipmentDroptable.AddDrop(79,0.03,1);
        myMap10.equipmentDroptable.AddDrop(80,0.03,1);
        myMap10.equipmentDroptable.AddDrop(81,0.03,1);
        myMap10.equipmentDroptable.AddDrop(82,0.03,1);

        GM.exploreManager.dungeonData.Add(myMap10);


//-----9
        MapData myMap11 = new MapData();
        //--Basic
        myMap11.mapLevel = 7;
        myMap11.mapType = MapType.hidden;
        myMap11.mapName = "TBD";
        myMap11.mapDesc = "TBD";
        myMap11.terrainType = MapTerrainType.snow;
        myMap11.baseUnlockChance = 0.30f;
        // This entry sets only its basic fields but is still added, so it fills the level-7
        // position in hiddenData. FindHiddenMapData(7) therefore returns it rather than null.
        // Callers that need to leave such entries out have to check currentlyAvailable, which is
        // set false here and on every later entry that sets only basic fields.
        myMap11.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.hiddenData.Add(myMap11);

//-----8
        MapData newMap12 = new MapData();
        //Basic
        newMap12.mapLevel = 8;
        newMap12.mapType = MapType.overworld;
        newMap12.mapName = "Middle Girth";
        newMap12.mapDesc = "A place of overly described fatness and a short ugly bald stooge yapping about \"his Precious.\"";
        newMap12.terrainType = MapTerrainType.mountains;
        newMap12.baseUnlockChance = 0.6f;
        //Path
        newMap12.waves = 5;
        newMap12.baseWaveEffort = 1750;
        newMap12.baseEnemyStats = 155;
        newMap12.minibossMultFactor = 1.75; //stats multiplier
        //Exploration
        newMap12.enemiesEncountered = new List<int> { 35, 38, 44, 47, 51, 56, 101, 201, 302, 800 };
        // Level 8 brings back minibosses 500 and 501, next to 505. The level-8 dungeon uses the
        // same three.
        newMap12.miniBossesEncountered = new List<int> { 500, 501, 505 };
        newMap12.rareEnemeis = new List<int> { 5001 };
        newMap12.rareEnemyChance = 0.006;
        //Bostur characteristics
        //Droptable
        newMap12.consumableDroptable.AddDrop(244,0.01,1);
        newMap12.consumableDroptable.AddDrop(293,0.01,1);
        newMap12.consumableDroptable.AddDrop(322,0.01,1);
        newMap12.consumableDroptable.AddDrop(332,0.01,1);
        newMap12.consumableDroptable.AddDrop(341,0.01,1);
        newMap12.consumableDroptable.AddDrop(441,0.008,1);
        newMap12.consumableDroptable.AddDrop(458,0.01,1);
        newMap12.consumableDroptable.AddDrop(464,0.01,1);
        newMap12.consumableDroptable.AddDrop(465,0.004,1);
        
        newMap12.equipmentDroptable.AddDrop(70,0.07,1);
        newMap12.equipmentDroptable.AddDrop(71,0.07,1);
        newMap12.equipmentDroptable.AddDrop(72,0.07,1);
        newMap12.equipmentDroptable.AddDrop(73,0.07,1);
        newMap12.equipmentDroptable.AddDrop(74,0.07,1);
        newMap12.equipmentDroptable.AddDrop(75,0.07,1);
        newMap12.equipmentDroptable.AddDrop(76,0.07,1);
        newMap12.equipmentDroptable.AddDrop(77,0.07,1);
        newMap12.equipmentDroptable.AddDrop(78,0.07,1);
        newMap12.equipmentDroptable.AddDrop(79,0.02,1);
        newMap12.equipmentDroptable.AddDrop(80,0.02,1);
        newMap12.equipmentDroptable.AddDrop(81,0.02,1);
        newMap12.equipmentDroptable.AddDrop(82,0.02,1);

        GM.exploreManager.areaData.Add(newMap12);

//-----8
        MapData myMap13 = new MapData();
        //--Basic
        myMap13.mapLevel = 8;
        myMap13.mapType = MapType.dungeon;
        myMap13.mapName = "The Tower of Isenturd";
        myMap13.mapDesc = "A tower owned by some old dude that is surrounded by walking trees that are fighting with orcs, for some dumb reason.";
        myMap13.terrainType = MapTerrainType.building;
        //--Path
        myMap13.waves = 10;
        // This dungeon runs 10 waves at 800, the same wave count as the level-7 dungeon.
        myMap13.baseWaveEffort = 800; 
        myMap13.baseEnemyStats = 175; 
        myMap13.minibossMultFactor = 1.75; 
        myMap13.bossMultFactor = 2.05;
        myMap13.minionMultFactor = 1.35;
        //--Exploration
        myMap13.enemiesEncountered = new List<int> { 35, 38, 44, 47, 51, 56, 101, 201, 302, 800 };
        myMap13.miniBossesEncountered = new List<int> { 500, 501, 505 };
        // Boss 1008 is also tunnel6's boss.
        myMap13.boss = 1008;
        myMap13.rareEnemeis = new List<int> { 5001 };
        myMap13.rareEnemyChance = 0.007;
        //--Bostur characteristics
        //--Droptable
        myMap13.consumableDroptable.AddDrop(243,0.01,1);
        myMap13.consumableDroptable.AddDrop(253,0.01,1);
        myMap13.consumableDroptable.AddDrop(263,0.01,1);
        myMap13.consumableDroptable.AddDrop(283,0.01,1);
        myMap13.consumableDroptable.AddDrop(304,0.01,1);
        myMap13.consumableDroptable.AddDrop(341,0.015,1);
        myMap13.consumableDroptable.AddDrop(411,0.01,1);
        myMap13.consumableDroptable.AddDrop(418,0.01,1);
        myMap13.consumableDroptable.AddDrop(450,0.005,1);
        
        // This dungeon lists only 79 to 82, at 0.04, while the level-8 overworld lists 70 to 82.
        myMap13.equipmentDroptable.AddDrop(79,0.04,1);
        myMap13.equipmentDroptable.AddDrop(80,0.04,1);
        myMap13.equipmentDroptable.AddDrop(81,0.04,1);
        myMap13.equipmentDroptable.AddDrop(82,0.04,1);

        GM.exploreManager.dungeonData.Add(myMap13);
//-----8
        MapData myMap14 = new MapData();
        //--Basic
        myMap14.mapLevel = 8;
        myMap14.mapType = MapType.hidden;
        myMap14.mapName = "TBD";
        myMap14.mapDesc = "TBD";
        myMap14.terrainType = MapTerrainType.snow;
        myMap14.baseUnlockChance = 0.25f;
        // As with the level-7 hidden map, the level-8 position in hiddenData is filled by an entry
        // with currentlyAvailable false.
        myMap14.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.hiddenData.Add(myMap14);

//-----9
        MapData newMap15 = new MapData();
        //Basic
        newMap15.mapLevel = 9;
        newMap15.mapType = MapType.overworld;
        newMap15.mapName = "Turdnia";
        newMap15.mapDesc = "A magical place that has been chronicled to be full of turds, witches, talking lions, and other nonsense, or at least it used to be, before people stopped believing.";
        newMap15.terrainType = MapTerrainType.grass; //grass, not relevant for this one
        newMap15.baseUnlockChance = 0.50f;
        //Path
        newMap15.waves = 5;
        newMap15.baseWaveEffort = 2000;
        newMap15.baseEnemyStats = 190;
        newMap15.minibossMultFactor = 1.75; //stats multiplier
        //Exploration
        newMap15.enemiesEncountered = new List<int> { 32, 44, 46, 52, 59, 102, 106, 201, 204, 705 };
        // Miniboss IDs 1002 and 1016 are also the bosses of the level-3 and level-2 dungeons. From
        // here through level 17, every overworld and dungeon except level 11 uses 1002, 1016 and
        // 505.
        newMap15.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        newMap15.rareEnemeis = new List<int> { 5001 };
        newMap15.rareEnemyChance = 0.007;
        //Bostur characteristics
        //Droptable
        newMap15.consumableDroptable.AddDrop(253,0.01,1);
        newMap15.consumableDroptable.AddDrop(263,0.01,1);
        newMap15.consumableDroptable.AddDrop(283,0.01,1);
        newMap15.consumableDroptable.AddDrop(304,0.01,1);
        newMap15.consumableDroptable.AddDrop(444,0.006,1);
        newMap15.consumableDroptable.AddDrop(450,0.01,1);
        newMap15.consumableDroptable.AddDrop(452,0.01,1);

        // From here on, every overworld and dungeon up to level 17 lists equipment 70 to 82, each
        // at 0.07.
        newMap15.equipmentDroptable.AddDrop(70,0.07,1);
        newMap15.equipmentDroptable.AddDrop(71,0.07,1);
        newMap15.equipmentDroptable.AddDrop(72,0.07,1);
        newMap15.equipmentDroptable.AddDrop(73,0.07,1);
        newMap15.equipmentDroptable.AddDrop(74,0.07,1);
        newMap15.equipmentDroptable.AddDrop(75,0.07,1);
        newMap15.equipmentDroptable.AddDrop(76,0.07,1);
        newMap15.equipmentDroptable.AddDrop(77,0.07,1);
        newMap15.equipmentDroptable.AddDrop(78,0.07,1);
        newMap15.equipmentDroptable.AddDrop(79,0.07,1);
        newMap15.equipmentDroptable.AddDrop(80,0.07,1);
        newMap15.equipmentDroptable.AddDrop(81,0.07,1);
        newMap15.equipmentDroptable.AddDrop(82,0.07,1);





        GM.exploreManager.areaData.Add(newMap15);

//-----8
        MapData myMap16 = new MapData();
        //--Basic
        myMap16.mapLevel = 9;
        myMap16.mapType = MapType.dungeon;
        myMap16.mapName = "Cair Parasmell";
        myMap16.mapDesc = "Was a sweet castle a long ago, now it is just a pile of mossy stones with some stinky tunnels underneath because the four rulers suddenly left without telling anyone, like a bunch of jerks.";
        myMap16.terrainType = MapTerrainType.building; 
        //--Path
        myMap16.waves = 11;
        // This dungeon runs 11 waves at 850. Dungeon waves for levels 8 to 17 are 10, 11, 12, 13,
        // 13, 14, 14, 15, 16 and 17.
        myMap16.baseWaveEffort = 850;
        myMap16.baseEnemyStats = 215;
        myMap16.minibossMultFactor = 1.75; //stats multiplier
        myMap16.bossMultFactor = 2.0;
        myMap16.minionMultFactor = 1.35;
        //--Exploration
        myMap16.enemiesEncountered = new List<int> { 32, 44, 46, 52, 59, 102, 106, 201, 204, 705 };
        myMap16.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        // Boss 1010 is also tunnel7's boss.
        myMap16.boss = 1010;
        myMap16.rareEnemeis = new List<int> { 5001 };
        myMap16.rareEnemyChance = 0.008;
        //--Bostur characteristics
        //--Droptable
        myMap16.consumableDroptable.AddDrop(245,0.01,1);
        myMap16.consumableDroptable.AddDrop(294,0.01,1);
        myMap16.consumableDroptable.AddDrop(305,0.01,1);
        myMap16.consumableDroptable.AddDrop(314,0.01,1);
        myMap16.consumableDroptable.AddDrop(412,0.01,1);

        myMap16.equipmentDroptable.AddDrop(70,0.07,1);
        myMap16.equipmentDroptable.AddDrop(71,0.07,1);
        myMap16.equipmentDroptable.AddDrop(72,0.07,1);
        myMap16.equipmentDroptable.AddDrop(73,0.07,1);
        myMap16.equipmentDroptable.AddDrop(74,0.07,1);
        myMap16.equipmentDroptable.AddDrop(75,0.07,1);
        myMap16.equipmentDroptable.AddDrop(76,0.07,1);
        myMap16.equipmentDroptable.AddDrop(77,0.07,1);
        myMap16.equipmentDroptable.AddDrop(78,0.07,1);
        myMap16.equipmentDroptable.AddDrop(79,0.07,1);
        myMap16.equipmentDroptable.AddDrop(80,0.07,1);
        myMap16.equipmentDroptable.AddDrop(81,0.07,1);
        myMap16.equipmentDroptable.AddDrop(82,0.07,1);

        GM.exploreManager.dungeonData.Add(myMap16);

//-----9
        MapData myMap17 = new MapData();
        //--Basic
        myMap17.mapLevel = 9;
        myMap17.mapType = MapType.hidden;
        myMap17.mapName = "TBD";
        myMap17.mapDesc = "TBD";
        myMap17.terrainType = MapTerrainType.snow;
        myMap17.baseUnlockChance = 0.20f;
        myMap17.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.hiddenData.Add(myMap17);

//-----10
        MapData newMap18 = new MapData();
        //Basic
        newMap18.mapLevel = 10;
        newMap18.mapType = MapType.overworld;
        newMap18.mapName = "Area 10";
        newMap18.mapDesc = "You kinda feel like the dev has run out of ideas at this point, eh?";
        newMap18.terrainType = MapTerrainType.lakes;
        newMap18.baseUnlockChance = 0.4f;
        //Path
        newMap18.waves = 5;
        newMap18.baseWaveEffort = 2200;
        newMap18.baseEnemyStats = 225;
        newMap18.minibossMultFactor = 1.75; //stats multiplier
        //Exploration
        newMap18.enemiesEncountered = new List<int> { 54, 60, 103, 303, 307, 701, 706, 712 };
        // The overworld and dungeon of levels 10 and 12 to 17 all share this enemy list and this
        // miniboss list. Level 11 uses different ones.
        newMap18.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        newMap18.rareEnemeis = new List<int> { 5001 };
        newMap18.rareEnemyChance = 0.008;
        //Bostur characteristics
        //Droptable
        newMap18.consumableDroptable.AddDrop(245,0.01,1);
        newMap18.consumableDroptable.AddDrop(294,0.01,1);
        newMap18.consumableDroptable.AddDrop(314,0.01,1);
        newMap18.consumableDroptable.AddDrop(412,0.01,1);

        newMap18.equipmentDroptable.AddDrop(70,0.07,1);
        newMap18.equipmentDroptable.AddDrop(71,0.07,1);
        newMap18.equipmentDroptable.AddDrop(72,0.07,1);
        newMap18.equipmentDroptable.AddDrop(73,0.07,1);
        newMap18.equipmentDroptable.AddDrop(74,0.07,1);
        newMap18.equipmentDroptable.AddDrop(75,0.07,1);
        newMap18.equipmentDroptable.AddDrop(76,0.07,1);
        newMap18.equipmentDroptable.AddDrop(77,0.07,1);
        newMap18.equipmentDroptable.AddDrop(78,0.07,1);
        newMap18.equipmentDroptable.AddDrop(79,0.07,1);
        newMap18.equipmentDroptable.AddDrop(80,0.07,1);
        newMap18.equipmentDroptable.AddDrop(81,0.07,1);
        newMap18.equipmentDroptable.AddDrop(82,0.07,1);


        GM.exploreManager.areaData.Add(newMap18);

//-----9
        MapData myMap19 = new MapData();
        //--Basic
        myMap19.mapLevel = 10;
        myMap19.mapType = MapType.dungeon;
        myMap19.mapName = "Dungeon 10";
        myMap19.mapDesc = "What else would the dungeon in area 10 be called?  Dungeon 11?  Don't be silly.";
        myMap19.terrainType = MapTerrainType.cave;
        //--Path
        myMap19.waves = 12;
        // This dungeon runs 12 waves at 900.
        myMap19.baseWaveEffort = 900;
        myMap19.baseEnemyStats = 250;
        myMap19.minibossMultFactor = 1.75; //stats multiplier
        myMap19.bossMultFactor = 2.0;
        myMap19.minionMultFactor = 1.35;
        //--Exploration
        myMap19.enemiesEncountered = new List<int> { 54, 60, 103, 303, 307, 701, 706, 712 };
        myMap19.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        // Boss 1014 is the same ID as the level-6 dungeon's boss.
        myMap19.boss = 1014;
        myMap19.rareEnemeis = new List<int> { 5001 };
        myMap19.rareEnemyChance = 0.008;
        //--Bostur characteristics
        //--Droptable
        myMap19.consumableDroptable.AddDrop(254,0.01,1);
        myMap19.consumableDroptable.AddDrop(323,0.01,1);
        myMap19.consumableDroptable.AddDrop(342,0.005,1);
        myMap19.consumableDroptable.AddDrop(419,0.01,1);
        myMap19.consumableDroptable.AddDrop(442,0.01,1);
        myMap19.consumableDroptable.AddDrop(453,0.01,1);
        myMap19.consumableDroptable.AddDrop(459,0.005,1);
        
        

        myMap19.equipmentDroptable.AddDrop(70,0.07,1);
        myMap19.equipmentDroptable.AddDrop(71,0.07,1);
        myMap19.equipmentDroptable.AddDrop(72,0.07,1);
        myMap19.equipmentDroptable.AddDrop(73,0.07,1);
        myMap19.equipmentDroptable.AddDrop(74,0.07,1);
        myMap19.equipmentDroptable.AddDrop(75,0.07,1);
        myMap19.equipmentDroptable.AddDrop(76,0.07,1);
        myMap19.equipmentDroptable.AddDrop(77,0.07,1);
        myMap19.equipmentDroptable.AddDrop(78,0.07,1);
        myMap19.equipmentDroptable.AddDrop(79,0.07,1);
        myMap19.equipmentDroptable.AddDrop(80,0.07,1);
        myMap19.equipmentDroptable.AddDrop(81,0.07,1);
        myMap19.equipmentDroptable.AddDrop(82,0.07,1);

        GM.exploreManager.dungeonData.Add(myMap19);
//-----10
        MapData myMap20 = new MapData();
        //--Basic
        myMap20.mapLevel = 10;
        myMap20.mapType = MapType.hidden;
        myMap20.mapName = "TBD";
        myMap20.mapDesc = "TBD";
        myMap20.terrainType = MapTerrainType.snow;
        myMap20.baseUnlockChance = 0.175f;
        myMap20.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.hiddenData.Add(myMap20);


//-----11
        MapData newMap21 = new MapData();
        //Basic
        newMap21.mapLevel = 11;
        newMap21.mapType = MapType.overworld;
        newMap21.mapName = "Dorksny World";
        newMap21.mapDesc = "This used to be a theme park about a mouse or something.  Kinda dumb if you think about it.";
        // Here baseUnlockChance is set before terrainType. These assignments are independent, so
        // their order makes no difference to the finished entry.
        newMap21.baseUnlockChance = 0.3f;
        newMap21.terrainType = MapTerrainType.city;
        //Path
        newMap21.waves = 5;
        newMap21.baseWaveEffort = 2400;
        newMap21.baseEnemyStats = 260;
        newMap21.minibossMultFactor = 1.73; //stats multiplier
        //Exploration
        newMap21.enemiesEncountered = new List<int> { 400, 401, 404, 405, 406, 409 };
        // Level 11 alone uses minibosses 510 and 511, with 1006 as the third. Its enemy IDs, 400
        // to 409, appear in no other entry either.
        newMap21.miniBossesEncountered = new List<int> { 510, 511, 1006 };
        // Rare ID 5002 is used for levels 11 to 15.
        newMap21.rareEnemeis = new List<int> { 5002 };
        // 0.0075 is just under the 0.008 used by every other overworld and dungeon map from level
        // 10 to 17.
        newMap21.rareEnemyChance = 0.0075;
        //Bostur characteristics
        //Droptable
        newMap21.consumableDroptable.AddDrop(254,0.01,1);
        newMap21.consumableDroptable.AddDrop(305,0.01,1);
        newMap21.consumableDroptable.AddDrop(323,0.01,1);
        newMap21.consumableDroptable.AddDrop(342,0.005,1);
        newMap21.consumableDroptable.AddDrop(419,0.01,1);
        newMap21.consumableDroptable.AddDrop(459,0.005,1);
        
        
        

        newMap21.equipmentDroptable.AddDrop(70,0.07,1);
        newMap21.equipmentDroptable.AddDrop(71,0.07,1);
        newMap21.equipmentDroptable.AddDrop(72,0.07,1);
        newMap21.equipmentDroptable.AddDrop(73,0.07,1);
        newMap21.equipmentDroptable.AddDrop(74,0.07,1);
        newMap21.equipmentDroptable.AddDrop(75,0.07,1);
        newMap21.equipmentDroptable.AddDrop(76,0.07,1);
        newMap21.equipmentDroptable.AddDrop(77,0.07,1);
        newMap21.equipmentDroptable.AddDrop(78,0.07,1);
        newMap21.equipmentDroptable.AddDrop(79,0.07,1);
        newMap21.equipmentDroptable.AddDrop(80,0.07,1);
        newMap21.equipmentDroptable.AddDrop(81,0.07,1);
        newMap21.equipmentDroptable.AddDrop(82,0.07,1);





        GM.exploreManager.areaData.Add(newMap21);

//-----8
        MapData myMap21 = new MapData();
        //--Basic
        myMap21.mapLevel = 11;
        myMap21.mapType = MapType.dungeon;
        myMap21.mapName = "Spaced Mountain";
        myMap21.mapDesc = "A dank building with a twisted rusty metal sculpture inside that smells of stale popcorn, dried vomit, and old farts.";
        myMap21.terrainType = MapTerrainType.building; 
        //--Path
        myMap21.waves = 13;
        // This dungeon runs 13 waves at 950.
        myMap21.baseWaveEffort = 950;
        myMap21.baseEnemyStats = 300;
        myMap21.minibossMultFactor = 1.72; //stats multiplier
        myMap21.bossMultFactor = 1.98;
        myMap21.minionMultFactor = 1.34;
        // Here boss is set with the path values rather than in the exploration block. The result
        // is the same, because each field is assigned only once per entry.
        myMap21.boss = 1018;
        //--Exploration
        myMap21.enemiesEncountered = new List<int> { 400, 401, 402, 404, 405, 406, 407, 409 };
        // The dungeon's enemy list adds 402 and 407 to the six IDs of the level-11 overworld.
        myMap21.miniBossesEncountered = new List<int> { 510, 511, 1006 };
        myMap21.rareEnemeis = new List<int> { 5002 };
        myMap21.rareEnemyChance = 0.008;
        //--Bostur characteristics
        //--Droptable
        myMap21.consumableDroptable.AddDrop(246,0.01,1);
        myMap21.consumableDroptable.AddDrop(264,0.01,1);
        myMap21.consumableDroptable.AddDrop(284,0.01,1);
        myMap21.consumableDroptable.AddDrop(295,0.01,1);
        myMap21.consumableDroptable.AddDrop(306,0.01,1);
        myMap21.consumableDroptable.AddDrop(315,0.01,1);
        myMap21.consumableDroptable.AddDrop(333,0.01,1);
        myMap21.consumableDroptable.AddDrop(445,0.007,1);
        myMap21.consumableDroptable.AddDrop(451,0.01,1);
        
        
        
        

        myMap21.equipmentDroptable.AddDrop(70,0.07,1);
        myMap21.equipmentDroptable.AddDrop(71,0.07,1);
        myMap21.equipmentDroptable.AddDrop(72,0.07,1);
        myMap21.equipmentDroptable.AddDrop(73,0.07,1);
        myMap21.equipmentDroptable.AddDrop(74,0.07,1);
        myMap21.equipmentDroptable.AddDrop(75,0.07,1);
        myMap21.equipmentDroptable.AddDrop(76,0.07,1);
        myMap21.equipmentDroptable.AddDrop(77,0.07,1);
        myMap21.equipmentDroptable.AddDrop(78,0.07,1);
        myMap21.equipmentDroptable.AddDrop(79,0.07,1);
        myMap21.equipmentDroptable.AddDrop(80,0.07,1);
        myMap21.equipmentDroptable.AddDrop(81,0.07,1);
        myMap21.equipmentDroptable.AddDrop(82,0.07,1);
      

        GM.exploreManager.dungeonData.Add(myMap21);
//-----8
        MapData myMap22 = new MapData();
        //--Basic
        myMap22.mapLevel = 11;
        myMap22.mapType = MapType.hidden;
        myMap22.mapName = "TBD";
        myMap22.mapDesc = "TBD";
        myMap22.terrainType = MapTerrainType.snow;
        myMap22.baseUnlockChance = 0.15f;
        myMap22.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.hiddenData.Add(myMap22);

//-----12
        MapData newMap23 = new MapData();
        //Basic
        newMap23.mapLevel = 12;
        newMap23.mapType = MapType.overworld;
        newMap23.mapName = "The Shatturd Plains";
        newMap23.mapDesc = "This area is about as long and dry as a 1200 page book.";
        newMap23.terrainType = MapTerrainType.desert;
        newMap23.baseUnlockChance = 0.25f;
        //Path
        newMap23.waves = 6;
        newMap23.baseWaveEffort = 2600;
        newMap23.baseEnemyStats = 340;
        newMap23.minibossMultFactor = 1.71; //stats multiplier
        //Exploration
        newMap23.enemiesEncountered = new List<int> { 54, 60, 103, 303, 307, 701, 706, 712 };
        newMap23.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        newMap23.rareEnemeis = new List<int> { 5002 };
        newMap23.rareEnemyChance = 0.008;
        //Bostur characteristics
        //Droptable
        newMap23.consumableDroptable.AddDrop(264,0.01,1);
        newMap23.consumableDroptable.AddDrop(284,0.01,1);
        newMap23.consumableDroptable.AddDrop(295,0.01,1);
        newMap23.consumableDroptable.AddDrop(315,0.01,1);
        newMap23.consumableDroptable.AddDrop(333,0.01,1);
        newMap23.consumableDroptable.AddDrop(442,0.01,1);
        newMap23.consumableDroptable.AddDrop(451,0.01,1);
        newMap23.consumableDroptable.AddDrop(453,0.01,1);

        newMap23.equipmentDroptable.AddDrop(70,0.07,1);
        newMap23.equipmentDroptable.AddDrop(71,0.07,1);
        newMap23.equipmentDroptable.AddDrop(72,0.07,1);
        newMap23.equipmentDroptable.AddDrop(73,0.07,1);
        newMap23.equipmentDroptable.AddDrop(74,0.07,1);
        newMap23.equipmentDroptable.AddDrop(75,0.07,1);
        newMap23.equipmentDroptable.AddDrop(76,0.07,1);
        newMap23.equipmentDroptable.AddDrop(77,0.07,1);
        newMap23.equipmentDroptable.AddDrop(78,0.07,1);
        newMap23.equipmentDroptable.AddDrop(79,0.07,1);
        newMap23.equipmentDroptable.AddDrop(80,0.07,1);
        newMap23.equipmentDroptable.AddDrop(81,0.07,1);
        newMap23.equipmentDroptable.AddDrop(82,0.07,1);



        GM.exploreManager.areaData.Add(newMap23);

//-----8
        MapData myMap23 = new MapData();
        //--Basic
        myMap23.mapLevel = 12;
        myMap23.mapType = MapType.dungeon;
        myMap23.mapName = "Chasms under the plains";
        myMap23.mapDesc = "A maze-like area full of stuff that wants to murder you.";
        myMap23.terrainType = MapTerrainType.cave;
        //--Path
        myMap23.waves = 13;
        // This dungeon runs 13 waves at 1000, the same wave count as the level-11 dungeon.
        myMap23.baseWaveEffort = 1000;
        myMap23.baseEnemyStats = 380;
        myMap23.minibossMultFactor = 1.70; //stats multiplier
        myMap23.bossMultFactor = 1.97;
        myMap23.minionMultFactor = 1.33;
        // Boss 1006 is used for every dungeon from level 12 to 17, as it was for the level-5
        // dungeon and hidden map and for tunnel5.
        myMap23.boss = 1006;
        //--Exploration
        myMap23.enemiesEncountered = new List<int> { 54, 60, 103, 303, 307, 701, 706, 712 };
        myMap23.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        myMap23.rareEnemeis = new List<int> { 5002 };
        myMap23.rareEnemyChance = 0.008;
        //--Bostur characteristics
        //--Droptable
        myMap23.consumableDroptable.AddDrop(255,0.01,1);
        myMap23.consumableDroptable.AddDrop(316,0.01,1);
        myMap23.consumableDroptable.AddDrop(413,0.01,1);
        myMap23.consumableDroptable.AddDrop(454,0.01,1);
        myMap23.consumableDroptable.AddDrop(460,0.01,1);
        myMap23.consumableDroptable.AddDrop(466,0.01,1);


        myMap23.equipmentDroptable.AddDrop(70,0.07,1);
        myMap23.equipmentDroptable.AddDrop(71,0.07,1);
        myMap23.equipmentDroptable.AddDrop(72,0.07,1);
        myMap23.equipmentDroptable.AddDrop(73,0.07,1);
        myMap23.equipmentDroptable.AddDrop(74,0.07,1);
        myMap23.equipmentDroptable.AddDrop(75,0.07,1);
        myMap23.equipmentDroptable.AddDrop(76,0.07,1);
        myMap23.equipmentDroptable.AddDrop(77,0.07,1);
        myMap23.equipmentDroptable.AddDrop(78,0.07,1);
        myMap23.equipmentDroptable.AddDrop(79,0.07,1);
        myMap23.equipmentDroptable.AddDrop(80,0.07,1);
        myMap23.equipmentDroptable.AddDrop(81,0.07,1);
        myMap23.equipmentDroptable.AddDrop(82,0.07,1);

        GM.exploreManager.dungeonData.Add(myMap23);
//-----10
        MapData myMap24 = new MapData();
        //--Basic
        myMap24.mapLevel = 12;
        myMap24.mapType = MapType.hidden;
        myMap24.mapName = "TBD";
        myMap24.mapDesc = "TBD";
        myMap24.terrainType = MapTerrainType.snow;
        myMap24.baseUnlockChance = 0.125f;
        myMap24.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.hiddenData.Add(myMap24);
//------

        MapData newMap25 = new MapData();
        //Basic
        newMap25.mapLevel = 13;
        newMap25.mapType = MapType.overworld;
        newMap25.mapName = "Highrule";
        newMap25.mapDesc = "Everyone here is obsessed with triangles for some reason... maybe because they're all high as kites?";
        newMap25.terrainType = MapTerrainType.grass; //grass, not relevant for this one
        newMap25.baseUnlockChance = 0.2f;
        //Path
        newMap25.waves = 6;
        newMap25.baseWaveEffort = 2800;
        newMap25.baseEnemyStats = 400;
        newMap25.minibossMultFactor = 1.70; //stats multiplier
        //Exploration
        newMap25.enemiesEncountered = new List<int> { 54, 60, 103, 303, 307, 701, 706, 712 };
        newMap25.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        newMap25.rareEnemeis = new List<int> { 5002 };
        newMap25.rareEnemyChance = 0.008;
        //Bostur characteristics
        //Droptable
        newMap25.consumableDroptable.AddDrop(255,0.01,1);
        newMap25.consumableDroptable.AddDrop(306,0.01,1);
        // Item 342 appears in the tables of levels 10, 11, 13, 15 and 17 at 0.005, 0.005, 0.006,
        // 0.007 and 0.008, so its rate creeps up with level.
        newMap25.consumableDroptable.AddDrop(342,0.006,1);
        newMap25.consumableDroptable.AddDrop(413,0.01,1);
        newMap25.consumableDroptable.AddDrop(445,0.01,1);
        newMap25.consumableDroptable.AddDrop(460,0.01,1);
        newMap25.consumableDroptable.AddDrop(466,0.01,1);


        

        newMap25.equipmentDroptable.AddDrop(70,0.07,1);
        newMap25.equipmentDroptable.AddDrop(71,0.07,1);
        newMap25.equipmentDroptable.AddDrop(72,0.07,1);
        newMap25.equipmentDroptable.AddDrop(73,0.07,1);
        newMap25.equipmentDroptable.AddDrop(74,0.07,1);
        newMap25.equipmentDroptable.AddDrop(75,0.07,1);
        newMap25.equipmentDroptable.AddDrop(76,0.07,1);
        newMap25.equipmentDroptable.AddDrop(77,0.07,1);
        newMap25.equipmentDroptable.AddDrop(78,0.07,1);
        newMap25.equipmentDroptable.AddDrop(79,0.07,1);
        newMap25.equipmentDroptable.AddDrop(80,0.07,1);
        newMap25.equipmentDroptable.AddDrop(81,0.07,1);
        newMap25.equipmentDroptable.AddDrop(82,0.07,1);





        GM.exploreManager.areaData.Add(newMap25);

//-----8
        MapData myMap25 = new MapData();
        //--Basic
        myMap25.mapLevel = 13;
        myMap25.mapType = MapType.dungeon;
        myMap25.mapName = "Stairs Under a Bush";
        myMap25.mapDesc = "You lit a bush on fire with a candle and found a dungeon!  Neat!";
        myMap25.terrainType = MapTerrainType.cave; 
        //--Path
        myMap25.waves = 14; 
        myMap25.baseWaveEffort = 1050; 
        myMap25.baseEnemyStats = 450; 
        myMap25.minibossMultFactor = 1.69;
        myMap25.bossMultFactor = 1.96;
        myMap25.minionMultFactor = 1.32;
        myMap25.boss = 1006;
        //--Exploration
        myMap25.enemiesEncountered = new List<int> { 54, 60, 103, 303, 307, 701, 706, 712 };
        myMap25.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        myMap25.rareEnemeis = new List<int> { 5002 };
        myMap25.rareEnemyChance = 0.008;
        //--Bostur characteristics
        //--Droptable
        myMap25.consumableDroptable.AddDrop(247,0.01,1);
        myMap25.consumableDroptable.AddDrop(256,0.01,1);
        myMap25.consumableDroptable.AddDrop(265,0.01,1);
        myMap25.consumableDroptable.AddDrop(296,0.01,1);
        myMap25.consumableDroptable.AddDrop(324,0.01,1);
        myMap25.consumableDroptable.AddDrop(420,0.01,1);
        
        
        

        myMap25.equipmentDroptable.AddDrop(70,0.07,1);
        myMap25.equipmentDroptable.AddDrop(71,0.07,1);
        myMap25.equipmentDroptable.AddDrop(72,0.07,1);
        myMap25.equipmentDroptable.AddDrop(73,0.07,1);
        myMap25.equipmentDroptable.AddDrop(74,0.07,1);
        myMap25.equipmentDroptable.AddDrop(75,0.07,1);
        myMap25.equipmentDroptable.AddDrop(76,0.07,1);
        myMap25.equipmentDroptable.AddDrop(77,0.07,1);
        myMap25.equipmentDroptable.AddDrop(78,0.07,1);
        myMap25.equipmentDroptable.AddDrop(79,0.07,1);
        myMap25.equipmentDroptable.AddDrop(80,0.07,1);
        myMap25.equipmentDroptable.AddDrop(81,0.07,1);
        myMap25.equipmentDroptable.AddDrop(82,0.07,1);
      

        GM.exploreManager.dungeonData.Add(myMap25);
//-----8
        MapData myMap26 = new MapData();
        //--Basic
        myMap26.mapLevel = 13;
        myMap26.mapType = MapType.hidden;
        myMap26.mapName = "TBD";
        myMap26.mapDesc = "TBD";
        myMap26.terrainType = MapTerrainType.snow;
        myMap26.baseUnlockChance = 0.10f;
        myMap26.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.hiddenData.Add(myMap26);

//-----14
        MapData newMap27 = new MapData();
        //Basic
        newMap27.mapLevel = 14;
        newMap27.mapType = MapType.overworld;
        newMap27.mapName = "Pern";
        newMap27.mapDesc = "I have no idea how we're getting to different planets, but here we are, and with dragons, too.";
        newMap27.terrainType = MapTerrainType.mountains;
        newMap27.baseUnlockChance = 0.175f;
        //Path
        newMap27.waves = 6;
        // This map runs 6 waves at 3100. Overworld effort rises by 200 per level from level 9 to
        // 13 (2000 to 2800), then by 300, 300, 400 and 400 to reach 4200.
        newMap27.baseWaveEffort = 3100;
        newMap27.baseEnemyStats = 460;
        newMap27.minibossMultFactor = 1.68; //stats multiplier
        //Exploration
        newMap27.enemiesEncountered = new List<int> { 54, 60, 103, 303, 307, 701, 706, 712 };
        newMap27.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        newMap27.rareEnemeis = new List<int> { 5002 };
        newMap27.rareEnemyChance = 0.008;
        //Bostur characteristics
        //Droptable
        newMap27.consumableDroptable.AddDrop(265,0.01,1);
        newMap27.consumableDroptable.AddDrop(247,0.01,1);
        newMap27.consumableDroptable.AddDrop(296,0.01,1);
        newMap27.consumableDroptable.AddDrop(316,0.01,1);
        newMap27.consumableDroptable.AddDrop(324,0.01,1);
        newMap27.consumableDroptable.AddDrop(420,0.01,1);
        newMap27.consumableDroptable.AddDrop(454,0.01,1);



        

        newMap27.equipmentDroptable.AddDrop(70,0.07,1);
        newMap27.equipmentDroptable.AddDrop(71,0.07,1);
        newMap27.equipmentDroptable.AddDrop(72,0.07,1);
        newMap27.equipmentDroptable.AddDrop(73,0.07,1);
        newMap27.equipmentDroptable.AddDrop(74,0.07,1);
        newMap27.equipmentDroptable.AddDrop(75,0.07,1);
        newMap27.equipmentDroptable.AddDrop(76,0.07,1);
        newMap27.equipmentDroptable.AddDrop(77,0.07,1);
        newMap27.equipmentDroptable.AddDrop(78,0.07,1);
        newMap27.equipmentDroptable.AddDrop(79,0.07,1);
        newMap27.equipmentDroptable.AddDrop(80,0.07,1);
        newMap27.equipmentDroptable.AddDrop(81,0.07,1);
        newMap27.equipmentDroptable.AddDrop(82,0.07,1);





        GM.exploreManager.areaData.Add(newMap27);

//-----8
        MapData myMap27 = new MapData();
        //--Basic
        myMap27.mapLevel = 14;
        myMap27.mapType = MapType.dungeon;
        myMap27.mapName = "Bendenover Weyr";
        myMap27.mapDesc = "A weyr is a house for dragons, so let's go plunder the basement and see what neat crap we can find.  What could go wrong?";
        myMap27.terrainType = MapTerrainType.cave; 
        //--Path
        myMap27.waves = 14;
        // This dungeon runs 14 waves at 1100. Dungeon effort rises by exactly 50 per level, from
        // 800 at level 8 to 1250 at level 17.
        myMap27.baseWaveEffort = 1100;
        myMap27.baseEnemyStats = 520;
        myMap27.minibossMultFactor = 1.68; //stats multiplier
        myMap27.bossMultFactor = 1.95;
        myMap27.minionMultFactor = 1.31;
        myMap27.boss = 1006;
        //--Exploration
        myMap27.enemiesEncountered = new List<int> { 54, 60, 103, 303, 307, 701, 706, 712 };
        myMap27.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        myMap27.rareEnemeis = new List<int> { 5002 };
        myMap27.rareEnemyChance = 0.008;
        //--Bostur characteristics
        //--Droptable
        myMap27.consumableDroptable.AddDrop(256,0.01,1);
        myMap27.consumableDroptable.AddDrop(285,0.01,1);
        myMap27.consumableDroptable.AddDrop(307,0.01,1);
        myMap27.consumableDroptable.AddDrop(334,0.01,1);
        myMap27.consumableDroptable.AddDrop(443,0.01,1);
        myMap27.consumableDroptable.AddDrop(455,0.01,1);
        
        
        
        

        myMap27.equipmentDroptable.AddDrop(70,0.07,1);
        myMap27.equipmentDroptable.AddDrop(71,0.07,1);
        myMap27.equipmentDroptable.AddDrop(72,0.07,1);
        myMap27.equipmentDroptable.AddDrop(73,0.07,1);
        myMap27.equipmentDroptable.AddDrop(74,0.07,1);
        myMap27.equipmentDroptable.AddDrop(75,0.07,1);
        myMap27.equipmentDroptable.AddDrop(76,0.07,1);
        myMap27.equipmentDroptable.AddDrop(77,0.07,1);
        myMap27.equipmentDroptable.AddDrop(78,0.07,1);
        myMap27.equipmentDroptable.AddDrop(79,0.07,1);
        myMap27.equipmentDroptable.AddDrop(80,0.07,1);
        myMap27.equipmentDroptable.AddDrop(81,0.07,1);
        myMap27.equipmentDroptable.AddDrop(82,0.07,1);
      

        GM.exploreManager.dungeonData.Add(myMap27);
//-----8
        MapData myMap28 = new MapData();
        //--Basic
        myMap28.mapLevel = 14;
        myMap28.mapType = MapType.hidden;
        myMap28.mapName = "TBD";
        myMap28.mapDesc = "TBD";
        myMap28.terrainType = MapTerrainType.snow;
        myMap28.baseUnlockChance = 0.175f;
        myMap28.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.hiddenData.Add(myMap28);

//-----15
        MapData newMap29 = new MapData();
        //Basic
        newMap29.mapLevel = 15;
        newMap29.mapType = MapType.overworld;
        newMap29.mapName = "Fantasia";
        newMap29.mapDesc = "Man, these areas sure seem Neverending, am I right?";
        newMap29.terrainType = MapTerrainType.grass; //grass, not relevant for this one
        newMap29.baseUnlockChance = 0.15f;
        //Path
        newMap29.waves = 6;
        newMap29.baseWaveEffort = 3400;
        newMap29.baseEnemyStats = 530;
        newMap29.minibossMultFactor = 1.67; //stats multiplier
        //Exploration
        newMap29.enemiesEncountered = new List<int> { 54, 60, 103, 303, 307, 701, 706, 712 };
        newMap29.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        newMap29.rareEnemeis = new List<int> { 5002 };
        newMap29.rareEnemyChance = 0.008;
        //Bostur characteristics
        //Droptable
        newMap29.consumableDroptable.AddDrop(256,0.01,1);
        newMap29.consumableDroptable.AddDrop(285,0.01,1);
        newMap29.consumableDroptable.AddDrop(307,0.01,1);
        newMap29.consumableDroptable.AddDrop(334,0.01,1);
        newMap29.consumableDroptable.AddDrop(342,0.007,1);
        
        
        

        newMap29.equipmentDroptable.AddDrop(70,0.07,1);
        newMap29.equipmentDroptable.AddDrop(71,0.07,1);
        newMap29.equipmentDroptable.AddDrop(72,0.07,1);
        newMap29.equipmentDroptable.AddDrop(73,0.07,1);
        newMap29.equipmentDroptable.AddDrop(74,0.07,1);
        newMap29.equipmentDroptable.AddDrop(75,0.07,1);
        newMap29.equipmentDroptable.AddDrop(76,0.07,1);
        newMap29.equipmentDroptable.AddDrop(77,0.07,1);
        newMap29.equipmentDroptable.AddDrop(78,0.07,1);
        newMap29.equipmentDroptable.AddDrop(79,0.07,1);
        newMap29.equipmentDroptable.AddDrop(80,0.07,1);
        newMap29.equipmentDroptable.AddDrop(81,0.07,1);
        newMap29.equipmentDroptable.AddDrop(82,0.07,1);





        GM.exploreManager.areaData.Add(newMap29);

//-----8
        MapData myMap29 = new MapData();
        //--Basic
        myMap29.mapLevel = 15;
        myMap29.mapType = MapType.dungeon;
        myMap29.mapName = "The Ivory Tower";
        myMap29.mapDesc = "A purdy tower ruled by a girl child.  Fell to pieces and was saved by a regular kid's imagination.  How trite.";
        myMap29.terrainType = MapTerrainType.building; 
        //--Path
        myMap29.waves = 15;
        // This dungeon runs 15 waves at 1150.
        myMap29.baseWaveEffort = 1150;
        myMap29.baseEnemyStats = 600;
        myMap29.minibossMultFactor = 1.66; //stats multiplier
        myMap29.bossMultFactor = 1.94;
        // Late dungeon multipliers drop by 0.01 per level: bossMultFactor goes from 1.98 at level
        // 11 to 1.92 at level 17, and minionMultFactor from 1.34 to 1.28.
        myMap29.minionMultFactor = 1.30;
        myMap29.boss = 1006;
        //--Exploration
        myMap29.enemiesEncountered = new List<int> { 54, 60, 103, 303, 307, 701, 706, 712 };
        myMap29.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        myMap29.rareEnemeis = new List<int> { 5002 };
        myMap29.rareEnemyChance = 0.008;
        //--Bostur characteristics
        //--Droptable
        myMap29.consumableDroptable.AddDrop(297,0.01,1);
        myMap29.consumableDroptable.AddDrop(317,0.01,1);
        myMap29.consumableDroptable.AddDrop(414,0.01,1);
        myMap29.consumableDroptable.AddDrop(446,0.01,1);
        myMap29.consumableDroptable.AddDrop(461,0.01,1);
        myMap29.consumableDroptable.AddDrop(466,0.01,1);
        
        
        
        

        myMap29.equipmentDroptable.AddDrop(70,0.07,1);
        myMap29.equipmentDroptable.AddDrop(71,0.07,1);
        myMap29.equipmentDroptable.AddDrop(72,0.07,1);
        myMap29.equipmentDroptable.AddDrop(73,0.07,1);
        myMap29.equipmentDroptable.AddDrop(74,0.07,1);
        myMap29.equipmentDroptable.AddDrop(75,0.07,1);
        myMap29.equipmentDroptable.AddDrop(76,0.07,1);
        myMap29.equipmentDroptable.AddDrop(77,0.07,1);
        myMap29.equipmentDroptable.AddDrop(78,0.07,1);
        myMap29.equipmentDroptable.AddDrop(79,0.07,1);
        myMap29.equipmentDroptable.AddDrop(80,0.07,1);
        myMap29.equipmentDroptable.AddDrop(81,0.07,1);
        myMap29.equipmentDroptable.AddDrop(82,0.07,1);


        GM.exploreManager.dungeonData.Add(myMap29);
//-----8
        MapData myMap30 = new MapData();
        //--Basic
        myMap30.mapLevel = 15;
        myMap30.mapType = MapType.hidden;
        myMap30.mapName = "TBD";
        myMap30.mapDesc = "TBD";
        myMap30.terrainType = MapTerrainType.swamp;
        myMap30.baseUnlockChance = 0.175f;
        myMap30.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.hiddenData.Add(myMap30);

//-----16
        MapData newMap31 = new MapData();
        //Basic
        newMap31.mapLevel = 16;
        newMap31.mapType = MapType.overworld;
        newMap31.mapName = "Solarse";
        newMap31.mapDesc = "A small, unassuming town with a peculiar inn that you should check out.";
        newMap31.terrainType = MapTerrainType.dirt;
        newMap31.baseUnlockChance = 0.125f;
        //Path
        newMap31.waves = 6;
        newMap31.baseWaveEffort = 3800;
        newMap31.baseEnemyStats = 620;
        newMap31.minibossMultFactor = 1.65; //stats multiplier
        //Exploration
        newMap31.enemiesEncountered = new List<int> { 54, 60, 103, 303, 307, 701, 706, 712 };
        newMap31.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        // Level 16 returns to rare ID 5001 after 5002 for levels 11 to 15, and level 17 keeps it.
        newMap31.rareEnemeis = new List<int> { 5001 };
        newMap31.rareEnemyChance = 0.008;
        //Bostur characteristics
        //Droptable
        newMap31.consumableDroptable.AddDrop(297,0.01,1);
        newMap31.consumableDroptable.AddDrop(317,0.01,1);
        newMap31.consumableDroptable.AddDrop(414,0.01,1);
        newMap31.consumableDroptable.AddDrop(443,0.01,1);
        newMap31.consumableDroptable.AddDrop(455,0.01,1);
        newMap31.consumableDroptable.AddDrop(461,0.01,1);
        newMap31.consumableDroptable.AddDrop(466,0.01,1);

        newMap31.equipmentDroptable.AddDrop(70,0.07,1);
        newMap31.equipmentDroptable.AddDrop(71,0.07,1);
        newMap31.equipmentDroptable.AddDrop(72,0.07,1);
        newMap31.equipmentDroptable.AddDrop(73,0.07,1);
        newMap31.equipmentDroptable.AddDrop(74,0.07,1);
        newMap31.equipmentDroptable.AddDrop(75,0.07,1);
        newMap31.equipmentDroptable.AddDrop(76,0.07,1);
        newMap31.equipmentDroptable.AddDrop(77,0.07,1);
        newMap31.equipmentDroptable.AddDrop(78,0.07,1);
        newMap31.equipmentDroptable.AddDrop(79,0.07,1);
        newMap31.equipmentDroptable.AddDrop(80,0.07,1);
        newMap31.equipmentDroptable.AddDrop(81,0.07,1);
        newMap31.equipmentDroptable.AddDrop(82,0.07,1);





        GM.exploreManager.areaData.Add(newMap31);

//-----8
        MapData myMap31 = new MapData();
        //--Basic
        myMap31.mapLevel = 16;
        myMap31.mapType = MapType.dungeon;
        myMap31.mapName = "Inn of the Last Homer";
        myMap31.mapDesc = "A place where famous heroes gathered to talk about dragons and legendary pointy sticks used to kill said dragons.";
        myMap31.terrainType = MapTerrainType.building; 
        //--Path
        myMap31.waves = 16;
        // This dungeon runs 16 waves at 1200.
        myMap31.baseWaveEffort = 1200;
        myMap31.baseEnemyStats = 690;
        myMap31.minibossMultFactor = 1.64; //stats multiplier
        myMap31.bossMultFactor = 1.93;
        myMap31.minionMultFactor = 1.29;
        myMap31.boss = 1006;
        //--Exploration
        myMap31.enemiesEncountered = new List<int> { 54, 60, 103, 303, 307, 701, 706, 712 };
        myMap31.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        myMap31.rareEnemeis = new List<int> { 5001 };
        myMap31.rareEnemyChance = 0.008;
        //--Bostur characteristics
        //--Droptable
        myMap31.consumableDroptable.AddDrop(257,0.01,1);
        myMap31.consumableDroptable.AddDrop(266,0.01,1);
        myMap31.consumableDroptable.AddDrop(325,0.01,1);
        // This dungeon lists only four consumables.
        myMap31.consumableDroptable.AddDrop(421,0.01,1);
        
        
        
        
        

        myMap31.equipmentDroptable.AddDrop(70,0.07,1);
        myMap31.equipmentDroptable.AddDrop(71,0.07,1);
        myMap31.equipmentDroptable.AddDrop(72,0.07,1);
        myMap31.equipmentDroptable.AddDrop(73,0.07,1);
        myMap31.equipmentDroptable.AddDrop(74,0.07,1);
        myMap31.equipmentDroptable.AddDrop(75,0.07,1);
        myMap31.equipmentDroptable.AddDrop(76,0.07,1);
        myMap31.equipmentDroptable.AddDrop(77,0.07,1);
        myMap31.equipmentDroptable.AddDrop(78,0.07,1);
        myMap31.equipmentDroptable.AddDrop(79,0.07,1);
        myMap31.equipmentDroptable.AddDrop(80,0.07,1);
        myMap31.equipmentDroptable.AddDrop(81,0.07,1);
        myMap31.equipmentDroptable.AddDrop(82,0.07,1);
      

        GM.exploreManager.dungeonData.Add(myMap31);
//-----8
        MapData myMap32 = new MapData();
        //--Basic
        myMap32.mapLevel = 16;
        myMap32.mapType = MapType.hidden;
        myMap32.mapName = "TBD";
        myMap32.mapDesc = "TBD";
        myMap32.terrainType = MapTerrainType.snow;
        myMap32.baseUnlockChance = 0.175f;
        myMap32.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.hiddenData.Add(myMap32);

//-----17
        MapData newMap33 = new MapData();
        //Basic
        newMap33.mapLevel = 17;
        newMap33.mapType = MapType.overworld;
        newMap33.mapName = "Gravity Falls Down";
        newMap33.mapDesc = "An idyllic small town where tons of weird stuff regularly happens.";
        newMap33.terrainType = MapTerrainType.city;
        // 0.1 is the lowest overworld unlock chance in the method.
        newMap33.baseUnlockChance = 0.1f;
        //Path
        newMap33.waves = 6;
        newMap33.baseWaveEffort = 4200;
        newMap33.baseEnemyStats = 710;
        newMap33.minibossMultFactor = 1.63; //stats multiplier
        //Exploration
        newMap33.enemiesEncountered = new List<int> { 54, 60, 103, 303, 307, 701, 706, 712 };
        newMap33.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        newMap33.rareEnemeis = new List<int> { 5001 };
        newMap33.rareEnemyChance = 0.008;
        //Bostur characteristics
        //Droptable
        newMap33.consumableDroptable.AddDrop(257,0.01,1);
        newMap33.consumableDroptable.AddDrop(266,0.01,1);
        newMap33.consumableDroptable.AddDrop(325,0.01,1);
        newMap33.consumableDroptable.AddDrop(342,0.008,1);
        newMap33.consumableDroptable.AddDrop(421,0.01,1);
        newMap33.consumableDroptable.AddDrop(446,0.01,1);
        
        

        newMap33.equipmentDroptable.AddDrop(70,0.07,1);
        newMap33.equipmentDroptable.AddDrop(71,0.07,1);
        newMap33.equipmentDroptable.AddDrop(72,0.07,1);
        newMap33.equipmentDroptable.AddDrop(73,0.07,1);
        newMap33.equipmentDroptable.AddDrop(74,0.07,1);
        newMap33.equipmentDroptable.AddDrop(75,0.07,1);
        newMap33.equipmentDroptable.AddDrop(76,0.07,1);
        newMap33.equipmentDroptable.AddDrop(77,0.07,1);
        newMap33.equipmentDroptable.AddDrop(78,0.07,1);
        newMap33.equipmentDroptable.AddDrop(79,0.07,1);
        newMap33.equipmentDroptable.AddDrop(80,0.07,1);
        newMap33.equipmentDroptable.AddDrop(81,0.07,1);
        newMap33.equipmentDroptable.AddDrop(82,0.07,1);





        GM.exploreManager.areaData.Add(newMap33);

//-----8
        MapData myMap33 = new MapData();
        //--Basic
        myMap33.mapLevel = 17;
        myMap33.mapType = MapType.dungeon;
        myMap33.mapName = "Mysterious Shack";
        myMap33.mapDesc = "A tourist trap museum filled with oddities and lots of rooms and secret places.";
        myMap33.terrainType = MapTerrainType.building; 
        //--Path
        myMap33.waves = 17;
        // At 17 waves at 1250, this dungeon has the most waves of any entry in the method.
        myMap33.baseWaveEffort = 1250;
        myMap33.baseEnemyStats = 770;
        myMap33.minibossMultFactor = 1.62; //stats multiplier
        myMap33.bossMultFactor = 1.92;
        myMap33.minionMultFactor = 1.28;
        myMap33.boss = 1006;
        //--Exploration
        myMap33.enemiesEncountered = new List<int> { 54, 60, 103, 303, 307, 701, 706, 712 };
        myMap33.miniBossesEncountered = new List<int> { 1002, 1016, 505 };
        myMap33.rareEnemeis = new List<int> { 5001 };
        myMap33.rareEnemyChance = 0.008;
        //--Bostur characteristics
        //--Droptable
        myMap33.consumableDroptable.AddDrop(286,0.01,1);
        myMap33.consumableDroptable.AddDrop(335,0.01,1);
        // With three consumables, this dungeon has the smallest consumable table of any dungeon
        // here.
        myMap33.consumableDroptable.AddDrop(462,0.01,1);
        
        
       
        
        

        myMap33.equipmentDroptable.AddDrop(70,0.07,1);
        myMap33.equipmentDroptable.AddDrop(71,0.07,1);
        myMap33.equipmentDroptable.AddDrop(72,0.07,1);
        myMap33.equipmentDroptable.AddDrop(73,0.07,1);
        myMap33.equipmentDroptable.AddDrop(74,0.07,1);
        myMap33.equipmentDroptable.AddDrop(75,0.07,1);
        myMap33.equipmentDroptable.AddDrop(76,0.07,1);
        myMap33.equipmentDroptable.AddDrop(77,0.07,1);
        myMap33.equipmentDroptable.AddDrop(78,0.07,1);
        myMap33.equipmentDroptable.AddDrop(79,0.07,1);
        myMap33.equipmentDroptable.AddDrop(80,0.07,1);
        myMap33.equipmentDroptable.AddDrop(81,0.07,1);
        myMap33.equipmentDroptable.AddDrop(82,0.07,1);
      

        GM.exploreManager.dungeonData.Add(myMap33);
//-----8
        MapData myMap34 = new MapData();
        //--Basic
        myMap34.mapLevel = 17;
        myMap34.mapType = MapType.hidden;
        myMap34.mapName = "TBD";
        myMap34.mapDesc = "TBD";
        myMap34.terrainType = MapTerrainType.snow;
        myMap34.baseUnlockChance = 0.175f;
        myMap34.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.hiddenData.Add(myMap34);




//tunnels-------------

//-----1
        MapData tunnel1 = new MapData();
        //Basic
        tunnel1.mapLevel = 1;
        // Tunnels go to tunnelData for levels 1 to 20. They have their own boss and miniboss
        // lists, and they set spaceAwarded, which no other map type sets.
        tunnel1.mapType = MapType.tunnel;
        tunnel1.mapName = "Main Tunnel";
        tunnel1.mapDesc = "The main tunnel leading deeper into the tunnel complex from the initial main cavern.";
        tunnel1.terrainType = MapTerrainType.cave;
        //Path
        tunnel1.waves = 3;
        // Tunnel waves for levels 1 to 10 are 3, 4, 6, 8, 9, 10, 12, 13, 14 and 15, with effort
        // per wave rising from 500 to 1100.
        tunnel1.baseWaveEffort = 500;
        // Tunnel base stats for levels 1 to 10 are 10, 22, 45, 80, 120, 150, 200, 240, 300 and
        // 350.
        tunnel1.baseEnemyStats = 10;
        // Every tunnel with path values uses 1.7 for minibosses and 1.35 for minions. Only the
        // boss factor changes: 2.3 for tunnel1, 2.1 for tunnel2, then 2 from tunnel3 on.
        tunnel1.minibossMultFactor = 1.7;
        tunnel1.bossMultFactor = 2.3;
        tunnel1.minionMultFactor = 1.35;
        //Exploration
        tunnel1.enemiesEncountered = new List<int> { 1, 2, 3, 4, 5, 6, 7,  10, 11, 12, 13, 14, 15, 16, 17, 18, 19}; //map 2 encounters
        // Tunnel miniboss lists get longer with depth. From tunnel4 on, each list also holds the
        // bosses of earlier tunnels; for example, tunnel5's list ends with 1000, 1002 and 1004,
        // the bosses of tunnel1, tunnel3 and tunnel4.
        tunnel1.miniBossesEncountered = new List<int> { 500,501, 508 };
        // From tunnel3 the boss ID goes up by two per tunnel: 1002, 1004, 1006, 1008, 1010, 1012,
        // 1014, 1016. Tunnel1 and tunnel2 use 1000 and 1016.
        tunnel1.boss = 1000;
        tunnel1.rareEnemeis = new List<int> { 5000 };
        // Every tunnel with a rare list uses 5000. The chance is 0.002 here and 0.005 from tunnel2
        // on.
        tunnel1.rareEnemyChance = 0.002;
        //Bostur characteristics
        tunnel1.spaceAwarded = 50;
        //Droptable
        tunnel1.consumableDroptable.AddDrop(240,0.01,1);
        // spaceAwarded for tunnels 1 to 10 is 50, 70, 75, 80, 85, 90, 95, 100, 105 and 115.
        tunnel1.consumableDroptable.AddDrop(250,0.01,1);
        tunnel1.consumableDroptable.AddDrop(260,0.01,1);
        tunnel1.consumableDroptable.AddDrop(300,0.01,1);
        tunnel1.consumableDroptable.AddDrop(310,0.01,1);

        // This tunnel has a single equipment entry, 40 at 0.2, the highest equipment rate in the
        // method.
        tunnel1.equipmentDroptable.AddDrop(40,0.2,1);
        
        GM.exploreManager.tunnelData.Add(tunnel1);


//-----2
        MapData tunnel2 = new MapData();
        //Basic
        tunnel2.mapLevel = 2;
        tunnel2.mapType = MapType.tunnel;
        tunnel2.mapName = "Adjacent Cavern";
        tunnel2.mapDesc = "Another sizeable cavern just off the main tunnel shaft.  LOL, shaft.";
        tunnel2.terrainType = MapTerrainType.cave;
        //Path
        tunnel2.waves = 4;
        tunnel2.baseWaveEffort = 600;
        tunnel2.baseEnemyStats = 22;
        tunnel2.minibossMultFactor = 1.7;
        tunnel2.bossMultFactor = 2.1;
        tunnel2.minionMultFactor = 1.35;
        //Exploration
        tunnel2.enemiesEncountered = new List<int> { 12, 14, 16, 18, 30, 33, 37, 200, 600};
        tunnel2.miniBossesEncountered = new List<int> { 500, 501, 502, 503, 508 };
        tunnel2.boss = 1016;
        tunnel2.rareEnemeis = new List<int> { 5000 };
        tunnel2.rareEnemyChance = 0.005;
        //Bostur characteristics
        tunnel2.spaceAwarded = 70;
        //Droptable
        tunnel2.consumableDroptable.AddDrop(241,0.01,1);
        tunnel2.consumableDroptable.AddDrop(251,0.01,1);
        tunnel2.consumableDroptable.AddDrop(261,0.01,1);
        tunnel2.consumableDroptable.AddDrop(301,0.01,1);
        tunnel2.consumableDroptable.AddDrop(311,0.01,1);

        // Equipment 50 and 51 at 0.15 each.
        tunnel2.equipmentDroptable.AddDrop(50,0.15,1);
        tunnel2.equipmentDroptable.AddDrop(51,0.15,1);
        
        GM.exploreManager.tunnelData.Add(tunnel2);

//-----3
        MapData tunnel3 = new MapData();
        //Basic
        tunnel3.mapLevel = 3;
        tunnel3.mapType = MapType.tunnel;
        tunnel3.mapName = "Deep Shaft";
        tunnel3.mapDesc = "A shaft that goes deep into the mountain... real deep.";
        tunnel3.terrainType = MapTerrainType.cave;
        //Path
        tunnel3.waves = 6;
        tunnel3.baseWaveEffort = 700;
        tunnel3.baseEnemyStats = 45;
        tunnel3.minibossMultFactor = 1.7;
        tunnel3.bossMultFactor = 2f;
        tunnel3.minionMultFactor = 1.35;
        //Exploration
        tunnel3.enemiesEncountered = new List<int> { 31, 34, 38, 44, 51, 56, 103, 201, 301, 307, 600 };
        tunnel3.miniBossesEncountered = new List<int> { 500, 501, 502, 503, 504, 505, 508 };
        tunnel3.boss = 1002;
        tunnel3.rareEnemeis = new List<int> { 5000 };
        tunnel3.rareEnemyChance = 0.005;
        //Bostur characteristics
        tunnel3.spaceAwarded = 75;
        //Droptable
        tunnel3.consumableDroptable.AddDrop(242,0.01,1);
        tunnel3.consumableDroptable.AddDrop(252,0.01,1);
        tunnel3.consumableDroptable.AddDrop(261,0.01,1);
        tunnel3.consumableDroptable.AddDrop(280,0.01,1);
        tunnel3.consumableDroptable.AddDrop(291,0.01,1);
        tunnel3.consumableDroptable.AddDrop(302,0.01,1);
        tunnel3.consumableDroptable.AddDrop(312,0.01,1);

        // Equipment 61 and 62 at 0.15 each.
        tunnel3.equipmentDroptable.AddDrop(61,0.15,1);
        tunnel3.equipmentDroptable.AddDrop(62,0.15,1);
        
        GM.exploreManager.tunnelData.Add(tunnel3);

//-----4
        MapData tunnel4 = new MapData();
        //Basic
        tunnel4.mapLevel = 4;
        tunnel4.mapType = MapType.tunnel;
        tunnel4.mapName = "Infested Cavern";
        tunnel4.mapDesc = "A newly discovered cavern that is crawing with gross monsters, including tax attourneys.";
        tunnel4.terrainType = MapTerrainType.cave;
        //Path
        tunnel4.waves = 8;
        tunnel4.baseWaveEffort = 700;
        tunnel4.baseEnemyStats = 80;
        tunnel4.minibossMultFactor = 1.7;
        tunnel4.bossMultFactor = 2f;
        tunnel4.minionMultFactor = 1.35;
        //Exploration
        tunnel4.enemiesEncountered = new List<int> { 32, 35, 46, 52, 102, 106, 302, 308, 600, 601};
        // Ten minibosses, two of which, 1000 and 1002, are the bosses of tunnel1 and tunnel3.
        tunnel4.miniBossesEncountered = new List<int> {  501, 502, 503, 504, 505, 506, 508, 509, 1000, 1002 };
        tunnel4.boss = 1004;
        tunnel4.rareEnemeis = new List<int> { 5000 };
        tunnel4.rareEnemyChance = 0.005;
        //Bostur characteristics
        tunnel4.spaceAwarded = 80;
        //Droptable
        tunnel4.consumableDroptable.AddDrop(243,0.01,1);
        tunnel4.consumableDroptable.AddDrop(280,0.01,1);
        tunnel4.consumableDroptable.AddDrop(291,0.01,1);
        tunnel4.consumableDroptable.AddDrop(303,0.01,1);
        tunnel4.consumableDroptable.AddDrop(313,0.01,1);

        // Equipment 79 to 82 at 0.1 each, with 79 listed last.
        tunnel4.equipmentDroptable.AddDrop(80,0.1,1);
        tunnel4.equipmentDroptable.AddDrop(81,0.1,1);
        tunnel4.equipmentDroptable.AddDrop(82,0.1,1);
        tunnel4.equipmentDroptable.AddDrop(79,0.1,1);
        
        GM.exploreManager.tunnelData.Add(tunnel4);

//-----5
        MapData tunnel5 = new MapData();
        //Basic
        tunnel5.mapLevel = 5;
        tunnel5.mapType = MapType.tunnel;
        tunnel5.mapName = "Turdy Tunnels";
        tunnel5.mapDesc = "These stinky tunnels would be perfect for more buildings... once cleaned out, of course.";
        tunnel5.terrainType = MapTerrainType.cave;
        //Path
        tunnel5.waves = 9;
        tunnel5.baseWaveEffort = 750;
        tunnel5.baseEnemyStats = 120;
        tunnel5.minibossMultFactor = 1.7;
        tunnel5.bossMultFactor = 2f;
        tunnel5.minionMultFactor = 1.35;
        //Exploration
        tunnel5.enemiesEncountered = new List<int> { 36, 39, 42, 54, 57, 107, 309, 600, 604, 702, 715 };
        tunnel5.miniBossesEncountered = new List<int> { 502, 503, 504, 505, 506, 508, 509, 1000, 1002, 1004 };
        tunnel5.boss = 1006;
        tunnel5.rareEnemeis = new List<int> { 5000 };
        tunnel5.rareEnemyChance = 0.005;
        //Bostur characteristics
        tunnel5.spaceAwarded = 85;
        //Droptable
        tunnel5.consumableDroptable.AddDrop(244,0.01,1);
        tunnel5.consumableDroptable.AddDrop(281,0.01,1);
        tunnel5.consumableDroptable.AddDrop(292,0.01,1);
        tunnel5.consumableDroptable.AddDrop(304,0.01,1);
        // From tunnel5 through tunnel10 no equipment drops are added, so their equipmentDroptable
        // stays as a new MapData leaves it.
        tunnel5.consumableDroptable.AddDrop(314,0.01,1);
        
        GM.exploreManager.tunnelData.Add(tunnel5);

//-----6
        MapData tunnel6 = new MapData();
        //Basic
        tunnel6.mapLevel = 6;
        tunnel6.mapType = MapType.tunnel;
        tunnel6.mapName = "Crappy Caverns";
        tunnel6.mapDesc = "This is where all the monsters go to poop.  Better not put any important buildings here.";
        tunnel6.terrainType = MapTerrainType.cave;
        //Path
        tunnel6.waves = 10;
        tunnel6.baseWaveEffort = 820;
        tunnel6.baseEnemyStats = 150;
        tunnel6.minibossMultFactor = 1.7;
        tunnel6.bossMultFactor = 2f;
        tunnel6.minionMultFactor = 1.35;
        //Exploration
        tunnel6.enemiesEncountered = new List<int> { 40, 50, 108, 202, 304, 306, 600, 703, 707, 802 };
        tunnel6.miniBossesEncountered = new List<int> { 501, 502, 503, 504, 505, 506, 509, 1000, 1002, 1004, 1006 };
        tunnel6.boss = 1008;
        tunnel6.rareEnemeis = new List<int> { 5000 };
        tunnel6.rareEnemyChance = 0.005;
        //Bostur characteristics
        tunnel6.spaceAwarded = 90;
        //Droptable
        tunnel6.consumableDroptable.AddDrop(244,0.01,1);
        tunnel6.consumableDroptable.AddDrop(253,0.01,1);
        tunnel6.consumableDroptable.AddDrop(262,0.01,1);
        tunnel6.consumableDroptable.AddDrop(281,0.01,1);
        tunnel6.consumableDroptable.AddDrop(293,0.01,1);
        tunnel6.consumableDroptable.AddDrop(304,0.01,1);
        tunnel6.consumableDroptable.AddDrop(314,0.01,1);
        
        GM.exploreManager.tunnelData.Add(tunnel6);

//-----7
        MapData tunnel7 = new MapData();
        //Basic
        tunnel7.mapLevel = 7;
        tunnel7.mapType = MapType.tunnel;
        tunnel7.mapName = "Guano Gulley";
        tunnel7.mapDesc = "Lots of bats around here, and they must feast because the ground is like a Jackson Pollack (who?) painting.";
        tunnel7.terrainType = MapTerrainType.cave;
        //Path
        tunnel7.waves = 12;
        tunnel7.baseWaveEffort = 900;
        tunnel7.baseEnemyStats = 200;
        tunnel7.minibossMultFactor = 1.7;
        tunnel7.bossMultFactor = 2f;
        tunnel7.minionMultFactor = 1.35;
        //Exploration
        tunnel7.enemiesEncountered = new List<int> { 49, 55, 59, 104, 108, 204, 300, 305, 310, 600 };
        tunnel7.miniBossesEncountered = new List<int> { 500, 502, 503, 504, 505, 506, 509, 1000, 1002, 1004, 1006, 1008 };
        tunnel7.boss = 1010;
        tunnel7.rareEnemeis = new List<int> { 5000 };
        tunnel7.rareEnemyChance = 0.005;
        //Bostur characteristics
        tunnel7.spaceAwarded = 95;
        //Droptable
        tunnel7.consumableDroptable.AddDrop(245,0.01,1);
        tunnel7.consumableDroptable.AddDrop(253,0.01,1);
        tunnel7.consumableDroptable.AddDrop(262,0.01,1);
        tunnel7.consumableDroptable.AddDrop(282,0.01,1);
        tunnel7.consumableDroptable.AddDrop(293,0.01,1);
        tunnel7.consumableDroptable.AddDrop(305,0.01,1);
        tunnel7.consumableDroptable.AddDrop(315,0.01,1);
        
        GM.exploreManager.tunnelData.Add(tunnel7);

//-----8
        MapData tunnel8 = new MapData();
        //Basic
        tunnel8.mapLevel = 8;
        tunnel8.mapType = MapType.tunnel;
        tunnel8.mapName = "Diarrhea Depths";
        tunnel8.mapDesc = "It is like a river of liquid turd down here.  Good luck draining that and getting the smell out.";
        tunnel8.terrainType = MapTerrainType.cave;
        //Path
        tunnel8.waves = 13;
        tunnel8.baseWaveEffort = 950;
        tunnel8.baseEnemyStats = 240;
        tunnel8.minibossMultFactor = 1.7;
        tunnel8.bossMultFactor = 2f;
        tunnel8.minionMultFactor = 1.35;
        //Exploration
        tunnel8.enemiesEncountered = new List<int> { 45, 52, 60, 103, 109, 205, 311, 600, 602, 802 };
        tunnel8.miniBossesEncountered = new List<int> { 502, 503, 504, 505, 506, 509, 1000, 1002, 1004, 1006, 1008, 1010 };
        tunnel8.boss = 1012;
        tunnel8.rareEnemeis = new List<int> { 5000 };
        tunnel8.rareEnemyChance = 0.005;
        //Bostur characteristics
        tunnel8.spaceAwarded = 100;
        //Droptable
        tunnel8.consumableDroptable.AddDrop(245,0.01,1);
        tunnel8.consumableDroptable.AddDrop(253,0.01,1);
        tunnel8.consumableDroptable.AddDrop(263,0.01,1);
        tunnel8.consumableDroptable.AddDrop(282,0.01,1);
        tunnel8.consumableDroptable.AddDrop(293,0.01,1);
        tunnel8.consumableDroptable.AddDrop(305,0.01,1);
        tunnel8.consumableDroptable.AddDrop(315,0.01,1);
        
        GM.exploreManager.tunnelData.Add(tunnel8);

//-----9
        MapData tunnel9 = new MapData();
        //Basic
        tunnel9.mapLevel = 9;
        tunnel9.mapType = MapType.tunnel;
        tunnel9.mapName = "Buttstench Burrow";
        tunnel9.mapDesc = "An area that monsters seem to have dug out and used mostly as a toilet.";
        tunnel9.terrainType = MapTerrainType.cave;
        //Path
        tunnel9.waves = 14;
        tunnel9.baseWaveEffort = 1050;
        tunnel9.baseEnemyStats = 300;
        tunnel9.minibossMultFactor = 1.7;
        tunnel9.bossMultFactor = 2f;
        tunnel9.minionMultFactor = 1.35;
        //Exploration
        tunnel9.enemiesEncountered = new List<int> { 36, 40, 45, 55, 62, 105, 110, 311, 600, 605, 704 };
        tunnel9.miniBossesEncountered = new List<int> { 502, 503, 504, 505, 506, 509, 1000, 1002, 1004, 1006, 1008, 1010, 1012 };
        tunnel9.boss = 1014;
        tunnel9.rareEnemeis = new List<int> { 5000 };
        tunnel9.rareEnemyChance = 0.005;
        //Bostur characteristics
        tunnel9.spaceAwarded = 105;
        //Droptable
        tunnel9.consumableDroptable.AddDrop(246,0.01,1);
        tunnel9.consumableDroptable.AddDrop(253,0.01,1);
        tunnel9.consumableDroptable.AddDrop(263,0.01,1);
        tunnel9.consumableDroptable.AddDrop(282,0.01,1);
        tunnel9.consumableDroptable.AddDrop(294,0.01,1);
        tunnel9.consumableDroptable.AddDrop(306,0.01,1);
        tunnel9.consumableDroptable.AddDrop(316,0.01,1);
        
        GM.exploreManager.tunnelData.Add(tunnel9);

//-----10
        MapData tunnel10 = new MapData();
        //Basic
        tunnel10.mapLevel = 10;
        tunnel10.mapType = MapType.tunnel;
        tunnel10.mapName = "Turd Tunnels of Poopy Doomturds";
        tunnel10.mapDesc = "The turds in this tunnel are so powerful it could spell your doom, so get some noseplugs or something, sheesh.";
        tunnel10.terrainType = MapTerrainType.cave;
        //Path
        tunnel10.waves = 15;
        tunnel10.baseWaveEffort = 1100;
        tunnel10.baseEnemyStats = 350;
        tunnel10.minibossMultFactor = 1.7;
        tunnel10.bossMultFactor = 2f;
        tunnel10.minionMultFactor = 1.35;
        //Exploration
        tunnel10.enemiesEncountered = new List<int> { 600, 705, 706, 707, 708, 709, 710, 713, 714, 715, 716 };
        // With fourteen minibosses, tunnel10 has the longest miniboss list; it ends with 1014,
        // tunnel9's boss.
        tunnel10.miniBossesEncountered = new List<int> { 502, 503, 504, 505, 506, 509, 1000, 1002, 1004, 1006, 1008, 1010, 1012, 1014 };
        // Boss 1016 was also tunnel2's boss.
        tunnel10.boss = 1016;
        tunnel10.rareEnemeis = new List<int> { 5000 };
        tunnel10.rareEnemyChance = 0.005;
        //Bostur characteristics
        tunnel10.spaceAwarded = 115;
        //Droptable
        tunnel10.consumableDroptable.AddDrop(247,0.01,1);
        tunnel10.consumableDroptable.AddDrop(253,0.01,1);
        tunnel10.consumableDroptable.AddDrop(263,0.01,1);
        tunnel10.consumableDroptable.AddDrop(282,0.01,1);
        tunnel10.consumableDroptable.AddDrop(295,0.01,1);
        tunnel10.consumableDroptable.AddDrop(307,0.01,1);
        tunnel10.consumableDroptable.AddDrop(317,0.01,1);
        
        GM.exploreManager.tunnelData.Add(tunnel10);




//-----3
        MapData tunnel11 = new MapData();
        //Basic
        tunnel11.mapLevel = 11;
        tunnel11.mapType = MapType.tunnel;
        tunnel11.mapName = "TBD";
        tunnel11.mapDesc = "TBD";
        tunnel11.terrainType = MapTerrainType.cave;
        // Tunnels 11 to 20 set only basic fields and currentlyAvailable false, yet each still
        // fills its level in tunnelData. As a result FindTunnelMapData returns an entry for every
        // level from 1 to 20.
        tunnel11.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.tunnelData.Add(tunnel11);
        
//-----12
        MapData tunnel12 = new MapData();
        //Basic
        tunnel12.mapLevel = 12;
        tunnel12.mapType = MapType.tunnel;
        tunnel12.mapName = "TBD";
        tunnel12.mapDesc = "TBD";
        tunnel12.terrainType = MapTerrainType.cave;
        tunnel12.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.tunnelData.Add(tunnel12);

//-----13
        MapData tunnel13 = new MapData();
        //Basic
        tunnel13.mapLevel = 13;
        tunnel13.mapType = MapType.tunnel;
        tunnel13.mapName = "TBD";
        tunnel13.mapDesc = "TBD";
        tunnel13.terrainType = MapTerrainType.cave;
        tunnel13.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.tunnelData.Add(tunnel13);

//-----14
        MapData tunnel14 = new MapData();
        //Basic
        tunnel14.mapLevel = 14;
        tunnel14.mapType = MapType.tunnel;
        tunnel14.mapName = "TBD";
        tunnel14.mapDesc = "TBD";
        tunnel14.terrainType = MapTerrainType.cave;
        tunnel14.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.tunnelData.Add(tunnel14);

//-----15
        MapData tunnel15 = new MapData();
        //Basic
        tunnel15.mapLevel = 15;
        tunnel15.mapType = MapType.tunnel;
        tunnel15.mapName = "TBD";
        tunnel15.mapDesc = "TBD";
        tunnel15.terrainType = MapTerrainType.cave;
        tunnel15.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.tunnelData.Add(tunnel15);

//-----16
        MapData tunnel16 = new MapData();
        //Basic
        tunnel16.mapLevel = 16;
        tunnel16.mapType = MapType.tunnel;
        tunnel16.mapName = "TBD";
        tunnel16.mapDesc = "TBD";
        tunnel16.terrainType = MapTerrainType.cave;
        tunnel16.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.tunnelData.Add(tunnel16);

//-----17
        MapData tunnel17 = new MapData();
        //Basic
        tunnel17.mapLevel = 17;
        tunnel17.mapType = MapType.tunnel;
        tunnel17.mapName = "TBD";
        tunnel17.mapDesc = "TBD";
        tunnel17.terrainType = MapTerrainType.cave;
        tunnel17.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.tunnelData.Add(tunnel17);

//-----18
        MapData tunnel18 = new MapData();
        //Basic
        tunnel18.mapLevel = 18;
        tunnel18.mapType = MapType.tunnel;
        tunnel18.mapName = "TBD";
        tunnel18.mapDesc = "TBD";
        tunnel18.terrainType = MapTerrainType.cave;
        tunnel18.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.tunnelData.Add(tunnel18);

//-----19
        MapData tunnel19 = new MapData();
        //Basic
        tunnel19.mapLevel = 19;
        tunnel19.mapType = MapType.tunnel;
        tunnel19.mapName = "TBD";
        tunnel19.mapDesc = "TBD";
        tunnel19.terrainType = MapTerrainType.cave;
        tunnel19.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.tunnelData.Add(tunnel19);

//-----20
        MapData tunnel20 = new MapData();
        //Basic
        tunnel20.mapLevel = 20;
        tunnel20.mapType = MapType.tunnel;
        tunnel20.mapName = "TBD";
        tunnel20.mapDesc = "TBD";
        tunnel20.terrainType = MapTerrainType.cave;
        tunnel20.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.tunnelData.Add(tunnel20);


//---------infinityPortal
        MapData portal1 = new MapData();
        // Infinity portals go to infinityPortalData. Unlike the other map types they set
        // waveThresholds, thresholdDescription, perWaveCompletionBonus and powerIncreasePerMinute,
        // and no portal assigns waves.
        portal1.mapLevel = 1;
        portal1.mapType = MapType.infinityPortal;
        portal1.mapName = "Infinite Slime";
        portal1.mapDesc = "A portal straight into the source of all things slime.  You're going to have to bathe and scrub for hours after this.";
        portal1.terrainType = MapTerrainType.slime;
        // Both portals with path values use effort 300, with base stats of 25 for portal1 and 40
        // for portal2.
        portal1.baseWaveEffort = 300;
        portal1.baseEnemyStats = 25;
        portal1.minibossMultFactor = 1.7;
        portal1.bossMultFactor = 2f;
        portal1.minionMultFactor = 1.35;
        //Exploration
        portal1.enemiesEncountered = new List<int> { 10, 11, 12, 13, 14, 15, 16, 17, 18, 19 }; //map 2 encounters
        portal1.miniBossesEncountered = new List<int> { 508, 509 };
        portal1.boss = 1016;
        // This rare list holds two IDs, 1017 and 5000, under one rareEnemyChance of 0.015.
        portal1.rareEnemeis = new List<int> { 1017, 5000 };
        portal1.rareEnemyChance = 0.015;
        // waveThresholds and thresholdDescription are matching five-entry lists. Wave 2 goes with
        // the first description, 4 with the second, and 20 with the last. The thresholds rise in
        // order, and changing one list without the other would attach a description to the wrong
        // wave.
        portal1.waveThresholds = new List<int> { 2 , 4, 7, 12, 20};
        portal1.thresholdDescription = new List<string> {"1,000 Ooze", "100 Vile Ooze", "Unlock the 'Ooze Collector' activity", "1.05x Ooze Gain", "A New Artifact"};
        // Both portals use one platinumMullets as perWaveCompletionBonus.
        portal1.perWaveCompletionBonus = new Resource(ResourceType.platinumMullets,1);
        // powerIncreasePerMinute is 0.11 here, against 0.15 for portal2.
        portal1.powerIncreasePerMinute = 0.11;

        //Droptable
        portal1.consumableDroptable.AddDrop(417,0.01,1); //dirt sample
        // The four drop chances fall by 0.0025 each step: 0.01, 0.0075, 0.005 and 0.0025.
        portal1.consumableDroptable.AddDrop(418,0.0075,1); //wood samples
        portal1.consumableDroptable.AddDrop(419,0.005,1);
        portal1.consumableDroptable.AddDrop(420,0.0025,1);
        
        GM.exploreManager.infinityPortalData.Add(portal1);

//-----2
        MapData portal2 = new MapData();
        //Basic
        portal2.mapLevel = 2;
        portal2.mapType = MapType.infinityPortal;
        portal2.mapName = "World War S (for Stupid)";
        portal2.mapDesc = "There was a war that lasted forever, and idiots developed and released biological weapons that turned everyone into zombies and such.  Now the world goes on forever, too.";
        portal2.terrainType = MapTerrainType.city;
        // portal2 sets baseUnlockChance to 0.5. portal1 sets none, so it keeps the value a new
        // MapData starts with.
        portal2.baseUnlockChance = 0.50f;
        portal2.baseWaveEffort = 300;
        portal2.baseEnemyStats = 40;
        portal2.minibossMultFactor = 1.7;
        portal2.bossMultFactor = 2f;
        portal2.minionMultFactor = 1.35;
        //Exploration
        portal2.enemiesEncountered = new List<int> { 300, 301, 302, 303, 304, 305, 306, 307, 308, 309, 310, 311 }; //map 2 encounters
        portal2.miniBossesEncountered = new List<int> { 504 };
        portal2.boss = 1012;
        portal2.rareEnemeis = new List<int> { 5001 };
        portal2.rareEnemyChance = 0.015;
        // Thresholds 2, 4, 6, 10 and 14 pair in order with the five descriptions that follow.
        portal2.waveThresholds = new List<int> { 2 , 4, 6, 10, 14 };
        portal2.thresholdDescription = new List<string> {"100 Brimstone", "1.05x Wood Gain", "New Expedition Type", "New Research Project", "New Book"};
        portal2.perWaveCompletionBonus = new Resource(ResourceType.platinumMullets,1);
        portal2.powerIncreasePerMinute = 0.15;
        // portal2 is added without any AddDrop calls, so both of its drop tables stay as a new
        // MapData leaves them.
        GM.exploreManager.infinityPortalData.Add(portal2);

//-----3
        MapData portal3 = new MapData();
        //Basic
        portal3.mapLevel = 3;
        portal3.mapType = MapType.infinityPortal;
        portal3.mapName = "TBD";
        portal3.mapDesc = "TBD";
        portal3.terrainType = MapTerrainType.swamp;
        portal3.baseUnlockChance = 0.40f;
        // Portals 3 to 10 set only name, description, level, terrain, an unlock chance falling
        // from 0.4 to 0.07, and currentlyAvailable false. Each still takes its level in
        // infinityPortalData.
        portal3.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.infinityPortalData.Add(portal3);

//-----5
        MapData portal4 = new MapData();
        //Basic
        portal4.mapLevel = 4;
        portal4.mapType = MapType.infinityPortal;
        portal4.mapName = "TBD";
        portal4.mapDesc = "TBD";
        portal4.terrainType = MapTerrainType.swamp;
        portal4.baseUnlockChance = 0.30f;
        portal4.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.infinityPortalData.Add(portal4);

//-----5
        MapData portal5 = new MapData();
        //Basic
        portal5.mapLevel = 5;
        portal5.mapType = MapType.infinityPortal;
        portal5.mapName = "TBD";
        portal5.mapDesc = "TBD";
        portal5.terrainType = MapTerrainType.swamp;
        portal5.baseUnlockChance = 0.20f;
        portal5.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.infinityPortalData.Add(portal5);

//-----5
        MapData portal6 = new MapData();
        //Basic
        portal6.mapLevel = 6;
        portal6.mapType = MapType.infinityPortal;
        portal6.mapName = "TBD";
        portal6.mapDesc = "TBD";
        portal6.terrainType = MapTerrainType.swamp;
        portal6.baseUnlockChance = 0.15f;
        portal6.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.infinityPortalData.Add(portal6);

//-----5
        MapData portal7 = new MapData();
        //Basic
        portal7.mapLevel = 7;
        portal7.mapType = MapType.infinityPortal;
        portal7.mapName = "TBD";
        portal7.mapDesc = "TBD";
        portal7.terrainType = MapTerrainType.swamp;
        portal7.baseUnlockChance = 0.12f;
        portal7.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.infinityPortalData.Add(portal7);

//-----5
        MapData portal8 = new MapData();
        //Basic
        portal8.mapLevel = 8;
        portal8.mapType = MapType.infinityPortal;
        portal8.mapName = "TBD";
        portal8.mapDesc = "TBD";
        portal8.terrainType = MapTerrainType.swamp;
        portal8.baseUnlockChance = 0.10f;
        portal8.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.infinityPortalData.Add(portal8);

//-----5
        MapData portal9 = new MapData();
        //Basic
        portal9.mapLevel = 9;
        portal9.mapType = MapType.infinityPortal;
        portal9.mapName = "TBD";
        portal9.mapDesc = "TBD";
        portal9.terrainType = MapTerrainType.swamp;
        portal9.baseUnlockChance = 0.08f;
        portal9.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.infinityPortalData.Add(portal9);

//-----5
        MapData portal10 = new MapData();
        //Basic
        portal10.mapLevel = 10;
        portal10.mapType = MapType.infinityPortal;
        portal10.mapName = "TBD";
        portal10.mapDesc = "TBD";
        portal10.terrainType = MapTerrainType.swamp;
        portal10.baseUnlockChance = 0.07f;
        portal10.currentlyAvailable = false; //this map isn't done yet...
        GM.exploreManager.infinityPortalData.Add(portal10);
    
    }

//FInd a map you want
        public Map FindAreaMap(int level)
    {
        // List Find scans GM.player.maps from the front and returns the first Map whose mapLevel
        // equals level, or null if none does. Map is a reference type, as the null start in
        // FindMap shows. The caller has to handle null, for example FindAreaMap(5) when no level-5
        // Map is in that list.
        Map map;

        map = GM.player.maps.Find(map => map.mapLevel == level);
        return map;

    }
    /// <summary>
    /// Searches areaData, which BuildMapDatabase fills, so the result does not depend on the
    /// player's Map lists. It returns null before BuildMapDatabase has run, or for a level with no
    /// overworld entry, such as 18. Because overworld entries are added from level 1 upward, on a
    /// list that started empty the match for level n is at index n - 1.
    /// </summary>
    public MapData FindAreaMapData(int level)
    {
        MapData map;

        map = GM.exploreManager.areaData.Find(map => map.mapLevel == level);
        return map;

    }

    /// <summary>
    /// Does the same first-match search over GM.player.dungeons and returns null when no Map there
    /// has the level.
    /// </summary>
    public Map FindDungeonMap(int level)
    {
        Map map;

        map = GM.player.dungeons.Find(map => map.mapLevel == level);
        return map;

    }
    /// <summary>
    /// dungeonData has entries for levels 1 to 17, so FindDungeonMapData(18) returns null.
    /// </summary>
    public MapData FindDungeonMapData(int level)
    {
        MapData map;

        map = GM.exploreManager.dungeonData.Find(map => map.mapLevel == level);
        return map;

    }

    /// <summary>
    /// Searches GM.player.hiddenMaps the same way, returning the first Map with the level or null.
    /// </summary>
    public Map FindHiddenMap(int level)
    {
        Map map;

        map = GM.player.hiddenMaps.Find(map => map.mapLevel == level);
        return map;

    }
    /// <summary>
    /// hiddenData holds levels 1 to 17, including entries whose currentlyAvailable is false, so a
    /// non-null result does not show that the map is finished.
    /// </summary>
    public MapData FindHiddenMapData(int level)
    {
        MapData map;

        map = GM.exploreManager.hiddenData.Find(map => map.mapLevel == level);
        return map;

    }

    /// <summary>
    /// Searches GM.player.tunnels and returns the first Map with the level, or null.
    /// </summary>
    public Map FindTunnelMap(int level)
    {
        Map map;

        map = GM.player.tunnels.Find(map => map.mapLevel == level);
        return map;

    }
    /// <summary>
    /// tunnelData holds levels 1 to 20, so any level in that range finds an entry once
    /// BuildMapDatabase has run.
    /// </summary>
    public MapData FindTunnelMapData(int level)
    {
        MapData map;

        map = GM.exploreManager.tunnelData.Find(map => map.mapLevel == level);
        return map;

    }

        /// <summary>
        /// This portal lookup reads GM.player.challengeMaps. FindMap uses the same list for
        /// MapType.infinityPortal, so the two return the same Map for the same level.
        /// </summary>
        public Map FindInfinityPortal(int level)
    {
        Map map;

        map = GM.player.challengeMaps.Find(map => map.mapLevel == level);
        return map;

    }
    /// <summary>
    /// infinityPortalData holds levels 1 to 10. Any other level returns null.
    /// </summary>
    public MapData FindInfinityPortalData(int level)
    {
        MapData map;

        map = GM.exploreManager.infinityPortalData.Find(map => map.mapLevel == level);
        return map;

    }



    //Interactable versions of above code that can take MapType as a parameter
    public Map FindMap(int level, MapType type) //searches only the player's list of unlocked maps for the specified map
    {
        // myMap starts at null, so a MapType other than the five handled here falls through every
        // branch and returns null, just like a level with no match.
        Map myMap = null;

        //Overworld
        if(type == MapType.overworld)
        {
            // Each branch runs the same search as the matching single-list method above, so
            // FindMap(3, MapType.dungeon) returns the same result as FindDungeonMap(3).
            myMap = GM.player.maps.Find(map => map.mapLevel == level);
        }
        //Dungeon
        else if(type == MapType.dungeon)
        {
            myMap = GM.player.dungeons.Find(map => map.mapLevel == level);
        }
        //Hidden
        else if(type == MapType.hidden)
        {
            myMap = GM.player.hiddenMaps.Find(map => map.mapLevel == level);
        }

        //Tunnels
        else if(type == MapType.tunnel)
        {
            myMap = GM.player.tunnels.Find(map => map.mapLevel == level);
        }

        //Infinity Challenge
        else if(type == MapType.infinityPortal)
        {
            // MapType.infinityPortal maps to GM.player.challengeMaps, the same list
            // FindInfinityPortal reads.
            myMap = GM.player.challengeMaps.Find(map => map.mapLevel == level);
        }

        return myMap; 
    }

    /// <summary>
    /// This is the MapData counterpart of FindMap. Each branch matches one of the single-list
    /// MapData methods, so FindMapData(2, MapType.hidden) returns the level-2 hidden entry built in
    /// BuildMapDatabase.
    /// </summary>
    public MapData FindMapData(int level, MapType type) //searches externally and can thus return locked maps for convenience displaying with minimal calculations
    {
        // Starting from null makes any unhandled MapType return null, and this assignment also
        // shows that MapData is a reference type.
        MapData myMap = null;

        //Overworld
        if(type == MapType.overworld)
        {
            myMap = GM.exploreManager.areaData.Find(map => map.mapLevel == level);
        }
        //Dungeon
        else if(type == MapType.dungeon)
        {
            myMap = GM.exploreManager.dungeonData.Find(map => map.mapLevel == level);
        }
        //Hidden
        else if(type == MapType.hidden)
        {
            myMap = GM.exploreManager.hiddenData.Find(map => map.mapLevel == level);
        }

        //Tunnels
        else if(type == MapType.tunnel)
        {
            myMap = GM.exploreManager.tunnelData.Find(map => map.mapLevel == level);
        }

        //Infinity Challenge
        else if(type == MapType.infinityPortal)
        {
            myMap = GM.exploreManager.infinityPortalData.Find(map => map.mapLevel == level);
        }

        return myMap; 
    }
}

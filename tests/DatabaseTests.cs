/*
 * Builds one Game and cross-checks its loaded tables, so a dangling reference fails the test; the
 * enemy check puts the map name and enemy id in its message.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class DatabaseTests
{
    // Every id that maps, enemies, drop tables, recipes and brews name is found in its database
    [Fact]
    public void EveryNamedIdIsInItsDatabase()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        // All five map lists are joined, and NotEmpty keeps the loops from passing on an empty
        // set.
        List<MapData> maps = GM.exploreManager.areaData.Concat(GM.exploreManager.dungeonData).Concat(GM.exploreManager.hiddenData)
            .Concat(GM.exploreManager.tunnelData).Concat(GM.exploreManager.infinityPortalData).ToList();
        Assert.NotEmpty(maps);
        foreach (MapData map in maps)
        {
            // Id 0 is filtered out rather than looked up, so it counts as an empty slot.
            foreach (int enemy in map.enemiesEncountered.Concat(map.miniBossesEncountered).Concat(map.rareEnemeis).Append(map.boss).Where(id => id != 0))
                Assert.True(GM.combat.enemyData.Exists(e => e.id == enemy), map.mapName + " names enemy " + enemy);
            foreach (Drop drop in map.consumableDroptable.drops.Concat(map.equipmentDroptable.drops))
                Assert.NotNull(GM.inventoryScript.GetItemData(drop.itemID));
        }
        foreach (EnemyData enemy in GM.combat.enemyData)
        {
            foreach (Skill skill in enemy.skills)
                Assert.NotNull(GM.skillDB.GetSkillData(skill.id));
            foreach (Drop drop in enemy.dropTable.drops)
                Assert.NotNull(GM.inventoryScript.GetItemData(drop.itemID));
        }
        foreach (ItemData item in GM.inventoryScript.itemData)
        {
            // Crafting materials, brew ingredients and the concentrate and dilute targets are all
            // checked the same way, with zeros skipped.
            foreach (int id in item.craftingMatCosts.Select(i => i.id).Concat(item.brewIngredients).Append(item.concentratesTo).Append(item.dilutesTo).Where(id => id != 0))
                Assert.NotNull(GM.inventoryScript.GetItemData(id));
        }
        // Each building id in this fixed list must exist in the fortress data.
        foreach (int id in new[] { 1, 2, 3, 4, 5, 6, 10, 15, 20, 25, 30, 35, 40, 45, 48, 51, 55, 60, 65, 500 })
            Assert.Contains(GM.fortress.buildingData, b => b.id == id);
        game.NoExceptions();
    }
}

using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class Scratch12
{
    readonly ITestOutputHelper o;
    public Scratch12(ITestOutputHelper o) { this.o = o; }

    [Fact]
    public void Probe()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        GM.fortress.FinishConstruction(GM.player.GetBuilding(20));
        GM.blacksmithManager.GainBlacksmithXP(1000);
        GM.ChangeTabs(GM.blacksmithGroup);
        BlacksmithManager smith = GM.blacksmithManager;
        foreach (var r in new[] { ResourceType.ore, ResourceType.wood, ResourceType.gems, ResourceType.runestones, ResourceType.blueprints, ResourceType.turds, ResourceType.cubicTurdconia })
            GM.player.GainResource(r, 1e9, GM);
        GM.inventoryScript.AddItem(new Item(242, GM, GM.inventoryScript, 50), false, Feature.exploring);
        for (int k = 0; k < 10; k++)
        {
            foreach (int m in new[] { 2032, 2037, 2040, 2007 }) { GM.player.materialsInventory.RemoveAll(x => x.id == m); GM.inventoryScript.AddItem(new Item(m, GM, GM.inventoryScript, 100), false, Feature.exploring); }
            Item item; do item = new Item(43, GM, GM.inventoryScript, 1); while (item.rarity < Rarity.rare || item.properties.Count < 2);
            GM.player.inventory.Clear();
            GM.inventoryScript.AddItem(item, false, Feature.exploring);
            smith.EnterUpgradeMode();
            smith.equipmentSlotsParent.GetComponentsInChildren<InventorySlot>(true)[0].UseItem();
            string r = "";
            for (int n = 0; n < 40; n++)
            {
                foreach (int m in new[] { 2032, 2037, 2040, 2007 }) { GM.player.materialsInventory.RemoveAll(x => x.id == m); GM.inventoryScript.AddItem(new Item(m, GM, GM.inventoryScript, 100), false, Feature.exploring); }
                smith.ShowUpgradeCosts("upgradeProperty");
                if (!smith.doItButton.interactable) { r += " done@" + n + " " + smith.upgradeTimesText.text; break; }
                try { smith.ConfirmAction(); }
                catch (Exception e) { r += $" EXC@{n} " + e.GetType().Name + " " + e.StackTrace.Split('\n')[0] + " " + string.Join(",", item.properties.Select(p => p.CanBeUpgraded(GM.inventoryScript.GetItemData(43), item.rarity))); break; }
            }
            o.WriteLine(r);
        }
        // remove property then add
        smith.ShowUpgradeCosts("removeProperty");
        o.WriteLine($"remove doit={smith.doItButton.interactable} 242={GM.player.consumableInventory.FirstOrDefault(x=>x.id==242)?.quantity}");
        smith.ConfirmAction();
        o.WriteLine($"props={GM.player.inventory[0].properties.Count}/{GM.player.inventory[0].propertySlots} 242={GM.player.consumableInventory.FirstOrDefault(x=>x.id==242)?.quantity}");
        smith.ShowUpgradeCosts("addProperty");
        o.WriteLine($"add doit={smith.doItButton.interactable}");
        smith.ConfirmAction();
        o.WriteLine($"props={GM.player.inventory[0].properties.Count}/{GM.player.inventory[0].propertySlots} exc={PlayerLoop.exceptionCount}");
    }
}

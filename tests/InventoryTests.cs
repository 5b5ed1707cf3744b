/*
 * Tests for the inventory and the blacksmith that call the screens' own handlers and then check
 * both the player's item lists and the slots shown on screen. Each test builds its own Game. Items
 * are handed over with Give, which creates an Item and adds it as an explore drop would. GiveRare
 * rerolls until an item is rare. Smith finishes the blacksmith building at once, grants smith XP
 * and opens its tab. SmithSlot then reads the blacksmith's slots by index. Random rolls come from
 * Game's fixed seed, so the rerolling loops end on the same item each run.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The inventory and the blacksmith, through the screens' own handlers.
public class InventoryTests
{
    // An item as a map drop hands it over
    static Item Give(Game game, int id, int quantity = 1)
    {
        Item item = new Item(id, game.GM, game.GM.inventoryScript, quantity);
        game.GM.inventoryScript.AddItem(item, false, Feature.explore);
        return item;
    }

    // Rerolls and upgrades take rare and better equipment only
    static Item GiveRare(Game game, int id)
    {
        Item item;
        // A new Item is created until one rolls rare, because rerolls and upgrades ignore items
        // below rare.
        do item = new Item(id, game.GM, game.GM.inventoryScript, 1); while (item.rarity != Rarity.rare);
        game.GM.inventoryScript.AddItem(item, false, Feature.explore);
        return item;
    }

    /// <summary>
    /// Inactive slots are included, so slot indexes stay fixed whether or not a slot is currently
    /// shown.
    /// </summary>
    static InventorySlot[] Slots(Component parent) => parent.GetComponentsInChildren<InventorySlot>(true);

    static double Amount(Game game, ResourceType type) => game.GM.player.GetResource(type).amount;

    // The blacksmith as building 20's completion opens it, at the given smith level, on its tab
    static Game Smith(double xp = 0)
    {
        Game game = new Game();
        GameManager GM = game.GM;
        // Completing building 20 directly skips its build time. The XP is granted before the tab
        // opens, so the panel shows the requested smith level: callers pass 1000 for level 1 and
        // 2000 for level 2.
        GM.fortress.FinishConstruction(GM.player.GetBuilding(20));
        GM.blacksmithManager.GainBlacksmithXP(xp);
        GM.ChangeTabs(GM.blacksmithGroup);
        return game;
    }

    static InventorySlot SmithSlot(Game game, int i = 0) => Slots(game.GM.blacksmithManager.equipmentSlotsParent.transform)[i];

    [Fact]
    public void EquipCompareAndUnequip()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        Hero hero = GM.player.heroes[0];
        // The sword is the only equipment, so it lands in equipment slot 0.
        Item sword = Give(game, 6);
        GM.ChangeTabs(GM.heroesGroup);  // the hero's equipment panel
        GM.heroManager.heroPanel.GetComponentsInChildren<HeroManagerSlot>()[0].ShowMyDetails();
        GM.heroManager.SwitchHeroDetailsPanel("equipment");
        double attack = hero.GetStat(Stats.attack).calculatedValue;
        InventorySlot slot = Slots(GM.inventoryUI.equipItemsParent)[0];
        slot.UseItem();  // first click compares
        // The compare view must show a positive attack change while the weapon slot is still
        // empty.
        Assert.StartsWith("+", GM.inventoryScript.newAtk.text);
        Assert.Null(hero.equipWeapon);
        slot.UseItem();  // second click equips
        Assert.Same(sword, hero.equipWeapon);
        // Equipping moves the sword out of the inventory. Unequipping puts the same object back
        // and restores attack exactly.
        Assert.Empty(GM.player.inventory);
        Assert.True(hero.GetStat(Stats.attack).calculatedValue > attack);
        // The shown attack is the calculated value formatted with "n0". Game sets the invariant
        // culture, so the separators are fixed.
        Assert.Equal(hero.GetStat(Stats.attack).calculatedValue.ToString("n0"), GM.inventoryScript.curAtk.text);
        GM.inventoryScript.weaponEquipSlot.UnequipThis();
        Assert.Null(hero.equipWeapon);
        Assert.Same(sword, GM.player.inventory[0]);
        Assert.Equal(attack, hero.GetStat(Stats.attack).calculatedValue);
        game.NoExceptions();
    }

    [Fact]
    public void AdventureBag()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        Inventory inventory = GM.inventoryScript;
        // The bag quantities can be traced from 30 of item 300. Moving 1 gives bag 1 and inventory
        // 29. A move amount of 100 is capped by the bag stack of 10: bag 10, inventory 20. Moving
        // 1 back gives bag 9, inventory 21.
        Give(game, 300, 30);
        GM.ChangeTabs(GM.inventoryGroup);
        inventory.AdjustConsumeMoveAmount(1);
        // The button for the chosen amount is disabled, which marks the current choice.
        Assert.False(inventory.consumableMoveAmountButton[0].interactable);
        Slots(GM.inventoryUI.consumableItemsParent)[0].UseItem();  // moves 1 into the bag
        inventory.AdjustConsumeMoveAmount(100);  // a full bag stack (10)
        Slots(GM.inventoryUI.consumableItemsParent)[0].UseItem();
        Assert.Equal(10, GM.player.exploreBag[0].quantity);
        Assert.Equal(20, GM.player.consumableInventory[0].quantity);
        Assert.Equal("10", Slots(GM.inventoryUI.exploreBagItemsParent)[0].quantityText.text);
        inventory.AdjustConsumeMoveAmount(1);
        Slots(GM.inventoryUI.exploreBagItemsParent)[0].UseItem();  // 1 back
        Assert.Equal(9, GM.player.exploreBag[0].quantity);
        Assert.Equal(21, GM.player.consumableInventory[0].quantity);
        // the deposit straight into the bag (purchase 50), switched on and off with its toggle
        GM.player.GetFeature(Feature.autoExploreBagDeposit).Unlock(GM);
        inventory.ToggleAutoToBag(1);
        Assert.Equal("ON", inventory.autoExploreBagButtonText.text);
        Give(game, 300, 5);
        // With auto deposit on, 5 new items top the bag up from 9 to 10. The other 4 go to the
        // inventory, 21 + 4 = 25.
        Assert.Equal(10, GM.player.exploreBag[0].quantity);
        Assert.Equal(25, GM.player.consumableInventory[0].quantity);
        inventory.ToggleAutoToBag(1);
        Assert.Equal("OFF", inventory.autoExploreBagButtonText.text);
        // The bag is lowered to 5 by hand. With the toggle off, the new item goes to the inventory
        // (26) even though the bag has room.
        GM.player.exploreBag[0].quantity = 5;
        Give(game, 300, 1);
        Assert.Equal(5, GM.player.exploreBag[0].quantity);
        Assert.Equal(26, GM.player.consumableInventory[0].quantity);
        game.NoExceptions();
    }

    [Fact]
    public void BagItemsUsedInBattle()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        Give(game, 250, 10);  // bombs: picked when no one needs healing
        GM.inventoryScript.AdjustConsumeMoveAmount(100);
        GM.inventoryScript.MoveItemToExploreBag(GM.player.consumableInventory[0]);
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        GM.mapSelectionMgr.mapNodes[0].SelectOverworld();
        GM.exploreManager.ExploreMapButtonClick();
        // Up to 600 seconds of game time pass in one-second waits, stopping as soon as the
        // consumablesUsed metric counts a use. Plots are closed each second so they cannot pause
        // the battle.
        for (int t = 0; t < 600 && GM.player.metrics.GetMetricValue(MetricType.consumablesUsed) == 0; t++)
        {
            game.Wait(1);
            game.ClosePlots();
        }
        Assert.True(GM.player.metrics.GetMetricValue(MetricType.consumablesUsed) > 0);
        // A used bag stack is either gone or below the 10 moved in.
        Assert.True(GM.player.exploreBag.Count == 0 || GM.player.exploreBag[0].quantity < 10);
        game.NoExceptions();
    }

    [Fact]
    public void SortFilterPageLockAndTrash()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        Inventory inventory = GM.inventoryScript;
        Item sword = Give(game, 6), helm = Give(game, 8);
        GM.ChangeTabs(GM.inventoryGroup);
        InventorySlot[] slots = Slots(GM.inventoryUI.equipItemsParent);
        // The "head" filter shows only the helm in slot 0. The same call again turns it off, and
        // the sword returns to slot 0.
        inventory.SetFilter("head");
        Assert.Same(helm, slots[0].item);
        Assert.Null(slots[1].item);
        inventory.SetFilter("head");  // off again
        Assert.Same(sword, slots[0].item);
        // Rarities are set by hand so that "rarityH" sorting puts the epic helm ahead of the
        // crappy sword.
        sword.rarity = Rarity.crappy;
        helm.rarity = Rarity.epic;
        inventory.SortEquipment("rarityH");
        Assert.Same(helm, slots[0].item);
        slots[0].LockOrUnlockItem();
        Assert.True(helm.locked);
        Assert.True(slots[0].lockImage.gameObject.activeSelf);
        Assert.True(slots[1].removeButton.gameObject.activeSelf);  // trash shows while there's no blacksmith
        // Trashing the sword in slot 1 leaves the locked helm as the whole inventory.
        slots[1].TrashItem();
        Assert.Equal(new[] { helm }, GM.player.inventory);
        // materials: 20 a page
        for (int id = 2000; id <= 2020; id++) Give(game, id, 2);
        inventory.SwitchToMaterialsPanel();
        inventory.ChangeMaterialsPage(2);
        Assert.Equal(2020, Slots(GM.inventoryUI.materialsItemsParent)[0].data.id);
        Assert.Null(Slots(GM.inventoryUI.materialsItemsParent)[1].item);
        game.NoExceptions();
    }

    [Fact]
    public void ReceivingItems()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        int slots = GM.player.GetMaxItemSlots(ItemType.equipment);
        // The loop gives slots + 1 swords: i runs from 0 to slots inclusive.
        for (int i = 0; i <= slots; i++) Give(game, 6);
        Assert.Equal(slots, GM.player.inventory.Count);  // the last one is dropped: no room
        Give(game, 300, 40);
        Give(game, 300, 40);
        // 40 + 40 = 80 consumables but only one stack of 50 is kept. For materials, 60 + 30 + 30 =
        // 120 but the single stack holds 100. The gained counts equal the kept amounts (100 and
        // 50), not the amounts given.
        Assert.Equal(50, GM.player.consumableInventory.Single().quantity);  // stack of 50
        Give(game, 2000, 60);
        Give(game, 2000, 30);
        Give(game, 2000, 30);
        Assert.Equal(100, GM.player.materialsInventory.Single().quantity);  // stack of 100
        Assert.Equal(100, GM.player.GetPlayerItemData(2000).gained);
        Assert.Equal(50, GM.player.GetPlayerItemData(300).gained);
        game.NoExceptions();
    }

    [Fact]
    public void AutoSalvageOnReceiving()
    {
        Game game = Smith();
        GameManager GM = game.GM;
        BlacksmithManager smith = GM.blacksmithManager;
        // per item, on its database page (purchase 70)
        GM.player.GetFeature(Feature.autoSalvage).Unlock(GM);
        Give(game, 8);
        smith.EnterDatabaseMode();
        Slots(smith.equipmentSlotsParent.transform).First(s => s.data?.id == 8).UseItem();
        smith.ToggleConfirmationBox(2);
        // Auto-salvage is switched on from item 8's database page. The cap given before the switch
        // stays in the inventory.
        Assert.True(GM.player.GetPlayerItemData(8).autoSalvage);
        Give(game, 81);  // a level 8 helm salvaged by hand first
        smith.EnterSalvageMode();
        Slots(smith.equipmentSlotsParent.transform).First(s => s.item?.id == 81).UseItem();
        smith.ConfirmAction();
        double xp = smith.blacksmithFeature.XP;
        // The second cap is salvaged on arrival, so the first cap remains the only item and smith
        // XP rises by 20.
        Give(game, 8);
        Assert.Single(GM.player.inventory);
        Assert.Equal(xp + 20, smith.blacksmithFeature.XP);  // the cap's own level: 1 * 20
        // by rarity (purchase 71, bought in the Dragon Mullet store): crappy and below
        GM.player.GainResource(ResourceType.dragonMullets, 5, GM);
        GM.purchaseManager.ShowDragonMulletStore();
        // The 5 Dragon Mullets pay for purchase 71 through the store's own purchase and confirm
        // buttons.
        GM.purchaseManager.purchaseBoxes.First(b => b.purchaseData.id == 71).OneTimePurchase();
        GM.purchaseManager.ConfirmPurchaseButtonPressed();
        smith.ClickAutoRaritySalvageButton();
        // The rarity button sets the threshold to 0. The crappy sword added next is salvaged on
        // arrival: the inventory still holds only the first cap, and item 6's salvaged count is 1.
        Assert.Equal(0, GM.player.blacksmithRarityAutoSalvage);
        GM.inventoryScript.AddItem(new Item(6, GM, GM.inventoryScript, 1, 1f, 1), false, Feature.explore);  // preset 1: crappy
        Assert.Single(GM.player.inventory);
        Assert.Equal(1, GM.player.GetPlayerItemData(6).salvaged);
        game.NoExceptions();
    }

    [Fact]
    public void Salvage()
    {
        Game game = Smith();
        GameManager GM = game.GM;
        BlacksmithManager smith = GM.blacksmithManager;
        // Item 81 is level 8, so salvaging it gives 8 × 20 = 160 smith XP.
        Give(game, 81);  // level 8
        smith.EnterSalvageMode();
        SmithSlot(game).UseItem();
        Assert.Equal("Salvage", smith.doItButtonText.text);
        // For salvage, the do-it button first opens the confirmation panel, and only ConfirmAction
        // salvages the item.
        smith.ProcConfirmationBox();
        Assert.True(smith.confirmationPanel.activeSelf);
        smith.ConfirmAction();
        Assert.Empty(GM.player.inventory);
        // Salvage material tiers 0 to 13 are summed, so the test passes whichever tier the item
        // yields.
        Assert.True(Enumerable.Range(0, 14).Sum(t => Amount(game, CustomFunctions.GetSalvageMatFromTier(t))) > 0);
        Assert.Equal(160, smith.blacksmithFeature.XP);  // expGainMult (the level) * 20
        Assert.Equal(1, GM.player.GetPlayerItemData(81).salvaged);
        Assert.True(GM.player.GetPlayerItemData(81).percentDiscovered > 0);
        game.NoExceptions();
    }

    [Fact]
    public void RerollAndUpgrade()
    {
        Game game = Smith(1000);  // smith level 1 opens upgrading
        GameManager GM = game.GM;
        BlacksmithManager smith = GM.blacksmithManager;
        Assert.True(smith.upgradeButton.interactable);
        GM.player.GainResource(ResourceType.ore, 5000, GM);
        GM.player.GainResource(ResourceType.wood, 5000, GM);
        // Ore, wood and materials 2002 and 2003 are given for the reroll and the rarity upgrade.
        // About 100 materials are given in all, and the final assertion checks that fewer remain.
        Give(game, 2002, 50);
        Give(game, 2003, 50);
        Item sword = GiveRare(game, 6);
        smith.EnterRerollMode();
        SmithSlot(game).UseItem();
        Assert.True(smith.doItButton.interactable);
        smith.ProcConfirmationBox();  // rerolls ask no confirmation
        // timesRolled reads 2 after one reroll. It costs ore and counts once in item 6's rerolled
        // stat, and the button then offers "Again?".
        Assert.Equal(2, sword.timesRolled);
        Assert.True(Amount(game, ResourceType.ore) < 5000);
        Assert.Equal(1, GM.player.GetPlayerItemData(6).rerolled);
        Assert.Equal("Again?", smith.doItButtonText.text);
        smith.Back();
        // The two Back calls leave reroll mode before upgrade mode is entered.
        smith.Back();
        smith.EnterUpgradeMode();
        SmithSlot(game).UseItem();
        Assert.True(smith.upgradePanel.activeSelf);
        smith.ShowUpgradeCosts("increaseRarity");
        Assert.True(smith.doItButton.interactable);
        smith.ProcConfirmationBox();
        smith.ConfirmAction();
        // A single rarity upgrade moves the sword from rare to uber.
        Assert.Equal(Rarity.uber, sword.rarity);
        Assert.Equal(1, sword.timesRarityUpgraded);
        Assert.True(GM.player.materialsInventory.Sum(m => m.quantity) < 100);
        game.NoExceptions();
    }

    [Fact]
    public void PropertiesUpgradeToTheirCapThenComeOffAndOn()
    {
        Game game = Smith(1000);
        GameManager GM = game.GM;
        BlacksmithManager smith = GM.blacksmithManager;
        // Each currency is given at 1e9, so cost never stops the loop of property upgrades.
        foreach (ResourceType type in new[] { ResourceType.ore, ResourceType.wood, ResourceType.runestones, ResourceType.turds })
            GM.player.GainResource(type, 1e9, GM);
        Give(game, 242, 50);  // removing a property takes Canned Farts
        Item helm;
        // The helm is rerolled until it is at least rare with exactly two properties. Removing one
        // then leaves a single property, and adding one restores two.
        do helm = new Item(43, GM, GM.inventoryScript, 1); while (helm.rarity < Rarity.rare || helm.properties.Count != 2);
        GM.inventoryScript.AddItem(helm, false, Feature.explore);
        smith.EnterUpgradeMode();
        SmithSlot(game).UseItem();
        // Each pass tops up materials 2040 and 2007 and upgrades once. The loop stops when no
        // property can be raised, or after 40 passes.
        for (int n = 0; n < 40 && helm.PropertyCanBeUpgraded(smith.selectedItemData); n++)
        {
            Give(game, 2040, 100);  // the upgrade materials, topped up
            Give(game, 2007, 100);
            smith.ShowUpgradeCosts("upgradeProperty");
            Assert.True(smith.doItButton.interactable);
            smith.ConfirmAction();
        }
        Assert.False(helm.PropertyCanBeUpgraded(smith.selectedItemData));  // every property at its cap, whichever maxed first
        Assert.False(smith.upgradePropertyButton.interactable);
        smith.ShowUpgradeCosts("removeProperty");
        smith.ConfirmAction();
        Assert.Single(helm.properties);
        // Removing the property takes 20 of the 50 Canned Farts, leaving 30.
        Assert.Equal(50 - 20, GM.player.consumableInventory.Single().quantity);  // level 4 * 5
        smith.ShowUpgradeCosts("addProperty");
        smith.ConfirmAction();
        Assert.Equal(2, helm.properties.Count);
        game.NoExceptions();
    }

    [Fact]
    public void CraftForgeAndQueue()
    {
        Game game = Smith(2000);  // smith level 2 opens crafting
        GameManager GM = game.GM;
        BlacksmithManager smith = GM.blacksmithManager;
        GM.player.GainResource(ResourceType.ore, 1000, GM);
        GM.player.GainResource(ResourceType.wood, 1000, GM);
        Give(game, 2002, 50);
        Give(game, 2003, 50);
        smith.EnterCraftMode();
        InventorySlot rustySword = SmithSlot(game);
        Assert.Equal(6, rustySword.data.id);
        // With one forge and a queue of one, three attempts give one item forging and one queued;
        // the third is refused. Only two charges of 30 ore are taken: 1000 - 60 = 940.
        for (int i = 0; i < 3; i++)  // one forge, a queue of one
        {
            rustySword.UseItem();
            smith.ProcConfirmationBox();
            smith.ConfirmAction();
        }
        Assert.Equal(6, GM.player.blacksmithForges[0].itemId);
        Assert.Equal(new[] { 6 }, GM.player.queuedCraftingItems);
        Assert.Equal(1000 - 2 * 30, Amount(game, ResourceType.ore));  // the third found no room
        game.Wait(300);
        // After 300 of the craft's seconds, 300 remain, within a tolerance of 1.
        Assert.Equal(300, GM.player.blacksmithForges[0].forgeTimeLeft, 1f);
        // 301 more seconds finish the first item. The queued sword then moves into the forge, the
        // queue empties and item 6's crafted count is 1.
        game.Wait(301);
        Assert.Single(GM.player.inventory);
        Assert.Empty(GM.player.queuedCraftingItems);
        Assert.Equal(6, GM.player.blacksmithForges[0].itemId);  // the queued one is forging
        Assert.Equal(1, GM.player.GetPlayerItemData(6).crafted);
        game.NoExceptions();
    }

    [Fact]
    public void DatabaseAndWorkers()
    {
        Game game = Smith();
        GameManager GM = game.GM;
        BlacksmithManager smith = GM.blacksmithManager;
        Give(game, 8);
        // The cap is salvaged first so its database entry counts as found. Database slot 0, never
        // found, cannot be selected.
        smith.EnterSalvageMode();
        SmithSlot(game).UseItem();
        smith.ConfirmAction();
        smith.EnterDatabaseMode();
        InventorySlot cap = Slots(smith.equipmentSlotsParent.transform).First(s => s.data?.id == 8);
        Assert.True(cap.selectButton.interactable);
        Assert.False(SmithSlot(game, 0).selectButton.interactable);  // never found: "?????"
        cap.UseItem();
        Assert.Equal("Leather Cap", smith.DBnameText.text);
        Assert.True(smith.DatabaseEntryPanel.activeSelf);
        // The rare view still shows two stat boxes once the replaced ones are gone.
        Assert.Equal(2, smith.statBoxContainer.transform.childCount);  // one box per base stat
        smith.SelectedDBRarity("rare");
        game.Frames(1);  // the old boxes go at the end of the frame
        Assert.Equal(2, smith.statBoxContainer.transform.childCount);
        // workers speed the forges
        GM.player.GetFeature(Feature.workers).assignedWorkers = 1;
        smith.AdjustWorkers(1);
        Assert.Equal("1", smith.workerText.text);
        Assert.True(smith.forgeSpeedBonus > 1);
        smith.AdjustWorkers(1);  // no idle worker left
        Assert.Equal(1, smith.blacksmithFeature.assignedWorkers);
        smith.AdjustWorkers(-1);
        Assert.Equal(1, smith.forgeSpeedBonus);
        game.NoExceptions();
    }

    [Fact]
    public void CraftingSpendsTheReducedCost()
    {
        Game game = Smith(2000);
        GameManager GM = game.GM;
        BlacksmithManager smith = GM.blacksmithManager;
        BuildingUpgrade redux = GM.player.GetBuilding(20).GetBuildingUpgrade(3);
        // Upgrade 3 of building 20 is set to level 1 with effect 1, and the bonuses are recomputed
        // so the craft uses the halved cost.
        redux.level = 1;
        redux.effectAmount = 1;  // costs halved
        smith.UpdateBlacksmithBonuses();
        GM.player.GainResource(ResourceType.ore, 1000, GM);
        GM.player.GainResource(ResourceType.wood, 1000, GM);
        Give(game, 2002, 50);
        Give(game, 2003, 50);
        smith.EnterCraftMode();
        SmithSlot(game).UseItem();
        smith.ProcConfirmationBox();
        smith.ConfirmAction();
        // 30 / 2 is integer division, 15, so 985 ore must remain.
        Assert.Equal(1000 - 30 / 2, Amount(game, ResourceType.ore));
        game.NoExceptions();
    }

    [Fact]
    public void BagItemStaysInTheBagWhenConsumableSlotsAreFull()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        Inventory inventory = GM.inventoryScript;
        Give(game, 300, 5);
        GM.ChangeTabs(GM.inventoryGroup);
        inventory.AdjustConsumeMoveAmount(100);
        Slots(GM.inventoryUI.consumableItemsParent)[0].UseItem();  // all 5 into the bag
        // The count of consumable slots is taken with the false flag. That many other consumables,
        // one of each, fill every slot so the bagged stack has nowhere to go.
        int slots = GM.player.GetMaxItemSlots(ItemType.consumable, false);
        // Excluding id 300 keeps the fillers from stacking with the bagged item.
        foreach (ItemData data in inventory.itemData.Where(d => d.type == ItemType.consumable && d.id != 300).Take(slots))
            Give(game, data.id);
        Slots(GM.inventoryUI.exploreBagItemsParent)[0].UseItem();  // no room: stays in the bag
        Assert.Equal(5, GM.player.exploreBag.Single().quantity);
        Assert.DoesNotContain(GM.player.consumableInventory, i => i.id == 300);
        game.NoExceptions();
    }

    [Fact]
    public void RerollWithAStatBoostRollsEveryStatWithinItsRange()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        Item cap;
        do cap = new Item(8, GM, GM.inventoryScript, 1); while (cap.rarity != Rarity.rare);  // Leather Cap: defense 1-3, intelligence 1-2
        double rarityMod = CustomFunctions.GetAttributeRarityMod(Rarity.rare);
        cap.RerollAttributes(GM, 1);  // as BlacksmithManager.RerollItem passes a rerollStatsBoost above 1
        foreach (EquipMod attr in cap.attributes)
            Assert.InRange(attr.amount, Math.Min(attr.amountLow + 1, attr.amountHigh) * rarityMod - 1e-4, attr.amountHigh * rarityMod + 1e-4);
        game.NoExceptions();
    }
}

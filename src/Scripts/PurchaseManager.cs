/*
 * Runs the premium-currency store: it lists the one-time purchases whose required feature is
 * unlocked, sixteen to a page, and handles two kinds of buy, the fixed-price repeatable packs with
 * ids 1 to 12 and the one-time purchases from PurchaseDatabase. Each buy either runs at once or,
 * when the player's confirmation setting is on, first opens a confirmation window. The window's
 * shown text and the selected fields are stored first, and ConfirmPurchaseButtonPressed later
 * routes on selectedDMupgrade. After each purchase the window is hidden and the visible boxes are
 * refreshed against the new balance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PurchaseManager : MonoBehaviour
{
    public GameManager GM;
    public GameObject dragonMulletStore;
    public GameObject dragonMulletStoreConfirmationWindow;
    public Slider DMstoreConfSlider;
    public TextMeshProUGUI confirmationPurchaseText;
    public TextMeshProUGUI confirmationCostText;
    /// <summary>
    /// Routing key for the confirm button. A repeatable pack id (1 to 12) sends it to
    /// ProcessDMpurchase, while a one-time purchase's data id, such as 50, sends it to
    /// ProcessOneTimePurchase.
    /// </summary>
    public int selectedDMupgrade;
    public PurchaseData selectedPurchaseData;
    public Purchase selectedPurchase;
    public PurchaseBox selectedBox;
    /// <summary>
    /// One-based page number. Page 1 shows available purchases 0 to 15, page 2 shows 16 to 31, and
    /// so on.
    /// </summary>
    public int currentPage = 1;
    public GameObject purchaseBoxContainer;
    public PurchaseBox[] purchaseBoxes;
    public GameObject pageButtonContainer;
    public Button[] pageButton;
    /// <summary>
    /// Set by LoadPurchases and read by SetUpPages to work out the page count, so it holds the
    /// total from the most recent LoadPurchases call.
    /// </summary>
    public int availablePurchaseCount;

    // Start is called before the first frame update
    void Start()
    {
        // Boxes are taken in the container's hierarchy order, and LoadPurchases fills them by
        // index, so child order sets display order; at least sixteen boxes are needed because
        // LoadPurchases indexes 0 to 15.
        purchaseBoxes = purchaseBoxContainer.GetComponentsInChildren<PurchaseBox>();
        pageButton = pageButtonContainer.GetComponentsInChildren<Button>();
    }

    public void ChangePage(int page)
    {
        currentPage = page;
        // SetUpPages runs before LoadPurchases here, so the page count uses availablePurchaseCount
        // from the previous load.
        SetUpPages();
        LoadPurchases();

    }

    /// <summary>
    /// Pack prices here must match the cost each case charges in ProcessDMpurchase, since the
    /// affordability check uses this value while the amount spent comes from that switch.
    /// </summary>
    public double GetCost(int upgradeID)
    {
        // Ids below 40 outside 1 to 12 match no case and keep this default price.
        double cost = 99999999;

        if (upgradeID < 40) // if it's the repeated purchase type
        {
            switch (upgradeID)
            {
                case 1:
                    cost = 1;
                    break;
                case 2:
                    cost = 3;
                    break;
                case 3:
                    cost = 7;
                    break;
                case 4:
                    cost = 13;
                    break;
                case 5:
                    cost = 5;
                    break;
                case 6:
                    cost = 12;
                    break;
                case 7:
                    cost = 25;
                    break;
                case 8:
                    cost = 100;
                    break;
                case 9:
                    cost = 5;
                    break;
                case 10:
                    cost = 18;
                    break;
                case 11:
                    cost = 50;
                    break;
                case 12:
                    cost = 90;
                    break;
            }

        }
        else
        {
            // For ids of 40 and up this also overwrites selectedPurchaseData as a side effect,
            // before the cost is read from the database entry.
            selectedPurchaseData = PurchaseDatabase.GetPurchaseData(upgradeID);
            cost = selectedPurchaseData.cost;
        }

        return cost;
    }

    public void ConfirmPurchaseButtonPressed()
    {
        // Ids up to 40 take the repeatable path, and anything higher is treated as a one-time
        // purchase using the fields stored by ShowOneTimeConfirmationBox.
        if (selectedDMupgrade <= 40)
        {
            ProcessDMpurchase(selectedDMupgrade);
        }
        else
        {
            ProcessOneTimePurchase(selectedPurchase, selectedPurchaseData, selectedBox);
        }
    }
    public void HideDragonMulletStore()
    {
        CustomFunctions.HideObject(dragonMulletStore, 0.5f);
    }

    public void HideConfirmationBox()
    {
        CustomFunctions.HideObject(dragonMulletStoreConfirmationWindow, 0.5f);
    }

    /// <summary>
    /// Rebuilds the filtered list on every call, so a newly unlocked feature shows its purchases
    /// the next time the store or a page is opened.
    /// </summary>
    public void LoadPurchases()
    {
        double dragonMulletBalance = GM.player.GetResource(ResourceType.dragonMullets).amount;
        List<Purchase> availablePurchases = new List<Purchase>();
        foreach (int id in PurchaseDatabase.purchaseIdList)
        {
            Purchase purchase = GM.player.GetPurchase(id);
            PurchaseData data = PurchaseDatabase.GetPurchaseData(purchase.id);

            if (data != null)
            {
                // A purchase appears only if its data exists and the feature it requires is
                // unlocked; ids with no data are skipped silently.
                if (GM.player.GetFeature(data.requiredFeature).unlocked)
                {
                    availablePurchases.Add(purchase);
                }
            }
        }
        availablePurchaseCount = availablePurchases.Count;
        // Starting index into the filtered list. For example, with page 2 and 20 available
        // purchases, count starts at 16, boxes 0 to 3 get purchases 16 to 19, and boxes 4 to 15
        // are hidden.
        int count = (currentPage - 1) * 16;
        for (int i = 0; i < 16; i++)
        {
            // start at the right spot based on current page

            if (count < availablePurchaseCount) 
            {
                PurchaseData loadedData = PurchaseDatabase.GetPurchaseData(availablePurchases[count].id);
                CustomFunctions.ShowObject(purchaseBoxes[i].gameObject, 0);
                // Each shown box gets the same balance, read once before the loop, so it can judge
                // affordability.
                purchaseBoxes[i].LoadPurchase(loadedData, availablePurchases[count], dragonMulletBalance);
                count++;
            }
            else
            {
                CustomFunctions.HideObject(purchaseBoxes[i].gameObject, 0);
            }
        }

    }

    /// <summary>
    /// Packs are checked against GetCost but charged the cost set in the switch below. An id that
    /// matches no case grants nothing and spends the zero that cost starts at.
    /// </summary>
    public void ProcessDMpurchase(int whichPurchase)
    {
        if (!GM.player.CanAffordResource(new Resource(ResourceType.dragonMullets, GetCost(whichPurchase))))
            return; //Paid in Dragon Mullets, as the one-time purchases are
        double cost = 0;
        switch (whichPurchase)
        {
            case 1:
                // 1 hour of 2x explore time
                GM.player.exploreSpeedBoostTimeLeft = GM.player.exploreSpeedBoostTimeLeft + 3600;
                cost = 1;
                break;
            case 2:
                //4 hours of 2x explore time
                GM.player.exploreSpeedBoostTimeLeft = GM.player.exploreSpeedBoostTimeLeft + (3600 * 4);
                cost = 3;
                break;
            case 3:
                //12 hours of 2x explore time
                GM.player.exploreSpeedBoostTimeLeft = GM.player.exploreSpeedBoostTimeLeft + (3600 * 12);
                cost = 7;
                break;
            case 4:
                //24 hours of 2x explore time
                GM.player.exploreSpeedBoostTimeLeft = GM.player.exploreSpeedBoostTimeLeft + (3600 * 24);
                cost = 13;
                break;
            case 5:
                // a small resource dump
                GM.player.GainResource(ResourceType.mullets, 10000, GM, false, false);
                GM.player.GainResource(ResourceType.platinumMullets, 50, GM, false, false);
                GM.player.GainResource(ResourceType.wood, 500, GM, false, false);
                GM.player.GainResource(ResourceType.ore, 400, GM, false, false);
                GM.player.GainResource(ResourceType.gems, 250, GM, false, false);
                GM.player.GainResource(ResourceType.runestones, 100, GM, false, false);
                GM.player.GainResource(ResourceType.blueprints, 10, GM, false, false);
                GM.player.GainResource(ResourceType.ooze, 250, GM, false, false);
                cost = 5;
                break;
            case 6:
                // a medium resource dump
                GM.player.GainResource(ResourceType.mullets, 25000, GM, false, false);
                GM.player.GainResource(ResourceType.platinumMullets, 100, GM, false, false);
                GM.player.GainResource(ResourceType.wood, 2500, GM, false, false);
                GM.player.GainResource(ResourceType.ore, 1000, GM, false, false);
                GM.player.GainResource(ResourceType.gems, 500, GM, false, false);
                GM.player.GainResource(ResourceType.runestones, 250, GM, false, false);
                GM.player.GainResource(ResourceType.blueprints, 50, GM, false, false);
                GM.player.GainResource(ResourceType.ooze, 1000, GM, false, false);
                cost = 12;
                break;
            case 7:
                // a large resource dump
                GM.player.GainResource(ResourceType.mullets, 75000, GM, false, false);
                GM.player.GainResource(ResourceType.platinumMullets, 250, GM, false, false);
                GM.player.GainResource(ResourceType.wood, 7500, GM, false, false);
                GM.player.GainResource(ResourceType.ore, 4000, GM, false, false);
                GM.player.GainResource(ResourceType.gems, 2000, GM, false, false);
                GM.player.GainResource(ResourceType.runestones, 1000, GM, false, false);
                GM.player.GainResource(ResourceType.blueprints, 250, GM, false, false);
                GM.player.GainResource(ResourceType.ooze, 3000, GM, false, false);
                cost = 25;
                break;
            case 8:
                // a huge resource dump
                GM.player.GainResource(ResourceType.mullets, 500000, GM, false, false);
                GM.player.GainResource(ResourceType.platinumMullets, 1000, GM, false, false);
                GM.player.GainResource(ResourceType.wood, 50000, GM, false, false);
                GM.player.GainResource(ResourceType.ore, 25000, GM, false, false);
                GM.player.GainResource(ResourceType.gems, 10000, GM, false, false);
                GM.player.GainResource(ResourceType.runestones, 5000, GM, false, false);
                GM.player.GainResource(ResourceType.blueprints, 1500, GM, false, false);
                GM.player.GainResource(ResourceType.ooze, 15000, GM, false, false);
                cost = 100;
                break;
            case 9:
                //1 hour of instant offline progress
                GM.InstantOfflineProgress(3600);
                cost = 5;
                break;
            case 10:
                //4 hours of instant offline progress
                GM.InstantOfflineProgress(3600 * 4);
                cost = 18;
                break;
            case 11:
                //12 hours of instant offline progress
                GM.InstantOfflineProgress(3600 * 12);
                cost = 50;
                break;
            case 12:
                //24 hours of instant offline progress
                GM.InstantOfflineProgress(3600 * 24);
                cost = 90;
                break;
        }
        // Spending comes after the reward so it happens only once a case has run; the hidden
        // window and refreshed buttons then reflect the lower balance.
        GM.player.SpendResource(ResourceType.dragonMullets, cost);
        HideConfirmationBox();
        UpdateButtonInteractability();
    }

    /// <summary>
    /// The price depends on how many times this purchase has already been bought, because it comes
    /// from data.GetCost(purchase.purchased). If the balance is short, the method does nothing,
    /// which leaves the confirmation window and the box unchanged.
    /// </summary>
    public void ProcessOneTimePurchase(Purchase purchase, PurchaseData data, PurchaseBox box)
    {
        double cost = data.GetCost(purchase.purchased);
        Resource wallet = GM.player.GetResource(ResourceType.dragonMullets);
        if (cost <= wallet.amount)
        {

            // The purchase is marked bought before the popup builds its description and before the
            // wallet is charged.
            purchase.BuyThis();
            GM.PopUpBox("You bought " + data.GetFormattedDesc(purchase) + " for " + cost.ToString() + " Dragon Mullets! " + RandomGenerators.GetCongrats(),
                2, GM.overviewGroup, 2f, "Icons/Resources/dragonMullets");
            wallet.Spend(cost);
            // Applies the purchase's effect by id. Ids with no case here still count as bought and
            // charged, but get no extra effect from this method.
            switch (purchase.id)
            {
                case 50:
                    GM.player.GetFeature(Feature.autoExploreBagDeposit).Unlock(GM, false);
                    // The inventory is set up again so the newly unlocked bag feature takes effect
                    // straight away.
                    GM.inventoryScript.SetUpOnStartup();
                    break;
                case 51:
                    GM.player.GetFeature(Feature.exploreBagAutoRefill).Unlock(GM, false);
                    GM.inventoryScript.SetUpOnStartup();
                    break;
                case 60:
                    GM.player.GetFeature(Feature.salvageWhenInvFull).Unlock(GM, false);
                    break;
                case 70:
                    GM.player.GetFeature(Feature.autoSalvage).Unlock(GM, false);
                    break;
                case 100:        //"Hero Slots Level +1"
                    GM.player.GetFeature(Feature.heroSlots).LevelUp(GM);
                    break;
                case 105:       //"Skills Level +1"
                    GM.player.GetFeature(Feature.skills).LevelUp(GM);
                    break;
                case 110:       //"Skill Loadout Slots Level +1"
                    GM.player.GetFeature(Feature.skillLoadoutSlots).LevelUp(GM);
                    break;
                case 115:        //"Equipment Level+2"
                    // Slot purchases raise the feature level directly and then call
                    // ConfirmItemSlots. Only the flag for the matching slot kind is true, so just
                    // that group is rebuilt.
                    GM.player.GetFeature(Feature.equipmentSlots).level = GM.player.GetFeature(Feature.equipmentSlots).level + 2;
                    GM.player.ConfirmItemSlots(GM, true, false, false, false);
                    break;
                case 116:        //"Consumable Level+2"
                    GM.player.GetFeature(Feature.consumableSlots).level = GM.player.GetFeature(Feature.consumableSlots).level + 2;
                    GM.player.ConfirmItemSlots(GM, false, true, false, false);
                    break;
                case 117:        //"Material Level+2"
                    GM.player.GetFeature(Feature.materialSlots).level = GM.player.GetFeature(Feature.materialSlots).level + 2;
                    GM.player.ConfirmItemSlots(GM, false, false, false, true);
                    break;
                case 118:        //"Explore Bag Level+1"
                    GM.player.GetFeature(Feature.exploreBagSlots).level = GM.player.GetFeature(Feature.exploreBagSlots).level + 1;
                    GM.player.ConfirmItemSlots(GM, false, false, true, false);
                    break;
                case 130:       //"Building - Gather Site" 
                    GM.player.GetForeman(4).UnlockForeman();
                    break;
                case 132:       //"Building - +20 building space"
                    // No feature level changes here; only the maximum building space is
                    // recalculated.
                    GM.player.CalculateMaxBuildingSpace(GM);
                    break;
                case 140:       //Faction 10 unlock
                    GM.player.GetFaction(10).Unlock();
                    break;
                case 150:       // "Artifact Charger +1"
                    GM.player.GetFeature(Feature.artifactChargers).level++;
                    // Levels bumped with ++ are followed by the matching manager's startup setup,
                    // so its UI and slots match the new count.
                    GM.artifactManager.SetupOnStartup();
                    break;

                case 156:     //"Vat +1"
                    GM.player.alchemist.UnlockNextVat();
                    GM.alchemyManager.SetupOnStartup();
                    break;
                case 157:      // "Distiller +1"
                    GM.player.apothecary.UnlockNextDistiller(GM);
                    break;
                case 158:       //"Brewer +1"
                    GM.player.apothecary.UnlockNextBrewer(GM);
                    break;
                case 160:       //"Forges +1"
                    GM.player.GetFeature(Feature.blacksmithForges).level++;
                    GM.blacksmithManager.SetUpOnStartup();
                    break;
                case 161:       //"Forges XP Capacity Increased"
                    GM.player.GetFeature(Feature.blacksmithForges).XPforLastLevel++;
                    GM.blacksmithManager.SetUpOnStartup();
                    break;
                case 170:   //"Expedition +1"
                    GM.expeditionManager.DeployNewExpeditionTeam();
                    break;
                case 171:   //"Maximum Expeditions Deployed Increase"
                    GM.player.GetFeature(Feature.expedsAvailable).level++;
                    break;

                case 180:   //"Research Team +1"
                    GM.researchManager.UnlockNextResearchTeam();
                    break;
                case 190:   //"Minor Blessing Slot +1"
                    GM.player.GetFeature(Feature.blessingSlot).level++;
                    GM.blessingManager.SetUpOnStartUp();
                    break;
                case 191:   //"Active Blessing Slot +1"
                    GM.player.GetFeature(Feature.availableBlessingSlot).level++;
                    GM.blessingManager.SetUpOnStartUp();
                    break;

                case 210:   //"Garden Plot +1" 
                    GM.player.garden.UnlockNextPlot(GM);
                    break;

            }

            HideConfirmationBox();
            // The box is reloaded with the balance read from the wallet after Spend, so its price
            // and button state show the post-purchase values.
            box.LoadPurchase(data, purchase, wallet.amount);
            UpdateButtonInteractability();
        }
    }

    /// <summary>
    /// Syncs the slider-based toggle with the saved setting: red and 0 when confirmation is off,
    /// green and 1 when it is on.
    /// </summary>
    public void SetConfirmationToggleValueColor()
    {
        Image toggle = DMstoreConfSlider.GetComponentInChildren<Image>();
        if (GM.player.dragonMulletStoreConfirmationBox == false)
        {
            toggle.color = Color.red;
            // SetValueWithoutNotify moves the slider without invoking its onValueChanged
            // listeners, so syncing the display does not act as a user toggle.
            DMstoreConfSlider.SetValueWithoutNotify(0f);
        }
        else
        {
            toggle.color = Color.green;
            DMstoreConfSlider.SetValueWithoutNotify(1f);
        }
    }

    public void SetUpPages()
    {
        // Rounds up so a partial page still gets a button. For example, 20 purchases give 20/16 =
        // 1.25, rounded to 2 pages, and 0 purchases give 0.
        int pageCount = Mathf.CeilToInt(availablePurchaseCount / 16f);
        CustomFunctions.SetUpPageButtons(pageButtonContainer, currentPage, pageCount);
    }

    public void ShowOneTimeConfirmationBox(Purchase purchase, PurchaseData data, PurchaseBox box)
    {
        // With confirmation turned off, the purchase is processed at once and no selection is
        // stored.
        if (GM.player.dragonMulletStoreConfirmationBox == false)
        {
            ProcessOneTimePurchase(purchase, data, box);
        }
        else
        {
            // These fields carry the pending purchase until ConfirmPurchaseButtonPressed reads
            // them.
            selectedPurchaseData = data;
            selectedPurchase = purchase;
            selectedBox = box;

            // Storing the data id, which is above 40 for one-time purchases, makes the confirm
            // button take the one-time path.
            selectedDMupgrade = data.id;
            CustomFunctions.ShowObject(dragonMulletStoreConfirmationWindow, 0.5f);
            confirmationPurchaseText.text = data.GetFormattedDesc(purchase);
            // The "n0" format shows the price with no decimals and with digit grouping, so 1000
            // appears as "1,000" under comma-grouping cultures.
            confirmationCostText.text = data.GetCost(purchase.purchased).ToString("n0") + " Dragon Mullets?";
        }
    }

    public void ShowRepeatableConfirmationBox(int whichPurchase)
    {
        // Set before the branch so a later confirm press routes this id to ProcessDMpurchase.
        selectedDMupgrade = whichPurchase;
        double cost = GetCost(whichPurchase);
        if (GM.player.dragonMulletStoreConfirmationBox == false)
        {
            ProcessDMpurchase(whichPurchase);
        }
        else
        {
            CustomFunctions.ShowObject(dragonMulletStoreConfirmationWindow, 0.5f); 
            confirmationCostText.text = cost.ToString("n0") + " Dragon Mullets?";
            // These labels restate the effects that ProcessDMpurchase grants for each id, so a
            // change to a pack needs both switches updated together.
            switch (whichPurchase)
            {
                case 1:
                    //1 hour of 2x explore time
                    confirmationPurchaseText.text = "1 hour of 2x Explore Time";
                    break;
                case 2:
                    confirmationPurchaseText.text = "4 hours of 2x Explore Time";
                    break;
                case 3:
                    confirmationPurchaseText.text = "12 hours of 2x Explore Time";
                    break;
                case 4:
                    confirmationPurchaseText.text = "24 hours of 2x Explore Time";
                    break;
                case 5:
                    confirmationPurchaseText.text = "A small resource dump";
                    break;
                case 6:
                    confirmationPurchaseText.text = "A medium resource dump";
                    break;
                case 7:
                    confirmationPurchaseText.text = "A large resource dump";
                    break;
                case 8:
                    confirmationPurchaseText.text = "A huge resource dump";
                    break;
                case 9:
                    confirmationPurchaseText.text = "1 hour of instant offline progress";
                    break;
                case 10:
                    confirmationPurchaseText.text = "4 hours of instant offline progress";
                    break;
                case 11:
                    confirmationPurchaseText.text = "12 hours of instant offline progress";
                    break;
                case 12:
                    confirmationPurchaseText.text = "24 hours of instant offline progress";
                    break;

            }
        }

    }


    /// <summary>
    /// Loads purchases before setting up pages, so the page count uses a fresh
    /// availablePurchaseCount. currentPage is kept from the last visit.
    /// </summary>
    public void ShowDragonMulletStore()
    {
        CustomFunctions.ShowObject(dragonMulletStore, 0.5f);
        SetConfirmationToggleValueColor();
        LoadPurchases();
        SetUpPages();

    }

    public void ToggleDMstoreConfirmationWindow()
    {
        // Flips the saved preference that ShowOneTimeConfirmationBox and
        // ShowRepeatableConfirmationBox check before choosing whether to ask first.
        GM.player.dragonMulletStoreConfirmationBox = !GM.player.dragonMulletStoreConfirmationBox;
        SetConfirmationToggleValueColor();
    }

    public void UpdateButtonInteractability()
    {
        // The balance is read once and shared by all visible boxes, so each button's affordability
        // matches the same post-purchase amount.
        double dragonMulletBalance = GM.player.GetResource(ResourceType.dragonMullets).amount;

        foreach (PurchaseBox purchaseBox in purchaseBoxes)
        {
            if (purchaseBox.gameObject.activeSelf) //Boxes past the available purchases are hidden and hold none
            purchaseBox.UpdateButton(dragonMulletBalance);
        }

    }
}

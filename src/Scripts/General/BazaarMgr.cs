/*
 * Runs the bazaar page: a MonoBehaviour that switches between purchase, disposal, trade, emblem,
 * database and upgrade subscreens, and moves items, resources and credits between the player's
 * inventory and GM.player.bazaar. Update adds frame time to two clocks. One ticks about every
 * second to advance bazaar timers and refresh labels; the other ticks about every minute to
 * recache bonuses and pay worker XP. ChangeMode sets bazaarMode, and the shared handlers branch on
 * it. Purchase and disposal both follow select, set quantity, confirm, using selection fields that
 * the update helpers write. SetupOnStartup must run before Update reads bazaarFeature.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using System.IO.Compression;
using UnityEngine.Networking;
using SimpleFileBrowser;
using UnityEngine.EventSystems;
using Debug = UnityEngine.Debug;

public class BazaarMgr : MonoBehaviour
{
    /// <summary>
    /// Root reference to player data, inventory, popups and databases; almost every method
    /// dereferences it, so it must be assigned before the bazaar runs.
    /// </summary>
    public GameManager GM;
    [Header("Bazaar XP Bar / Feature")]
    public GameFeature bazaarFeature;
    public Slider bazaarXpBar;
    public TextMeshProUGUI bazaarLevelText;
    public Image bazaarLevelImage;
    /// <summary>
    /// Cached count of spendable upgrade points, recomputed by UpdateUpgradePoints and written to
    /// the point labels on each one-second tick. BuyUpgrade checks a fresh calculation instead of
    /// this cache.
    /// </summary>
    public int upgradePoints;
    /// <summary>
    /// Seconds between bazaar ticks. bazaarTickTime counts up toward it and goes back to zero after
    /// each tick.
    /// </summary>
    public readonly float bazaarTickPeriod = 1;
    /// <summary>
    /// Starts at 0.172, so the first tick fires after about 0.828 s of running, unlocked play.
    /// BuyUpgradePoint sets it just under the period to force a tick on the next frame.
    /// </summary>
    public float bazaarTickTime = 0.172f;
    public List<Image> bonusIcons;
    public TextMeshProUGUI workerText;
    /// <summary>
    /// Resource object fetched in SetupOnStartup. Credits are spent and gained directly on it, and
    /// UpdateCredits copies its amount into marketplaceCreditsText.
    /// </summary>
    public Resource marketplaceCredits;

    [Header("Subscreens")]
    public Transform startSubscreen;
    public Transform purchaseSubscreen;
    public Transform tradeSubscreen;
    public Transform databaseSubscreen;
    public Transform upgradesSubscreen;
    public Transform emblemSubscreen;
    public Transform disposalSubscreen;
    [Header("Buttons")]
    public Button purchaseButton;
    public Button tradeButton;
    public Button emblemButton;
    public Button databaseButton;
    public Button upgradesButton;
    public Button disposalButton;

    [Header("Global Text")]
    public TextMeshProUGUI bazaarChatText;
    public TextMeshProUGUI marketplaceCreditsText;
    public TextMeshProUGUI upgradePointsText;
    public TextMeshProUGUI workerExpText;
    /// <summary>
    /// bonusTickTime starts at 3.6 against a 60.7 s period, so the first bonus tick comes after
    /// about 57.1 s. Each tick recaches bonuses and pays worker XP for the whole accumulated span.
    /// </summary>
    public float bonusTickTime = 3.6f;
    public readonly float bonusTickPeriod = 60.7f;

    [Header("Purchase Screen")]
    public Transform storeSellSlotContainer;
    /// <summary>
    /// Filled in Start from the container's children. UpdateStoreStock treats the first 18 of them
    /// as one page.
    /// </summary>
    public StoreSellSlot[] storeSellSlots;
    /// <summary>
    /// The grid slot is the one clicked in the store, kept so it can be deselected later. The item
    /// slot is the detail slot that receives a copy; its data, cost and itemQty drive every
    /// purchase calculation.
    /// </summary>
    public StoreSellSlot selectedPurchaseGridSlot;
    public StoreSellSlot selectedPurchaseItemSlot;
    public TMP_InputField purchaseItemAmountInput;
    public TextMeshProUGUI purchaseTotalCostText;
    public TextMeshProUGUI inventorySpaceLeftText;
    public TextMeshProUGUI storeRestockText;
    public Button purchaseItemButton;
    public Transform totalCostContainer;
    public Transform discountCostContainer;
    public TextMeshProUGUI purchaseDiscountCostText;
    /// <summary>
    /// One-based page number; UpdateStoreStock turns it into a start index.
    /// </summary>
    public int purchasePage = 1;
    public Transform purchasePageButtonContainer;
    public Image totalCostResourceImage;
    public Image afterDiscountResourceImage;
    /// <summary>
    /// These three are written together by CalculateInventorySpaceAvailable: the stack count held,
    /// the room left in that stack, and the free material slots. Purchase and emblem checks read
    /// them, so it must run for the current item first.
    /// </summary>
    public int currentlyHeldAmount;
    public int inventorySpaceAvailable;
    public int howMuchRoomForNewItems;
    /// <summary>
    /// Price and quantity of the pending purchase. SelectItem and ChangeQuantityButton set the
    /// quantity, UpdateTotalPurchaseCost derives the price, and PurchaseItem spends exactly this
    /// total.
    /// </summary>
    public double selectedItemTotalPurchaseCost;
    public int quantitySelectedForPurchase;
    [Header("Trade Screen")]
    public GameObject[] tradeSlot;
    public InventorySlot[] tradeGiveSlot;
    public InventorySlot[] tradeReceiveSlot;
    public Button[] makeTradeButton;
    public Button[] resetTradeButton;
    public Transform[] tradeSlotLockImage;
    public Transform[] exhaustedStockLabel;
    public TextMeshProUGUI availableTradeResetsText;
    public TextMeshProUGUI nextTradeResetTimeText;
    public TextMeshProUGUI allTradeResetTimeLeftText;

    [Header("Emblem Screen")]
    public Transform[] exchangeBoxUp;
    public Transform[] exchangeBoxDown;
    public InventorySlot[] convertUpFromEmblem;
    public InventorySlot[] convertUpToEmblem;
    public TextMeshProUGUI[] convertUpCostText;
    public Button[] convertUpButton;
    public InventorySlot[] convertDownFromEmblem;
    public InventorySlot[] convertDownToEmblem;
    public TextMeshProUGUI[] convertDownCostText;
    public Button[] convertDownButton;

    [Header("Disposal Screen")]
    public Transform donateSlotContainer;
    /// <summary>
    /// Filled in Start; DisplayInventoryForDisposal uses 18 of these per page.
    /// </summary>
    public StoreSellSlot[] disposalInventorySlots;
    public StoreSellSlot selectedDisposalGridSlot;
    public StoreSellSlot selectedDisposalItemSlot;
    public TMP_InputField disposalItemAmountInput;
    public TextMeshProUGUI disposalTotalCreditText;
    public Button disposeItemButton;
    public Transform totalAwardedContainer;
    public Transform pageButtonContainer;
    public int disposalPage = 1;
    /// <summary>
    /// Pending disposal quantity and the vile ooze it yields. The total is the detail slot's
    /// per-unit cost times this quantity.
    /// </summary>
    public int quantitySelectedForDisposal;
    public double selectedItemTotalDisposalOoze;
    public int numberOfDisposalInventoryPages;


    [Header("Upgrade Screen")]
    public TextMeshProUGUI[] upgradePointCostText;
    public Button[] upgradePointButton;
    public TextMeshProUGUI upgradePointsLabel;
    public TextMeshProUGUI[] upgradeBonusText;
    public TextMeshProUGUI[] upgradeCostText;
    public Button[] upgradeButtons;

    [Header("Database Screen")]
    public Transform databaseItemContainer;
    /// <summary>
    /// Filled in Start; DisplayMaterialsDatabase uses 50 of these per page.
    /// </summary>
    public InventorySlot[] databaseDisplayBoxes;
    public int databasePage = 1;
    public Transform databasePageButtonContainer;

    [Header("Database Entry Screen")]
    public Transform itemEntryContainer;
    public Image itemImage;
    public TextMeshProUGUI itemNameText;
    public TextMeshProUGUI itemDescText;
    public TextMeshProUGUI amountInInventoryText;
    /// <summary>
    /// Five entries per row: index 0 shows the total acquired or consumed, and 1 to 4 show the
    /// breakdown filled in by ShowDbEntry.
    /// </summary>
    public TextMeshProUGUI[] gainedFromText;
    public TextMeshProUGUI[] consumedByText;
    /// <summary>
    /// Six enemy slots. Any further matching enemies are summarised in
    /// additionalEnemiesDroppedText.
    /// </summary>
    public InventorySlot[] droppedByEnemySlot;
    public TextMeshProUGUI additionalEnemiesDroppedText;
    /// <summary>
    /// Five category icons. ShowDbEntry stores tooltip text under each icon's object name, in the
    /// order overworld, dungeon, secret area, tunnel, infinity portal.
    /// </summary>
    public Transform[] foundInMapImage;


    [Header("Cached Upgrades")]
    public double bazaarPurchaseDiscount;
    /// <summary>
    /// Speed multiplier from assigned workers, 1 when none are assigned. Timers advance with it,
    /// and displayed remaining times are divided by it.
    /// </summary>
    public float workerEffect;
    /// <summary>
    /// Sprite shown in a database entry for a material never acquired.
    /// </summary>
    public Sprite questionMark;

    /// <summary>
    /// Starts at none, which matches the start screen that Start leaves visible; ChangeMode hides
    /// that screen on the first switch.
    /// </summary>
    public BazaarMode bazaarMode = BazaarMode.none;

    // Start is called before the first frame update
    void Start()
    {
        // Hides every subscreen at once and shows the start screen, matching bazaarMode none, so
        // the first ChangeMode hides the start screen.
        this.discountCostContainer.gameObject.SetActive(false);
        CustomFunctions.HideObject(this.purchaseSubscreen.gameObject, 0f);
        CustomFunctions.HideObject(this.tradeSubscreen.gameObject, 0f);
        CustomFunctions.HideObject(this.emblemSubscreen.gameObject, 0f);
        CustomFunctions.HideObject(this.databaseSubscreen.gameObject, 0f);
        CustomFunctions.HideObject(this.upgradesSubscreen.gameObject, 0f);
        CustomFunctions.HideObject(this.disposalSubscreen.gameObject, 0f);
        CustomFunctions.ShowObject(this.startSubscreen.gameObject, 0f);
        // Slot arrays are gathered in hierarchy order. Later loops index a fixed 18 or 50 entries,
        // so each container needs at least that many children.
        this.storeSellSlots = storeSellSlotContainer.GetComponentsInChildren<StoreSellSlot>();
        this.disposalInventorySlots = this.donateSlotContainer.GetComponentsInChildren<StoreSellSlot>();
        this.databaseDisplayBoxes = this.databaseItemContainer.GetComponentsInChildren<InventorySlot>();
    }

    public void DEBUGresetAllTrades()
    {
        // Regenerates trade index 1 with the same flag pattern SetupOnStartup uses for index 0.
        this.GM.player.bazaar.GenerateNewTrade(this.GM, 1, true, false);
    }


    // Update is called once per frame
    void Update()
    {
        // Nothing advances while the game is stopped or the bazaar is locked. The clocks keep
        // their values and resume from there.
        if (!this.GM.gameIsRunning)
        {
            return;
        }

        if (!bazaarFeature.unlocked)
        {
            return;
        }

        this.bazaarTickTime = this.bazaarTickTime + Time.deltaTime;
        bonusTickTime = bonusTickTime + Time.deltaTime;

        if (this.bazaarTickTime >= this.bazaarTickPeriod)
        {

            // Passes the full accumulated time, not the nominal period, so a 1.4 s frame advances
            // the timers by 1.4 s. workerEffect scales how fast they run down.
            this.GM.player.bazaar.DecrementTimers(this.bazaarTickTime, this.GM, workerEffect);
            if (bazaarMode == BazaarMode.purchase)
            {
                // Remaining time is shown divided by workerEffect: 600 s left at an effect of 1.2
                // reads as 500 s.
                this.storeRestockText.text = "Stock refreshes in " + DisplayConversions.FormatTime_D_H_M_S(this.GM.player.bazaar.stockResetTimer / workerEffect, 2);
            }
            else if (bazaarMode == BazaarMode.trade)
            {
                UpdateTradeTimers();
            }

            UpdateFeatureXpBar();
            this.upgradePointsText.text = DisplayConversions.ConvertNumberForDisplay(this.upgradePoints);
            this.upgradePointsLabel.text = upgradePointsText.text;

            if (bazaarMode == BazaarMode.trade)
            {
                UpdateTradeTimers();
            }

            // Reset to zero because all of the elapsed time was already passed to DecrementTimers,
            // so none is lost.
            this.bazaarTickTime = 0f;
        }
        if (bonusTickTime >= bonusTickPeriod)
        {
            UpdateBonuses();
            // Pays worker XP for the whole accumulated span, about 60.7 s or more, at the hourly
            // rate used in AwardWorkerExp.
            AwardWorkerExp(bonusTickTime);

            bonusTickTime = 0f;
        }
    }

    public void SetupOnStartup()
    {
        // Must run before Update, which reads bazaarFeature.unlocked, and before any method that
        // reads marketplaceCredits.
        this.bazaarFeature = this.GM.player.GetFeature(Feature.bazaar);
        this.marketplaceCredits = this.GM.player.GetResource(ResourceType.marketplaceCredits);

        // An empty trade list is seeded with slot 0 so DisplayTrades has an offer to show on the
        // first visit.
        if (this.GM.player.bazaar.tradeOptions.Count == 0)
        {
            this.GM.player.bazaar.GenerateNewTrade(GM, 0, true,false);
        }

        this.upgradePoints = this.GM.player.apothecary.CalculateAvailableUpgradePoints(this.GM, this.bazaarFeature);
        UpdateBonuses();
        // AdjustWorkers(0) changes no count but computes workerEffect and the worker labels from
        // the loaded assignment.
        AdjustWorkers(0);
    }

    public void ActivatePage()
    {
        // Refreshes the header values when the page opens. Subscreen content is refreshed
        // separately by the Enter methods.
        UpdateCredits();
        UpdateFeatureXpBar();
        UpdateBonuses();
    }

    public void AdjustWorkers(int amount)
    {
        // Only +1 and -1 change the count; any other value, including 0, just recomputes the
        // multiplier and labels. Adding needs a free worker from the player's pool, and removing
        // stops at zero.
        if (amount == 1)
        {
            if (this.GM.player.GetAvailableWorkers(GM) > 0)
            {
                this.bazaarFeature.assignedWorkers++;
            }
        }
        else if (amount == -1)
        {
            if (bazaarFeature.assignedWorkers > 0)
            {
                this.bazaarFeature.assignedWorkers--;
            }
        }

        this.workerText.text = this.bazaarFeature.assignedWorkers.ToString("n0");

        if (this.bazaarFeature.assignedWorkers > 0)
        {
            double GMWorkerMult = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.workerEffectiveness, this.GM).calcMultValue;
            // Each worker adds 10%, scaled by the global worker-effectiveness multiplier: 3
            // workers with a multiplier of 1.5 give 1 + 3 × 0.1 × 1.5 = 1.45.
            this.workerEffect = 1 + this.bazaarFeature.assignedWorkers * .1f * (float)GMWorkerMult;
        }
        else
        {
            this.workerEffect = 1;
        }

        // Called with zero duration, so it grants no XP and only refreshes the per-hour XP label
        // for the new worker count.
        AwardWorkerExp(0);

        this.GM.UpdateWorkerHeaderText();
    }

    public void AwardCredits(double amount)
    {
        // Credits are added only when bazaarMode is purchase. The achievement progress check and
        // the credit label refresh run in every mode.
        if (bazaarMode == BazaarMode.purchase)
        {
            this.marketplaceCredits.Gain(amount, this.GM);
        }

        GM.cheevManager.CheckCheevProgress(5140, 0);
        UpdateCredits();
    }

    public void AwardWorkerExp(float duration)
    {
        // The rate is 6 XP per worker per hour and the duration is in seconds. Two workers over
        // 60.7 s earn 12 × 60.7 / 3600 ≈ 0.20 XP, while the label shows the hourly 12.0.
        double xp = 6 * bazaarFeature.assignedWorkers;
        double calculatedXp = (xp * duration) / 3600;

        workerExpText.text = xp.ToString("n1");
        this.bazaarFeature.GainXP(calculatedXp, this.GM);
    }

    public void BuyUpgrade(int which)
    {
        // The price comes from the upgrade's current level and is compared with a fresh point
        // calculation rather than the cached upgradePoints field.
        int cost = CalculateUpgradesUpgradePointCost(GM.player.bazaar.upgradeLevels[which]);
        if (GM.player.bazaar.CalculateAvailableUpgradePoints(this.GM, this.bazaarFeature) >= cost)
        {
            GM.player.bazaar.UpgradeBazaar(which);      
            // Upgrade 7 also raises the materialSlots feature level by one per purchase.
            if (which == 7)
            {
                GM.player.GetFeature(Feature.materialSlots).level++;
            }
            // Refreshes the cached points, the upgrade buttons and the discount cache, then writes
            // the new point total to both point labels.
            UpdateUpgradePoints();
            UpdateUpgradesBox();
            UpdateBonuses();

            this.upgradePointsText.text = DisplayConversions.ConvertNumberForDisplay(this.upgradePoints);
            this.upgradePointsLabel.text = this.upgradePointsText.text;
        }
    }

    public void BuyUpgradePoint(int which)
    {
        // The price depends on how many points of this kind were bought before, so it is read
        // before the purchase is recorded.
        double value = CalculateUpgradePointCost(which);

        switch (which)
        {
            case 0:
                // Credits are checked and spent on the cached Resource directly. The three mullet
                // kinds go through the player's resource helpers instead.
                if (this.marketplaceCredits.amount >= value)
                {
                    GM.PopUpBox("You bought an upgrade point for " + value.ToString("n0") + " marketplace credits!", 3, GM.marketplaceGroup, 1f, "Icons/UI/marketplace/bazaarUpgPoints");
                    this.marketplaceCredits.Spend(value);
                    UpdateCredits();
                }
                else
                {
                    GM.PopUpBox("You can't afford that upgrade!", 3, GM.marketplaceGroup, 2f, "Icons/UI/exclamation");
                    // Returning here leaves the point unrecorded and the UI unchanged after the
                    // failure popup.
                    return;
                }
                break;
            case 1:
                if (GM.player.CanAffordResource(new Resource(ResourceType.mullets, value)))
                {
                    GM.PopUpBox("You bought an upgrade point for " + value.ToString("n0") + " mullets!", 3, GM.marketplaceGroup, 1f, "Icons/UI/marketplace/bazaarUpgPoints");
                    GM.player.SpendResource(ResourceType.mullets, value);
                }
                else
                {
                    GM.PopUpBox("You can't afford that upgrade!", 3, GM.marketplaceGroup, 2f, "Icons/UI/exclamation");
                    return;
                }
                break;
            case 2:
                if (GM.player.CanAffordResource(new Resource(ResourceType.platinumMullets, value)))
                {
                    GM.PopUpBox("You bought an upgrade point for " + value.ToString("n0") + " platinum mullets!", 3, GM.marketplaceGroup, 1f, "Icons/UI/marketplace/bazaarUpgPoints");
                    GM.player.SpendResource(ResourceType.platinumMullets, value);
                }
                else
                {
                    GM.PopUpBox("You can't afford that upgrade!", 3, GM.marketplaceGroup, 2f, "Icons/UI/exclamation");
                    return;
                }
                break;
            case 3:
                if (GM.player.CanAffordResource(new Resource(ResourceType.dragonMullets, value)))
                {
                    GM.PopUpBox("You bought an upgrade point for " + value.ToString("n0") + " dragon mullets!", 3, GM.marketplaceGroup, 1f, "Icons/UI/marketplace/bazaarUpgPoints");
                    GM.player.SpendResource(ResourceType.dragonMullets, value);
                }
                else
                {
                    GM.PopUpBox("You can't afford that upgrade!", 3, GM.marketplaceGroup, 2f, "Icons/UI/exclamation");
                    return;
                }
                break;
            default:
                break;
        }

        // Recorded only after payment succeeds. The refreshed box then shows the next, higher
        // price for this kind.
        this.GM.player.bazaar.BuyUpgradePoint(which);
        UpdateUpgradePointPurchaseBox();
        UpdateUpgradePoints();
        UpdateUpgradesBox();
        bazaarTickTime = bazaarTickPeriod - .001f; //REFRESH NOW
    }

    public void CalculateInventorySpaceAvailable(int itemID)
    {
        // Stack room is the maximum stack minus what is held. With a maximum of 100 and 30 held,
        // room is 70; with no stack, room is the full 100 and the held amount is 0.
        int maxStackSize = this.GM.player.GetMaxStackSize(ItemType.material, false);
        Item testForCurrentStack = this.GM.inventoryScript.GetSpecificItemFromInventory(itemID, ItemType.material);
        if (testForCurrentStack == null)
        {
            this.inventorySpaceAvailable = maxStackSize;
            this.currentlyHeldAmount = 0;
        }
        else
        {
            this.inventorySpaceAvailable = maxStackSize - testForCurrentStack.quantity;
            this.currentlyHeldAmount = testForCurrentStack.quantity;
        }

        // Free slots are the slot cap minus the material stacks held, for example 50 − 48 = 2. A
        // new item needs one of these only when no stack of it exists yet.
        int maxInvSlots = this.GM.player.GetMaxItemSlots(ItemType.material, false);
        int currentlyHeldItems = this.GM.player.materialsInventory.Count;
        this.howMuchRoomForNewItems = maxInvSlots - currentlyHeldItems;
    }

    public double CalculateUpgradePointCost(int which)
    {
        int bought = this.GM.player.bazaar.boughtUpgradePoints[which];
        double value;

        // Credits rise linearly and the other three double per purchase. After 3 buys, credits
        // cost 4,000, mullets 8,000, platinum 400 and dragon 40. Any other index costs 0.
        switch (which)
        {
            case 0: //Credits
                value = (1000 + (bought * 1000));
                break;
            case 1: //Mullets
                value = 1000 * Math.Pow(2, bought);
                break;
            case 2: //Platinums
                value = 50 * Math.Pow(2, bought);
                break;
            case 3: //Dragons
                value = 5 * Math.Pow(2, bought);
                break;
            default:
                value = 0;
                break;
        }

        return value;
    }

    public int CalculateUpgradesUpgradePointCost(int currentLevel)
    {
       // One point, plus one more for each full ten levels: levels 0–9 cost 1, 10–19 cost 2, and
       // level 25 costs 3.
       return 1 + Convert.ToInt32(Math.Floor(currentLevel / 10d));
    }

    public void CancelButton()
    {
        // Hides the current mode's detail panel and deselects the grid slot. The selection fields
        // keep their values, which PurchaseItem and DisposeItem still read afterwards. Other modes
        // do nothing here.
        switch (this.bazaarMode)
        {
             case BazaarMode.purchase:
                this.selectedPurchaseItemSlot.gameObject.SetActive(false);
                this.purchaseItemAmountInput.gameObject.SetActive(false);
                this.inventorySpaceLeftText.text = "";
                this.totalCostContainer.gameObject.SetActive(false);

                if (selectedPurchaseGridSlot != null)
                {
                    this.selectedPurchaseGridSlot.DeselectItem();
                }
                break;

            case BazaarMode.dispose:

                this.selectedDisposalItemSlot.gameObject.SetActive(false);
                this.disposalItemAmountInput.gameObject.SetActive(false);
                this.totalAwardedContainer.gameObject.SetActive(false);

                if (this.selectedDisposalGridSlot != null)
                {
                    this.selectedDisposalGridSlot.DeselectItem();
                }
                break;
        }


    }

    public void ChangeMode(BazaarMode newMode)
    {
        // The old subscreen is hidden and its tab reset to white only when the mode actually
        // changes. Choosing the current mode again skips this but still runs its Enter method
        // below, which redraws the content.
        if (newMode != this.bazaarMode)
        {
            switch (this.bazaarMode)
            {
                case BazaarMode.database:
                    CustomFunctions.HideObject(this.databaseSubscreen.gameObject, 0.5f);
                    this.databaseButton.image.color = Color.white;
                    break;
                case BazaarMode.emblem:
                    CustomFunctions.HideObject(this.emblemSubscreen.gameObject, 0.5f);
                    this.emblemButton.image.color = Color.white;
                    break;
                case BazaarMode.purchase:
                    CustomFunctions.HideObject(this.purchaseSubscreen.gameObject, 0.5f);
                    this.purchaseButton.image.color = Color.white;
                    break;
                case BazaarMode.trade:
                    CustomFunctions.HideObject(this.tradeSubscreen.gameObject, 0.5f);
                    this.tradeButton.image.color = Color.white;
                    break;
                case BazaarMode.upgrades:
                    CustomFunctions.HideObject(this.upgradesSubscreen.gameObject, 0.5f);
                    this.upgradesButton.image.color = Color.white;
                    break;
                case BazaarMode.dispose:
                    CustomFunctions.HideObject(this.disposalSubscreen.gameObject, 0.5f);
                    this.disposalButton.image.color = Color.white;
                    break;
                case BazaarMode.none:
                    CustomFunctions.HideObject(this.startSubscreen.gameObject, 0.5f);
                    break;
            }
        }

        // Each branch shows the subscreen, sets the chat line and green tab, and calls an Enter
        // method that also sets bazaarMode before drawing. Passing none shows nothing.
        switch (newMode)
        {
            case BazaarMode.database:
                CustomFunctions.ShowObject(this.databaseSubscreen.gameObject, 0.5f);
                this.databaseButton.image.color = Color.green;
                this.bazaarChatText.text = "I keep track of all the materials you've ever found and where you could find them again.  This is really good information here, trust me!";
                EnterDatabaseMode();
                break;
            case BazaarMode.emblem:
                CustomFunctions.ShowObject(this.emblemSubscreen.gameObject, 0.5f);
                this.bazaarChatText.text = "I can exchange emblems for either more or less rare varieties.  Use the upgrade tab to get access to more emblems and better rates.  You'll need these to upgrade the rarity of heroes and equipment!";
                EnterEmblemMode();
                this.emblemButton.image.color = Color.green;
                break;
            case BazaarMode.purchase:
                CustomFunctions.ShowObject(this.purchaseSubscreen.gameObject, 0.5f);
                this.bazaarChatText.text = "I often have a wide variety of nice materials to sell, peruse my wares and buy some stuff, would ya?";
                EnterPurchaseMode();
                this.purchaseButton.image.color = Color.green;
                break;
            case BazaarMode.trade:
                CustomFunctions.ShowObject(this.tradeSubscreen.gameObject, 0.5f);
                this.bazaarChatText.text = "If buying isn't your thing, then let's make a trade!  I have some materials I need myself and I am willing to offer some cool things for them.";
                EnterTradeMode();
                this.tradeButton.image.color = Color.green;
                break;
            case BazaarMode.upgrades:
                CustomFunctions.ShowObject(this.upgradesSubscreen.gameObject, 0.5f);
                this.bazaarChatText.text = "Help me get better by purchasing some upgrades!  It would be a great investment, I promise!";
                EnterUpgradeMode();
                this.upgradesButton.image.color = Color.green;
                break;
            case BazaarMode.dispose:
                CustomFunctions.ShowObject(this.disposalSubscreen.gameObject, 0.5f);
                this.bazaarChatText.text = "Got too many things clogging up your inventory?  No problem, I can smush your unwanted materials into some vile ooze.";
                this.disposalButton.image.color = Color.green;
                EnterDisposalMode();
                break;
        }

        // Also set here so the field is correct for none, which has no Enter method.
        this.bazaarMode = newMode;
    }

    public void ChangeDatabasePage(int page)
    {
        // Pages are one-based; the display method turns the page number into a start index of
        // (page − 1) × 50.
        this.databasePage = page;
        DisplayMaterialsDatabase();
    }

    public void ChangeDisposalPage(int page)
    {
        this.disposalPage = page;
        DisplayInventoryForDisposal();
    }

    public void ChangePurchasePage(int page)
    {
        this.purchasePage = page;
        UpdateStoreStock();
    }

    public void ChangeQuantityButton(int button)
    {
        // Button codes: 1 adds one, 10 multiplies by ten, 99 picks the maximum, and any other code
        // (0 from ValidateAmountEntered) only re-validates the typed text. Empty text counts as
        // zero.
        double amt;
        int quantity;
        switch (this.bazaarMode)
        {
            case BazaarMode.purchase:          
                if (this.purchaseItemAmountInput.text == "")
                {
                    amt = 0;
                }
                else
                {
                    amt = double.Parse(this.purchaseItemAmountInput.text);
                }

                // Convert.ToInt32 rounds the parsed double to the nearest integer, with halves
                // going to even, so 2.5 becomes 2.
                quantity = Convert.ToInt32(amt);

                if (button == 1)
                {
                    quantity = quantity + 1;
                }
                else if (button == 10)
                {
                    quantity = quantity * 10;
                }
                else if (button == 99)
                {
                    // The maximum is the smaller of the store's remaining stock and the room left
                    // in the player's stack.
                    if (selectedPurchaseItemSlot.itemQty < this.inventorySpaceAvailable)
                    {
                        quantity = this.selectedPurchaseItemSlot.itemQty;
                    }
                    else
                    {
                        quantity = this.inventorySpaceAvailable;
                    }
                }

                // Two clamps follow, first to stack room and then to store stock. Typing 7 and
                // pressing 10 gives 70; with room for 50 and 60 in stock, the result is 50.
                if(quantity > this.inventorySpaceAvailable)
                {
                    quantity = this.inventorySpaceAvailable;
                }

                if (quantity > this.selectedPurchaseItemSlot.itemQty)
                {
                    quantity = this.selectedPurchaseItemSlot.itemQty;
                }

                // Writes the clamped value back without raising the input field's change
                // notification, then recomputes the price and the purchase button state.
                this.purchaseItemAmountInput.SetTextWithoutNotify(quantity.ToString("n0"));
                this.quantitySelectedForPurchase = quantity;

                UpdateTotalPurchaseCost();
                UpdateAbilityToPurchase();
                break;
            case BazaarMode.dispose:
                if (this.disposalItemAmountInput.text == "")
                {
                    amt = 0;
                }
                else
                {
                    amt = double.Parse(this.disposalItemAmountInput.text);
                }

                quantity = Convert.ToInt32(amt);

                if (button == 1)
                {
                    quantity = quantity + 1;
                }
                else if (button == 10)
                {
                    quantity = quantity * 10;
                }
                else if (button == 99)
                {
                    // 99 selects the whole held quantity of the chosen stack.
                    quantity = this.selectedDisposalItemSlot.itemQty;
                }
                else if (quantity > this.selectedDisposalItemSlot.itemQty)
                {
                    quantity = this.selectedDisposalItemSlot.itemQty;
                }

                this.disposalItemAmountInput.SetTextWithoutNotify(quantity.ToString("n0"));
                this.quantitySelectedForDisposal = quantity;

                UpdateDisposalValueTotalAmount();

                break;
        }
    }

    public void ConvertEmblem(int whichButton)
    {
        Item costItem;
        Item rewardItem;

        // Buttons 0–6 trade up and 7–13 trade down. Up button n costs the rate in item 3000+n for
        // one of 3001+n. Down button n costs one of 2994+n for the rate in 2993+n, so button 7
        // gives item 3000 for item 3001.
        if (whichButton >= 7)
        {
            // Down rates use rarity index whichButton − 7 and up rates use whichButton + 1; the
            // same rarity is passed to GetEmblemExchangeCost below.
            int exchangeRate = GM.player.bazaar.GetEmblemExchangeRate((Rarity)(whichButton - 7), false);           
            costItem = new Item(2994 + whichButton, 1);

            rewardItem = new Item(2993 + whichButton, exchangeRate);

            Debug.Log((Rarity)(whichButton - 7));
            Debug.Log("Cost: " + costItem.id.ToString() + " " + costItem.quantity.ToString());
            Debug.Log("Receive: " + rewardItem.id.ToString() + " " + rewardItem.quantity.ToString());
        }
        else
        {
            int exchangeRate = GM.player.bazaar.GetEmblemExchangeRate((Rarity)(whichButton + 1), true);
            costItem = new Item(3000 + whichButton, exchangeRate);           
            rewardItem = new Item(3001 + whichButton, 1);
            Debug.Log((Rarity)(whichButton + 1));
        }

        if (GM.player.CanAffordItem(costItem, GM, 1))
        {
            CalculateInventorySpaceAvailable(rewardItem.id);
            // Fails when the player has no stack and no free slot, or when the existing stack is
            // already full.
            if (this.currentlyHeldAmount <= 0 && this.howMuchRoomForNewItems <= 0)
            {
                GM.PopUpBox("You don't have room in your inventory for that!", 3, GM.marketplaceGroup, 1f, "Icons/UI/exclamation");
                return;
            }

            if (this.inventorySpaceAvailable <= 0)
            {
                GM.PopUpBox("Your stack of those emblems is maxed out, so you can't do that!", 3, GM.marketplaceGroup, 1f, "Icons/UI/exclamation");
                return;
            }

            int rarityInt = (int)rewardItem.rarity;
            // XP is 10 × the square of the reward's rarity value, so rarity 3 grants 90. A
            // level-up refreshes the cached points.
            bool leveledUp = bazaarFeature.GainXP(Math.Pow(rarityInt, 2) * 10, this.GM);
            if (leveledUp)
            {
                UpdateUpgradePoints();
            }
            UpdateFeatureXpBar();

            GM.inventoryScript.DestroyMaterial(costItem.id, costItem.quantity, Feature.bazaar);
            // The credit price is computed from the same rarity, direction and upgrade-3 value as
            // the cost DisplayEmblemExchanges shows. EnableEmblemButton disables the button when
            // credits fall short.
            this.marketplaceCredits.Spend(GetEmblemExchangeCost(whichButton >= 7 ? (Rarity)(whichButton - 7) : (Rarity)(whichButton + 1), whichButton < 7, GM.player.bazaar.GetUpgradeValue(3, false))); //The credit cost DisplayEmblemExchanges shows
            GM.inventoryScript.AddItem(rewardItem, false, Feature.bazaar);
            GM.player.GetPlayerItemData(rewardItem.id).RerolledItem(rewardItem.quantity);
            // Emblems given up are added to percentDiscovered, the stat ShowDbEntry shows in
            // consumedByText[3].
            GM.player.GetPlayerItemData(costItem.id).percentDiscovered = GM.player.GetPlayerItemData(costItem.id).percentDiscovered + costItem.quantity;
        }
        else
        {

            GM.PopUpBox("You can't afford that dork putz!", 2, GM.marketplaceGroup, 1f, "Icons/UI/exclamation");
        }

        // Runs on both success and failure so every row's cost and button reflect the current
        // holdings.
        DisplayEmblemExchanges();
    }


    public double DetermineVileOozeAmount(ItemData data)
    {
        // Ooze per unit is level × 0.03 × the upgrade-6 multiplier: a level-20 material at
        // multiplier 1 yields 0.6 each.
        double upgrade6value = GM.player.bazaar.GetUpgradeValue(6, false);
        return data.level * .03 * upgrade6value;
    }

    public void DisplayEmblemExchanges()
    {
        double upgrade3 = GM.player.bazaar.GetUpgradeValue(3, false);
        // Upgrade 5 opens rows alternately, upward first. Level 0 gives 1 up and 1 down, level 1
        // gives 2 and 1, and level 3 gives 3 and 2. The up count is never below the down count and
        // never more than one above it.
        int ExchangeUp = Convert.ToInt16(Math.Ceiling((double)GM.player.bazaar.upgradeLevels[5] / 2)) + 1;
        int exchangeDown = Convert.ToInt16(Math.Floor((double)GM.player.bazaar.upgradeLevels[5] / 2)) + 1;

        // Seven rows per direction; rows past the unlocked count are hidden before any are filled.
        for (int i = 0; i < 7; i++)
        {
            if (i < ExchangeUp)
            {
                this.exchangeBoxUp[i].gameObject.SetActive(true);
            }
            else
            {
                this.exchangeBoxUp[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < 7; i++)
        {
            if (i < exchangeDown)
            {
                this.exchangeBoxDown[i].gameObject.SetActive(true);
            }
            else
            {
                this.exchangeBoxDown[i].gameObject.SetActive(false);
            }
        }


        #region COMMON
        // Row 0 is always filled. Each later region fills its up row, then its down row, and
        // returns as soon as either is locked. Because up is at most one above down, no later row
        // can be unlocked after a check fails.
        ItemData commonEmblemData = GM.inventoryScript.GetItemData(3000);
        ItemData uncommonEmblemData = GM.inventoryScript.GetItemData(3001);
        ItemData rareEmblemData = GM.inventoryScript.GetItemData(3002);

        int commonUpExchange = GM.player.bazaar.GetEmblemExchangeRate(Rarity.common, true);
        Item commonEmblemSetCost = new Item(3000, commonUpExchange);
        this.convertUpFromEmblem[0].AddItem(commonEmblemSetCost, commonEmblemData, false);
        Item uncommonEmblemSetReward = new Item(3001, 1);
        this.convertUpToEmblem[0].AddItem(uncommonEmblemSetReward, uncommonEmblemData, false);

        double cost = GetEmblemExchangeCost(Rarity.common, true, upgrade3);
        this.convertUpCostText[0].text = cost.ToString("n0");
        // Button state depends on holding the cost emblems and on credits covering the price, as
        // decided in EnableEmblemButton.
        EnableEmblemButton(commonEmblemSetCost, this.convertUpFromEmblem[0], cost, marketplaceCredits.amount, this.convertUpButton[0]);
        

        // The down row is the mirror of the up row: it takes one item 3001 and gives the down rate
        // in item 3000, priced at the downward cost.
        int commonDownExchange = GM.player.bazaar.GetEmblemExchangeRate(Rarity.crappy, false);        
        commonEmblemSetCost = new Item(3000, commonDownExchange);
        this.convertDownToEmblem[0].AddItem(commonEmblemSetCost, commonEmblemData, false);
        this.convertDownFromEmblem[0].AddItem(uncommonEmblemSetReward, uncommonEmblemData, false);

        cost = GetEmblemExchangeCost(Rarity.crappy, false, upgrade3);
        this.convertDownCostText[0].text = cost.ToString("n0");
        EnableEmblemButton(uncommonEmblemSetReward, this.convertDownFromEmblem[0], cost, marketplaceCredits.amount, this.convertDownButton[0]);

        Item rareEmblemSetReward = new Item(3002, 1);
        #endregion

        #region UNCOMMON
        if (ExchangeUp > 1)
        {
            int uncommonUpExchange = GM.player.bazaar.GetEmblemExchangeRate(Rarity.uncommon, true);
            uncommonEmblemSetReward = new Item(3001, uncommonUpExchange);
            this.convertUpFromEmblem[1].AddItem(uncommonEmblemSetReward, uncommonEmblemData, false);
            this.convertUpToEmblem[1].AddItem(rareEmblemSetReward, rareEmblemData, false);
            cost = GetEmblemExchangeCost(Rarity.uncommon, true, upgrade3);
            this.convertUpCostText[1].text = cost.ToString("n0");
            EnableEmblemButton(uncommonEmblemSetReward, this.convertUpFromEmblem[1], cost, marketplaceCredits.amount, this.convertUpButton[1]);
        }
        else
        {
            return;
        }

        if (exchangeDown > 1)
        {
            int uncommonDownExchange = GM.player.bazaar.GetEmblemExchangeRate(Rarity.common, false);
            uncommonEmblemSetReward = new Item(3001, uncommonDownExchange);
            this.convertDownToEmblem[1].AddItem(uncommonEmblemSetReward, uncommonEmblemData, false);
            this.convertDownFromEmblem[1].AddItem(rareEmblemSetReward, rareEmblemData, false);
            cost = GetEmblemExchangeCost(Rarity.common, false, upgrade3);
            this.convertDownCostText[1].text = cost.ToString("n0");
            EnableEmblemButton(rareEmblemSetReward, this.convertDownFromEmblem[1], cost, marketplaceCredits.amount, this.convertDownButton[1]);
        }
        else
        {
            return;
        }

        Item ubcommonEmblemSetReward = new Item(3003, 1);
        #endregion

        #region RARE
        ItemData ubcommonEmblemData = GM.inventoryScript.GetItemData(3003);
        if (ExchangeUp > 2)
        {
            int rareUpExchange = GM.player.bazaar.GetEmblemExchangeRate(Rarity.rare, true);
            rareEmblemSetReward = new Item(3002, rareUpExchange);
            this.convertUpFromEmblem[2].AddItem(rareEmblemSetReward, rareEmblemData, false);
            this.convertUpToEmblem[2].AddItem(ubcommonEmblemSetReward, ubcommonEmblemData, false);
            cost = GetEmblemExchangeCost(Rarity.rare, true, upgrade3);
            this.convertUpCostText[2].text = cost.ToString("n0");
            EnableEmblemButton(rareEmblemSetReward, this.convertUpFromEmblem[2], cost, marketplaceCredits.amount, this.convertUpButton[2]);
        }
        else
        {
            return;
        }

        if (exchangeDown > 2)
        {
            int rareDownExchange = GM.player.bazaar.GetEmblemExchangeRate(Rarity.uncommon, false);
            rareEmblemSetReward = new Item(3002, rareDownExchange);
            this.convertDownToEmblem[2].AddItem(rareEmblemSetReward, rareEmblemData, false);
            this.convertDownFromEmblem[2].AddItem(ubcommonEmblemSetReward, ubcommonEmblemData, false);
            cost = GetEmblemExchangeCost(Rarity.uncommon, false, upgrade3);
            this.convertDownCostText[2].text = cost.ToString("n0");
            EnableEmblemButton(ubcommonEmblemSetReward, this.convertDownFromEmblem[2], cost, marketplaceCredits.amount, this.convertDownButton[2]);
        }
        else
        {
            return;
        }

        Item uberEmblemSetReward = new Item(3004, 1);
        #endregion
        #region UBER
        ItemData uberEmblemData = GM.inventoryScript.GetItemData(3004);
        if (ExchangeUp > 3)
        {
            int uberUpExchange = GM.player.bazaar.GetEmblemExchangeRate(Rarity.uber, true);
            ubcommonEmblemSetReward = new Item(3003, uberUpExchange);
            this.convertUpFromEmblem[3].AddItem(ubcommonEmblemSetReward, ubcommonEmblemData, false);
            this.convertUpToEmblem[3].AddItem(uberEmblemSetReward, uberEmblemData, false);
            cost = GetEmblemExchangeCost(Rarity.uber, true, upgrade3);
            this.convertUpCostText[3].text = cost.ToString("n0");
            EnableEmblemButton(ubcommonEmblemSetReward, this.convertUpFromEmblem[3], cost, marketplaceCredits.amount, this.convertUpButton[3]);
        }
        else
        {
            return;
        }

        if (exchangeDown > 3)
        {
            int uberDownExchange = GM.player.bazaar.GetEmblemExchangeRate(Rarity.rare, false);
            ubcommonEmblemSetReward = new Item(3003, uberDownExchange);
            this.convertDownToEmblem[3].AddItem(ubcommonEmblemSetReward, ubcommonEmblemData, false);
            this.convertDownFromEmblem[3].AddItem(uberEmblemSetReward, uberEmblemData, false);
            cost = GetEmblemExchangeCost(Rarity.rare, false, upgrade3);
            this.convertDownCostText[3].text = cost.ToString("n0");
            EnableEmblemButton(uberEmblemSetReward, this.convertDownFromEmblem[3], cost, marketplaceCredits.amount, this.convertDownButton[3]);
        }
        else
        {
            return;
        }

        Item epicEmblemSetReward = new Item(3005, 1);
        #endregion
        #region EPIC
        ItemData epicEmblemData = GM.inventoryScript.GetItemData(3005);
        if (ExchangeUp > 4)
        {
            int epicUpExchange = GM.player.bazaar.GetEmblemExchangeRate(Rarity.epic, true);
            uberEmblemSetReward = new Item(3004, epicUpExchange);
            this.convertUpFromEmblem[4].AddItem(uberEmblemSetReward, uberEmblemData, false);
            this.convertUpToEmblem[4].AddItem(epicEmblemSetReward, epicEmblemData, false);
            cost = GetEmblemExchangeCost(Rarity.epic, true, upgrade3);
            this.convertUpCostText[4].text = cost.ToString("n0");
            EnableEmblemButton(uberEmblemSetReward, this.convertUpFromEmblem[4], cost, marketplaceCredits.amount, this.convertUpButton[4]);
        }
        else
        {
            return;
        }

        if (exchangeDown > 4)
        {
            int epicDownExchange = GM.player.bazaar.GetEmblemExchangeRate(Rarity.uber, false);
            uberEmblemSetReward = new Item(3004, epicDownExchange);
            this.convertDownToEmblem[4].AddItem(uberEmblemSetReward, uberEmblemData, false);
            this.convertDownFromEmblem[4].AddItem(epicEmblemSetReward, epicEmblemData, false);
            cost = GetEmblemExchangeCost(Rarity.uber, false, upgrade3);
            this.convertDownCostText[4].text = cost.ToString("n0");
            EnableEmblemButton(epicEmblemSetReward, this.convertDownFromEmblem[4], cost, marketplaceCredits.amount, this.convertDownButton[4]);
        }
        else
        {
            return;
        }

        Item legendaryEmblemSetReward = new Item(3006, 1);
        #endregion
        #region LEGENDARY
        ItemData legendaryEmblemData = GM.inventoryScript.GetItemData(3006);
        if (ExchangeUp > 5)
        {
            int legendaryUpExchange = GM.player.bazaar.GetEmblemExchangeRate(Rarity.legendary, true);
            epicEmblemSetReward = new Item(3005, legendaryUpExchange);
            this.convertUpFromEmblem[5].AddItem(epicEmblemSetReward, epicEmblemData, false);
            this.convertUpToEmblem[5].AddItem(legendaryEmblemSetReward, legendaryEmblemData, false);
            cost = GetEmblemExchangeCost(Rarity.legendary, true, upgrade3);
            this.convertUpCostText[5].text = cost.ToString("n0");
            EnableEmblemButton(epicEmblemSetReward, this.convertUpFromEmblem[5], cost, marketplaceCredits.amount, this.convertUpButton[5]);
        }
        else
        {
            return;
        }

        if (exchangeDown > 5)
        {
            int legendaryDownExchange = GM.player.bazaar.GetEmblemExchangeRate(Rarity.epic, false);
            epicEmblemSetReward = new Item(3005, legendaryDownExchange);
            this.convertDownToEmblem[5].AddItem(epicEmblemSetReward, epicEmblemData, false);
            this.convertDownFromEmblem[5].AddItem(legendaryEmblemSetReward, legendaryEmblemData, false);
            cost = GetEmblemExchangeCost(Rarity.epic, false, upgrade3);
            this.convertDownCostText[5].text = cost.ToString("n0");
            EnableEmblemButton(legendaryEmblemSetReward, this.convertDownFromEmblem[5], cost, marketplaceCredits.amount, this.convertDownButton[5]);
        }
        else
        {
            return;
        }

        Item awesomeEmblemSetReward = new Item(3007, 1);
        #endregion
        #region AWESOME
        ItemData awesomeEmblemData = GM.inventoryScript.GetItemData(3007);
        if (ExchangeUp > 6)
        {
            int awesomeUpExchange = GM.player.bazaar.GetEmblemExchangeRate(Rarity.awesome, true);
            legendaryEmblemSetReward = new Item(3006, awesomeUpExchange);
            this.convertUpFromEmblem[6].AddItem(legendaryEmblemSetReward, legendaryEmblemData, false);
            this.convertUpToEmblem[6].AddItem(awesomeEmblemSetReward, awesomeEmblemData, false);
            cost = GetEmblemExchangeCost(Rarity.awesome, true, upgrade3);
            this.convertUpCostText[6].text = cost.ToString("n0");
            EnableEmblemButton(awesomeEmblemSetReward, this.convertUpFromEmblem[6], cost, marketplaceCredits.amount, this.convertUpButton[6]);
        }
        else
        {
            return;
        }

        if (exchangeDown > 6)
        {
            int awesomeDownExchange = GM.player.bazaar.GetEmblemExchangeRate(Rarity.legendary, false);
            legendaryEmblemSetReward = new Item(3006, awesomeDownExchange);
            this.convertDownToEmblem[6].AddItem(legendaryEmblemSetReward, legendaryEmblemData, false);
            this.convertDownFromEmblem[6].AddItem(awesomeEmblemSetReward, awesomeEmblemData, false);
            cost = GetEmblemExchangeCost(Rarity.legendary, false, upgrade3);
            this.convertDownCostText[6].text = cost.ToString("n0");
            EnableEmblemButton(awesomeEmblemSetReward, this.convertDownFromEmblem[6], cost, marketplaceCredits.amount, this.convertDownButton[6]);
        }
    }
        #endregion

    public void DisplayMaterialsDatabase()
    {       
        // Lists every material definition, found or not. Details of unfound ones are hidden later
        // by ShowDbEntry.
        ItemData[] materials = GM.inventoryScript.itemData.Where(x => x.type == ItemType.material).ToArray();
        int numberOfEntries = materials.Length;
        int currentPage = this.databasePage;
        // 50 boxes per page. With 120 materials, page 3 shows entries 100–119 in boxes 0–19 and
        // hides boxes 20–49, and the page buttons count ceil(120 / 50) = 3.
        int counter = (currentPage - 1) * 50;

        for (int i = 0; i < 50; i++)
        {
            // Each box is activated first and hidden again if its index runs past the list, so
            // boxes hidden on an earlier page reappear.
            databaseDisplayBoxes[i].gameObject.SetActive(true);
            if (i < numberOfEntries && counter < numberOfEntries)
            {          
                databaseDisplayBoxes[i].AddDatabaseMaterial(materials[counter]);
            }
            else
            {
                databaseDisplayBoxes[i].ClearSlot();
            }
            if (counter >= numberOfEntries)
            {
                databaseDisplayBoxes[i].gameObject.SetActive(false);
            }

            counter++;
        }

        int totalPages = Convert.ToInt32(Math.Ceiling((double)numberOfEntries / 50));
        CustomFunctions.SetUpPageButtons(this.databasePageButtonContainer.gameObject, currentPage, totalPages);
    }

    public void EnableEmblemButton(Item emblemCost, InventorySlot emblemSlot, double cost, double credits, Button button)
    {
        // Missing emblems disable the button and mark the slot as unaffordable. Short credits
        // disable the button only and leave the slot unmarked.
        if (!GM.player.CanAffordItem(emblemCost, this.GM, 1))
        {
            button.interactable = false;
            emblemSlot.CannotAfford();
        }
        else if (cost > credits)
        {
            button.interactable = false;
        }
        else
        {
            button.interactable = true;
        }
    }

    public void DisplayInventoryForDisposal()
    {
        int currentMaxItemSlots = GM.player.GetMaxItemSlots(ItemType.material, false);
        int currentPage = this.disposalPage;
        // 18 slots per page, starting at (page − 1) × 18 in the materials list.
        int counter = (currentPage - 1) * 18; //for 18 item slots

        int furthestItem = GM.player.materialsInventory.Count;

        for (int i = 0; i < 18; i++) //for 18 item slots
        {
            this.disposalInventorySlots[i].gameObject.SetActive(true);
            // A slot shows the stack at its offset with that material's ooze per unit. Slots past
            // the last held stack, or past the slot cap, are hidden.
            if (i < furthestItem && counter < furthestItem)
            {
                ItemData data = GM.inventoryScript.GetItemData(GM.player.materialsInventory[counter].id);
                double cost = DetermineVileOozeAmount(data);
                disposalInventorySlots[i].LoadItem(data, GM.player.materialsInventory[counter].quantity, cost, ResourceType.vileOoze);
            }
            else
            {
                disposalInventorySlots[i].gameObject.SetActive(false);
            }

            if (counter >= currentMaxItemSlots)
            {
                disposalInventorySlots[i].gameObject.SetActive(false);
            }
            counter++;
        }

        // The page count comes from the slot cap, not from the stacks held, so a cap of 40 gives
        // ceil(40 / 18) = 3 pages even when most are empty.
        int totalPages = Convert.ToInt32(Math.Ceiling((double)currentMaxItemSlots / 18));
        CustomFunctions.SetUpPageButtons(this.pageButtonContainer.gameObject, currentPage, totalPages);
    }

    public void DisplayTrades()
    {
        // Fills the six trade slots in three bands. Live trades go up to the lesser of list size
        // and unlocked count, then unlocked empty slots are marked exhausted, then the rest up to
        // six are locked. With 2 trades and 4 unlocked, slots 0–1 show trades, 2–3 show exhausted
        // and 4–5 are locked.
        int counter = 0;

        while (counter < GM.player.bazaar.tradeOptions.Count)
        {
            if (counter >= GM.player.bazaar.CalcAvailableTrades(this.bazaarFeature))
            {
                break;
            }

            this.tradeSlot[counter].SetActive(true);
            CustomFunctions.HideObject(this.tradeSlotLockImage[counter].gameObject, 0f);
            CustomFunctions.HideObject(this.exhaustedStockLabel[counter].gameObject, 0f);

            ItemData tempData = GM.inventoryScript.GetItemData(GM.player.bazaar.tradeOptions[counter].itemGiven.id);
            
            this.tradeGiveSlot[counter].AddItem(GM.player.bazaar.tradeOptions[counter].itemGiven, tempData, true);
            tempData = GM.inventoryScript.GetItemData(GM.player.bazaar.tradeOptions[counter].itemReceived.id);
            
            this.tradeReceiveSlot[counter].AddItem(GM.player.bazaar.tradeOptions[counter].itemReceived, tempData, false);

            // The trade button needs the given item in hand; the reset button needs at least one
            // stored reset.
            if (!GM.player.CanAffordItem(GM.player.bazaar.tradeOptions[counter].itemGiven, this.GM, 1))
            {
                this.makeTradeButton[counter].interactable = false;
                this.tradeGiveSlot[counter].CannotAfford();
            }
            else
            {
                this.makeTradeButton[counter].interactable = true;
            }

            if (GM.player.bazaar.tradeResets > 0)
            {
                resetTradeButton[counter].interactable = true;
            }
            else
            {
                resetTradeButton[counter].interactable = false;
            }

            counter++;
        }

        while (counter < GM.player.bazaar.CalcAvailableTrades(this.bazaarFeature))
        {
            this.tradeSlot[counter].SetActive(false);
            CustomFunctions.HideObject(this.tradeSlotLockImage[counter].gameObject, 0f);
            CustomFunctions.ShowObject(this.exhaustedStockLabel[counter].gameObject, 0f);

            counter++;
        }

        while (counter < 6)
        {
            this.tradeSlot[counter].SetActive(false);
            CustomFunctions.ShowObject(this.tradeSlotLockImage[counter].gameObject, 0f);
            CustomFunctions.HideObject(this.exhaustedStockLabel[counter].gameObject, 0f);
            counter++;
        }
    }

    public void DisposeItem()
    {
        Item inventoryItem = this.GM.inventoryScript.GetSpecificItemFromInventory(selectedDisposalItemSlot.data.id, ItemType.material);
        
        // The quantity is clamped to what is held before the ooze total is recomputed, so the
        // award matches the amount removed.
        if (inventoryItem == null)
        {
            this.quantitySelectedForDisposal = 0;
        }
        else if (inventoryItem.quantity < quantitySelectedForDisposal)
        {
            this.quantitySelectedForDisposal = inventoryItem.quantity;
        }

        UpdateDisposalValueTotalAmount();

        GM.player.GainResource(ResourceType.vileOoze, this.selectedItemTotalDisposalOoze, GM, false, true);
        // A fully disposed stack is removed from the materials list; otherwise its quantity is
        // reduced in place.
        if (inventoryItem.quantity == this.quantitySelectedForDisposal)
        {
            this.GM.player.materialsInventory.Remove(inventoryItem);
        }
        else
        {
            inventoryItem.quantity = inventoryItem.quantity - this.quantitySelectedForDisposal;
        }

        // Disposed units are added to the salvaged stat, shown in consumedByText[4] of the
        // database entry.
        GM.player.GetPlayerItemData(inventoryItem.id).salvaged = GM.player.GetPlayerItemData(inventoryItem.id).salvaged + this.quantitySelectedForDisposal;


        // XP is quantity × level × 2, so five units of a level-10 material give 100. A level-up
        // refreshes the cached points.
        if (bazaarFeature.GainXP(this.quantitySelectedForDisposal * selectedDisposalItemSlot.data.level * 2, this.GM))
        {
            UpdateUpgradePoints();
        }

        UpdateFeatureXpBar();

        // CancelButton hides the panel but keeps the selection fields, which the popup below still
        // reads for quantity, name and ooze.
        CancelButton();
        DisplayInventoryForDisposal();
        this.selectedDisposalGridSlot.DeselectItem();
        this.GM.PopUpBox("You disposed of " + this.quantitySelectedForDisposal +" " + this.selectedDisposalItemSlot.data.name + " for " + this.selectedItemTotalDisposalOoze.ToString("n2") + " vile ooze!", 2, GM.marketplaceGroup, 1f, "Icons/Resources/vileOoze");

        GM.player.GetPlayerItemData(inventoryItem.id).RerolledItem(inventoryItem.quantity);
    }

    public void EnterDatabaseMode()
    {
        this.bazaarMode = BazaarMode.database;
        DisplayMaterialsDatabase();
        // Hint 46 is shown on the first visit and then marked complete, so it does not appear
        // again.
        Hint dbHint = GM.player.GetHint(46);
        if (!dbHint.completed)
        {
            this.GM.GenerateHintBox(ArrowDirection.none, 0, 0, "On the database screen, every material in the game has an entry, but you can only see info on items you've found.  Click one to see more details.", "Choose\nOne");
            dbHint.CompleteHint();
        }
    }

    public void EnterDisposalMode()
    {
        this.bazaarMode = BazaarMode.dispose;
        DisplayInventoryForDisposal();
        // CancelButton runs after the redraw so no detail panel stays open when the screen is
        // entered.
        CancelButton();
    }

    public void EnterEmblemMode()
    {
        this.bazaarMode = BazaarMode.emblem;
        DisplayEmblemExchanges();       
    }

    public void EnterPurchaseMode()
    {
        this.bazaarMode = BazaarMode.purchase;
        // Redraws the store grid and closes any open detail panel before showing the restock
        // countdown.
        UpdateStoreStock();
        CancelButton();
        this.storeRestockText.text = "Stock refreshes in " + DisplayConversions.FormatTime_D_H_M_S(this.GM.player.bazaar.stockResetTimer, 2);
    }

    public void EnterTradeMode()
    {
        this.bazaarMode = BazaarMode.trade;
        // Draws the trade slots and then the reset count and countdowns.
        DisplayTrades();
        UpdateTradeTimers();
    }

    public void EnterUpgradeMode()
    {
        this.bazaarMode = BazaarMode.upgrades;
        // Refreshes both upgrade boxes so costs and button states match the current points and
        // balances.
        UpdateUpgradesBox();
        UpdateUpgradePointPurchaseBox();
    }

    public double GetEmblemExchangeCost(Rarity targetRarity, bool tradeUpwards, double upgrade3value)
    {
        // The price doubles with each rarity step and is 1.5× for downward trades, then is divided
        // by the upgrade-3 multiplier and rounded up. Rarity 2 upward at multiplier 1.5 is
        // ceil(100 / 1.5 × 4) = 267; downward at multiplier 1 it is 600.
        double modifier = Math.Pow(2, Convert.ToInt16(targetRarity));

        if (!tradeUpwards)
        {
            modifier *= 1.5;
        }

        return Math.Ceiling(100 / upgrade3value * modifier);
    }

    public void HideDbEntry()
    {
        CustomFunctions.HideObject(this.itemEntryContainer.gameObject, 0.5f);
    }

    public bool IsEnemyAlreadyInList(EnemyData enemy, List<EnemyData> enemyList)
    {
        foreach (EnemyData data in enemyList)
        {
            // Matches by enemy id, so the same enemy found in several maps is listed once.
            if (data.id == enemy.id)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsMapAlreadyInList(MapData data, List<MapData> mapList)
    {
        foreach (MapData datum in mapList)
        {
            // Matches by mapLevel only; each call passes a list from a single category, so levels
            // from different categories are never compared.
            if (datum.mapLevel == data.mapLevel)
            {
                return true;
            }
        }

        return false;
    }

    public void MakeTrade(int whichTrade)
    {
        TradeOption tradeOption = GM.player.bazaar.tradeOptions[whichTrade];
        // Affordability is checked again when the trade is clicked rather than taken from the
        // button state.
        if (GM.player.CanAffordItem(tradeOption.itemGiven, this.GM, 1))
        {
            GM.inventoryScript.DestroyMaterial(tradeOption.itemGiven.id, tradeOption.itemGiven.quantity, Feature.bazaar);
            GM.inventoryScript.AddItem(tradeOption.itemReceived, false, Feature.bazaar);
            GM.player.GetPlayerItemData(tradeOption.itemReceived.id).RerolledItem(tradeOption.itemReceived.quantity);
            // Given items are counted in percentDiscovered, as in ConvertEmblem.
            GM.player.GetPlayerItemData(tradeOption.itemGiven.id).percentDiscovered = GM.player.GetPlayerItemData(tradeOption.itemGiven.id).percentDiscovered + tradeOption.itemGiven.quantity;
            bazaarFeature.GainXP(50, GM);
            UpdateFeatureXpBar();

            // Credits are requested for the given quantity through AwardCredits.
            AwardCredits(tradeOption.itemGiven.quantity);
            UpdateCredits();

            // GenerateNewTrade returns whether a replacement filled this slot, and that result
            // picks the popup text.
            if (GM.player.bazaar.GenerateNewTrade(this.GM, whichTrade, false, true))
            {
                GM.PopUpBox("Trade complete!  Hey look, a new one replaced it!", 1, GM.marketplaceGroup, .5f, "Icons/UI/exclamation");
            }
            else
            {
                GM.PopUpBox("Trade complete!  But trade stock is exhausted so you'll have to wait for a new one!", 1, GM.marketplaceGroup, .5f, "Icons/UI/exclamation");
            }
        }
        else
        {
            GM.PopUpBox("You cannot afford that trade!  Try a different one, failsauce!", 1, GM.marketplaceGroup, .5f, "Icons/UI/exclamation");
        }


    }

    public void NavButtonPress(string whichButton)
    {
        // Maps the UI buttons' string arguments to modes; unknown strings do nothing.
        switch (whichButton)
        {
            case "purchase":
                ChangeMode(BazaarMode.purchase);
                break;
            case "disposal":
                ChangeMode(BazaarMode.dispose);
                break;
            case "trade":
                ChangeMode(BazaarMode.trade);
                break;
            case "emblems":
                ChangeMode(BazaarMode.emblem);
                break;
            case "database":
                ChangeMode(BazaarMode.database);
                break;
            case "upgrades":
                ChangeMode(BazaarMode.upgrades);
                break;
        }
    }

    public void PurchaseItem()
    {
        // Re-runs every purchase check when the button is clicked and stops without a message if
        // any fails; that call also updates the button state.
        if (UpdateAbilityToPurchase())
        {
            Item purchase = new Item(selectedPurchaseItemSlot.data, this.quantitySelectedForPurchase);
            GM.inventoryScript.AddItem(purchase, false, Feature.bazaar);
            GM.player.GetPlayerItemData(purchase.id).BoughtItem(purchase.quantity);
            this.GM.player.SpendResource(this.selectedPurchaseItemSlot.data.resourceCostType, this.selectedItemTotalPurchaseCost);

            // Credits granted are quantity × item level, and XP is twice that: three units of a
            // level-5 item give 15 credits and 30 XP.
            AwardCredits(this.quantitySelectedForPurchase * selectedPurchaseItemSlot.data.level);


            if (bazaarFeature.GainXP(this.quantitySelectedForPurchase * selectedPurchaseItemSlot.data.level * 2, this.GM))
            {
                UpdateUpgradePoints();
            }

            UpdateFeatureXpBar();

            // The matching stock entry is removed when bought out and otherwise reduced by the
            // quantity bought.
            ItemStock targetStock = this.GM.player.bazaar.GetItemStock(purchase.id, this.selectedPurchaseItemSlot.itemQty);
            if (targetStock.quantity == this.quantitySelectedForPurchase)
            {
                this.GM.player.bazaar.itemStock.Remove(targetStock);
            }
            else
            {
                targetStock.quantity = targetStock.quantity - this.quantitySelectedForPurchase;
            }

            CancelButton();
            UpdateStoreStock();
            this.selectedPurchaseGridSlot.DeselectItem();
            this.GM.PopUpBox("You bought " + this.quantitySelectedForPurchase + " " + this.selectedPurchaseItemSlot.data.name + "!", 1, GM.marketplaceGroup, 1f, "Icons/UI/exclamation");
        }
    }

    public void ResetTrade(int which)
    {
        // Each reset uses up one stored reset; with none left, nothing happens.
        if (GM.player.bazaar.tradeResets > 0)
        {
            GM.player.bazaar.GenerateNewTrade(GM, which, false, false);
            GM.player.bazaar.tradeResets--;
            this.GM.PopUpBox("A new trade is now available!", 1, GM.marketplaceGroup, .5f, "Icons/UI/exclamation");
        }
    }

    public void SelectItem(StoreSellSlot slot)
    {
        switch (this.bazaarMode)
        {
            case BazaarMode.purchase:

                // Clicking a different grid slot deselects the previous one; clicking the same
                // slot keeps it selected.
                if (this.selectedPurchaseGridSlot != null)
                {
                    if (this.selectedPurchaseGridSlot != slot)
                    {
                        this.selectedPurchaseGridSlot.DeselectItem();
                        this.selectedPurchaseGridSlot = slot;
                    }

                }
                else
                {
                    this.selectedPurchaseGridSlot = slot;
                }

                this.selectedPurchaseItemSlot.gameObject.SetActive(true);
                this.purchaseItemAmountInput.gameObject.SetActive(true);
                this.totalCostContainer.gameObject.SetActive(true);
                this.selectedPurchaseItemSlot.CopySlot(slot);

                // Space is computed after CopySlot has given the detail slot its data, because it
                // reads that item's id.
                CalculateInventorySpaceAvailable(selectedPurchaseItemSlot.data.id);

                this.inventorySpaceLeftText.text = "Your inventory has:\n" + this.howMuchRoomForNewItems.ToString() + " empty slots\n" + this.currentlyHeldAmount.ToString() + " of these\nSpace for " + this.inventorySpaceAvailable.ToString() + " more";

                // The quantity starts at 1 when the stack has room and at 0 otherwise, with the
                // button disabled. UpdateAbilityToPurchase then rechecks funds and slots.
                if (this.inventorySpaceAvailable > 0)
                {
                    this.purchaseItemButton.interactable = true;
                    this.quantitySelectedForPurchase = 1;
                    this.purchaseItemAmountInput.SetTextWithoutNotify("1");
                }
                else
                {
                    this.purchaseItemAmountInput.SetTextWithoutNotify("0");
                    this.quantitySelectedForPurchase = 0;
                    this.purchaseItemButton.interactable = false;
                }

                UpdateTotalPurchaseCost();
                UpdateAbilityToPurchase();
                break;
            case BazaarMode.dispose:

                if (this.selectedDisposalGridSlot != null)
                {
                    if (this.selectedDisposalGridSlot != slot)
                    {
                        this.selectedDisposalGridSlot.DeselectItem();
                        this.selectedDisposalGridSlot = slot;
                    }

                }
                else
                {
                    this.selectedDisposalGridSlot = slot;
                }

                this.selectedDisposalItemSlot.gameObject.SetActive(true);
                this.disposalItemAmountInput.gameObject.SetActive(true);
                this.totalAwardedContainer.gameObject.SetActive(true);
                this.selectedDisposalItemSlot.CopySlot(slot);

                // Disposal always starts at quantity 1 with the button enabled, because the grid
                // lists only stacks from the player's materials inventory.
                this.disposeItemButton.interactable = true;
                this.quantitySelectedForDisposal = 1;
                this.disposalItemAmountInput.SetTextWithoutNotify("1");

                UpdateDisposalValueTotalAmount();

                break;
        }
    }

    public void ShowDbEntry(ItemData data, PlayerItemData playerItemData)
    {
        // The name, picture and description stay hidden, shown as ?????? and the question-mark
        // sprite, until at least one unit has been acquired. The statistics rows are shown either
        // way.
        int acquired = playerItemData.TotalAcquired(ItemType.material);
        CustomFunctions.ShowObject(this.itemEntryContainer.gameObject, 0.5f);

        if (acquired > 0)
        {
            itemNameText.text = data.name;
        }
        else
        {
            itemNameText.text = "??????";
        }


        if (acquired > 0)
        {
            this.itemImage.sprite = data.image;
        }
        else
        {
            this.itemImage.sprite = this.questionMark;
        }
        if (acquired > 0)
        {
            this.itemDescText.text = data.desc;
        }
        else
        {
            this.itemDescText.text = "??????";
        }


        gainedFromText[0].text = acquired.ToString("n0");
        gainedFromText[1].text = playerItemData.gained.ToString("n0");
        gainedFromText[2].text = playerItemData.bought.ToString("n0");
        gainedFromText[3].text = playerItemData.rerolled.ToString("n0");
        gainedFromText[4].text = playerItemData.otherGain.ToString("n0");

        int consumed = playerItemData.TotalConsumed(ItemType.material);
        consumedByText[0].text = consumed.ToString("n0");
        consumedByText[1].text = playerItemData.upgraded.ToString("n0");
        consumedByText[2].text = playerItemData.crafted.ToString("n0");
        consumedByText[3].text = playerItemData.percentDiscovered.ToString("n0");
        consumedByText[4].text = playerItemData.salvaged.ToString("n0");

        if (acquired > 0)
        {
            // The held amount is looked up only for acquired materials; anything else, or an
            // acquired item not currently held, shows 0.
            Item itemInInventory = GM.inventoryScript.GetSpecificItemFromInventory(data.id, data.type);
            if (itemInInventory == null)
            {
                amountInInventoryText.text = "0";
            }
            else
            {
                amountInInventoryText.text = itemInInventory.quantity.ToString("n0");
            }
        }
        else
        {
            amountInInventoryText.text = "0";
        }


        // One shared enemy list is kept across all five categories, with a separate map list per
        // category for the tooltips.
        List<EnemyData> enemiesWithDrop = new List<EnemyData>();
        List<MapData> foundInOverworld = new List<MapData>();
        List<MapData> foundInDungeon = new List<MapData>();
        List<MapData> foundInSecret = new List<MapData>();
        List<MapData> foundInTunnel = new List<MapData>();
        List<MapData> foundInChallenge = new List<MapData>();
        // Only maps completed at least once are searched. In each, both the common and rare enemy
        // lists are checked for this drop; matching enemies join the shared list and the map joins
        // its category list.
        foreach (Map map in this.GM.player.maps)
        {
            if (map.metrics.GetMetric(MetricType.completions).value <= 0)
            {
                continue;
            }

            MapData mapData = this.GM.mapDB.FindAreaMapData(map.mapLevel);

            foreach (int enemyID in mapData.enemiesEncountered)
            {
                EnemyData enemyData = this.GM.enemyDB.GetEnemy(enemyID);
                if (enemyData.dropTable.HasSpecificDrop(data.id))
                {
                    if (!this.IsEnemyAlreadyInList(enemyData, enemiesWithDrop))
                    {
                        enemiesWithDrop.Add(enemyData);
                    }

                    if (!this.IsMapAlreadyInList(mapData, foundInOverworld))
                    {
                        foundInOverworld.Add(mapData);
                    }
                }
            }

            foreach (int enemyID in mapData.rareEnemeis)
            {
                EnemyData enemyData = this.GM.enemyDB.GetEnemy(enemyID);
                if (enemyData.dropTable.HasSpecificDrop(data.id))
                {
                    if (!this.IsEnemyAlreadyInList(enemyData, enemiesWithDrop))
                    {
                        enemiesWithDrop.Add(enemyData);
                    }

                    if (!this.IsMapAlreadyInList(mapData, foundInOverworld))
                    {
                        foundInOverworld.Add(mapData);
                    }
                }
            }
        }

        foreach (Map map in this.GM.player.dungeons)
        {
            if (map.metrics.GetMetric(MetricType.completions).value <= 0)
            {
                continue;
            }

            MapData mapData = this.GM.mapDB.FindDungeonMapData(map.mapLevel);

            foreach (int enemyID in mapData.enemiesEncountered)
            {
                EnemyData enemyData = this.GM.enemyDB.GetEnemy(enemyID);
                if (enemyData.dropTable.HasSpecificDrop(data.id))
                {
                    if (!this.IsEnemyAlreadyInList(enemyData, enemiesWithDrop))
                    {
                        enemiesWithDrop.Add(enemyData);
                    }

                    if (!this.IsMapAlreadyInList(mapData, foundInDungeon))
                    {
                        foundInDungeon.Add(mapData);
                    }
                }
            }

            foreach (int enemyID in mapData.rareEnemeis)
            {
                EnemyData enemyData = this.GM.enemyDB.GetEnemy(enemyID);
                if (enemyData.dropTable.HasSpecificDrop(data.id))
                {
                    if (!this.IsEnemyAlreadyInList(enemyData, enemiesWithDrop))
                    {
                        enemiesWithDrop.Add(enemyData);
                    }

                    if (!this.IsMapAlreadyInList(mapData, foundInDungeon))
                    {
                        foundInDungeon.Add(mapData);
                    }
                }
            }
        }

        foreach (Map map in this.GM.player.hiddenMaps)
        {
            if (map.metrics.GetMetric(MetricType.completions).value <= 0)
            {
                continue;
            }

            MapData mapData = this.GM.mapDB.FindHiddenMapData(map.mapLevel);

            foreach (int enemyID in mapData.enemiesEncountered)
            {
                EnemyData enemyData = this.GM.enemyDB.GetEnemy(enemyID);
                if (enemyData.dropTable.HasSpecificDrop(data.id))
                {
                    if (!this.IsEnemyAlreadyInList(enemyData, enemiesWithDrop))
                    {
                        enemiesWithDrop.Add(enemyData);
                    }

                    if (!this.IsMapAlreadyInList(mapData, foundInSecret))
                    {
                        foundInSecret.Add(mapData);
                    }
                }
            }

            foreach (int enemyID in mapData.rareEnemeis)
            {
                EnemyData enemyData = this.GM.enemyDB.GetEnemy(enemyID);
                if (enemyData.dropTable.HasSpecificDrop(data.id))
                {
                    if (!this.IsEnemyAlreadyInList(enemyData, enemiesWithDrop))
                    {
                        enemiesWithDrop.Add(enemyData);
                    }

                    if (!this.IsMapAlreadyInList(mapData, foundInSecret))
                    {
                        foundInSecret.Add(mapData);
                    }
                }
            }
        }

        foreach (Map map in this.GM.player.tunnels)
        {
            if (map.metrics.GetMetric(MetricType.completions).value <= 0)
            {
                continue;
            }

            MapData mapData = this.GM.mapDB.FindTunnelMapData(map.mapLevel);

            foreach (int enemyID in mapData.enemiesEncountered)
            {
                EnemyData enemyData = this.GM.enemyDB.GetEnemy(enemyID);
                if (enemyData.dropTable.HasSpecificDrop(data.id))
                {
                    if (!this.IsEnemyAlreadyInList(enemyData, enemiesWithDrop))
                    {
                        enemiesWithDrop.Add(enemyData);
                    }

                    if (!this.IsMapAlreadyInList(mapData, foundInTunnel))
                    {
                        foundInTunnel.Add(mapData);
                    }
                }
            }

            foreach (int enemyID in mapData.rareEnemeis)
            {
                EnemyData enemyData = this.GM.enemyDB.GetEnemy(enemyID);
                if (enemyData.dropTable.HasSpecificDrop(data.id))
                {
                    if (!this.IsEnemyAlreadyInList(enemyData, enemiesWithDrop))
                    {
                        enemiesWithDrop.Add(enemyData);
                    }

                    if (!this.IsMapAlreadyInList(mapData, foundInTunnel))
                    {
                        foundInTunnel.Add(mapData);
                    }
                }
            }
        }

        foreach (Map map in this.GM.player.challengeMaps)
        {
            if (map.metrics.GetMetric(MetricType.completions).value <= 0)
            {
                continue;
            }

            MapData mapData = this.GM.mapDB.FindInfinityPortalData(map.mapLevel);

            foreach (int enemyID in mapData.enemiesEncountered)
            {
                EnemyData enemyData = this.GM.enemyDB.GetEnemy(enemyID);
                if (enemyData.dropTable.HasSpecificDrop(data.id))
                {
                    if (!this.IsEnemyAlreadyInList(enemyData, enemiesWithDrop))
                    {
                        enemiesWithDrop.Add(enemyData);
                    }

                    if (!this.IsMapAlreadyInList(mapData, foundInChallenge))
                    {
                        foundInChallenge.Add(mapData);
                    }
                }
            }

            foreach (int enemyID in mapData.rareEnemeis)
            {
                EnemyData enemyData = this.GM.enemyDB.GetEnemy(enemyID);
                if (enemyData.dropTable.HasSpecificDrop(data.id))
                {
                    if (!this.IsEnemyAlreadyInList(enemyData, enemiesWithDrop))
                    {
                        enemiesWithDrop.Add(enemyData);
                    }

                    if (!this.IsMapAlreadyInList(mapData, foundInChallenge))
                    {
                        foundInChallenge.Add(mapData);
                    }
                }
            }
        }

        //ENEMIES
        int counter = 0;
        // Up to six enemies fill the slots, and counter ends at the total number, so 9 enemies
        // fill 6 slots and show "And 3 more".
        foreach (EnemyData enemy in enemiesWithDrop)
        {
            if (counter < 6)
            {
                droppedByEnemySlot[counter].gameObject.SetActive(true);
                droppedByEnemySlot[counter].AddEnemy(enemy);
            }
            counter++;
        }

        // Runs only when fewer than six enemies matched, hiding the unused slots.
        for (; counter < 6; counter++)
        {
            droppedByEnemySlot[counter].gameObject.SetActive(false);
        }

        if (counter > 6)
        {
            this.additionalEnemiesDroppedText.text = "And " + (counter - 6).ToString("n0") + " more";
        }
        else
        {
            this.additionalEnemiesDroppedText.text = "";
        }


        //Overworld
        string tooltipText = "Found in these overworlds:\n";
        // The header string doubles as an empty marker. A newline goes before every entry but the
        // first, and a header left unchanged is replaced by the "Not found" text.
        foreach (MapData map in foundInOverworld)
        {
            if (tooltipText != "Found in these overworlds:\n")
            {
                tooltipText += "\n";
            }

            tooltipText = tooltipText + map.mapLevel.ToString() + " - " + map.mapName;
        }

        if (tooltipText == "Found in these overworlds:\n")
        {
            tooltipText = "Not found in any overworlds";
        }

        // Tooltip text is stored under the icon's object name, so the tooltip lookup finds it by
        // that name.
        GM.tooltipPopup.tooltips[this.foundInMapImage[0].name] = tooltipText;

        //Dungeon
        tooltipText = "Found in these dungeons:\n";
        foreach (MapData map in foundInDungeon)
        {
            if (tooltipText != "Found in these dungeons:\n")
            {
                tooltipText += "\n";
            }

            tooltipText = tooltipText + map.mapLevel.ToString() + " - " + map.mapName;
        }

        if (tooltipText == "Found in these dungeons:\n")
        {
            tooltipText = "Not found in any dungeons";
        }

        GM.tooltipPopup.tooltips[this.foundInMapImage[1].name] = tooltipText;

        //Secret
        tooltipText = "Found in these secret areas:\n";
        foreach (MapData map in foundInSecret)
        {
            if (tooltipText != "Found in these secret areas:\n")
            {
                tooltipText += "\n";
            }

            tooltipText = tooltipText + map.mapLevel.ToString() + " - " + map.mapName;
        }

        if (tooltipText == "Found in these secret areas:\n")
        {
            tooltipText = "Not found in any secret areas";
        }

        GM.tooltipPopup.tooltips[this.foundInMapImage[2].name] = tooltipText;

        //Tunnel
        tooltipText = "Found in these tunnels:\n";
        foreach (MapData map in foundInTunnel)
        {
            if (tooltipText != "Found in these tunnels:\n")
            {
                tooltipText += "\n";
            }

            tooltipText = tooltipText + map.mapLevel.ToString() + " - " + map.mapName;
        }

        if (tooltipText == "Found in these tunnels:\n")
        {
            tooltipText = "Not found in any tunnels";
        }

        GM.tooltipPopup.tooltips[this.foundInMapImage[3].name] = tooltipText;

        //Challenge
        tooltipText = "Found in these infinity portals:\n";
        foreach (MapData map in foundInChallenge)
        {
            if (tooltipText != "Found in these infinity portals:\n")
            {
                tooltipText += "\n";
            }

            tooltipText = tooltipText + map.mapLevel.ToString() + " - " + map.mapName;
        }

        if (tooltipText == "Found in these infinity portals:\n")
        {
            tooltipText = "Not found in any infinity portals";
        }

        GM.tooltipPopup.tooltips[this.foundInMapImage[4].name] = tooltipText;
    }

    public bool UpdateAbilityToPurchase()
    {
        bool canPurchase = true;

        // Checked in order: no stack and no free slot, too little of the cost resource for the
        // total, a full stack, or a typed quantity of zero. Any one of these disables the button
        // and returns false.
        if (this.currentlyHeldAmount == 0 && this.howMuchRoomForNewItems == 0)
        {
            canPurchase = false;
        }
        else if (!this.GM.player.CanAffordResource(new Resource(this.selectedPurchaseItemSlot.data.resourceCostType, this.selectedItemTotalPurchaseCost)))
        {
            canPurchase = false;
        }
        else if (this.inventorySpaceAvailable == 0)
        {
            canPurchase = false;
        }
        else if (double.Parse(this.purchaseItemAmountInput.text) == 0)
        {
            canPurchase = false;
        }

        if (!canPurchase)
        {
            this.purchaseItemButton.interactable = false;
            return false;
        }
        else
        {
            this.purchaseItemButton.interactable = true;
            return true;
        }
    }

    public void UpdateBonuses()
    {
        // Caches the discount divisor used by UpdateStoreStock and UpdateTotalPurchaseCost.
        this.bazaarPurchaseDiscount = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.bazaarPurchaseDiscount, this.GM).calcMultValue;
    }

    public void UpdateCredits()
    {
        this.marketplaceCreditsText.text = DisplayConversions.ConvertNumberForDisplay(this.marketplaceCredits.amount);
    }

    public void UpdateDisposalValueTotalAmount()
    {
        // Total ooze is the detail slot's value per unit times the quantity, for example 0.6 × 25
        // = 15.00.
        this.selectedItemTotalDisposalOoze = this.selectedDisposalItemSlot.cost * this.quantitySelectedForDisposal;

        this.disposalTotalCreditText.text = this.selectedItemTotalDisposalOoze.ToString("n2");
    }

    public void UpdateFeatureXpBar()
    {
        // The bar shows progress between the current and next level's XP thresholds. It also
        // recaches upgradePoints, since they are calculated from the bazaar feature.
        this.bazaarXpBar.value = CustomFunctions.PercentToNextLevel(this.bazaarFeature.XPforLastLevel, this.bazaarFeature.XPforNextLevel, this.bazaarFeature.XP);
        this.bazaarLevelText.text = this.bazaarFeature.level.ToString("n0");
        UpdateUpgradePoints();
    }

    public void UpdateStoreStock()
    {

        // Visible capacity comes from the bazaar level, and pages are ceil(cap / 18), so a cap of
        // 40 gives 3 pages.
        int storeSellItemCap = this.GM.player.bazaar.DetermineStoreSellItemCap(this.GM, bazaarFeature.level);

        int currentPage = this.purchasePage;
        int counter = (currentPage - 1) * 18; //for 18 storeSellSlots


        int furthestItem = this.GM.player.bazaar.itemStock.Count;

        for (int i = 0; i < 18; i++) //for 18 storeSellSlots
        {
            // Slots map to stock entries from the page offset, and listed prices are the stock
            // cost divided by the discount. Slots past the stock list show empty, and slots past
            // the cap are hidden.
            if (i < furthestItem && counter < furthestItem)
            {
                ItemStock stock = this.GM.player.bazaar.itemStock[counter];
                ItemData data = GM.inventoryScript.GetItemData(stock.itemID);
                this.storeSellSlots[i].LoadItem(data, stock.quantity, stock.cost / this.bazaarPurchaseDiscount, data.resourceCostType);
            }
            else
            {
                this.storeSellSlots[i].ShowEmpty();
            }

            if (counter >= storeSellItemCap)
            {
                this.storeSellSlots[i].gameObject.SetActive(false);
            }
            counter++;
        }

        int totalPages = Convert.ToInt32(Math.Ceiling((double)storeSellItemCap / 18));
        CustomFunctions.SetUpPageButtons(this.purchasePageButtonContainer.gameObject, currentPage, totalPages);
    }

    public void UpdateTotalPurchaseCost()
    {
        // The total is the detail slot's cost times the quantity. When the discount exceeds 1, the
        // total is divided by it and the discounted-price row is shown with the resource icon.
        this.selectedItemTotalPurchaseCost = this.selectedPurchaseItemSlot.cost * this.quantitySelectedForPurchase;
        if (this.bazaarPurchaseDiscount > 1)
        {
            this.discountCostContainer.gameObject.SetActive(true);
            this.selectedItemTotalPurchaseCost /= this.bazaarPurchaseDiscount;
            this.purchaseDiscountCostText.text = this.selectedItemTotalPurchaseCost.ToString("n0");
            this.afterDiscountResourceImage.sprite = CustomFunctions.GetResourceSprite(selectedPurchaseItemSlot.data.resourceCostType);
        }
        else
        {
            this.discountCostContainer.gameObject.SetActive(false);
        }
        this.totalCostResourceImage.sprite = CustomFunctions.GetResourceSprite(selectedPurchaseItemSlot.data.resourceCostType);
        this.purchaseTotalCostText.text = this.selectedItemTotalPurchaseCost.ToString("n0");
    }

    public void UpdateTradeTimers()
    {
        this.availableTradeResetsText.text = GM.player.bazaar.tradeResets.ToString("n0");
        // Both countdowns are divided by workerEffect for display: 3,600 s left at an effect of
        // 1.5 shows as 2,400 s.
        this.nextTradeResetTimeText.text = DisplayConversions.FormatTime_D_H_M_S(this.GM.player.bazaar.tradeResetTimer / this.workerEffect, 2); ;
        this.allTradeResetTimeLeftText.text = DisplayConversions.FormatTime_D_H_M_S(this.GM.player.bazaar.tradeResetAllTimer / this.workerEffect, 2); ;
    }

    public void UpdateUpgradesBox()
    {
        int upgradePointsAvailable = this.GM.player.bazaar.CalculateAvailableUpgradePoints(this.GM, bazaarFeature);
        // Pads the level list to eight entries so every index read below exists.
        while (this.GM.player.bazaar.upgradeLevels.Count < 8)
        {
            this.GM.player.bazaar.upgradeLevels.Add(0);
        }

        // Each button is enabled when its point cost fits within the available points.
        for (int i = 0; i < 8; i++)
        {
            int cost = CalculateUpgradesUpgradePointCost(GM.player.bazaar.upgradeLevels[i]);
            this.upgradeCostText[i].text = cost.ToString("n0");

            if (cost > upgradePointsAvailable)
            {
                this.upgradeButtons[i].interactable = false;
            }
            else
            {
                this.upgradeButtons[i].interactable = true;
            }
        }

        this.upgradeBonusText[0].text = DisplayConversions.ConvertToXmultDisplay(this.GM.player.bazaar.GetUpgradeValue(0, false), 1) + " -> " + DisplayConversions.ConvertToXmultDisplay(this.GM.player.bazaar.GetUpgradeValue(0, true), 1);
        this.upgradeBonusText[1].text = DisplayConversions.ConvertToXmultDisplay(this.GM.player.bazaar.GetUpgradeValue(1, false), 1) + " -> " + DisplayConversions.ConvertToXmultDisplay(this.GM.player.bazaar.GetUpgradeValue(1, true), 1);
        // Upgrade 2 is shown as the stock reset duration now and after the next level.
        this.upgradeBonusText[2].text = DisplayConversions.FormatTime_D_H_M_S(GM.player.bazaar.CalculateStockResetTime(this.GM, false), 2) + " -> " + DisplayConversions.FormatTime_D_H_M_S(GM.player.bazaar.CalculateStockResetTime(this.GM, true), 2);
        this.upgradeBonusText[3].text = DisplayConversions.ConvertToXmultDisplay(this.GM.player.bazaar.GetUpgradeValue(3, false), 1) + " -> " + DisplayConversions.ConvertToXmultDisplay(this.GM.player.bazaar.GetUpgradeValue(3, true), 1);
        this.upgradeBonusText[4].text = DisplayConversions.ConvertToXmultDisplay(this.GM.player.bazaar.GetUpgradeValue(4, false), 1) + " -> " + DisplayConversions.ConvertToXmultDisplay(this.GM.player.bazaar.GetUpgradeValue(4, true), 1);
        double currentValue = GM.player.bazaar.GetUpgradeValue(5, false);
        double nextValue = GM.player.bazaar.GetUpgradeValue(5, true);
        // Upgrade 5 stops at a value of 14 and upgrade 7 at 20. At the cap, the button the loop
        // above enabled is disabled again and the cost reads "-".
        if (currentValue >= 14)
        {
            this.upgradeBonusText[5].text = "14 (MAX)";
            this.upgradeButtons[5].interactable = false;
            this.upgradeCostText[5].text = "-";
        }
        else
        {
            this.upgradeBonusText[5].text = currentValue.ToString() + " -> " + nextValue.ToString();
        }



        this.upgradeBonusText[6].text = DisplayConversions.ConvertToXmultDisplay(this.GM.player.bazaar.GetUpgradeValue(6, false), 2) + " -> " + DisplayConversions.ConvertToXmultDisplay(this.GM.player.bazaar.GetUpgradeValue(6, true), 2);

        if (this.GM.player.bazaar.GetUpgradeValue(7, false) >= 20)
        {
            this.upgradeBonusText[7].text = "20 (MAX)";
            this.upgradeButtons[7].interactable = false;
            this.upgradeCostText[7].text = "-";
        }
        else
        {
            this.upgradeBonusText[7].text = "+" + this.GM.player.bazaar.GetUpgradeValue(7, false).ToString() + " -> +" + this.GM.player.bazaar.GetUpgradeValue(7, true).ToString();
        }
    }

    public void UpdateUpgradePointPurchaseBox()
    {
        //check things and enable/disable buttons
        double price = CalculateUpgradePointCost(0);
        // Each of the four price rows uses CalculateUpgradePointCost and enables its button only
        // when the matching balance covers the price, the same checks BuyUpgradePoint makes.
        upgradePointCostText[0].text = DisplayConversions.ConvertNumberForDisplay(price);
        if (this.marketplaceCredits.amount >= price)
        {
            this.upgradePointButton[0].interactable = true;
        }
        else
        {
            this.upgradePointButton[0].interactable = false;
        }


        price = CalculateUpgradePointCost(1);
        upgradePointCostText[1].text = DisplayConversions.ConvertNumberForDisplay(price);
        if (GM.player.CanAffordResource(new Resource(ResourceType.mullets, price)))
        {
            this.upgradePointButton[1].interactable = true;
        }
        else
        {
            this.upgradePointButton[1].interactable = false;
        }


        price = CalculateUpgradePointCost(2);
        upgradePointCostText[2].text = DisplayConversions.ConvertNumberForDisplay(price);
        if (GM.player.CanAffordResource(new Resource(ResourceType.platinumMullets, price)))
        {
            this.upgradePointButton[2].interactable = true;
        }
        else
        {
            this.upgradePointButton[2].interactable = false;
        }

        price = CalculateUpgradePointCost(3);
        upgradePointCostText[3].text = DisplayConversions.ConvertNumberForDisplay(price);

        if (GM.player.CanAffordResource(new Resource(ResourceType.dragonMullets, price)))
        {
            this.upgradePointButton[3].interactable = true;    
        }
        else
        {
            this.upgradePointButton[3].interactable = false;
        }
    }

    public void UpdateUpgradePoints()
    {
        // Recomputed from the bazaar's own calculation, which uses the current feature level.
        this.upgradePoints = this.GM.player.bazaar.CalculateAvailableUpgradePoints(GM, bazaarFeature);
    }

    public void ValidateAmountEntered()
    {
        // Code 0 matches none of ChangeQuantityButton's button codes, so the typed text is only
        // parsed and clamped.
        switch (this.bazaarMode)
        {
            case BazaarMode.dispose:
            case BazaarMode.purchase:
                ChangeQuantityButton(0);
                break;
        }
    }
}

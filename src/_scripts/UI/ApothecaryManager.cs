/*
 * Runs the apothecary screen of the marketplace. It moves consumables between the player's
 * inventory, the apothecary's store stock, its storage and the distiller and brewer machines, and
 * it charges or pays marketplace credits for each step. Update keeps three separate timers: a
 * one-second tick that refreshes the shown numbers and advances the machines, a tick of about 30.7
 * seconds that recomputes the cached bonuses and upgrade points, and a tick of about 300 seconds
 * that pays worker and hero income and takes storage fees. SetupOnStartup must run once GM is set,
 * because it fills marketplaceCredits, apothecaryFeature and apothecaryParty, which many methods
 * read. Each subscreen keeps its selection in shared fields. ChangeQuantityButton clamps those
 * fields, and the action methods (PurchaseItem, DonateItem, TransferItemToOrFromStorage,
 * LoadDistiller, StartBrewing) then use them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/// <summary>
/// The active subscreen. none is the main screen, where the large button panel shows. SetScreen
/// reads the old value to run its exit actions and the new value to run its enter actions.
/// </summary>
public enum ApothecaryMode { none, purchase, donate, storage, brew, distill, database, upgrades }

/// <summary>
/// The display methods index the slot arrays from 0 up to a fixed page size (18, 20 or 50). Each
/// container in the scene must therefore hold at least that many slot children, or the loops go
/// past the end of the arrays.
/// </summary>
public class ApothecaryManager : MonoBehaviour
{
	public GameManager GM;
	/// <summary>
	/// Counts seconds toward payTickPeriod. Unlike the other two timers it is reduced by the period
	/// instead of being set to zero, so time beyond the period carries into the next payment.
	/// </summary>
	public float payTickTime = 0f;
	public ApothecaryMode apothecaryMode = ApothecaryMode.none;
	/// <summary>
	/// The tick passes this fixed period to DistillStuff and BrewStuff. DecrementRestockTime gets
	/// the real time that has built up, which may be slightly over one second.
	/// </summary>
	public readonly float apothecaryTickPeriod = 1f;
	/// <summary>
	/// Starts above zero, so the first one-second tick arrives after about 0.828 seconds.
	/// BuyUpgradePoint sets it to 0.999 so the tick fires as soon as another millisecond builds up.
	/// </summary>
	public float apothecaryTickTime = 0.172f;
	/// <summary>
	/// The bonus and upgrade-point refresh period. Because bonusTickTime starts at 3.6, the first
	/// refresh comes after about 27.1 seconds.
	/// </summary>
	public readonly float bonusTickPeriod = 30.7f;
	public float bonusTickTime = 3.6f;
	/// <summary>
	/// The same duration goes to both ProcessHeroWorkerCreditPay and CalculateStorageCharge. Each
	/// payment is therefore 300.2/3600 of the hourly income, and each fee is 300.2/86400 of the
	/// daily storage rate.
	/// </summary>
	public readonly float payTickPeriod = 300.2f;

	[Header ("Apothecary XP Bar / Feature")]
	public GameFeature apothecaryFeature;
	/// <summary>
	/// The heroes in this party add hourly income in ProcessHeroWorkerCreditPay and feed the party
	/// and talent multipliers in UpdateBonuses.
	/// </summary>
	public Party apothecaryParty;
	public Slider apothecaryXpBar;
	public TextMeshProUGUI apothecaryLevelText;
	public Image apothecaryLevelImage;
	public List <Image> bonusIcons;
	public TextMeshProUGUI workerText;
	/// <summary>
	/// A cached count from CalculateAvailableUpgradePoints, refreshed by UpdateUpgradePoints and
	/// shown on the one-second tick. BuyUpgrade and UpdateUpgradesBox compute the count again
	/// instead of trusting this cache.
	/// </summary>
	public int upgradePoints;
	/// <summary>
	/// The Resource that GM.player.GetResource returns. The credits gained and spent in this class
	/// all go through it.
	/// </summary>
	public Resource marketplaceCredits;
	/// <summary>
	/// Written by UpdateStoragePerHourCost with the fee for 3600 seconds of storage.
	/// </summary>
	public TextMeshProUGUI storageCostPerHourText;
	/// <summary>
	/// Written by ProcessHeroWorkerCreditPay when it runs in check-only mode.
	/// </summary>
	public TextMeshProUGUI incomeCostPerHourText;

	[Header ("Subscreens")]
	public Transform purchaseSubscreen;
	public Transform donateSubscreen;
	public Transform storageSubscreen;
	public Transform brewSubscreen;
	public Transform distillSubscreen;
	public Transform databaseSubscreen;
	public Transform upgradesSubscreen;

	[Header ("Buttons")]
	public Transform largeButtonPanel;
	public Transform smallButtonPanel;
	public Button purchaseButton;
	public Button storageButton;
	public Button donateButton;
	public Button brewButton;
	public Button distillButton;
	public Button databaseButton;
	public Button upgradesButton;

	[Header ("Global Text")]
	public TextMeshProUGUI apothecaryChatText;
	public TextMeshProUGUI creditAmountText;
	public TextMeshProUGUI upgradePointsText;

	[Header ("Purchase Screen")]
	public Transform storeSellSlotContainer;
	public StoreSellSlot[] storeSellSlots;
	/// <summary>
	/// The highlighted slot in the store grid. selectedPurchaseItemSlot is the detail slot that
	/// holds a copy of it via CopySlot, and its data, cost and itemQty are what the purchase math
	/// reads.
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
	public Transform purchasePageButtonContainer;
	/// <summary>
	/// Page numbers start at 1. The display methods turn a page into a start index of (page - 1) *
	/// pageSize, so page 2 of an 18-slot grid starts at stock index 18.
	/// </summary>
	public int purchasePage = 1;
	/// <summary>
	/// This field, inventorySpaceAvailable and howMuchRoomForNewItems are outputs of
	/// CalculateInventorySpaceAvailable. They hold whatever the last call computed, for whichever
	/// item that call was made.
	/// </summary>
	public int currentlyHeldAmount;
	public int inventorySpaceAvailable;
	public int howMuchRoomForNewItems;
	/// <summary>
	/// The mullet total of the current purchase after UpdateTotalPurchaseCost applies any discount.
	/// PurchaseItem spends this amount.
	/// </summary>
	public double selectedItemTotalPurchaseCost;
	/// <summary>
	/// Set by SelectItem and ChangeQuantityButton, and kept within both the store quantity and the
	/// inventory space.
	/// </summary>
	public int quantitySelectedForPurchase;

	[Header ("Storage Screen")]
	public Transform storageBoxContainer;
	public InventorySlot[] storageDisplayBoxes;
	public GameObject storageInfoTipImage;
	public Transform inventoryStorageDisplayContainer;
	public InventorySlot[] inventoryStorageDisplayBoxes;
	public InventorySlot selectedStorageItemSlot;
	public TextMeshProUGUI storageInvRoomText;
	/// <summary>
	/// The highlighted grid slot, either an inventory item or a stored item.
	/// selectedStorageItemSlot is its copy in the detail area.
	/// </summary>
	public InventorySlot selectedStorageGridSlot;
	public TMP_InputField transferItemAmountInput;
	public Button storeRetrieveButton;
	public TextMeshProUGUI storeRetreiveButtonText;
	public Transform storagePageButtonContainer;
	public Transform invStoragePageButtonContainer;
	public int storageInventoryPage = 1;
	public int storagePage = 1;
	/// <summary>
	/// Set by both SelectItemToSendToStorage and SelectItemToRetrieveFromStorage, whichever
	/// direction was chosen.
	/// </summary>
	public Item selectedItemToSendToStorage;
	/// <summary>
	/// One quantity serves both directions. The storage button's label ("Store" or "Retrieve")
	/// decides how ChangeQuantityButton clamps it and what TransferItemToOrFromStorage does.
	/// </summary>
	public int quantitySelectedForStorageOrRetrieval;
	/// <summary>
	/// The storage capacity left for the selected item, from
	/// GM.player.apothecary.HowManyCanBeStored.
	/// </summary>
	public int howManyCanBeStored;

	[Header ("Donate Screen")]
	public Transform donateSlotContainer;
	public StoreSellSlot[] donateInventorySlots;
	public StoreSellSlot selectedDonateGridSlot;
	public StoreSellSlot selectedDonateItemSlot;
	public TMP_InputField donateItemAmountInput;
	public TextMeshProUGUI donateTotalCreditText;
	public Button donateItemButton;
	public Transform totalCreditContainer;
	public Transform pageButtonContainer;
	public int donationPage = 1;
	public int quantitySelectedForDonation;
	/// <summary>
	/// Per-item donate credit times quantity. AwardCredits adds it unchanged in donate mode.
	/// </summary>
	public double selectedItemTotalDonateCredit;
	public int numberOfDonateInventoryPages;

	[Header ("Distiller Screen")]
	public DistillerSlot[] distillerSlots;
	public Transform distillerInventoryContainer;
	public InventorySlot[] inventoryDistillerDisplayBoxes;
	public InventorySlot selectedDistillerItemSlot;
	public InventorySlot selectedDistillerGridSlot;
	public Transform distillerPageButtonContainer;
	public Transform loadDistillerPanel;
	public Transform dilutesToBox;
	public TextMeshProUGUI distillsToLabelText;
	public InventorySlot distillsToSlot;
	public Transform totalCostBox;
	public TextMeshProUGUI quantityAvailableForDistillingText;
	public TMP_InputField distillerItemAmountInput;
	public TextMeshProUGUI distillCreditCostText;
	public TextMeshProUGUI distillingQuantityExpectedText;
	public TextMeshProUGUI distillingDurationExpectedText;
	public TextMeshProUGUI distillingAlertText;
	public TextMeshProUGUI distillingAlertText2;
	public Button concentrateButton;
	public Button diluteButton;
	public Button loadDistillerButton;
	public Button cancelDistillerLoadButton;
	public int distillerPage = 1;
	/// <summary>
	/// Kept within the selected stack's quantity by ChangeQuantityButton. It drives the cost,
	/// duration and output previews and the amount that LoadDistiller loads.
	/// </summary>
	public int quantitySelectedForDistilling = 1;
	/// <summary>
	/// The selected source item's acquisition record. SetDilutesToBox reads it to decide whether a
	/// dilution target is shown as known.
	/// </summary>
	public PlayerItemData selectedDistillItemPlayerItemData;
	/// <summary>
	/// Flipped by SetConcentrateOrDilute. When true the selection converts to data.concentratesTo
	/// and the cost includes the 1.42 factor. When false it converts to data.dilutesTo.
	/// </summary>
	public bool concentrating = false;
	/// <summary>
	/// Total credits that LoadDistiller spends, set by UpdateTotalDistillingCost.
	/// </summary>
	public double selectedItemTotalDistillCost;

	[Header ("Brewing Screen")]
	public BrewerSlot[] brewingSlots;
	public Transform brewingItemSelectionContainer;
	public InventorySlot[] brewingItemSelectionDisplayBoxes;
	public Transform brewingPageButtonContainer;
	public Transform selectBrewItemPanel;
	public Transform selectBrewItemInfoPanel;
	public TMP_InputField brewItemAmountInput;
	public TextMeshProUGUI brewingCreditCostText;
	/// <summary>
	/// Brewed quantity. StartBrewing needs this many units of every ingredient and pays the
	/// per-unit credit cost this many times.
	/// </summary>
	public int quantitySelectedForBrewing = 1;
	public int brewPage = 1;
	/// <summary>
	/// The upper clamp for the brew quantity. ShowBrewItemInfoPanel resets it to 999999, and
	/// UpdateBrewIngredientAmounts lowers it to the smallest held ingredient stack, or to 0 when an
	/// ingredient is not held.
	/// </summary>
	public int maxBrewable = 999999;
	public ItemData selectedBrewItemData;
	/// <summary>
	/// The brewer chosen by ShowBrewSelectItemPanel. StartBrewing starts the brew on this slot.
	/// </summary>
	public BrewerSlot selectedBrewerSlot;
	public Image brewInfoItemImage;
	public TextMeshProUGUI brewInfoItemNameText;
	public TextMeshProUGUI brewInfoItemDescText;
	public TextMeshProUGUI brewInfoAmountInInventoryText;
	public TextMeshProUGUI brewInfoAmountInAdventureBagText;
	public TextMeshProUGUI brewInfoAmountInStorageText;
	public TextMeshProUGUI prevBrewedText;
	public TextMeshProUGUI brewInfoEffectText;
	public TextMeshProUGUI brewInfoTargetTypeText;
	public TextMeshProUGUI brewInfoTargetsText;
	public TextMeshProUGUI brewInfoUseDelayText;
	public TextMeshProUGUI brewInfoConsumeChanceText;
	public InventorySlot[] requiredBrewIngredients;
	public TextMeshProUGUI timeRequiredToBrew;
	public Button startBrewingButton;
	/// <summary>
	/// Starts at 1 until UpdateBonuses writes it. It scales the brewing times shown in the brew
	/// panel.
	/// </summary>
	public double apothecaryBrewSpeedBonus = 1;

	[Header ("Database Screen")]
	public Transform databaseItemContainer;
	public InventorySlot[] databaseDisplayBoxes;
	public Transform databasePageButtonContainer;
	public int databasePage = 1;

	public Transform itemEntryContainer;
	public Image itemImage;
	public TextMeshProUGUI itemNameText;
	public TextMeshProUGUI itemDescText;
	public TextMeshProUGUI amountInInventoryText;
	public TextMeshProUGUI amountInAdventureBagText;
	public TextMeshProUGUI amountInStorageText;
	public TextMeshProUGUI effectText;
	public TextMeshProUGUI targetTypeText;
	public TextMeshProUGUI targetsText;
	public TextMeshProUGUI useDelayText;
	public TextMeshProUGUI consumeChanceText;
	public TextMeshProUGUI combatGainedtext;
	public TextMeshProUGUI purchaseGainedtext;
	public TextMeshProUGUI concentrateGainedtext;
	public TextMeshProUGUI diluteGainedtext;
	public TextMeshProUGUI brewGainedtext;
	public TextMeshProUGUI otherGainedtext;
	public Transform brewContainer;
	public InventorySlot[] brewIngredientBoxes;
	public TextMeshProUGUI brewTimeText;
	public Image foundInOverworld;
	public Image foundInDungeon;
	public Image foundInSecret;
	public Image foundInTunnel;
	public Image foundInInfinity;
	public Transform concentrateBox;
	public InventorySlot concentrateToSlot;
	public TextMeshProUGUI concentrateTimeText;
	public Transform diluteBox;
	public InventorySlot diluteToSlot;
	public TextMeshProUGUI diluteTimeText;

	[Header ("Upgrade Screen")]
	public TextMeshProUGUI[] upgradePointCostText;
	public Button[] upgradePointButton;
	public TextMeshProUGUI upgradePointsLabel;
	public TextMeshProUGUI[] upgradeBonusText;
	public TextMeshProUGUI[] upgradeCostText;
	public Button[] upgradeButtons;

	[Header ("Cached Upgrades")]
	public double apothecaryCreditBonus = 0;
	public double apothecaryDistillSpeedBonus = 0;
	public double apothecaryDistillEffBonus = 0;
	public double apothecaryStorageCostBonus = 0;
	/// <summary>
	/// A divisor on prices: a value of 1 or less shows no discount box, and 1.25 turns a 200-mullet
	/// total into 160.
	/// </summary>
	public double apothecaryPurchaseDiscount = 0;

	/// <summary>
	/// These four flags are cleared at the start of each DistillStuff or BrewStuff pass and set
	/// when any one slot matches.
	/// </summary>
	public bool completeDistilling;
	public bool vacantDistilling;
	public bool completeBrewing;
	public bool vacantBrewing;

	/// <summary>
	/// The sprite the database shows for items the player has never acquired.
	/// </summary>
	public Sprite questionMark;

	/// <summary>
	/// Unity calls this once, and SetScreen calls it again whenever the old or new mode is none, so
	/// it also resets the screen to the main view. It hides every subscreen at once (duration 0),
	/// shows the large button panel and hides the widgets that depend on a selection.
	/// </summary>
	void Start ()
	{
		// hide all sub UI elements
		CustomFunctions.HideObject(purchaseSubscreen.gameObject, 0);
		CustomFunctions.HideObject(donateSubscreen.gameObject, 0);
		CustomFunctions.HideObject(storageSubscreen.gameObject, 0);
		CustomFunctions.HideObject(brewSubscreen.gameObject, 0);
		CustomFunctions.HideObject(distillSubscreen.gameObject, 0);
		CustomFunctions.HideObject(databaseSubscreen.gameObject, 0);
		CustomFunctions.HideObject(upgradesSubscreen.gameObject, 0);
		CustomFunctions.HideObject(smallButtonPanel.gameObject, 0);
		CustomFunctions.ShowObject(largeButtonPanel.gameObject, 0);

		// hide mode panel items
		selectedPurchaseItemSlot.gameObject.SetActive(false);
		purchaseItemAmountInput.gameObject.SetActive(false);
		totalCostContainer.gameObject.SetActive(false);
		discountCostContainer.gameObject.SetActive(false);
		inventorySpaceLeftText.text = "";
		selectedDonateItemSlot.gameObject.SetActive(false);
		donateItemAmountInput.gameObject.SetActive(false);
		totalCreditContainer.gameObject.SetActive(false);
		selectedStorageItemSlot.gameObject.SetActive(false);
		transferItemAmountInput.gameObject.SetActive(false);
		storageInvRoomText.text = "";

		// cache slot reference
		storeSellSlots = storeSellSlotContainer.GetComponentsInChildren <StoreSellSlot> ();
		donateInventorySlots = donateSlotContainer.GetComponentsInChildren <StoreSellSlot> ();
		storageDisplayBoxes = storageBoxContainer.GetComponentsInChildren <InventorySlot> ();
		inventoryStorageDisplayBoxes = inventoryStorageDisplayContainer.GetComponentsInChildren <InventorySlot> ();
		inventoryDistillerDisplayBoxes = distillerInventoryContainer.GetComponentsInChildren <InventorySlot> ();
		brewingItemSelectionDisplayBoxes = brewingItemSelectionContainer.GetComponentsInChildren <InventorySlot> ();
		databaseDisplayBoxes = databaseItemContainer.GetComponentsInChildren <InventorySlot> ();
	}

	/// <summary>
	/// Restocks through the apothecary model and redraws the grid. On the purchase screen it also
	/// clears the detail selection, whose copied quantity and price came from the old stock.
	/// </summary>
	public void DebugRestockStore ()
	{
		GM.player.apothecary.RestockStore (GM);
		UpdateStoreStock ();
		if (apothecaryMode == ApothecaryMode.purchase)
			CancelButton ();
	}

	void Update ()
	{
		// Nothing builds up while the game is paused or the feature is locked, so the timers
		// resume from their old values afterwards.
		if (!GM.gameIsRunning)
			return;

		if (!apothecaryFeature.unlocked)
			return;

		// tick increment
		apothecaryTickTime += Time.deltaTime;
		bonusTickTime += Time.deltaTime;
		payTickTime += Time.deltaTime;

		// The one-second tick. It refreshes the texts and the XP bar, then advances every
		// distiller and brewer.
		if (apothecaryTickTime >= apothecaryTickPeriod) {
			// Passes the time that has actually built up, for example 1.016 seconds, so the
			// restock countdown does not lose frame time.
			GM.player.apothecary.DecrementRestockTime(apothecaryTickTime, GM);

			// update UI displayed numbers
			creditAmountText.text = DisplayConversions.ConvertNumberForDisplay (marketplaceCredits.amount);
			upgradePointsText.text = DisplayConversions.ConvertNumberForDisplay (upgradePoints);
			upgradePointsLabel.text = upgradePointsText.text;
			if (apothecaryMode == ApothecaryMode.purchase)
				storeRestockText.text = "Stock refreshes in " + DisplayConversions.FormatTime_D_H_M_S (GM.player.apothecary.stockResetTimer, 2);
			// update XP bar
			UpdateFeatureXpBar ();
			// check distillers and brewers
			DistillStuff (apothecaryTickPeriod);
			BrewStuff (apothecaryTickPeriod);

			apothecaryTickTime = 0;
		}
		// Recomputes the multipliers and the cached upgrade points so that changes in the party,
		// talents or global modifiers show up within about 31 seconds.
		if (bonusTickTime >= bonusTickPeriod) {
			UpdateBonuses ();
			UpdateUpgradePoints ();
			bonusTickTime = 0;
		}

		// charge storage fees
		if (payTickTime >= payTickPeriod) {
			ProcessHeroWorkerCreditPay (payTickPeriod);
			marketplaceCredits.Spend (CalculateStorageCharge (payTickPeriod));
			GM.cheevManager.CheckCheevProgress (5150, 0);
			payTickTime -= payTickPeriod;
		}
	}

	/// <summary>
	/// display a bunch of stuff from an outside manager
	/// </summary>
	public void SetupOnStartup ()
	{
		marketplaceCredits = GM.player.GetResource (ResourceType.marketplaceCredits);
		apothecaryMode = ApothecaryMode.none;
		apothecaryFeature = GM.player.GetFeature (Feature.apothecary);
		apothecaryParty = GM.heroManager.GetParty (Activities.apothecary);
		upgradePoints = GM.player.apothecary.CalculateAvailableUpgradePoints(GM, apothecaryFeature);
		UpdateWorkerText ();
		UpdateFeatureXpBar ();
		UpdateBonuses ();
		// populate distiller slots
		if (GM.player.apothecary.HowManyUnlockedDistillers () == 0)
			GM.player.apothecary.UnlockNextDistiller(GM);
		// One running index pairs model entries with UI slots, so each slot array needs at least
		// as many entries as its model list.
		var q = 0;
		foreach (Distiller distiller in GM.player.apothecary.distillers) {
			distillerSlots[q].LoadDistiller(distiller);
			q++;
		}
		// populate brewer slots
		q = 0;
		foreach (Brewer brewer in GM.player.apothecary.brewers) {
			brewingSlots[q].LoadBrewer (brewer);
			q++;
		}
		// Runs in check-only mode just to write the hourly income text. The returned value and its
		// string are thrown away.
		ProcessHeroWorkerCreditPay (3600f, true).ToString ("n0");
		UpdateStoragePerHourCost ();
	}

	/// <summary>
	/// hire/fire worker bros here
	/// </summary>
	public void AdjustWorkers (int amount)
	{
		// hire a bro
		if (amount == 1) {
			if (GM.player.GetAvailableWorkers (GM) > 0) {
				apothecaryFeature.assignedWorkers++;
			}
		}
		// fire a bro
		else if (amount == -1) {
			if (apothecaryFeature.assignedWorkers > 0) {
				apothecaryFeature.assignedWorkers--;
			}
		}
		workerText.text = apothecaryFeature.assignedWorkers.ToString ("n0");
		GM.UpdateWorkerHeaderText ();
		ProcessHeroWorkerCreditPay (3600f, true).ToString ("n0");
	}

	/// <summary>
	/// Award pickup, fill bar
	/// </summary>
	public void AwardCredits (double amount)
	{
		switch (apothecaryMode) {
		case ApothecaryMode.donate:
			marketplaceCredits.Gain (amount, GM);
			break;
		case ApothecaryMode.purchase:
			marketplaceCredits.Gain (amount * apothecaryCreditBonus, GM);
			break;
		}

		GM.cheevManager.CheckCheevProgress (5140, 0);
		creditAmountText.text = DisplayConversions.ConvertNumberForDisplay (marketplaceCredits.amount);
	}

	/// <summary>
	/// Advances each brewer slot by the duration, then flags a slot as vacant when nothing is being
	/// brewed (item id 0), or as complete when a positive order total has been reached exactly.
	/// </summary>
	public void BrewStuff (float duration)
	{
		completeBrewing = false;
		vacantBrewing = false;
		foreach (BrewerSlot brewer in brewingSlots) {
			brewer.Brew (duration);
			if (brewer.brewer.itemBrewing == 0) {
				vacantBrewing = true;
			} else if (brewer.brewer.totalToBrew > 0 && brewer.brewer.brewedQty == brewer.brewer.totalToBrew) {
				completeBrewing = true;
			}
		}
	}

	/// <summary>
	/// Increase locked upgrade levels, update calc cost and print to screen
	/// </summary>
	public void BuyUpgrade (int which)
	{
		var upCost = CalculateUpgradesUpgradePointCost (GM.player.apothecary.upgradeLevels [which]);
		// check for available upgrade points
		if (GM.player.apothecary.CalculateAvailableUpgradePoints(GM, apothecaryFeature) >= upCost) {
			GM.player.apothecary.UpgradeApothecary (which);

			UpdateUpgradePoints ();
			UpdateUpgradesBox ();
			UpdateBonuses ();

			upgradePointsText.text = DisplayConversions.ConvertNumberForDisplay (upgradePoints);
			upgradePointsLabel.text = upgradePointsText.text;
		}
	}

	/// <summary>
	/// Increase upgrade points stat until no more credits, update calc cost and print to screen
	/// </summary>
	public void BuyUpgradePoint (int which)
	{
		var pCost = CalculateUpgradePointCost (which);
		switch (which) {
		case 0: // credits
			if (marketplaceCredits.amount >= pCost) {
				GM.PopUpBox ("You bought an upgrade point for " + pCost.ToString ("n0") + " apothecary credits!", 3, GM.marketplaceGroup, 1, "Icons/UI/apothecary/upgradePointsIcon");
				marketplaceCredits.Spend (pCost);
			} else {
				GM.PopUpBox ("You can't afford that upgrade!", 3, GM.marketplaceGroup, 2, "Icons/UI/exclamation");
				return;
			}
			break;
		case 1: // mullets
			if (GM.player.CanAffordResource (new Resource (ResourceType.mullets, pCost))) {
				GM.PopUpBox ("You bought an upgrade point for " + pCost.ToString ("n0") + " mullets!", 3, GM.marketplaceGroup, 1, "Icons/UI/apothecary/upgradePointsIcon");
				GM.player.SpendResource (ResourceType.mullets, pCost);
			} else {
				GM.PopUpBox ("You can't afford that upgrade!", 3, GM.marketplaceGroup, 2, "Icons/UI/exclamation");
				return;
			}
			break;
		case 2: // platinum mullets
			if (GM.player.CanAffordResource (new Resource (ResourceType.platinumMullets, pCost))) {
				GM.PopUpBox ("You bought an upgrade point for " + pCost.ToString ("n0") + " platinum mullets!", 3, GM.marketplaceGroup, 1, "Icons/UI/apothecary/upgradePointsIcon");
				GM.player.SpendResource (ResourceType.platinumMullets, pCost);
			} else {
				GM.PopUpBox ("You can't afford that upgrade!", 3, GM.marketplaceGroup, 2, "Icons/UI/exclamation");
				return;
			}
			break;
		case 3: // dragon mullets
			if (GM.player.CanAffordResource (new Resource (ResourceType.dragonMullets, pCost))) {
				GM.PopUpBox ("You bought an upgrade point for " + pCost.ToString ("n0") + " dragon mullets!", 3, GM.marketplaceGroup, 1, "Icons/UI/apothecary/upgradePointsIcon");
				GM.player.SpendResource (ResourceType.dragonMullets, pCost);
			} else {
				GM.PopUpBox ("You can't afford that upgrade!", 3, GM.marketplaceGroup, 2, "Icons/UI/exclamation");
				return;
			}
			break;
		}
		GM.player.apothecary.BuyUpgradePoint (which);

		UpdateUpgradePointPurchaseBox ();
		UpdateUpgradePoints ();
		UpdateUpgradesBox ();

		// Pushes the one-second tick to fire on the next frame, so the credit and point texts show
		// the new balance right away.
		apothecaryTickTime = 0.999f;
	}

	/// <summary>
	/// cost to produce
	/// </summary>
	public double CalculateBrewCost (ItemData data)
	{
		return Math.Pow (data.baseValue, 0.83) / 12 / GM.player.UpdateSpecificGlobalModifier (GlobalModTypes.apothecaryBrewCost, GM).calcMultValue;
	}

	/// <summary>
	/// cost to produce
	/// </summary>
	public double CalculateDistillCost (ItemData data, bool concentrate)
	{
		var cost = Math.Pow (data.baseValue, 0.8) / 122;
		if (concentrate)
			cost *= 1.42;
		return cost;
	}

	/// <summary>
	/// used to determine inventory stack room based on store item
	/// </summary>
	public void CalculateInventorySpaceAvailable (int itemID)
	{
		var maxStack = GM.player.GetMaxStackSize (ItemType.consumable, false);
		// find inv item that may be present
		var theItem = GM.inventoryScript.GetSpecificItemFromInventory (itemID, ItemType.consumable);
		var maxItems = GM.player.GetMaxItemSlots (ItemType.consumable, false);
		var slotsUsed = GM.player.consumableInventory.Count;
		howMuchRoomForNewItems = maxItems - slotsUsed;
		// item slots open, but none of the item held
		if (theItem == null && howMuchRoomForNewItems > 0) {
			inventorySpaceAvailable = maxStack;
			currentlyHeldAmount = 0;
		} else if (theItem != null) {
			inventorySpaceAvailable = maxStack - theItem.quantity;
			currentlyHeldAmount = theItem.quantity;
		}
		// no item slots open, none of this item held
		else {
			inventorySpaceAvailable = 0;
			currentlyHeldAmount = 0;
		}
	}

	/// <summary>
	/// storage cost based on items stored
	/// </summary>
	public double CalculateStorageCharge (float duration)
	{
		var baseRate = 1f * apothecaryStorageCostBonus;
		var dayMult = duration / 86400f;
		return baseRate * dayMult * GM.player.apothecary.HowManyInStorage ();
	}

	/// <summary>
	/// gets the cost of an upgrade point
	/// </summary>
	public double CalculateUpgradePointCost (int which)
	{
		int bought = GM.player.apothecary.boughtUpgradePoints [which];
		double cost = 0;
		switch (which) {
		case 0: // credits
			cost = 1000 + (bought * 1000); // 1000 + 1000 * bought;
			break;
		case 1: // mullets
			cost = 1000 * Math.Pow (2, bought); // 1000 * (2^)bought;
			break;
		case 2: // plat mullets
			cost = 50 * Math.Pow (2, bought); // 50 * (2^)bought;
			break;
		case 3: // dragon mullets
			cost = 5 * Math.Pow (2, bought); // 5 * (2^)bought;
			break;
		}
		return cost;
	}

	/// <summary>
	/// gets the cost of an upgrade
	/// </summary>
	public int CalculateUpgradesUpgradePointCost (int currentLevel)
	{
		return (1 + Convert.ToInt32 (Math.Floor (currentLevel / 10d)));
	}

	/// <summary>
	/// Back out of a subscreen to the main Apothecary screen
	/// </summary>
	public void CancelButton ()
	{
		switch (apothecaryMode) {
		case ApothecaryMode.purchase:
            selectedPurchaseItemSlot.gameObject.SetActive(false);
            purchaseItemAmountInput.gameObject.SetActive(false);
			inventorySpaceLeftText.text = "";
			totalCostContainer.gameObject.SetActive(false);
			if (selectedPurchaseGridSlot != null)
				selectedPurchaseGridSlot.DeselectItem ();
			break;
		case ApothecaryMode.donate:
			selectedDonateItemSlot.gameObject.SetActive(false);
			donateItemAmountInput.gameObject.SetActive(false);
			totalCreditContainer.gameObject.SetActive(false);
			if (selectedDonateGridSlot != null)
				selectedDonateGridSlot.DeselectItem ();
			break;
		case ApothecaryMode.storage:
            selectedStorageItemSlot.gameObject.SetActive(false);
            transferItemAmountInput.gameObject.SetActive(false);
			if (selectedStorageGridSlot != null)
				selectedStorageGridSlot.DeselectItem ();
			storageInvRoomText.text = "";
			break;
		}
	}

	/// <summary>
	/// The page number is stored before the redraw because the display methods read the page field,
	/// not a parameter.
	/// </summary>
	public void ChangeDatabasePage (int page)
	{
		databasePage = page;
		DisplayConsumableDatabase ();
	}

	public void ChangeDistillerPage (int page)
	{
		distillerPage = page;
		DisplayInventoryForDistillerLoad ();
	}

	public void ChangeDonatePage (int page)
	{
		donationPage = page;
		DisplayInventoryForDonation ();
	}

	public void ChangePurchasePage (int page)
	{
		purchasePage = page;
		UpdateStoreStock ();
	}

	/// <summary>
	/// apply UX resultants of howmany store qty change
	/// </summary>
	public void ChangeQuantityButton (int button) // 0 = revalidate, 1 = 1 more, 10 = times 10, 99 = max
	{
		double howManyStr;
		int howMany;

		switch (apothecaryMode) {
		case ApothecaryMode.purchase:
			if (purchaseItemAmountInput.text == "")
				howManyStr = 0;
			else
				howManyStr = double.Parse (purchaseItemAmountInput.text);
			howMany = Convert.ToInt32 (howManyStr);

			if (button == 1) {
				howMany++;
			} else if (button == 10) {
				howMany *= 10;
			} else if (button == 99) {
				// if store qty < how many will fit
				if (selectedPurchaseItemSlot.itemQty < inventorySpaceAvailable) {
					howMany = selectedPurchaseItemSlot.itemQty;
				} 
				// we won't have room for all in store
				else
					howMany = inventorySpaceAvailable;
			}
			// special for purchase so we don't try to sell more than inventory slot will hold
			if (howMany > inventorySpaceAvailable)
				howMany = inventorySpaceAvailable;
			// clamp on high end
			if (howMany > selectedPurchaseItemSlot.itemQty)
				howMany = selectedPurchaseItemSlot.itemQty;

			purchaseItemAmountInput.SetTextWithoutNotify (howMany.ToString ("n0"));
			quantitySelectedForPurchase = howMany;

			UpdateTotalPurchaseCost ();
			UpdateAbilityToPurchase ();
			break;
		case ApothecaryMode.donate:
			if (donateItemAmountInput.text == "")
				howManyStr = 0;
			else
				howManyStr = double.Parse (donateItemAmountInput.text);
			howMany = Convert.ToInt32 (howManyStr);

			if (button == 1) {
				howMany++;
			} else if (button == 10) {
				howMany *= 10;
			} else if (button == 99) {
				howMany = selectedDonateItemSlot.itemQty;
			} else if (howMany > selectedDonateItemSlot.itemQty)
				howMany = selectedDonateItemSlot.itemQty;

			donateItemAmountInput.SetTextWithoutNotify (howMany.ToString ("n0"));
			quantitySelectedForDonation = howMany;

			UpdateDonationCreditTotalAmount ();
			break;
		case ApothecaryMode.storage:
			if (transferItemAmountInput.text == "")
				howManyStr = 0;
			else
				howManyStr = double.Parse (transferItemAmountInput.text);
			howMany = Convert.ToInt32 (howManyStr);

			if (button == 1) {
				howMany++;
			} else if (button == 10) {
				howMany *= 10;
			} else if (button == 99) {
				// The button label decides the direction. Storing is capped by the capacity left
				// in storage, and retrieving by the free inventory space computed when the stored
				// item was selected.
				if (storeRetreiveButtonText.text == "Store") {
					howMany = howManyCanBeStored;
				} else { // retrieve
					howMany = inventorySpaceAvailable;
				}
			}

			// clamp on high end
			if (storeRetreiveButtonText.text == "Store") {
				if (howMany > howManyCanBeStored)
					howMany = howManyCanBeStored;
			} else {
				if (howMany > inventorySpaceAvailable)
					howMany = inventorySpaceAvailable;
			}
			// Both directions are also capped by the quantity on the selected item.
			if (howMany > selectedStorageItemSlot.item.quantity)
				howMany = selectedStorageItemSlot.item.quantity;

			transferItemAmountInput.SetTextWithoutNotify (howMany.ToString ("n0"));
			quantitySelectedForStorageOrRetrieval = howMany;
			break;
		case ApothecaryMode.distill:
			if (distillerItemAmountInput.text == "")
				howManyStr = 0;
			else
				howManyStr = double.Parse (distillerItemAmountInput.text);
			howMany = Convert.ToInt32 (howManyStr);

			if (button == 1) {
				howMany++;
			} else if (button == 10) {
				howMany *= 10;
			} else if (button == 99) {
				howMany = selectedDistillerItemSlot.item.quantity;
			}
			if (howMany > selectedDistillerItemSlot.item.quantity)
				howMany = selectedDistillerItemSlot.item.quantity;

			distillerItemAmountInput.SetTextWithoutNotify (howMany.ToString ("n0"));
			quantitySelectedForDistilling = howMany;

			// SetDilutesToBox decides whether the conversion can happen, and its answer controls
			// whether the cost box is shown.
			var possible = SetDilutesToBox ();
			UpdateTotalDistillingCost (possible);
			UpdateExpectedDistillDuration ();
			UpdateExpectedDistillOutput ();
			break;
		case ApothecaryMode.brew:
			if (brewItemAmountInput.text == "")
				howManyStr = 0;
			else
				howManyStr = double.Parse (brewItemAmountInput.text);
			howMany = Convert.ToInt32 (howManyStr);

			if (button == 1) {
				howMany++;
			} else if (button == 10) {
				howMany *= 10;
			} else if (button == 99) {
				howMany = maxBrewable;
			}
			// clamp on high end
			if (howMany > maxBrewable)
				howMany = maxBrewable;

			brewItemAmountInput.SetTextWithoutNotify (howMany.ToString ("n0"));
			quantitySelectedForBrewing = howMany;

			UpdateBrewIngredientAmounts ();
			UpdateBrewCost ();	
			break;
		}
	}

	public void ChangeStorageInventoryPage (int page)
	{
		storageInventoryPage = page;
		DisplayInventoryForStorage ();
	}

	public void ChangeStoragePage (int page)
	{
		storagePage = page;
		DisplayStorageForRetrieval ();
	}

	/// <summary>
	/// pulls item from distiller, send to player inventory
	/// </summary>
	public void CollectItemFromDistiller (Distiller distiller, double targetItemLevel, string toWhere)
	{
		// Floors the output, so 7.9 ready items gives 7.
		var howManyGut = Convert.ToInt32 (Math.Floor (distiller.targetItemQty));
		var itemToGive = new Item (GM.inventoryScript.GetItemData (distiller.targetItemID), howManyGut);

		var leftover = false;
		if (toWhere == "inventory") {
			// check inventory
			CalculateInventorySpaceAvailable (distiller.targetItemID);

			// inventory slots full, no stack available
			if (currentlyHeldAmount <= 0 && howMuchRoomForNewItems <= 0) {
				GM.PopUpBox ("You don't have an empty spot for that crap in your inventory!", 3, GM.marketplaceGroup, 1, "Icons/UI/exclamation");
				return;
			}
			// maxed out stack available
			if (currentlyHeldAmount > 0 && inventorySpaceAvailable <= 0) {
				GM.PopUpBox ("You don't have room for any more of that thing in your inventory (you have a maxed stack in there)!", 3, GM.marketplaceGroup, 1, "Icons/UI/exclamation");
				return;
			}

			// if there is not enough room in the inventory to store the qty for sale, we need to leave a remainder
			// there is room in the inventory, but not enough for the entire amount for sale
			if (inventorySpaceAvailable < howManyGut) {
				GM.PopUpBox ("You don't have room for all of those in your inventory, so only " + inventorySpaceAvailable.ToString () + " were moved!", 3, GM.marketplaceGroup, 1, "Icons/UI/exclamation");
				itemToGive.quantity = inventorySpaceAvailable;
				howManyGut = inventorySpaceAvailable;
				Debug.Log ("Sending this many to inventory: " + itemToGive.quantity.ToString());
				GM.inventoryScript.AddItem (itemToGive, false, Feature.apothecary);
				distiller.targetItemQty -= inventorySpaceAvailable;
				leftover = true;
			}
			// enough room / not max stack
			else {
				GM.inventoryScript.AddItem (itemToGive, false, Feature.apothecary);
			}
		} else { // storage
			howManyCanBeStored = GM.player.apothecary.HowManyCanBeStored (distiller.targetItemID, GM);
			// no room in storage
			if (howManyCanBeStored <= 0) {
				GM.PopUpBox ("You either have a full stack of that in storage already or have no empty slots so none can fit!", 3, GM.marketplaceGroup, 1, "Icons/UI/exclamation");
				return;
			}
			// not enough room in storage, leave some behind
			if (howManyCanBeStored < howManyGut) {
				GM.PopUpBox ("That stuff won't all fit in storage, so only " + howManyCanBeStored.ToString () + " were moved!", 3, GM.marketplaceGroup, 1, "Icons/UI/exclamation");
				var itemStockForSaleLeftover = new ItemStock (distiller.targetItemID, howManyCanBeStored, 1);
				GM.player.apothecary.StoreItem(itemStockForSaleLeftover, GM);
				howManyGut = howManyCanBeStored;
				distiller.targetItemQty -= howManyCanBeStored;
				leftover = true;
			} else {
				var itemStockForSale = new ItemStock (distiller.targetItemID, howManyGut, 1);
				GM.player.apothecary.StoreItem(itemStockForSale, GM);
			}
		}

		// keep track of count diluted/concentrated
		if (distiller.targetItemID > distiller.sourceItemID) {
			GM.player.GetPlayerItemData (itemToGive.id).ConcentrateItem (howManyGut);
			GM.cheevManager.CheckCheevProgress (5210, 0);
		} else
			GM.player.GetPlayerItemData (itemToGive.id).DiluteItem (howManyGut);

		// The distiller is only reset when all the floored output was moved.
		if (!leftover)
			distiller.ResetAfterColleciton ();

		apothecaryFeature.GainXP (howManyGut * targetItemLevel * 2, GM, apothecaryParty);

		// try to update UX
		GM.marketplaceManager.ActivateWindow ();
	}

	/// <summary>
	/// pulls item from brewer, send to player inventory
	/// </summary>
	public void CollectItemFromBrewer (Brewer brewer, string toWhere)
	{
		var howManyGut = Convert.ToInt32 (Math.Floor (brewer.brewedQty));
		var itemData = GM.inventoryScript.GetItemData (brewer.itemBrewing);
		var itemToGive = new Item (itemData, howManyGut);

		// A partly brewed order (6 of 10, for example) means the brewer must keep its item instead
		// of being reset.
		var toBrewMore = false;
		if (howManyGut < brewer.totalToBrew)
			toBrewMore = true;
		
		if (toWhere == "inventory") {
			// check inventory
			CalculateInventorySpaceAvailable (brewer.itemBrewing);

			// inventory slots full, no stack available
			if (currentlyHeldAmount <= 0 && howMuchRoomForNewItems <= 0) {
				GM.PopUpBox ("You don't have an empty spot for that crap in your inventory!", 3, GM.marketplaceGroup, 1, "Icons/UI/exclamation");
				return;
			}
			// inventory slots not full, maxed stack
			if (currentlyHeldAmount > 0 && inventorySpaceAvailable <= 0) {
				GM.PopUpBox ("You don't have room for any more of that thing in your inventory (you have a maxed stack in there)!", 3, GM.marketplaceGroup, 1, "Icons/UI/exclamation");
				return;
			}	
			// if there is not enough room in the inventory to store the qty for sale, we need to leave a remainder
			// there is room in the inventory, but not enough for the entire amount for sale
			if (inventorySpaceAvailable < howManyGut) {
				GM.PopUpBox ("You don't have room for all of those in your inventory, so only " + inventorySpaceAvailable.ToString () + " were moved!", 3, GM.marketplaceGroup, 1, "Icons/UI/exclamation");
				itemToGive.quantity = inventorySpaceAvailable;
				howManyGut = inventorySpaceAvailable;
				Debug.Log ("Sending this many to inventory: " + itemToGive.quantity.ToString());
				GM.inventoryScript.AddItem (itemToGive, false, Feature.apothecary);
				brewer.brewedQty -= inventorySpaceAvailable;
				brewer.totalToBrew -= inventorySpaceAvailable;
				toBrewMore = true;
			}
			// enough room / not max stack
			else {
				GM.inventoryScript.AddItem (itemToGive, false, Feature.apothecary);
				brewer.brewedQty -= itemToGive.quantity;
				brewer.totalToBrew -= itemToGive.quantity;
			}			
		} else { // storage
			howManyCanBeStored = GM.player.apothecary.HowManyCanBeStored (brewer.itemBrewing, GM);
			// no room in storage
			if (howManyCanBeStored <= 0) {
				GM.PopUpBox ("You either have a full stack of that in storage already or have no empty slots so none can fit!", 3, GM.marketplaceGroup, 1, "Icons/UI/exclamation");
				return;
			}
			// not enough room in storage, leave some behind
			if (howManyCanBeStored < howManyGut) {
				GM.PopUpBox ("That stuff won't all fit in storage, so only " + howManyCanBeStored.ToString () + " were moved!", 3, GM.marketplaceGroup, 1, "Icons/UI/exclamation");
				var itemStockForSaleLeftover = new ItemStock (brewer.itemBrewing, howManyCanBeStored, 1);
				GM.player.apothecary.StoreItem(itemStockForSaleLeftover, GM);
				howManyGut = howManyCanBeStored;
				brewer.brewedQty -= howManyCanBeStored;
				brewer.totalToBrew -= howManyCanBeStored;
				toBrewMore = true;
			} else {
				var itemStockForSale = new ItemStock (brewer.itemBrewing, howManyGut, 1);
				GM.player.apothecary.StoreItem(itemStockForSale, GM);
				brewer.brewedQty -= itemStockForSale.quantity;
				brewer.totalToBrew -= itemStockForSale.quantity;
			}
		}

		// keep track of count brewed
		GM.player.GetPlayerItemData (itemToGive.id).BrewedItem (howManyGut);

		// if the qty gutted doesn't match everything we intended to brew, we need to leave some behind
		if (!toBrewMore) {
			brewer.ResetAfterColleciton ();
		} else {
			brewer.Brew (0f);
		}

		GM.cheevManager.CheckCheevProgress (5230, 0);
		apothecaryFeature.GainXP (howManyGut * itemData.level * 10, GM, apothecaryParty);

		// try to update UX
		GM.marketplaceManager.ActivateWindow();
		GM.tooltipPopup.HideInfo();
	}

	/// <summary>
	/// Per-item donate credit: item level × 10 × apothecaryCreditBonus × the value of upgrade 3. A
	/// level-5 item at a bonus of 1.2 and a multiplier of 1.5 gives 90 credits.
	/// </summary>
	public double DetermineDonateCredit (ItemData data)
	{
		var donateValueMult = GM.player.apothecary.GetUpgradeValue (3, false);
		// apothecary credit bonus multiplier is a multiplicative bonus
		return data.level * 10 * apothecaryCreditBonus * donateValueMult;
	}

	/// <summary>
	/// Fills the 50 boxes of the current page from every consumable in GM.inventoryScript.itemData,
	/// in that list's order. A box is filled only when both its own index and the data index are
	/// below the count. Boxes past the end are cleared and hidden. With 120 consumables there are
	/// ceil(120/50) = 3 pages, and page 3 shows items 100 to 119.
	/// </summary>
	public void DisplayConsumableDatabase ()
	{
		var lim = 50;
		var allConsumableData = GM.inventoryScript.itemData.Where (x => x.type == ItemType.consumable).ToArray ();
		var howManyConsumableData = allConsumableData.Length;
		var page = databasePage;
		var spotStart = (page - 1) * lim;
		for (var o = 0; o < lim; o++) {
			databaseDisplayBoxes[o].gameObject.SetActive (true);

			if (o < howManyConsumableData && spotStart < howManyConsumableData) {
				databaseDisplayBoxes[o].AddDatabaseConsumable (allConsumableData[spotStart]);
			} else {
				databaseDisplayBoxes[o].ClearSlot ();
			}

			// check to see if more items in stack than we can display
			if (spotStart >= howManyConsumableData) {
				databaseDisplayBoxes[o].gameObject.SetActive (false);
			}
			spotStart++;
		}
		var maxPage = Convert.ToInt32 (Math.Ceiling ((double)howManyConsumableData / lim));
		CustomFunctions.SetUpPageButtons (databasePageButtonContainer.gameObject, page, maxPage);
	}

	/// <summary>
	/// Shows the player's consumable stacks 20 at a time. Boxes with no stack behind them are
	/// hidden. The page count comes from slot capacity, not from the stacks held, so 45 slots give
	/// 3 pages even with 10 stacks.
	/// </summary>
	public void DisplayInventoryForDistillerLoad ()
	{
		// count how many inventory slots the player has
		var maxItems = GM.player.GetMaxItemSlots (ItemType.consumable, false);
		var lim = 20;
		var page = distillerPage;
		var spotStart = (page - 1) * lim;

		var howManyConsumableData = GM.player.consumableInventory.Count;

		for (var o = 0; o < lim; o++) {
			inventoryDistillerDisplayBoxes[o].gameObject.SetActive (true);
			if (o < howManyConsumableData && spotStart < howManyConsumableData) {
				var itemData = GM.inventoryScript.GetItemData (GM.player.consumableInventory [spotStart].id);
				inventoryDistillerDisplayBoxes[o].AddItem (GM.player.consumableInventory[spotStart], itemData, false);
			} else {
				inventoryDistillerDisplayBoxes[o].gameObject.SetActive (false);
			}

			// check to see if more slots in stack than we can display
			if (spotStart >= maxItems) {
				inventoryDistillerDisplayBoxes[o].gameObject.SetActive (false);
			}
			spotStart++;
		}
		var maxPage = Convert.ToInt32 (Math.Ceiling ((double)maxItems / lim));
		CustomFunctions.SetUpPageButtons (distillerPageButtonContainer.gameObject, page, maxPage);
	}

	/// <summary>
	/// Like the distiller grid but 18 per page, and each slot also carries its
	/// DetermineDonateCredit value, priced in marketplace credits.
	/// </summary>
	public void DisplayInventoryForDonation ()
	{
		var maxItems = GM.player.GetMaxItemSlots (ItemType.consumable, false);
		var lim = 18;
		var page = donationPage;
		var spotStart = (page - 1) * lim;
		var howManyConsumableData = GM.player.consumableInventory.Count;
		for (var o = 0; o < lim; o++) {
			donateInventorySlots[o].gameObject.SetActive(true);
			if (o < howManyConsumableData && spotStart < howManyConsumableData) {
				ItemData data = GM.inventoryScript.GetItemData (GM.player.consumableInventory [spotStart].id);
				var cost = DetermineDonateCredit (data);
				donateInventorySlots[o].LoadItem (data, GM.player.consumableInventory [spotStart].quantity, cost, ResourceType.marketplaceCredits);
			} else {
				donateInventorySlots[o].gameObject.SetActive(false);
			}

			// check to see if more slots in stack than we can display
			if (spotStart >= maxItems) {
				donateInventorySlots[o].gameObject.SetActive(false);
			}
			spotStart++;
		}
		var maxPage = Convert.ToInt32 (Math.Ceiling ((double)maxItems / lim));
		CustomFunctions.SetUpPageButtons (pageButtonContainer.gameObject, page, maxPage);
	}

	/// <summary>
	/// 20 per page. Unlike the distiller grid, empty boxes below slot capacity are cleared but stay
	/// visible as empty slots, and only boxes past capacity are hidden.
	/// </summary>
	public void DisplayInventoryForStorage ()
	{
		var maxItems = GM.player.GetMaxItemSlots (ItemType.consumable, false);
		var lim = 20;
		var page = storageInventoryPage;
		var spotStart = (page - 1) * lim;
		var howManyConsumableData = GM.player.consumableInventory.Count;
		for (var o = 0; o < lim; o++) {
			inventoryStorageDisplayBoxes[o].gameObject.SetActive(true);
			if (o < howManyConsumableData && spotStart < howManyConsumableData) {
				ItemData data = GM.inventoryScript.GetItemData (GM.player.consumableInventory [spotStart].id);
				inventoryStorageDisplayBoxes[o].AddItem (GM.player.consumableInventory[spotStart], data, false);
			} else {
				inventoryStorageDisplayBoxes[o].ClearSlot ();
			}

			// check to see if more slots in stack than we can display
			if (spotStart >= maxItems) {
				inventoryStorageDisplayBoxes[o].gameObject.SetActive(false);
			}
			spotStart++;
		}
		var maxPage = Convert.ToInt32 (Math.Ceiling ((double)maxItems / lim));
		CustomFunctions.SetUpPageButtons (invStoragePageButtonContainer.gameObject, page, maxPage);
	}

	/// <summary>
	/// Lists only consumables that have at least one brew ingredient, 50 per page. The page count
	/// comes from that filtered count.
	/// </summary>
	public void DisplayItemsForBrewing ()
	{
		// key is type = consumable && has ingredients
		var allConsumableData = GM.inventoryScript.itemData.Where(x => x.type == ItemType.consumable).Where(y => y.brewIngredients.Count > 0).ToArray ();
		var howManyConsumableData = allConsumableData.Length;
		var lim = 50;
		var page = brewPage;
		var spotStart = (page - 1) * lim;
		for (var o = 0; o < lim; o++) {
			brewingItemSelectionDisplayBoxes[o].gameObject.SetActive (true);
			if (o < howManyConsumableData && spotStart < howManyConsumableData) {
				brewingItemSelectionDisplayBoxes[o].AddDatabaseConsumable (allConsumableData[spotStart]);
			} else
				brewingItemSelectionDisplayBoxes[o].ClearSlot ();

			// check to see if more slots in stack than we can display
			if (spotStart >= howManyConsumableData) {
				brewingItemSelectionDisplayBoxes[o].gameObject.SetActive (false);
			}
			spotStart++;
		}
		var maxPage = Convert.ToInt32 (Math.Ceiling ((double)howManyConsumableData / lim));
		CustomFunctions.SetUpPageButtons (brewingPageButtonContainer.gameObject, page, maxPage);
	}

	/// <summary>
	/// Storage capacity comes from upgrade 4, the value that the storage tooltip shows as Storage
	/// Slots. It sets both which boxes are shown and the page count.
	/// </summary>
	public void DisplayStorageForRetrieval ()
	{
		var maxItems = Convert.ToInt32 (GM.player.apothecary.GetUpgradeValue (4, false));
		var lim = 20;
		var page = storagePage;
		var spotStart = (page - 1) * lim;

		// Zeroth: clean item list
		foreach (ItemStock stock in GM.player.apothecary.storage) {
			if (stock.itemID <= 0) {
				GM.player.apothecary.storage.Remove (stock);
				break;
			}
		}

		var howManyConsumableData = GM.player.apothecary.storage.Count;
		for (var o = 0; o < lim; o++) {
			storageDisplayBoxes[o].gameObject.SetActive (true);
			if (o < howManyConsumableData && spotStart < howManyConsumableData) {
				var data = GM.inventoryScript.GetItemData (GM.player.apothecary.storage[spotStart].itemID);
				// A stock entry with no item data is skipped. o-- cancels the loop's o++, and the
				// manual spotStart++ replaces the one that continue bypasses, so the next entry
				// fills the same box.
				if (data == null) {
					o--;
					spotStart++;
					continue;
				}
				var item = new Item (data, GM.player.apothecary.storage[spotStart].quantity);
				storageDisplayBoxes[o].AddItem (item, data, false);
			} else
				storageDisplayBoxes[o].ClearSlot ();
			
			// check to see if more slots in stack than we can display
			if (spotStart >= maxItems) {
				storageDisplayBoxes[o].gameObject.SetActive (false);
			}
			spotStart++;
		}
		var maxPage = Convert.ToInt32 (Math.Ceiling ((double)maxItems / lim));
		CustomFunctions.SetUpPageButtons (storagePageButtonContainer.gameObject, page, maxPage);
	}

	/// <summary>
	/// Advances each distiller slot, then flags it as vacant when both ids are 0, or as complete
	/// when the source is used up and output is waiting.
	/// </summary>
	public void DistillStuff (float duration)
	{
		completeDistilling = false;
		vacantDistilling = false;
		foreach (DistillerSlot distiller in distillerSlots) {
			distiller.Distill (duration);
			if (distiller.distiller.sourceItemID == 0 && distiller.distiller.targetItemID == 0) {
				vacantDistilling = true;
			} else if (distiller.distiller.sourceItemQty == 0 && distiller.distiller.targetItemQty > 0) {
				completeDistilling = true;
			}
		}
	}

	/// <summary>
	/// Caps the quantity to the stack actually held, then recomputes the credit total before
	/// AwardCredits reads it. Donating the whole stack removes it from the inventory; otherwise the
	/// stack is reduced. XP is the quantity × item level, so 10 items of level 3 give 30, and the
	/// cached points refresh when GainXP returns true.
	/// </summary>
	public void DonateItem ()
	{
		var theItemPlayerHas = GM.inventoryScript.GetSpecificItemFromInventory(selectedDonateItemSlot.data.id, ItemType.consumable);
		if (theItemPlayerHas == null) {
			quantitySelectedForDonation = 0;
		} else if (theItemPlayerHas.quantity < quantitySelectedForDonation)
			quantitySelectedForDonation = theItemPlayerHas.quantity;

		// update compare
		UpdateDonationCreditTotalAmount ();
		AwardCredits (selectedItemTotalDonateCredit);

		// update item stock remaining
		if (theItemPlayerHas.quantity == quantitySelectedForDonation) {
			GM.player.consumableInventory.Remove (theItemPlayerHas);
		} else {
			theItemPlayerHas.quantity -= quantitySelectedForDonation;
		}
		// gain XP based on donation value
		if (apothecaryFeature.GainXP (quantitySelectedForDonation * selectedDonateItemSlot.data.level, GM, apothecaryParty))
			UpdateUpgradePoints ();
		UpdateFeatureXpBar ();

		// deselect UX, update UX and stocks
		CancelButton ();
		DisplayInventoryForDonation ();
		selectedDonateGridSlot.DeselectItem ();

		GM.PopUpBox ("You donated " + quantitySelectedForDonation.ToString() + " " + selectedDonateItemSlot.data.name + " for " + DisplayConversions.ConvertNumberForDisplay(selectedItemTotalDonateCredit) + " marketplace credits!", 3, GM.marketplaceGroup, 1, "Icons/Resources/marketplaceCredits");

		GM.player.GetPlayerItemData (theItemPlayerHas.id).DonateItem (quantitySelectedForDonation);
	}

	/// <summary>
	/// Every Enter...Mode method follows the same order: switch the subscreen, set the chat line,
	/// redraw the data, clear any old selection, then show a hint once per player and mark it
	/// completed.
	/// </summary>
	public void EnterPurchaseMode ()
	{
		SetScreen(ApothecaryMode.purchase);
		apothecaryChatText.text = "Buy some stuff, would you?  I'll give you some credits each time you do.  I get new stock regularly, so check back often.";
		UpdateStoreStock ();
		CancelButton ();

		var hint = GM.player.GetHint (23);
		if (!hint.completed) {
			GM.GenerateHintBox (ArrowDirection.right, -263, -43, "On the purchase screen you'll see consumables for sale here.  Click one to select it and choose how many to buy.", "Look\nHere", 132);
			hint.CompleteHint ();
		}
	}

	public void EnterStorageMode ()
	{
		SetScreen(ApothecaryMode.storage);
		apothecaryChatText.text = "I can store some things for you and keep them safe, but it'll cost you credits per item each day.";
		DisplayInventoryForStorage ();
		DisplayStorageForRetrieval ();
		CancelButton ();

		// The tooltip is keyed by the info image's GameObject name and rebuilt from the current
		// upgrade values each time the screen opens.
		GM.tooltipPopup.tooltips[storageInfoTipImage.name] = "<size=20>Storage Slots: " + GM.player.apothecary.GetUpgradeValue (4, false).ToString() + "\nMax Storage Stack: " + GM.player.apothecary.GetUpgradeValue (100, false).ToString() + "</size>";

		Hint hint = GM.player.GetHint (24);
		if (!hint.completed) {
			GM.GenerateHintBox (ArrowDirection.right, 0, -77, "On the storage screen you can select items from your inventory to store to keep them safe.  Click an item to select and choose how many to send to storage.", "Look\nHere", 133);
			hint.CompleteHint ();
		}
	}

	public void EnterDonateMode ()
	{
		SetScreen(ApothecaryMode.donate);
		apothecaryChatText.text = "Donate your unneeded consumables for the needy and for me to use in R&D.  I'll give you credits for each thing you donate.";
		DisplayInventoryForDonation ();
		CancelButton ();

		var hint = GM.player.GetHint (25);
		if (!hint.completed) {
			GM.GenerateHintBox (ArrowDirection.right, -269, -21, "On the donate screen you can select items from your inventory to donate for apothecary credits.  Click an item to select and choose how many to donate.", "Look\nHere");
			hint.CompleteHint ();
		}
	}

	public void EnterBrewMode ()
	{
		SetScreen(ApothecaryMode.brew);
		apothecaryChatText.text = "I can brew items for you, just tell me what you want.  It'll just cost you a few credits.";
		// Refreshes every brewer slot as the screen opens. No hint is shown here.
		UpdateBrewers ();
	}

	public void EnterDistillMode ()
	{
		// No redraw here, because the distiller slots refresh through the one-second tick and
		// through LoadDistiller.
		SetScreen(ApothecaryMode.distill);
		apothecaryChatText.text = "I can concentrate weaker items into stronger ones, or dilute stronger ones into weaker ones if you like for just a handful of credits.";

		var hint = GM.player.GetHint (26);
		if (!hint.completed) {
			GM.GenerateHintBox (ArrowDirection.left, 7, 6, "On the distill screen you can load consumables into a distiller to concentrate them into stronger ones or dilute them into weaker ones.  Click the button to load this one up", "Click\nHere");
			hint.CompleteHint ();
		}
	}

	public void EnterDatabaseMode ()
	{
		SetScreen(ApothecaryMode.database);
		apothecaryChatText.text = "I keep track of lots data about consumables for you.  Click one to see a ton of information about it.";
		DisplayConsumableDatabase ();

		var hint = GM.player.GetHint (29);
		if (!hint.completed) {
			GM.GenerateHintBox (ArrowDirection.right, -220, -114, "On the database screen, every consumable in the game has an entry, but you can only see info on items you've found.  Click one to see more details.", "Choose\nOne");
			hint.CompleteHint ();
		}
	}

	public void EnterUpgradeMode ()
	{
		SetScreen(ApothecaryMode.upgrades);
		apothecaryChatText.text = "Spend upgrade points here to improve the capabilities of my establishment.";
		UpdateUpgradePointPurchaseBox ();
		UpdateUpgradesBox ();

		var hint = GM.player.GetHint (30);
		if (!hint.completed) {
			GM.GenerateHintBox (ArrowDirection.up, 68, -171, "On the upgrade screen, you can buy additional upgrades points in this box.  Each upgrade point gets more expensive than the last, so don't click too fast!", "Look\nHere", 136);
			hint.CompleteHint ();
		}
	}

	public void HideBrewItemInfoPanel ()
	{
		CustomFunctions.HideObject(selectBrewItemInfoPanel.gameObject, 0.5f);
	}

	public void HideBrewItemPanel ()
	{
		CustomFunctions.HideObject(selectBrewItemPanel.gameObject, 0.5f);
	}

	public void HideDbEntry ()
	{
		CustomFunctions.HideObject(itemEntryContainer.gameObject, 0.5f);
	}

	/// <summary>
	/// Clears the grid selection so that the next SelectItemToDistill does not try to deselect a
	/// slot from a panel that has been closed.
	/// </summary>
	public void HideDistillerPanel ()
	{
        selectedDistillerGridSlot = null;
		CustomFunctions.HideObject(loadDistillerPanel.gameObject, 0.5f);
	}

	/// <summary>
	/// Concentrating needs at least 4 source items, which UpdateExpectedDistillOutput turns into
	/// one stronger item before the efficiency bonus. The method charges the cost that
	/// UpdateTotalDistillingCost prepared, loads the first free distiller with the source id,
	/// quantity and target id, and takes the sources out of the inventory.
	/// </summary>
	public void LoadDistiller ()
	{
		if (quantitySelectedForDistilling < 4 && concentrating) {
			GM.PopUpBox ("You have to load at least 4 items to concentrate!  " + RandomGenerators.GetInsult(), 3, GM.marketplaceGroup, 1, "Icons/UI/exclamation");
			return;
		}

		// first deduct from player's $$
		marketplaceCredits.Spend (selectedItemTotalDistillCost);

		// find a distiller that is free
		var foundDistiller = GM.player.apothecary.FindAvailableDistiller ();
		if (foundDistiller == null)
			return;

		// The target comes from the selected item's data and depends on the concentrate or dilute
		// toggle.
		int targetID;
		if (concentrating)
			targetID = selectedDistillerGridSlot.data.concentratesTo;
		else
			targetID = selectedDistillerGridSlot.data.dilutesTo;
		
		foundDistiller.LoadDistiller (selectedDistillerGridSlot.item.id, quantitySelectedForDistilling, targetID);

		// deduct from player inventory - this updates any UI that may be there as well
		GM.inventoryScript.ConsumeConsumable (selectedDistillerGridSlot.item.id, quantitySelectedForDistilling, false);

		HideDistillerPanel ();
		UpdateDistillers ();
	}

	/// <summary>
	/// award XP and resource to the apothecary and its assigned heroes
	/// </summary>
	public double ProcessHeroWorkerCreditPay (float duration, bool justCheckDontGain = false)
	{
		// fraction of an hour covered by the duration
		var secondsMult = duration / 3600f;
			
		double workerBonusCredit = 3 * apothecaryFeature.assignedWorkers * GM.player.UpdateSpecificGlobalModifier (GlobalModTypes.workerEffectiveness, GM).calcMultValue;
		double heroBonusCredit = 0;
		// do heroes in this thing
		foreach (Hero hero in apothecaryParty.heroes) {
			var progress = hero.GetActivityProgress (Activities.apothecary);
			// calc the credit bonus per hero
			var heroBonus = 200 + (progress.level * 10);
			heroBonusCredit += heroBonus;
		}

		var incomeAmount = (workerBonusCredit + heroBonusCredit) * secondsMult * apothecaryCreditBonus;

		// Check-only mode writes the hourly figure to the text and grants nothing. The normal path
		// grants the same amount as both XP and credits, then returns 0.
		if (justCheckDontGain) {
			incomeCostPerHourText.text = incomeAmount.ToString ("n0");
			return incomeAmount * apothecaryCreditBonus;
		}
		apothecaryFeature.GainXP (incomeAmount, GM, apothecaryParty); // this costs very little to do, cheap
		marketplaceCredits.Gain (incomeAmount, GM);
		GM.cheevManager.CheckCheevProgress (5140, 0);
		return 0;
	}

	/// <summary>
	/// Runs only when UpdateAbilityToPurchase passes. It adds the items, spends the discounted
	/// mullet total, and awards credits and XP of quantity × item level each, where AwardCredits
	/// applies the credit bonus. The matching store stock is then reduced, or removed when bought
	/// out.
	/// </summary>
	public void PurchaseItem ()
	{
		if (UpdateAbilityToPurchase ()) {
			var item = new Item (selectedPurchaseItemSlot.data, quantitySelectedForPurchase);
			GM.inventoryScript.AddItem (item, false, Feature.apothecary);
			GM.player.SpendResource (ResourceType.mullets, selectedItemTotalPurchaseCost);
			AwardCredits (quantitySelectedForPurchase * selectedPurchaseItemSlot.data.level);
			if (apothecaryFeature.GainXP (quantitySelectedForPurchase * selectedPurchaseItemSlot.data.level, GM, apothecaryParty))
				UpdateUpgradePoints ();
			UpdateFeatureXpBar ();

			// The stock row is looked up by item id together with the quantity the slot shows.
			var itemStock = GM.player.apothecary.GetItemStock(item.id, selectedPurchaseItemSlot.itemQty);
			if (itemStock.quantity == quantitySelectedForPurchase) {
				GM.player.apothecary.itemStock.Remove (itemStock);
			} else {
				itemStock.quantity -= quantitySelectedForPurchase;
			}

			CancelButton ();
			UpdateStoreStock ();
			selectedPurchaseGridSlot.DeselectItem ();

			GM.PopUpBox ("You bought " + quantitySelectedForPurchase.ToString() + " " + selectedPurchaseItemSlot.data.name + " for " + DisplayConversions.ConvertNumberForDisplay(selectedItemTotalPurchaseCost) + " mullets!", 3, GM.marketplaceGroup, 1, "Icons/UI/exclamation");

			GM.player.GetPlayerItemData (item.id).BoughtItem (item.quantity);
			GM.cheevManager.CheckCheevProgress (5160, 0);
		}
	}

	/// <summary>
	/// Only the donate and purchase screens react. Picking a different slot removes the old
	/// highlight, and clicking the same slot keeps it. The slot is copied into the detail area and
	/// the quantity defaults to 1.
	/// </summary>
	public void SelectItem (StoreSellSlot slot)
	{
		switch (apothecaryMode) {
		case ApothecaryMode.donate:
			if (selectedDonateGridSlot != null) {
				if (selectedDonateGridSlot != slot) {
					selectedDonateGridSlot.DeselectItem ();
					selectedDonateGridSlot = slot;
				}
			} else
				selectedDonateGridSlot = slot;
			
			selectedDonateItemSlot.gameObject.SetActive(true);
			donateItemAmountInput.gameObject.SetActive(true);
			totalCreditContainer.gameObject.SetActive(true);
			selectedDonateItemSlot.CopySlot (slot);
			donateItemButton.interactable = true;

			quantitySelectedForDonation = 1;
			donateItemAmountInput.SetTextWithoutNotify ("1");

			UpdateDonationCreditTotalAmount ();
			break;
		case ApothecaryMode.purchase:
			if (selectedPurchaseGridSlot != null) {
				if (selectedPurchaseGridSlot != slot) {
					selectedPurchaseGridSlot.DeselectItem ();
					selectedPurchaseGridSlot = slot;
				}
			} else
				selectedPurchaseGridSlot = slot;
			
			selectedPurchaseItemSlot.gameObject.SetActive(true);
			purchaseItemAmountInput.gameObject.SetActive(true);
			totalCostContainer.gameObject.SetActive(true);

			selectedPurchaseItemSlot.CopySlot (slot);
			// Computes the inventory space for this item first, because the info text, the default
			// quantity and the later clamps all read its results. With no space, the quantity
			// becomes 0 and the buy button is disabled.
			CalculateInventorySpaceAvailable (selectedPurchaseItemSlot.data.id);
			inventorySpaceLeftText.text = "Your inventory has:\n" + howMuchRoomForNewItems.ToString () + " empty slots\n" + currentlyHeldAmount.ToString () + " of these\nSpace for " +	inventorySpaceAvailable.ToString () + " more";

			// we have room for a new item and a full stack of room
			if (inventorySpaceAvailable > 0) {
				purchaseItemButton.interactable = true;
				quantitySelectedForPurchase = 1;
				purchaseItemAmountInput.SetTextWithoutNotify ("1");
			} else {
				purchaseItemAmountInput.SetTextWithoutNotify ("0");
				quantitySelectedForPurchase = 0;
				purchaseItemButton.interactable = false;
			}

			UpdateTotalPurchaseCost ();
			UpdateAbilityToPurchase ();
			break;
		}
	}

	/// <summary>
	/// Shows the detail widgets. The button for the active mode (concentrate or dilute) is made
	/// non-interactable, and the other one stays clickable. The final ChangeQuantityButton(0)
	/// validates the quantity and fills the target, cost, duration and output previews.
	/// </summary>
	public void SelectItemToDistill (ItemData data, Item item, InventorySlot selectedSlot)
	{
		CustomFunctions.ShowObject(selectedDistillerItemSlot.gameObject, 0.5f);
		selectedDistillerItemSlot.AddItem (item, data, false);

		if (selectedDistillerGridSlot != null)
			selectedDistillerGridSlot.DeselectItem ();
		selectedDistillerGridSlot = selectedSlot;

		quantityAvailableForDistillingText.text = item.quantity.ToString("n0");
		CustomFunctions.ShowObject(dilutesToBox.gameObject, 0.5f);
		CustomFunctions.ShowObject(concentrateButton.gameObject, 0.5f);
		CustomFunctions.ShowObject(diluteButton.gameObject, 0.5f);
		if (concentrating) {
			concentrateButton.interactable = false;
			diluteButton.interactable = true;
		} else {
			concentrateButton.interactable = true;
			diluteButton.interactable = false;
		}
		CustomFunctions.ShowObject(distillerItemAmountInput.gameObject, 0.5f);

		selectedDistillItemPlayerItemData = GM.player.GetPlayerItemData (data.id);

		Hint hint = GM.player.GetHint (28);
		if (!hint.completed) {
			GM.GenerateHintBox (ArrowDirection.upRight, -194, -235, "Next, Make sure you select which function you want, concentrate to stronger items or dilute to weaker items", "Choose\nOne", 134);
			hint.CompleteHint ();
		}

		ChangeQuantityButton (0);
	}

	/// <summary>
	/// Works out the inventory space for the stored item. The button is disabled when nothing fits
	/// or when the credit balance is 0 or less. The label is set to "Retrieve" last, and
	/// ChangeQuantityButton and TransferItemToOrFromStorage read that label to pick the direction.
	/// </summary>
	public void SelectItemToRetrieveFromStorage (InventorySlot slot)
	{
		if (selectedStorageGridSlot != null)
			selectedStorageGridSlot.DeselectItem ();
		selectedStorageGridSlot = slot;
		
		selectedStorageItemSlot.gameObject.SetActive(true);
		transferItemAmountInput.gameObject.SetActive(true);
		
		selectedStorageItemSlot.CopySlot (slot);
		selectedItemToSendToStorage = slot.item;
		
		quantitySelectedForStorageOrRetrieval = 1;
		transferItemAmountInput.SetTextWithoutNotify ("1");
		ValidateAmountEntered ();
		CalculateInventorySpaceAvailable (slot.item.id);
		storageInvRoomText.text = "Inventory has room\nfor " + inventorySpaceAvailable.ToString() + " of these";
		if (inventorySpaceAvailable <= 0) {
			storeRetrieveButton.interactable = false;
		} else if (marketplaceCredits.amount <= 0) {
			storeRetrieveButton.interactable = false;
		} else {
			storeRetrieveButton.interactable = true;
		}
		storeRetreiveButtonText.text = "Retrieve";
	}

	/// <summary>
	/// Sets the label to "Store" and reads the capacity left in storage for this item. The button
	/// is disabled when nothing fits or when the credit balance is 0 or less.
	/// </summary>
	public void SelectItemToSendToStorage (InventorySlot slot)
	{
		if (selectedStorageGridSlot != null)
			selectedStorageGridSlot.DeselectItem ();
		selectedStorageGridSlot = slot;
		
		selectedStorageItemSlot.gameObject.SetActive(true);
		transferItemAmountInput.gameObject.SetActive(true);
		
		selectedStorageItemSlot.CopySlot (slot);
		selectedItemToSendToStorage = slot.item;
		
		quantitySelectedForStorageOrRetrieval = 1;
		transferItemAmountInput.SetTextWithoutNotify ("1");
		ValidateAmountEntered ();
		storeRetreiveButtonText.text = "Store";
		howManyCanBeStored = GM.player.apothecary.HowManyCanBeStored (slot.item.id, GM);
		storageInvRoomText.text = "Storage has room\nfor " + howManyCanBeStored.ToString() + " of these";
		if (howManyCanBeStored <= 0) {
			storeRetrieveButton.interactable = false;
		} else if (marketplaceCredits.amount <= 0) {
			storeRetrieveButton.interactable = false;
		} else {
			storeRetrieveButton.interactable = true;
		}

		GM.cheevManager.CheckCheevProgress (5190, 0);
	}

	/// <summary>
	/// Flips the mode and recolours the two labels: the active one white, the other gray. The first
	/// cost update, with possible set to true, shows the cost box. SetDilutesToBox then decides
	/// whether the new mode is possible, and the second update hides the box again when it is not.
	/// </summary>
	public void SetConcentrateOrDilute ()
	{
		// toggle concentrating
		concentrating = !concentrating;
		if (concentrating) {
			concentrateButton.interactable = false;
			concentrateButton.GetComponentInChildren <TextMeshProUGUI>().color = Color.white;
			diluteButton.interactable = true;
			diluteButton.GetComponentInChildren <TextMeshProUGUI>().color = Color.gray;
		} else {
			concentrateButton.interactable = true;
			concentrateButton.GetComponentInChildren <TextMeshProUGUI>().color = Color.gray;
			diluteButton.interactable = false;
			diluteButton.GetComponentInChildren <TextMeshProUGUI>().color = Color.white;
		}

		UpdateTotalDistillingCost (true); // percieved possible, don't hide any info box!

		var possible = SetDilutesToBox ();
		UpdateTotalDistillingCost (possible);
		UpdateExpectedDistillDuration ();
		UpdateExpectedDistillOutput ();
	}
	
	/// <summary>
	/// Returns whether the selected item can convert in the current mode and shows the target.
	/// Concentrating fails when there is no target (id 0), when the player has never acquired the
	/// target, or when fewer than 4 / upgrade-7 value are held: 4 needed at a value of 1, 2 needed
	/// at a value of 2. Diluting fails only when there is no target.
	/// </summary>
	public bool SetDilutesToBox ()
	{
		var possible = true;
		distillingAlertText.gameObject.SetActive(false);
		distillingAlertText2.gameObject.SetActive(false);
		if (concentrating) {
			var concentratesTo = GM.inventoryScript.GetItemData (selectedDistillerItemSlot.data.concentratesTo);
			var playerItemData = GM.player.GetPlayerItemData (selectedDistillerItemSlot.data.concentratesTo);

			if (selectedDistillerItemSlot.data.concentratesTo == 0) {
				distillsToLabelText.text = "Cannot concentrate";
				CustomFunctions.HideObject(totalCostBox.gameObject, 0.5f);
				possible = false;
			} else if (playerItemData.TotalAcquired (ItemType.consumable) <= 0) {
				distillsToLabelText.text = "Unknown Item";
				CustomFunctions.HideObject(totalCostBox.gameObject, 0.5f);
				distillsToSlot.AddUnknownBrewIngedient(concentratesTo);
				distillingAlertText2.gameObject.SetActive(true);
				possible = false;
			} else if (selectedDistillerItemSlot.item.quantity < 4d / GM.player.apothecary.GetUpgradeValue (7, false)) {
				distillsToLabelText.text = "";
				distillingAlertText.gameObject.SetActive(true);
				distillerItemAmountInput.SetTextWithoutNotify (selectedDistillerItemSlot.item.quantity.ToString());
				CustomFunctions.HideObject(totalCostBox.gameObject, 0.5f);
				possible = false;
			} else {
				distillsToLabelText.text = "Concentrates To:";
				distillsToSlot.AddDistillerItem (concentratesTo);
			}
		} else {
			// An empty input is validated first, so the quantity and the later previews are not
			// built from blank text.
			if (distillerItemAmountInput.text == "")
				ChangeQuantityButton (0);
			if (selectedDistillerItemSlot.data.dilutesTo == 0) {
				distillsToLabelText.text = "Cannot dilute";
				CustomFunctions.HideObject(totalCostBox.gameObject, 0.5f);
				possible = false;
			} else {
				var dilutesTo = GM.inventoryScript.GetItemData (selectedDistillerItemSlot.data.dilutesTo);
				distillsToLabelText.text = "Dilutes To:";
				// The known-or-unknown check for dilution reads the source item's acquisition
				// record, held in selectedDistillItemPlayerItemData.
				if (selectedDistillItemPlayerItemData.TotalAcquired (ItemType.consumable) <= 0) {
					distillsToSlot.AddUnknownBrewIngedient(dilutesTo);
				} else {
					distillsToSlot.AddDistillerItem(dilutesTo);
				}
			}
		}
		distillsToSlot.gameObject.SetActive(possible);
		return possible;
	}

	/// <summary>
	/// Exit actions for the old mode run before enter actions for the new one. Each exit resets its
	/// button to white and fades its subscreen out over 0.5 seconds, and each enter turns its
	/// button green and fades its subscreen in. A none on either side calls Start, which shows the
	/// large button panel and hides the rest again.
	/// </summary>
	public void SetScreen (ApothecaryMode newMode)
	{
		// exit actions
		switch (apothecaryMode) {
		case ApothecaryMode.none:
				Start ();
			break;
		case ApothecaryMode.brew:
			brewButton.image.color = Color.white;
			CustomFunctions.HideObject(brewSubscreen.gameObject, 0.5f);
			break;
		case ApothecaryMode.database:
			databaseButton.image.color = Color.white;
			CustomFunctions.HideObject(databaseSubscreen.gameObject, 0.5f);
			break;
		case ApothecaryMode.distill:
			distillButton.image.color = Color.white;
			CustomFunctions.HideObject(distillSubscreen.gameObject, 0.5f);
			break;
		case ApothecaryMode.donate:
			donateButton.image.color = Color.white;
			CustomFunctions.HideObject(donateSubscreen.gameObject, 0.5f);
			break;
		case ApothecaryMode.purchase:
			purchaseButton.image.color = Color.white;
			CustomFunctions.HideObject(purchaseSubscreen.gameObject, 0.5f);
			break;
		case ApothecaryMode.storage:
			storageButton.image.color = Color.white;
			CustomFunctions.HideObject(storageSubscreen.gameObject, 0.5f);
			break;
		case ApothecaryMode.upgrades:
			upgradesButton.image.color = Color.white;
			CustomFunctions.HideObject(upgradesSubscreen.gameObject, 0.5f);
			break;
		}
		// enter actions
		switch (newMode) {
		case ApothecaryMode.none:
				Start ();
			break;
		case ApothecaryMode.brew:
			brewButton.image.color = Color.green;
			CustomFunctions.ShowObject(brewSubscreen.gameObject, 0.5f);
			break;
		case ApothecaryMode.database:
			databaseButton.image.color = Color.green;
			CustomFunctions.ShowObject(databaseSubscreen.gameObject, 0.5f);
			break;
		case ApothecaryMode.distill:
			distillButton.image.color = Color.green;
			CustomFunctions.ShowObject(distillSubscreen.gameObject, 0.5f);
			break;
		case ApothecaryMode.donate:
			donateButton.image.color = Color.green;
			CustomFunctions.ShowObject(donateSubscreen.gameObject, 0.5f);
			break;
		case ApothecaryMode.purchase:
			purchaseButton.image.color = Color.green;
			CustomFunctions.ShowObject(purchaseSubscreen.gameObject, 0.5f);
			break;
		case ApothecaryMode.storage:
			storageButton.image.color = Color.green;
			CustomFunctions.ShowObject(storageSubscreen.gameObject, 0.5f);
			break;
		case ApothecaryMode.upgrades:
			upgradesButton.image.color = Color.green;
			CustomFunctions.ShowObject(upgradesSubscreen.gameObject, 0.5f);
			break;
		}
		apothecaryMode = newMode;
		if (apothecaryMode != ApothecaryMode.none) {
			CustomFunctions.ShowObject(smallButtonPanel.gameObject, 0.5f);
			CustomFunctions.HideObject(largeButtonPanel.gameObject, 0.5f);
		}
	}

	/// <summary>
	/// Every field is hidden behind placeholder text when the item has never been acquired
	/// (totalQty 0 or less). The acquisition counters and the found-in tooltips are filled either
	/// way.
	/// </summary>
	public void ShowDbEntry (ItemData data, PlayerItemData playerItemData)
	{
		var totalQty = playerItemData.TotalAcquired (ItemType.consumable);

		CustomFunctions.ShowObject(itemEntryContainer.gameObject, 0.5f);

		var itemEffectMult = GM.player.UpdateSpecificGlobalModifier (GlobalModTypes.itemBoost, GM).calcMultValue;
		var itemDurationMult = GM.player.UpdateSpecificGlobalModifier (GlobalModTypes.itemDuration, GM).calcMultValue;
		var consumeChanceMult = GM.player.UpdateSpecificGlobalModifier (GlobalModTypes.itemConsumeChance, GM).calcMultValue;

		if (totalQty > 0) {
			itemNameText.text = data.name;
			itemImage.sprite = data.image;
		} else {
			itemNameText.text = "??????";
			itemImage.sprite = questionMark;
		}
		if (totalQty > 0)
			itemDescText.text = data.desc;
		else
			itemDescText.text = "??????";

		if (totalQty > 0) {
			var item = GM.inventoryScript.GetSpecificItemFromInventory (data.id, data.type);
			if (item == null) {
				amountInInventoryText.text = "0";
			} else {
				amountInInventoryText.text = item.quantity.ToString("n0");
			}
			var itemInBag = GM.inventoryScript.GetSpecificItemFromBag (data.id);
			if (itemInBag == null) {
				amountInAdventureBagText.text = "0";
			} else {
				amountInAdventureBagText.text = itemInBag.quantity.ToString("n0");
			}
			var itemInStorage = GM.player.apothecary.FindItemInStorage (data.id);
			if (itemInStorage == null) {
				amountInStorageText.text = "0";
			} else {
				amountInStorageText.text = itemInStorage.quantity.ToString("n0");
			}
		} else {
			amountInAdventureBagText.text = "0";
			amountInInventoryText.text = "0";
			amountInStorageText.text = "0";
		}

		if (totalQty > 0)
			effectText.text = data.GenerateEffectText (itemEffectMult, itemDurationMult);
		else
			effectText.text = "??????";
		
		if (totalQty > 0) {
			// A target type, or a targets value other than -1, 1 or 7, matches no case and leaves
			// the text from the previous entry.
			switch (data.targetType) {
			case SkillEffectTargetType.adversary:
				targetTypeText.text = "Enemies";
				break;
			case SkillEffectTargetType.ally:
				targetTypeText.text = "Allies";
				break;
			}
		} else
			targetTypeText.text = "Your mom";

		if (totalQty > 0) {
			switch (data.targets) {
			case -1:
				targetsText.text = "Random";
				break;
			case 1:
				targetsText.text = "One";
				break;
			case 7:
				targetsText.text = "All";
				break;
			}
		} else
			targetsText.text = "> -69";

		if (totalQty > 0)
			useDelayText.text = data.useSpeed.ToString () + " seconds";
		else
			useDelayText.text = "Infinity";

		// The consume chance is shown divided by its modifier: 0.25 with a modifier of 1.25 shows
		// as 20%.
		if (totalQty > 0)
			consumeChanceText.text = ((data.consumeChance * 100) / consumeChanceMult).ToString ("n0") + "%";
		else
			consumeChanceText.text = "42,069%";

		// brew ingredients
		var i = 0;
		var crafted = playerItemData.crafted;
		// Fills ingredient boxes in order and hides the rest, so brewIngredientBoxes needs at
		// least as many entries as any item has ingredients.
		foreach (int ingredientID in data.brewIngredients) {
			brewIngredientBoxes[i].gameObject.SetActive(true);
			var ingredientData = GM.inventoryScript.GetItemData (ingredientID);
			brewIngredientBoxes[i].AddKnownBrewIngedient (ingredientData, false, 0);
			i++;
		}
		for (; i < brewIngredientBoxes.Length; i++)
			brewIngredientBoxes[i].gameObject.SetActive(false);

		// Shows level × 5400 seconds without the brew-speed bonus, so a level-2 item shows 3
		// hours.
		if (data.brewIngredients.Count > 0)
			brewTimeText.text = DisplayConversions.FormatTime_D_H_M_S ((float)data.level * 5400f, 2);
		else
			brewTimeText.text = "Not brewable";

		combatGainedtext.text = playerItemData.gained.ToString ("n0");
		purchaseGainedtext.text = playerItemData.bought.ToString ("n0");
		concentrateGainedtext.text = playerItemData.upgraded.ToString ("n0");
		diluteGainedtext.text = playerItemData.rerolled.ToString ("n0");
		brewGainedtext.text = crafted.ToString ("n0");
		otherGainedtext.text = playerItemData.otherGain.ToString ("n0");

		// start to build Found In OW string here
		var tempString = "Found in these overworlds:\n";
		foreach (MapData mD in GM.exploreManager.areaData) {
			if (mD.consumableDroptable.HasSpecificDrop (data.id)) {
				if (tempString != "Found in these overworlds:\n")
					tempString += "\n";
				tempString += mD.mapLevel.ToString () + " - " + mD.mapName;
			}
		}
		if (tempString == "Found in these overworlds:\n")
			tempString = "Not found in any overworlds";
		GM.tooltipPopup.tooltips[foundInOverworld.name] = tempString;

		// then dungeon entries
		tempString = "Found in these dungeons:\n";
		foreach (MapData mD in GM.exploreManager.dungeonData) {
			if (mD.consumableDroptable.HasSpecificDrop (data.id)) {
				if (tempString != "Found in these dungeons:\n")
					tempString += "\n";
				tempString += mD.mapLevel.ToString () + " - " + mD.mapName;
			}
		}
		if (tempString == "Found in these dungeons:\n")
			tempString = "Not found in any dungeons";
		GM.tooltipPopup.tooltips[foundInDungeon.name] = tempString;

		// then secret area entries
		tempString = "Found in these secret areas:\n";
		foreach (MapData mD in GM.exploreManager.hiddenData) {
			if (mD.consumableDroptable.HasSpecificDrop (data.id)) {
				if (tempString != "Found in these secret areas:\n")
					tempString += "\n";
				tempString += mD.mapLevel.ToString () + " - " + mD.mapName;
			}
		}
		if (tempString == "Found in these secret areas:\n")
			tempString = "Not found in any secret areas";
		GM.tooltipPopup.tooltips[foundInSecret.name] = tempString;

		// then tunnel entries
		tempString = "Found in these tunnels:\n";
		foreach (MapData mD in GM.exploreManager.tunnelData) {
			if (mD.consumableDroptable.HasSpecificDrop (data.id)) {
				if (tempString != "Found in these tunnels:\n")
					tempString += "\n";
				tempString += mD.mapLevel.ToString () + " - " + mD.mapName;
			}
		}
		if (tempString == "Found in these tunnels:\n")
			tempString = "Not found in any tunnels";
		GM.tooltipPopup.tooltips[foundInTunnel.name] = tempString;

		// then infinity entries
		tempString = "Found in these infinity portals:\n";
		foreach (MapData mD in GM.exploreManager.infinityPortalData) {
			if (mD.consumableDroptable.HasSpecificDrop (data.id)) {
				if (tempString != "Found in these infinity portals:\n")
					tempString += "\n";
				tempString += mD.mapLevel.ToString () + " - " + mD.mapName;
			}
		}
		if (tempString == "Found in these infinity portals:\n")
			tempString = "Not found in any infinity portals";
		GM.tooltipPopup.tooltips[foundInInfinity.name] = tempString;

		// distill stuff here
		ItemData concentratesTo = null;
		var playerItemDataConcentratesTo = GM.player.GetPlayerItemData (data.concentratesTo);
		if (data.concentratesTo != 0)
			concentratesTo = GM.inventoryScript.GetItemData (data.concentratesTo);
		
		ItemData dilutesTo = null;
		var playerItemDataDilutesTo = GM.player.GetPlayerItemData (data.dilutesTo);
		if (data.dilutesTo != 0)
			dilutesTo = GM.inventoryScript.GetItemData (data.dilutesTo);

		// Concentration time is level × 3600 seconds and dilution time is level × 1800, without
		// bonuses. The target slot shows as known only when the player has acquired the target
		// item.
		if (totalQty <= 0) {
			concentrateTimeText.text = "??????";
			concentrateToSlot.gameObject.SetActive(false);
		} else if (data.concentratesTo == 0) {
			concentrateTimeText.text = "Nothing";
			concentrateToSlot.gameObject.SetActive(false);
		} else if (playerItemDataConcentratesTo.TotalAcquired (ItemType.consumable) > 0) {
			concentrateTimeText.text = DisplayConversions.FormatTime_D_H_M_S ((float)data.level * 3600f, 2);
			concentrateToSlot.gameObject.SetActive(true);
			concentrateToSlot.AddKnownBrewIngedient (concentratesTo, false, 0);
		} else {
			concentrateTimeText.text = "??????";
			concentrateToSlot.gameObject.SetActive(true);
			concentrateToSlot.AddUnknownBrewIngedient (concentratesTo);
		}

		if (totalQty <= 0) {
			diluteTimeText.text = "??????";
			diluteToSlot.gameObject.SetActive(false);
		} else if (data.dilutesTo == 0) {
			diluteTimeText.text = "Nothing";
			diluteToSlot.gameObject.SetActive(false);
		} else if (playerItemDataDilutesTo.TotalAcquired (ItemType.consumable) > 0) {
			diluteTimeText.text = DisplayConversions.FormatTime_D_H_M_S ((float)data.level * 1800f, 2);
			diluteToSlot.gameObject.SetActive(true);
			diluteToSlot.AddKnownBrewIngedient (dilutesTo, false, 0);
		} else {
			diluteTimeText.text = "??????";
			diluteToSlot.gameObject.SetActive(true);
			diluteToSlot.AddUnknownBrewIngedient (dilutesTo);
		}
	}

	/// <summary>
	/// Fills the brew detail panel without the unknown-item masking used in the database. It resets
	/// maxBrewable before the quantity pass so that a limit left by the previously chosen item does
	/// not carry over.
	/// </summary>
	public void ShowBrewItemInfoPanel (InventorySlot slot)
	{
		selectedBrewItemData = slot.data;
		CustomFunctions.ShowObject(selectBrewItemInfoPanel.gameObject, 0.5f);

		var itemEffectMult = GM.player.UpdateSpecificGlobalModifier (GlobalModTypes.itemBoost, GM).calcMultValue;
		var itemDurationMult = GM.player.UpdateSpecificGlobalModifier (GlobalModTypes.itemDuration, GM).calcMultValue;
		var consumeChanceMult = GM.player.UpdateSpecificGlobalModifier (GlobalModTypes.itemConsumeChance, GM).calcMultValue;

		brewInfoItemNameText.text = selectedBrewItemData.name;
		brewInfoItemImage.sprite = selectedBrewItemData.image;
		brewInfoItemDescText.text = selectedBrewItemData.desc;

		var item = GM.inventoryScript.GetSpecificItemFromInventory (selectedBrewItemData.id, selectedBrewItemData.type);
		if (item == null) {
			brewInfoAmountInInventoryText.text = "0";
		} else {
			brewInfoAmountInInventoryText.text = item.quantity.ToString ("n0");
		}

		var itemInBag = GM.inventoryScript.GetSpecificItemFromBag (selectedBrewItemData.id);
		if (itemInBag == null) {
			brewInfoAmountInAdventureBagText.text = "0";
		} else {
			brewInfoAmountInAdventureBagText.text = itemInBag.quantity.ToString ("n0");
		}

		var itemInStorage = GM.player.apothecary.FindItemInStorage (selectedBrewItemData.id);
		if (itemInStorage == null) {
			brewInfoAmountInStorageText.text = "0";
		} else {
			brewInfoAmountInStorageText.text = itemInStorage.quantity.ToString ("n0");
		}

		brewInfoEffectText.text = selectedBrewItemData.GenerateEffectText (itemEffectMult, itemDurationMult);

		switch (selectedBrewItemData.targetType) {
		case SkillEffectTargetType.adversary:
			brewInfoTargetTypeText.text = "Enemies";
			break;
		case SkillEffectTargetType.ally:
			brewInfoTargetTypeText.text = "Allies";
			break;
		}
		switch (selectedBrewItemData.targets) {
		case -1:
			brewInfoTargetsText.text = "Random";
			break;
		case 1:
			brewInfoTargetsText.text = "One";
			break;
		case 7:
			brewInfoTargetsText.text = "All";
			break;
		}

		brewInfoUseDelayText.text = selectedBrewItemData.useSpeed.ToString () + " seconds";
		brewInfoConsumeChanceText.text = ((selectedBrewItemData.consumeChance * 100) / consumeChanceMult).ToString ("n0") + "%";

		var playerItemData = GM.player.GetPlayerItemData (selectedBrewItemData.id);
		prevBrewedText.text = playerItemData.crafted.ToString ("n0");

		maxBrewable = 999999;
		if (selectedBrewItemData.brewIngredients.Count > 0)
			timeRequiredToBrew.text = DisplayConversions.FormatTime_D_H_M_S (CustomFunctions.CalculateBrewingTime (selectedBrewItemData.level, apothecaryBrewSpeedBonus), 2);
		else
			timeRequiredToBrew.text = "Not brewable";
		// Sets the input to 0, then runs the validation pass. That pass lowers maxBrewable for
		// this item's ingredients and updates the cost and the start button.
		brewItemAmountInput.text = "0";
		ChangeQuantityButton (0);
	}

	/// <summary>
	/// Remembers which brewer the panel was opened for, so that StartBrewing starts the brew on
	/// that slot.
	/// </summary>
	public void ShowBrewSelectItemPanel (int whichBrewer)
	{
		CustomFunctions.ShowObject(selectBrewItemPanel.gameObject, 0.5f);
		selectedBrewerSlot = brewingSlots [whichBrewer];

		DisplayItemsForBrewing ();
	}

	/// <summary>
	/// Hides every widget that depends on a selection, instantly (duration 0), until
	/// SelectItemToDistill shows them again.
	/// </summary>
	public void ShowDistillerPanel ()
	{
		CustomFunctions.ShowObject(loadDistillerPanel.gameObject, 0.5f);
		DisplayInventoryForDistillerLoad ();
		CustomFunctions.HideObject(concentrateButton.gameObject, 0);
		CustomFunctions.HideObject(diluteButton.gameObject, 0);
		CustomFunctions.HideObject(distillerItemAmountInput.gameObject, 0);
		CustomFunctions.HideObject(dilutesToBox.gameObject, 0);
		CustomFunctions.HideObject(selectedDistillerItemSlot.gameObject, 0);
		CustomFunctions.HideObject(totalCostBox.gameObject, 0);

		Hint hint = GM.player.GetHint (27);
		if (!hint.completed) {
			GM.GenerateHintBox (ArrowDirection.right, -15, -7, "First, choose an item you'd either like to concentrate or dilute.", "Choose\nOne");
			hint.CompleteHint ();
		}
	}

	/// <summary>
	/// Each brewed unit needs one of every ingredient, so brewing 4 needs 4 of each. The credit
	/// check compares the raw cost, for example 25.75 × 4 = 103, while the panel shows it rounded
	/// up. Credits and ingredients are taken only when every check passes. The brewer slots are
	/// refreshed in either case.
	/// </summary>
	public void StartBrewing ()
	{
		var everythingHere = true;

		var ingredients = new List<Item>();
		foreach (int ingredientID in selectedBrewItemData.brewIngredients) {
			var item = new Item (ingredientID, quantitySelectedForBrewing);
			if (!GM.player.CanAffordItem (item, GM)) {
				everythingHere = false;
			} else {
				ingredients.Add(item);
			}
		}
		// calculate cost
		double creditCost = CalculateBrewCost (selectedBrewItemData) * quantitySelectedForBrewing;
		if (creditCost > marketplaceCredits.amount) {
			everythingHere = false;
		}

		if (everythingHere) {
			// spend resource to produce - cost determined on screen
			GM.player.SpendResource (marketplaceCredits.type, creditCost);

			// spend resources
			foreach (var item in ingredients) {
				GM.inventoryScript.DestroyMaterial (item.id, item.quantity, Feature.apothecary);
			}

			// start brewing process
			selectedBrewerSlot.StartBrewing (selectedBrewItemData, quantitySelectedForBrewing);

			GM.PopUpBox ("Started Brewing " + quantitySelectedForBrewing.ToString() + " " + selectedBrewItemData.name + "!", 1, GM.marketplaceGroup, 1, "Icons/UI/exclamation");

			HideBrewItemInfoPanel ();
			HideBrewItemPanel ();
		} else {
			// inform the player that not possible
			GM.PopUpBox ("Yo, dwag, you can't afford that!  " + RandomGenerators.GetRejection(), 1, GM.marketplaceGroup, 1, "Icons/UI/exclamation");
		}

		UpdateBrewers ();
	}

	/// <summary>
	/// The storage button's label picks the direction. Storing caps the quantity to the capacity
	/// left, returns when that is 0, and then reduces or removes the inventory stack. Retrieving
	/// caps the quantity to the inventory space, adds the items, and removes that many from storage
	/// by id. Afterwards both grids, the hourly fee and the selection are refreshed.
	/// </summary>
	public void TransferItemToOrFromStorage ()
	{
		if (selectedStorageItemSlot.item == null)
			return;
		if (selectedStorageItemSlot.item.id == 0)
			return;

		if (storeRetreiveButtonText.text == "Store") {
			// howmany can be stored
			howManyCanBeStored = GM.player.apothecary.HowManyCanBeStored (selectedStorageItemSlot.item.id, GM);

			// the qty player wants to store exceeds what will fit in storage
			if (howManyCanBeStored < quantitySelectedForStorageOrRetrieval)
				quantitySelectedForStorageOrRetrieval = howManyCanBeStored;

			if (howManyCanBeStored == 0)
				return;

			// store item from inventory
			var itemStock = new ItemStock(selectedStorageGridSlot.item.id, quantitySelectedForStorageOrRetrieval, 1);
			GM.player.apothecary.StoreItem(itemStock, GM);

			// remove item from inventory
			var theItem = GM.inventoryScript.GetSpecificItemFromInventory (selectedStorageItemSlot.data.id, ItemType.consumable);
			if (theItem.quantity == quantitySelectedForStorageOrRetrieval) {
				GM.player.consumableInventory.Remove (theItem);
			} else {
				theItem.quantity -= quantitySelectedForStorageOrRetrieval;
			}
		} else {
			CalculateInventorySpaceAvailable (selectedStorageGridSlot.item.id);

			// no room in the bag
			if (howMuchRoomForNewItems == 0 && inventorySpaceAvailable == 0) {
				GM.PopUpBox ("You don't have room in your inventory for that!  " + RandomGenerators.GetRejection(), 3, GM.marketplaceGroup, 1, "Icons/UI/exclamation");
				return;
			}

			// we can't fit all that we want to retrieve in bag, retrieve all we can
			if (inventorySpaceAvailable < quantitySelectedForStorageOrRetrieval)
				quantitySelectedForStorageOrRetrieval = inventorySpaceAvailable;
			
			// add item to inventory
			var storeItem = new Item(selectedStorageGridSlot.data, quantitySelectedForStorageOrRetrieval);
			GM.inventoryScript.AddItem (storeItem, false, Feature.inventory);
			
			// remove item from storage
			GM.player.apothecary.RemoveItemFromStorage (storeItem.id, storeItem.quantity);
		}

		DisplayInventoryForStorage ();
		DisplayStorageForRetrieval ();
		UpdateStoragePerHourCost ();
		CancelButton ();
	}

	/// <summary>
	/// Returns boolean for can you or can you not afford this item, and enables the purchase button
	/// </summary>
	public bool UpdateAbilityToPurchase ()
	{
		var pass = true;

		if (currentlyHeldAmount == 0 && howMuchRoomForNewItems == 0) {
			pass = false;
		} else if (!GM.player.CanAffordResource (new Resource (ResourceType.mullets, selectedItemTotalPurchaseCost))) {
			pass = false;
		} else if (inventorySpaceAvailable == 0) {
			pass = false;
		} else if (double.Parse (purchaseItemAmountInput.text) == 0) {
			pass = false;
		}

		if (!pass) {
			purchaseItemButton.interactable = false;
			return false;
		}
		purchaseItemButton.interactable = true;
		return true;
	}

	/// <summary>
	/// update stock improvement stats
	/// </summary>
	public void UpdateBonuses ()
	{
		var partyBonus = apothecaryParty.CalculatePartyEffect ();
		var raceBonus = GM.player.TalentBonusRollUp (apothecaryParty.heroes, 98, 1, 1);
		raceBonus += GM.player.TalentBonusRollUp (GM.player.heroes, 98, 0, 1) - 1;

		apothecaryCreditBonus = GM.player.UpdateSpecificGlobalModifier (GlobalModTypes.apothecaryDonateCredit, GM).calcMultValue * raceBonus;
		apothecaryDistillSpeedBonus = partyBonus * GM.player.apothecary.GetUpgradeValue (8, false) * GM.player.UpdateSpecificGlobalModifier (GlobalModTypes.apothecaryDistillSpeed, GM).calcMultValue * raceBonus;
		apothecaryDistillEffBonus = GM.player.apothecary.GetUpgradeValue (7, false) * GM.player.UpdateSpecificGlobalModifier (GlobalModTypes.apothecaryDistillEff, GM).calcMultValue;
		apothecaryBrewSpeedBonus = partyBonus * GM.player.apothecary.GetUpgradeValue (6, false) * GM.player.UpdateSpecificGlobalModifier (GlobalModTypes.apothecaryBrewSpeed, GM).calcMultValue * raceBonus;
		apothecaryStorageCostBonus = GM.player.apothecary.GetUpgradeValue (5, false) / GM.player.UpdateSpecificGlobalModifier (GlobalModTypes.apothecaryStorageCost, GM).calcMultValue / partyBonus;
		apothecaryPurchaseDiscount = GM.player.UpdateSpecificGlobalModifier (GlobalModTypes.apothecaryPurchaseDiscount, GM).calcMultValue;
	}

	public void UpdateBrewers ()
	{
		foreach (BrewerSlot brewer in brewingSlots) {
			brewer.SetupeBrewerSlot ();
		}
	}

	public void UpdateDistillers ()
	{
		foreach (DistillerSlot distiller in distillerSlots) {
			distiller.UpdateDistillerSlot ();
		}
	}

	/// <summary>
	/// For example, 90 credits per item × 10 items = 900.
	/// </summary>
	public void UpdateDonationCreditTotalAmount ()
	{
		selectedItemTotalDonateCredit = selectedDonateItemSlot.cost * quantitySelectedForDonation;
		donateTotalCreditText.text = selectedItemTotalDonateCredit.ToString ("n0");
	}

	/// <summary>
	/// The per-item time from CalculateDistillingTime times the loaded quantity.
	/// </summary>
	public void UpdateExpectedDistillDuration()
	{
		var time = CustomFunctions.CalculateDistillingTime (selectedDistillerItemSlot.data.level, concentrating, apothecaryDistillSpeedBonus) * quantitySelectedForDistilling;
		distillingDurationExpectedText.text = DisplayConversions.FormatTime_D_H_M_S (time, 2);
	}

	/// <summary>
	/// qty is an int, so qty / 4 drops the remainder before the efficiency factor applies.
	/// Concentrating 10 gives 2 × 1.5 = 3, and diluting 10 gives 10 × 3 × 1.5 = 45.
	/// </summary>
	public void UpdateExpectedDistillOutput ()
	{
        var qty = quantitySelectedForDistilling;
		if (concentrating)
        {
            var calc = Convert.ToInt32(Math.Floor(qty / 4 * apothecaryDistillEffBonus));
            distillingQuantityExpectedText.text = calc.ToString("n0");
        }
		else
		{
            var calc = Convert.ToInt32(Math.Floor(qty * 3 * apothecaryDistillEffBonus));
            distillingQuantityExpectedText.text = calc.ToString("n0");
        }
	}

	public void UpdateFeatureXpBar ()
	{
		// update level indicator
		apothecaryXpBar.value = CustomFunctions.PercentToNextLevel (apothecaryFeature.XPforLastLevel, apothecaryFeature.XPforNextLevel, apothecaryFeature.XP);
		apothecaryLevelText.text = apothecaryFeature.level.ToString ("n0");
	}

	public void UpdateStoragePerHourCost ()
	{
		storageCostPerHourText.text = CalculateStorageCharge (3600f).ToString ("n0");
	}

	/// <summary>
	/// POPULATE GRID
	/// </summary>
	public void UpdateStoreStock ()
	{
		// determine how many spaces to light up, and how many vacant spaces to hide
		int howMany = 5 + apothecaryFeature.level + Convert.ToInt32(GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.apothecaryIncreasedStock, GM).calcAddValue);
		var lim = 18;
		var page = purchasePage;
		var spotStart = (page - 1) * lim;

		var howManyStockItems = GM.player.apothecary.itemStock.Count;
		for (int i = 0; i < lim; i++) {
			storeSellSlots[i].gameObject.SetActive(true);
			if (i < howManyStockItems && spotStart < howManyStockItems) {
				ItemStock stock = GM.player.apothecary.itemStock[spotStart];
				ItemData data = GM.inventoryScript.GetItemData (stock.itemID);
				storeSellSlots[i].LoadItem (data, stock.quantity, stock.cost / apothecaryPurchaseDiscount, ResourceType.mullets);
			} else {
				storeSellSlots[i].ShowEmpty ();
			}

			// check to see if more items in stack than we can display
			if (spotStart >= howMany) {
				storeSellSlots[i].gameObject.SetActive(false);
			}
			spotStart++;
		}
		var maxPage = Convert.ToInt32 (Math.Ceiling ((double)howMany / lim));
		CustomFunctions.SetUpPageButtons (purchasePageButtonContainer.gameObject, page, maxPage);
	}

	/// <summary>
	/// The start button is disabled when an ingredient is missing or the credits fall short. The
	/// cost is shown rounded up, so 102.4 shows as 103.
	/// </summary>
	public void UpdateBrewCost ()
	{
		var creditCost = CalculateBrewCost (selectedBrewItemData) * quantitySelectedForBrewing;
		if (maxBrewable <= 0) {
			startBrewingButton.interactable = false;
		} else if (creditCost > marketplaceCredits.amount) {
			startBrewingButton.interactable = false;
		} else {
			startBrewingButton.interactable = true;
		}
		brewingCreditCostText.text = Math.Ceiling (creditCost).ToString ("n0");
	}

	/// <summary>
	/// Shows each ingredient's required count as the chosen quantity. maxBrewable is lowered to the
	/// smallest held material stack, or to 0 when a stack is missing, and is never raised here.
	/// Holding 12 and 7 gives 7.
	/// </summary>
	public void UpdateBrewIngredientAmounts ()
	{
		var i = 0;
		foreach (var ingredient in selectedBrewItemData.brewIngredients) {
			requiredBrewIngredients[i].gameObject.SetActive(true);
			var ingredientItemData = GM.inventoryScript.GetItemData (ingredient);
			requiredBrewIngredients[i].AddKnownBrewIngedient (ingredientItemData, true, quantitySelectedForBrewing);
			var playerHas = GM.inventoryScript.GetSpecificItemFromInventory (ingredient, ItemType.material);
			if (playerHas != null) {
				if (playerHas.quantity < maxBrewable) {
					maxBrewable = playerHas.quantity;
				}
			} else {
				maxBrewable = 0;
			}
			i++;
		}
		for (; i < requiredBrewIngredients.Length; i++)
			requiredBrewIngredients [i].gameObject.SetActive(false);
		
		timeRequiredToBrew.text = DisplayConversions.FormatTime_D_H_M_S (CustomFunctions.CalculateBrewingTime (selectedBrewItemData.level, apothecaryBrewSpeedBonus) * quantitySelectedForBrewing, 2);
	}

	/// <summary>
	/// The total is the per-unit cost times the quantity. When the conversion is possible, the cost
	/// box is shown and a cost above the balance is shown in red. When it is not possible, the box
	/// is hidden and the load button disabled.
	/// </summary>
	public void UpdateTotalDistillingCost (bool possible)
	{
		var creditCostThresholdMet = true;
		var cost = CalculateDistillCost (selectedDistillerItemSlot.data, concentrating);
		// show the total cost
		selectedItemTotalDistillCost = cost * quantitySelectedForDistilling;
		if (selectedItemTotalDistillCost > marketplaceCredits.amount)
			creditCostThresholdMet = false;
		
		if (possible) {
			CustomFunctions.ShowObject(totalCostBox.gameObject, 0.5f);
			distillCreditCostText.text = selectedItemTotalDistillCost.ToString ("n0");
			if (creditCostThresholdMet) {
				loadDistillerButton.interactable = true;
			} else {
				loadDistillerButton.interactable = true;
				distillCreditCostText.text = "<color=red>" + distillCreditCostText.text + "</color>";
			}
		} else {
			CustomFunctions.HideObject(totalCostBox.gameObject, 0f);
			loadDistillerButton.interactable = false;
		}
	}

	/// <summary>
	/// Without a discount (a value of 1 or less), the total is slot cost × quantity. With a
	/// discount, the main text shows that product and the discount text shows it divided by the
	/// discount: 40 × 5 = 200, and at 1.25 that gives 160. selectedItemTotalPurchaseCost keeps the
	/// divided value that PurchaseItem spends.
	/// </summary>
	public void UpdateTotalPurchaseCost ()
	{
		// if we don't have the apothecary discount feature
		if (apothecaryPurchaseDiscount <= 1) {
			discountCostContainer.gameObject.SetActive(false);
			selectedItemTotalPurchaseCost = selectedPurchaseItemSlot.cost * quantitySelectedForPurchase;
			purchaseTotalCostText.text = selectedItemTotalPurchaseCost.ToString ("n0");
		}
		// if we DO have the apothecary discount feature
		else {
			// calculate what the price is to the player BEFORE we divide it with discount
			selectedItemTotalPurchaseCost = selectedPurchaseItemSlot.cost * quantitySelectedForPurchase;
			purchaseTotalCostText.text = selectedItemTotalPurchaseCost.ToString ("n0");
			// now calculate the discounted price
			selectedItemTotalPurchaseCost /= apothecaryPurchaseDiscount;
			purchaseDiscountCostText.text = selectedItemTotalPurchaseCost.ToString ("n0");
		}
	}

	/// <summary>
	/// deterines how many points we have available based on levels and points spent
	/// </summary>
	public void UpdateUpgradePoints ()
	{
        upgradePoints = GM.player.apothecary.CalculateAvailableUpgradePoints(GM, apothecaryFeature);
	}

	/// <summary>
	/// conditionally updates elements on the upgrade point purchase box
	/// </summary>
	public void UpdateUpgradePointPurchaseBox ()
	{
		var cost = CalculateUpgradePointCost (0);
		upgradePointCostText[0].text = DisplayConversions.ConvertNumberForDisplay (cost);
		// can afford
		if (marketplaceCredits.amount >= cost) {
			upgradePointButton[0].interactable = true;
		} else {
			upgradePointButton[0].interactable = false;
		}

		cost = CalculateUpgradePointCost (1);
		upgradePointCostText[1].text = DisplayConversions.ConvertNumberForDisplay (cost);
		// can afford
		if (GM.player.CanAffordResource (new Resource (ResourceType.mullets, cost))) {
			upgradePointButton[1].interactable = true;
		} else {
			upgradePointButton[1].interactable = false;
		}

		cost = CalculateUpgradePointCost (2);
		upgradePointCostText[2].text = DisplayConversions.ConvertNumberForDisplay (cost);
		// can afford
		if (GM.player.CanAffordResource (new Resource (ResourceType.platinumMullets, cost))) {
			upgradePointButton[2].interactable = true;
		} else {
			upgradePointButton[2].interactable = false;
		}

		cost = CalculateUpgradePointCost (3);
		upgradePointCostText[3].text = DisplayConversions.ConvertNumberForDisplay (cost);
		// can afford
		if (GM.player.CanAffordResource (new Resource (ResourceType.dragonMullets, cost))) {
			upgradePointButton[3].interactable = true;
		} else {
			upgradePointButton[3].interactable = false;
		}
	}

	/// <summary>
	/// updates buy upgrade buttons, displayed bonus and costs
	/// </summary>
	public void UpdateUpgradesBox ()
	{
		var apothecaryUpPoints = GM.player.apothecary.CalculateAvailableUpgradePoints (GM, apothecaryFeature);
		for (int i = 0; i < 9; i++) {
			var calcCost = CalculateUpgradesUpgradePointCost (GM.player.apothecary.upgradeLevels [i]);
			upgradeCostText[i].text = calcCost.ToString ("n0");
			// check to see if we have upgrade points to enable upgrade buttons on UI
			if (calcCost > apothecaryUpPoints) {
				upgradeButtons[i].interactable = false;
			} else {
				upgradeButtons[i].interactable = true;
			}
		}
		upgradeBonusText[0].text = DisplayConversions.ConvertToXmultDisplay (GM.player.apothecary.GetUpgradeValue (0, false), 2) + " -> " + DisplayConversions.ConvertToXmultDisplay (GM.player.apothecary.GetUpgradeValue (0, true), 2);
		upgradeBonusText[1].text = DisplayConversions.ConvertToXmultDisplay (GM.player.apothecary.GetUpgradeValue (1, false), 2) + " -> " + DisplayConversions.ConvertToXmultDisplay (GM.player.apothecary.GetUpgradeValue (1, true), 2);
		upgradeBonusText[2].text = DisplayConversions.FormatTime_D_H_M_S (GM.player.apothecary.CalculateStockResetTime (GM, false), 2) + " -> " + DisplayConversions.FormatTime_D_H_M_S (GM.player.apothecary.CalculateStockResetTime (GM, true), 2);
		upgradeBonusText[3].text = DisplayConversions.ConvertToXmultDisplay (GM.player.apothecary.GetUpgradeValue (3, false), 2) + " -> " + DisplayConversions.ConvertToXmultDisplay (GM.player.apothecary.GetUpgradeValue (3, true), 2);

		var level0 = GM.player.apothecary.GetUpgradeValue (4, false);
		var level1 = GM.player.apothecary.GetUpgradeValue (4, true);
		// Convert.ToInt16 rounds to the nearest value and throws an OverflowException above
		// 32,767.
		var storageMax0 = Convert.ToInt16 (GM.player.apothecary.GetUpgradeValue (100, false));
		var storageMax1 = Convert.ToInt16 (GM.player.apothecary.GetUpgradeValue (100, true));
		var maxMaxStackString = storageMax1.ToString ("n0");
		upgradeBonusText[4].text = level0.ToString () + " | " + storageMax0.ToString () + " -> " + level1.ToString () + " | " + maxMaxStackString;

		upgradeBonusText[5].text = DisplayConversions.ConvertToXmultDisplay (GM.player.apothecary.GetUpgradeValue (5, false), 2) + " -> " + DisplayConversions.ConvertToXmultDisplay (GM.player.apothecary.GetUpgradeValue (5, true), 2);
		upgradeBonusText[6].text = DisplayConversions.ConvertToXmultDisplay (GM.player.apothecary.GetUpgradeValue (6, false), 2) + " -> " + DisplayConversions.ConvertToXmultDisplay (GM.player.apothecary.GetUpgradeValue (6, true), 2);
		upgradeBonusText[7].text = DisplayConversions.ConvertToXmultDisplay (GM.player.apothecary.GetUpgradeValue (7, false), 2) + " -> " + DisplayConversions.ConvertToXmultDisplay (GM.player.apothecary.GetUpgradeValue (7, true), 2);
		upgradeBonusText[8].text = DisplayConversions.ConvertToXmultDisplay (GM.player.apothecary.GetUpgradeValue (8, false), 2) + " -> " + DisplayConversions.ConvertToXmultDisplay (GM.player.apothecary.GetUpgradeValue (8, true), 2);

		UpdateStoragePerHourCost ();
	}

	/// <summary>
	/// show worker number in UI
	/// </summary>
	public void UpdateWorkerText ()
	{
		workerText.text = apothecaryFeature.assignedWorkers.ToString ("n0");
	}

	/// <summary>
	/// this makes it so the user can't select/enter invalid amounts of the materials per resource production
	/// </summary>
	public void ValidateAmountEntered ()
	{
		switch (apothecaryMode) {
		case ApothecaryMode.distill:
			ChangeQuantityButton (0);
			break;
		case ApothecaryMode.donate:
			ChangeQuantityButton (0);
			break;
		case ApothecaryMode.brew:
			ChangeQuantityButton (0);
			break;
		case ApothecaryMode.storage:
			ChangeQuantityButton (0);
			break;
		case ApothecaryMode.purchase:
			ChangeQuantityButton (0);
			break;
		}
	}

}

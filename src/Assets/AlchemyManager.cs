/*
 * Runs the alchemy screen, where the player loads a resource into a vat and pays mullets to
 * convert it into another resource over time. Once the alchemy feature is unlocked, Update adds
 * frame time to two timers. Every 5 seconds it refreshes exchange rates, advances the converting
 * vats, recomputes bonuses and redraws the XP bar. Every 0.07 seconds, while the marketplace tab
 * is open, it pulses the brightness of the converting vats. Player actions move through SelectVat
 * or ChooseResourceTarget, then SelectThisRes, then LoadVat or StartConversion; each one that
 * commits ends with SetupOnStartup, which rebuilds every panel. SetupOnStartup has to run after GM
 * is assigned and before Update needs alchemyFeature, because it resolves the feature, the party
 * and the two building upgrades.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class AlchemyManager : MonoBehaviour
{
    /// <summary>
    /// Seconds counted toward the next short pulse tick. It is reset to zero each time it reaches
    /// shortTickPeriod.
    /// </summary>
    private float shortTickTime;
    public GameManager GM;
    [Header("XP Bar")]
    public GameFeature alchemyFeature;
    public Party alchemyParty;
    /// <summary>
    /// Upgrade 0 of building 51. In UpdateBonuses, its effectAmount is added to 1 to give a speed
    /// multiplier.
    /// </summary>
    public BuildingUpgrade alchConvertSpeedUpgrade;
    /// <summary>
    /// Upgrade 1 of building 51. In UpdateBonuses, the global cost multiplier is divided by its
    /// effectAmount.
    /// </summary>
    public BuildingUpgrade alchConvertCostUpgrade;
    public Slider alchemyXpBar;
    public TextMeshProUGUI alchemyLeveltext;
    public Image alchemyXpImage;
    public Image bonusIcon;
    public TextMeshProUGUI workerText;
    public TextMeshProUGUI maxVatSizeText;

    [Header("Exchange Rate Box")]
    public TextMeshProUGUI[] exchangeRateText;
    public TextMeshProUGUI exchangeSpeedUpText;
    public TextMeshProUGUI exchangeSpeedDownText;
    public TextMeshProUGUI exchangeCostUpText;
    public TextMeshProUGUI exchangeCostDownText;

    [Header("Alchemizers")]
    public Transform[] alchemizerGridItem;
    public Image[] vatIcon;
    public Image[] resImage;
    public TextMeshProUGUI[] resAmount;
    public TextMeshProUGUI[] timeLeft;
    public Image[] targetResImage;
    public Transform[] RemoveResButton;
    public Image[] alchemizer;
    /// <summary>
    /// True while ColorPulse is darkening that vat's image. It flips when the grey reaches 0.1 or
    /// 1.0.
    /// </summary>
    public bool[] darker;
    /// <summary>
    /// Amount of grey added or removed per short tick for each vat. ColorPulseInitialize sets it at
    /// random between 0.04 and 0.09.
    /// </summary>
    public float[] changeRate;
    /// <summary>
    /// Set by SelectVat or ChooseResourceTarget. SelectThisRes, LoadVat and StartConversion all act
    /// on this vat.
    /// </summary>
    public AlchemyVat selectedVat;


    [Header("Selected Resources Box")]
    public Transform selectResUiBox;
    public Transform resLoadInputItems;
    public Transform resLoadCostItems;
    public TextMeshProUGUI resLoadBoxHeader;
    public TextMeshProUGUI resLoadBoxInstructions;
    public TMP_InputField resLoadInputText;
    public Button loadIntoVatButton;
    public TextMeshProUGUI selectedConvertCostText;
    public Button confirmConvertButton;
    /// <summary>
    /// Picker buttons and frames, 14 of each. The index matches the resource mapping in
    /// SelectThisRes.
    /// </summary>
    public Button[] resourceSelectionIcons;
    public Transform[] resourceSelectionFrames;
    [Header("Selected Resources")]
    public ResourceType selectedResToLoad = ResourceType.none;
    /// <summary>
    /// Chosen when the selected vat already holds contents. StartConversion makes it the vat's
    /// conversion target.
    /// </summary>
    public ResourceType selectedResOut = ResourceType.none;
    public TextMeshProUGUI expectedOutputText;

    [Header("Resources Converstion Box")]
    public Transform resourcesConversionPanel;
    public Transform resourcesConsumedBox;
    public InventorySlot[] resourcesConsumed;
    public Transform resourcesCreatedBox;
    public InventorySlot[] resourcesCreated;
    public TextMeshProUGUI totalResConsumed;
    public TextMeshProUGUI totalResCreated;

    /// <summary>
    /// Length in seconds of the long tick that advances vats and recomputes bonuses.
    /// </summary>
    public readonly float tickPeriod = 5;
    /// <summary>
    /// Starting at 4.42 means the first long tick fires about 0.58 seconds after unlock, since 5 -
    /// 4.42 = 0.58.
    /// </summary>
    private float tickTime = 4.42f; // to stagger this with other tick updates

    public readonly float shortTickPeriod = 0.07f;

    /// <summary>
    /// Fifteen base rates, indexed 0 to 14. They are passed to the alchemist on every long tick and
    /// read by GetBaseAlchemyExchangeRate.
    /// </summary>
    public readonly double[] baseAlchemyExchRate = {3, 3, 3, 3, 100, 100, 100, 100, 100, 3.4, 3.4, 3.4, 3.4, 40, 80 };

    [Header("Global Mod Holders")]
    public double globalExchangeSpeedMult = 1.0;
    public double globalExchangeCostMult = 1.0;
    public double globalMaxVatSizeAdd;
    public double globalMaxVatSizeMult = 1.0;
    public double featureLevelMaxVatBonus;
    /// <summary>
    /// Speed used by UpdateVats when advancing conversions and by the time preview in
    /// SelectThisRes.
    /// </summary>
    public double currentExchangeSpeed;
    public double currentExchangeCost;
    /// <summary>
    /// Upper bound that the amount buttons apply to the typed load amount.
    /// </summary>
    public double currentMaxVatSize;
    public double featureExchangeSpeedMult = 1.0;
    public double featureExchangeCostMult = 1.0;
    /// <summary>
    /// Count of unlocked vats that are not converting. It is recomputed from zero by each
    /// UpdateVats call.
    /// </summary>
    public int idleVats;

    [Header("Preloaded Images")]
    public Sprite questionMark;

    void Start()
    {
        // Caches the slot components once. UpdateResourcesBox fills them in order and turns off
        // the rest, so the slot count caps how many entries can be shown.
        resourcesConsumed = resourcesConsumedBox.GetComponentsInChildren<InventorySlot>();
        resourcesCreated = resourcesCreatedBox.GetComponentsInChildren<InventorySlot>();
    }

    /// <summary>
    /// Also serves as the reset path: CancelVatLoad, LoadVat, RemoveResFromVat and StartConversion
    /// all call it to drop a half-finished selection and redraw the vats.
    /// </summary>
    public void SetupOnStartup()
    {
        alchemyFeature = GM.player.GetFeature(Feature.alchemy);
        alchemyParty = GM.heroManager.GetParty(Activities.alchemy);
        alchConvertSpeedUpgrade = GM.player.GetBuilding(51).GetBuildingUpgrade(0);
        alchConvertCostUpgrade = GM.player.GetBuilding(51).GetBuildingUpgrade(1);

        // Rates and bonuses are computed before the vat grid is rebuilt, so currentMaxVatSize and
        // the speed values are current when the picker opens.
        UpdateExchangeRates();
        UpdateBonuses();
        InititializeAlchemizers();
        UpdateFeatureXpBar();

        // Closes the picker and its amount and cost sections and clears the preview text, so the
        // next selection starts fresh.
        CustomFunctions.HideObject(selectResUiBox.gameObject);
        CustomFunctions.HideObject(resLoadInputItems.gameObject);
        CustomFunctions.HideObject(resLoadCostItems.gameObject);
        expectedOutputText.text = "";
        // An amount of 0 matches neither branch, so the worker count stays the same; only the
        // worker text, the bonuses and the header are refreshed.
        AdjustWorkers(0);
        // Zero conversions give 0 / 5 * 2 / (level + 1) = 0 XP. The call only redraws the bar and
        // the level text.
        GainAlchemyXP(0, true);
    }

    // Update is called once per frame
    void Update()
    {
        // While locked, the timers do not advance either, so no ticks build up before unlock.
        if (!alchemyFeature.unlocked)
        {
            return;
        }
        // The timers only advance while the game is running; the threshold checks below still run
        // each frame.
        if (GM.gameIsRunning)
        {
            tickTime += Time.deltaTime;
            shortTickTime += Time.deltaTime;
        }
        // UpdateVats gets the full accumulated tickTime, such as 5.016, rather than the fixed 5.
        // The overshoot past tickPeriod still reaches the vats even though the timer then resets
        // to zero.
        if (tickTime >= tickPeriod)
        {
            GM.player.alchemist.ExchageRateUpdateTick(tickPeriod, baseAlchemyExchRate);
            UpdateVats(tickTime);
            UpdateBonuses();
            UpdateFeatureXpBar();
            tickTime = 0;
        }

        // The timer is reset before the tab check, so the interval is used up even when the early
        // return skips the pulse.
        if (shortTickTime >= shortTickPeriod)
        {
            shortTickTime = 0;
            if (GM.currentTab != GM.marketplaceGroup)
            {
                return;
            }
            // Tracks the vat's position so it can index the per-vat UI arrays.
            int i = 0;
            foreach (AlchemyVat vat in GM.player.alchemist.alchemyVats)
            {
                if (vat.converting)
                {
                    ColorPulse(i);
                }
                i++;
            }
        }
    }

    /// <summary>
    /// Only +1 and -1 change the count. Adding needs at least one available worker, and removing
    /// stops at zero. Any other value just refreshes the display.
    /// </summary>
    public void AdjustWorkers(int amount)
    {
        if (amount == 1)
        {
            if (GM.player.GetAvailableWorkers(GM) > 0)
            {
                alchemyFeature.assignedWorkers++;
            }
        }
        else if (amount == -1)
        {
            if (alchemyFeature.assignedWorkers > 0)
                alchemyFeature.assignedWorkers--;
        }

        workerText.text = alchemyFeature.assignedWorkers.ToString("n0");
        UpdateBonuses();
        GM.UpdateWorkerHeaderText();
    }

    /// <summary>
    /// Cancelling rebuilds everything. InititializeAlchemizers sets the vat icon back to white,
    /// which removes the green highlight that SelectVat applied.
    /// </summary>
    public void CancelVatLoad()
    {
        SetupOnStartup();
    }

    /// <summary>
    /// Button codes are 0 (clamp the typed value), 1 (+1), 10 (×10) and 99 (maximum). Empty or
    /// unparsable text counts as 0. Text written earlier with "n0" contains group separators, which
    /// Double.TryParse accepts by default.
    /// </summary>
    public void ChangeAmountToLoadButton(int button)
    {
        Double currAmount;
        if (resLoadInputText.text == "")
        {
            currAmount = 0;
        }
        else if (!Double.TryParse(resLoadInputText.text, out currAmount))
        {
            currAmount = 0;
        }
        double maxAmountAvail = GM.player.GetResource(selectedResToLoad).amount;
        // Typed values above the vat size become the vat size; otherwise, values above the stock
        // become the stock. Example: vat size 5000, stock 300, typed 400 gives 300.
        if (button == 0)
        {
            if (currAmount > currentMaxVatSize)
            {
                currAmount = currentMaxVatSize;
            }
            else if (currAmount > maxAmountAvail)
            {
                currAmount = maxAmountAvail;
            }
        }
        else if (button == 1)
        {
            if (currAmount + 1 > currentMaxVatSize)
            {
                currAmount = currentMaxVatSize;
            }
            else if (currAmount + 1 > maxAmountAvail)
            {
                currAmount = maxAmountAvail;
            }
            else
            {
                currAmount++;
            }
        }
        else if (button == 10)
        {
            double nextAmount = currAmount * 10;
            bool maxAmtAllowsIt = false;
            bool haveAmountToSupport = false;
            bool haveEnoughToLoad = false;
            if (maxAmountAvail >= nextAmount)
            {
                haveAmountToSupport = true;
            }
            if (currentMaxVatSize >= nextAmount)
            {
                maxAmtAllowsIt = true;
            }
            if(maxAmountAvail >= currentMaxVatSize)
            {
                haveEnoughToLoad = true;
            }

            if (haveAmountToSupport && maxAmtAllowsIt)
            {
                currAmount *= 10;
            }
            else if(haveAmountToSupport && !maxAmtAllowsIt)
            {
                currAmount = currentMaxVatSize;
            }
            else if(!haveAmountToSupport && maxAmtAllowsIt)
            {
                currAmount = maxAmountAvail;
            }
            else
            {
                if (haveEnoughToLoad)
                {
                    currAmount = currentMaxVatSize;
                }
                else
                {
                    currAmount = maxAmountAvail;
                }
            }

        }
        else if (button == 99)
        {

            if (maxAmountAvail > currentMaxVatSize)
            {
                currAmount = currentMaxVatSize;
            }
            else
            {
                currAmount = maxAmountAvail;
            }
        }

        // Writes the value without firing the input field's change callbacks. "n0" shows it as a
        // whole number with group separators.
        resLoadInputText.SetTextWithoutNotify(currAmount.ToString("n0"));
    }

    /// <summary>
    /// Used for a vat that already holds contents. Convert mode reads selectedVat.contents.type,
    /// and InititializeAlchemizers only enables this target button when contents is non-null.
    /// </summary>
    public void ChooseResourceTarget(int which)
    {
        selectedVat = GM.player.alchemist.alchemyVats[which];
        ShowSelectResUiBox(true);
    }

    /// <summary>
    /// Moves the vat image's grey level like a triangle wave between 0.1 and 1.0. Only red is
    /// tested, but r, g and b always move together, so they stay equal. Example: rate 0.05 while
    /// darkening from r = 0.12: 0.07 is below 0.1, so the grey snaps to 0.1 and the direction
    /// flips. Alpha is left unchanged.
    /// </summary>
    public void ColorPulse(int which)
    {
        Color col = alchemizer[which].color;
        if (darker[which])
        {
            if (col.r - changeRate[which] < 0.1f)
            {
                col.r = 0.1f;
                col.g = 0.1f;
                col.b = 0.1f;
                darker[which] = false;
            }
            else
            {
                col.r -= changeRate[which];
                col.g -= changeRate[which];
                col.b -= changeRate[which];
            }
        }
        else
        {
            if (col.r + changeRate[which] > 1.0f)
            {
                col.r = 1.0f;
                col.g = 1.0f;
                col.b = 1.0f;
                darker[which] = true;
            }
            else
            {
                col.r += changeRate[which];
                col.g += changeRate[which];
                col.b += changeRate[which];
            }
        }
        alchemizer[which].color = col;
    }

    /// <summary>
    /// Gives each vat its own step size and starting grey between 0 and 1, so the vats do not pulse
    /// in step. A start below 0.1 snaps to 0.1 on the next darkening pulse.
    /// </summary>
    public void ColorPulseInitialize(int which)
    {
        changeRate[which] = (float)CustomFunctions.GetRandomNumber(0.04, 0.09);
        Color col = alchemizer[which].color;
        float randomRed = (float)CustomFunctions.GetRandomNumber(0.0, 1.0);
        col.r = randomRed;
        col.g = randomRed;
        col.b = randomRed;
        alchemizer[which].color = col;
    }

    /// <summary>
    /// XP equals conversions × 2 / (level + 1), with conversions divided by 5 first when downwards
    /// is true. Example: 100 conversions at level 4, downwards: 100 / 5 = 20, and 20 × 2 / 5 = 8
    /// XP.
    /// </summary>
    public void GainAlchemyXP(double woodEquivConversions, bool downwards)
    {
        if(downwards)
        {
            woodEquivConversions /= 5;
        }
        alchemyFeature.GainXP(woodEquivConversions * 2 / (alchemyFeature.level + 1), GM, GM.heroManager.GetParty(Activities.alchemy));
        alchemyXpBar.value = (float)CustomFunctions.PercentToNextLevel(alchemyFeature.XPforLastLevel, alchemyFeature.XPforNextLevel, alchemyFeature.XP);
        alchemyLeveltext.text = alchemyFeature.level.ToString("n0");
    }

    /// <summary>
    /// Has no bounds check; valid indexes are 0 to 14.
    /// </summary>
    public double GetBaseAlchemyExchangeRate(int which)
    {
        return baseAlchemyExchRate[which];
    }

    public void HideResourcesPanel()
    {
        CustomFunctions.HideObject(resourcesConversionPanel.gameObject, 0.5f);
    }

    /// <summary>
    /// Text that does not parse as a number makes this return without changes. A parsed amount is
    /// capped at the player's stock, then loaded into the vat and spent in that same amount.
    /// </summary>
    public void LoadVat()
    {
        double amount;
        if(!Double.TryParse(resLoadInputText.text, out amount))
        {
            return;
        }
        Resource res = new Resource(selectedResToLoad, amount);
        Resource avail = GM.player.GetResource(selectedResToLoad);
        if (res.amount > avail.amount)
        {
            res.amount = avail.amount;
        }

        selectedVat.LoadVat(res);
        GM.player.SpendResource(res.type, res.amount);

        // A duration of zero advances no conversion time. It refreshes the vat texts and the
        // idle-vat count.
        UpdateVats(0);
        SetupOnStartup();
    }

    /// <summary>
    /// Each unlocked vat is drawn in one of three states: empty (vat icon clickable), loaded with
    /// no target (target and remove buttons enabled) or converting (target fixed, pulse
    /// randomized). Locked vats are hidden. CheckForEmptyVat runs before contents is read, so its
    /// result decides which branch applies.
    /// </summary>
    public void InititializeAlchemizers()
    {
        int i = 0;
        foreach (AlchemyVat vat in GM.player.alchemist.alchemyVats)
        {
            if (vat.unlocked)
            {
                vat.CheckForEmptyVat();
                alchemizerGridItem[i].gameObject.SetActive(true);
                // White clears the green highlight that SelectVat sets.
                vatIcon[i].color = Color.white;
                resImage[i].sprite = vat.GetResourceImage();
                resAmount[i].text = vat.GetResourceAmountString();
                if (vat.contents != null)
                {
                    vatIcon[i].GetComponent<Button>().interactable = false;
                    if (vat.conversionTarget == ResourceType.none)
                    {
                        targetResImage[i].sprite = questionMark;
                        targetResImage[i].GetComponent<Button>().interactable = true;
                        CustomFunctions.ShowObject(RemoveResButton[i].gameObject);
                    }
                    else
                    {
                        targetResImage[i].sprite = CustomFunctions.GetResourceSprite(vat.conversionTarget);
                        targetResImage[i].GetComponent<Button>().interactable = false;
                        CustomFunctions.HideObject(RemoveResButton[i].gameObject);
                        ColorPulseInitialize(i);
                    }
                }
                else
                {
                    vatIcon[i].GetComponent<Button>().interactable = true;
                    // Clears any old target when the vat is empty, so an emptied vat goes back to
                    // the load state.
                    vat.conversionTarget = ResourceType.none;
                    targetResImage[i].sprite = questionMark;
                    targetResImage[i].GetComponent<Button>().interactable = false;
                    CustomFunctions.HideObject(RemoveResButton[i].gameObject);
                }
            }
            else
            {
                alchemizerGridItem[i].gameObject.SetActive(false);
            }
            i++;
        }
    }

    /// <summary>
    /// Gives the vat's contents back to the player and clears the vat. The remove button is only
    /// shown for a loaded vat with no target.
    /// </summary>
    public void RemoveResFromVat(int which)
    {
        Resource res = GM.player.alchemist.alchemyVats[which].ReturnResourceAndClear();
        GM.player.RefundResource(res);

        SetupOnStartup();
    }

    /// <summary>
    /// Maps picker index 0 to 13 to a resource type; any other index leaves none. An empty selected
    /// vat records the load resource; a filled vat records the target and previews its cost.
    /// </summary>
    public void SelectThisRes(int which)
    {
        ResourceType type = ResourceType.none;
        switch (which)
        {
            case 0:
                type = ResourceType.wood;
                break;
            case 1:
                type = ResourceType.ore;
                break;
            case 2:
                type = ResourceType.gems;
                break;
            case 3:
                type = ResourceType.runestones;
                break;
            case 4:
                type = ResourceType.blueprints;
                break;
            case 5:
                type = ResourceType.possessedLogs;
                break;
            case 6:
                type = ResourceType.brimstone;
                break;
            case 7:
                type = ResourceType.soulStone;
                break;
            case 8:
                type = ResourceType.irradiatedRunestones;
                break;
            case 9:
                type = ResourceType.redprints;
                break;
            case 10:
                type = ResourceType.ooze;
                break;
            case 11:
                type = ResourceType.vileOoze;
                break;
            case 12:
                type = ResourceType.turds;
                break;
            case 13:
                type = ResourceType.cubicTurdconia;
                break;
        }
        if(selectedVat.contents == null)
        {
            selectedResToLoad = type;
            CustomFunctions.ShowObject(resLoadInputItems.gameObject, 0.5f);
        }
        else
        {
            selectedResOut = type;
            CustomFunctions.ShowObject(resLoadCostItems.gameObject, 0.5f);

            // Created with zero amount; it is only used for its display name.
            Resource tempRes = new Resource(type, 0);
            // Cost and time both scale with the wood-equivalent of the contents. Example: rate to
            // wood 3, 1000 units, currentExchangeCost 0.5, speed 600: cost = 1500 and time = 3 ×
            // 1000 / 600 × 3600 = 18000. When each input unit yields more than one output unit
            // (exchRate > 1), both are divided by 5, giving 300 and 3600.
            double exchToBase = GM.player.alchemist.GetExchangeRate(selectedVat.contents.type, ResourceType.wood);
            double exchRate = GM.player.alchemist.GetExchangeRate(selectedVat.contents.type, type);
            double cost = exchToBase * selectedVat.contents.amount * currentExchangeCost;
            double time = exchToBase * selectedVat.contents.amount / currentExchangeSpeed * (3600);
            if (exchRate > 1)
            {
                cost /= 5;
                time /= 5;
            }

            selectedConvertCostText.text = DisplayConversions.ConvertNumberForDisplay(Math.Round(cost));
            double endAmount = exchRate * selectedVat.contents.amount;
            expectedOutputText.text = "Expected output with current upgrades:\n" + endAmount.ToString("n0") + " " + tempRes.DisplayName() + " in " + DisplayConversions.FormatTime_D_H_M_S((float)time, 2);
            // The confirm button and its tooltip follow whether the mullet stock covers the
            // rounded-down preview cost.
            if (GM.player.GetResource(ResourceType.mullets).amount < cost)
            {
                confirmConvertButton.interactable = false;
                GM.tooltipPopup.tooltips[confirmConvertButton.name] = "You cannot afford the converstion cost!";
            }
            else
            {
                confirmConvertButton.interactable = true;
                GM.tooltipPopup.tooltips[confirmConvertButton.name] = "Click to spend those mullets to start converting " + selectedVat.contents.amount.ToString("n0") + " " + selectedVat.contents.DisplayName() + "into " + tempRes.DisplayName() + "!";
            }
        }

        // Lights only the clicked frame; the loop covers all 14 entries.
        for(int i = 0; i < 14; i++)
        {
            if(i == which)
            {
                resourceSelectionFrames[i].gameObject.SetActive(true);
            }
            else
            {
                resourceSelectionFrames[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Used for empty vats. The icon turns green and stays disabled until SetupOnStartup redraws
    /// the grid, then the picker opens in load mode.
    /// </summary>
    public void SelectVat(int whichVat)
    {
        selectedVat = GM.player.alchemist.alchemyVats[whichVat];
        vatIcon[whichVat].color = Color.green;
        vatIcon[whichVat].GetComponent<Button>().interactable = false;
        ShowSelectResUiBox();
    }

    public void ShowResourcesBox()
    {
        CustomFunctions.ShowObject(resourcesConversionPanel.gameObject, 0.5f);
        // The panel is shown first and its contents filled straight after.
        UpdateResourcesBox();
    }

    /// <summary>
    /// Enables icons by feature level: 0, 1 and 2 always; 5 at level 1; 3 at 2; 6 at 3; 10 and 11
    /// at 4; 4 at 6; 7 at 7; 8 at 8; 12 and 13 at 9; 9 at 10. Convert mode can then only disable
    /// more icons, so an icon locked by level stays locked.
    /// </summary>
    public void ShowSelectResUiBox(bool convertMode = false)
    {
        CustomFunctions.ShowObject(selectResUiBox.gameObject, 0.5f);
        for(int i = 0; i < 14; i++)
        {
            resourceSelectionFrames[i].gameObject.SetActive(false);
        }

        resourceSelectionIcons[0].interactable = true;
        resourceSelectionIcons[1].interactable = true;
        resourceSelectionIcons[2].interactable = true;
        if (alchemyFeature.level >= 1)
        {
            resourceSelectionIcons[5].interactable = true;
        }
        else
        {
            resourceSelectionIcons[5].interactable = false;
        }

        if (alchemyFeature.level >= 2)
        {
            resourceSelectionIcons[3].interactable = true;
        }
        else
        {
            resourceSelectionIcons[3].interactable = false;
        }
        if (alchemyFeature.level >= 3)
        {
            resourceSelectionIcons[6].interactable = true;
        }
        else
        {
            resourceSelectionIcons[6].interactable = false;
        }
        if (alchemyFeature.level >= 4)
        {
            resourceSelectionIcons[10].interactable = true;
            resourceSelectionIcons[11].interactable = true;
        }
        else
        {
            resourceSelectionIcons[10].interactable = false;
            resourceSelectionIcons[11].interactable = false;
        }
        if (alchemyFeature.level >= 6)
        {
            resourceSelectionIcons[4].interactable = true;
        }
        else
        {
            resourceSelectionIcons[4].interactable = false;
        }
        if (alchemyFeature.level >= 7)
        {
            resourceSelectionIcons[7].interactable = true;
        }
        else
        {
            resourceSelectionIcons[7].interactable = false;
        }
        if (alchemyFeature.level >= 8)
        {
            resourceSelectionIcons[8].interactable = true;
        }
        else
        {
            resourceSelectionIcons[8].interactable = false;
        }
        if (alchemyFeature.level >= 9)
        {
            resourceSelectionIcons[12].interactable = true;
            resourceSelectionIcons[13].interactable = true;
        }
        else
        {
            resourceSelectionIcons[12].interactable = false;
            resourceSelectionIcons[13].interactable = false;
        }
        if (alchemyFeature.level >= 10)
        {
            resourceSelectionIcons[9].interactable = true;
        }
        else
        {
            resourceSelectionIcons[9].interactable = false;
        }
        
        // Both sections stay hidden until SelectThisRes makes a choice.
        CustomFunctions.HideObject(resLoadInputItems.gameObject);
        CustomFunctions.HideObject(resLoadCostItems.gameObject);

        if (!convertMode)
        {
            resLoadBoxHeader.text = "Select Resource to Load";
            resLoadBoxInstructions.text = "This is the resource that will be put into a vat and converted to something else";
        }
        else
        {
            resLoadBoxHeader.text = "Select Conversion Target";
            resLoadBoxInstructions.text = "This is what the resource in the vat will be converted into";

            // For sources 0 to 9, this disables the source's own icon and icons 10 to 13. For
            // sources 10 to 13, it disables every icon except the paired one: 10 with 11, and 12
            // with 13.
            switch (selectedVat.contents.type)
            {
                case ResourceType.wood:
                    resourceSelectionIcons[0].interactable = false;
                    resourceSelectionIcons[10].interactable = false;
                    resourceSelectionIcons[11].interactable = false;
                    resourceSelectionIcons[12].interactable = false;
                    resourceSelectionIcons[13].interactable = false;
                    break;
                case ResourceType.ore:
                    resourceSelectionIcons[1].interactable = false;
                    resourceSelectionIcons[10].interactable = false;
                    resourceSelectionIcons[11].interactable = false;
                    resourceSelectionIcons[12].interactable = false;
                    resourceSelectionIcons[13].interactable = false;
                    break;
                case ResourceType.gems:
                    resourceSelectionIcons[2].interactable = false;
                    resourceSelectionIcons[10].interactable = false;
                    resourceSelectionIcons[11].interactable = false;
                    resourceSelectionIcons[12].interactable = false;
                    resourceSelectionIcons[13].interactable = false;
                    break;
                case ResourceType.runestones:
                    resourceSelectionIcons[3].interactable = false;
                    resourceSelectionIcons[10].interactable = false;
                    resourceSelectionIcons[11].interactable = false;
                    resourceSelectionIcons[12].interactable = false;
                    resourceSelectionIcons[13].interactable = false;
                    break;
                case ResourceType.blueprints:
                    resourceSelectionIcons[4].interactable = false;
                    resourceSelectionIcons[10].interactable = false;
                    resourceSelectionIcons[11].interactable = false;
                    resourceSelectionIcons[12].interactable = false;
                    resourceSelectionIcons[13].interactable = false;
                    break;
                case ResourceType.possessedLogs:
                    resourceSelectionIcons[5].interactable = false;
                    resourceSelectionIcons[10].interactable = false;
                    resourceSelectionIcons[11].interactable = false;
                    resourceSelectionIcons[12].interactable = false;
                    resourceSelectionIcons[13].interactable = false;
                    break;
                case ResourceType.brimstone:
                    resourceSelectionIcons[6].interactable = false;
                    resourceSelectionIcons[10].interactable = false;
                    resourceSelectionIcons[11].interactable = false;
                    resourceSelectionIcons[12].interactable = false;
                    resourceSelectionIcons[13].interactable = false;
                    break;
                case ResourceType.soulStone:
                    resourceSelectionIcons[7].interactable = false;
                    resourceSelectionIcons[10].interactable = false;
                    resourceSelectionIcons[11].interactable = false;
                    resourceSelectionIcons[12].interactable = false;
                    resourceSelectionIcons[13].interactable = false;
                    break;
                case ResourceType.irradiatedRunestones:
                    resourceSelectionIcons[8].interactable = false;
                    resourceSelectionIcons[10].interactable = false;
                    resourceSelectionIcons[11].interactable = false;
                    resourceSelectionIcons[12].interactable = false;
                    resourceSelectionIcons[13].interactable = false;
                    break;
                case ResourceType.redprints:
                    resourceSelectionIcons[9].interactable = false;
                    resourceSelectionIcons[10].interactable = false;
                    resourceSelectionIcons[11].interactable = false;
                    resourceSelectionIcons[12].interactable = false;
                    resourceSelectionIcons[13].interactable = false;
                    break;
                // Ooze can only be converted to vile ooze (icon 11).
                case ResourceType.ooze:
                    resourceSelectionIcons[0].interactable = false;
                    resourceSelectionIcons[1].interactable = false;
                    resourceSelectionIcons[2].interactable = false;
                    resourceSelectionIcons[3].interactable = false;
                    resourceSelectionIcons[4].interactable = false;
                    resourceSelectionIcons[5].interactable = false;
                    resourceSelectionIcons[6].interactable = false;
                    resourceSelectionIcons[7].interactable = false;
                    resourceSelectionIcons[8].interactable = false;
                    resourceSelectionIcons[9].interactable = false;
                    resourceSelectionIcons[10].interactable = false;
                    resourceSelectionIcons[12].interactable = false;
                    resourceSelectionIcons[13].interactable = false;
                    break;
                case ResourceType.vileOoze:
                    resourceSelectionIcons[0].interactable = false;
                    resourceSelectionIcons[1].interactable = false;
                    resourceSelectionIcons[2].interactable = false;
                    resourceSelectionIcons[3].interactable = false;
                    resourceSelectionIcons[4].interactable = false;
                    resourceSelectionIcons[5].interactable = false;
                    resourceSelectionIcons[6].interactable = false;
                    resourceSelectionIcons[7].interactable = false;
                    resourceSelectionIcons[8].interactable = false;
                    resourceSelectionIcons[9].interactable = false;
                    resourceSelectionIcons[11].interactable = false;
                    resourceSelectionIcons[12].interactable = false;
                    resourceSelectionIcons[13].interactable = false;
                    break;
                // Turds can only be converted to cubic turdconia (icon 13).
                case ResourceType.turds:
                    resourceSelectionIcons[0].interactable = false;
                    resourceSelectionIcons[1].interactable = false;
                    resourceSelectionIcons[2].interactable = false;
                    resourceSelectionIcons[3].interactable = false;
                    resourceSelectionIcons[4].interactable = false;
                    resourceSelectionIcons[5].interactable = false;
                    resourceSelectionIcons[6].interactable = false;
                    resourceSelectionIcons[7].interactable = false;
                    resourceSelectionIcons[8].interactable = false;
                    resourceSelectionIcons[9].interactable = false;
                    resourceSelectionIcons[10].interactable = false;
                    resourceSelectionIcons[11].interactable = false;
                    resourceSelectionIcons[12].interactable = false;
                    break;
                case ResourceType.cubicTurdconia:
                    resourceSelectionIcons[0].interactable = false;
                    resourceSelectionIcons[1].interactable = false;
                    resourceSelectionIcons[2].interactable = false;
                    resourceSelectionIcons[3].interactable = false;
                    resourceSelectionIcons[4].interactable = false;
                    resourceSelectionIcons[5].interactable = false;
                    resourceSelectionIcons[6].interactable = false;
                    resourceSelectionIcons[7].interactable = false;
                    resourceSelectionIcons[8].interactable = false;
                    resourceSelectionIcons[9].interactable = false;
                    resourceSelectionIcons[10].interactable = false;
                    resourceSelectionIcons[11].interactable = false;
                    resourceSelectionIcons[13].interactable = false;
                    break;
            }
        }
    }

    /// <summary>
    /// Recomputes the same cost as the SelectThisRes preview, but without the time. The conversion
    /// only starts when the player holds more mullets than the cost.
    /// </summary>
    public void StartConversion()
    {
        double exchToBase = GM.player.alchemist.GetExchangeRate(selectedVat.contents.type, ResourceType.wood);
        double exchRate = GM.player.alchemist.GetExchangeRate(selectedVat.contents.type, selectedResOut);
        double cost = exchToBase * selectedVat.contents.amount * currentExchangeCost;
        if (exchRate > 1)
        {
            cost /= 5;
        }
        if (GM.player.GetResource(ResourceType.mullets).amount > cost)
        {
            GM.player.SpendResource(ResourceType.mullets, cost);
            // The target is set before converting is flagged, so InititializeAlchemizers inside
            // SetupOnStartup draws the vat in its converting state.
            selectedVat.conversionTarget = selectedResOut;
            selectedVat.converting = true;
            SetupOnStartup();
            GM.marketplaceManager.ActivateWindow();
        }
        else
        {
            GM.PopUpBox("You don't have enough mullets to fund that conversion!", 3, GM.marketplaceGroup);
        }
    }

    /// <summary>
    /// Speed = 600 × global modifier × (1 + speed upgrade) × party effect × talents × (1 + 0.4 ×
    /// level). Example: all factors 1 and upgrade 0 at level 5 gives 600 × 3 = 1800. At level 5
    /// with modifiers and upgrade effect 1, cost = 3 / 1 / 1.1 ≈ 2.73 and vat size = (5000 + 0 +
    /// 500) × 1 = 5500.
    /// </summary>
    public void UpdateBonuses()
    {
        globalExchangeSpeedMult = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.alchConvertSpeed, GM).calcMultValue;
        globalExchangeSpeedMult *= 1+alchConvertSpeedUpgrade.effectAmount;
        // The party's effect is scaled by the worker bonus. This partyEffect alone is what the
        // tooltip reports as the hero and worker bonus.
        double partyEffect = alchemyParty.CalculatePartyEffect() * (alchemyFeature.GetWorkerBonus(0.05, GM));
        // Multiplies the talent roll-up for the alchemy party's heroes by the roll-up for all of
        // the player's heroes.
        double talentEffect = GM.player.TalentBonusRollUp(alchemyParty.heroes, 32, 1);
        talentEffect *= GM.player.TalentBonusRollUp(GM.player.heroes, 32);
        globalExchangeSpeedMult *= (partyEffect * talentEffect);
        

        globalExchangeCostMult = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.alchConvertCost, GM).calcMultValue;
        // Dividing by the upgrade's effectAmount makes currentExchangeCost equal 3 × effectAmount
        // / calcMultValue / featureExchangeCostMult.
        globalExchangeCostMult /= alchConvertCostUpgrade.effectAmount;

        globalMaxVatSizeMult = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.alchMaxVatCapacity, GM).calcMultValue;
        // The same modifier type is updated twice: once for its multiplier and once for its
        // additive value.
        globalMaxVatSizeAdd = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.alchMaxVatCapacity, GM).calcAddValue;
        featureLevelMaxVatBonus = alchemyFeature.level * 100;

        featureExchangeCostMult = 1 + alchemyFeature.level * 0.02;
        featureExchangeSpeedMult = 1 + alchemyFeature.level * 0.4;

        currentExchangeSpeed = 600 * globalExchangeSpeedMult * featureExchangeSpeedMult;
        // Values under 1000 are shown with one decimal, and larger ones go through
        // ConvertNumberForDisplay. The second label shows double the speed, and the cost labels
        // show the cost and the cost divided by 5.
        if (currentExchangeSpeed < 1000)
        {
            exchangeSpeedUpText.text = currentExchangeSpeed.ToString("n1");
        }
        else
        {
            exchangeSpeedUpText.text = DisplayConversions.ConvertNumberForDisplay(currentExchangeSpeed);
        }
        if (currentExchangeSpeed * 2 < 1000)
        {
            exchangeSpeedDownText.text = (currentExchangeSpeed * 2).ToString("n1");
        }
        else
        {
            exchangeSpeedDownText.text = DisplayConversions.ConvertNumberForDisplay(currentExchangeSpeed * 2);
        }
        currentExchangeCost = 3 / globalExchangeCostMult / featureExchangeCostMult;
        exchangeCostUpText.text = (currentExchangeCost).ToString("n2");
        exchangeCostDownText.text = (currentExchangeCost/5).ToString("n2");

        currentMaxVatSize = (5000 + globalMaxVatSizeAdd + featureLevelMaxVatBonus) * globalMaxVatSizeMult;
        maxVatSizeText.text = DisplayConversions.ConvertNumberForDisplay(currentMaxVatSize);

        // Cost reduction is shown as the reciprocal of the cost multiplier, so a multiplier of 2
        // reads as 0.50x.
        GM.tooltipPopup.tooltips[bonusIcon.name] = "<size=18>Conversion Speed Bonus: " + globalExchangeSpeedMult.ToString("n2") + "x</size>\n<size=12><i>Affects how fast a resource is converted into another</i></size>"
            + "\n\n<size=18>Hero/Worker Bonus: " + (partyEffect).ToString("n2") + "x</size>\n<size=12><i>The affect on conversion speed solely attributable to heroes and workers</i></size>"
            + "\n\n<size=20>Cost Reduction Bonus: " + (1 / globalExchangeCostMult).ToString("n2") + "x</size>\n<size=12><i>Affects how much it costs to convert a resource into another</i></size>";

    }

    /// <summary>
    /// Entries 4 to 8 put ": 1" on its own line; all other entries keep the ratio on a single line.
    /// </summary>
    public void UpdateExchangeRates()
    {
        int i = 0;
        foreach (double val in GM.player.alchemist.exchRates)
        {
            if (i >= 4 && i <= 8)
            {
                exchangeRateText[i].text = val.ToString("n2") + "\n: 1";
            }
            else
            {
                exchangeRateText[i].text = val.ToString("n2") + ":1";
            }
            i++;
        }
    }

    /// <summary>
    /// Does the same redraw as the end of GainAlchemyXP, without adding any XP.
    /// </summary>
    public void UpdateFeatureXpBar()
    {
        alchemyXpBar.value = CustomFunctions.PercentToNextLevel(alchemyFeature.XPforLastLevel, alchemyFeature.XPforNextLevel, alchemyFeature.XP);
        alchemyLeveltext.text = alchemyFeature.level.ToString("n0");
    }

    /// <summary>
    /// Replaces both of the alchemist's history lists with copies sorted by type. It skips entries
    /// below 1, packs the rest into consecutive slots and turns off the leftover slots. The totals
    /// only add up the entries that are shown.
    /// </summary>
    public void UpdateResourcesBox()
    {
        double totalConsumed = 0;
        double totalCreated = 0;
        GM.player.alchemist.resourcesConvertedFrom = GM.player.alchemist.resourcesConvertedFrom.OrderBy(res => res.type).ToList();
        int i = 0;
        foreach(Resource res in GM.player.alchemist.resourcesConvertedFrom)
        {
            if (res.amount < 1)
            {
                continue;
            }
            resourcesConsumed[i].gameObject.SetActive(true);
            resourcesConsumed[i].AddResource(res);
            totalConsumed += res.amount;
            i++;
        }
        for(; i < resourcesConsumed.Length; i++)
        {
            resourcesConsumed[i].gameObject.SetActive(false);
        }
        GM.player.alchemist.resourcesConvertedTo = GM.player.alchemist.resourcesConvertedTo.OrderBy(res => res.type).ToList();
        i = 0;
        foreach (Resource res in GM.player.alchemist.resourcesConvertedTo)
        {
            if (res.amount < 1)
            {
                continue;
            }
            resourcesCreated[i].gameObject.SetActive(true);
            resourcesCreated[i].AddResource(res);
            totalCreated += res.amount;
            i++;
        }
        for (; i < resourcesCreated.Length; i++)
        {
            resourcesCreated[i].gameObject.SetActive(false);
        }

        totalResConsumed.text = "Total Resources Consumed: " + DisplayConversions.ConvertNumberForDisplay(totalConsumed);
        totalResCreated.text = "Total Resources Created: " + DisplayConversions.ConvertNumberForDisplay(totalCreated);
    }

    /// <summary>
    /// Each converting vat advances by the smaller of duration and its expected time to finish, so
    /// a vat does not get more time than it needs. Example: duration 5.02 with 2 seconds left
    /// passes 2 to Convert. Locked vats are skipped, but i still advances so the UI indexes stay
    /// matched.
    /// </summary>
    public void UpdateVats(float duration)
    {
        int i = 0;
        idleVats = 0;
        foreach (AlchemyVat vat in GM.player.alchemist.alchemyVats)
        {
            if (vat.unlocked && vat.converting == true)
            {
                float expectedTime = vat.GetExpectedTimeToComplete(GM);
                float vatDuration = duration;
                if (expectedTime < vatDuration)
                {
                    vatDuration = expectedTime;
                }
                vat.Convert(vatDuration, currentExchangeSpeed, GM);
                resAmount[i].text = vat.GetResourceAmountString();
                // Above 3600 this shows the time read before Convert, using precision 2. Otherwise
                // it asks the vat again after Convert and uses precision 1.
                if (expectedTime > 3600)
                {
                    timeLeft[i].text = DisplayConversions.FormatTime_D_H_M_S(expectedTime, 2);
                }
                else
                {
                    timeLeft[i].text = DisplayConversions.FormatTime_D_H_M_S(vat.GetExpectedTimeToComplete(GM), 1);
                }
            }
            else if (vat.unlocked)
            {
                timeLeft[i].text = "";
                idleVats++;
            }
            i++;
        }
    }
}

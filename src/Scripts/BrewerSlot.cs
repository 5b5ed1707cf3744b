/*
 * Drives one apothecary brewer tile. A Brewer record holds the item id, the target count and a
 * fractional brewed count, and this component advances that record with elapsed time and displays
 * it. Brew turns seconds into units, clamps at the target and stops brewing. SetupeBrewerSlot
 * picks one of three layouts, Brewing, Complete or Idle, from the brewing flag and the counts.
 * StartBrewing only sets state and does not redraw the tile. Collecting goes through the
 * apothecary manager before the layout is rebuilt.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class BrewerSlot : MonoBehaviour
{
    public GameManager GM;
    public Transform brewerSlot;

    public Brewer brewer;
    public bool brewing;
    public InventorySlot brewingItemSlot;

    public Button selectItemToBrewButton;
    public Button sendBrewItemToInventoryButton;
    public Button sendBrewItemToStorageButton;

    public TextMeshProUGUI mainLabel;
    public TextMeshProUGUI bottomLabel;
    public TextMeshProUGUI durationLeftText;

    /// <summary>
    /// Returns false and changes nothing when not brewing. Elapsed time is divided by the per-unit
    /// time, so 3 seconds at 2 seconds each adds 1.5 units.
    /// </summary>
    public bool Brew(float duration)
    {
        if (!brewing)
        {
            return false;
        }

        float brewTimeEach = CustomFunctions.CalculateBrewingTime(brewingItemSlot.data.level, GM.apothecaryMgr.apothecaryBrewSpeedBonus);
        double amountCanBrew = duration / brewTimeEach;

        var oldBrewed = brewer.brewedQty;
        brewer.Brew(amountCanBrew);
        var newBrewed = brewer.brewedQty;
        // The collect buttons depend on at least one whole unit existing, so the layout is rebuilt
        // on the tick the count first reaches 1.
        if(oldBrewed < 1 && newBrewed >= 1)
        {
            SetupeBrewerSlot();
        }

        // Overshoot is clamped: 9.5 of 10 plus 1.5 becomes 10, brewing stops and a completion
        // popup is shown.
        if (brewer.brewedQty >= brewer.totalToBrew)
        {
            brewer.brewedQty = brewer.totalToBrew;
            brewing = false;
            SetupeBrewerSlot();
            GM.PopUpBox("Brewing is complete!", 2, GM.marketplaceGroup, 1.5f, "icons/UI/apothecary/brew");
      
        }
        else
        {
            UpdateDurationRemaining(brewTimeEach);
        }

        UpdateQuantity();

        return true;
    }

    public void CollectItemFromBrewer(string toWhere)
    {
        GM.apothecaryMgr.CollectItemFromBrewer(brewer, toWhere);
        SetupeBrewerSlot();
    }

    public void LoadBrewer(Brewer brewer)
    {
        this.brewer = brewer;
        // A nonzero itemBrewing id marks a brewer that is mid-brew; its item is put back into the
        // slot before the layout is chosen.
        if(brewer.itemBrewing != 0)
        {
            brewing = true;
            brewingItemSlot.AddDistillerItem(GM.inventoryScript.GetItemData(brewer.itemBrewing));
            UpdateQuantity();
        }
        
        SetupeBrewerSlot();
    }

    public void SetupeBrewerSlot()
    {
        if (!brewer.unlocked)
        {
            brewerSlot.gameObject.SetActive(false);
            return;
        }

        brewerSlot.gameObject.SetActive(true);

        if (brewing)
        {
            mainLabel.text = "Brewing";
            brewingItemSlot.gameObject.SetActive(true);
            selectItemToBrewButton.gameObject.SetActive(false);
            if (brewer.brewedQty < 1)
            {
                sendBrewItemToInventoryButton.gameObject.SetActive(false);
                sendBrewItemToStorageButton.gameObject.SetActive(false);
            }
            else
            {
                sendBrewItemToInventoryButton.gameObject.SetActive(true);
                sendBrewItemToStorageButton.gameObject.SetActive(true);
            }
            bottomLabel.text = "Complete In:";
            // Remaining time is the per-unit time multiplied by the units left; at 4 seconds each
            // with 7.5 of 10 done, this shows 10 seconds.
            durationLeftText.text = DisplayConversions.FormatTime_D_H_M_S(CustomFunctions.CalculateBrewingTime(brewingItemSlot.data.level, GM.apothecaryMgr.apothecaryBrewSpeedBonus) * (float)(brewer.totalToBrew - brewer.brewedQty), 2);
        }
        else
        {
            // Complete needs at least one brewed unit, so an untouched brewer at 0 of 0 falls
            // through to Idle.
            if(brewer.brewedQty >= brewer.totalToBrew && brewer.brewedQty > 0)
            {
                mainLabel.text = "Complete";
                brewingItemSlot.gameObject.SetActive(true);
                selectItemToBrewButton.gameObject.SetActive(false);
                sendBrewItemToInventoryButton.gameObject.SetActive(true);
                sendBrewItemToStorageButton.gameObject.SetActive(true);
                bottomLabel.text = "";
                durationLeftText.text = "";
            }
            else
            {
                mainLabel.text = "Idle";
                brewingItemSlot.gameObject.SetActive(false);
                selectItemToBrewButton.gameObject.SetActive(true);
                sendBrewItemToInventoryButton.gameObject.SetActive(false);
                sendBrewItemToStorageButton.gameObject.SetActive(false);
                bottomLabel.text = "";
                durationLeftText.text = "";
            }
        }
    }

    public void StartBrewing(ItemData data, int qty)
    {
        brewing = true;
        brewingItemSlot.AddDistillerItem(data);
        brewer.itemBrewing = data.id;
        brewer.totalToBrew = qty;
        brewer.brewedQty = 0;
    }

    public void UpdateDurationRemaining(float brewTimeEach)
    {
        if (brewing)
        {
            durationLeftText.text = DisplayConversions.FormatTime_D_H_M_S(brewTimeEach * (float)(brewer.totalToBrew - brewer.brewedQty), 2);
        }
        else
        {
            durationLeftText.text = "";
        }
    }

    public void UpdateQuantity()
    {
        // The count is floored for display, so 2.7 brewed of 10 reads "2 of 10".
        brewingItemSlot.quantityText.text = System.Math.Floor(brewer.brewedQty).ToString() + " of " + brewer.totalToBrew;
    }

}

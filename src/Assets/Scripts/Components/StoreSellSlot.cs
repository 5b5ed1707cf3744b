/*
 * Fills and drives one item slot of a shop's sell list, covering the apothecary and the bazaar.
 * LoadItem fills the slot from item data and builds its tooltip, and CopySlot clones another
 * slot's display, cost and tooltip. SelectItem highlights the slot and passes it to the manager
 * for its feature. DeselectItem restores the slot after a selection, and ShowEmpty blanks it and
 * clears its data so that selecting it does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class StoreSellSlot : MonoBehaviour
{
    public GameManager GM;
    public Feature feature;

    public ItemData data;
    public int itemQty;
    public double cost;

    public Button selectItemButton;
    public Image image;
    public Image frame;
    public Image glowImage;

    public Image costImage;
    public TextMeshProUGUI qtyText;
    public TextMeshProUGUI costText;

    public Image tipInfoImage;
    public ResourceType resourceCostType;

    /// <summary>
    /// Tooltips are stored under the tip image's GameObject name, so every slot needs a tip image
    /// with a name of its own or slots overwrite each other's text.
    /// </summary>
    public void LoadItem(ItemData data, int qty, double cost, ResourceType resourceType)
    {
        tipInfoImage.gameObject.SetActive(true);

        image.color = Color.white;
        glowImage.color = Color.white;
        costImage.color = Color.white;
        resourceCostType = resourceType;

        costImage.sprite = CustomFunctions.GetResourceSprite(resourceCostType);

        selectItemButton.interactable = true;
        this.data = data;
        this.cost = cost;
        image.sprite = data.image;
        qtyText.text = qty.ToString();
        itemQty = qty;

        glowImage.sprite = CustomFunctions.GetGlowImage(data.rarity);

        // Costs in vile ooze show two decimals, for example 0.25; other currencies use the shared
        // number formatter.
        if (resourceCostType == ResourceType.vileOoze)
        {
            costText.text = cost.ToString("n2");
        }
        else
        {
            costText.text = DisplayConversions.ConvertNumberForDisplay(cost);
        }
        
        Item updateItem = new Item(data.id, 1);

        //load tool tip
        GM.tooltipPopup.tooltips[tipInfoImage.name] = updateItem.BuildItemTooltop(data, GM);
    }

    /// <summary>
    /// Copies display, quantity, cost and currency from another slot. It reuses the tooltip text
    /// already stored under the source slot's tip name instead of building it again.
    /// </summary>
    public void CopySlot(StoreSellSlot slot)
    {
        data = slot.data;
        tipInfoImage.gameObject.SetActive(true);
        image.color = Color.white;
        glowImage.color = Color.white;
        costImage.color = Color.white;
        image.sprite = slot.image.sprite;
        costImage.sprite = slot.costImage.sprite;

        itemQty = slot.itemQty;
        qtyText.text = itemQty.ToString("n0");

        cost = slot.cost;
        resourceCostType = slot.resourceCostType;

        if (resourceCostType == ResourceType.vileOoze)
        {
            costText.text = cost.ToString("n2");
        }
        else
        {
            costText.text = DisplayConversions.ConvertNumberForDisplay(cost);
        }

        glowImage.sprite = CustomFunctions.GetGlowImage(data.rarity);

        GM.tooltipPopup.tooltips[tipInfoImage.name] = GM.tooltipPopup.tooltips[slot.tipInfoImage.name];
    }

    /// <summary>
    /// Empty slots have null data and ignore clicks. A selected slot turns green and cannot be
    /// clicked again until DeselectItem runs.
    /// </summary>
    public void SelectItem()
    {
        if (data == null)
        {
            return;
        }

        frame.color = Color.green;
        selectItemButton.interactable = false;
        switch (feature)
        {
            case Feature.apothecary:
                GM.apothecaryMgr.SelectItem(this);
                break;
            case Feature.bazaar:
                GM.bazaarMgr.SelectItem(this);
                break;

        }
    }

    /// <summary>
    /// Clearing data is what makes SelectItem return early for this slot.
    /// </summary>
    public void ShowEmpty()
    {
        frame.color = Color.white;
        selectItemButton.interactable = false;
        image.color = Color.clear;
        glowImage.color = Color.clear;
        tipInfoImage.gameObject.SetActive(false);
        qtyText.text = "";
        costText.text = "";
        costImage.color = Color.clear;
        data = null;
    }

    public void DeselectItem()
    {
        frame.color = Color.white;
        selectItemButton.interactable = true;
    }
}

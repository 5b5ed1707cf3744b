/*
 * Draws one cell of the blacksmith grid and forwards clicks to BlacksmithManager. AddItem fills
 * the cell according to the mode. Craft mode shows the item data's required blacksmith level, in
 * red when it exceeds the player's blacksmith feature level. Other modes keep the Item and colour
 * the glow by rarity. The other public methods switch between cleared, hidden, shown, empty and
 * locked looks, and SelectItem routes a click according to the manager's current mode.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BlacksmithSlot : MonoBehaviour
{
    public GameManager GM;
    public BlacksmithManager blacksmithManager;
    public Image icon;
    public Item item;
    public ItemData itemData;
    public Image slotImage;
    public Image glowImage;
    public Image reqLvlBg;
    public TextMeshProUGUI reqLvlText;
    public Sprite crappyGlow;
    public Sprite commonGlow;
    public Sprite uncommonGlow;
    public Sprite rareGlow;
    public Sprite uberGlow;
    public Sprite epicGlow;
    public Sprite legendaryGlow;
    public Sprite awesomeGlow;
    public Sprite lockedImage;

	/// <summary>
	/// Null data returns without touching the slot, so it keeps whatever it showed before. The
	/// button is enabled before the mode checks so that upgrade and reroll can disable it
	/// afterwards.
	/// </summary>
	public void AddItem(Item newItem, ItemData data, BlacksmithMode mode)
	{
        if (data == null)
		{ return; }

        icon.sprite = data.image;
        icon.enabled = true;
        glowImage.color = Color.white;
        slotImage.enabled = true;
        itemData = data;
        EnableButton();

		#region Craft Mode
		if (mode == BlacksmithMode.Craft)
        {
            reqLvlBg.gameObject.SetActive(true);
            reqLvlText.text = data.blacksmithLevelReq.ToString();
            if (data.blacksmithLevelReq > GM.player.GetFeature(Feature.blacksmith).level)
            {
                reqLvlText.color = Color.red;
            }
            else
            {
                reqLvlText.color = Color.white;
            }
            glowImage.sprite = commonGlow;
		}
		#endregion

		#region Other Modes
		else
		{
			// The Item is only stored outside craft mode; craft clicks work from itemData alone.
			item = newItem;
            reqLvlBg.gameObject.SetActive(false);

			#region Glow Color
			// A rarity not listed here leaves the previous glow sprite in place.
			if (newItem.rarity == Rarity.crappy)
			{ glowImage.sprite = crappyGlow; }
			else if (newItem.rarity == Rarity.common)
			{ glowImage.sprite = commonGlow; }
			else if (newItem.rarity == Rarity.uncommon)
			{ glowImage.sprite = uncommonGlow; }
			else if (newItem.rarity == Rarity.rare)
			{ glowImage.sprite = rareGlow; }
			else if (newItem.rarity == Rarity.uber)
			{ glowImage.sprite = uberGlow; }
			else if (newItem.rarity == Rarity.epic)
			{ glowImage.sprite = epicGlow; }
			else if (newItem.rarity == Rarity.legendary)
			{ glowImage.sprite = legendaryGlow; }
			else if (newItem.rarity == Rarity.awesome)
			{ glowImage.sprite = awesomeGlow; }
			#endregion

            //Disable Enhance/Reroll for Unmodifiable Items
            if (mode == BlacksmithMode.Upgrade || mode == BlacksmithMode.Reroll)
			{
                // Items whose data lists no crafting resource costs get a disabled button in
                // upgrade and reroll modes.
                if (data.craftingResourceCosts.Count == 0)
                {
                    DisableButton();
                }
            }
        }
        #endregion
    }

	public void ClearSlot()
	{
        item = null;
        itemData = null;
        icon.sprite = null;
        icon.enabled = false;
        glowImage.color = Color.clear;
        reqLvlBg.gameObject.SetActive(false);
        DisableButton();
    }

    /// <summary>
    /// Unlike ClearSlot, this keeps itemData and the icon sprite and only hides the frame and
    /// disables the button.
    /// </summary>
    public void HideSlot()
	{
        item = null;
        slotImage.enabled = false;
        DisableButton();
    }

    public void ShowSlot()
    {
        slotImage.enabled = true;
        icon.enabled = true;
        glowImage.color = Color.white;
        EnableButton();
    }

    public void ShowEmptySlot()
    {
        slotImage.enabled = true;
        icon.enabled = false;
        glowImage.color = Color.clear;
        reqLvlBg.gameObject.SetActive(false);
    }

    public void LockSlot()
	{
        slotImage.enabled = true;
        glowImage.color = Color.clear;
        icon.sprite = lockedImage;
        DisableButton();
    }

    /// <summary>
    /// Any held Item is passed to the manager first. In salvage mode it is then salvaged at once
    /// only when quickSalvage is on. Craft and database modes act only when itemData is set.
    /// </summary>
    public void SelectItem()
    {
        if (item != null)
        {
            blacksmithManager.SelectItem(item);
        }

        if (blacksmithManager.blacksmithMode == BlacksmithMode.Salvage)
		{
            if (blacksmithManager.quickSalvage)
			{ blacksmithManager.SalvageItem(false); }
		}
        else if (blacksmithManager.blacksmithMode == BlacksmithMode.Craft && itemData != null)
		{ blacksmithManager.SelectCraftItem(itemData); }
        else if (blacksmithManager.blacksmithMode == BlacksmithMode.Database && itemData != null)
		{
            blacksmithManager.SelectedDatabaseItem(itemData);
            blacksmithManager.ShowItemDatabaseEntry(itemData);
        }
    }

	public void EnableButton()
	{
        // Requires a Button on this object or on one of its children.
        GetComponentInChildren<Button>().interactable = true;
	}

    public void DisableButton()
    {
        GetComponentInChildren<Button>().interactable = false;
    }
}

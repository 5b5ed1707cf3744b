/*
 * Drives one UI slot that can show an inventory item, equipped gear, an enemy, a resource, a brew
 * ingredient, a database entry, an artifact, a book or a research entry. Each Add or Load method
 * fills the shared icon, glow, quantity text, lock marker, property pips and tooltip for one kind
 * of content, and ClearSlot or LockSlot resets them. The tooltip text is stored in
 * GM.tooltipPopup.tooltips under the tooltip image object's name, which Awake sets before any fill
 * method runs. When clicked, UseItem reads slotLocation, plus the apothecary or blacksmith mode
 * where those apply, to decide which manager receives the slot's item or data.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class InventorySlot : MonoBehaviour
{
    /// <summary>
    /// Shared game manager that every fill method and click handler reaches through for the player,
    /// the tooltip table and the other managers.
    /// </summary>
    public GameManager GM;

    /// <summary>
    /// Which screen this slot belongs to; UseItem switches on it, and blacksmith slots also toggle
    /// requiredLevelBG in AddItem and ClearSlot.
    /// </summary>
    public Feature slotLocation;
    public Image icon;
    /// <summary>
    /// Live item instance, set by AddItem, AddItemCombatReward and LoadEquippedEquipment and nulled
    /// by ClearSlot; the lock, use, select and trash actions act on it.
    /// </summary>
    public Item item;
    /// <summary>
    /// Static definition for the slot's content; ClearSlot leaves it in place, so it can outlast
    /// the item.
    /// </summary>
    public ItemData data;
    /// <summary>
    /// Filled only by AddDatabaseConsumable and AddDatabaseMaterial, then handed to the apothecary
    /// and bazaar database views by UseItem.
    /// </summary>
    public PlayerItemData playerItemData;
    public Image glowImage;
    public Image frame;
    public Button removeButton;
    public Button selectButton;
    public TextMeshProUGUI quantityText;
    public Image tooltipImage;

    /// <summary>
    /// Property pips for equipment; SetPropertySlots writes indices 0 to 3, so four entries are
    /// needed whenever it runs.
    /// </summary>
    public Image[] specialPropertySlot;

    public Image lockImage;

    public Image requiredLevelBG;
    public TextMeshProUGUI requiredLevelText;

    public Sprite lockedImage;
    public Sprite crappyGlow;
    public Sprite commonGlow;
    public Sprite uncommonGlow;
    public Sprite rareGlow;
    public Sprite uberGlow;
    public Sprite epicGlow;
    public Sprite legendaryGlow;
    public Sprite awesomeGlow;
    public Sprite fullSlot;
    public Sprite emptySlot;

    /// <summary>
    /// Tooltip lookups use the tooltip image object's name as the key, so each slot is given a
    /// random number string in the 0 to 10 range as its name before any fill method writes its
    /// tooltip.
    /// </summary>
    public void Awake()
    {
        if (tooltipImage != null)
        {
            tooltipImage.gameObject.name = Random.Range (0f, 10f).ToString();
        }
    }

    /// <summary>
    /// Shows an enemy, revealing its art and tooltip only after the player's bestiary records at
    /// least one kill of it.
    /// </summary>
    public void AddEnemy(EnemyData data)
    {
        if (data == null)
        {
            return;
        }

        gameObject.SetActive(true);
        HideAllPropertySlots();
        icon.color = Color.white;
        glowImage.color = Color.white;

        // The enemy type picks a rarity glow, for example a miniboss glows rare and a boss epic; a
        // type not listed keeps the previous glow sprite.
        switch (data.enemyType)
        {
            case EnemyType.normal:
                ShowGlowSprite(Rarity.common);
                break;
            case EnemyType.miniboss:
                ShowGlowSprite(Rarity.rare);
                break;
            case EnemyType.minion:
                ShowGlowSprite(Rarity.uncommon);
                break;
            case EnemyType.boss:
                ShowGlowSprite(Rarity.epic);
                break;
            case EnemyType.rare:
                ShowGlowSprite(Rarity.awesome);
                break;
        }
        // The kill count comes from the player's bestiary entry for this enemy id; zero kills
        // keeps the enemy hidden behind a question mark.
        double val = GM.player.GetBeastiaryEntry(data.id, GM).metrics.GetMetricValue(MetricType.kills);
        if (val > 0)
        {
            // Enemy art is loaded by id from the Resources Enemies folder.
            icon.sprite = Resources.Load<Sprite>("Enemies/" + data.id.ToString());
            tooltipImage.gameObject.SetActive(true);
            GM.tooltipPopup.tooltips[tooltipImage.gameObject.name]= "<size=20>" + data.name + "</size>\n<i>" + data.desc + "</i>";
        }
        else
        {
            icon.sprite = Resources.Load<Sprite>("Icons/UI/questionMark");
            // The glow set above stays visible for an unknown enemy; only the icon and tooltip are
            // hidden.
            tooltipImage.gameObject.SetActive(false);
        }

        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Main fill path for inventory items; returns before changing anything if either the
    /// definition or the instance is null, which also ensures UpdateLockImage at the end has both.
    /// </summary>
    public void AddItem(Item newItem, ItemData data, bool costBox = false)
    {
        if (data == null)
        {
            return;
        }

        if (newItem == null)
        {
            return;
        }

        item = newItem;
        this.data = data;
        icon.sprite = data.image;
        icon.color = Color.white;
        glowImage.color = Color.white;
        tooltipImage.gameObject.SetActive(true);

        // Equipment uses the instance's own rarity and shows property pips and no quantity, while
        // other item types use the definition's rarity and a stack count.
        if (data.type == ItemType.equipment)
        {
            // The remove button on equipment is shown only while the blacksmith feature is still
            // locked.
            if (GM.player.GetFeature(Feature.blacksmith).unlocked)
            {
                removeButton.gameObject.SetActive(false);
            }
            else
            {
                removeButton.gameObject.SetActive(true);
            }
            GM.tooltipPopup.tooltips[tooltipImage.gameObject.name]= newItem.BuildItemTooltop(data, GM);
            ShowGlowSprite(newItem.rarity);
            quantityText.text = "";
            SetPropertySlots();
        }
        else if (data.type == ItemType.consumable)
        {
            // costBox switches consumables to the cost tooltip in place of the normal item
            // tooltip.
            if (costBox)
            {
                GM.tooltipPopup.tooltips[tooltipImage.gameObject.name] = data.GenerateConsumableCostBoxTooltip(GM);
            }
            else
            {
                GM.tooltipPopup.tooltips[tooltipImage.gameObject.name] = newItem.BuildItemTooltop(data, GM);
            }
            ShowGlowSprite(data.rarity);
            quantityText.text = newItem.quantity.ToString();
            removeButton.gameObject.SetActive(false);
            HideAllPropertySlots();
        }
        else
        {
            ShowGlowSprite(data.rarity);
            GM.tooltipPopup.tooltips[tooltipImage.gameObject.name] = newItem.BuildItemTooltop(data, GM);
            quantityText.text = newItem.quantity.ToString();
            if (removeButton != null)
            {
                removeButton.gameObject.SetActive(false);
            }
            HideAllPropertySlots();
        }
        // Blacksmith slots hide the required-level badge in Salvage and Upgrade modes; in other
        // modes the badge keeps whatever state it had.
        if (slotLocation == Feature.blacksmith)
        {
            if (GM.blacksmithManager.blacksmithMode == BlacksmithMode.Salvage || 
                GM.blacksmithManager.blacksmithMode == BlacksmithMode.Upgrade)
            {
                requiredLevelBG.gameObject.SetActive(false);
            }
        }
        UpdateLockImage();
    }

    //Used only in combat rewards
    public void AddItemCombatReward(Item newItem, ItemData data)
    {
        if (data == null)
        {
            return;
        }

        if (newItem == null)
        {
            return;
        }

        item = newItem;
        this.data = data;
        icon.sprite = data.image;
        icon.color = Color.white;
        glowImage.color = Color.white;
        lockImage.gameObject.SetActive(false);

        if (data.type == ItemType.equipment)
        {
            ShowGlowSprite(newItem.rarity);
            quantityText.text = "";
            SetPropertySlots();
        }
        else
        {
            ShowGlowSprite(data.rarity);
            quantityText.text = newItem.quantity.ToString();
            HideAllPropertySlots();
        }
    }

    //Shows all known ingrediends, not the ones player picked
    public void AddKnownBrewIngedient(ItemData data, bool showQty = false, int qty = 0)
    {
        DisableButton();
        if (data == null)
        {
            return;
        }

        icon.color = Color.white;
        if (showQty)
        {
            // The n0 format adds group separators and no decimals, so a qty of 12345 shows as
            // 12,345 under a culture that groups with commas.
            quantityText.text = qty.ToString("n0");
        }
        else
        {
            quantityText.text = "";
        }
        
        removeButton.gameObject.SetActive(false);
        tooltipImage.gameObject.SetActive(true);
        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(false);
        }

        this.data = data;
        icon.sprite = data.image;
        
        // The material tooltip takes the same definition as both caller and argument.
        string tooltip = data.GenerateMaterialTooltip(GM, data);

        GM.tooltipPopup.tooltips[tooltipImage.gameObject.name] = tooltip;
        ShowGlowSprite(data.rarity);
        HideAllPropertySlots();
    }

    /// <summary>
    /// Like the known-ingredient path but with a question-mark icon and no tooltip, while the glow
    /// still shows the real rarity.
    /// </summary>
    public void AddUnknownBrewIngedient(ItemData data)
    {
        DisableButton();
        if (data == null)
        {
            return;
        }

        icon.color = Color.white;
        quantityText.text = "";

        removeButton.gameObject.SetActive(false);
        tooltipImage.gameObject.SetActive(false);
        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(false);
        }

        this.data = data;
        icon.sprite = Resources.Load<Sprite>("Icons/UI/questionMark");
        
        ShowGlowSprite(data.rarity);
        HideAllPropertySlots();
    }

    //Blacksmith crafting window preview
    public void AddCraftingEquipment(ItemData data)
    {
        if (data == null)
        {
            return;
        }

        this.data = data;
        icon.sprite = data.image;
        icon.color = Color.white;
        glowImage.color = Color.white;
        tooltipImage.gameObject.SetActive(true);
        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(false);
        }

        Item itm = new Item(data.id, 1);
        itm.RerollAttributes(GM, 0, 0);
        string tooltip = itm.BuildItemTooltop(data, GM, true);

        // Crafting is blocked when the item's required blacksmith level is above the player's:
        // with a requirement of 5 at level 3 the warning is appended, the button is disabled and
        // the level text turns red, while at level 5 or higher the button is enabled and the text
        // stays white.
        if (data.blacksmithLevelReq > GM.player.GetFeature(Feature.blacksmith).level)
        {
            tooltip = tooltip + "\n\n<color=red><b>Blacksmith level " + 
                data.blacksmithLevelReq.ToString() + " Required to craft!<b><red>";
            DisableButton();
        }
        else
        {
            EnableButton();
        }
        GM.tooltipPopup.tooltips[tooltipImage.gameObject.name]= tooltip;
        quantityText.text = "";
        requiredLevelBG.gameObject.SetActive(true);
        requiredLevelText.text = data.blacksmithLevelReq.ToString();

        if (data.blacksmithLevelReq > GM.player.GetFeature(Feature.blacksmith).level)
        {
            requiredLevelText.color = Color.red;
        }
        else
        {
            requiredLevelText.color = Color.white;
        }
        // Craft previews always use the common glow, whatever the item's rarity.
        glowImage.sprite = commonGlow;
        HideAllPropertySlots();
    }

    /// <summary>
    /// Database view of a consumable: the icon and glow are revealed only once the player has
    /// acquired it, and the tooltip is kept hidden in both cases.
    /// </summary>
    public void AddDatabaseConsumable(ItemData data)
    {
        if (data == null)
        {
            return;
        }

        icon.color = Color.white;
        quantityText.text = "";
        removeButton.gameObject.SetActive(false);
        tooltipImage.gameObject.SetActive(false);
        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(false);
        }

        this.data = data;
        playerItemData = GM.player.GetPlayerItemData(data.id);

        if (playerItemData.TotalAcquired(data.type) <= 0)
        {
            icon.sprite = Resources.Load<Sprite>("Icons/UI/questionMark");
            glowImage.color = Color.clear;
        }
        else
        {
            icon.sprite = data.image;

            // An equipment definition reaching this path is shown with no glow.
            if (data.type == ItemType.equipment)
            {
                glowImage.color = Color.clear;
            }
            else
            {
                ShowGlowSprite(data.rarity);
                glowImage.color = Color.white;
            }
        }
        HideAllPropertySlots();
    }

    /// <summary>
    /// Database view of equipment, where the glow reflects how much of the item the player has
    /// discovered rather than its rarity.
    /// </summary>
    public void AddDatabaseEquipment(ItemData data)
    {
        if (data == null)
        {
            return;
        }
        icon.color = Color.white;
        glowImage.color = Color.white;
        quantityText.text = "";
        requiredLevelBG.gameObject.SetActive(false);

        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(false);
        }

        this.data = data;
        PlayerItemData itemData = GM.player.GetPlayerItemData(data.id);

        // Items never gained get a placeholder tooltip, the lowest glow and a disabled button; the
        // tooltip image is not switched on in this branch.
        if (itemData.gained <= 0)
        {
            icon.sprite = Resources.Load<Sprite>("Icons/UI/questionMark");
            GM.tooltipPopup.tooltips[tooltipImage.gameObject.name]= "?????";
            glowImage.sprite = crappyGlow;
            DisableButton();
        }
        else
        {
            float percentDiscovered = itemData.percentDiscovered;
            icon.sprite = data.image;

            // This local shadows the item field, so the slot's own item stays unchanged.
            Item item = new Item(data.id, 1);
            item.RerollAttributes(GM, 0, 0);

            tooltipImage.gameObject.SetActive(true);
            GM.tooltipPopup.tooltips[tooltipImage.gameObject.name] = item.BuildItemTooltop(data, GM, true) + " (" + 
                percentDiscovered.ToString() + "% Discovered)\n\nClick for details";
            // The discovery percentage picks the glow: up to 0.1 crappy, up to 25 common, up to 50
            // rare, up to 75 uber, below 100 epic and 100 or above awesome, so 60 gives uber; the
            // uncommon and legendary glows are never used here.
            if (percentDiscovered <= 0.1f)
            {
                glowImage.sprite = crappyGlow;
            }
            else if (percentDiscovered <= 25)
            {
                glowImage.sprite = commonGlow;
            }
            else if (percentDiscovered <= 50)
            {
                glowImage.sprite = rareGlow;
            }
            else if (percentDiscovered <= 75)
            {
                glowImage.sprite = uberGlow;
            }
            else if (percentDiscovered < 100)
            {
                glowImage.sprite = epicGlow;
            }
            else
            {
                glowImage.sprite = awesomeGlow;
            }
            EnableButton();
        }

        HideAllPropertySlots();
    }

    /// <summary>
    /// Same reveal rule as the database consumable view: question mark and no glow until the player
    /// has acquired the material.
    /// </summary>
    public void AddDatabaseMaterial(ItemData data)
    {
        if (data == null)
        {
            return;
        }

        icon.color = Color.white;
        quantityText.text = "";
        removeButton.gameObject.SetActive(false);
        tooltipImage.gameObject.SetActive(false);
        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(false);
        }

        this.data = data;
        playerItemData = GM.player.GetPlayerItemData(data.id);

        if (playerItemData.TotalAcquired(data.type) <= 0)
        {
            icon.sprite = Resources.Load<Sprite>("Icons/UI/questionMark");
            glowImage.color = Color.clear;
        }
        else
        {
            icon.sprite = data.image;
            ShowGlowSprite(data.rarity);
            glowImage.color = Color.white;
        }
        HideAllPropertySlots();
    }

    /// <summary>
    /// Shows a distillable item with the consumable tooltip; the quantity text is left as it was,
    /// and the button is disabled before the null check.
    /// </summary>
    public void AddDistillerItem(ItemData data)
    {
        DisableButton();
        if (data == null)
        {
            return;
        }

        this.data = data;
        icon.color = Color.white;
        icon.sprite = data.image;
        ShowGlowSprite(data.rarity);

        removeButton.gameObject.SetActive(false);
        tooltipImage.gameObject.SetActive(true);
        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(false);
        }

        string tooltip = data.GenerateConsumableTooltip(GM);

        GM.tooltipPopup.tooltips[tooltipImage.gameObject.name]= tooltip;
        HideAllPropertySlots();
    }

    /// <summary>
    /// Shows a material found on the map with its real art and rarity but no tooltip, and keeps the
    /// slot unclickable.
    /// </summary>
    public void AddFoundInMapMaterial(ItemData data)
    {
        DisableButton();
        if (data == null)
        {
            return;
        }

        icon.color = Color.white;
        quantityText.text = "";

        removeButton.gameObject.SetActive(false);
        tooltipImage.gameObject.SetActive(false);
        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(false);
        }

        this.data = data;
        icon.sprite = data.image;
        
        ShowGlowSprite(data.rarity);
        HideAllPropertySlots();
    }

    /// <summary>
    /// The glow is hidden before the null check, so resources never show a glow and a null resource
    /// still clears it.
    /// </summary>
    public void AddResource(Resource res)
    {
        HideGlowSprite();
        if (res == null)
        {
            return;
        }

        icon.sprite = res.DisplaySprite();
        // The amount shown is the resource's own, formatted by DisplayConversions.
        quantityText.text = DisplayConversions.ConvertNumberForDisplay(res.amount);
        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(false);
        }

        if (removeButton != null)
        {
            removeButton.gameObject.SetActive(false);
        }

        if (tooltipImage != null)
        {
            // The resource super type picks a rarity colour for the name, for example plant uses
            // uber and salvage uses uncommon; basic resources get no tooltip, and a super type not
            // listed keeps the tooltip's earlier state.
            switch (res.GetSuperType())
            {
                case ResourceSuperType.basic:
                    tooltipImage.gameObject.SetActive(false);
                    break;
                case ResourceSuperType.plant:
                    GM.tooltipPopup.tooltips[tooltipImage.gameObject.name] = 
                        GM.inventoryUI.GetFormattedRarityColorString(Rarity.uber, res.DisplayName()) +
                        "\n\nYou have " + 
                        DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(res.type).amount);
                    tooltipImage.gameObject.SetActive(true);
                    break;
                case ResourceSuperType.premium:
                    GM.tooltipPopup.tooltips[tooltipImage.gameObject.name] = 
                        GM.inventoryUI.GetFormattedRarityColorString(Rarity.awesome, res.DisplayName()) +
                        "\n\nYou have " + 
                        DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(res.type).amount);
                    tooltipImage.gameObject.SetActive(true);
                    break;
                case ResourceSuperType.rare:
                    GM.tooltipPopup.tooltips[tooltipImage.gameObject.name] = 
                        GM.inventoryUI.GetFormattedRarityColorString(Rarity.rare, res.DisplayName()) +
                        "\n\nYou have " + 
                        DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(res.type).amount);
                    tooltipImage.gameObject.SetActive(true);
                    break;
                case ResourceSuperType.salvage:
                    GM.tooltipPopup.tooltips[tooltipImage.gameObject.name] = 
                        GM.inventoryUI.GetFormattedRarityColorString(Rarity.uncommon, res.DisplayName()) +
                        "\n\nYou have " + 
                        DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(res.type).amount);
                    tooltipImage.gameObject.SetActive(true);
                    break;
                case ResourceSuperType.airship:
                    GM.tooltipPopup.tooltips[tooltipImage.gameObject.name] = 
                        GM.inventoryUI.GetFormattedRarityColorString(Rarity.epic, res.DisplayName()) +
                        "\n\nYou have " + 
                        DisplayConversions.ConvertNumberForDisplay(GM.player.GetResource(res.type).amount);
                    tooltipImage.gameObject.SetActive(true);
                    break;
            }
        }
        HideAllPropertySlots();
    }

    /// <summary>
    /// Equipment slots have empty quantity text, so a 1 is put in first to give the red colour
    /// something to show.
    /// </summary>
    public void CannotAfford()
    {
        if (data != null && data.type == ItemType.equipment )
        {
            quantityText.text = "1";
        }

        // Each call wraps the current text again, so calling twice nests two colour tags.
        quantityText.text = "<color=red>" + quantityText.text + "</color>";
    }

    /// <summary>
    /// Hides the slot's visuals by colour and state; data, the glow sprite and the button's
    /// interactable state are left untouched.
    /// </summary>
    public void ClearSlot()
    {
        item = null;
        icon.sprite = null;
        icon.color = Color.clear;
        glowImage.color = Color.clear;
        removeButton.gameObject.SetActive(false);
        tooltipImage.gameObject.SetActive(false);
        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(false);
        }

        quantityText.text = "";

        if (slotLocation == Feature.blacksmith)
        {
            requiredLevelBG.gameObject.SetActive(false);
        }

        HideAllPropertySlots();
    }

    /// <summary>
    /// Copies through AddItem with the default costBox of false, so a consumable copy gets the
    /// normal item tooltip.
    /// </summary>
    public void CopySlot(InventorySlot slot)
    {
        AddItem(slot.item, slot.data);
    }

    /// <summary>
    /// Undoes the green frame and disabled button that UseItem sets when a slot is chosen.
    /// </summary>
    public void DeselectItem()
    {
        frame.color = Color.white;
        EnableButton();
    }

    public void EnableButton()
    {
        selectButton.interactable = true;
    }
    public void DisableButton()
    {
        selectButton.interactable = false;
    }

    /// <summary>
    /// Tolerates a slot with no property pips assigned, either null or empty.
    /// </summary>
    public void HideAllPropertySlots()
    {
        if (specialPropertySlot == null)
        {
            return;
        }

        if (specialPropertySlot.Length == 0)
        {
            return;
        }

        foreach (Image slot in specialPropertySlot)
        {
            slot.gameObject.SetActive(false);
        }
    }

    public void HideGlowSprite()
    {
        glowImage.color = Color.clear;
    }

    /// <summary>
    /// Uses a shared glow image lookup rather than this slot's own glow sprites and does not reset
    /// the glow colour, so the glow is visible only if an earlier call left it white.
    /// </summary>
    public void LoadArtifact(ArtifactData data)
    {
        quantityText.text = "";
        glowImage.sprite = CustomFunctions.GetGlowImage(Rarity.awesome);
        icon.sprite = data.icon;

        GM.tooltipPopup.tooltips[tooltipImage.gameObject.name]= data.name;
        
        HideAllPropertySlots();

        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(false);
        }
    }

    public void LoadBook(BookData data)
    {
        quantityText.text = "";
        glowImage.sprite = CustomFunctions.GetGlowImage(Rarity.awesome);
        icon.sprite = data.bookImage;

        GM.tooltipPopup.tooltips[tooltipImage.gameObject.name]= data.name;
        HideAllPropertySlots();

        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike the other fill paths, equipped gear always shows the remove button and has no null
    /// guard on item or data.
    /// </summary>
    public void LoadEquippedEquipment(Item item, ItemData data)
    {
        removeButton.gameObject.SetActive(true);
        this.item = item;
        this.data = data;
        icon.color = Color.white;
        icon.sprite = data.image;
        tooltipImage.gameObject.SetActive(true);
        GM.tooltipPopup.tooltips[tooltipImage.gameObject.name]= item.BuildItemTooltop(data, GM);

        glowImage.color = Color.white;
        ShowGlowSprite(item.rarity);
        SetPropertySlots();
        UpdateLockImage();
    }

    public void LoadResearch(ResearchData data)
    {
        quantityText.text = "";
        glowImage.sprite = CustomFunctions.GetGlowImage(Rarity.awesome);
        icon.sprite = data.icon;
        GM.tooltipPopup.tooltips[tooltipImage.gameObject.name]= data.name;
        HideAllPropertySlots();

        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Flips the item's locked flag, which UseItem checks before salvaging, and refreshes the
    /// marker.
    /// </summary>
    public void LockOrUnlockItem()
    {
        if (item == null)
        {
            return;
        }

        item.locked = !item.locked;
        UpdateLockImage();
    }

    /// <summary>
    /// Shows the locked sprite in place of the icon and blocks clicks; the quantity text and
    /// property pips are not reset.
    /// </summary>
    public void LockSlot()
    {
        glowImage.color = Color.clear;
        icon.sprite = lockedImage;
        tooltipImage.gameObject.SetActive(false);
        DisableButton();
    }

    /// <summary>
    /// Fills pips in order: one full pip for each special property, then empty pips up to the
    /// item's slot count, then hides the rest up to four, so an item with 2 properties and 3 slots
    /// shows full, full, empty and a hidden fourth.
    /// </summary>
    public void SetPropertySlots()
    {
        int itemProperty = 0;
        foreach(SpecialProperty fill in item.properties)
        {
            //reveal number of slots the item has, and fill them with the special properties
            specialPropertySlot[itemProperty].gameObject.SetActive(true);
            specialPropertySlot[itemProperty].sprite = fullSlot;
            itemProperty++;
        }
        for (; itemProperty < item.propertySlots; itemProperty++)
        {
            //reveal the remaining slots the item has as empty
            specialPropertySlot[itemProperty].gameObject.SetActive(true);
            specialPropertySlot[itemProperty].sprite = emptySlot;
        }
        //hide all the empty slots
        for (; itemProperty < 4; itemProperty++)
        {
            specialPropertySlot[itemProperty].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Always makes the glow visible; a rarity not listed keeps the previous sprite.
    /// </summary>
    public void ShowGlowSprite(Rarity rarity)
    {
        glowImage.color = Color.white;
        switch(rarity)
        {
            case Rarity.crappy:
                glowImage.sprite = crappyGlow;
                break;
            case Rarity.common:
                glowImage.sprite = commonGlow;
                break;
            case Rarity.uncommon:
                glowImage.sprite = uncommonGlow;
                break;
            case Rarity.rare:
                glowImage.sprite = rareGlow;
                break;
            case Rarity.uber:
                glowImage.sprite = uberGlow;
                break;
            case Rarity.epic:
                glowImage.sprite = epicGlow;
                break;
            case Rarity.legendary:
                glowImage.sprite = legendaryGlow;
                break;
            case Rarity.awesome:
                glowImage.sprite = awesomeGlow;
                break;
        }
    }

    /// <summary>
    /// Unequipping is requested by the item definition, not the instance.
    /// </summary>
    public void UnequipThis()
    {
        GM.inventoryScript.UnequipButtonPressed(data);
    }

    /// <summary>
    /// Needs data to be set whenever a lock image exists, and the item as well when data is
    /// equipment; only equipment can show the lock.
    /// </summary>
    public void UpdateLockImage()
    {
        if (lockImage == null)
        {
            return;
        }

        if (data.type != ItemType.equipment)
        {
            lockImage.gameObject.SetActive(false);
            return;
        }

        if (item.locked)
        {
            lockImage.gameObject.SetActive(true);
        }
        else
        {
            lockImage.gameObject.SetActive(false);
        }
    }

    public void UpdateQuantity(int qty)
    {
        quantityText.text = DisplayConversions.ConvertNumberForDisplay(qty);
    }

    /// <summary>
    /// Click handler whose action depends on the screen the slot belongs to and, for apothecary and
    /// blacksmith slots, on that manager's current mode.
    /// </summary>
    public void UseItem()
    {
            switch (slotLocation)
            {
                case Feature.inventory:
                    if (item != null)
                    {
                        item.Use(GM.inventoryScript, GM);
                    }
                    break;
                case Feature.exploreBagSlots:
                    if (item != null)
                    {
                       GM.inventoryScript.MoveItemFromBagToInventory(item);
                    }
                    break;
                case Feature.consumableSlots:
                    if (data != null )
                    {
                        GM.apothecaryMgr.ShowDbEntry(data, playerItemData);
                    }
                    break;
                case Feature.materialSlots:
                    if (data != null)
                    {
                        GM.bazaarMgr.ShowDbEntry(data, playerItemData);
                    }
                    break;
                case Feature.apothecary:
                    switch(GM.apothecaryMgr.apothecaryMode)
                    {
                        // Brew mode returns straight away, so its slot is neither framed green nor
                        // disabled, unlike the distill and storage choices.
                        case ApothecaryMode.brew:
                            GM.apothecaryMgr.ShowBrewItemInfoPanel(this);
                            return;
                        case ApothecaryMode.distill:
                            GM.apothecaryMgr.SelectItemToDistill(data, item, this)  ;
                            break;
                        case ApothecaryMode.storage:
                        default:
                            GM.apothecaryMgr.SelectItemToRetrieveFromStorage(this);
                            break;
                    }
                    frame.color = Color.green;
                    DisableButton();
                    break;
                // Explore slots send the slot to apothecary storage and mark it chosen.
                case Feature.explore:
                    GM.apothecaryMgr.SelectItemToSendToStorage(this);
                    frame.color = Color.green;
                    DisableButton();
                    break;
                case Feature.blacksmith:

                    //If it's the blacksmith, allow selection or equip on select
                    if (GM.blacksmithManager.blacksmithMode == BlacksmithMode.Reroll ||
                        GM.blacksmithManager.blacksmithMode == BlacksmithMode.Upgrade)
                    {
                        if (item != null)
                        {
                            GM.blacksmithManager.SelectItem(item);
                        }
		            }

                    if (GM.blacksmithManager.blacksmithMode == BlacksmithMode.Salvage)
                    {
                        if (item != null)
                        {
                            // Locked equipment cannot be salvaged; the break leaves the whole
                            // switch after the warning, so nothing is selected.
                            if (item.locked)
                            {
                                GM.PopUpBox("You can't salvage locked equipment!  " + RandomGenerators.GetInsult(), 2, GM.blacksmithGroup, 1.5f, "Icons/UI/exclamation");
                                break;
                            }
                            GM.blacksmithManager.SelectItem(item);
                            // With quick salvage on, the selected item is salvaged at once instead
                            // of waiting for a separate confirm.
                            if (GM.blacksmithManager.quickSalvage)
                            {
                                GM.blacksmithManager.SalvageItem(false);
                            }
                        }
                    }
                    else if (GM.blacksmithManager.blacksmithMode == BlacksmithMode.Craft && data != null)
                    {
                        GM.blacksmithManager.SelectCraftItem(data);
		            }
                    else if (GM.blacksmithManager.blacksmithMode == BlacksmithMode.Database)
                    {
                        if (data != null)
                        {
                            GM.blacksmithManager.SelectedDatabaseItem(data);
                            GM.blacksmithManager.ShowItemDatabaseEntry(data);
                        }
		            }
                    break;
            }
    }

    /// <summary>
    /// Passes the slot's current item to the inventory with both flags set to false.
    /// </summary>
    public void TrashItem()
    {
        GM.inventoryScript.RemoveItem(item, false, false);
    }
}

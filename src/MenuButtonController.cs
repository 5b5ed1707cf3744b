/*
 * Keeps a fixed set of menu buttons locked until the player unlocks their features. Start disables
 * every button, grays its label and shows placeholder text. CheckButtonUnlocks then reads each
 * feature's unlocked flag from gameManager.player. For each unlocked feature it enables the
 * matching button, sets its real name in white and overwrites that button's tooltip entry. Only
 * locked-to-unlocked changes are made here, and a later call re-applies the same values, so
 * calling it repeatedly is harmless. If it runs before Start, Start would relock everything.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MenuButtonController : MonoBehaviour
{
    /// <summary>
    /// CheckButtonUnlocks reads player feature state through this on every call, so it and its
    /// player must be assigned before the first call.
    /// </summary>
    public GameManager gameManager;
    /// <summary>
    /// Only its tooltips collection is used, written by string key when a button unlocks.
    /// </summary>
    public TooltipPopup tooltipPopup;

    /// <summary>
    /// Each button pairs with the label field of the same prefix below, and both are changed
    /// together in every block.
    /// </summary>
    public Button inventoryButton;
    public Button fortressButton;
    public Button airshipButton;
    public Button expeditionButton;
    public Button forgeButton;
    public Button familiarButton;
    public Button researchButton;
    public Button blessingsButton;
    public Button artifactsButton;
    public Button marketplaceButton;
    public Button libraryButton;
    public Button gardenButton;

    /// <summary>
    /// Labels show placeholder text while locked and the real menu name once unlocked, so the text
    /// alone shows a button's state.
    /// </summary>
    public TextMeshProUGUI inventoryButtonText;
    public TextMeshProUGUI fortressButtonText;
    public TextMeshProUGUI airshipButtonText;
    public TextMeshProUGUI expeditionButtonText;
    public TextMeshProUGUI forgeButtonText;
    public TextMeshProUGUI familiarButtonText;
    public TextMeshProUGUI researchButtonText;
    public TextMeshProUGUI blessingsButtonText;
    public TextMeshProUGUI artifactsButtonText;
    public TextMeshProUGUI marketplaceButtonText;
    public TextMeshProUGUI libraryButtonText;
    public TextMeshProUGUI gardenButtonText;

    /// <summary>
    /// Runs once when the component starts. Later CheckButtonUnlocks calls are what undo this, so
    /// the lock state here is only the starting point.
    /// </summary>
    void Start()
    {
        //Sets all menu buttons to an uninitialized state
        inventoryButton.interactable = false;
        // Placeholder text, replaced by "Inventory" when the inventory feature unlocks.
        inventoryButtonText.text = "Zero Things";
        inventoryButtonText.color = Color.gray;

        fortressButton.interactable = false;
        fortressButtonText.text = "Locky Locked";
        fortressButtonText.color = Color.gray;

        airshipButton.interactable = false;
        airshipButtonText.text = "Nay!";
        airshipButtonText.color = Color.gray;

        expeditionButton.interactable = false;
        expeditionButtonText.text = "Get lost, Jerk!";
        expeditionButtonText.color = Color.gray;

        forgeButton.interactable = false;
        forgeButtonText.text = "Sculpted turd";
        forgeButtonText.color = Color.gray;

        familiarButton.interactable = false;
        familiarButtonText.text = "Gremlins";
        familiarButtonText.color = Color.gray;

        researchButton.interactable = false;
        researchButtonText.text = "Dumb Stuff";
        researchButtonText.color = Color.gray;

        blessingsButton.interactable = false;
        blessingsButtonText.text = "You = Failure";
        blessingsButtonText.color = Color.gray;

        artifactsButton.interactable = false;
        artifactsButtonText.text = "Farts";
        artifactsButtonText.color = Color.gray;

        marketplaceButton.interactable = false;
        marketplaceButtonText.text = "Too poor";
        marketplaceButtonText.color = Color.gray;

        libraryButton.interactable = false;
        libraryButtonText.text = "L2 read nerd!";
        libraryButtonText.color = Color.gray;

        gardenButton.interactable = false;
        gardenButtonText.text = "Grow Up!";
        gardenButtonText.color = Color.gray;
    }

    /// <summary>
    /// Each block checks one feature flag independently, so any mix of features can be unlocked in
    /// one call. Locked features are skipped, which leaves their Start placeholder in place.
    /// </summary>
    public void CheckButtonUnlocks()
    {
        //Sets the buttons under master control to make visible and interactable if GameManager's player is unlocked (menus)

        if (gameManager.player.GetFeature(Feature.inventory).unlocked)
        {
            // Enabling interaction, setting the label and whitening it mark the unlocked state
            // together; changing one without the others would leave the button looking locked but
            // clickable, or the reverse.
            inventoryButton.interactable = true;
            inventoryButtonText.text = "Inventory";
            inventoryButtonText.color = Color.white;
            tooltipPopup.tooltips["Inventory Button"] = "";
        }

        if (gameManager.player.GetFeature(Feature.fortress).unlocked)
        {
            fortressButton.interactable = true;
            fortressButtonText.text = "Fortress";
            fortressButtonText.color = Color.white;
            tooltipPopup.tooltips["Fortress Button"] = "";
        }

        if (gameManager.player.GetFeature(Feature.airships).unlocked)
        {
            airshipButton.interactable = true;
            airshipButtonText.text = "Airship";
            airshipButtonText.color = Color.white;
            tooltipPopup.tooltips["Airship Button"] = "";
        }

        if (gameManager.player.GetFeature(Feature.expedition).unlocked)
        {
            expeditionButton.interactable = true;
            expeditionButtonText.text = "Expeditions";
            expeditionButtonText.color = Color.white;
            tooltipPopup.tooltips["Expedition Button"] = "";
        }

        if (gameManager.player.GetFeature(Feature.garden).unlocked)
        {
            gardenButton.interactable = true;
            gardenButtonText.text = "Garden";
            gardenButtonText.color = Color.white;
            // Unlike the other blocks, the tooltip key here comes from the button GameObject's
            // name rather than a fixed string, so renaming that object in the scene changes which
            // entry is overwritten.
            tooltipPopup.tooltips[gardenButton.name] = "";
        }

        // The forge button is driven by Feature.blacksmith, and its label and tooltip key both use
        // "Blacksmith" rather than "Forge".
        if (gameManager.player.GetFeature(Feature.blacksmith).unlocked)
        {
            forgeButton.interactable = true;
            forgeButtonText.text = "Blacksmith";
            forgeButtonText.color = Color.white;
            tooltipPopup.tooltips["Blacksmith Button"] = "";
        }

        if (gameManager.player.GetFeature(Feature.artifacts).unlocked)
        {
            artifactsButton.interactable = true;
            artifactsButtonText.text = "Artifacts";
            artifactsButtonText.color = Color.white;
            tooltipPopup.tooltips["Artifacts Button"] = "";
        }

        if (gameManager.player.GetFeature(Feature.research).unlocked)
        {
            researchButton.interactable = true;
            researchButtonText.text = "Research";
            researchButtonText.color = Color.white;
            tooltipPopup.tooltips["Research Button"] = "";
        }

        if (gameManager.player.GetFeature(Feature.blessings).unlocked)
        {
            blessingsButton.interactable = true;
            blessingsButtonText.text = "Blessings";
            blessingsButtonText.color = Color.white;
            tooltipPopup.tooltips["Blessings Button"] = "";
        }

        if (gameManager.player.GetFeature(Feature.marketplace).unlocked)
        {
            marketplaceButton.interactable = true;
            marketplaceButtonText.text = "Marketplace";
            marketplaceButtonText.color = Color.white;
            tooltipPopup.tooltips["Marketplace Button"] = "";
        }

        // This is the last block, so the library button is the last one updated in each call.
        if (gameManager.player.GetFeature(Feature.library).unlocked)
        {
            libraryButton.interactable = true;
            libraryButtonText.text = "Library";
            libraryButtonText.color = Color.white;
            tooltipPopup.tooltips["Library Button"] = "";
        }

    }


}

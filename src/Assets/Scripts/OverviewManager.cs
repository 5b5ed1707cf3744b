/*
 * Drives the overview screen's UI. It refreshes a level label and XP slider for each game feature
 * from the player's feature data, fills one shared text box with a page picked by a string key,
 * and builds or clears a panel of plot buttons from the player's plot progress. Feature levels,
 * plot progress, heroes and global modifiers are all read through the GameManager reference GM,
 * and savedPopUpList and NPCsUnlocked are public state that this class reads but never writes.
 * Start hides the plot panel and the text box. After that, the Show and Close or Hide methods work
 * in pairs, because showing the plot panel adds buttons that only ClosePlotBoxPanel removes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;
using System.Text;

/// <summary>
/// Unity component whose references are assigned in the inspector. The feature bars, the plot
/// panel, the global-bonus page and the progress text all read through GM, so GM must be set before
/// any of them runs.
/// </summary>
public class OverviewManager : MonoBehaviour
{
    // Editor

    public GameManager GM;

    // -- Feature Exp Bars --
    public Slider fortressXpBar;
    /// <summary>
    /// Each feature has a slider and a level label. UpdateFeatureExpBars writes both, but it hides
    /// only the slider when the feature is locked and leaves the label's text as it was.
    /// </summary>
    public TextMeshProUGUI fortressLevelText;

    public Slider blacksmithXpBar;
    public TextMeshProUGUI blacksmithLevelText;

    public Slider alchemyXpBar;
    public TextMeshProUGUI alchemyLevelText;

    public Slider apothecaryXpBar;
    public TextMeshProUGUI apothecaryLevelText;

    public Slider artifactXpBar;
    /// <summary>
    /// Declared next to artifactXpBar, but UpdateFeatureExpBars writes the bazaar level here,
    /// together with bazaarXpBar.
    /// </summary>
    public TextMeshProUGUI bazaarLevelText;

    public Slider bazaarXpBar;
    /// <summary>
    /// Declared next to bazaarXpBar, but UpdateFeatureExpBars writes the artifacts feature's level
    /// here, together with artifactXpBar.
    /// </summary>
    public TextMeshProUGUI artifactgLevelText;

    public Slider expeditionXpBar;
    public TextMeshProUGUI expeditionLevelText;

    public Slider researchXpBar;
    public TextMeshProUGUI researchLevelText;

    public Slider blessingsXpBar;
    public TextMeshProUGUI blessingLevelText;

    public Slider libraryXpBar;
    public TextMeshProUGUI libraryLevelText;

    public Slider gardenXpBar;
    public TextMeshProUGUI gardenLevelText;

    // -- Overview Tab -- 
    public GameObject overviewBox;
    /// <summary>
    /// Body of the shared text box. Every page in ShowOverviewTextBox replaces it together with
    /// overviewTextboxHeader.
    /// </summary>
    public TextMeshProUGUI overviewTextbox;
    public TextMeshProUGUI overviewTextboxHeader;

    /// <summary>
    /// Only UpdateOverviewProgress writes this label and DoDText.
    /// </summary>
    public TextMeshProUGUI ATfragmentText;
    public TextMeshProUGUI DoDText;
    /// <summary>
    /// Inspector section label for the field below. It has no effect at runtime.
    /// </summary>
    [Header("Overview Tab")]
    public List<string> savedPopUpList = new List<string>();

    /// <summary>
    /// Added to the player's hero count in UpdateOverviewProgress. It is public and this class
    /// never changes it, so its value comes from the inspector or other code.
    /// </summary>
    public int NPCsUnlocked;
    
    //-- Plot Review Panel
    public GameObject plotReviewPanel;
    /// <summary>
    /// Parent for generated plot buttons. ClosePlotBoxPanel destroys every descendant of this
    /// transform, so it should hold nothing else.
    /// </summary>
    public Transform plotButtonBox;
    /// <summary>
    /// Must carry a PlotButtonSlot component, because ShowPlotBoxPanel uses the GetComponent result
    /// without a null check.
    /// </summary>
    public GameObject plotButtonPrefab;

    /// <summary>
    /// Hides both panels on startup with a zero duration argument, while the later show and hide
    /// calls pass 0.5.
    /// </summary>
    private void Start()
    {
        CustomFunctions.HideObject(plotReviewPanel, 0.0f);
        CustomFunctions.HideObject(overviewBox, 0.0f);
    }
    /// <summary>
    /// Walks a fixed list of features, each with the same block: fetch the GameFeature from the
    /// player, then show and fill its bar if unlocked or hide it if not. To add a feature, add a
    /// slider and label pair and another block.
    /// </summary>
    public void UpdateFeatureExpBars()
    {

        GameFeature tmpFeature;

        //fortress
        tmpFeature = GM.player.GetFeature(Feature.fortress);
        // Only the unlocked flag decides whether the bar is shown. Level and XP are read only in
        // the unlocked branch.
        if (tmpFeature.unlocked == true)
        {
            fortressXpBar.gameObject.SetActive(true);
            // Format "n0" adds group separators and no decimals, so level 1234 shows as "1,234" in
            // a culture that uses commas.
            fortressLevelText.text = tmpFeature.level.ToString("n0");
            // Progress is computed from the XP thresholds of the current and next level and the
            // current XP. Unity's Slider clamps the assigned value to its own min and max, so the
            // result must fit the range set in the editor.
            fortressXpBar.value = CustomFunctions.PercentToNextLevel(tmpFeature.XPforLastLevel, tmpFeature.XPforNextLevel, tmpFeature.XP);
        }
        else
        {
            // A locked feature keeps its label text from any earlier call. Only the slider's
            // object is deactivated.
            fortressXpBar.gameObject.SetActive(false);
        }

        //blacksmith
        tmpFeature = GM.player.GetFeature(Feature.blacksmith);
        if (tmpFeature.unlocked == true)
        {
            blacksmithXpBar.gameObject.SetActive(true);
            blacksmithLevelText.text = tmpFeature.level.ToString("n0");
            blacksmithXpBar.value = CustomFunctions.PercentToNextLevel(tmpFeature.XPforLastLevel, tmpFeature.XPforNextLevel, tmpFeature.XP);
        }
        else
        {
            blacksmithXpBar.gameObject.SetActive(false);
        }

        //alchemy
        tmpFeature = GM.player.GetFeature(Feature.alchemy);
        if (tmpFeature.unlocked == true)
        {
            alchemyXpBar.gameObject.SetActive(true);
            alchemyLevelText.text = tmpFeature.level.ToString("n0");
            alchemyXpBar.value = CustomFunctions.PercentToNextLevel(tmpFeature.XPforLastLevel, tmpFeature.XPforNextLevel, tmpFeature.XP);
        }
        else
        {
            alchemyXpBar.gameObject.SetActive(false);
        }

        //apothecary
        tmpFeature = GM.player.GetFeature(Feature.apothecary);
        if (tmpFeature.unlocked == true)
        {
            apothecaryXpBar.gameObject.SetActive(true);
            apothecaryLevelText.text = tmpFeature.level.ToString("n0");
            apothecaryXpBar.value = CustomFunctions.PercentToNextLevel(tmpFeature.XPforLastLevel, tmpFeature.XPforNextLevel, tmpFeature.XP);
        }
        else
        {
            apothecaryXpBar.gameObject.SetActive(false);
        }

        //bazaar
        tmpFeature = GM.player.GetFeature(Feature.bazaar);
        if (tmpFeature.unlocked == true)
        {
            bazaarXpBar.gameObject.SetActive(true);
            bazaarLevelText.text = tmpFeature.level.ToString("n0");
            bazaarXpBar.value = CustomFunctions.PercentToNextLevel(tmpFeature.XPforLastLevel, tmpFeature.XPforNextLevel, tmpFeature.XP);
        }
        else
        {
            bazaarXpBar.gameObject.SetActive(false);
        }

        //artefact
        tmpFeature = GM.player.GetFeature(Feature.artifacts);
        if (tmpFeature.unlocked == true)
        {
            artifactXpBar.gameObject.SetActive(true);
            // The artifacts level goes to artifactgLevelText, which is declared next to
            // bazaarXpBar.
            artifactgLevelText.text = tmpFeature.level.ToString("n0");
            artifactXpBar.value = CustomFunctions.PercentToNextLevel(tmpFeature.XPforLastLevel, tmpFeature.XPforNextLevel, tmpFeature.XP);
        }
        else
        {
            artifactXpBar.gameObject.SetActive(false);
        }

        //expedition
        tmpFeature = GM.player.GetFeature(Feature.expedition);
        if (tmpFeature.unlocked == true)
        {
            expeditionXpBar.gameObject.SetActive(true);
            expeditionLevelText.text = tmpFeature.level.ToString("n0");
            expeditionXpBar.value = CustomFunctions.PercentToNextLevel(tmpFeature.XPforLastLevel, tmpFeature.XPforNextLevel, tmpFeature.XP);
        }
        else
        {
            expeditionXpBar.gameObject.SetActive(false);
        }

        //research
        tmpFeature = GM.player.GetFeature(Feature.research);
        if (tmpFeature.unlocked == true)
        {
            researchXpBar.gameObject.SetActive(true);
            researchLevelText.text = tmpFeature.level.ToString("n0");
            researchXpBar.value = CustomFunctions.PercentToNextLevel(tmpFeature.XPforLastLevel, tmpFeature.XPforNextLevel, tmpFeature.XP);
        }
        else
        {
            researchXpBar.gameObject.SetActive(false);
        }

        //blessings
        tmpFeature = GM.player.GetFeature(Feature.blessings);
        if (tmpFeature.unlocked == true)
        {
            blessingsXpBar.gameObject.SetActive(true);
            blessingLevelText.text = tmpFeature.level.ToString("n0");
            blessingsXpBar.value = CustomFunctions.PercentToNextLevel(tmpFeature.XPforLastLevel, tmpFeature.XPforNextLevel, tmpFeature.XP);
        }
        else
        {
            blessingsXpBar.gameObject.SetActive(false);
        }

        //library
        tmpFeature = GM.player.GetFeature(Feature.library);
        if (tmpFeature.unlocked == true)
        {
            libraryXpBar.gameObject.SetActive(true);
            libraryLevelText.text = tmpFeature.level.ToString("n0");
            libraryXpBar.value = CustomFunctions.PercentToNextLevel(tmpFeature.XPforLastLevel, tmpFeature.XPforNextLevel, tmpFeature.XP);
        }
        else
        {
            libraryXpBar.gameObject.SetActive(false);
        }

        //garden
        tmpFeature = GM.player.GetFeature(Feature.garden);
        if (tmpFeature.unlocked == true)
        {
            gardenXpBar.gameObject.SetActive(true);
            gardenLevelText.text = tmpFeature.level.ToString("n0");
            gardenXpBar.value = CustomFunctions.PercentToNextLevel(tmpFeature.XPforLastLevel, tmpFeature.XPforNextLevel, tmpFeature.XP);
        }
        else
        {
            gardenXpBar.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the panel and adds one button per PlotProgress entry, in list order. Existing buttons
    /// are not removed first, so calling this twice without ClosePlotBoxPanel in between leaves
    /// duplicate buttons.
    /// </summary>
    public void ShowPlotBoxPanel()
    {
        CustomFunctions.ShowObject(plotReviewPanel, 0.5f);
        foreach (PlotProgress progress in GM.player.plotProgress)
        {
            //create a GO 
            GameObject tooltip = GeneratePlotButtonPrefab();
            //refrence it's PlotButtonSlot script
            PlotButtonSlot plotButtonSlot = tooltip.GetComponent<PlotButtonSlot>();

            //populate it with its plot progress
            plotButtonSlot.SetUpButton(progress, GM);
        }
    }
    /// <summary>
    /// Starts hiding the panel and destroys all generated buttons, so the next ShowPlotBoxPanel
    /// starts from an empty box.
    /// </summary>
    public void ClosePlotBoxPanel()
    {
        CustomFunctions.HideObject(plotReviewPanel, 0.5f);
        // GetComponentsInChildren<Transform> includes plotButtonBox's own transform and nested
        // descendants, not just direct children.
        Transform[] objs = plotButtonBox.GetComponentsInChildren<Transform>();

        foreach (Transform tr in objs)
        {
            // Skips the container itself, so only the buttons and their contents are destroyed.
            if (tr != plotButtonBox.transform)
            {
                // Destroy is deferred to the end of the frame. A nested child may also go with its
                // destroyed parent, which Unity handles without error.
                Destroy(tr.gameObject);
            }
        }
    }

    /// <summary>
    /// Instantiates one plot button under plotButtonBox and returns it. The caller configures it.
    /// </summary>
    public GameObject GeneratePlotButtonPrefab()
    {
        Vector3 pos = new Vector3(0, 0, 1);
        GameObject tooltip = Instantiate(plotButtonPrefab, pos, Quaternion.identity);
        // With worldPositionStays set to false, the position (0,0,1) given to Instantiate becomes
        // the local position under the container rather than being converted from world space.
        tooltip.transform.SetParent(plotButtonBox.transform, false);
        return tooltip;
    }

    /// <summary>
    /// Shows the text box and fills the header and body for the page named by the key. Recognized
    /// keys are "popups", "thanks", "devNotes", "globalBonuses" and "patchnotes". Any other key
    /// shows the box with whatever text it last held.
    /// </summary>
    public void ShowOverviewTextBox(string which)
    {
        CustomFunctions.ShowObject(overviewBox, 0.5f);
        if (which == "popups")
        {
            overviewTextboxHeader.text = "Last 20 Popups";
            StringBuilder sb = new StringBuilder();
            // The explicit type argument binds to LINQ's Enumerable.Reverse, which yields a
            // reversed sequence without touching the list. List<T>.Reverse() would reverse the
            // list in place and return nothing. The list's last entry appears first.
            foreach (string popupMessage in savedPopUpList.Reverse<string>())
            {
                sb.AppendLine(popupMessage);
                // Adds a blank line after each message, so entries are separated by an empty line.
                sb.AppendLine();
            }
            overviewTextbox.text = sb.ToString();
        }
        else if (which == "thanks")
        {
            overviewTextboxHeader.text = "Special Thanks";
            // Fixed credits text. Nothing here depends on game state.
            overviewTextbox.text = "PlayerOne - Co-creator of the original Awesome Theory in 2007.  Responsible for a lot of the lore and original ideas.\n\n"
                + "ArtHelper - Early Awesome Theory contributor.  Created many art concepts and assets like Mr. Barfy and others.\n\n"
                + "TesterA, TesterB, TesterC & TesterD - earliest testers and idea generation/discussion people.\n\n"
                + "Humble Bundle - almost all of my art assets came from here at very good prices.";
        }
        else if (which == "devNotes")
        {
            overviewTextboxHeader.text = "Developer Notes";
            // Fixed text, no game state used.
            overviewTextbox.text = "Currently, the web version will only save for a single person and starting a new game or clearing your cache will wipe out your game.  Cloud saving is coming soon and I hope that will fix that issue.  The standalone build supports multiple saves and backup saving."+
                "I have broken saves several times, but I hope to not have to do that again.  Figners crossed!\n\nThere are debug functions available via the button a the bottom left to speed things up.  Feel free to use for testing purposes.\n\nI'm looking forward to your feedback!  Use the Discord button below to join my server and tell me how much the game sucks!";
        }
        else if (which == "globalBonuses")
        {
            StringBuilder sb = new StringBuilder();
            // Lists one line for each modifier in GM.globalMods whose formatted multiplier is not
            // exactly "1.00x". Entries of type none are skipped without being updated.
            foreach (GlobalModifier global in GM.globalMods)
            {
                if (global.modifier != GlobalModTypes.none)
                {
                    // Called for each modifier right before its calcMultValue is read and
                    // formatted, so the order of these two steps matters.
                    GM.player.UpdateSpecificGlobalModifier(global.modifier, GM);
                    string tmpString = CustomFunctions.GetGlobalModDescription(global.modifier);
                    // Format "n2" rounds to two decimals, so 1.25 gives "1.25x" and 1.004 gives
                    // "1.00x".
                    string percVal = global.calcMultValue.ToString("n2") + "x";
                    // The filter compares the formatted string, so any multiplier that rounds to
                    // 1.00 is left out. For example, 1.25 yields the line "1.25x" followed by the
                    // description, while 1.004 yields nothing.
                    if (percVal != "1.00x")
                    {
                        sb.AppendLine(percVal + " " + tmpString);
                    }

                }
            }
            overviewTextboxHeader.text = "Global Modifier Bonus Summary";
            // If every modifier is neutral or none, the body becomes an empty string.
            overviewTextbox.text = sb.ToString();
        }

        else if (which == "patchnotes")
        {
            overviewTextboxHeader.text = "Patch Notes";
            // Fixed text. The <b> tags are TextMeshPro rich text and render as bold.
            overviewTextbox.text = "<b>Check the Discord for full patch notes and all notes before 0.502</b>\n\n"+

            "v0.575 - \"Brewing and more\" \n" +
            "You can now brew consumables at the Apothecary!  Each consumable needs 2-5 materials and some marketplace credits to brew.\n" +
            "Blessings have gotten reworked a bit, with new bonuses and a 6th slot for offerings.\n" +
            "Added 20+ talents, 2 achievements, 2 passives, and a ton of UI tweaking, balancing, and bug fixes.\n\n" +

            "v0.569 - \"Hero Passives and stuff\" \n" +
            "Now each hero has a passive ability!  Right now there are 49, but more will be consistently added.  Heroes will be able to spawn with more different ones the higher rarity they are.\n" +
            "A bug in .567 prevented anyone from starting a new game - that bug has been fixed.\n" +
            "A bug that caused all damage to be based on attack when it sometimes should ahve been other stats has been fixed and the damage formula has been tweaked.\n\n" +

            "v0.567 - \"The Garden\" \n" +
            "The major feature The Garden has arrived!  Discover and grow 30 plants.  Feed those plants to some trolls for serious upgrades.\n" +
            "The bazaar now has the material database working.  You can now unlock foremen build queues from secret area 6.\n" +
            "QoL added: Load all for reseach, locking skill cast %, equipment sorting.\n\n" +

            "v0.555 - \"Bizarre Bazaar\" \n" +
            "The Bazaar has been added with 5 of its 6 functions fully working\n" +
            "Equipment now shows visually if it has an empty or occupied special property slot\n" +
            "Several bug fixes and some QoL!\n\n" +

            "v0.553 - \"Factions\" \n" +
            "Finally made factions actually do something.  Because what they do was radically changed, all current progress was wiped.\n" +
            "Updated Map 11 to have unique enemies and drops, instead of being a clone of map 10\n" +
            "Several bug fixes and some QoL!\n\n" +

            "v0.551 - \"Infinity Portals\" \n" +
            "Added Infinity Portals, a new map type that goes forever and awards gains based on how far you get.\n" +
            "Updated the cartographer and turned him into the portal master and updated the map selection screen to match.\n" +
            "Added some achievements, artifacts, research projects, books, etc.\n" +
            "Tons of bug fixes and TONS of QoL!\n\n" +

            "v0.545 - \"Distilling\" \n" +
            "Added the distilling subfeature to the apothecary!  Now you can concentrate and dilute consumables to stronger and weaker versions.\n" +
            "Also added the consumable database to the apothecary.  Added ability to see what drops from what maps on the map selection window.\n" +
            "Tomb expeditions now award books when successful.  Secret area 4 gives an artifact.  2 dragon mullet purchases.\n" +
            "Tons of bug fixes and QoL!\n\n" +

            "v0.541 - \"The Apothecary\" \n" +
            "Added the apothecary feature!  It has 4 functional sub features\n" +
            "Buy consumables, store consumables, donate consumables, and upgrade the apothecary.\n" +
            "Fixed a ton of bugs and did some UI work on the artifacts, blacksmith and inventory features.\n\n" +

            "v0.534 - \"Achievements\" \n" +
            "Added the achievements feature!  24 achievement groups with 200 individual cheevs can now be, uh, achieved.\n" +
            "Added a 5th research team upgrade\n" +
            "Fixed bestiary pages that were broken from the last patch. \n" +
            "Redesigned offering page, made it so you can't swap out items in a dungeon, and fixed lots of bugs!\n\n" +

            "v0.529  - \"Items and Mpas\"  \n" +
            "Added 60-70 new consumables and 15 new types of items.  \n" +
            "Added 80-90 new materials.\n" +
            "Added 8 new map terrain types and backgrounds and revamped several maps. \n" +
            "Added some artifacts/research/DM purchases, and fixed some bugs.\n\n" +

            "v0.509  - \"The Alchemist\"  \n" +
            "Added the marketplace building/feature, and the alchemist.  \n" +
            "Moved the dragon mullet store to the marketplace\n" +
            "Added some artifacts, researches, and books, and tweaked some existing researches. \n" +
            "Updated the offline gains screen, added item moving QoL, and fixed some bugs.\n\n" +

            "v0.502  - \"Web Autosave\"  \n" +
            "Fixed several significant bugs found in 0.501 release.  \n" +
            "Fixed web autosave to make the game playable in that environment.\n" +
            "Updated some UI stuff to better fit the new theme/layout.";
        }
    }

    /// <summary>
    /// Writes the two progress labels. The fragment count is the fixed text "0". The hero figure
    /// adds NPCsUnlocked to the number of heroes the player has: 3 unlocked NPCs and 10 heroes show
    /// "13 of the 69".
    /// </summary>
    public void UpdateOverviewProgress()
    {
        ATfragmentText.text = "0" + " of the 42 fragments of\nThe Awesome Theory";
        int numHeroes = NPCsUnlocked + GM.player.heroes.Count;
        DoDText.text = numHeroes.ToString("n0") + " of the 69\nDorks of Destiny";
    }

    /// <summary>
    /// Hides only the text box. Its header and body keep their text until the next
    /// ShowOverviewTextBox call replaces them.
    /// </summary>
    public void HideOverviewTextBox()
    {
        CustomFunctions.HideObject(overviewBox, 0.5f);
    }
}

/*
 * Shows one text popup that follows the mouse, filled from a table of rich-text strings keyed by
 * name. Awake fills the table once. Other code then calls DisplayInfo with a key: it sets the
 * label text, activates the popup canvas object and forces a layout rebuild so the rectangle's
 * size fits the new text. HideInfo deactivates it again. While the canvas object is active, Update
 * moves the popup each frame to the mouse plus an offset, clamped left and right to the screen and
 * pulled down near the top edge. DoesTipExist lets callers check whether a key has an entry before
 * asking for it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// The three serialized references default to null and are used without null checks, so each must
/// be assigned in the Inspector before Awake, Update or DisplayInfo runs.
/// </summary>
public class TooltipPopup : MonoBehaviour
{
    /// <summary>
    /// Toggling this object is what shows or hides the tooltip. FollowCursor tests only this
    /// object's own active flag (activeSelf), not whether its parents are active.
    /// </summary>
    [SerializeField] GameObject popupCanvasObject = null;
    /// <summary>
    /// The rectangle that gets moved. FollowCursor reads its rect width and height for clamping, so
    /// they must reflect the current text; that is why DisplayInfo forces a layout rebuild on it.
    /// </summary>
    [SerializeField] public RectTransform popupObject = null;
    /// <summary>
    /// Receives the looked-up string. The size, b, color and u tags in the table are TextMeshPro
    /// rich-text tags, which the label renders as formatting rather than as literal text when rich
    /// text is enabled on it.
    /// </summary>
    [SerializeField] TextMeshProUGUI infoText = null;
    /// <summary>
    /// Key is the name a caller passes and value is the display text. The default comparer is
    /// ordinal and case-sensitive, so "Mullet Icon" and "MulletIcon" are different keys. The field
    /// is public, so entries can be added or changed after Awake.
    /// </summary>
    public Dictionary<string, string> tooltips = new Dictionary<string, string>();
    /// <summary>
    /// Added to the mouse position before clamping, and its z is then discarded. For example, an
    /// offset of (0, 40, 0) places the popup 40 pixels above the cursor unless clamping moves it.
    /// </summary>
    [SerializeField] Vector3 offset;
    [SerializeField] float padding = 0;
    

    /// <summary>
    /// Awake runs once when the component loads. This fills the table before this object's first
    /// Update and before any Start on objects loaded with it.
    /// </summary>
    private void Awake()
    {
        // Unity does not fix the order of Awake calls between objects. A DisplayInfo call from
        // another object's Awake can therefore find the table still empty and show the
        // missing-text message.
        BuildTooltipList();
    }

    /// <summary>
    /// Repositioning every frame keeps the popup attached to the cursor as it moves.
    /// </summary>
    void Update()
    {
        // FollowCursor returns early while the tooltip is hidden, so a hidden popup costs only
        // that active check per frame.
        FollowCursor();
    }

    /// <summary>
    /// Places popupObject at the mouse plus offset. It then keeps x at least half the rectangle's
    /// width from either screen edge and moves y down when it comes within one rectangle height of
    /// the top. These bounds keep the rectangle on screen when its pivot is centred and its rect
    /// units equal screen pixels.
    /// </summary>
    void FollowCursor()
    {
        // Nothing is placed while hidden. When DisplayInfo activates the object, following resumes
        // on the next Update.
        if (!popupCanvasObject.activeSelf)
        {
            return;
        }

        // Input.mousePosition is in screen pixels with (0,0) at the bottom-left, so y grows upward
        // and the top edge is Screen.height.
        Vector3 newPos = Input.mousePosition + offset;
        // Forces z to 0 whatever offset.z holds, so only x and y of the offset take effect.
        newPos.z = 0;

        // With a popup 200 wide, the left bound is 100. A cursor at x 30 with zero offset is moved
        // to x 100, so the left half never crosses x 0.
        if (newPos.x < popupObject.rect.width / 2f)  //left side of screen offscreen
        {
            newPos.x = popupObject.rect.width / 2f;
        }
        else if (newPos.x > Screen.width - (popupObject.rect.width / 2f))  //right side of screen offscreen
        {
            // With the same 200-wide popup on a 1920-wide screen, the right bound is 1920 - 100 =
            // 1820. A cursor at x 1900 becomes 1820, so the right edge stays at the screen edge.
            newPos.x = Screen.width - (popupObject.rect.width / 2f);
        }

        // Example with a popup 100 high on a 1080-high screen: this branch catches y above 1030,
        // where the top half would be cut off.
        if (newPos.y > Screen.height - (popupObject.rect.height / 2f))   //top of screen offscreen
        {
            // Any such y is set to 1080 - 120 = 960, which is 1.2 heights below the top edge. That
            // is 20 units lower than where the next branch places it.
            newPos.y = Screen.height - (popupObject.rect.height * 1.2f);
        }
        else if (newPos.y > Screen.height - popupObject.rect.height)    //top of screen offscreen but middle is onscreen
        {
            // In the same example this branch only sees y above 980 up to 1030, and sets it to
            // 980, one full height below the top. A y at or under 980 passes through unchanged,
            // and no check is made against the bottom edge.
            newPos.y = Screen.height - (popupObject.rect.height);
        }
        // This is a world-space position. On a Screen Space - Overlay canvas, world units equal
        // screen pixels, so the clamped values land where they were computed.
        popupObject.transform.position = newPos;
    }

    /// <summary>
    /// Builds the text from the table, or a fallback naming the key, and shows the popup. It does
    /// not position the popup itself; placement comes from FollowCursor in Update.
    /// </summary>
    public void DisplayInfo(string objectName)
    {
        string infoString;
        // Passing a null objectName makes ContainsKey throw ArgumentNullException before any text
        // is set.
        if (tooltips.ContainsKey(objectName))
        {
            // The indexer cannot throw here, because ContainsKey has just confirmed the key.
            infoString = tooltips[objectName];
        }
        else
        {
            // A missing key still produces non-empty text, so the popup opens showing the key,
            // which makes an absent entry visible during play. For example, "FooIcon" shows
            // "Missing tooltip text: FooIcon".
            infoString = "Missing tooltip text: " + objectName;
        }
        infoText.text = infoString;
        // Only an entry whose stored text is empty fails this test. In that case the popup's
        // active state is left as it was, so an already-visible popup stays up with blank text.
        if (infoText.text != "")
        {
            // Activation comes before the rebuild so that the layout components under popupObject
            // are enabled when it runs.
            popupCanvasObject.SetActive(true);
            // Recomputes the layout now instead of at the end of the frame, so popupObject's rect
            // already matches the new text when FollowCursor next reads its width and height.
            LayoutRebuilder.ForceRebuildLayoutImmediate(popupObject);
        }
    }

    /// <summary>
    /// Reports whether objectName has an entry. It reads the stored text, or substitutes a sentinel
    /// string when the key is absent, then compares the result with that sentinel. No entry built
    /// in BuildTooltipList holds the sentinel text, so for that list the result equals
    /// tooltips.ContainsKey(objectName). A null name throws, as in DisplayInfo.
    /// </summary>
    public bool DoesTipExist(string objectName)
    {
        string infoString;
        if (tooltips.ContainsKey(objectName))
        {
            infoString = tooltips[objectName];
        }
        else
        {
            infoString = "Farts";
        }
        // The comparison is by string value (==), not by reference, so the literal's exact
        // spelling must match the one assigned above.
        if (infoString == "Farts")
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Leaves the label's last text in place; the next DisplayInfo overwrites it.
    /// </summary>
    public void HideInfo()
    {
        // Once the object is inactive, FollowCursor stops moving the popup. Calling
        // SetActive(false) on an already inactive object changes nothing, so repeated calls are
        // harmless.
        popupCanvasObject.SetActive(false);
    }

    /// <summary>
    /// Fills the table in code with one Add per key. Dictionary.Add throws ArgumentException on a
    /// key already present, so every key must be unique. A duplicate would throw at that Add and
    /// leave all later entries unloaded, and during Awake that exception also ends the rest of this
    /// method.
    /// </summary>
    void BuildTooltipList()
    {
        // Emptying first lets this method run again without the first Add throwing on a key left
        // from the previous run.
        tooltips.Clear();

        //Build list

        tooltips.Add("DerpButton", "Have no idea what you are doing? Click me and find out, ya big dolt!");

        // The common header pattern: a size-24 bold title, here also coloured, then \n, then the
        // body. Adjacent string literals joined with + form one constant string.
        tooltips.Add("FactionImage", "<size=24><b><color=yellow>Your Faction</color></b></size>\n" + 
        "This provides bonuses/drawbacks to activities/resources depending on which you choose.");

        // This key contains spaces, so a caller must pass "Mullet Icon" exactly, spaces and
        // capitals included.
        tooltips.Add("Mullet Icon", "<size=24><b><color=yellow>Mullets</color></b></size>\n" +
        "Your primary currency.  Don't ask.  Needed for most transactions.");

        // Only this and the two entries above put a color tag in the header. Later headers have
        // none and use the label's own colour.
        tooltips.Add("Plat Mullet Icon", "<size=24><b><color=grey>Platinum Mullets</color></b></size>\n" +
        "A silvery, shiny mullet.  More rare than a standard mullet.  Needed for many upgrades.");

        tooltips.Add("Drag Mullet Icon", "<size=24><b>Dragon Mullets</b></size>\n" +
        "The rarest and most valuable of all mullets.  Spend them in the marketplace once available.");

        tooltips.Add("Particle Icon", "<size=24><b>Awesome Particles</b></size>\n" +
        "Tiny bits of awesome that you earn from doing awesome things. Amassing them gives rewards.");

        // WorkerIcon and FragmentIcon are written without spaces, unlike the mullet keys above, so
        // key spelling has to be copied from this list rather than inferred from its neighbours.
        tooltips.Add("WorkerIcon", "<size=24><b>Workers</b></size>\n" +
        "Nameless, faceless laborers contributing to your cause.");

        tooltips.Add("FragmentIcon", "<size=24><b>Map Fragments</b></size>\n" +
        "The cartographer can turn these fragments into actual maps you can use to reach new places.");

        // The resource entries from here down share the bold size-24 header without colour. The
        // single \n puts the body on the line after it.
        tooltips.Add("Wood", "<size=24><b>Wood</b></size>\n" +
        "The stuff trees (and witches) are made of. Used to construct/upgrade most buildings");

        tooltips.Add("Ore", "<size=24><b>Ore</b></size>\n" +
        "Rock.  Stones.  Hard stuff.  Not exciting.  Used to construct/upgrade most buildings");

        tooltips.Add("Gems", "<size=24><b>Gems</b></size>\n" +
        "Pretty, sparkly rocks, not like the ugly ore rocks.  Used to construct/upgrade advanced buildings and as a currency");

        tooltips.Add("Runestones", "<size=24><b>Runestones</b></size>\n" +
        "Special stones infused with a mysterious power.  Used to construct/upgrade special buildings and to fuel some features");

        tooltips.Add("Blueprints", "<size=24><b>Blueprints</b></size>\n" +
        "Boring drawings of dumb buildings.  Used to construct/upgrade special buildings");

        tooltips.Add("Ooze", "<size=24><b>Ooze</b></size>\n" +
        "Sticky, slimy gunk from monsters.  Used to construct/upgrade most buildings");

        tooltips.Add("VileOoze", "<size=24><b>Vile Ooze</b></size>\n" +
        "Exceptionally rare and gross ooze.  Why even keep this?  Gross.");

        tooltips.Add("PossessedLogs", "<size=24><b>Possessed Logs</b></size>\n" +
        "Haunted wood, basically.  Seems angry.");

        tooltips.Add("Brimstone", "<size=24><b>Brimstone</b></size>\n" +
        "Rare ore ingots with a fiery center that never abates");

        tooltips.Add("Soulstone", "<size=24><b>Soulstone</b></size>\n" +
        "Rare gems imbued with the souls of those heroes long dead.  Kinda creepy.");

        // Keys are matched character for character, so the caller's string must equal this key
        // exactly, whatever the header text says.
        tooltips.Add("IraddiatedRunestones", "<size=24><b>Irradiated Runestones</b></size>\n" +
        "Runestones subjected to strange radiation making them all weird");

        tooltips.Add("Redprints", "<size=24><b>Redprints</b></size>\n" +
        "Why are they red?  Is that blood?");

        tooltips.Add("Sprockets", "<size=24><b>Sprockets</b></size>\n" +
        "The most important airship part - why else do you need so many?");

        tooltips.Add("Sproings", "<size=24><b>Sproings</b></size>\n" +
        "These are most definitely NOT springs");

        tooltips.Add("Canvas", "<size=24><b>Canvas</b></size>\n" +
        "What else will sails be made of, dreams and a good attitude?");

        tooltips.Add("Floatstone", "<size=24><b>Floatstones</b></size>\n" +
        "Airships could float without them, but it would require a massive amount of flatulence");

        tooltips.Add("PowerSpheres", "<size=24><b>Power Spheres</b></size>\n" +
        "These provide the power for airships... somehow");

        tooltips.Add("FocusingLens", "<size=24><b>Focusing Lens</b></size>\n" +
        "Super important to make the neat lazerbeems that you'll use to attack other ships");

        tooltips.Add("Turds", "<size=24><b>Turds</b></size>\n" +
        "Crap.  Poop.  Dooky.  This is beyond hoarding, you weirdo.");

        tooltips.Add("CubicTurdconia", "<size=24><b>Cubic Turdconia</b></size>\n" +
        "Strange magical turds that stay in cubes");

        tooltips.Add("Kraptonite", "<size=24><b>Kraptonite</b></size>\n" +
        "A very heavy and smelly brown rock that was once part of Uranus used for crafting and upgrading");

        // The gemstone and ore entries through Voidstone repeat the same closing phrase in
        // separate literals. Changing that wording means editing each string.
        tooltips.Add("Amethyst", "<size=24><b>Amethyst</b></size>\n" +
        "Generic purple gemstone used for crafting and upgrading.");

        tooltips.Add("AquaSlab", "<size=24><b>Aqua Slab</b></size>\n" +
        "Blue stone with veins of water used for crafting and upgrading.");

        tooltips.Add("LivingJade", "<size=24><b>Living Jade</b></size>\n" +
        "Green stone that seems alive used for crafting and upgrading.");

        tooltips.Add("TopazOre", "<size=24><b>Topaz Ore</b></size>\n" +
        "Golden faceted stone resembling topaz used for crafting and upgrading.");

        tooltips.Add("SiliceousSchist", "<size=24><b>Siliceous Schist</b></size>\n" +
        "Pink tear-shaped gemstone used for crafting and upgrading.");

        tooltips.Add("OrangeSapphire", "<size=24><b>Orange Sapphire</b></size>\n" +
        "Rare orange gemstone used for crafting and upgrading.");

        tooltips.Add("Lazulite", "<size=24><b>Lazulite</b></size>\n" +
        "Rare hexagonal blue gemstone used for crafting and upgrading.");

        tooltips.Add("FireDiamond", "<size=24><b>Fire Diamond</b></size>\n" +
        "Red gemstone that looks like it has fire inside used for crafting and upgrading.");

        tooltips.Add("FracturedMoonstone", "<size=24><b>Fractured Moonstone</b></size>\n" +
        "Cracked white rock said to come from the moon used for crafting and upgrading.");

        tooltips.Add("Hellstone", "<size=24><b>Hellstone</b></size>\n" +
        "Rocky ore forged in the fires of hell used for crafting and upgrading.");

        tooltips.Add("UnicornTear", "<size=24><b>Unicorn Tear</b></size>\n" +
        "Unicorns literally cry tears made of gemstones that are awesome for crafting and upgrading.");

        tooltips.Add("Lifestone", "<size=24><b>Lifestone</b></size>\n" +
        "Ore that encapsulates the essence of life used for crafting and upgrading.");

        tooltips.Add("Voidstone", "<size=24><b>Voidstone</b></size>\n" +
        "Insanely rare and powerful ore used for crafting and upgrading.");

        // Has no header tags. The three literals rely on trailing spaces to keep words apart, and
        // removing one would run two words together in the shown text.
        tooltips.Add("DoDInfo", "Dorks of Destiny is the short name, the full name is: " +
        "Delightfully Dimwitted Dweeby Dumb Delirious Defender Dorky Dudes & Duddettes of Dastardly Deranged, Drastic, Doomed " +
        "and Definitely Desecrated Destinies Defined in Dungeons and Dragons Dully");

        tooltips.Add("ReviewPrevPlot", "Not available yet: Will allow you to review previous plot popups");

        // Here \n splits a plain title line from its explanation, with no size or bold tags.
        tooltips.Add("BuildCrewsImage", "Available / Total Construction Crews\n" +
        "Shows how many concurrent build efforts this foreman can currently manage");

        tooltips.Add("QueuedBuildsImage", "Available / Total Queued Builds\n" +
        "Shows how many build efforts this foreman can queue for completion once the current efforts are completed");

        tooltips.Add("WorkersImage", "How many workers currently assigned to constructing/upgrading buildings");

        tooltips.Add("WorkerProducerTip", "Workers will speed up production of this building a little bit.");

        // This key and ClearTunnelsIcon hold identical text under two keys. Editing one entry
        // leaves the other unchanged.
        tooltips.Add("ClearTunnelsButton", "When you need more building space, clear out some monster-filled tunnels to make room.");

        tooltips.Add("ClearTunnelsIcon", "When you need more building space, clear out some monster-filled tunnels to make room.");

        tooltips.Add("BuildingSpaceIcon", "<size=24><b>Space Needed</b></size>\n" +
        "This is how much building space you need for this building or upgrade.");

        tooltips.Add("TimeToComplete", "The amount of time needed to complete.");

        tooltips.Add("Fortress Name Text", "This is the name of your dumb little cave fortress. Click to change it to a random new name.");

        tooltips.Add("BuildingSpeedInfoTip", "How fast the foreman builds a structure.  Seriously, duh, come on!");

        tooltips.Add("BuildingEfficiencyInfoTip", "How many resources the foreman will use to build the structure.  The higher the grade, the fewer resources are required.");

        tooltips.Add("WorkerUtilizationInfoTip", "How well this foreman utilizers workers.  The higer the grade, the more difference each worker makes.");

        // The crew rule quoted here is literal text; nothing here derives it from the game's
        // actual crew count.
        tooltips.Add("MaxCrewsTip", "You have 1 build crew per foreman + 1.  If you want to build more things at a time, find more foremen!");

        tooltips.Add("ConcurrentPenaltyInfoTip", "How much of a time penalty the foreman suffers from each additional building being constructed/upgraded at the same time.");

        tooltips.Add("LearningAbilityInfoTip", "How fast the foreman can learn to be better at the above four things.");

        tooltips.Add("PoutingInfoTip", "How long the foreman pouts when replaced by another.  A foreman cannot be rehired or train until they are done pouting.");

        tooltips.Add("QueuedBuildsInfoTip", "How many builds a foreman can queue up for work after the current ones are complete.");

        tooltips.Add("AvailableTrainingInfo", "The current foreman only trains when they are not building something.  Other foreman train whenever they are not pouting.");

        tooltips.Add("ReadingImage", "This foreman is currently training on this topic.");

        tooltips.Add("TavernWorkersImage", "Workers & Heroes will speed up new heroes arriving and increase the odds over time that they'll be more rare.  This bonus will reset after it successfully upgrades a hero's rarity.");

        tooltips.Add("CartographerWorkersImage", "Workers & Heroes will increase map success odds over time.  This bonus will reset after a successful map attempt unless the odds were already 100% without it.");

        // The first literal ends with two spaces so the sentences stay separated after joining.
        tooltips.Add("NormalMapHint", "The portal master will attempt to open a new portal to an overworld area using the fragments.  " +
        "Odds will be great for the first few, but laters ones might take several tries");

        tooltips.Add("HiddenMapHint", "The portal master will attempt to open a new portal a secret area using the fragments.  " +
        "Secret areas have special properties that make them harder than normal maps.  They also have worse odds to open.");

        // One long literal with no \n, so any line breaks in the popup come only from the label's
        // word wrapping.
        tooltips.Add("ChallengeMapHint", "The portal master will attempt to open a new infinity portal using the fragments.  Infinity portals are literally infinite and get harder the further you travel into them.  Unlike the others, infinity portals use fragments not just to unlock, but also to enter.");

        tooltips.Add("DungeonNotFound", "The dungeon on this map has not yet been discovered");

        tooltips.Add("DungeonFound", "The dungeon on this map has been found but has not yet been completed");

        tooltips.Add("DungeonComplete", "The dungeon on this map has been completed");

        tooltips.Add("DungeonCooldownImage", "How long until the dungeon is available again");

        tooltips.Add("MapUnlockReward", "Clearing this map will unlock something!");

        tooltips.Add("SkipEventButton", "Skip this event and get no benefit from it");

        tooltips.Add("FallbackButton", "Retreat to the fortress and select a new map or enter a dungeon");

        tooltips.Add("CampButton", "Rest and heal for a while, but enemies can find and attack your camp");

        tooltips.Add("InterventionButton", "Use your limited powers to affect combat");

        tooltips.Add("MonsterPriorityButton", "Choose how heroes will select targets during auto battle - not 100% successful");

        tooltips.Add("AutomationSettings", "Turn on/off options to automate combat");

        tooltips.Add("CombatSettings", "Adjust attack priority and combat speed");

        tooltips.Add("AutoSkillsToggle", "Automatically use equipped skills");

        tooltips.Add("UseExploreBagToggle", "Automatically use items in the explore bag");

        tooltips.Add("ExploreSpeedButton", "Increase explore & battle speed by 50% for a limited time");

        // The entries from here to Library Button are keyed with a space before "Button", so
        // callers must pass names like "Inventory Button" with the space.
        tooltips.Add("Inventory Button", "This thing is dumb, don't bother");

        tooltips.Add("Fortress Button", "Click this when you don't suck so bad, noob");

        tooltips.Add("Airship Button", "Ye beware!  Yonder place be full of lockedness!");

        tooltips.Add("Blacksmith Button", "Beat it, nerd!");

        tooltips.Add("Garden Button", "Only fully grown brains allowed in here");

        tooltips.Add("Expedition Button", "This is very far away, so go away");

        tooltips.Add("Familiars Button", "You can't even keep a plant alive, so what's the point?");

        tooltips.Add("Research Button", "Did you just fart or is that a dumpster in your pocket?");

        tooltips.Add("Blessings Button", "This locked thing here is going to be super great, I promise");

        tooltips.Add("Artifacts Button", "Want a clue?  Me too!");

        tooltips.Add("Marketplace Button", "Capitalization (Capitalism?) yay!");

        tooltips.Add("Library Button", "I can has reading!");

        // The stat entries use size 24 without bold, unlike the resource headers, and are indented
        // differently only in source; the rendered text is unaffected.
        tooltips.Add("HPImage", "<size=24>Hit Points (HP)</size>\n" +
          "Determines how many times you can be punched in the face before a grisly death.");

        tooltips.Add("APImage", "<size=24>Awesome Points (AP)</size>\n" +
          "Required to use various awesome abilities and spells.");

        tooltips.Add("AttackImage", "<size=24>Attack</size>\n" +
          "Power of physical-based attacks.  Improves strength-based tasks.");

        tooltips.Add("DefenseImage", "<size=24>Defense</size>\n" +
          "Withstand physical-based attacks.  HP generation.");

        tooltips.Add("SpiritImage", "<size=24>Spirit</size>\n" +
          "Determines the ability to withstand magic-based attacks.  AP generation.");

        tooltips.Add("PerceptionImage", "<size=24>Perception</size>\n" +
          "Improves critical hit chance and exploration speed.");

        tooltips.Add("IntelligenceImage", "<size=24>Intelligence</size>\n" +
          "Determines the power of magic-based attacks.  Improves puzzle-based tasks.");

        tooltips.Add("AgilityImage", "<size=24>Agility</size>\n" +
          "Determines action/reaction time in combat.  Gives bonuses toward speed-based tasks.");

        tooltips.Add("AptitudeImage", "<size=24>Aptitude</size>\n" +
          "Determines the ability to make use of tools, machines, and items and as such increases tool-based attacks.");

        tooltips.Add("LuckImage", "<size=24>Luck</size>\n" +
          "Determines how often things just seem to go your way.  Gives a bonus to all RNG stuff.");

        tooltips.Add("MulletudeImage", "<size=24>Mulletude</size>\n" +
          "Determines how much charm and swagger a character has.  Increases positive status effect duration and decreases negative status effect duration.");

        // Three parts joined by \n give a header line and two body lines.
        tooltips.Add("HeroActivityImage", "<size=24>Activity</size>\n" +
          "Shows what the hero is doing right now.\n" +
          "Click to change");

        tooltips.Add("HeroClassImage", "<size=24>Hero Class</size>\n" +
          "Shows the chracters current class.\n" +
          "Click to change");

        tooltips.Add("HeroDetailsLockedButton", "Lock/Unlock hero. Locked heroes cannot be fired.");

        // \n\n leaves a blank line before the underlined (u tag) condition.
        tooltips.Add("FireHeroButton", "Fire this hero with no refunds. They'll go hang out at the tavern until heroes refresh.\n\n" +
            "<u>The hero must be idle and you cannot fire your last hero.</u>");

        // The second literal begins with a space because the first ends without one, which keeps
        // the sentences apart.
        tooltips.Add("ThresholdTooltip", "If your hero's HP/AP goes below this %, heroes will attempt to heal/restore AP using items and/or skills during auto combat." +
            " Setting to zero stops all auto restoration of HP/AP");

        tooltips.Add("SaveApForBossTooltip", "If your hero's AP goes below this %, they will not use skills unless they are fighting a boss (to include minibosses)");

        tooltips.Add("UnequipSkill", "Unequip this skill");

        tooltips.Add("DefaultSkillInfoBox", "The default skill is equipped automatically based on what class the hero is once the class is at least level 2.  " +
            "The only way this skill can be used is to be using this class.");

        // Several paragraphs separated by \n\n in one entry. The worked figure inside (4 seconds
        // times 1.25 equals 5 seconds) is text only; nothing in this code computes it.
        tooltips.Add("SkillDetailsTipHolder", "Power Multiplier: How much more powerful than base the skill is (this is always 1 at level 1)\n\n" +
            "AP Cost: How much AP this skill costs to cast, doy\n\n" +
            "Cooldown: How long after a skill is cast that is can be cast again\n\n" +
            "Execution Delay: How long between a skill is selected for use and actually cast.  Also referred to as windup time.  This is the time " +
            "when a skill can get cancelled by an attack.\n\n" +
            "Recovery Multiple: How long until the caster is ready for action again.  It is a multiple against their normal comabt time.  If they act every 4 seconds " +
            "and the recovery multiple is 1.25, they'll be able to act again in 5 seconds after using the skill.\n\n" +
            "Note: skill levels usually make all these numbers go up slightly, but sometimes makes some of them go down instead.");

        // The asterisks are shown as typed, since TextMeshPro rich text uses angle-bracket tags,
        // not asterisks, for emphasis.
        tooltips.Add("AutoSalvageTooltip", "When enabled, this item *all rarities* will be automatically salvaged for blacksmith materials the moment it drops");

        tooltips.Add("QuickSalvageTooltip", "When enabled, clicking an item will instantly salvage it - BE CAREFUL!");

        tooltips.Add("AutoRaritySalvageTooltip", "ALL equipment found at this rarity or lower will be instantly salvaged\n\nClick the image below to change the setting");

        tooltips.Add("IncreaseRarityTip", "Will increase the equipment's rarity tier by 1.  Will not affect stats, though afterward it can be upgraded/rerolled higher");

        tooltips.Add("UpgradeStatTip", "Will increase one stat that is not at the max for that equipment's rarity tier.");

        tooltips.Add("UpgradePropertyTip", "Will increase the bonus that one special property provides.  The item must have a special property to do this.");

        tooltips.Add("AddPropertyTip", "Will add a special property to the equipment.  The equipment must have an empty special property slot.");

        tooltips.Add("RemovePropertyTip", "Will remove the top-most special property from the equipment.  The equipment must have a special property to do this.");

        // Numbered series 1 to 9 with a lowercase first letter. A key outside it, for example
        // apothecaryUpgInfo10, shows the missing-text message in DisplayInfo and returns false
        // from DoesTipExist.
        tooltips.Add("apothecaryUpgInfo1", "This raises both the minimum and maximum quantity possible when items restock.");
        tooltips.Add("apothecaryUpgInfo2", "This raises the overall quality/power of items offered... and as a result, the average cost as well.");
        tooltips.Add("apothecaryUpgInfo3", "This causes the store to refresh the items offered for sale more frequently.");
        tooltips.Add("apothecaryUpgInfo4", "This increases the marketplace credits you receive from all sources.");
        tooltips.Add("apothecaryUpgInfo5", "This increases both the number of different things you can store as well as how many of each.");
        tooltips.Add("apothecaryUpgInfo6", "This decreases the cost of storage (base 1 credit per item per day).  Only good if you're storing a lot of stuff.");
        tooltips.Add("apothecaryUpgInfo7", "This increases how fast consumables will be brewed, both in discovery and production.");
        tooltips.Add("apothecaryUpgInfo8", "This increases the efficiency of the distillery so you'll get more consumables from concentrating and diluting.");
        tooltips.Add("apothecaryUpgInfo9", "This increases the speed of the distillery so consumables will concentrated or diluted faster.");

        tooltips.Add("AmountInInventoryIcon", "This is how many you have in your consumables inventory");

        tooltips.Add("AmountInAdventureBagIcon", "This is how many you have in your adventure bag");

        tooltips.Add("AmountInStorageIcon", "This is how many you have in storage");

        tooltips.Add("SendToInventory", "Send this stack of items to your inventory");

        tooltips.Add("SendToStorage", "Send this stack of items to your apothecary consumable storage");

        // The caps quoted here and in the blessing and expedition entries below (10, 20, 2 a day)
        // are literals and have to be kept in step with the game rules by hand.
        tooltips.Add("TradeResetsImage", "This is how many times you can reset a trade to a random new trade - this caps at 10");

        tooltips.Add("TradeResetTimerImage", "This is how long before all trades are replaced with random new ones");

        tooltips.Add("ResetTrade", "Click here to use an available reset to replace this trade with a random new one");

        // A second numbered series, 1 to 8, with the same lookup rules. bazaarUpgInfo1 has the
        // same text as apothecaryUpgInfo1 but is a separate key, so each must be edited on its
        // own.
        tooltips.Add("bazaarUpgInfo1", "This raises both the minimum and maximum quantity possible when items restock.");
        tooltips.Add("bazaarUpgInfo2", "This raises the overall rarity of materials offered... and as a result, the average cost as well.");
        tooltips.Add("bazaarUpgInfo3", "This causes the materials offered for sale and trade to refresh more frequently.  Note that other bonuses can affect " +
            "the sale or trade timers separately, this upgrade lowers the base time for both.");
        tooltips.Add("bazaarUpgInfo4", "Improves the exchange rate for both trades and emblem conversion.");
        tooltips.Add("bazaarUpgInfo5", "Increases how fast you generate manual trade resets.");
        tooltips.Add("bazaarUpgInfo6", "Increases the rarity of emblems you can exchange - each level gives you an additional trade option.");
        tooltips.Add("bazaarUpgInfo7", "Increases the amount of vile ooze you will get form disposing materials.");
        tooltips.Add("bazaarUpgInfo8", "Increases the number of storage slots in your materials inventory.");

        tooltips.Add("ExpiresIn", "How long this expedition will take to complete (base duration)");

        tooltips.Add("GiveUpExpedition", "Abandon this expedition - no resources will be refunded!");

        tooltips.Add("LevelBG", "Level refers to the general time/distance involved for the expedition. " +
            "A higher level takes more time and costs more, but does bring higher rewards.");

        // The rarity lines are joined by \n to render as a list in one popup. The colour names are
        // plain words here, with no color tags.
        tooltips.Add("ExDetailsRarityImage", "Rarity is the uniqueness and challenge of the expedition, higher rarities increase cost and duration, but can provide more unique or additional rewards.\n" +
            "Brown - Crappy\n" +
            "White - Common\n" +
            "Silver - Uncommon\n" +
            "Blue - Rare\n" +
            "Green - Uber\n" +
            "Red - Epic\n" +
            "Purple - Legendary\n" +
            "Aqua - Awesome");

        tooltips.Add("ExpedRejectionsAvailable", "This shows how many times you can reject an expedition.  Rejected expeditions will be replaced by a new random one.  " +
            "By default you earn 2 rejections a day with a cap of 10");

        tooltips.Add("CannotAffordIExpedcon", "You cannot afford this expedition!");

        tooltips.Add("SeeExpedGlossary", "Click here to see the different expedition types that are available to you and what their rewards are");

        // Five paragraphs separated by \n\n. The final sentence continues across the last two
        // literals after a double space.
        tooltips.Add("ResearchUpgradesInfo", "Max Resource Cap - The maximum amount of a single resource you can put into one stack\n\n" +
            "Resource Stacks - The number of differents stack of resources you can add to this team\n\n" +
            "Consume Rate - Increase in the speed of resource consumption, which makes research progress faster\n\n" +
            "Max Resource Tier - The highest tier resource you can assign to a stack (Mullets are lowest and blueprints are highest)\n\n" +
            "Multi-Stack Penalty - The amount you are penalized (speed / efficiency) for each additional stack of resources used simultaneously.  " +
            "Upgrade this to lower the penalty.");

        tooltips.Add("AssignedResInfoBox", "Click a box below to select it and add resources to it for the team to use on the research project.  " +
            "Increase the number of stacks and amount per stack using the upgrades to the right");

        tooltips.Add("ChooseResourceToLoadInfoBox", "Click on the resources you want to load, enter an amount using the buttons or by typing in the box and press load to load the box.  " +
            "Amounts of the same resource in the box will add to it, different resources will replace what is there.");

        tooltips.Add("ProjectResEffInfo", "Each project is different - this represents how much progress you'll get per unit of each resource compared to the standard base value");

        tooltips.Add("LowImportancePopupInfo", "Low importance popups generated from a tab you are not currently on will be hidden if this setting is OFF (red)");

        // The OFF (red) wording describes a setting shown elsewhere; nothing here reads or changes
        // that setting.
        tooltips.Add("MediumImportancePopupInfo", "Medium importance popups generated from a tab you are not currently on will be hidden if this setting is OFF (red).  High importance popups cannot be hidden.");

        tooltips.Add("SettingMusicInfo", "Turn on/off the background music that doesn't currently actually exist.");

        tooltips.Add("SoundEffectsInfo", "Turn on/off the sound effects that don't currently actually exist.");

        tooltips.Add("FortressIconShowsInfo", "Turn this off to not have the icon show up on the fortress button when you have build crews available.");

        tooltips.Add("AlchemyIconShowsInfo", "Turn this off to not have the icon show up on the marketplace button when you have an alchemizer sitting idle.");

        tooltips.Add("ApothecaryIconShowsInfo", "Turn this off to not have the icon show up on the marketplace button when distilling or brewing is complete.");

        tooltips.Add("BlacksmithIconShowsInfo", "Turn this off to not have the icon show up on the blacksmith button when you have a forge sitting idle.");

        tooltips.Add("ArtifactIconShowsInfo", "Turn this off to not have the icon show up on the artifact button when you have an artifact that could be upgraded.");

        tooltips.Add("ExpeditionIconShowsInfo", "Turn this off to not have the icon show up on the expedition button when you have a completed expedition waiting or a " +
            "team that could be upgraded.");

        tooltips.Add("ResearchIconShowsInfo", "Turn this off to not have the icon show up on the research button when you have an idle research team or a " +
            "team that could be upgraded.");

        tooltips.Add("BlessingIconShowsInfo", "Turn this off to not have the icon show up on the blessing button when you have a vacant blessing slot.");

        tooltips.Add("LibraryIconShowsInfo", "Turn this off to not have the icon show up on the library button if a hero has no book checked out or is studying a completed book.");

        // The second literal picks up after two spaces so the two sentences don't merge.
        tooltips.Add("ReviveSettingTip", "Turn this on to revive at the same map level when the party is wiped out.  " +
            "Turn it off to revive at a lower map level.  Note that if you are wiped out in a dungeon, tunnel, or secret map, you'll revive in the overworld of the same level.");

        tooltips.Add("EquipHeroDamageStat", "Stat that this hero relies upon for regular attack (and most skills) damage");

        tooltips.Add("BlessingResetTimerImage", "When this timer hits zero, a random available blessing will be replaced with a new one, so check back often!");

        tooltips.Add("BlessingResetsImage", "How many manual blessing resets you have (Caps at 20).  Use one by clicking the ! above a blessing to reset it to something new!");

        tooltips.Add("BlessingsLevelBG", "This is your blessing level.  Active blessings give you XP and higher levels will make stronger blessings available.");

        tooltips.Add("ResetOffering", "Click to use one of your resets and reset this offering to something else");

        tooltips.Add("possibleTypesTipImage", "Click here to see all possible bonuses that can generate in this slot");

        tooltips.Add("QuickHarvestButton", "Quick Harvest:\nHarvest these plants and replant the same type");

        tooltips.Add("ManagePlotButton", "Open the manage plot panel");

        tooltips.Add("HarvestTipImage", "This is a straight multiplier to how many plants you get from a harvest");

        // Three literals, each ending in two spaces, join into one paragraph of three sentences.
        tooltips.Add("GrowthTipImage", "This increases the window during which a plant grows the fastest.  " +
            "By default, peak growth occurs during the third cycle and then tapers off.  " + 
            "This upgrade keeps peak growth going for 1 additional growth cycle per level.");

        tooltips.Add("EngineeringTipImage", "This is a straight multiplier to the speed in which new plants are discovered");

        tooltips.Add("CyclingTipImage", "This reduces how long it takes to prepare the soil planting, both replanting and new plants");

        tooltips.Add("SoilTipImage", "This lessens the reduction in harvest quantity that occurs from harvesting the same plant repeatedly");

        // The level entries from here to GardenLevelBG all follow the same sentence shape, each
        // under its own *LevelBG key.
        tooltips.Add("FortressLevelBG", "This is your Fortress level.  Building, upgrading, and gathering resources will increase this and eventually unlock cool stuff!");

        tooltips.Add("BlacksmithLevelBG", "This is your Blacksmith level.  Using the blacksmith will increase this and higher levels " +
            "will unlock additional functions and recipes.");

        tooltips.Add("ArtifactLevelBG", "This is your Artifactory level.  Charging and upgrading artifacts will give you XP and higher levels will increase bonuses " +
            "and unlock new artifacts.");

        tooltips.Add("BlessingLevelBG", "This is your Blessing level.  Active blessings will give you XP and higher levels will allow for stronger blessings to become available");

        tooltips.Add("ExpeditionLevelBG", "This is your Expedition level.  Completing expeditions give XP and higher levels will allow for better " +
            "and more rare expeditions to be available.");

        tooltips.Add("ResearchLevelBG", "This is your Research Lab level.  Conducting research will give you XP and higher levels will unlock additional research.");

        tooltips.Add("LibraryLevelBG", "This is your Library level.  Studying books will give you XP and higher levels will increase study speed.");

        tooltips.Add("AlchemyLevelBG", "This is your Alchemy level.  Converting resources will give you XP and higher levels will allow conversion to and from " +
            "additional resources and make converting faster and cheaper.");

        tooltips.Add("ApothecaryLevelBG", "This is your Apothecary level.  Doing anything here gives you XP and levels will give you upgrade points and " +
            "increase things like quantity of items for sale.");

        tooltips.Add("BazaarLevelBG", "This is your Bazaar level.  Doing anything here gives you XP and levels will give you upgrade points and " +
            "increase things like quantity of items for sale.");

        tooltips.Add("GardenLevelBG", "This is your Garden level.  Harvesting and Bioengineering crops will give you XP and higher levels will unlock new upgrades and bonuses.");



        //NPC hover info
        tooltips.Add("NPC1", "<size=24><b>Imbecile Iggy</b></size>\nYour mediocre construction foreman that builds stuff in your fortress for you.  You saved him from being a giant spider's lunch.");
        // The NPC keys run unbroken from NPC1 to NPC20. Each entry is a single literal with a bold
        // size-24 name, then \n, then the description.
        tooltips.Add("NPC2", "<size=24><b>Tavernkeeper Ted</b></size>\nSome rando that showed up to work your tavern without even being asked or paid.  It works out well for you so you don't ask questions.");
        tooltips.Add("NPC3", "<size=24><b>Crazy Cartographer</b></size>\nTotally unhinged guy who makes maps for you.  He is obsessed, but he helps you get where you need to go.");
        tooltips.Add("NPC4", "<size=24><b>Expedition Eddie</b></size>\nAn explorer you found lost in a field.  Smart thinking to put him in charge of your expeditions.");
        tooltips.Add("NPC5", "<size=24><b>Miner Mike</b></size>\nSome guy who really just likes breaking rocks into smaller rocks.");
        tooltips.Add("NPC6", "<size=24><b>Researcher Rita</b></size>\nShe is smarter than everyone and isn't afraid to say so.");
        tooltips.Add("NPC7", "<size=24><b>Architect Alan</b></size>\nHe makes blueprints for you in a useless giant tank machine thing.");
        tooltips.Add("NPC8", "<size=24><b>Farmer Fred</b></size>\nHe is the one who came when you built it... and we were all a bit disappointed to be honest.");
        tooltips.Add("NPC9", "<size=24><b>Counselor Craig</b></size>\nHe helps your heroes be better at their job by talking to them, mostly... how weird.");
        tooltips.Add("NPC10", "<size=24><b>Blacksmith Bill</b></size>\nA guy who likes smelting stuff... nothing weird about that.");
        tooltips.Add("NPC11", "<size=24><b>Professor Y-ne</b></size>\nThis guy is great with artifacts but boy, he sure complains a lot.");
        tooltips.Add("NPC12", "<size=24><b>Hairy Library Ann</b></size>\nYour guess is as good as mine.  Books, am I right?");
        tooltips.Add("NPC13", "<size=24><b>Sho'Nuff</b></size>\nFormer Shogun of Harlem, current foreman of this lame place.");
        tooltips.Add("NPC14", "<size=24><b>Ardeth Bay</b></size>\nFormer Chief of the Medjai, current foreman of this lame place.");
        tooltips.Add("NPC15", "<size=24><b>Liz Sherman</b></size>\nFormer pyromaniac, current foreman of this lame place.");
        tooltips.Add("NPC16", "<size=24><b>Shrmuck</b></size>\nFormer (and perhaps current) idiot, current foreman of this lame place.");
        tooltips.Add("NPC17", "<size=24><b>Apothecary Anne</b></size>\nShe is a wizard with potions and such... but not for free.");
        tooltips.Add("NPC18", "<size=24><b>Alchemist Azeryth</b></size>\nShe excels at changing one thing into another... but she can't change your face, so stop asking.");
        tooltips.Add("NPC19", "<size=24><b>Bazaar Babar</b></size>\nIs it a little bizarre that Bazaar Babar is an elephant?");
        // This is the last NPC key, so NPC21 or higher has no entry and shows the missing-text
        // message.
        tooltips.Add("NPC20", "<size=24><b>Cornholio the Botanist</b></size>\nHe/she/it is sentient corn.  Yeah, I guess that is a thing now.");

        //OMG Large Mullets button hover info
        tooltips.Add("Big Mullets Button", "Big mullets!  Big prizes!  I love it!");

        //Worker tips
        tooltips.Add("FortressWorkerTip", "Workers employed here speed up the construction and upgrading of buildings");
        // The *WorkerTip keys are a separate set from the *WorkersImage keys above, so one
        // building can have both a WorkersImage entry and a WorkerTip entry with different texts.
        tooltips.Add("TavernWorkerTip", "Workers employed here slowly increase the chances of rarer heroes showing up");
        tooltips.Add("CartographerWorkerTip", "Workers employed here slowly increase the odds of success in discovering a new map");
        tooltips.Add("AlchemistWorkerTip", "Workers employed here speed up the conversion of resources, but do not affect exchange rates or costs");
        tooltips.Add("ApothecaryWorkerTip", "Workers employed here earn marketplace credits and speed up the distilling and brewing, but do not affect any costs");
        tooltips.Add("BazaarWorkerTip", "Workers employed here earn bazaar XP and speed up store stock and trade reset refreshes");
        tooltips.Add("BlacksmithWorkerTip", "Workers employed here speed up the crafting of equipment - that's it!");
        tooltips.Add("ArtifactWorkerTip", "Workers employed here charge artifacts faster and increase the bonuses artifacts provide slightly");
        // Two literals joined after a double space. This is the only worker tip split across
        // lines.
        tooltips.Add("ExpeditionWorkerTip", "Workers employed here give small bonuses to all 5 upgrades.  " +
            "You can only add or remove them while the team is not on an expedition.");
        tooltips.Add("ResearchWorkerTip", "Workers employed here will increase both the research efficiency and speed of the research team.");
        tooltips.Add("LibraryWorkerTip", "Workers employed here act as librarians and adding them to library will increase study speed slightly for all heroes.");
        tooltips.Add("BlessingWorkerTip", "Workers employed here will cause blessings to last longer and be stronger.  They will also speed up offering resets.");
        tooltips.Add("GardenWorkerTip", "Workers employed here will speed up all activities and increase the number of crops grown slightly.");


        //medium
        tooltips.Add("Upgrade01Info", "Causes the explore window to go 50% faster - activated through the bottom right settings menu on that screen");
        // The Upgrade series ends at 03, so a later number falls back to the missing-text message
        // like any other absent key.
        tooltips.Add("Upgrade02Info", "Mullets, platinum mullets, plus some of each of the six main resources");
        tooltips.Add("Upgrade03Info", "This will happen instantly after purchase - it will be as if you were just offline for that much time and you get the benefits");
    }
}

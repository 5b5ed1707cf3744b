/*
 * Runs the hero roster screen. At startup it loads the saved heroes into party lists and UI slots,
 * and each frame it advances three timers that drive regeneration, countdowns and activity
 * experience. It also redraws whichever hero detail tab is open. Start must run before
 * SetUpOnStartup, because it caches the slot arrays and creates the party list that SetUpOnStartup
 * fills. The shared state is selectedHero and currentPanel: switching tabs sets currentPanel,
 * RefreshCurrentPanel dispatches on it, and CloseHeroDetails clears both. Changing a hero's
 * activity moves them between Party objects, then asks the matching game system to recompute its
 * bonuses.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using System.Text;

public class HeroManager : MonoBehaviour
{
    /// <summary>
    /// Seconds of running game time since the short tick last fired; Update adds Time.deltaTime
    /// only while GM.gameIsRunning and resets it to 0 once it reaches tickPeriod.
    /// </summary>
    public float tickTime;
    public float longTickTime;
    public float superLongTickTime;
    /// <summary>
    /// Tick lengths in seconds. Every 0.25 s, regeneration, cooldowns and status effects run; every
    /// 1 s, panel refresh, countdowns, resurrection and buff expiry run; every 60 s, activity
    /// experience is granted.
    /// </summary>
    private readonly float tickPeriod = 0.25f;
    private readonly float longTickPeriod = 1f;
    private readonly float superLongTickPeriod = 60f;
    /// <summary>
    /// One Party per activity. It is created empty in Start and filled by BuildParties during
    /// SetUpOnStartup.
    /// </summary>
    public List<Party> parties;
    /// <summary>
    /// The heroSlots feature; its level is how many hero slots SetUpOnStartup shows as usable,
    /// filled or empty.
    /// </summary>
    public GameFeature maxHeroes;
    /// <summary>
    /// SetUpOnStartup resets this to 20 on every call, so a value set in the inspector does not
    /// survive startup.
    /// </summary>
    public int maxAllowedHeroes = 20; //used to hide hero slots on the panel, if more slots are needed on the screen for more heroes this variable must change and the screen resized/elements moved
    public BuildingUpgrade actyExpUpgrade;
    /// <summary>
    /// The hero whose details are open, or null while the list view is shown. Most detail methods
    /// below read it without a null check, so they must only run while a hero is selected.
    /// </summary>
    public Hero selectedHero;
    public Image deadHeroesMenuIcon;


    public Transform heroPanel;
    /// <summary>
    /// Cached from heroPanel's children in Start, in hierarchy order. After SetUpOnStartup, slot i
    /// shows GM.player.heroes[i], which is what the index-based swap and browse methods rely on.
    /// </summary>
    HeroManagerSlot[] heroSlots;

    public Transform NPCPanel;
    /// <summary>
    /// Buttons found under NPCPanel in hierarchy order. DisplayNPCs addresses them by fixed
    /// position 0 to 19, so the panel needs at least twenty buttons arranged in that order.
    /// </summary>
    Button[] NPCslots;

    public Image GoToTavernButton;


    [Header("External Scripts")]
    public GameManager GM;
    public Menu menu;
    public TalentManager talentManager;
    public ClassManager classManager;
    public Slider classProgressBar;

    [Header("Hero Details Panels")]
    public GameObject currentPanel;
    public GameObject heroDetails;
    public GameObject overviewPanel;
    public GameObject activityPanel;
    public GameObject equipmentPanel;
    public Button activityButton;
    public GameObject classPanel;
    public Button classButton;
    public GameObject skillsPanel;
    public Button skillsButton;
    public GameObject talentsPanel;
    public Button talentsButton;
    public GameObject customizePanel;

    [Header("Game Objects")]
    public Image heroMenuButton;
    public TMP_Dropdown drop;
    public Button fireButton;
    public TextMeshProUGUI heroNameText;
    public Image heroRarity;
    public Image heroImage;
    public Image heroActivity;
    public Image heroClass;
    public Image heroClassFrame;
    public Image detailsDeadImage;

    public TextMeshProUGUI classLevelText;
    public TextMeshProUGUI heroLevelText;
    public TextMeshProUGUI hiredText;
    public Slider heroExpBar;
    public TextMeshProUGUI heroExpBarText;
    public Slider heroHPBar;
    public TextMeshProUGUI hpBarText;
    public Slider heroAPBar;
    public TextMeshProUGUI apBarText;
    public Slider classXPBar;

    [Header("Hero Stats")]
    public TextMeshProUGUI heroBaseAttText;
    public TextMeshProUGUI heroAttText;
    public TextMeshProUGUI heroBaseDefText;
    public TextMeshProUGUI heroDefText;
    public TextMeshProUGUI heroBaseMdefText;
    public TextMeshProUGUI heroMdefText;
    public TextMeshProUGUI heroBaseIntelText;
    public TextMeshProUGUI heroIntelText;
    public TextMeshProUGUI heroBaseAgiText;
    public TextMeshProUGUI heroAgiText;
    public TextMeshProUGUI heroBasePerText;
    public TextMeshProUGUI heroPerText;
    public TextMeshProUGUI heroBaseLuckText;
    public TextMeshProUGUI heroLuckText;
    public TextMeshProUGUI heroBaseAptText;
    public TextMeshProUGUI heroAptText;
    public TextMeshProUGUI heroBaseMulText;
    public TextMeshProUGUI heroMulText;

    public Image newAvatar;


    [Header("Hero Details Panel")]
    public Text heroNameTextInput;
    public TextMeshProUGUI heroDetailsStatsText;
    public Image lockedImage;
    public Image classHeaderImage;
    public Image activityHeaderImage;
    public Slider activityXPBar;
    public TextMeshProUGUI activityLevelText;
    public Image curClassPassive;
    public Image curHeroPassive;

    [Header("Activity Hero Details Tab")]
    public ActivityBox[] activityBoxes;
    public Transform activityBoxContainer;

    [Header("Cached Sprites")]
    public Sprite lockedIcon;
    public Sprite unlockedIcon;

    [Header("Threshold Sliders")]
    public Slider HPThresholdSlider;
    public TextMeshProUGUI HPThresholdText;
    public Slider APThresholdSlider;
    public TextMeshProUGUI APThresholdText;
    public Slider saveApBossSlider;
    public TextMeshProUGUI saveApBossText;
    public TextMeshProUGUI heroIdText;

    public void Start()
    {
        // GetComponentsInChildren without includeInactive skips children that are inactive at this
        // moment, so slots that are hidden when Start runs would not be indexed.
        heroSlots = heroPanel.GetComponentsInChildren<HeroManagerSlot>();
        activityBoxes = activityBoxContainer.GetComponentsInChildren<ActivityBox>();
        NPCslots = NPCPanel.GetComponentsInChildren<Button>();

        // The list starts empty here; SetUpOnStartup calls BuildParties to add the parties, so
        // that call has to come after Start.
        parties = new List<Party>();
    }

    public void SetUpOnStartup()
    {
        // Rebuilds the roster view and hero state from GM.player.heroes. It is also called again
        // by FireHero after the roster changes.
        maxHeroes = GM.player.GetFeature(Feature.heroSlots);
        maxAllowedHeroes = 20;

        BuildParties();
        actyExpUpgrade = GM.player.GetBuilding(55).GetBuildingUpgrade(2);

        int i = 0;

        foreach (Hero hero in GM.player.heroes)
        {
            // An id below 1 is treated as unassigned and takes the counter value directly. For
            // example, with nextHeroID at 7, two heroes with id 0 get 7 and 8, and the counter
            // ends at 9. Unlike GetUniqueHeroID, no clash check is made here.
            if (hero.id < 1)
            {
                hero.id = GM.player.nextHeroID;
                GM.player.nextHeroID++;
            }

            // Six AddCombatSkillSlot calls are made for each hero on every pass through this
            // method, including the repeat pass triggered by FireHero.
            for (int j = 0; j < 6; j++)
            {
                hero.AddCombatSkillSlot();
            }
            AddHeroToParty(hero);
            // Class, equipped skills, talents, activity list and books are rebuilt before the
            // stats are recalculated further down, so the modified stats reflect them.
            hero.SetClass(hero.currentClass.id, GM);
            hero.ReloadEquippedSkills();
            hero.InitializeTalents(GM);
            hero.BuildActivityList();
            hero.ValidateBookList(GM.libraryManager);

            // Uses slot i for hero i, so the roster must not hold more heroes than heroSlots has
            // entries, or this index throws.
            heroSlots[i].gameObject.SetActive(true);
            heroSlots[i].LoadHero(hero);

            // The final hero has no next neighbour for SwapHeroesInList to exchange with, so its
            // slot's swap button is disabled.
            if (i == GM.player.heroes.Count - 1)
            {
                heroSlots[i].DisableSwapButton();
            }
            i++;

            hero.UpdateModifiedStats(GM);
            hero.SetInitialCastChances();

            //check for an updated cinnamoroll to change broken old saves and randomize new ones
            Skill cinna = hero.GetSkill(6);
            if (cinna != null)
            {
                // A learned skill 6 with zero experience needed for its next level counts as a
                // broken save. It is dropped and relearned from the skill database's data for id
                // 6.
                if (cinna.expForNextLevel == 0)
                {
                    hero.skills.Remove(cinna);
                    SkillData default_skill = GM.skillDB.GetSkillData(6);
                    hero.LearnSkill(default_skill);
                }
            }
            // A hero whose passive was never assigned gets a freshly generated one, based on its
            // rarity.
            if(hero.passiveAbility.passiveType == HeroPassiveType.unassigned)
            {
                hero.passiveAbility.GenerateNewPassive(hero.heroRarity);
            }
        }

        // Example: 3 heroes, maxHeroes.level 5 and maxAllowedHeroes 20 give filled slots 0–2,
        // empty visible slots 3–4, and hidden slots 5–19. heroSlots needs at least max(level, 20)
        // entries for both loops.
        for (int j = GM.player.heroes.Count; j < maxHeroes.level; j++)
        {
            heroSlots[j].gameObject.SetActive(true);
            heroSlots[j].ClearSlot();
        }

        for (int j = maxHeroes.level; j < maxAllowedHeroes; j++)
        {
            heroSlots[j].gameObject.SetActive(false);
        }

        DisplayNPCs();

        // Startup and rebuilds end on the list view with no hero selected.
        CloseHeroDetails();
    }

    public void Update()
    {
        if (GM.gameIsRunning)
        {
            // Time only piles up while the game runs, so pausing freezes every tick below.
            tickTime += Time.deltaTime;
            longTickTime += Time.deltaTime;
            superLongTickTime += Time.deltaTime;
        }

        // Each tick hands over the full accumulated time rather than the fixed period. A 0.4 s
        // frame therefore passes 0.4 s of regeneration, not 0.25 s.
        if (tickTime >= tickPeriod)
        {
            foreach (Hero hero in GM.player.heroes)
            {
                //heroes regenerate faster while not out on a map
                float regenMultiplier = 1f;
                // Example: a 0.25 s tick outside a map passes 2.5 s to the HP and AP regeneration
                // calls. Cooldowns and status effects still get the unscaled 0.25 s.
                if (!GM.exploreManager.inMap)
                {
                    regenMultiplier = 10f;
                }
                hero.HpRegenTick(tickTime * regenMultiplier, GM);
                hero.ApRegeneration(tickTime * regenMultiplier, GM);
                hero.CooldownSkills(tickTime);
                hero.StatusEffectTick(GM.exploreUI, tickTime, GM);
            }
            tickTime = 0;
        }

        if (longTickTime >= longTickPeriod)
        {
            // Once a second on the heroes tab, either the open detail tab is redrawn (without
            // fresh-load resets) or the hero list is refreshed.
            if (GM.currentTab == GM.heroesGroup && selectedHero != null)
            {
                RefreshCurrentPanel(false);
            }
            if (GM.currentTab == GM.heroesGroup && selectedHero == null)
            {
                UpdateYourHeroesPanel();
            }

            // The menu button is reset to white each second and turned red if any hero is found
            // idle in the loop below.
            heroMenuButton.color = Color.white;
            int deadHeroes = 0;

            if (GM.currentTab == GM.heroesGroup)
            {
                UpdateYourHeroesPanel();
            }

            foreach (Hero hero in GM.player.heroes)
            {
                hero.AdjustCountdowns(longTickTime);

                if (hero.activity == Activities.idle)
                {
                    heroMenuButton.color = Color.red;
                }

                // Each time a hero's rezResetClock has run down, the hero's rezCount drops by one
                // and the clock restarts, so it falls by at most one per second.
                if (hero.rezCount > 0 && hero.rezResetClock <= 0)
                {
                    hero.rezCount--;
                    hero.ResetRezClock();
                }

                // A dead hero's rezTimer counts down by the elapsed seconds, and Ressurect is
                // called once it reaches zero or below.
                if (hero.status == CombatStatus.dead)
                {
                    deadHeroes++;
                    hero.rezTimer -= longTickTime;
                    if (hero.rezTimer <= 0)
                    {
                        hero.Ressurect(GM.exploreUI, 9999999999d);
                    }
                }

                // deadHeroes accumulates across the loop, so after any earlier hero is found dead
                // the icon stays shown for the rest of this pass. With no heroes the loop body
                // never runs and the icon keeps its last state.
                if (deadHeroes > 0)
                {
                    deadHeroesMenuIcon.gameObject.SetActive(true);
                }
                else
                {
                    deadHeroesMenuIcon.gameObject.SetActive(false);
                }

                // Removal is deferred until after the foreach, because changing hero.buffs while
                // enumerating it would throw. One expired buff is removed per hero per second: the
                // last one found in list order.
                Buff expiredBuff = null;
                foreach (Buff buff in hero.buffs)
                {
                    buff.DecrementTime(longTickTime);
                    if (buff.buffDuration <= 0)
                    {
                        expiredBuff = buff;
                    }
                }

                if (expiredBuff != null)
                {
                    hero.buffs.Remove(expiredBuff);
                    // When the removed buff raised max AP or max HP, GetEffectiveStat is called on
                    // that stat once the buff is gone.
                    if (expiredBuff.buff == GlobalModTypes.maxAP)
                    {
                        hero.GetEffectiveStat(Stats.maxAP, GM);
                    }
                    else if (expiredBuff.buff == GlobalModTypes.maxHP)
                    {
                        hero.GetEffectiveStat(Stats.maxHP, GM);
                    }
                }
            }
            longTickTime = 0;
        }

        if (superLongTickTime >= superLongTickPeriod)
        {
            foreach (Hero hero in GM.player.heroes)
            {
                // Every 60 seconds each hero earns activity experience for the full elapsed time.
                // Ooze collectors also run their collection step with that same duration.
                hero.GainActivityExp(hero.activity, superLongTickTime, GM);
                if (hero.activity == Activities.oozeCollecting)
                {
                    hero.GetActivityProgress(Activities.oozeCollecting).OozeCollecting(GM, hero, superLongTickTime);
                }
            }
            superLongTickTime = 0;
        }
    }

    public void ActivateScreen()
    {
        // Hint 5 appears at most once, and only after the equipment feature is unlocked. It is
        // marked complete as it is shown.
        Hint hint = GM.player.GetHint(5);
        if (!hint.completed)
        {
            if (GM.player.GetFeature(Feature.equipment).unlocked)
            {
                GM.GenerateHintBox(ArrowDirection.upLeft, -99, 0, "Click your hero's picture to see their details panel");
                hint.CompleteHint();
            }
        }

        // The tavern shortcut is visible only once building 10 has a level above zero.
        if (GM.player.GetBuilding(10).level > 0)
        {
            GoToTavernButton.gameObject.SetActive(true);
        }

        if (GM.player.GetBuilding(10).level <= 0)
        {
            GoToTavernButton.gameObject.SetActive(false);
        }
    }

    public void AddHeroToParty(Hero hero)
    {
        // Members are only added while the party has fewer than 5. A sixth hero with the same
        // activity keeps that activity but is left out of the party's member list.
        Party partyToAddTo = GetParty(hero.activity);
        if (partyToAddTo == null)
        {
            partyToAddTo = new Party(hero.activity);
        }
        if (partyToAddTo.GetPartySize() < 5)
        {
            partyToAddTo.AddPartyMember(hero);
        }

    }

    public void AdjustAllThreshold(string which)
    {
        // Any string other than "HP" or "AP" falls through to the boss AP setting. Whichever
        // branch runs writes the slider value to every hero in the roster, not just the selected
        // one.
        if (which == "HP")
        {
            HPThresholdText.text = ( HPThresholdSlider.value * 100).ToString("n0") + "%";
            foreach (Hero hero in GM.player.heroes)
            {
                hero.healThreshold = HPThresholdSlider.value;
            }
            return;
        }
        if (which == "AP")
        {
            APThresholdText.text = (APThresholdSlider.value * 100).ToString("n0") + "%";
            foreach (Hero hero in GM.player.heroes)
            {
                hero.restoreAPThreshold = APThresholdSlider.value;
            }
            return;
        }
        saveApBossText.text = (saveApBossSlider.value * 100).ToString("n0") + "%";
        foreach (Hero hero in GM.player.heroes)
        {
            hero.saveApForBoss = saveApBossSlider.value;
        }
    }

    /// <summary>
    /// Same as AdjustAllThreshold, but it changes only selectedHero, which must be non-null. Any
    /// string other than "HP" or "AP" sets the boss AP reserve.
    /// </summary>
    public void AdjustThreshold(string which)
    {
        if (which == "HP")
        {
            selectedHero.healThreshold = HPThresholdSlider.value;
            HPThresholdText.text = (HPThresholdSlider.value * 100).ToString("n0") + "%";
            return;
        }
        if (which == "AP")
        {
            selectedHero.restoreAPThreshold = APThresholdSlider.value;
            APThresholdText.text = (APThresholdSlider.value * 100).ToString("n0") + "%";
            return;
        }
        selectedHero.saveApForBoss = saveApBossSlider.value;
        saveApBossText.text = (saveApBossSlider.value * 100).ToString("n0") + "%";
    }

    public void BuildParties()
    {
        // Adds one Party for each Activities value that has no party yet. Repeated calls therefore
        // add no duplicates.
        foreach (Activities activity in Enum.GetValues(typeof(Activities)))
        {
            if (!parties.Exists(party => party.activity == activity))
                parties.Add(new Party(activity));
        }
    }

    public void ChangeAvatar()
    {
        
        // int.Parse throws if the preview sprite's name is not a whole number. This holds for
        // sprites set by GenerateRandomNewAvatar, which loads them from numeric paths under
        // Avatars. GameObject.Find only finds active objects, so the preview must be on screen.
        Image changeAvatarImage = GameObject.Find("ChangeAvatarImage").GetComponent<Image>();
        selectedHero.ChangeAvatar(int.Parse(changeAvatarImage.sprite.name), false);
        GameObject.Find("Hero Detail Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("Avatars/" + (selectedHero.avatar).ToString());

        // The new avatar also has to appear in the roster slot, so the list is refreshed.
        UpdateYourHeroesPanel();

        //exploring heroes also show their avatar in the battle slots and map hero boxes
        if (selectedHero.activity == Activities.explore)
        {
            BattleSlot slot = selectedHero.GetBattleSlot(GM.exploreUI);
            slot.SetCharImage();
            GM.mapSelectionMgr.UpdateHeroBoxes();
        }


    }

    public void ChangeHeroDetails(int direction)
    {
        // direction 1 steps forward, and any other value steps back, wrapping at both ends. With 4
        // heroes, index 3 forward gives slot 0, and index 0 back gives slot 3.
        // FindHeroManagerSlotIndex returns 0 for a hero it cannot find, so browsing then starts
        // from slot 0.
        int index = FindHeroManagerSlotIndex(selectedHero);
        if (direction == 1)
        {
            if (index < GM.player.heroes.Count - 1)
            {
                selectedHero = heroSlots[index + 1].hero;
            }
            else
            {
                selectedHero = heroSlots[0].hero;
            }
        }
        else
        {
            if (index > 0)
            {
                selectedHero = heroSlots[index - 1].hero;
            }
            else
            {
                selectedHero = heroSlots[GM.player.heroes.Count - 1].hero;
            }
        }

        RefreshCurrentPanel(true);        
    }

    public void ChangeHeroName()
    {
        // Blank names are rejected with a pop-up, and so are names that exactly match any current
        // hero, the selected hero included. The string comparison is ordinal and case-sensitive.
        if (heroNameTextInput.text == "")
        {
            GM.PopUpBox(RandomGenerators.GetRejection() + " You have to enter something, dingus!", 3, GM.heroesGroup);
            return;
        }

        bool sameName = false;

        foreach (Hero hero in GM.player.heroes)
        {
            if (hero.name == heroNameTextInput.text)
            {
                sameName = true;
            }
        }

        if (sameName) GM.PopUpBox(RandomGenerators.GetRejection() + " You already have a hero with that name!", 3, GM.heroesGroup);
        else
        {
            selectedHero.name = heroNameTextInput.text;
            // The header text object is looked up by name each time, so it must be active under
            // that exact name.
            GameObject.Find("Hero Name").GetComponent<TextMeshProUGUI>().text = selectedHero.name;
        }

    }

    /// <summary>
    /// Returns true when no hero in GM.player.heroes has this id. Heroes in availableHeroes are not
    /// checked.
    /// </summary>
    public bool CheckForUniqueHeroID(int id)
    {
        foreach (Hero hero in GM.player.heroes)
        {
            if (hero.id == id)
            {
                return false;
            }
        }
        return true;
    }

    public void CloseHeroDetails()
    {
        // Hides the details container and all seven tabs. Clearing selectedHero afterwards makes
        // UpdateHeroDetails and UpdateHeroDetailsHeader return early until another hero is picked.
        CustomFunctions.HideObject(heroDetails, .5f);
        CustomFunctions.HideObject(overviewPanel, .5f);
        CustomFunctions.HideObject(activityPanel, .5f);
        CustomFunctions.HideObject(equipmentPanel, .5f);
        CustomFunctions.HideObject(classPanel, .5f);
        CustomFunctions.HideObject(skillsPanel, .5f);
        CustomFunctions.HideObject(talentsPanel, .5f);
        CustomFunctions.HideObject(customizePanel, .5f);

        selectedHero = null;
        currentPanel = null;
    }

    public void DisplayNPCs()
    {
        // Resetting the count first lets this run repeatedly without overcounting. Each of the
        // twenty checks below adds one when its condition is unlocked.
        GM.overviewManager.NPCsUnlocked = 0;
        // x advances after every check whether the slot is shown or not, so each NPC keeps a fixed
        // button position and a hidden one never shifts the later ones.
        int x = 0;
        if (GM.player.GetFeature(Feature.fortress).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetPlotProgress(7).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetPlotProgress(27).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if ( GM.player.GetPlotProgress(10).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetPlotProgress(39).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetPlotProgress(49).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetPlotProgress(40).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetFeature(Feature.apothecary).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetFeature(Feature.bazaar).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetPlotProgress(9).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetPlotProgress(11).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;
        
        if (GM.player.GetPlotProgress(12).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetPlotProgress(31).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetPlotProgress(24).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetFeature(Feature.library).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;

        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetFeature(Feature.garden).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        // The last four positions follow foreman ids 1 to 4 in order.
        if (GM.player.GetForeman(1).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetForeman(2).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetForeman(3).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;

        if (GM.player.GetForeman(4).unlocked )
        {
            NPCslots[x].gameObject.SetActive(true);
            GM.overviewManager.NPCsUnlocked += 1;
        }
        else { NPCslots[x].gameObject.SetActive(false); }
        x++;
    }

    /// <summary>
    /// Linear search by reference over the cached slots. A result of 0 means either the first slot
    /// or no match, and the two cannot be told apart.
    /// </summary>
    public int FindHeroManagerSlotIndex(Hero hero)
    {
        int index = 0;
        foreach (HeroManagerSlot slot in heroSlots)
        {
            if (slot.hero == hero)
            {
                return index;
            }
            index++;
        }
        return 0;
    }

    public void FireHero()
    {
        // A hero is removed from their party and the roster and returned to the hire pool.
        // UpdateHeroDetails keeps the fire button disabled for the only hero, for any non-idle
        // hero and for a locked hero.
        GetParty(selectedHero.activity).RemovePartyMember(selectedHero);
        GM.player.availableHeroes.Add(selectedHero);
        GM.player.heroes.Remove(selectedHero);
        GM.PopUpBox("You fired " + selectedHero.name + "! They've gone back into the available pool for hiring.", 3, GM.heroesGroup);
        GM.tavern.UpdateHeroesAvailableForHirePanel();
        // Rebuilding through SetUpOnStartup reloads every slot so the remaining heroes close the
        // gap. It also ends with CloseHeroDetails, which clears selectedHero.
        SetUpOnStartup();
    }

    public void GenerateNewHeroID()
    {
        // Gives the selected hero the next id not used by any hero in the roster, and advances the
        // shared counter.
        selectedHero.id = GetUniqueHeroID();
    }

    public void GenerateRandomNewAvatar()
    {
        Image changeAvatarImage = GameObject.Find("ChangeAvatarImage").GetComponent<Image>();
        // Random.Range with int arguments excludes the upper bound, so this picks avatar 1 to 73.
        // Only the preview image changes; ChangeAvatar applies it to the hero.
        Sprite avatarSprite = UnityEngine.Resources.Load<Sprite>("Avatars/" + UnityEngine.Random.Range(1, 74).ToString());
        changeAvatarImage.sprite = avatarSprite;
    }

    /// <summary>
    /// Returns the first hero with this exact name, or null when none matches.
    /// </summary>
    public Hero GetHeroFromName(string name)
    {
        foreach (Hero hero in GM.player.heroes)
        {
            if (hero.name == name)
            {
                return hero;
            }
        }
        return null;
    }
    /// <summary>
    /// Starts from the stored counter and steps past any id already taken. With nextHeroID 5 and
    /// heroes holding 5 and 6, it returns 7 and stores 8.
    /// </summary>
    public int GetUniqueHeroID()
    {
        int next = GM.player.nextHeroID;
        bool isUnique = false;
        while (!isUnique)
        {
            isUnique = CheckForUniqueHeroID(next);
            if (!isUnique)
            {
                next++;
            }
        }
        GM.player.nextHeroID = next + 1;
        return next;
    }

    public Party GetParty(Activities activity)
    {
        // When no stored party matches, a new Party for that activity is returned, so callers
        // always get a non-null value.
        Party foundParty = parties.Find(delegate (Party party)
        {
            return party.activity == activity;
        });

        if (foundParty == null)
        {
            foundParty = new Party(activity);
        }

        return foundParty;
    }

    public void LockUnlockHero()
    {
        // UpdateHeroDetails swaps the lock icon and disables the fire button while the hero is
        // locked.
        selectedHero.locked = !selectedHero.locked;
        UpdateHeroDetails();
    }

    public void RandomHeroName()
    {
        // No duplicate-name check is made here, unlike ChangeHeroName.
        selectedHero.GenerateRandomName(GM, false);
        UpdateHeroDetails();
    }

    public void RebuildExploreHeroOrder()
    {
        // The explore party is emptied and refilled in roster order, so its order follows
        // GM.player.heroes, for example after SwapHeroesInList. The battle slots are then rebuilt
        // from it.
        Party party = GetParty(Activities.explore);
        party.heroes.Clear();

        foreach (Hero hero in GM.player.heroes)
        {
            if (hero.activity == Activities.explore)
            {
                party.AddPartyMember(hero);
            }
        }
        GM.exploreUI.PopulateHeroSlots();
    }

    public void RefreshCurrentPanel(bool freshLoad = false)
    {
        // The header is refreshed first for any tab; it returns at once when no hero is selected.
        UpdateHeroDetailsHeader();

        // freshLoad is true when a tab is opened or a different hero is browsed to. It triggers
        // one-time resets such as reopening the inventory, closing skill details or deselecting a
        // talent. The once-a-second refresh passes false, so those resets are left alone.
        if (currentPanel == null)
        {
            UpdateYourHeroesPanel();
            return;
        }

        if (currentPanel == overviewPanel)
        {
            UpdateHeroDetails();
            return;
        }
        if (currentPanel == activityPanel)
        {
            UpdateActivityPanel();
            return;
        }
        if (currentPanel == equipmentPanel)
        {
            GM.inventoryUI.UpdateUI("equipment");
            if (freshLoad) GM.inventoryScript.ShowInventory(selectedHero);
            return;
        }
        if (currentPanel == classPanel)
        {
            classManager.UpdateClassGrid(freshLoad);
            return;
        }
        if (currentPanel == skillsPanel)
        {
            if(freshLoad) GM.skillManager.CloseSkillDetails();
            GM.skillManager.UpdateSkillsPanel();
            GM.skillManager.UpdateEquippedSkills();
            return;
        }
        if (currentPanel == talentsPanel)
        {
            selectedHero.CalculateTalentPoints(GM);
            talentManager.DisplayTalentGrid(freshLoad);
            if (freshLoad) talentManager.UnselectTalent();
            return;
        }
        if (currentPanel == customizePanel)
        {
            UpdateThresholdDisplay();
            return;
        }
    }

    public bool SetHeroActivity(Activities activity)
    {
        // While the party is inside a map that is not the overworld, a hero can neither leave nor
        // join exploring. Each case returns false with its own pop-up.
        if (selectedHero.activity == Activities.explore)
        {
            if (GM.exploreManager.inMap)
            {
                if (GM.player.curMap.mapType != MapType.overworld)
                {
                    GM.PopUpBox("Heroes cannot leave the exploring party when they're in a dungeon, tunnels, or a special map!", 3, GM.heroesGroup);
                    return false;
                }
            }
        }

        if(activity == Activities.explore)
        {
            if (GM.exploreManager.inMap)
            {
                if (GM.player.curMap.mapType != MapType.overworld)
                {
                    GM.PopUpBox("Cannot join exploring heroes when they're in a dungeon, tunnels, or special map!", 3, GM.heroesGroup);
                    return false;
                }
            }
        }

        Party currentParty = GetParty(selectedHero.activity);
        Activities prevActivity = selectedHero.activity;
        // The hero leaves their old party before joining the new one. A false result from
        // AddPartyMember is treated as the target being full: the hero goes back to the old party
        // and the activity stays unchanged.
        if (currentParty != null)
        {
            currentParty.RemovePartyMember(selectedHero);
        }
        if (GetParty(activity).AddPartyMember(selectedHero))
        {
            selectedHero.activity = activity;
        }
        else
        {
            if (currentParty != null)
            {
                currentParty.AddPartyMember(selectedHero);
            }
            GM.PopUpBox("That activity party has too many people in it, choose another activity for this hero!", 3, GM.heroesGroup);
            return false;
        }

        // Only the first branch whose activity matches the new or previous one runs. When both
        // activities have a branch, the one listed earlier is the one recomputed.
        if (activity == Activities.explore || prevActivity == Activities.explore)
        {
            GM.exploreUI.PopulateHeroSlots();
            GM.mapSelectionMgr.UpdateHeroBoxes();
        }
        else if(activity == Activities.apothecary || prevActivity == Activities.apothecary)
        {
            GM.apothecaryMgr.ProcessHeroWorkerCreditPay(3600f,  true);
        }
        else if(activity == Activities.blessing || prevActivity == Activities.blessing)
        {
            GM.blessingManager.UpdateBlessingBonuses();
        }
        else if (activity == Activities.artifacts || prevActivity == Activities.artifacts)
        {
            GM.artifactManager.UpdateGlobalArtifactBonuses();
        }
        else if(activity == Activities.expedition || prevActivity == Activities.expedition)
        {
            GM.expeditionManager.UpdateGlobalExpeditionBonuses();
        }
        else if(activity == Activities.research || prevActivity == Activities.research)
        {
            GM.researchManager.UpdateMods();
        }
        else if(activity == Activities.build || prevActivity == Activities.build)
        {
            GM.fortress.CalcOverallBuildSpeedMod(false);
        }
        else if(activity == Activities.gather || prevActivity == Activities.gather)
        {
            GM.fortress.CalcOverallGatherSpeedMod();
        }
        else if(activity == Activities.forge || prevActivity == Activities.forge)
        {
            GM.blacksmithManager.UpdateBlacksmithBonuses();
        }
        else if(activity == Activities.garden || prevActivity == Activities.garden)
        {
            GM.gardenMgr.UpdateBonuses();
        }

        // After a successful change, the details, the roster list and the activity tab are all
        // redrawn, and true is returned.
        UpdateHeroDetails();
        UpdateYourHeroesPanel();
        UpdateActivityPanel();
        return true;
    }

    public void SwapHeroesInList(int lowHero)
    {
        // Swaps the heroes at lowHero and lowHero+1 in both the roster and the slots, so lowHero+1
        // must be below heroes.Count. With 4 heroes and lowHero 2, heroes 2 and 3 trade places,
        // and slot 3, now the last, loses its swap button.
        Hero lowest = GM.player.heroes[lowHero];
        Hero highest = GM.player.heroes[lowHero + 1];

        GM.player.heroes[lowHero] = highest;
        heroSlots[lowHero].LoadHero(highest);
        GM.player.heroes[lowHero + 1] = lowest;
        heroSlots[lowHero + 1].LoadHero(lowest);

        if (lowHero + 1 == GM.player.heroes.Count - 1)
        {
            heroSlots[lowHero + 1].DisableSwapButton();
        }

        // The explore party order is rebuilt from the roster, so swapping two explorers also
        // changes their battle order.
        RebuildExploreHeroOrder();
        GM.mapSelectionMgr.UpdateHeroBoxes();
    }

    public void SwitchHeroDetailsPanel(string whichPanel)
    {
        Hint hint;
        // The previous tab is remembered so it can be hidden after the new one has been refreshed.
        GameObject oldPanel = this.currentPanel;

        //if any if statements execute and show a hint the tutorial box straightening redundant fixed code gets skipped, if not it executes
        bool signalHintBoxMade = false;

        // An unrecognised panel name leaves currentPanel unchanged but still refreshes it.
        switch (whichPanel)
        {
            case "overview":
                currentPanel = overviewPanel;
                hint = GM.player.GetHint(6);
                // Each tab hint shows at most once. Most wait for a prerequisite: overview hint 6
                // needs 5, activity hint 113 needs 112, and equipment hint 7 needs 6. Skills hint
                // 39 has no prerequisite.
                if (!hint.completed)
                {
                    if (GM.player.GetHint(5).completed)
                    {
                        GM.GenerateHintBox(ArrowDirection.up, -91, 80, "Here you can see tons of info about your hero - for now click the Equipment tab");
                        hint.CompleteHint();
                        signalHintBoxMade = true;
                    }
                }
                UpdateHeroDetails();
                break;
            case "activity":
                currentPanel = activityPanel;
                //new hint for activities
                hint = GM.player.GetHint(113);
                if (!hint.completed)
                {
                    if (GM.player.GetHint(112).completed)
                    {
                        GM.GenerateHintBox(ArrowDirection.up, 106, -194, "Here are all the currently available activities - you SHOULD choose Adventuring to give your first hero some help, but it is up to you", "Look\nHere");
                        hint.CompleteHint();
                        signalHintBoxMade = true;
                    }
                }
                break;
            case "equipment":
                currentPanel = equipmentPanel;
                //new hint for equipment
                hint = GM.player.GetHint(7);
                if (!hint.completed)
                {
                    if (GM.player.GetHint(6).completed)
                    {
                        GM.GenerateHintBox(ArrowDirection.right, 31, 23, "Now click the Boxers once to compare it to what you are currently wearing, and a second time to equip them");
                        hint.CompleteHint();
                        signalHintBoxMade = true;
                    }
                }
                break;
            case "class":
                currentPanel = classPanel;
                //no hints for now
                break;
            case "skills":
                currentPanel = skillsPanel;
                //new hint for skills
                hint = GM.player.GetHint(39);
                if (!hint.completed)
                {
                    GM.GenerateHintBox(ArrowDirection.upLeft, -42, -79, "This is the default skill.  Each class has its own default skill that is automatically equipped at class level 2.  You can click on any skill to see more details about it.", "Look\nHere", 114);
                    hint.CompleteHint();
                    signalHintBoxMade = true;
                }
                break;
            case "talents":
                currentPanel = talentsPanel;
                //no hints for now
                break;
            case "customize":
                currentPanel = customizePanel;
                //no hints for now
                break;
        }
        //if no hint above was shown, fall back to the activity panel and hero skills hints

        if (!signalHintBoxMade)
        {
            // Hint 112 waits for hint 110. Hint 38 is offered only after 112 is complete, so at
            // most one of the two appears per tab switch.
            hint = GM.player.GetHint(112);
            if (!hint.completed)
            {
                if (GM.player.GetHint(110).completed)
                {
                    GM.GenerateHintBox(ArrowDirection.up, -96, 86, "Click the activity button to access the panel - you could also click the hero's activity icon to the right of their picture", "Click\nHere");
                    hint.CompleteHint();
                }
            }
            else
            {
                hint = GM.player.GetHint(38);
                if (!hint.completed)
                {
                    GM.GenerateHintBox(ArrowDirection.up, 148, 59, "Now that you have access to skills, click the 'Skills' button to go that panel and see your hero's skills", "Click\nHere");
                    hint.CompleteHint();
                }
            }
        }

        RefreshCurrentPanel(true);

        // Hiding before showing matters when the same tab is chosen again: oldPanel and
        // currentPanel are then one object, and it ends visible.
        if (oldPanel != null)
        {
            CustomFunctions.HideObject(oldPanel, 0);
        }

        if (currentPanel != null)
        {
            CustomFunctions.ShowObject(currentPanel, 0);
        }
    }

    public void SwitchToHireHeroesPanel()
    {
        // Switches to the fortress tab first, then opens the tavern panel inside it.
        GM.ChangeTabs(GM.fortressGroup);
        GM.tavern.ShowTavernPanel();
    }

    public void UpdateActivityPanel()
    {
        int i = 0;
        // Boxes fill from index 0 in activityProgress order. An activity gets a box only when its
        // required feature exists and is unlocked. Ooze collecting also needs wave 7 of infinity
        // portal 1. Anything tied to the gather feature also needs building 1 at level 1 or
        // higher.
        foreach (Activity activity in GM.heroManager.selectedHero.activityProgress)
        {
            Feature reqFeature = activity.GetRequiredFeatureForActivity();
            GameFeature feature = GM.player.GetFeature(reqFeature);
            if (feature != null)
            {
                if (feature.unlocked)
                {
                    if (activity.activity != Activities.oozeCollecting || GM.mapDB.FindInfinityPortal(1).highestWaveCompleted >= 7)
                    {
                        if (feature.type != Feature.gather || GM.player.GetBuilding(1).level >= 1)
                        {
                            activityBoxes[i].gameObject.SetActive(true);
                            activityBoxes[i].LoadActivity(activity, GM);
                            // Tooltips are keyed by object name, so each box's infoBox needs a
                            // distinct name or the entries overwrite each other.
                            GM.tooltipPopup.tooltips[activityBoxes[i].infoBox.name] = activity.ShowTooltip(false);
                            i++;
                        }
                    }
                }
            }
        }
        // Boxes past the last shown activity are hidden. The number of shown activities must not
        // exceed activityBoxes.Length.
        for (int j = i; j < activityBoxes.Length; j++)
        {
            activityBoxes[j].gameObject.SetActive(false);
        }

        foreach (ActivityBox box in activityBoxes)
        {
            // Marking stops at the first box that has never been loaded with an activity.
            if (box.activity == null)
            {
                break;
            }
            if (box.activity.activity == GM.heroManager.selectedHero.activity)
            {
                box.ShowAsCurrentActivity();
            }
            else
            {
                box.SetAsNotCurrentActivity();
            }
        }
    }

    public void UpdateHeroDetails()
    {
        // Nothing is drawn for a missing selection, a level-0 hero or an empty roster.
        if (selectedHero == null || selectedHero.level == 0)
        {
            return;
        }
        if (GM.player.heroes.Count == 0)
        {
            return;
        }

        // Fire starts enabled only when there is more than one hero, then is turned off for a
        // non-idle or locked hero. With 3 heroes, idle but locked, it ends disabled.
        if (GM.player.heroes.Count == 1)
        {
            fireButton.interactable = false;
        }
        else fireButton.interactable = true;

        if (selectedHero.activity != Activities.idle)
        {
            fireButton.interactable = false;
        }

        if (selectedHero.locked)
        {
            lockedImage.sprite = lockedIcon;
            fireButton.interactable = false;
        }
        else lockedImage.sprite = unlockedIcon;

        CustomFunctions.ShowObject(heroDetails, .5f);

        Sprite heroActivitySprite = UnityEngine.Resources.Load<Sprite>("Icons/Activities/" + selectedHero.activity.ToString());
        string heroActivityTooltipText = selectedHero.GetActivityProgress(selectedHero.activity).ShowTooltip(true);
        heroActivity.sprite = heroActivitySprite;
        GM.tooltipPopup.tooltips[heroActivity.name] = heroActivityTooltipText;

        curHeroPassive.sprite = UnityEngine.Resources.Load<Sprite>("Icons/Passives/" + selectedHero.passiveAbility.passiveType.ToString());
        GM.tooltipPopup.tooltips[curHeroPassive.name] = selectedHero.passiveAbility.GenerateTooltipDisplayString();

        ClassData data = ClassDatabase.GetClass(selectedHero.currentClass.id);

        //handle the hero class
        Sprite heroClassSprite = UnityEngine.Resources.Load<Sprite>("Icons/Classes/" + selectedHero.currentClass.id.ToString());
        heroClass.sprite = heroClassSprite;
        GM.tooltipPopup.tooltips[heroClass.name] = "<size=28>" + data.className + "</size>\n(The hero's current class.)\nClick to change" ;

        //handle the class passive display
        curClassPassive.sprite = UnityEngine.Resources.Load<Sprite>("Icons/Classes/Passives/" + selectedHero.currentClass.id.ToString());
        GM.tooltipPopup.tooltips[curClassPassive.name] = "<size=28>" + data.passiveName + "</size>\n" + data.passiveDesc;

        //handle the class xp bar display
        classProgressBar.value = (float)selectedHero.currentClass.exp / (float)selectedHero.currentClass.expNext;
        classLevelText.text = (selectedHero.currentClass.level).ToString("n0");

        // A dead hero's activity and class buttons are made non-interactive, so neither can be
        // changed until the hero is resurrected.
        if (selectedHero.status == CombatStatus.dead)
        {
            detailsDeadImage.enabled = true;
            heroActivity.GetComponent<Button>().interactable = false;
            heroClassFrame.GetComponent<Button>().interactable = false;
        }
        else
        {
            detailsDeadImage.enabled = false;
            heroActivity.GetComponent<Button>().interactable = true;
            heroClassFrame.GetComponent<Button>().interactable = true;
        }

        String timeSinceHire = DisplayConversions.FormatTime_D_H_M_S(selectedHero.heroAge, 2);
        hiredText.text = "Hired " + timeSinceHire + " ago";

        Stat stat = selectedHero.GetStat(Stats.maxHP);
        heroHPBar.value = stat.CurrentPercentage();
        hpBarText.text = stat.amountLeft.ToString("n0") + " / " + stat.calculatedValue.ToString("n0");

        stat = selectedHero.GetStat(Stats.maxAP);
        heroAPBar.value = stat.CurrentPercentage();
        apBarText.text = stat.amountLeft.ToString("n0") + " / " + stat.calculatedValue.ToString("n0");

        float percentToNextClassLevel = CustomFunctions.PercentToNextLevel(selectedHero.currentClass.expLast, selectedHero.currentClass.expNext, selectedHero.currentClass.exp);
        classXPBar.value = percentToNextClassLevel;

        Activity act = selectedHero.GetActivityProgress(selectedHero.activity);
        float percentToNextActyLevel = CustomFunctions.PercentToNextLevel(act.expLast, act.expNext, act.exp);
        activityXPBar.value = percentToNextActyLevel;
        activityLevelText.text = act.level.ToString("n0");

        stat = selectedHero.GetStat(Stats.attack);
        heroBaseAttText.text = stat.baseValue.ToString("n0");
        heroAttText.text = stat.calculatedValue.ToString("n0");

        stat = selectedHero.GetStat(Stats.defense);
        heroBaseDefText.text = stat.baseValue.ToString("n0");
        heroDefText.text = stat.calculatedValue.ToString("n0");

        // Stats.spirit fills the Mdef text fields. Each stat row shows its base value beside its
        // calculated value.
        stat = selectedHero.GetStat(Stats.spirit);
        heroBaseMdefText.text = stat.baseValue.ToString("n0");
        heroMdefText.text = stat.calculatedValue.ToString("n0");

        stat = selectedHero.GetStat(Stats.intelligence);
        heroBaseIntelText.text = stat.baseValue.ToString("n0");
        heroIntelText.text = stat.calculatedValue.ToString("n0");

        stat = selectedHero.GetStat(Stats.agility);
        heroBaseAgiText.text = stat.baseValue.ToString("n0");
        heroAgiText.text = stat.calculatedValue.ToString("n0");

        stat = selectedHero.GetStat(Stats.perception);
        heroBasePerText.text = stat.baseValue.ToString("n0");
        heroPerText.text = stat.calculatedValue.ToString("n0");

        stat = selectedHero.GetStat(Stats.luck);
        heroBaseLuckText.text = stat.baseValue.ToString("n0");
        heroLuckText.text = stat.calculatedValue.ToString("n0");

        stat = selectedHero.GetStat(Stats.aptitude);
        heroBaseAptText.text = stat.baseValue.ToString("n0");
        heroAptText.text = stat.calculatedValue.ToString("n0");

        stat = selectedHero.GetStat(Stats.mulletude);
        heroBaseMulText.text = stat.baseValue.ToString("n0");
        heroMulText.text = stat.calculatedValue.ToString("n0");

        UpdateHeroStatsDetails();

    }

    public void UpdateHeroDetailsHeader()
    {
        if (selectedHero == null)
        {
            return;
        }

        // Each tab button appears only when its feature is unlocked. Overview, equipment and
        // customize have no such check.
        if (GM.player.GetFeature(Feature.activities).unlocked) activityButton.gameObject.SetActive(true);
        else activityButton.gameObject.SetActive(false);
        if (GM.player.GetFeature(Feature.classes).unlocked) classButton.gameObject.SetActive(true);
        else classButton.gameObject.SetActive(false);
        if (GM.player.GetFeature(Feature.skills).unlocked) skillsButton.gameObject.SetActive(true);
        else skillsButton.gameObject.SetActive(false);
        if (GM.player.GetFeature(Feature.talents).unlocked) talentsButton.gameObject.SetActive(true);
        else talentsButton.gameObject.SetActive(false);


        heroNameText.text = selectedHero.name;

        heroRarity.sprite = UnityEngine.Resources.Load<Sprite>("Icons/Rarity/" + (selectedHero.heroRarity).ToString());
        GM.tooltipPopup.tooltips[heroRarity.name] = "This hero is " + selectedHero.heroRarity.ToString() + ".  Higher rarity heroes gain more stats per level, but also level more slowly.  Maybe someday you'll be able to prestige heroes to better rarities";

        heroImage.sprite = UnityEngine.Resources.Load<Sprite>("Avatars/" + (selectedHero.avatar).ToString());

        //handle the hero activity in the side bar
        string activityTooltip = selectedHero.GetActivityProgress(selectedHero.activity).ShowTooltip(true);
        GM.tooltipPopup.tooltips[activityHeaderImage.name] = activityTooltip;
        activityHeaderImage.sprite = UnityEngine.Resources.Load<Sprite>("Icons/Activities/" + (selectedHero.activity).ToString());

        //handle the hero class
        classHeaderImage.sprite = UnityEngine.Resources.Load<Sprite>("Icons/Classes/" + selectedHero.currentClass.id.ToString());
        GM.tooltipPopup.tooltips[classHeaderImage.name] = ClassDatabase.GetClass(selectedHero.currentClass.id).className + "</size>\n(The hero's current class.)\nClick to change";


        heroLevelText.text = "Level " + (selectedHero.level).ToString();
        // The bar text shows progress within the current level. With expLast 1000, expNext 1500
        // and exp 1200, it reads 200 / 500 in display format.
        double difference = selectedHero.expNext - selectedHero.expLast;
        double progress = selectedHero.exp - selectedHero.expLast;
        float percentToNextLevel = CustomFunctions.PercentToNextLevel(selectedHero.expLast, selectedHero.expNext, selectedHero.exp);
        heroExpBar.value = percentToNextLevel;

        heroExpBarText.text = DisplayConversions.ConvertNumberForDisplay(progress) + " / " + DisplayConversions.ConvertNumberForDisplay(difference);
    }

    public void UpdateHeroStatsDetails()
    {
        // Builds one line per lifetime figure, each number formatted with "n0". AppendLine ends
        // the last line with a newline too.
        StringBuilder sb = new StringBuilder();
        sb.Append(selectedHero.GetTotalClassLevels().ToString("n0")).AppendLine(" total class levels");
        sb.Append(selectedHero.GetTotalActivityLevels().ToString("n0")).AppendLine(" gained activity levels");
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.kills).ToString("n0")).AppendLine(" enemies killed");
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.damageDealt).ToString("n0")).AppendLine(" damage dealt"); 
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.critsLanded).ToString("n0")).AppendLine(" critical hits landed");
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.critsTaken).ToString("n0")).AppendLine(" critical hits received");
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.skillUsed).ToString("n0")).AppendLine(" skills used");
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.apUsed).ToString("n0")).AppendLine(" AP used");
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.deaths).ToString("n0")).AppendLine(" deaths");
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.damageTaken).ToString("n0")).AppendLine(" damage received");
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.misses).ToString("n0")).AppendLine(" attacks missed");
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.dodges).ToString("n0")).AppendLine(" attacks dodged");
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.itemsUsed).ToString("n0")).AppendLine(" items used");
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.statusEffectsGiven).ToString("n0")).AppendLine(" status effects given to others");
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.statusEffectsHad).ToString("n0")).AppendLine(" status effects had");
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.buffsGiven).ToString("n0")).AppendLine(" buffs given to others");
        sb.Append(selectedHero.metrics.GetMetricValue(MetricType.buffsHad).ToString("n0")).AppendLine(" buffs had");
        heroDetailsStatsText.text = sb.ToString();
    }

    public void UpdateThresholdDisplay()
    {
        // SetValueWithoutNotify loads the hero's values without firing the sliders' onValueChanged
        // listeners.
        HPThresholdSlider.SetValueWithoutNotify (selectedHero.healThreshold);
        HPThresholdText.text = (HPThresholdSlider.value * 100).ToString("n0") + "%";
        APThresholdSlider.SetValueWithoutNotify(selectedHero.restoreAPThreshold);
        APThresholdText.text = (APThresholdSlider.value * 100).ToString("n0") + "%";
        saveApBossSlider.SetValueWithoutNotify(selectedHero.saveApForBoss);
        saveApBossText.text = (saveApBossSlider.value * 100).ToString("n0") + "%";
        heroIdText.text = "Hero ID: " + (selectedHero.id).ToString();
    }

    public void UpdateYourHeroesPanel()
    {
        // Occupied slots redraw from their hero, and empty slots are cleared when the j check
        // against maxHeroes.level passes.
        int j = 1;
        foreach (HeroManagerSlot slot in heroSlots)
        {
            if (slot.hero != null)
            {
                slot.UpdateHero();
            }
            else if (j <= maxHeroes.level)
            {
                slot.ClearSlot();
            }
        }
    }
}

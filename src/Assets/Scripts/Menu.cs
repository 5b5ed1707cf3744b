/*
 * Runs the title menu. It spins two loading indicators, previews the most recent autosave, loads a
 * save file picked from disk, and takes a new player through a five-page story into a hero
 * creator. Awake stops the game clock and fills plotText, then Start looks up the autosave, and
 * Update keeps the autosave label current once GM.gameTime is set. For a new game,
 * ClickStartNewGame and ClickNextStory lead to SetUpInitialHero. There the player rerolls name and
 * avatar and spends three one-time stat boosts on createdHero, and StartFreshGame hands that hero
 * and the typed username to GM.
 */
using SFB;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public TextMeshProUGUI debugText;

    public GameObject menuCanvas;

    public Image spinner1;
    public Image spinner2;

    public List<Save> foundPrimarySaves;
    public List<Save> foundBackupSaves;
    /// <summary>
    /// Most recent save found at Start. When it is null, the autosave button is disabled and Update
    /// leaves the label alone.
    /// </summary>
    public Save autosavePreload;
    public Save fileOpenSave;

    public TextMeshProUGUI autosaveLabel;
    public GameObject autosaveMostRecent;

    public TextMeshProUGUI cloudSaveLabel;
    public GameObject cloudSaveMostRecent;

    public GameObject startGamePanel;
    public GameObject storyPanel1;
    public GameObject storyPanel2;

    public GameManager GM;


    List<string> plotText;
    public Image plotImage;
    public Sprite[] plotImages;
    public TextMeshProUGUI storyText;
    public TMP_InputField usernameInput;
    /// <summary>
    /// Shared index into plotText and plotImages. It is -1 before the first page and 0 to 4 on
    /// story pages; any value above 4 means the hero creator is showing.
    /// </summary>
    public int curStory = -1;

    public Hero createdHero;
    public TextMeshProUGUI heroName;
    public Image heroAvatar;
    public TextMeshProUGUI hpText;
    public TextMeshProUGUI apText;
    public TextMeshProUGUI attText;
    public TextMeshProUGUI defText;
    public TextMeshProUGUI agiText;
    public TextMeshProUGUI sptText;
    public TextMeshProUGUI intText;
    public TextMeshProUGUI perText;
    public TextMeshProUGUI lckText;
    public TextMeshProUGUI aptText;
    public TextMeshProUGUI mulText;
    public Image heroPassiveImage;
  
    public Button[] statButtons;
    public Image[] boostImages;
    /// <summary>
    /// Stat boosts still available. After each spend the new count indexes boostImages, so spending
    /// from 3 hides entries 2, 1 and 0 in turn.
    /// </summary>
    int availableBoosts = 3;

    public Button startGameButton;
    public Button loadLocalSaveButton;
    public Button loadAutosaveButton;



    void Awake()
    {
        // Stops running-time logic, such as the marketplace refresh timer, from advancing while
        // the menu is up.
        GM.gameIsRunning = false;

        menuCanvas.SetActive(true);


        // There are five pages. ClickNextStory and ClickBackStory index this list together with
        // plotImages, so plotImages needs at least five sprites.
        plotText = new List<string> {
            "In the middle of the 20th century, a niche religious sect, Scientomology, was formed by R. Lon Blubbard and was subsequently dismissed and ridiculed by most.  The completely ridiculous public beliefs of the cult were merely a front to cover something much more sinister..."
            ,"Unbeknownst to most (but knownst to us) Scientomology used its vast resources gained from generous celebrity donations to build a navy and engage in radical and dangerous scientific research.  In 2025, the sect made its final breakthrough and enacted its maniacal plan..."
            ,"With these breakthroughs, cult leaders were able to travel back to 1986 and not only prevent Blubbard from dying, but also turn him into an immortal and invincible God-Emperor.  With their advanced technology, the sect sent teams throughout space and time to research and plunder and quickly took over the world..."
            ,"To maintain ironclad control, they built a worldwide technology suppression field that only they knew how to nullify, plunging the world into the chaos and darkness of ages past.  This field had unintended consequences, however, as strange creatures and what can only be described as magic started to appear..."
            ,"You regain consciousness after what feels like a long sleep, but you lack a body.  You are like an incorporeal force, a metaphorical brain in a jar that can do nothing on its own, but can influence others.  You reach out with your mind and find people open to your suggestions.  You must choose one to start your quest to fix the world..." };

    }

    // Start is called before the first frame update
    public void Start()
    {
        // Zero duration hides both panels at once, so only the first menu page is visible at
        // launch.
        CustomFunctions.HideObject(storyPanel2, 0f);
        CustomFunctions.HideObject(startGamePanel, 0f);


        autosavePreload = SaveLoadController.GetMostRecentSave(GM);



        //Use the hero data from the autosave to show the player the load screen info
        if (autosavePreload == null)   //if there was no found autosave
        {
            autosaveLabel.text = "No autosave detected!";
            loadAutosaveButton.interactable = false;

            // The early return leaves this text as set, and Update also skips its refresh because
            // autosavePreload is null.
            return;
        }
        else //Display the file info  
        {
            // Update replaces "Calculating..." with the real absence once GM.gameTime is
            // available.
            autosaveLabel.text = "Play time:\n" + DisplayConversions.FormatTime_D_H_M_S(autosavePreload.player.gameTimer, 2) + "\nLast active:\nCalculating...";
             loadAutosaveButton.interactable = true;

        }

        
        

    }



    public void Update()
    {
        // Opposite 3-degree turns every frame, so the spin speed follows the frame rate.
        spinner1.transform.Rotate(0f, 0f, 3f, Space.Self);
        spinner2.transform.Rotate(0f, 0f, -3f, Space.Self);
    
        // GM.gameTime stays at DateTime.MinValue until it is set elsewhere. After that, the label
        // is rebuilt every frame.
        if(GM.gameTime != DateTime.MinValue && autosavePreload != null)
        {
            //Update the autosave display
            if (DateTime.TryParse(autosavePreload.saveTime, out DateTime prevDate))
            {
                TimeSpan playabsence = GM.gameTime - prevDate;
                // A negative span means the save time is later than gameTime, so no offline time
                // is shown. Example: saved at 10:05 with gameTime 10:00 gives -300 seconds.
                if(playabsence.TotalSeconds < 0)
                {
                    autosaveLabel.text = "Username: " + autosavePreload.player.username + "\nPlay time:\n" + DisplayConversions.FormatTime_D_H_M_S(autosavePreload.player.gameTimer, 3) + "\nCalculating offline time...";
                }
                else
                {
                    // Example: a save three hours before gameTime gives 10,800 seconds, which
                    // FormatTime_D_H_M_S renders with three units.
                    string formattedTime = DisplayConversions.FormatTime_D_H_M_S((float)(playabsence.TotalSeconds), 3);
                    autosaveLabel.text = "Username: " + autosavePreload.player.username + "\nPlay time:\n" + DisplayConversions.FormatTime_D_H_M_S(autosavePreload.player.gameTimer, 3) + "\nLast active:\n" + formattedTime + " ago";
                }

                
            }
            else
            {
                // A saveTime that does not parse as a date falls back to showing "Never!".
                autosaveLabel.text = "Play time:\n" + DisplayConversions.FormatTime_D_H_M_S(autosavePreload.player.gameTimer, 2) + "\nLast active:\nNever!";
            }

        }



    }

    // GUI Functions
    public void ClickStartNewGame()
    {
        CustomFunctions.ShowObject(startGamePanel, 0.5f);
        storyText.enabled = true;

        // Starting from -1 lets the following ClickNextStory land on page 0, so restarting the
        // intro always begins at the first page.
        curStory = -1;
        ClickNextStory();
    }


    public void ClickLoadFromSave()
    {
        // The native file dialog is not used on WebGL, so this click does nothing there.
        if (Application.platform != RuntimePlatform.WebGLPlayer)
        {
            // Output load path and pop up a dialog if the user selected a file
            string[] paths = SFB.StandaloneFileBrowser.OpenFilePanel("Load Game", "", "txt", false);

            // Multiselect is off, so at most one path comes back. An empty array means the dialog
            // was cancelled.
            if (paths.Length > 0)
            {
                StartCoroutine(OutputRoutine(paths[0]));
            }
        }


    }

    /// <summary>
    /// After the yield, SaveLoadController.Load reads the chosen path and the resulting save goes
    /// straight to GM.SetUpLoadedGame.
    /// </summary>
    private IEnumerator OutputRoutine(string url)
    {
        var loader = new UnityWebRequest(url);
        yield return loader;

        // Load datafile
        Save tempSave = SaveLoadController.Load(url);
        GM.SetUpLoadedGame(tempSave);
    }



    public void ClickNextStory()
    {

        curStory += 1;

        // Example: from page 4 the next click makes curStory 5, which opens the hero creator and
        // rolls a new hero. A back click from there returns to page 4.
        if (curStory > 4)
        {
            CustomFunctions.ShowObject(storyPanel2, 0.5f);
            SetUpInitialHero();
        }
        else
        {
            storyText.text = plotText[curStory];
            plotImage.sprite = plotImages[curStory];
        }

    }


    public void ClickBackStory()
    {
    
        curStory -= 1;

        // Going back from page 0 makes curStory -1 and closes the start panel. Reopening goes
        // through ClickStartNewGame, which resets the index.
        if (curStory < 0)
        {
            CustomFunctions.HideObject(startGamePanel, 0.5f);
        }
        else
        {
            storyText.text = plotText[curStory];
            plotImage.sprite = plotImages[curStory];
        }
    }

    public void SkipStory()
    {
        // ClickNextStory raises this to 6, which still takes the hero-creator branch and skips the
        // remaining pages.
        curStory = 5;
        ClickNextStory();
    }

    public void LoadMostRecent()
    {
        GM.loadingScreen.SetActive(true);
        // Marks the game running before GM sets up the preloaded autosave.
        GM.gameIsRunning = true;
        GM.SetUpLoadedGame(autosavePreload);
    }


    public void StartFreshGame()
    {
        menuCanvas.SetActive(false);
        // The username is passed exactly as typed, with no check in this method.
        GM.StartNewGame(createdHero, usernameInput.text);
    }



    // Avatar and Name Generation
    public void SetUpInitialHero()
    {
        // Every call builds a fresh hero. Re-entering the creator therefore discards earlier
        // rerolls and spent boosts, which the steps below reset to match.
        createdHero = new Hero(GM, true, 1);
        GenerateRandomName();

        //Setup Stats and Stat modification
        UpdateStats();
        GenerateRandomAvatar();
        // The icon is loaded by the passive type's enum name, so a sprite must exist under
        // Icons/Passives with that exact name.
        heroPassiveImage.sprite = Resources.Load<Sprite>("Icons/Passives/" + createdHero.passiveAbility.passiveType.ToString());

        //Tooltip that shows full passive info when clicking it
        GM.tooltipPopup.tooltips[heroPassiveImage.name] = createdHero.passiveAbility.GenerateTooltipDisplayString();


        foreach (var button in statButtons)
        {
            button.interactable = true;
            // The second Image under each button is the spent-boost marker. It is hidden here and
            // shown again by BoostStat.
            CustomFunctions.HideObject(button.GetComponentsInChildren<Image>()[1].gameObject, 0);

        }

        foreach (var image in boostImages)
        {
            CustomFunctions.ShowObject(image.gameObject, 0f);

        }

        // Reset together with the markers, so each new hero gets three boosts.
        availableBoosts = 3;

        

    }



    public void UpdateAvatar()
    {
        heroAvatar.sprite = Resources.Load<Sprite>("Avatars/" + createdHero.avatar.ToString());
    }

    public void UpdateStats()
    {
        // HP and AP display as whole numbers ("n0"), while the other stats show one decimal place
        // ("n1"), with group separators from the current culture.
        hpText.text = createdHero.GetStat(Stats.maxHP).baseValue.ToString("n0");
        apText.text = createdHero.GetStat(Stats.maxAP).baseValue.ToString("n0");
        attText.text = createdHero.GetStat(Stats.attack).baseValue.ToString("n1");
        defText.text = createdHero.GetStat(Stats.defense).baseValue.ToString("n1");
        intText.text = createdHero.GetStat(Stats.intelligence).baseValue.ToString("n1");
        sptText.text = createdHero.GetStat(Stats.spirit).baseValue.ToString("n1");
        agiText.text = createdHero.GetStat(Stats.agility).baseValue.ToString("n1");
        aptText.text = createdHero.GetStat(Stats.aptitude).baseValue.ToString("n1");
        perText.text = createdHero.GetStat(Stats.perception).baseValue.ToString("n1");
        lckText.text = createdHero.GetStat(Stats.luck).baseValue.ToString("n1");
        mulText.text = createdHero.GetStat(Stats.mulletude).baseValue.ToString("n1");
    }

    public void GenerateRandomName()
    {
        createdHero.GenerateRandomName(GM, false);
        heroName.text = createdHero.name;
    }

    public void GenerateRandomAvatar()
    {
        createdHero.ChangeAvatar(0, true);
        UpdateAvatar();
    }

    /// <summary>
    /// whichStat is both the switch case and the statButtons index. Max HP gains 2 per boost and
    /// every other stat gains 1. The button is then disabled, so each stat can be boosted once.
    /// Example: boosting attack (2) first adds 1 attack, drops availableBoosts to 2, hides
    /// boostImages[2] and disables statButtons[2].
    /// </summary>
    public void BoostStat(int whichStat)
    {
        // With no boosts left, nothing changes, including the markers and buttons.
        if (availableBoosts <= 0)
        {
            return;
        }

        //According to the stat, modify the hero's stats
        switch (whichStat)
        {
            case 0:
                createdHero.GetStat(Stats.maxHP).baseValue += 2;
                break;

            case 1:
                createdHero.GetStat(Stats.maxAP).baseValue += 1;
                break;

            case 2:
                createdHero.GetStat(Stats.attack).baseValue += 1;
                break;

            case 3:
                createdHero.GetStat(Stats.defense).baseValue += 1;
                break;

            case 4:
                createdHero.GetStat(Stats.intelligence).baseValue += 1;
                break;

            case 5:
                createdHero.GetStat(Stats.spirit).baseValue += 1;
                break;

            case 6:
                createdHero.GetStat(Stats.agility).baseValue += 1;
                break;

            case 7:
                createdHero.GetStat(Stats.aptitude).baseValue += 1;
                break;

            case 8:
                createdHero.GetStat(Stats.perception).baseValue += 1;
                break;

            case 9:
                createdHero.GetStat(Stats.luck).baseValue += 1;
                break;

            case 10:
                createdHero.GetStat(Stats.mulletude).baseValue += 1;
                break;

            default:

                break;

        }

        //Update the available boost count
        availableBoosts -= 1;

        // The count is decremented first, so it points at the last still-visible boost image.
        CustomFunctions.HideObject(boostImages[availableBoosts].gameObject, 0.25f);


        //Then update the hero's stats and canvas
        CustomFunctions.ShowObject(statButtons[whichStat].GetComponentsInChildren<Image>()[1].gameObject, 0.25f);
        statButtons[whichStat].interactable = false;




        // Refreshes every stat label, including the one just raised.
        UpdateStats();
    }


}

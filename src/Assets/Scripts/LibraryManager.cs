/*
 * Runs the library feature: heroes read books over time, and the screen shows the shelves, the
 * selected hero and the book details. SetupOnStartup must run once the player data exists, because
 * it assigns libraryFeature, the upgrades of building 45 and the shelf limits that Update and the
 * UI handlers later read. Update adds up running time. About every 29.7 s it advances each hero's
 * current book, refreshes the cached multipliers and rolls the study burst. About every 181 s it
 * re-checks the menu alert. The three cached multipliers are written only by UpdateBonuses and are
 * read by CalculateTotalStudyBonus, the hero box and the book detail panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LibraryManager : MonoBehaviour
    {
    //public variables
    public GameManager GM;
    public GameFeature libraryFeature;
    /// <summary>
    /// Seconds of running time between study ticks. Being readonly instance fields, they cannot be
    /// changed after construction.
    /// </summary>
    public readonly float tickPeriod = 29.7f;
    public readonly float slowTickPeriod = 181f;
    private float tickTime = 0f;
    /// <summary>
    /// Starts at 0.6 rather than 0, so the first alert check comes after 180.4 s of running time
    /// instead of 181 s.
    /// </summary>
    private float slowTickTime = 0.6f;

    // Library XP Bar
    [Header ("Library XP Bar")]
    public Slider libraryXpBar;
    public TextMeshProUGUI libraryLevelText;

    public Image bonusIcon;
    public Transform libraryMenuIcon;

    // Worker Stuff
    [Header("Worker Stuff")]
    public TextMeshProUGUI workerText;
    public Button addWorkerButton;
    public Button removeWorkerButton;

    //Selected hero area
    [Header ("Selected hero area")]
    public Hero selectedHero;
    /// <summary>
    /// Index into GM.player.heroes. ChangeSelectedHero wraps it at both ends.
    /// </summary>
    public int selectedHeroIndex;
    public Image heroImage;
    public Image heroClassImage;
    public Image currentBook;
    public Image currentActivity;
    public TextMeshProUGUI activityMult;
    public TextMeshProUGUI heroMult;
    public TextMeshProUGUI libraryMult;
    public TextMeshProUGUI globalMult;
    public TextMeshProUGUI studyRate;

    //shelf1 and bookslots
    [NonSerialized]
    public int[] bookIdList = new int[] { 1, 2, 3, 10, 11, 19, 20, 21, 30, 40, 50, 60, 61, 62, 64, 70, 71, 72, 80, 81, 100, 145, 150, 500, 510, 511, 512, 513, 514, 515, 516, 517, 518, 519, 520, 521, 522, 523, 535, 540 };
    [NonSerialized]
    public int[] accountBookIdList = new int[] { 1, 2, 3, 10, 11, 19, 20, 21, 30, 40, 50, 60, 61, 62, 64, 70, 71, 72, 80, 81, 100, 145, 150 };
    [NonSerialized]
    public int[] heroBookIdList = new int[] { 500, 510, 511, 512, 513, 514, 515, 516, 517, 518, 519, 520, 521, 522, 523, 535, 540 };

    //Variable to keep track of stuff
    [Header("Variable to keep track of stuff")]
    public int currentAccountShelf = 0;
    public int currentHeroShelf = 0;
    public int maxHeroShelf = 1;
    public int maxAccountShelf = 1;
    public int numAccountBooks = 0;
    public int numHeroBooks = 0;

    //Shelves and slots
    [Header("Shelves and slots")]
    public Transform accountBookshelf;
    public BookSlot[] accountBookSlots;
    public TextMeshProUGUI accountShelfNumber;

    public Transform heroBookshelf;
    public BookSlot[] heroBookSlots;
    public TextMeshProUGUI heroShelfNumber;

    //Temp bonus values
    [Header("Temp bonus values")]
    private double libraryFeatureBonus = 1f;
    private double globalStudySpeedBonus = 1f;
    public double globalStudyEffectBonus = 1f;

    //Selected Book Panel
    [Header("Selected book panel")]
    public Book selectedBook;
    public BookData selectedData;
    public GameObject detailsPane;
    public Image detailsImage;
    public Image detailsAvatar;
    public Slider detailsChapterProgress;
    public TextMeshProUGUI detailsProgressText;
    public TextMeshProUGUI detailsChaptersComplete;
    public TextMeshProUGUI detailsTitle;
    public TextMeshProUGUI detailsTotalChapters;
    public TextMeshProUGUI detailsBonusValue;
    public Image detailsBonusImage;
    public TextMeshProUGUI detailsBonusDescription;
    public TextMeshProUGUI chapterCompleteTime;
    public TextMeshProUGUI detailsFlavorText;
    public Button checkOutReturnButton;
    public TextMeshProUGUI checkOutButtonText;
    /// <summary>
    /// ShowBookDetailPanel indexes stars 0 through 4, so this array needs at least five entries.
    /// </summary>
    public Image[] masteryStars;

    //studyspeed upg
    public BuildingUpgrade studySpeedUpg;
    public BuildingUpgrade workerEffUpg;
    public BuildingUpgrade burstUpg;
    public BuildingUpgrade bookEffectUpg;

    #region Update Methods

    /*
     * Start: Counts the account and hero books and assigns the book slots of both shelves
     * SetupOnStartup: interacts w/ gameManager to get heroes and order account books
     * Update: Advances books
     */

    private void Start()
        {
        // With the lists as written, this gives 23 account books and 17 hero books.
        numAccountBooks = accountBookIdList.Length;
        numHeroBooks = heroBookIdList.Length;
        // Slot u on a page shows the book at position page*12+u, so the hierarchy order of these
        // children sets the layout. By default GetComponentsInChildren skips inactive children, so
        // slots that are disabled when Start runs are not collected.
        accountBookSlots = accountBookshelf.GetComponentsInChildren<BookSlot>();
        heroBookSlots = heroBookshelf.GetComponentsInChildren<BookSlot>();
        }

    public void SetupOnStartup()
        {
        //get library feature object from player
        libraryFeature = GM.player.GetFeature(Feature.library);
        if (libraryFeature.unlocked == false)
            {
            return;
            }

        //onstartup
        if (selectedHero == null)
            {
            selectedHeroIndex = 0;
            selectedHero = GM.player.heroes[selectedHeroIndex];
            }
        else if (selectedHero.id == 0)
            {
            selectedHeroIndex = 0;
            selectedHero = GM.player.heroes[selectedHeroIndex];
            }
        
        // Caches upgrades 1 to 4 of building id 45. UpdateBonuses, DetermineLibraryBonus and
        // StudyBurstTime read their level and effectAmount.
        studySpeedUpg = GM.player.GetBuilding(45).GetBuildingUpgrade(1);
        workerEffUpg = GM.player.GetBuilding(45).GetBuildingUpgrade(2);
        burstUpg = GM.player.GetBuilding(45).GetBuildingUpgrade(3);
        bookEffectUpg = GM.player.GetBuilding(45).GetBuildingUpgrade(4);
        
        // Example: a hero with 17 books gives ceil(17/12) = 2 pages, so the last page index is 1.
        maxHeroShelf = Mathf.CeilToInt(selectedHero.books.Count / 12f) - 1;
        // Example: 40 global books give ceil(40/12) - 1 = 3, and subtracting maxHeroShelf (1)
        // leaves 2, so pages 0 to 2.
        maxAccountShelf = Mathf.CeilToInt(GM.player.globalBooks.Count / 12f) - 1 - maxHeroShelf;
        workerText.text = libraryFeature.assignedWorkers.ToString("n0");

        // Bonuses are cached before the alert check and before any UI reads them.
        UpdateBonuses();
        CheckForNoBookOrCompletedBook();

        //reorder global books
        GM.player.globalBooks = GM.player.globalBooks.OrderBy(book => book.id).ToList();
        }

    // Update is called once per frame
    private void Update()
        {
        if (libraryFeature.unlocked == false)
            {
            return;
            }

        //advanced the study progress
        if (GM.gameIsRunning)
            {
            tickTime += Time.deltaTime;
            slowTickTime += Time.deltaTime;
            }

        // Passes the whole accumulated time, for example 30.1 s after a long frame, and then
        // resets to 0. The slow tick below subtracts its period instead, so it keeps any
        // overshoot.
        if (tickTime >= tickPeriod)
            {
            // Progress is made with the bonuses cached from the previous tick. UpdateBonuses then
            // refreshes them, so the burst that follows uses the new values.
            AdvanceLibraryProgress(tickTime);
            UpdateBonuses();
            StudyBurstTime(tickTime);
            tickTime = 0f;
            }

        if (slowTickTime >= slowTickPeriod)
            {
            CheckForNoBookOrCompletedBook();
            slowTickTime -= slowTickPeriod;
            }
        }

    #endregion
    #region public methods

    /* 
     * Activate Tab: updates a bunch of UI elements for the library tab
     * Advance Library Progress: Goes through every hero, determines their bonus, progresses their book, and updates the xp bar
     * CalculateTotalStudyBonus: Determines all the bonus factors and then returns the combined bonus
     */



    public void ActivateTab()
        {
        // Refreshes the XP bar, both shelves and the selected-hero box whenever the tab opens.
        UpdateLibraryXpBar();
        DisplayShelves();
        UpdateSelectedHeroBox();
        }

    /// <summary>
    /// Returns how many chapters all heroes finished during this call, measured as the change in
    /// each current book's chaptersComplete. Heroes without a current book are skipped.
    /// </summary>
    public int AdvanceLibraryProgress(float duration)
        {
        int totalCompleteThisTick = 0;
        //each hero has a current book
        //each book has a current chapter that goes towards reaching the next level
        //hero have an activty that increase their bonus
        //the library has a bonus that increases their bonus
        
        foreach (Hero hero in GM.player.heroes)
            {
            Book currentBook = hero.GetCurrentBook(GM);

            if(currentBook != null)
                {
                BookData bookData = BookDatabase.GetBookData(currentBook.id);
                int numChaptersComplete = currentBook.chaptersComplete;

                currentBook.MakeStudyProgress(duration, CalculateTotalStudyBonus(hero), bookData, GM);
                // Compares the chapter count before and after, so a long duration that completes
                // several chapters counts each of them.
                totalCompleteThisTick += (currentBook.chaptersComplete - numChaptersComplete);
                }
            }
        UpdateLibraryXpBar();
        return totalCompleteThisTick;
        }

    public double CalculateTotalStudyBonus(Hero hero)
        {
        // Multiplies five factors. Example: library 1.2 × global 1.1 × study activity 1.5 × hero
        // 1.0 gives 1.98.
        double totalBonus = 1 * libraryFeatureBonus * globalStudySpeedBonus * DetermineActivityBonus(hero.activity) * hero.GetStudySpeedBonus(GM);
        
        return totalBonus;
        }


    /*
     * ChangeAccountShelf: adjust the currentAccountShelf value and call UpdateAccountShelf() (just below)
     * ChangeHeroshelf: adjust the currentHeroShelf value and call UpdateHeroShelf()
     * ChangeSelectedHero: adjusts the selected hero and updates a bunch of UI stuff in the UpdateSelectedHeroBox() method 
     * ChangeWorkerAmount: adds or removes a worker from the library - not tied to step rewards
     */

    public void ChangeAccountShelf(int direction)
        {
        // A positive direction moves right; zero or a negative direction moves left. Both ends
        // wrap, so with maxAccountShelf 2, page 2 goes to 0 and page 0 goes to 2.
        if (direction > 0)
            {
            //moving right
            if (currentAccountShelf >= maxAccountShelf)
                {
                currentAccountShelf = 0;
                }
            else
                {
                currentAccountShelf++;
                }
            }
        else
            {
            //moving left
            if (currentAccountShelf == 0)
                {
                currentAccountShelf = maxAccountShelf;
                }
            else
                {
                currentAccountShelf -= 1;
                }
            }
        UpdateAccountShelf();
        }

    public void ChangeHeroShelf(int direction)
        {
        // Only exactly 1 or -1 changes the page. Any other value just redraws the current page.
        if (direction == 1)
            {
            //moving right
            if (currentHeroShelf >= maxHeroShelf)
                {
                currentHeroShelf = 0;
                }
            else
                {
                currentHeroShelf++;
                }
            }
        else if (direction == -1)
            {
            //moving left
            if (currentHeroShelf == 0)
                {
                currentHeroShelf = maxHeroShelf;
                }
            else
                {
                currentHeroShelf -= 1;
                }
            }
        UpdateHeroShelf();
        }

    public void ChangeSelectedHero(int direction)
        {
        // Wraps around the hero list. With three heroes, index 2 moves forward to 0 and index 0
        // moves back to 2.
        int maxHeroIndex = GM.player.heroes.Count - 1;
        if (direction > 0)
            {
            if (selectedHeroIndex == maxHeroIndex)
                {
                selectedHeroIndex = 0;
                }
            else
                {
                selectedHeroIndex += +1;
                }
            }
        else
            {
            if (selectedHeroIndex == 0)
                {
                selectedHeroIndex = maxHeroIndex;
                }
            else
                {
                selectedHeroIndex -= 1;
                }
            }
        // currentHeroShelf is kept, so the new hero's shelf opens on the same page number.
        selectedHero = GM.player.heroes[selectedHeroIndex];
        UpdateSelectedHeroBox();
        UpdateHeroShelf();
        }

    public void ChangeWorkerAmount(int direction)
        {
        if (direction > 0)
            {
            // A worker is added only while the player has a free one, and removed only down to
            // zero. The display is refreshed either way.
            if (GM.player.GetAvailableWorkers(GM) > 0)
                {
                libraryFeature.assignedWorkers += 1;
                }
            }
        else
            {
            if (libraryFeature.assignedWorkers > 0)
                {
                libraryFeature.assignedWorkers -= 1;
                }
            }
        UpdateSelectedHeroBox();
        workerText.text = libraryFeature.assignedWorkers.ToString("n0");
        GM.UpdateWorkerHeaderText();
        // Recomputes libraryFeatureBonus from the new worker count, so the second
        // UpdateSelectedHeroBox below shows the updated library multiplier.
        UpdateBonuses();
        UpdateSelectedHeroBox();
        }

    //show the menu alert when a hero has no book or has fully mastered the current one
    public void CheckForNoBookOrCompletedBook()
        {
        // When player setting 8 is off, the icon is hidden and no hero is checked.
        if (GM.player.settings[8] == false)
            {
            libraryMenuIcon.gameObject.SetActive(false);
            return;
            }

        bool showAlert = false;
        foreach (Hero hero in GM.player.heroes)
            {
            // A currentBook of 0 means the hero has no book. One such hero is enough to show the
            // alert.
            if (hero.currentBook == 0)
                {
                showAlert = true;
                break;
                }

            BookData data = BookDatabase.GetBookData(hero.currentBook);
            Book heroBook = hero.GetCurrentBook(GM);
            // Chapters keep counting across repeat reads, so numChapters × 5 marks full mastery.
            // For example, a 10-chapter book alerts at 50.
            if (heroBook.chaptersComplete >= data.numChapters * 5)
                {
                Debug.Log("Book id alerting: " + heroBook.id.ToString());
                showAlert = true;
                break;
                }
            }

        if (showAlert)
            {
            libraryMenuIcon.gameObject.SetActive(true);
            return;
            }
        libraryMenuIcon.gameObject.SetActive(false);
        }

    public void CheckOutOrReturnBook()
        {
        // There are three cases. The selected hero holds the book: it is returned. The book is
        // free: the hero's current book is returned first, then this one is assigned. Another hero
        // holds it: nothing changes, and only the UI refreshes.
        if (selectedBook.hero_reader_id == selectedHero.id)
            {
            selectedHero.CheckInCurrentBook(GM);
            }
        else if (selectedBook.hero_reader_id == 0)
            {
            if (selectedHero.currentBook > 0)
                {
                selectedHero.CheckInCurrentBook(GM);
                }
            selectedBook.SetReader(selectedHero.id);
            selectedHero.currentBook = selectedBook.id;
            }
        CheckForNoBookOrCompletedBook();
        HideBookDetailPane();
        UpdateSelectedHeroBox();
        UpdateAccountShelf();
        UpdateHeroShelf();
        }

    /// <summary>
    /// Counts account books whose chaptersComplete reaches numChapters × numStars. With numStars 0,
    /// all 23 books count.
    /// </summary>
    public int GetAccountBookCompletion(int numStars)
        {
        int numBooksComplete = 0;
        foreach (int id in accountBookIdList)
            {
            BookData data = BookDatabase.GetBookData(id);
            if (GM.player.GetAccountBook(id).chaptersComplete >= (data.numChapters * numStars))
                {
                numBooksComplete += 1;
                }
            }
        return numBooksComplete;
        }

    /// <summary>
    /// Maps an activity to its study multiplier. Any activity not listed gets 1.0.
    /// </summary>
    public double DetermineActivityBonus(Activities activity)
        {
        if (activity == Activities.explore)
            {
            return 0.25;
            }

        if (activity == Activities.study)
            {
            return 1.5;
            }

        if (activity == Activities.tavern)
            {
            return 1.3;
            }

        if (activity == Activities.idle)
            {
            return 0.1;
            }

        if (activity == Activities.expedition)
            {
            return 1.1;
            }

        if (activity == Activities.research)
            {
            return 0.6;
            }

        if (activity == Activities.forge)
            {
            return 0.5;
            }

        if (activity == Activities.artifacts)
            {
            return 0.7;
            }

        if (activity == Activities.maps)
            {
            return 0.9;
            }

        if (activity == Activities.gather)
            {
            return 0.4;
            }

        if (activity == Activities.build)
            {
            return 0.3;
            }

        if (activity == Activities.blessing)
            {
            return 0.8;
            }

        if (activity == Activities.sail)
            {
            return 0.2;
            }

        return 1.0;
        }

    /*
    Determine the bonuses that the library is providing to the reading speed.  Depends on level and number of workers
    */

    public double DetermineLibraryBonus()
        {
        // Starts at 1. The first worker adds 0.02 × the worker-effectiveness modifier, and each
        // later worker adds 94% of the one before. With modifier 1 and 3 workers, that is 0.02 +
        // 0.0188 + 0.017672 ≈ 0.0565. The total can never exceed 0.02/0.06 ≈ 0.333.
        double libraryXP = 1;
        double tempWorkerIncrease = (0.02) * GM.player.GetModifier(GlobalModTypes.workerEffectiveness, GM).calcMultValue;
        if (workerEffUpg.level > 0)
            {
            // The upgrade scales the per-worker step before the loop, so it enlarges every
            // worker's share.
            tempWorkerIncrease *= (1 + workerEffUpg.effectAmount);
            }

        //bonus from workers
        for (int w = 0; w < libraryFeature.assignedWorkers; w++)
            {
            libraryXP += tempWorkerIncrease;
            tempWorkerIncrease *= 0.94;
            }

        // Each library level adds 90% of the one before, starting at 0.05. Level 3 adds 0.05 +
        // 0.045 + 0.0405 = 0.1355, and the sum stays below 0.5.
        double tempLibraryIncrease = 0.05;
        for (int l = 0; l < libraryFeature.level; l++)
            {
            libraryXP += tempLibraryIncrease;
            tempLibraryIncrease *= 0.9;
            }

        //edited for global building upgrades
        foreach (BuildingUpgrade upg in GM.player.GetBuilding(45).buildingUpgrades)
            {
            // Each building-45 upgrade adds 0.01 for every level above 1. A level-3 upgrade adds
            // 0.02.
            if (upg.level > 1)
                {
                libraryXP += (upg.level - 1) * 0.01;
                }
            }

        return libraryXP;
        }

    public void DisplayShelves()
        {
        if (selectedHero == null)
            {
            // Only selectedHero is set here; selectedHeroIndex is left as it was.
            selectedHero = GM.player.heroes[0];
            }
        UpdateAccountShelf();
        UpdateHeroShelf();
        }

    public double GetLibraryMult()
        {
        // Levels 0 and 1 give no bonus. Above that, the formula is 1 + (cube root of the level −
        // 1)/2, so level 8 gives about 1.5.
        if (libraryFeature.level <= 1)
            {
            return 1.0;
            }

        double libraryMultiplier = 1 + (Math.Pow(libraryFeature.level, 0.3333) - 1)/2;

        return libraryMultiplier;
        }

    public Book GetLockedBook(UnlockType unlockType)
        {
        // Takes the candidate books for this unlock type from the full id list and keeps only
        // those the player has not unlocked.
        List<BookData> possibleBookData = BookDatabase.GetUnlockableBooks(unlockType, bookIdList);
        List<Book> possibleBooks = new List<Book>();

        foreach (BookData data in possibleBookData)
            {
            Book checkBook = GM.player.GetAccountBook(data.id);
            if (checkBook.unlocked == false)
                {
                possibleBooks.Add(checkBook);
                }
            }

        int numLockedBooks = possibleBooks.Count;
        if (numLockedBooks == 0)
            {
            return null;
            }

        // The int overload of Random.Range excludes its upper bound, so every locked candidate is
        // equally likely. When no candidate is left, the method returns null.
        int indexOfBookOfInterest = UnityEngine.Random.Range(0, numLockedBooks);
        return possibleBooks[indexOfBookOfInterest];
        }

    public int GetNumberOfBooksAlreadyUnlocked(UnlockType unlockType)
        {
        // Uses the same candidate set as GetLockedBook, but counts the unlocked ones instead.
        List<BookData> possibleBookData = BookDatabase.GetUnlockableBooks(unlockType, bookIdList);

        int alreadyUnlocked = 0;
        foreach (BookData data in possibleBookData)
            {
            if (GM.player.GetAccountBook(data.id).unlocked)
                {
                alreadyUnlocked += 1;
                }
            }

        return alreadyUnlocked;
        }

    public double GetSpecificLibraryValue(GlobalModTypes bonusType, ModType modType = ModType.percent)
        {
        // Percent results start at 1, so they act as a multiplier; flat results start at 0.
        // Example: two unlocked percent books of this type giving 0.1 and 0.05 return 1.15.
        double globalMultiplier;
        if (modType == ModType.percent)
            {
            globalMultiplier = 1;
            }
        else
            {
            globalMultiplier = 0;
            }

        foreach (Book book in GM.player.globalBooks)
            {
            if (book.unlocked)
                {
                BookData data = BookDatabase.GetBookData(book.id);
                // A book is added only when both its modType and bonusType match the request. The
                // book's bonus is scaled by the cached globalStudyEffectBonus.
                if (data.modType == ModType.percent && modType == ModType.percent)
                    {
                    if (data.bonusType == bonusType)
                        {
                        globalMultiplier += book.DetermineBonus(data, globalStudyEffectBonus);
                        }
                    }
                else if (data.modType == ModType.flat && modType == ModType.flat)
                    {
                    if (data.bonusType == bonusType)
                        {
                        globalMultiplier += book.DetermineBonus(data, globalStudyEffectBonus);
                        }
                    }
                }
            }

        return globalMultiplier;
        }

    public void HideBookDetailPane()
        {
        CustomFunctions.HideObject(detailsPane, 0.5f);
        }

    public void ResetStudyBurstTime(float leftoverTime)
        {
        // Starts a new 24-hour (86,400 s) countdown, less any leftover time. A negative result is
        // replaced with 60 s.
        GM.player.libraryStudyBurstTimer = (24f * 60 * 60) - leftoverTime;
        if (GM.player.libraryStudyBurstTimer < 0)
            {
            GM.player.libraryStudyBurstTimer = 60;
            }
        }

    //show a details panel about the book you clicked
    public void ShowBookDetailPanel()
        {
        // Needs selectedBook, selectedData and selectedHero to be set beforehand, as
        // ShowCurrentHeroBookDetails does.
        CustomFunctions.ShowObject(detailsPane, 0.5f);

        int numStars;
        double bookBonus;
        double remainingBookTimeFactor;

        //Update the bottom panel
        if (selectedData.type == BookType.account)
            {
            detailsChaptersComplete.text = selectedBook.chaptersComplete.ToString("n0");
            numStars = selectedBook.DetermineMasteryStars(selectedData);
            bookBonus = selectedBook.DetermineBonus(selectedData, globalStudyEffectBonus);
            // The progress still needed to finish the current chapter. It is turned into a time
            // estimate further down.
            remainingBookTimeFactor = (selectedBook.currentChapterRequired - selectedBook.currentChapterProgress);
            // At five stars the bar is drawn full instead of showing chapter progress.
            if (numStars >= 5)
                {
                CustomFunctions.SetExpBar(detailsChapterProgress, 0, 1, 1, true, true);
                }
            else
                {
                CustomFunctions.SetExpBar(detailsChapterProgress, 0, selectedBook.currentChapterRequired, selectedBook.currentChapterProgress, true, true);
                }
            }
        else
            {
            // Hero-type books read their progress from the selected hero's own copy, not from
            // selectedBook.
            Book currentHeroBook = selectedHero.GetBook(selectedData.id);
            detailsChaptersComplete.text = currentHeroBook.chaptersComplete.ToString("n0");
            numStars = currentHeroBook.DetermineMasteryStars(selectedData);
            bookBonus = currentHeroBook.DetermineBonus(selectedData, globalStudyEffectBonus);
            remainingBookTimeFactor = (currentHeroBook.currentChapterRequired - currentHeroBook.currentChapterProgress);
            if (numStars >= 5)
                {
                CustomFunctions.SetExpBar(detailsChapterProgress, 0, 1, 1, true, true);
                }
            else
                {
                CustomFunctions.SetExpBar(detailsChapterProgress, 0, currentHeroBook.currentChapterRequired, currentHeroBook.currentChapterProgress, true, true);
                }
            }

        //Update the middle panel
        detailsImage.sprite = selectedData.bookImage;
        detailsTitle.text = selectedData.name;
        detailsTotalChapters.text = selectedData.numChapters.ToString() + " chapters";
        detailsFlavorText.text = selectedData.flavorText;
        detailsBonusImage.sprite = CustomFunctions.GetGlobalModIcon(selectedData.bonusType);
        detailsBonusDescription.text = CustomFunctions.GetGlobalModDescription(selectedData.bonusType);

        // Divides the remaining progress by the selected hero's multiplier. If another hero holds
        // the book, the estimate is still for the selected hero. Example: 600 remaining at 2.0x
        // shows about 300 s.
        double totalTime = (remainingBookTimeFactor)/ CalculateTotalStudyBonus(selectedHero);
        if (numStars < 5)
            {
            chapterCompleteTime.text = "~" + DisplayConversions.FormatTime_D_H_M_S((float)totalTime, 2);
            }
        else
            {
            chapterCompleteTime.text = "Book is complete!";
            }
        

        // Flat bonuses get an explicit plus sign when non-negative. Percent bonuses go through the
        // shared bonus formatter.
        if (selectedData.modType == ModType.flat)
            {
            if (bookBonus >= 0)
                {
                detailsBonusValue.text = "+" + bookBonus.ToString("n0");
                }
            else
                {
                detailsBonusValue.text = bookBonus.ToString("n0");
                }
            }
        else
            {
            detailsBonusValue.text = DisplayConversions.FormatBonusForDisplay(selectedData.bonusType, bookBonus, UpgradeDisplayType.percent, 2);
            }

        //update stars
        for (int s = 0; s < numStars; s++)
            {
            masteryStars[s].color = Color.white;
            }
        //make sure other stars are off
        for (int s = numStars; s < 5; s++)
            {
            masteryStars[s].color = Color.clear;
            }

        //update the check out or check in button
        if (selectedBook.hero_reader_id == 0)
            {
            if (selectedHero.currentBook == 0)
                {
                checkOutButtonText.text = "Check Out";
                }
            else
                {
                checkOutButtonText.text = "Return current book & check this out";
                }
            detailsAvatar.gameObject.SetActive(false);
            checkOutReturnButton.interactable = true;
            }
        else
            {
            detailsAvatar.gameObject.SetActive(true);
            // Shows the reader's avatar. Only that reader can press the button, and for them it
            // becomes Return.
            detailsAvatar.sprite = Resources.Load<Sprite>("Avatars/" + GM.player.GetHero(selectedBook.hero_reader_id).avatar.ToString());
            if (selectedHero.id == selectedBook.hero_reader_id)
                {
                checkOutReturnButton.interactable = true;
                checkOutButtonText.text = "Return";
                }
            else
                {
                checkOutReturnButton.interactable = false;
                checkOutButtonText.text = "Can't Check Out!";
                }
            }


        Hint libraryHint = GM.player.GetHint((int)HintType.libraryHint);
        
        // The hint is shown once. CompleteHint marks it done so later openings skip it.
        if (libraryHint.completed == false)
            {
            GM.GenerateHintBox(ArrowDirection.downLeft, 106, -74, "On this screen you can see what the bonus is, who has the book checked out, and what the progress is.  You can also click down here to check it out or in.", "Look\nHere", 0);
            libraryHint.CompleteHint();
            }
        }
    #endregion
    #region private methods

    public void StudyBurstTime(float duration)
        {
        // Burst only runs once its upgrade has a level. The timer lives on the player and counts
        // down by each tick's duration.
        if(burstUpg.level > 0)
            {
            float leftoverTime = 0f;

            if(GM.player.libraryStudyBurstTimer > duration)
                {
                leftoverTime = duration - GM.player.libraryStudyBurstTimer;
                }
            else
                {
                GM.player.libraryStudyBurstTimer -= duration;
                }

            GM.player.libraryStudyBurstTimer -= duration;

            // When the countdown runs out, it is restarted, and each hero then rolls separately
            // against the burst chance.
            if (GM.player.libraryStudyBurstTimer <= 0)
                {
                ResetStudyBurstTime(leftoverTime);

                //loop through all the heroes and give them a book progress bonus chance
                double burstChance = burstUpg.effectAmount;

                foreach (Hero h in GM.player.heroes)
                    {
                    // The roll succeeds when a random number from 0 to 1 falls below effectAmount.
                    // With a chance of 0.25, each hero succeeds about one time in four.
                    if (CustomFunctions.GetRandomNumber(0d, 1d) < burstChance)
                        {
                        Book currentBook = h.GetCurrentBook(GM);

                        if (currentBook != null)
                            {
                            BookData bookData = BookDatabase.GetBookData(currentBook.id);
                            // A successful roll gives the same progress as 3600 seconds of normal
                            // study at that hero's current multiplier.
                            currentBook.MakeStudyProgress(3600, CalculateTotalStudyBonus(h), bookData, GM);
                            }
                        }
                    }
                }
            }
        }

    /*
	 * UpdateAccountShelf: Goes through each bookSlot in the used part of the shelf and calls LoadSlot and updating the shelf number
	 * UpdateHeroShelf: goes through all 12 bookslots and calls LoadSlot and updates the current shelf number
	 */
    public void UpdateAccountShelf()
        {
        // Page p shows globalBooks positions p*12 to p*12+11. Positions at or past numAccountBooks
        // (23) and hero-type books are hidden. For example, page 1 shows positions 12 to 22.
        int counter = currentAccountShelf * 12;

        for (int u = 0; u < 12; u++)
            {
            //check to see if counter is >= num books
            if (counter < numAccountBooks)
                {
                Book book = GM.player.globalBooks[counter];

                BookData data = BookDatabase.GetBookData(book.id);
                if (data.type == BookType.hero)
                    {
                    accountBookSlots[u].gameObject.SetActive(false);
                    }
                else
                    {
                    accountBookSlots[u].gameObject.SetActive(true);
                    accountBookSlots[u].LoadSlot(book, data, GM);
                    }
                }
            else
                {
                accountBookSlots[u].gameObject.SetActive(false);
                }
            counter += 1;
            }

        // The shelf number is shown one-based.
        accountShelfNumber.text = (currentAccountShelf + 1).ToString("n0");
        }

    public void UpdateHeroShelf()
        {
        // Reads selectedHero.books by position, limited by numHeroBooks. With 17, page 1 shows
        // positions 12 to 16 and hides five slots.
        int counter = currentHeroShelf * 12;

        for (int u = 0; u < 12; u++)
            {
            //check to see if counter is >= num books
            if (counter < numHeroBooks)
                {
                Book book = selectedHero.books[counter];

                BookData data = BookDatabase.GetBookData(book.id);
                heroBookSlots[u].gameObject.SetActive(true);
                heroBookSlots[u].LoadSlot(book, data, GM);
                }
            else
                {
                heroBookSlots[u].gameObject.SetActive(false);
                }
            counter += 1;
            }

        heroShelfNumber.text = (currentHeroShelf + 1).ToString("n0");
        }

    public void UpdateSelectedHeroBox()
        {
        // Sprites are loaded by path from the avatar value and the class id.
        heroImage.sprite = Resources.Load<Sprite>("Avatars/" + selectedHero.avatar.ToString());
        heroClassImage.sprite = Resources.Load<Sprite>("Icons/Classes/" + selectedHero.currentClass.id.ToString());

        Book currentHeroBook = selectedHero.GetCurrentBook(GM);

        if (currentHeroBook != null)
            {
            BookData currentHeroBookData = BookDatabase.GetBookData(currentHeroBook.id);
            currentBook.sprite = currentHeroBookData.bookImage;
            }
        else
            {
            // With no current book, a fallback icon is shown.
            currentBook.sprite = Resources.Load<Sprite>("Icons/UI/NotFound");
            }

        currentActivity.sprite = Resources.Load<Sprite>("Icons/Activities/" + selectedHero.activity.ToString());

        double activityBonus = DetermineActivityBonus(selectedHero.activity);
        double heroSpeedBonus = selectedHero.GetStudySpeedBonus(GM);
        // The same product as CalculateTotalStudyBonus, built from its parts here so that each
        // factor can be shown.
        double totalBonus = activityBonus * heroSpeedBonus * libraryFeatureBonus * globalStudySpeedBonus;

        activityMult.text = activityBonus.ToString("n2") + "x";
        heroMult.text = heroSpeedBonus.ToString("n2") + "x";
        libraryMult.text = libraryFeatureBonus.ToString("n2") + "x";
        globalMult.text = globalStudySpeedBonus.ToString("n2") + "x";
        studyRate.text = totalBonus.ToString("n2") + "x";
        }

    public void ShowCurrentHeroBookDetails()
        {
        Book currentBook = selectedHero.GetCurrentBook(GM);
        if(currentBook != null)
            {
            // For hero-type books, selectedBook is the account copy, which holds the reader id the
            // checkout button tests. The detail panel still takes progress from the hero's copy.
            selectedData = BookDatabase.GetBookData(currentBook.id);
            if(selectedData.type == BookType.hero)
                {
                selectedBook = GM.player.GetAccountBook(selectedData.id);
                }
            else
                {
                selectedBook = currentBook;
                }
            ShowBookDetailPanel();
            }
        }

    public void UpdateBonuses()
        {
        // Refreshes all three cached multipliers. Anything that changes workers, levels or
        // upgrades needs this before the new rates take effect.
        libraryFeatureBonus = DetermineLibraryBonus();

        globalStudySpeedBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.studySpeed, GM).calcMultValue;

        if (studySpeedUpg.level > 0)
            {
            // The upgrade's effect is added to the global modifier, not multiplied into it.
            globalStudySpeedBonus += studySpeedUpg.effectAmount;
            }

        globalStudyEffectBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.studyEffect, GM).calcMultValue;

        if (bookEffectUpg.level > 0)
            {
            globalStudyEffectBonus += bookEffectUpg.effectAmount;
            }

        // The tooltip is stored under the bonus icon's GameObject name, so that name is the lookup
        // key.
        GM.tooltipPopup.tooltips[bonusIcon.name] = "<size=18>" + "Library Bonus: " + libraryFeatureBonus.ToString("n2") + "x" + "</size>\n\n" + "Study Speed Bonus: "
            + globalStudySpeedBonus.ToString("n2") + "x" + "</size>\n\n" + "Study Effect Bonus: " + globalStudyEffectBonus.ToString("n2") + "x" + "</size>";
        }

    public void UpdateLibraryXpBar()
        {
        libraryLevelText.text = libraryFeature.level.ToString("n0");
        // Fills the bar between the XP of the last level and the next one, using the feature's
        // current XP.
        CustomFunctions.SetExpBar(libraryXpBar, libraryFeature.XPforLastLevel, libraryFeature.XPforNextLevel, libraryFeature.XP, false, false);
        }

    #endregion
    }

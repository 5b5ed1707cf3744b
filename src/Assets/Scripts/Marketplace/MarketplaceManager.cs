/*
 * Runs the marketplace hub screen. It shows the player's marketplace credit balance, enables or
 * blanks each stall button by whether that store's feature is unlocked, opens and closes the
 * individual store screens, and periodically refreshes notification badges. SetupOnStartup has to
 * run first, because it assigns marketplaceFeature and credits, which Update and CloseStore then
 * read. While the game is running, Update adds up elapsed time and calls ActivateWindow every
 * tickPeriod seconds. ActivateWindow reads flags from the alchemy, apothecary and bazaar managers
 * to toggle the badges and the exterior marketplace image. OpenStore records the showing store in
 * openStore, and CloseStore resets it to Feature.explore.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class MarketplaceManager : MonoBehaviour
{
    /// <summary>
    /// Seconds of running game time between notification refreshes in Update.
    /// </summary>
    private readonly float tickPeriod = 120f;
    /// <summary>
    /// Grows by Time.deltaTime only while GM.gameIsRunning is true, so paused time does not count
    /// toward the next refresh. It goes back to zero after each refresh.
    /// </summary>
    private float tickTime;


    public GameManager GM;
    public GameFeature marketplaceFeature;

    /// <summary>
    /// Feature of the store screen currently open. OpenStore sets it to that store's feature, and
    /// every CloseStore call sets it back to Feature.explore whichever name was passed.
    /// </summary>
    public Feature openStore;

    public Transform marketplaceMenuImage;

    [Header("Store Screens")]
    public Transform alchemyScreen;
    public Transform achievementsScreen;

    public Transform apothecaryScreen;
    public Transform bazaarScreen;

    [Header("Store Buttons")]
    public Button alchemistButton;
    public Transform emptyVatNotification;

    public Button armoryButton;

    public Button apothecaryButton;
    public Transform distillerCompleteNotification;
    public Transform distillerVacantNotification;
    public Transform brewCompleteNotification;
    public Transform brewIdleNotification;
    public Transform apothUpgNotification;

    public Button bazaarButton;
    public Transform bazUpgNotification;

    public Button questsButton;
    public Button acheivementsButton;


    [Header("Marketplace Credits")]
    public Resource credits;
    public TextMeshProUGUI marketplaceCreditText;

    // Start is called before the first frame update
    void Start()
    {

    }


    /// <summary>
    /// Call when a game is set up. It caches the feature and credit references that Update and
    /// CloseStore depend on, hides the store screens, and relabels every stall button from its
    /// feature's unlock state.
    /// </summary>
    public void SetupOnStartup()
    {
        //Get the current Marketplace credits
        marketplaceFeature = GM.player.GetFeature(Feature.marketplace);
        // Kept in a field so CloseStore can redisplay the current amount each time a store is
        // closed.
        credits = GM.player.GetResource(ResourceType.marketplaceCredits);
        // The label is filled here and again on every CloseStore call; nothing else in this class
        // rewrites it.
        marketplaceCreditText.text = DisplayConversions.ConvertNumberForDisplay(credits.amount);

        //Close each mini-store menu
        CloseAllStores();

        //Secretly deactivate  stores that have not been unlocked yet
        if (!GM.player.GetFeature(Feature.alchemy).unlocked)
        {
            // A locked store's button is disabled and given the shared empty-stall label. The
            // embedded newlines give it the same two-line spacing as the unlocked label, so only
            // the words change.
            alchemistButton.interactable = false;
            alchemistButton.GetComponentInChildren<TextMeshProUGUI>().text = "Empty\n\n\n\n\nStall";

        }
        else
        {
            alchemistButton.interactable = true;
            alchemistButton.GetComponentInChildren<TextMeshProUGUI>().text = "Enter\n\n\n\n\nAlchemistry";
        }


        if (!GM.player.GetFeature(Feature.apothecary).unlocked)
        {
            apothecaryButton.interactable = false;
            apothecaryButton.GetComponentInChildren<TextMeshProUGUI>().text = "Empty\n\n\n\n\nStall";

        }
        else
        {
            apothecaryButton.interactable = true;
            apothecaryButton.GetComponentInChildren<TextMeshProUGUI>().text = "Enter\n\n\n\n\nApothecary";
        }

        if (!GM.player.GetFeature(Feature.bazaar).unlocked)
        {
            bazaarButton.interactable = false;
            bazaarButton.GetComponentInChildren<TextMeshProUGUI>().text = "Empty\n\n\n\n\nStall";

        }
        else
        {
            bazaarButton.interactable = true;
            bazaarButton.GetComponentInChildren<TextMeshProUGUI>().text = "Enter\n\n\n\n\nBazaar";
        }

        if (!GM.player.GetFeature(Feature.armory).unlocked)
        {
            armoryButton.interactable = false;
            armoryButton.GetComponentInChildren<TextMeshProUGUI>().text = "Empty\n\n\n\n\nStall";

        }
        else
        {
            armoryButton.interactable = true;
            armoryButton.GetComponentInChildren<TextMeshProUGUI>().text = "Enter\n\n\n\n\nArmory";
        }

        if (!GM.player.GetFeature(Feature.quests).unlocked)
        {
            questsButton.interactable = false;
            questsButton.GetComponentInChildren<TextMeshProUGUI>().text = "Empty\n\n\n\n\nStall";

        }
        else
        {
            questsButton.interactable = true;
            questsButton.GetComponentInChildren<TextMeshProUGUI>().text = "Enter\n\n\n\n\nQuestery";
        }

        if (!GM.player.GetFeature(Feature.achievements).unlocked)
        {
            acheivementsButton.interactable = false;
            acheivementsButton.GetComponentInChildren<TextMeshProUGUI>().text = "Empty\n\n\n\n\nStall";

        }
        else
        {
            acheivementsButton.interactable = true;
            acheivementsButton.GetComponentInChildren<TextMeshProUGUI>().text = "Enter\n\n\n\n\nA Cheese Mintery";
        }
  

       // The dragon mullet store is hidden on every setup, whatever the unlock states above.
       GM.purchaseManager.HideDragonMulletStore();
    }


    // Update is called once per frame
    void Update()
    {
        // Until the marketplace feature is unlocked, the timer does not advance and no badges are
        // refreshed.
        if (!marketplaceFeature.unlocked)
        {
            return;
        }

        if (GM.gameIsRunning)
        {
            tickTime += Time.deltaTime;
        }

        // Example: at 60 fps each running frame adds about 0.0167 s, so the refresh fires on the
        // first frame where the total passes 120, after roughly 7,200 frames. Any time beyond 120
        // is dropped by the reset to zero instead of carried into the next period.
        if (tickTime > tickPeriod) //120
        {
            ActivateWindow();
            tickTime = 0f;
        }

        
    }

    //Update the exterior building image and the notifications within
    public void ActivateWindow()
    {
        //Check for various notifications
        bool vatWarning = false;
        // Only some checks feed the two warning flags. Idle vats set vatWarning, and finished
        // distilling or brewing set apothWarning. The vacant-distiller, idle-brewer and
        // upgrade-point badges show inside the building but never affect the exterior image.
        if(GM.alchemyManager.idleVats > 0)
        {
            emptyVatNotification.gameObject.SetActive(true);
            vatWarning = true;
        }
        else
        {
            emptyVatNotification.gameObject.SetActive(false);
        }

        //Apothecary's notifications are a little more complex
        bool apothWarning = false;
        if(GM.apothecaryMgr.vacantDistilling == true)
        {
            distillerVacantNotification.gameObject.SetActive(true);
        }
        else
        {
            distillerVacantNotification.gameObject.SetActive(false);
        }

        if(GM.apothecaryMgr.completeDistilling == true)
        {
            distillerCompleteNotification.gameObject.SetActive(true);
            apothWarning = true;
        }
        else
        {
            distillerCompleteNotification.gameObject.SetActive(false);
        }

        // An upgrade badge appears when the calculated available points are above zero. The
        // apothecary and the bazaar each compute this from the feature held by their own manager.
        if (GM.player.apothecary.CalculateAvailableUpgradePoints(GM, GM.apothecaryMgr.apothecaryFeature) > 0)
        {
            apothUpgNotification.gameObject.SetActive(true);
            
        }
        else
        {
            apothUpgNotification.gameObject.SetActive(false);
            
        }

        if (GM.player.bazaar.CalculateAvailableUpgradePoints(GM, GM.bazaarMgr.bazaarFeature) > 0)
        {
            bazUpgNotification.gameObject.SetActive(true);

        }
        else
        {
            bazUpgNotification.gameObject.SetActive(false);

        }

        if (GM.apothecaryMgr.vacantBrewing == true)
        {
           brewIdleNotification.gameObject.SetActive(true);

        }
        else
        {
           brewIdleNotification.gameObject.SetActive(false);

        }

        if (GM.apothecaryMgr.completeBrewing == true)
        {
            brewCompleteNotification.gameObject.SetActive(true);
            apothWarning = true;

        }
        else
        {
            brewCompleteNotification.gameObject.SetActive(false);

        }



        //Use above variables to update the Marketplace back-level window
        bool updateMarketplaceImage = false;
        // Player settings entries 3 and 13 gate whether each warning kind may light the exterior
        // image. If both are off, the image stays hidden whatever is pending.
        if (GM.player.settings[3] == true && vatWarning == true)
        {
            updateMarketplaceImage = true;
        }

        if(GM.player.settings[13] == true && apothWarning == true)
        {
            updateMarketplaceImage = true;
        }

        // Example: with setting 3 off and setting 13 on, idle vats alone leave the image hidden,
        // but a finished brew shows it.
        marketplaceMenuImage.gameObject.SetActive(updateMarketplaceImage);

    }


    /// <summary>
    /// Each CloseStore call also refreshes the credit label and resets openStore, so after this
    /// openStore is Feature.explore.
    /// </summary>
    public void CloseAllStores()
    {
        CloseStore("alchemist");
        CloseStore("achievements");
        CloseStore("apothecary");
        CloseStore("bazaar");
        CloseStore("quests");
        CloseStore("armory");
    }

    /// <summary>
    /// Hides the named store screen over half a second, then redisplays the credit amount so the
    /// hub label matches any credit change made while the store was open. A name with no matching
    /// case skips the hide but still runs the refresh and the openStore reset.
    /// </summary>
    public void CloseStore(string which)
    {
        switch (which)
        {
            case "alchemist":
                CustomFunctions.HideObject(alchemyScreen.gameObject, .5f);
                break;

            case "achievements":
                CustomFunctions.HideObject(achievementsScreen.gameObject, .5f);
                break;

            case "apothecary":
                CustomFunctions.HideObject(apothecaryScreen.gameObject, .5f);
                break;

            case "bazaar":
                CustomFunctions.HideObject(bazaarScreen.gameObject, .5f);
                break;

        }

        marketplaceCreditText.text = DisplayConversions.ConvertNumberForDisplay(credits.amount);
        openStore = Feature.explore;

    }

    /// <summary>
    /// Shows the named screen over half a second and has the owning manager prepare it: alchemy and
    /// bazaar pages are set up and the achievements page is refreshed. On the first visit it shows
    /// a one-time hint, then records the store in openStore. A name with no matching case does
    /// nothing.
    /// </summary>
    public void OpenStore(string which)
    {
        Hint curHint;

        switch (which)
        {
            case "alchemist":
                CustomFunctions.ShowObject(alchemyScreen.gameObject, 0.5f);
                GM.alchemyManager.SetupOnStartup();

                //Check if this is a brand new game, and if so, show a popup
                curHint = GM.player.GetHint(21);
                // The hint is marked complete right after it is generated, so later visits skip
                // it.
                if (curHint.completed == false)
                {
                    GM.GenerateHintBox(ArrowDirection.none, 0f, 0f, "This is the Alchemist shop.  The Alchemist can convert resources to other resources for a mullet fee.", "Look\nHere", 124);
                    curHint.CompleteHint();
                }

                openStore = Feature.alchemy;

                break;

            case "achievements":
                CustomFunctions.ShowObject(achievementsScreen.gameObject, 0.5f);
                GM.cheevManager.UpdateCheevePage();

                //Check if this is a brand new game, and if so, show a popup
                curHint = GM.player.GetHint(45);
                if (curHint.completed == false)
                {
                    GM.GenerateHintBox(ArrowDirection.none, 0f, 0f, "This is the A Cheese Mintery, where you can see information about A Cheese Mints (achievements)", "Look\nHere", 0);
                    curHint.CompleteHint();
                }

                openStore = Feature.achievements;
                break;

            case "apothecary":
                // The apothecary branch makes no manager setup call before showing its screen,
                // unlike the alchemy, achievements and bazaar branches.
                CustomFunctions.ShowObject(apothecaryScreen.gameObject, 0.5f);

                //Check if this is a brand new game, and if so, show a popup
                curHint = GM.player.GetHint(22);
                if (curHint.completed == false)
                {
                    GM.GenerateHintBox(ArrowDirection.none, 0f, 0f, "This is the Apothecary!  The Apothecary is all about potions and other consumables.", "Look\nHere", 130);
                    curHint.CompleteHint();
                }

                openStore = Feature.apothecary;
                break;

            case "bazaar":
                CustomFunctions.ShowObject(bazaarScreen.gameObject, 0.5f);
                GM.bazaarMgr.ActivatePage();

                //Check if this is a brand new game, and if so, show a popup
                curHint = GM.player.GetHint(44);
                if (curHint.completed == false)
                {
                    GM.GenerateHintBox(ArrowDirection.none, 0f, 0f, "This is the Bizarre Bazaar!  The Bazaar is all about materials (monster drops).", "Look\nHere", 0);
                    curHint.CompleteHint();
                }



                openStore = Feature.bazaar;
                break;

        }

    }





}

/*
 * Shows a hint with at most one of eight direction arrows and an optional caption beside it.
 * Clicking it fades the box out, starts a countdown that `Update` finishes by destroying the box,
 * and may ask the `GameManager` for a follow-up hint looked up by `nextHint`. `SetupNextHint` must
 * supply `GM` before `CloseBox` finds a follow-up id.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

//The hint box prefab (GameManager.GenerateHintBox): a message and an arrow pointing at what it is about; clicking it closes it and shows its follow-up hint
public class HintBox : MonoBehaviour
{
    /// <summary>
    /// Read only by `CloseBox`, to generate the follow-up box.
    /// </summary>
    public GameManager GM;
    public TextMeshProUGUI hintText;
    public TextMeshProUGUI arrowText;
    /// <summary>
    /// Exactly one of these eight is active per direction; `ArrowDirection.none` leaves all of them
    /// hidden.
    /// </summary>
    public GameObject upArrow;
    public GameObject downArrow;
    public GameObject leftArrow;
    public GameObject rightArrow;
    public GameObject upLeftArrow;
    public GameObject upRightArrow;
    public GameObject downLeftArrow;
    public GameObject downRightArrow;
    /// <summary>
    /// Key into `followUps`; the default 0 has no entry, so a box never given an id ends the chain.
    /// </summary>
    public int nextHint;

    //The follow-up hints (the nextHint ids the callers pass), shown where this one was; written for the port, the game's own texts are not in the scripts
    static readonly Dictionary<int, string> followUps = new Dictionary<int, string> {
        { 10, "Pick a map's overworld, dungeon or secret area here, then click Explore to send your party in." },
        { 20, "Foremen lead your build crews.  The better the foreman, the faster things get built." },
        { 24, "Upgrading buildings makes them better, and some buildings only unlock once others are upgraded." },
        { 30, "Clear a dungeon to open the way to the next area." },
        { 41, "Equipment, materials and the explore bag each have their own page too." },
        { 50, "Upgrade and salvage your equipment here to make your heroes less bad." },
        { 60, "Training raises these grades, and higher grades make your foreman's crew faster." },
        { 90, "Hired heroes need something to do - give them an activity on the heroes screen." },
        { 100, "Choose an expedition, send a team of heroes, and they'll come back with loot - if they don't fail." },
        { 111, "Then choose one of the activities in the activities panel." },
        { 114, "Skills level up as heroes use them - equip new ones as your heroes unlock them." },
        { 120, "The shops here sell their goods for marketplace credits." },
        { 124, "Choose a resource to convert, how much of it, and what to turn it into." },
        { 130, "Use the buttons at the top to buy, store, donate, distill, brew and upgrade." },
        { 132, "Buying costs apothecary credits - donate consumables to earn more." },
        { 133, "Stored consumables stay safe in the apothecary until you take them back." },
        { 134, "Then choose how many to load and start the distiller." },
        { 136, "Spend upgrade points on the upgrades below to improve the apothecary." },
        { 160, "Artifacts need workers to charge.  A fully charged artifact can be upgraded." },
        { 180, "Give a team workers and resources, then choose a project for it to research." },
        { 181, "Spend the team's upgrade points on the upgrades below." },
        { 187, "Select the project to start researching it." },
        { 200, "Blessings come from offerings to the OMEGA MULLET - they're shown below." },
        { 201, "Click Offer when you can afford an offering to get its blessing." },
        { 210, "Choose a book for a hero to study.  Finished books keep their bonus." },
        { 220, "Plant in a plot, wait, then harvest the plants." },
        { 223, "Each plot upgrade costs plants harvested from your garden." },
        { 224, "Harvest early and you get less - wait longer for more." },
    };

    /// <summary>
    /// Negative means no countdown; `CloseBox` sets it to 1.
    /// </summary>
    public float destroyCountdown = -1;

    public void Update()
    {
        // Only a positive value counts down, so the -1 default never destroys the box. Once the
        // value reaches 0 or below, later frames skip this block.
        if (destroyCountdown > 0)
        {
            // At 60 fps each frame subtracts about 0.0167, so a countdown of 1 lasts about 60
            // frames.
            destroyCountdown -= Time.deltaTime;
            if (destroyCountdown <= 0)
            {
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// An empty caption keeps `arrowText` hidden.
    /// </summary>
    public void SetArrows(ArrowDirection dir)
    {
        SetArrows(dir, "");
    }

    public void SetArrows(ArrowDirection dir, string arrowMessage)
    {
        // Every arrow is set on each call, so an arrow left from an earlier direction is switched
        // off.
        upArrow.SetActive(dir == ArrowDirection.up);
        downArrow.SetActive(dir == ArrowDirection.down);
        leftArrow.SetActive(dir == ArrowDirection.left);
        rightArrow.SetActive(dir == ArrowDirection.right);
        upLeftArrow.SetActive(dir == ArrowDirection.upLeft);
        upRightArrow.SetActive(dir == ArrowDirection.upRight);
        downLeftArrow.SetActive(dir == ArrowDirection.downLeft);
        downRightArrow.SetActive(dir == ArrowDirection.downRight);
        arrowText.text = arrowMessage;
        // The caption shows only with both an arrow and text: (up, "") hides it, and so does
        // (none, "Go").
        arrowText.gameObject.SetActive(dir != ArrowDirection.none && arrowMessage != "");
    }

    public void PositionBox(float x, float y)
    {
        // Local, so relative to the parent's transform; z is always 0.
        transform.localPosition = new Vector3(x, y, 0);
    }

    public void SetText(string message)
    {
        hintText.text = message;
    }

    /// <summary>
    /// The parameters shadow the fields, hence `this.`.
    /// </summary>
    public void SetupNextHint(GameManager GM, int nextHint)
    {
        this.GM = GM;
        this.nextHint = nextHint;
    }

    //Button: the whole box; closes it, as the plot panel closes, and shows the follow-up hint if there is one
    public void CloseBox()
    {
        CustomFunctions.HideObject(gameObject, 0.5f);
        // `Update` destroys the object about one second of frame time later, so the box outlives
        // this call.
        destroyCountdown = 1;
        // `TryGetValue` returns false for ids with no entry, and then no follow-up is made.
        if (followUps.TryGetValue(nextHint, out string followUp))
        {
            // The position is read while the box still exists, because destruction waits for the
            // countdown.
            GM.GenerateHintBox(ArrowDirection.none, transform.localPosition.x, transform.localPosition.y, followUp);
        }
    }
}

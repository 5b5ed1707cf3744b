/*
 * Drives one animated combat or popup icon: StartFade resets the motion modifiers, picks a sprite,
 * size, position and motion for the given mode string, and makes the image fully opaque. Update
 * then works in fixed ticks of about 0.04 seconds, lowering alpha after an optional delay and, on
 * its own delay, applying the move, rotate and grow or shrink flags. When the alpha reaches zero
 * the image object is destroyed. Click passes clickable combat icons back to the game manager's
 * combat object.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Fade : MonoBehaviour
{
    public GameManager GM;
    public Image FadingImage;
    public TextMeshProUGUI fadingText;
    /// <summary>
    /// Each tick these are given the main image's whole colour, RGB included, not just its alpha.
    /// </summary>
    public Image[] extraFadingImages;
    /// <summary>
    /// Seconds for the alpha to fall from 1 to 0, since each tick removes elapsed tick time divided
    /// by this value.
    /// </summary>
    public float timeToFade;
    public float timeUntilMoving;
    public string fadeMode;
    public bool floatUp;
    public bool floatDown;
    public bool floatRight;
    public bool floatLeft;
    /// <summary>
    /// Distance in local units per movement tick, raised by moveAcceleration before every move.
    /// </summary>
    public float moveSpeed = 1;
    public float moveAcceleration;
    public bool shrink;
    public bool grow;
    public float growShrinkRate = 0.03f;
    /// <summary>
    /// Shrink stops once the x scale drops below this, and grow stops once it rises above growStop.
    /// </summary>
    public float shrinkStop = 0.1f;
    public float growStop = 2f;
    /// <summary>
    /// Degrees around Z applied each movement tick; zero turns rotation off.
    /// </summary>
    public float rotateAmount;
    public bool fading;
    public bool clickable;
    /// <summary>
    /// Seconds still to wait before fading or moving begins; each is lowered by a fixed tickPeriod
    /// per tick.
    /// </summary>
    public float fadingDelayLeft;
    public float movingDelayLeft;
    /// <summary>
    /// Work runs in ticks of this length, so speeds and rates are per tick, not per frame.
    /// </summary>
    private readonly float tickPeriod = 0.04f;
    private float tickTime;


    /// <summary>
    /// Shows the image and sets its scale to 1 so the fade starts from full size.
    /// </summary>
    public void Start()
    {
        FadingImage.gameObject.SetActive(true);
        FadingImage.transform.localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Does nothing until StartFade sets fading. Frame time builds up in tickTime, and once it
    /// reaches tickPeriod one tick of fading and movement runs, then tickTime goes back to zero.
    /// </summary>
    public void Update()
    {
        if (fading == true)
        {
            tickTime += Time.deltaTime;
            if (tickTime >= tickPeriod)
            {
                if (fadingDelayLeft > 0) // If there's still a delay to going to fade
                {
                    // The fixed period is taken off, not the measured tickTime, so the delay
                    // counts ticks.
                    fadingDelayLeft -= tickPeriod;
                }
                else
                {
                    Color colorFadingImage = FadingImage.color;

                    // For example tickTime 0.041 and timeToFade 1.5 take about 0.027 off per tick,
                    // so the fade lasts about 37 ticks, roughly 1.5 seconds.
                    colorFadingImage.a -= (tickTime / timeToFade); // Fade out the image
                    FadingImage.color = colorFadingImage;

                    // Fade out extra cutting
                    if (extraFadingImages != null)
                        foreach (Image img in extraFadingImages)
                            img.color = colorFadingImage;

                    // When text is present, the colour checked below is the text's, so the text's
                    // alpha decides when the fade ends.
                    if (fadingText != null)
                    {
                        colorFadingImage = fadingText.color;
                        colorFadingImage.a -= (tickTime / timeToFade);
                        fadingText.color = colorFadingImage;
                    }

                    if (colorFadingImage.a <= 0)
                    {
                        fading = false;
                        // Only the image object is destroyed, and the return skips any movement
                        // for this tick.
                        Destroy(FadingImage.gameObject);
                        return;
                    }
                }
                // Movement has its own delay and runs even while the fade delay is still counting
                // down.
                if (movingDelayLeft > 0) // If there's still a delay to going moving is satisfied
                {
                    movingDelayLeft -= tickPeriod;
                }
                else
                {
                    // Speed rises before the move, so with speed 3 and acceleration 0.7 the first
                    // step is 3.7, then 4.4.
                    moveSpeed += moveAcceleration;

                    // Up wins over down and right wins over left if both flags are set; one
                    // vertical and one horizontal move can run in the same tick.
                    if (floatUp == true)
                    {
                        FloatUpwards();
                    }
                    else if (floatDown == true)
                    {
                        FloatDownwards();
                    }

                    if (floatRight == true)
                    {
                        FloatRight();
                    }
                    else if (floatLeft == true)
                    {
                        FloatLeft();
                    }

                    if (rotateAmount != 0)
                        Rotate();

                    // Grow takes priority over shrink when both are set.
                    if (grow == true)
                    {
                        Grow();
                    }
                    else if (shrink == true)
                    {
                        Shrink();
                    }
                }

                // Any time past tickPeriod is dropped rather than carried into the next tick.
                tickTime = 0;
            }
        }
    }

    /// <summary>
    /// Removes the image at once without fading. For the popupBox mode it first sets the game
    /// manager's popUpTickTime to 2.95.
    /// </summary>
    public void DestroyFadeObject()
    {
        if (fadeMode == "popupBox")
        {
            GM.popUpTickTime = 2.95f;
        }

        Destroy(FadingImage.gameObject);
    }

    // I made modifier variables and separated the functionality instead of many individual functions with the same similar functionality (the elgant way)
    public void StartFade(GameManager GM, bool centered, string whichMode = "", float fadeDelayTime = 0, float timeToFade = 1.5f)
    {
        // Sets up a new fade. Modifiers are cleared first so flags from an earlier use of this
        // object don't carry over, then the mode branches set new ones, and alpha goes back to 1
        // at the end.
        this.GM = GM;
        ResetFade();
        fadeMode = whichMode;
        FadingImage.gameObject.SetActive(true);
        fading = true;
        this.timeToFade = timeToFade;
        fadingDelayLeft = fadeDelayTime;
        // Random.Range on ints leaves out the upper bound, so x is 1 to 6. It picks the hit bubble
        // sprite and its text offset.
        int x = UnityEngine.Random.Range(1, 7); // The type of text bubble to be displayed

        if (!centered) // If the image is random
        {
            
            Vector3 FImg = FadingImage.transform.localPosition;
            // Sets a random position up to 30 units from the parent's origin on each axis.
            FImg.x = UnityEngine.Random.Range(-30f, 30f);
            FImg.y = UnityEngine.Random.Range(-30f, 30f);
            FadingImage.transform.localPosition = FImg;

            // Set custom text offsets
            if(fadeMode == "hit")
            {
                // Offsets are added to the text's current position. A roll of 4 has no branch, so
                // the text stays where it is.
                if(x == 1) // Round bubble
                {
                    ModifyObjectPosition(fadingText.gameObject, -10, -9);
                }
                else if(x == 2) // Highest bubble
                {
                    ModifyObjectPosition(fadingText.gameObject, +3, 10);
                }
                else if(x == 3) // Long bubble right
                {
                    ModifyObjectPosition(fadingText.gameObject, +1, -4);
                    
                }
                else if(x == 5) // Medium bubble
                {
                   ModifyObjectPosition(fadingText.gameObject, -10, -5);
                }
                else if(x == 6) // Medium Long Bubble
                {
                    ModifyObjectPosition(fadingText.gameObject, -23, -14);
                }
            }
        }
        else // If the image is centered
        {
            // Centered images sit at the origin with z of 1.
            Vector3 FImg = new Vector3(0, 0, 1);
            FadingImage.transform.localPosition = FImg;
        }

        if (fadeMode == "hit")
        {
            // Uses the same x as the text offset above, so the bubble shape and text placement
            // match.
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Battle/hitbubble" + x);
            fadingText.color = Color.white;
        }
        else if (fadeMode == "splash")
        {
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Battle/splash");
            fadingText.color = Color.white;
        }
        else if (fadeMode == "crit")
        {
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Battle/crit");
            fadingText.color = Color.black;
        }
        else if (fadeMode == "canx") // First element of our combat
        {
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Battle/canx");
            // This mode and several below set a size but leave the text colour as it was.
            FadingImage.rectTransform.sizeDelta = new Vector2(140, 140);
        }
        else if (fadeMode == "clease")
        {
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Battle/cleanse");
            fadingText.color = Color.black;
        }
        else if (fadeMode == "dodge")
        {
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Battle/dodge");
            floatRight = true;
        }
        else if (fadeMode == "dead")
        {
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Battle/dead");
            FadingImage.rectTransform.sizeDelta = new Vector2(140, 140);
        }
        else if (fadeMode == "status")
        {
            // Only the size changes here, so the current sprite is kept.
            FadingImage.rectTransform.sizeDelta = new Vector2(140, 140);
        }
        else if (fadeMode == "rez")
        {
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Battle/rez");
            FadingImage.rectTransform.sizeDelta = new Vector2(140, 140);
            floatUp = true;
        }
        else if (fadeMode == "heal")
        {
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Roamers/CombatHeal");
            // Relative move: the offset adds to wherever the image already is.
            ModifyObjectPosition(FadingImage.gameObject, 0, -75);
            floatUp = true;
        }
        else if (fadeMode == "ap")
        {
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Roamers/CombatAP");
            ModifyObjectPosition(FadingImage.gameObject, 0, -85);
            floatUp = true;
        }
        else if (fadeMode == "explode")
        {
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Status/explode");
            FadingImage.rectTransform.sizeDelta = new Vector2(160, 160);
        }
        else if (fadeMode == "skill") // for use as a skill name displayed in the fade (info on looting skills for example)
        {
            ModifyObjectPosition(fadingText.gameObject, -0, +70);
            FadingImage.rectTransform.sizeDelta = new Vector2(120, 120);
            ModifyObjectPosition(FadingImage.gameObject, 0, 19);
        }
        else if (fadeMode == "attack")
        {
            ModifyObjectPosition(FadingImage.gameObject, 0, 95);
        }
        else if (fadeMode == "thorns")
        {
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Status/thorns");
            FadingImage.rectTransform.sizeDelta = new Vector2(140, 140);
        }
        else if (fadeMode == "delay")
        {
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Battle/delay");
            FadingImage.rectTransform.sizeDelta = new Vector2(140, 140);
            ModifyObjectPosition(fadingText.gameObject, 0, -75);
        }
        else if (fadeMode == "popupBox")// for the nice size and the icons
        {
            ModifyObjectPosition(FadingImage.gameObject, -640, -400);
            floatUp = true;
        }
        else if (fadeMode == "cheevePopupBox")// for the nice size and the icons
        {
            ModifyObjectPosition(FadingImage.gameObject, 166, 266);
            floatUp = true;
            // Stays still and opaque for 5 seconds before rising and fading.
            movingDelayLeft = 5f;
            fadingDelayLeft = 5f;
        }
        else if (fadeMode == "exploreMessage")// for the nice size and the icons
        {
            ModifyObjectPosition(FadingImage.gameObject, -516, -211);
            floatUp = true;
            moveSpeed = 0.5f;
        }
        else if (fadeMode == "stance")
        {
            FadingImage.rectTransform.sizeDelta = new Vector2(300, 300);
            shrink = true;
        }
        else if(fadeMode == "combatAttack" || fadeMode == "combatBomb" 
            || fadeMode == "combatCrit" || fadeMode == "combatDefend" 
            || fadeMode == "combatDelay" || fadeMode == "combatHeal" 
            || fadeMode == "combatAP" || fadeMode == "combatNegStatus")
        {
            // The mode name is also the sprite file name under Icons/Roamers.
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Roamers/" + whichMode);
            FadingImage.rectTransform.sizeDelta = new Vector2(250, 250);
            // Shrinks from scale 1 by 0.03 per tick and stops after about 30 ticks; Shrink then
            // divides moveSpeed by 3.
            shrink = true; shrinkStop = 0.1f;
            
            // Sets an absolute position, which replaces the random offset from the non-centered
            // branch.
            SetCombatPosition();

            // Only these modes respond to Click.
            clickable = true;
        }

        // executes
        else if (fadeMode == "executeCombatAttack")
        {
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Roamers/combatAttack");
            FadingImage.rectTransform.sizeDelta = new Vector2(100, 100);

            // Falls downward faster each tick, starting at a step of 3.7.
            floatDown = true; moveAcceleration = 0.7f; moveSpeed = 3;

            // Move it down
            float x2 = UnityEngine.Random.Range(-440f, 440f);
            // Random.Range on floats includes both ends; y is added to the current position, not
            // set.
            float y2 = UnityEngine.Random.Range(150f, 175);
            ModifyObjectPosition(FadingImage.gameObject, x2, y2);


            // The int range (0, 2) gives 0 or 1, an even split between the two directions.
            if (UnityEngine.Random.Range(0, 2) == 0) // left or right rotation
            {
                rotateAmount = UnityEngine.Random.Range(-15f, -9f);
            }
            else
            {
                rotateAmount = UnityEngine.Random.Range(9f, 15f);
            }
        }
        else if (fadeMode == "executeCombatCrit")
        {
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Roamers/combatCrit");
            FadingImage.rectTransform.sizeDelta = new Vector2(75, 75);

            grow = true; growShrinkRate = 0.08f;
            // 0 falls, 1 rises, and 2 has no vertical motion.
            int growLimit = UnityEngine.Random.Range(0, 3);
            if (growLimit == 0)
            {
                floatDown = true;
            }
            else if (growLimit == 1)
            {
                floatUp = true;
            }
            // The value is reused; 0 or 1 always sets one horizontal direction.
            growLimit = UnityEngine.Random.Range(0, 2); // decide floating direction
            if (growLimit == 0)
            {
                floatRight = true;
            }
            else if (growLimit == 1)
            {
                floatLeft = true;
            }
            // Random acceleration between 0.3 and 1 and a starting speed between 1 and 3 give each
            // crit its own path.
            moveAcceleration = UnityEngine.Random.Range(0.3f, 1);
            moveSpeed = UnityEngine.Random.Range(1f, 3f);

            // Move it
            float x2 = UnityEngine.Random.Range(-440f, 440f);
            float y2 = UnityEngine.Random.Range(-50f, 50);
            ModifyObjectPosition(FadingImage.gameObject, x2, y2);

            growLimit = UnityEngine.Random.Range(0, 2); // left or right rotation
            if (growLimit == 0)
            {
                rotateAmount = UnityEngine.Random.Range(-9f, -4f);
            }
            else
            {
                rotateAmount = UnityEngine.Random.Range(4f, 9f);
            }
        }

        // Set transparency to 100
        Color colorFadingImage = FadingImage.color;
        // Makes the image fully opaque again; the extra images receive this whole colour.
        colorFadingImage.a = 1;
        FadingImage.color = colorFadingImage;

        // Fade out extra cutting
        if (extraFadingImages != null)
            foreach (Image img in extraFadingImages)
                img.color = colorFadingImage;

        if (fadingText != null)
        {
            // Only the text's alpha is reset, so the colour chosen by the mode branch stays.
            colorFadingImage = fadingText.color;
            colorFadingImage.a = 1;
            fadingText.color = colorFadingImage;
        }
    }

    /// <summary>
    /// Sets x and y to absolute random values in ±400 and ±100, leaving z unchanged.
    /// </summary>
    public void SetCombatPosition() // Generate a random center position
    {
        Vector3 FImg = FadingImage.transform.localPosition;
        FImg.x = UnityEngine.Random.Range(-400f, 400f);
        FImg.y = UnityEngine.Random.Range(-100f, 100f);
        FadingImage.transform.localPosition = FImg;
    }

    /// <summary>
    /// Adds to the object's current local position, so calling it twice moves it twice as far.
    /// </summary>
    public void ModifyObjectPosition(GameObject obj, float x, float y)
    {
        Vector3 pos = obj.transform.localPosition;
        pos.x += x;
        pos.y += y;
        obj.transform.localPosition = pos;
    }

    /// <summary>
    /// Moves up by moveSpeed local units; the other three float methods work the same way along
    /// their own axes.
    /// </summary>
    public void FloatUpwards()
    {
        Vector3 FImg = FadingImage.transform.localPosition;
        FImg.y += moveSpeed;
        FadingImage.transform.localPosition = FImg;
    }

    public void FloatDownwards()
    {
        Vector3 FImg = FadingImage.transform.localPosition;
        FImg.y -= moveSpeed;
        FadingImage.transform.localPosition = FImg;
    }

    public void FloatRight()
    {
        Vector3 FImg = FadingImage.transform.localPosition;
        FImg.x += moveSpeed;
        FadingImage.transform.localPosition = FImg;
    }

    public void FloatLeft()
    {
        Vector3 FImg = FadingImage.transform.localPosition;
        FImg.x -= moveSpeed;
        FadingImage.transform.localPosition = FImg;
    }

    /// <summary>
    /// Rotates about the image's own Z axis by rotateAmount degrees each call.
    /// </summary>
    public void Rotate()
    {
        FadingImage.transform.Rotate(0, 0, rotateAmount, Space.Self);
    }

    /// <summary>
    /// Scales this component's own transform, not FadingImage's. From scale 1 at rate 0.08, the
    /// thirteenth tick reaches 2.04 and passes growStop.
    /// </summary>
    public void Grow()
    {
        transform.localScale += new Vector3(growShrinkRate, growShrinkRate, 0); // grow a little

        if (transform.localScale.x > growStop)
        {
            grow = false;
        }
    }
    public void Shrink()
    {
        transform.localScale -= new Vector3(growShrinkRate, growShrinkRate, 0); // shrink a little

        if (transform.localScale.x < shrinkStop)
        {
            shrink = false;
            // Slows later movement to a third once the shrink is done.
            moveSpeed /= 3;
        }
    }

    /// <summary>
    /// Looks up the GameManager in the scene rather than using the GM field and passes this fade
    /// and its mode to the combat handler.
    /// </summary>
    public void Click()
    {
        if(clickable)
        {
            Object.FindObjectOfType<GameManager>().combat.ClickCombatRoamer(this, fadeMode);
        }
    }

    /// <summary>
    /// Restores every motion modifier to its field default and stops fading; StartFade calls this
    /// before applying a mode.
    /// </summary>
    public void ResetFade()
    {
        floatUp = false;
        floatDown = false;
        floatRight = false;
        floatLeft = false;
        moveSpeed = 1;
        moveAcceleration = 0;
        shrink = false;
        grow = false;
        growShrinkRate = 0.03f;
        shrinkStop = 0.1f;
        growStop = 2f;
        rotateAmount = 0;
        fading = false;
        clickable = false;
    }
}

/*
 * Reusable hit or miss bubbles and other fading images that stay hidden between uses. Start
 * collects the child texts and images and hides the image. StartFade picks a bubble or miss text,
 * places it and makes it opaque. Update then works in 0.05 second ticks, lowering alpha after a
 * delay and moving by one unit per tick. At zero alpha the image is either destroyed or reset to
 * its stored position and rotation and hidden again, ready for the next StartFade.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

// This is for all the fading images that come up all around the game!
public class FadeThis : MonoBehaviour
{
    public Image FadingImage;
    public TextMeshProUGUI[] FadingText;
    /// <summary>
    /// Filled in Start from all child images; each fade tick sets them to the main image's colour.
    /// </summary>
    private Image[] extraFadingImages;
    public float timeToFade = 1.5f;
    private readonly float tickPeriod = 0.05f;
    private float tickTime;
    public bool destroyWhenFaded;
    public bool floatUp;
    public bool floatDown;
    public bool floatRight;
    public bool floatLeft;
    public float rotateAmount;
    public bool fading;
    public float resetX;
    public float resetY;
    public float resetRotation;
    /// <summary>
    /// Seconds before fading starts; movement waits for it too, since it runs inside the fade
    /// branch.
    /// </summary>
    public float fadingDelayLeft;

    public void Start()
    {
        // The image is shown before the child lookups, because GetComponentsInChildren skips
        // inactive objects by default. It is hidden again afterwards.
        FadingImage.gameObject.SetActive(true);

        FadingText = GetComponentsInChildren<TextMeshProUGUI>();

        // Fade out extra cutting
        extraFadingImages = GetComponentsInChildren<Image>();

        FadingImage.gameObject.SetActive(false);
    }

    public void Update()
    {
        if (fading == true)
        {
            tickTime += Time.deltaTime;
            if (tickTime >= tickPeriod)
            {
                if (fadingDelayLeft > 0) // If there's still a delay to going to fade
                {
                    fadingDelayLeft -= tickPeriod;
                }
                else
                {
                    Color colorFadingImage = FadingImage.color;

                    // For example tickTime 0.05 and the default timeToFade 1.5 take about 0.033
                    // off per tick, about 30 ticks in all.
                    colorFadingImage.a -= (tickTime / timeToFade); // Fade out the image
                    FadingImage.color = colorFadingImage;

                    // Fade out extra cutting
                    foreach (Image img in extraFadingImages)
                        img.color = colorFadingImage;

                    // Fade out text if there is any
                    if (FadingText.GetLength(0) > 0)
                    {
                        // Every text takes the first text's colour with the lowered alpha, and
                        // that alpha decides when the fade ends.
                        colorFadingImage = FadingText[0].color;
                        colorFadingImage.a -= (tickTime / timeToFade);
                        foreach (TextMeshProUGUI text in FadingText)
                            text.color = colorFadingImage;
                    }

                    if (colorFadingImage.a <= 0)
                    {
                        // Destroying does not return, so the rest of this tick still runs.
                        if (destroyWhenFaded)
                        {
                            Destroy(FadingImage.gameObject);
                        }
                        else
                        {
                            fading = false;
                            // Puts the image back at its stored position and rotation and hides it
                            // so it can be shown again.
                            ResetToStartPos();
                            FadingImage.gameObject.SetActive(false);
                            return;
                        }
                    }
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
                }

                tickTime = 0;
            }
        }
    }

    public void StartFade(string hitOrMiss, float fadeDelayTime, bool destroyWhenDone = false)
    {
        // Any mode other than hit, canx or steadyText is treated as a miss.
        destroyWhenFaded = destroyWhenDone;

        FadingImage.gameObject.SetActive(true);
        fading = true;
        fadingDelayLeft = fadeDelayTime;

        int x;

        if (hitOrMiss == "hit")
        {
            // Int range, so 1 to 6; only 1 to 3 get a text offset below, and higher rolls keep the
            // text where it is.
            x = UnityEngine.Random.Range(1, 7);
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Battle/hitbubble" + x);
        }
        else if(hitOrMiss == "canx")
        {
            // Keeps the current sprite and uses the first text offset.
            x = 1;
        }
        else if (hitOrMiss == "steadyText")
        {
            // 99 matches no offset, and steadyText also skips the random placement below.
            x = 99;
        }
        else
        {
            // Miss bubbles come in three shapes, each with one of three random words.
            x = UnityEngine.Random.Range(1, 4);
            FadingImage.sprite = Resources.Load<Sprite>("Icons/Battle/missbubble" + x);

            int randomText = UnityEngine.Random.Range(1, 4);
            if (randomText == 1)
            {
                FadingText[0].text = "MISS!";
            }
            else if (randomText == 2)
            {
                FadingText[0].text = "WHIFF!";
            }
            else if (randomText == 3)
            {
                FadingText[0].text = "NOPE!";
            }
        }

        if(hitOrMiss != "steadyText")
        {
            Vector3 FImg = FadingImage.transform.localPosition;
            FImg.x = UnityEngine.Random.Range(-30f, 30f);
            FImg.y = UnityEngine.Random.Range(-30f, 30f);
            FadingImage.transform.localPosition = FImg;

            // Sets an absolute text position for the first text; other texts keep their own.
            Vector3 TextOffset = FadingText[0].transform.localPosition;
            if (x == 1)
            {
                TextOffset.x = -7;// -10 align left, -7 center
                TextOffset.y = -7;
            }
            else if(x == 2)
            {
                TextOffset.x = +3;// 8 used before, but needs to be moved for center justify
                TextOffset.y = 10;
            }
            else if (x == 3)
            {
                TextOffset.x = 1;
                TextOffset.y = -4;
            }
            FadingText[0].transform.localPosition = TextOffset;
        }

        // Set transparency to 100
        Color colorFadingImage = FadingImage.color;
        colorFadingImage.a = 1;
        FadingImage.color = colorFadingImage;

        // Fade out extra cutting
        if (extraFadingImages != null)
            foreach (Image img in extraFadingImages)
                img.color = colorFadingImage;

        // Checks for null because Start may not have filled the text array yet.
        if (FadingText != null && FadingText.GetLength(0) > 0)
        {
            colorFadingImage = FadingText[0].color;
            colorFadingImage.a = 1;
            foreach (TextMeshProUGUI text in FadingText)
                text.color = colorFadingImage;
        }
    }

    /// <summary>
    /// Stops any fade at once: sets the image colour's RGB to 255 and leaves its alpha as it is,
    /// copies that colour to every text, then moves the image back and hides it.
    /// </summary>
    public void ResetToStart()
    {
        Color colorFadingImage = FadingImage.color;
        colorFadingImage.b = 255;
        colorFadingImage.g = 255;
        colorFadingImage.r = 255;
        colorFadingImage.a -= (0);
        FadingImage.color = colorFadingImage;
        foreach(TextMeshProUGUI text in FadingText)
            text.color = colorFadingImage;
        fading = false;
        ResetToStartPos();
        FadingImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Moves one local unit per tick; the other float methods do the same on their own axes.
    /// </summary>
    public void FloatUpwards()
    {
        Vector3 FImg = FadingImage.transform.localPosition;
        FImg.y += 1;
        FadingImage.transform.localPosition = FImg;
    }

    public void FloatDownwards()
    {
        Vector3 FImg = FadingImage.transform.localPosition;
        FImg.y -= 1;
        FadingImage.transform.localPosition = FImg;
    }

    public void FloatRight()
    {
        Vector3 FImg = FadingImage.transform.localPosition;
        FImg.x += 1;
        FadingImage.transform.localPosition = FImg;
    }

    public void FloatLeft()
    {
        Vector3 FImg = FadingImage.transform.localPosition;
        FImg.x -= 1;
        FadingImage.transform.localPosition = FImg;
    }

    public void Rotate()
    {
        FadingImage.transform.Rotate(0, 0, rotateAmount, Space.Self);
    }

    /// <summary>
    /// resetX, resetY and resetRotation are public fields, so each instance returns to its own
    /// stored place; z is kept.
    /// </summary>
    public void ResetToStartPos()
    {
        Vector3 FImg = FadingImage.transform.localPosition;
        FImg.y = resetY;
        FImg.x = resetX;
        FadingImage.transform.localPosition = FImg;
        FadingImage.transform.localEulerAngles = new Vector3(0, 0, resetRotation);
    }
}

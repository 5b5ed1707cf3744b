/*
 * Plain data holders for on-screen popups. PopUpMessage keeps its icon as a resource path string,
 * while ExplorePopUpMessage holds an already loaded Sprite.
 */
using UnityEngine;

public class PopUpMessage
{
    public string message;
    public int importance;
    public CanvasGroup source;
    public float delayUntilFade;
    public string customImage;
    public PopUpMessage(string message, int importance, CanvasGroup source, float delayUntilFade = 2f, string customImage = "Icons/UI/exclamation")
    {
        this.message = message;
        this.importance = importance;
        this.source = source;
        this.delayUntilFade = delayUntilFade;
        this.customImage = customImage;
    }
}
public class ExplorePopUpMessage
{
    public string message;
    public float delayUntilFade = 2f;
    public Sprite customImage;
    public ExplorePopUpMessage(string message, Sprite customImage = null, float delayUntilFade = 2f)
    {
        // A null sprite falls back to loading the same exclamation icon path that PopUpMessage
        // uses as its default. Resources.Load returns null if nothing is found there.
        if(customImage == null)
        {
            this.customImage = Resources.Load<Sprite>("Icons/UI/exclamation");
        }
        else
        {
            this.customImage = customImage;
        }
        this.message = message;
        this.delayUntilFade = delayUntilFade;
    }
}

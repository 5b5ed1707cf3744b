using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ResourceBox : MonoBehaviour {
    public GameManager GM;
    public CanvasGroup tabLocation; //tab location
    public Resource resource;
    public Image image;
    public TextMeshProUGUI text;

    bool hidden = true;
    public bool hideable = true; //some are set to never be used with HideThis() so we know they will probably be assigned
    //Update Frequency controls how often the GO will update its amount, only resource boxes on current tab will attempt to update
    public float updateFrequency;
    float tickTime;

    bool showEvenIfNeverGained;

    private void Start() {
        text.text = "0";
    }

    public void Update() {
        // Zero means no polling; HideThis sets it, and ShowThis restores it.
        if (updateFrequency <= 0) {
            return;
        }

        // Time only builds while this box's tab is open or the box sits on the overview group.
        if (GM.currentTab == tabLocation || tabLocation == GM.overviewGroup) {
            tickTime += Time.deltaTime;
        }
        if (tickTime > updateFrequency) {
            UpdateAmountDisplayed();
            tickTime = 0;
        }
    }

    //assign the resource and image makeSureThisShows gets set to true if it should always show if amount of it is 0 and gainedAllTime of it is 0
    public void AssignResource(Resource res, bool makeSureThisShows = false) {
        // Shown first so that UpdateAmountDisplayed can still hide it if the resource was never
        // gained.
        ShowThis(1);
        showEvenIfNeverGained = makeSureThisShows;
        resource = res;
        // The sprite path comes from the type name, so an icon must exist under that name.
        image.sprite = Resources.Load<Sprite>("Icons/Resources/" + resource.type);
        UpdateAmountDisplayed();
    }

    //reset the resource after removing
    public void ClearResource() {
        resource = null;
    }

    //called by Update
    public void UpdateAmountDisplayed() {
        if (resource == null) {
            HideThis();
            return;
        }

        //only hide/show resource boxes that are in a VerticalLayout or open/close logic, number greater than 0 forces show
        if (resource.gainedAllTime <= 0 
            && showEvenIfNeverGained == false) {
            HideThis();
            return;
        }

        // A hidden box comes back once any amount is held, polling once per second.
        if (hidden == true && resource.amount > 0) {
            ShowThis(1);
        }

        // Floored so a fractional amount never shows as the next whole number.
        text.text = DisplayConversions.ConvertNumberForDisplay(System.Math.Floor(resource.amount));
    }

    public void HideThis() {
        // Boxes that are not hideable ignore this and keep their update frequency.
        if (hideable == false) {
            return;
        }
        CustomFunctions.HideObject(gameObject, 0f);
        updateFrequency = 0;
        hidden = true;
    }

    public void ShowThis(float updateFreq = 1) {
        CustomFunctions.ShowObject(gameObject, 0f);
        updateFrequency = updateFreq;
        hidden = false;
    }
}

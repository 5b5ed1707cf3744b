/*
 * Shows one hero activity as a box with icon, names, level and experience bar, and switches its
 * styling between current and not current. LoadActivity must run first because it sets GM and
 * activity, which every other method uses. Marking a box as current only changes this box's
 * styling; restyling the other boxes is not done here.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ActivityBox : MonoBehaviour
{
    public GameManager GM;

    public Activity activity;

    public Image activityImage;
    public Image activityImageBorder;
    public TextMeshProUGUI activityTitle;
    public TextMeshProUGUI activityName;
    public Image infoBox;
    public TextMeshProUGUI levelText;
    public Slider expBar;
    public Image sliderBar;
    public Image sliderBarBg;

    public Sprite inactiveBar;
    public Color inactiveBarBg;
    public Sprite activeBar;
    public Color activeBarBg;

    public bool currentActivity;

    public void LoadActivity(Activity activity, GameManager GM)
    {
        this.GM = GM;

        this.activity = activity;
        activityImage.sprite = Resources.Load<Sprite>("Icons/Activities/"+activity.activity.ToString());
        activityName.text = activity.ReturnActivityTitle();
        activityTitle.text = "----- " + activity.ReturnActivityName() + " -----";

        UpdateBar();
    }

    public void SetAsCurrentActivity()
    {
        // The box is only restyled when the hero manager accepts the switch and returns true.
        if(GM.heroManager.SetHeroActivity(activity.activity))
        {
            ShowAsCurrentActivity();
        }
    }

    public void ShowAsCurrentActivity()
    {
        activityImageBorder.color = Color.green;

        sliderBar.sprite = activeBar;
        sliderBarBg.color = activeBarBg;
        
        currentActivity = true;
    }

    public void SetAsNotCurrentActivity()
    {
        activityImageBorder.color = Color.white;

        sliderBar.sprite = inactiveBar;
        sliderBarBg.color = inactiveBarBg;
        
        currentActivity = false;
    }

    public void UpdateBar()
    {
        levelText.text = "LVL " + activity.level;
        // The bar is filled from the exp value between the previous and next level thresholds.
        CustomFunctions.SetExpBar(expBar, activity.expLast, activity.expNext, activity.exp, true, false);
    }
}

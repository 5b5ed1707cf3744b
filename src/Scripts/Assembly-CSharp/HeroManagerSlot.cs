/*
 * Shows one hero in the hero manager list, with avatar, class icon, activity status and
 * resurrection timer, and forwards clicks to the hero manager. LoadHero sets up a filled slot and
 * then UpdateHero draws the status-dependent parts; ClearSlot empties the slot and disables both
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class HeroManagerSlot : MonoBehaviour 
{   //Set in Editor
    public Hero hero;
    public Button heroButton;
    public Image heroImage;
    public Image statusImage; //standby, battle, Work
    public Image classImage;
    public TextMeshProUGUI rezTimerText;
    public Button swapButton;
    public GameManager GM;
    public Sprite emptyFrame;
    public Sprite heroAvatar;
    public Sprite deadImage;

    //Set in Code
    public void LoadHero(Hero hero)
    { //Called by GameManager
        this.hero = hero;

        heroAvatar = Resources.Load<Sprite>("Avatars/"+hero.avatar.ToString());

        heroImage.sprite = heroAvatar; //load hero avatar
        heroImage.color = Color.white;

        classImage.sprite = Resources.Load<Sprite>("Icons/Classes/"+hero.currentClass.id.ToString());//load class icon
        classImage.color = Color.white;

        statusImage.color = Color.white;

        swapButton.interactable = true;
        heroButton.interactable = true;

        UpdateHero();
    }

    public void UpdateHero()
    {
        // A dead hero shows the dead image and a countdown and hides the status icon; any other
        // status reloads the avatar, status and class sprites, which restores the slot once the
        // hero is back.
        switch(hero.status)
        {
            case CombatStatus.dead:
            rezTimerText.text = DisplayConversions.FormatTimeShort(hero.rezTimer);
            statusImage.color = Color.clear;
            heroImage.sprite = deadImage;
            break;
            
            default:
            heroImage.sprite = Resources.Load<Sprite>("Avatars/"+hero.avatar.ToString());
            statusImage.color = Color.white;
            statusImage.sprite = Resources.Load<Sprite>("Icons/Activities/" + hero.activity.ToString());
            classImage.sprite = Resources.Load<Sprite>("Icons/Classes/"+hero.currentClass.id.ToString());
            rezTimerText.text = " ";
            break;
        }
    }

    public void ClearSlot()
    { //Called by GameManager
        // Both buttons are disabled here because their handlers and UpdateHero all read the hero.
        hero = null;
        heroButton.interactable = false;
        heroImage.sprite = null;
        heroImage.color = Color.clear;

        classImage.color = Color.clear;
        statusImage.sprite = null;
        statusImage.color = Color.clear;
        rezTimerText.text = " ";
        DisableSwapButton();
    }

//========== BUTTONS =========
    
    public void ShowMyDetails()
    {
        // The selected hero is set first because the panel switch and the detail refresh work from
        // the hero manager's selection.
        GM.heroManager.selectedHero = hero;
        GM.heroManager.SwitchHeroDetailsPanel("overview");
        GM.heroManager.UpdateHeroDetails();
    }

    public void SwapMe()
    {
        // The slot passes its hero's index in the manager's list, found by the manager itself,
        // rather than holding its own position.
        GM.heroManager.SwapHeroesInList(GM.heroManager.FindHeroManagerSlotIndex(hero));
    }

    public void DisableSwapButton()
    {
        swapButton.interactable = false;
    }

}

/*
 * Shows a hero's avatar with HP and AP bars. LoadHero activates the slot, caches the maxHP and
 * maxAP stats and fills the bars, UpdateBars refreshes them afterwards, and ClearHero hides the
 * slot.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MiniHeroSlot : MonoBehaviour {
    public Hero hero;
    //small pic of character in light colored box
    public Image heroAvatar;
    //hp for the character
    public Stat heroHP;
    public Slider hpBar;
    //ap for the character
    public Stat heroAP;
    public Slider apBar;
    public Sprite deadSprite;

    public void ClearHero() {
        hero = null;
        gameObject.SetActive(false);
    }

    public void LoadHero(Hero hero) {
        // A null hero returns early, leaving the previous hero and visibility as they were.
        if (hero == null) {
            return;
        }
        gameObject.SetActive(true);
        this.hero = hero;
        heroAvatar.sprite = Resources.Load<Sprite>("Avatars/" + hero.avatar);
        heroHP = hero.GetStat(Stats.maxHP);
        heroAP = hero.GetStat(Stats.maxAP);
        UpdateBars();
    }

    public void UpdateBars() {
        if (hero == null) {
            return;
        }
        hpBar.value = heroHP.CurrentPercentage();
        if (hero.status == CombatStatus.dead) {
            heroAvatar.sprite = deadSprite;
        } else if (heroAvatar.sprite == deadSprite) {
            heroAvatar.sprite = Resources.Load<Sprite>("Avatars/" + hero.avatar);
        }
        apBar.value = heroAP.CurrentPercentage();
    }
}

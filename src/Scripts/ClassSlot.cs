/*
 * Shows one class for the selected hero. At level 0 the class appears locked with a hint tooltip;
 * otherwise it shows its level, a current-class marker and a tooltip with its name, description
 * and passive. Clicking hands the class to the class manager for comparison.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ClassSlot : MonoBehaviour
{
    public GameManager GM;
    public int slotID;
    public HeroClass heroClass;
    public ClassData data;

    public Image classImage;
    public Image classFrame;
    public Image lockedImage;
    public Image LevelBg;
    public TextMeshProUGUI levelText;
    public TextMeshProUGUI currentClassLabel;
    public Button compareClassButton;

    public Sprite currentClassFrame;
    public Sprite normalClassFrame;

    public void LoadClass(HeroClass heroClass, ClassData data)
    {
        this.heroClass = heroClass;
        this.data = data;
        // The frame is reset first so that a reused slot loses any earlier current-class frame.
        classFrame.sprite = normalClassFrame;

        if (heroClass.level == 0)
        {
            HideSlot();
            GM.tooltipPopup.tooltips[compareClassButton.name] = "<size=18>" + data.hint + "</size>";
            return;
        }

        // The class the selected hero already has gets the special frame and label, and its
        // compare button is disabled.
        if(GM.heroManager.selectedHero.currentClass.id == data.id)
        {
            currentClassLabel.gameObject.SetActive(true);
            classFrame.sprite = currentClassFrame;
            compareClassButton.interactable = false;
        }
        else
        {
            currentClassLabel.gameObject.SetActive(false);
            compareClassButton.interactable = true;
        }

        levelText.text = heroClass.level.ToString("n0");
        LevelBg.color = Color.white;
        classImage.color = Color.white;
        lockedImage.gameObject.SetActive(false);

        GM.tooltipPopup.tooltips[compareClassButton.name] = "<size=22>" + data.className + "</size>\n" + data.description + "\n\nPassive: " + data.passiveDesc;
    }

    public void CompareClass()
    {
        GM.heroManager.classManager.CompareClass(heroClass, data);
    }

    public void HideSlot()
    {
        compareClassButton.interactable = false;
        classImage.color = Color.clear;
        LevelBg.color = Color.clear;
        levelText.text = "";
        currentClassLabel.gameObject.SetActive(false);
        lockedImage.gameObject.SetActive(true);
    }
}

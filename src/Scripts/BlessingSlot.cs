using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BlessingSlot : MonoBehaviour
{
    public GameManager GM;
    public Blessing blessing;

    public Image blessingImage;
    public Image lockImage;

    public Button button;

    public TextMeshProUGUI effectText;
    public TextMeshProUGUI durationText;

    /// <summary>
    /// Use to fill in a slot that has a blessing
    /// </summary>
    public void LoadBlessing(Blessing blessing)
    {
        this.blessing = blessing;
        blessingImage.color = Color.white;
        blessingImage.sprite = CustomFunctions.GetGlobalModIcon(blessing.bonusType);
        UpdateBlessing();
        lockImage.gameObject.SetActive(false);
        button.interactable = true;

        GM.tooltipPopup.tooltips[blessingImage.name] = blessing.name + "\n\nClick to see blessing details";
    }

    public void ShowBlessingDetails()
    {
        GM.blessingManager.selectedBlessing = blessing;
        GM.blessingManager.LoadBlessingDetails();
    }

    /// <summary>
    /// Use to fill in a slot that is empty, but unlocked
    /// </summary>
    public void ShowEmptySlot()
    {
        blessing = null;
        blessingImage.color = Color.clear;
        lockImage.gameObject.SetActive(false);

        effectText.text = "EMPTY";
        GM.tooltipPopup.tooltips[blessingImage.name] = "No blessing... consider putting one here, maybe?";
        button.interactable = false;
        durationText.text = "";
    }

    /// <summary>
    /// Use to fill in a slot that is locked
    /// </summary>
    public void ShowLockedSlot()
    {
        blessingImage.color = Color.clear;
        lockImage.gameObject.SetActive(true);

        effectText.text = "";
        durationText.text = "";

        button.interactable = false;
    }


    /// <summary>
    /// Use to fill in a slot that has a blessing
    /// </summary>
    public void UpdateBlessing()
    {
        durationText.text = GM.blessingManager.FormatBlessingTime(blessing.durationRemaining, false);
        effectText.text = (blessing.bonusAmount * 100 * GM.blessingManager.blessingPowerBonus).ToString("n1") + "%";
        if(blessing.durationRemaining <= 0)
        {
            ShowEmptySlot();
        }
    }
}

/*
 * Displays one purchasable upgrade with its image, description, info tooltip and cost, and keeps
 * the buy button in step with the player's balance. LoadPurchase fills the content, then runs
 * CheckBoughtAffordable and UpdateCost. When all levels are bought, the button is swapped for the
 * purchased image. Otherwise the button is enabled only if the balance covers the cost at the
 * current purchase count. OneTimePurchase hands this box to the purchase manager's confirmation
 * box.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PurchaseBox : MonoBehaviour {
    public GameManager GM;
    public PurchaseData purchaseData;
    public Purchase purchase;

    public Image purchaseImage;
    public TextMeshProUGUI purchaseDesc;
    public Image purchaseInfoTip;
    public Button purchaseBtn;
    public TextMeshProUGUI costText;

    public Image purchasedImage;

    public void Start() {
        // The random name becomes the info tip's key in GM.tooltipPopup.tooltips, so each box has
        // its own tooltip entry.
        purchaseInfoTip.gameObject.name = Random.Range(112f, 113f).ToString();
    }

    public void CheckBoughtAffordable(double playerDMs) {
        if (purchase.purchased >= purchaseData.levels) {
            purchaseBtn.gameObject.SetActive(false);
            purchasedImage.gameObject.SetActive(true);
        } else {
            purchaseBtn.gameObject.SetActive(true);
            purchasedImage.gameObject.SetActive(false);

            UpdateButton(playerDMs);
        }
    }

    public void LoadPurchase(PurchaseData data, Purchase purch, double playerDMs) {
        // For the same purchase object only the button and cost are refreshed, while id 71 always
        // reloads its content.
        if (purch != purchase || purch.id == 71) { //71 is rarity, so don't stop reload of the level loss count 
            purchaseData = data;
            purchase = purch;

            if (data.id == 71) {
                // The purchase count is cast to Rarity, so the icon path follows the current
                // level.
                Rarity temp = (Rarity)purch.purchased;
                purchaseImage.sprite = Resources.Load<Sprite>("Icons/Rarity/" + temp);
                purchaseDesc.text = purchaseData.GetFormattedDesc(purch);
                GM.tooltipPopup.tooltips[purchaseInfoTip.gameObject.name] = purchaseData.GetFormattedLongDesc(purch);
            } else {
                purchaseImage.sprite = purchaseData.purchaseImage;
                purchaseDesc.text = purchaseData.description;
                //tooltip name is a random number in string form, when changing imagename change the name of purchaseInfoTip game object to match, used for mouse hover popup on info image pic
                GM.tooltipPopup.tooltips[purchaseInfoTip.gameObject.name] = purchaseData.descriptionLong;
            }
        }
        CheckBoughtAffordable(playerDMs);
        UpdateCost();
    }

    public void OneTimePurchase() {
        GM.purchaseManager.ShowOneTimeConfirmationBox(purchase, purchaseData, this);
    }

    public void UpdateButton(double playerDMs) {
        if (playerDMs < purchaseData.GetCost(purchase.purchased)) {
            purchaseBtn.interactable = false;
        } else {
            purchaseBtn.interactable = true;
        }
    }

    public void UpdateCost() {
        costText.text = purchaseData.GetCost(purchase.purchased).ToString("n0");
    }
}

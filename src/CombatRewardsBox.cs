/*
 * Fills one reward tile with an icon, an amount label and a rarity glow, either from a resource or
 * from an inventory item. For items, the game manager's inventory supplies the item data. That
 * data gives the sprite, and its item type decides how the label and glow are set.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CombatRewardsBox : MonoBehaviour
{
    public GameManager GM;
    public Image rewardIcon;
    public Image glowImage;
    public TextMeshProUGUI amountText;

    public void LoadResource(Resource res)
    {
        // The sprite path is built from the resource type's enum name, so each type needs a
        // matching sprite under Icons/Resources. Resources never show a glow.
        rewardIcon.sprite = Resources.Load<Sprite>("Icons/Resources/" + res.type.ToString());
        glowImage.color = Color.clear;
        amountText.text = DisplayConversions.ConvertNumberForDisplay(res.amount);
    }

    public void LoadItem(Item item)
    {
        ItemData itemdata = GM.inventoryScript.GetItemData(item.id);

        rewardIcon.sprite = itemdata.image;

        switch (itemdata.type)
        {
            case ItemType.equipment:
                // Equipment shows no count, and its glow uses the rarity of this item instance.
                // Consumables use the rarity stored in the shared item data instead.
                amountText.text = "";
                glowImage.color = Color.white;
                glowImage.sprite = CustomFunctions.GetGlowImage(item.rarity);
                break;
            case ItemType.consumable:
                amountText.text = item.quantity.ToString("n0");
                glowImage.color = Color.white;
                glowImage.sprite = CustomFunctions.GetGlowImage(itemdata.rarity);
                break;
            case ItemType.material:
                amountText.text = item.quantity.ToString("n0");
                // Materials take their glow from the id range: below 2500 none, 2500–2899 rare,
                // 2900–2999 epic, 3000 and above legendary. For example, id 2950 gets the epic
                // glow. Item types without a case leave the label and glow as they were.
                if (item.id < 2500)
                {
                    glowImage.color = Color.clear;
                    break;
                }
                if (item.id >=2500 && item.id < 2900)
                {
                    glowImage.color = Color.white;
                    glowImage.sprite = CustomFunctions.GetGlowImage(Rarity.rare);
                    break;
                }
                if (item.id >= 2900 && item.id < 3000)
                {
                    glowImage.color = Color.white;
                    glowImage.sprite = CustomFunctions.GetGlowImage(Rarity.epic);
                    break;
                }
                glowImage.color = Color.white;
                glowImage.sprite = CustomFunctions.GetGlowImage(Rarity.legendary);
                break;
        }
        

    }

}

/*
 * Shows one bestiary entry. LoadSlot always sets the enemy's sprite. With kills above zero it
 * appears in full colour with its name as the tooltip and an enabled details button; otherwise it
 * shows a black silhouette, a "??????" tooltip and a disabled button.
 */
using UnityEngine;
using UnityEngine.UI;

public class BeastiarySlot : MonoBehaviour
{
    public EnemyData enemy;
    public Image enemyImage;
    public Button loadDetailsButton;
    public BestiaryManager bestiaryManager;
    public TooltipPopup tooltipPopup;
    
    public void LoadSlot(int kills)
	{
        enemyImage.sprite = Resources.Load<Sprite>("Enemies/" + enemy.id.ToString());
        if (kills > 0)
		{
            enemyImage.color = Color.white;
            loadDetailsButton.interactable = true;
            tooltipPopup.tooltips[name] = enemy.name;
		}
		else
		{
            enemyImage.color = Color.black;
            loadDetailsButton.interactable = false;
            tooltipPopup.tooltips[name] = "??????";
        }
		
	}

    public void LoadDetails()
	{
        bestiaryManager.LoadBeastiaryDetails(enemy);
	}
}

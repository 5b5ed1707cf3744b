/*
 * Fills one library book tile from a Book record and its BookData. Stars and chapter count come
 * from the player-level copy for hero books and from the account-level copy otherwise. Unlock
 * state, the reading hero and the book opened in the detail view all come from the account-level
 * copy. The tooltip is written into the shared tooltip dictionary under the book image's name.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BookSlot : MonoBehaviour
{
    public GameManager GM;

    public Book playerLevelBook;
    public Book accountLevelBook;
    public BookData data;

    public Image bookImage;
    public Image heroImage;
    public TextMeshProUGUI chapterText;
    public Image[] masteryStars;

    public void LoadSlot(Book loadedBook, BookData loadedData, GameManager GM)
    {
        this.GM = GM;
        data = loadedData;
        bookImage.sprite = data.bookImage;
        int stars;
        // hero books vary by player level, account level books don't
        if (loadedData.type == BookType.hero)
        {
            accountLevelBook = GM.player.GetAccountBook(data.id);
            playerLevelBook = loadedBook;

            // Hero books take stars and chapters from the passed player-level book; the account
            // copy is looked up by id only for unlock state and the reader portrait.
            stars = playerLevelBook.DetermineMasteryStars(loadedData);
            chapterText.text = playerLevelBook.chaptersComplete.ToString("n0");
        }
        else
        {
            accountLevelBook = loadedBook;
            playerLevelBook = null;
            stars = accountLevelBook.DetermineMasteryStars(loadedData);
            chapterText.text = accountLevelBook.chaptersComplete.ToString("n0");
        }

        // A locked book shows a black silhouette, a dash for chapters and the unlock hint instead
        // of its name, and all five stars are cleared.
        if (!accountLevelBook.unlocked)
        {
            chapterText.text = "-";
            bookImage.color = Color.black;
            bookImage.GetComponent<Button>().interactable = false;
            GM.tooltipPopup.tooltips[bookImage.name] = "????????" + "\n\n" + CustomFunctions.GetUnlockHint(loadedData.unlockedBy);
            heroImage.color = Color.clear;
            for (int i = 0; i < 5; i++)
            {
                masteryStars[i].color = Color.clear;
            }
        }
        else
        {
            bookImage.color = Color.white;
            bookImage.GetComponent<Button>().interactable = true;
            
            // Stars must lie in 0 to 5 and masteryStars needs five entries; with 3 stars, indices
            // 0 to 2 turn white and 3 to 4 turn clear.
            for(int i = 0; i < stars; i++)
            {
                masteryStars[i].color = Color.white;
            }

            for(int i = stars; i < 5; i++)
            {
                masteryStars[i].color = Color.clear;
            }
      
            // A reader id of zero leaves the portrait hidden; otherwise the hero's avatar sprite
            // is loaded by name from Resources/Avatars.
            if (accountLevelBook.hero_reader_id == 0)
            {
                heroImage.color = Color.clear;
            }
            else
            {
                heroImage.color = Color.white;
                heroImage.sprite = Resources.Load<Sprite>("Avatars/" + GM.player.GetHero(accountLevelBook.hero_reader_id).avatar.ToString());
            }

        
            GM.tooltipPopup.tooltips[bookImage.name] = "<u>" + data.name + "</u>\n" + CustomFunctions.GetGlobalModDescription(data.bonusType);
        }

        
    }

    public void ShowBookDetails()
    {
        GM.libraryManager.selectedBook = accountLevelBook;
        GM.libraryManager.selectedData = data;
        GM.libraryManager.ShowBookDetailPanel();
    }
}

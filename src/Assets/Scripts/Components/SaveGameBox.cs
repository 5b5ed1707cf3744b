/*
 * Shows one save's summary in a list entry: LoadSaveDetails stores the save and its username,
 * Update then refreshes play time and time since saving each frame against the manager's clock,
 * and LoadSavedGame passes the stored save to the game manager.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SaveGameBox : MonoBehaviour
{
    public GameManager GM;

    public Save save;

    public TextMeshProUGUI usernameText;
    public TextMeshProUGUI gameTimeText;
    public TextMeshProUGUI timeOfflineText;

    public Image backupSave;


    void Update()
    {
        // Does nothing until the game clock is set and a save is assigned.
        if (GM.gameTime != DateTime.MinValue && save != null)
        {
            DateTime saveTime;
            if (DateTime.TryParse(save.saveTime, out saveTime))
            {
                TimeSpan timeDiff = GM.gameTime - saveTime;

                gameTimeText.text = DisplayConversions.FormatTime_D_H_M_S(save.player.gameTimer);

                // A save time later than GM.gameTime gives a negative span, so a placeholder is
                // shown instead.
                if (timeDiff.TotalSeconds < 0)
                {
                    timeOfflineText.text = "Calculating offline time...";
                }
                else
                {
                    timeOfflineText.text = DisplayConversions.FormatTime_D_H_M_S((float)timeDiff.TotalSeconds);
                }
            }
            else
            {
                timeOfflineText.text = "Borked?";
            }
        }
    }

    public void LoadSaveDetails(Save save)
    {
        this.save = save;
        usernameText.text = save.player.username;
    }

    public void LoadSavedGame()
    {
        GM.SetUpLoadedGame(save);
    }
}

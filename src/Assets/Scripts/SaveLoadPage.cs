/*
 * Fills the save-slot boxes with the saves returned by SaveLoadController and hides boxes that
 * have no save.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;

public class SaveLoadPage : MonoBehaviour
{
    public Transform SaveBoxContainer;
    public SaveGameBox[] saveGamesBoxes;

    public void Start()
    {

    }

    public void LoadSaveBoxes()
    {
        int x = 0;

        List<Save> currentSaves = SaveLoadController.GetSaveFileList();

        string lastUsername = "";

        // x is the index of the save for the current box. Boxes past the last save are hidden.
        // After eight filled boxes the loop stops, and later boxes keep their previous state.
        foreach (SaveGameBox save in saveGamesBoxes)
        {
            if(x >= currentSaves.Count)
            {
                save.gameObject.SetActive(false);
                x++;
            }
            else
            {
                if (x > 7)
                    break;

                save.gameObject.SetActive(true);
                save.LoadSaveDetails(currentSaves[x]);

                // A save whose username matches the previous save's is marked as a backup; for
                // users A, A, B only the second box shows it.
                if(lastUsername == currentSaves[x].player.username)
                {
                    save.backupSave.gameObject.SetActive(true);
                }
                else
                {
                    save.backupSave.gameObject.SetActive(false);
                }

                lastUsername = currentSaves[x].player.username;

                x++;
            }
        }
    }
}

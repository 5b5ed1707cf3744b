/*
 * Finds, writes and reads save data kept under Application.persistentDataPath. Two scanners walk
 * every subfolder and check slots 1 and 2 through ES3's "auto" key: one returns all such saves
 * sorted by saveTime, and the other returns the save whose time is closest below the GameManager's
 * gameTime. SaveGame and Load handle BinaryFormatter files, by default ATI_Save1.dat.
 * PlatformSafeMessage routes every reported failure to a browser alert in WebGL and to the log
 * elsewhere.
 */
using System.Collections.Generic;
using UnityEngine;

using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

public class SaveLoadController
{
    [DllImport("__Internal")]
    public static extern void SyncFiles();

    [DllImport("__Internal")]
    public static extern void WindowAlert(string message);

    //Returns a list of ALL the save files
    public static List<Save> GetSaveFileList ()
    {
        List<Save> saveFiles = new List<Save>();
        string[] subdirectoryEntries = Directory.GetDirectories(Application.persistentDataPath);

        foreach (string subdirectory in subdirectoryEntries)
        {
            // Index 1 holds the subfolder's own name, which prefixes each slot path.
            string[] splitPath = { Path.GetDirectoryName(subdirectory), Path.GetFileName(subdirectory) };

            for (int i = 1; i < 3; i++)
            {
                if (ES3.KeyExists("auto", splitPath[1] + "/ATI_save_" + i + ".sav"))
                {
                    Save currentSave = ES3.Load<Save>("auto", splitPath[1] + "/ATI_save_" + i + ".sav");

                    saveFiles.Add(currentSave);
                }
            }
        }

        //sort by save time
        saveFiles = saveFiles.OrderByDescending(sav => sav.saveTime).ToList();
        
        return saveFiles;
    }

    /// <summary>
    /// Returns null when no slot in any subfolder has a parsable saveTime.
    /// </summary>
    public static Save GetMostRecentSave(GameManager GM)
    {
        Save mostRecent = null;
        // Starting bound in seconds; the smallest difference found so far replaces it. A save 60 s
        // before gameTime beats one 3600 s before it.
        double currentClosest = 9999999999999;

        string[] subdirectoryEntries = Directory.GetDirectories(Application.persistentDataPath);

        foreach (string subdirectory in subdirectoryEntries)
        {
            string[] splitPath = { Path.GetDirectoryName(subdirectory), Path.GetFileName(subdirectory) };

            for (int i = 1; i < 3; i++)
            {
                try
                {
                    if (ES3.KeyExists("auto", splitPath[1] + "/ATI_save_" + i + ".sav"))
                    {
                        Save currentSave = ES3.Load<Save>("auto", splitPath[1] + "/ATI_save_" + i + ".sav");

                        // Saves whose saveTime does not parse are skipped.
                        if (DateTime.TryParse(currentSave.saveTime, out DateTime result))
                        {
                            TimeSpan difference = GM.gameTime - result;

                            if (difference.TotalSeconds < currentClosest)
                            {
                                mostRecent = currentSave;
                                currentClosest = difference.TotalSeconds;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Only this exact message deletes the slot file. Every other exception is
                    // swallowed, and the scan moves on to the next slot.
                    if (e.Message == "Could not decrypt file. Please ensure that you are using the same password used to encrypt the file.")
                    {
                        Debug.Log("Successfully captured that error");
                        ES3.DeleteFile(splitPath[1] + "/ATI_save_" + i + ".sav");
                    }
                }
            }
        }

        return mostRecent;
    }

    public static string GetSaveDataLocation(string username)
    {
        // The result ends with a slash, so a file name can be appended directly.
        return Application.persistentDataPath + "/" + username + "/";
    }

    //Saves the game by serializing it, by default to the persistent data path
    public static void SaveGame(Save gameDetails, string dataPath = "")
    {
        if (dataPath == "")
        {
            dataPath = string.Format("{0}/ATI_Save1.dat", Application.persistentDataPath);
        }

        BinaryFormatter bf = new BinaryFormatter();

        try
        {
            FileStream file;

            // An existing file is first emptied and then reopened, so no bytes from a longer
            // earlier save remain after the new data.
            if (File.Exists(dataPath))
            {
                File.WriteAllText(dataPath, string.Empty);
                file = File.Open(dataPath, FileMode.Open);
            }
            else
            {
                file = File.Create(dataPath);
            }

            bf.Serialize(file, gameDetails);

            file.Close();

            //See if application is running in WebPlayer - If so, we need to sync the file system.
            if (Application.platform == RuntimePlatform.WebGLPlayer)
            {
                SyncFiles();
            }
        }
        catch (Exception e)
        {
            // The failure is reported and then rethrown to the caller.
            PlatformSafeMessage("Failed to Save: " + e.Message);
            throw;
        }

    }

    //Loads the game by deserializing the save game
    public static Save Load(string dataPath = null)
    {
        Save saveFile = null;

        if (dataPath == null)
        {
            dataPath = string.Format("{0}/ATI_Save1.dat", Application.persistentDataPath);
        }

        try
        {
            if (File.Exists(dataPath))
            {
                BinaryFormatter bf = new BinaryFormatter();
                FileStream file = File.Open(dataPath, FileMode.Open);

                saveFile = (Save)bf.Deserialize(file);

                file.Close();
            }
        }
        catch (Exception e)
        {
            PlatformSafeMessage("Failed to Load: " + e.Message);
        }

        return saveFile;

    }

    //Sends a platform safe message (usually used for debugging in webplayer)
    public static void PlatformSafeMessage(string message)
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            WindowAlert(message);
        }
        else
        {
            Debug.Log(message);
        }
    }
}

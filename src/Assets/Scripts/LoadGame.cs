/*
 * Lets the player pick a save file and passes the loaded Save to gameManager. Start hooks the
 * button and sets the file browser's filters. A click then branches on platform: outside WebGL a
 * dialog coroutine reads the chosen file through SaveLoadController, while on WebGL the picked
 * path is fetched with UnityWebRequest and binary-deserialized.
 */
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using SimpleFileBrowser;
using System.Collections.Generic;
using SFB;

[RequireComponent(typeof(Button))]
public class LoadGame : MonoBehaviour, IPointerDownHandler
{
    public Save save;
    public GameManager gameManager;
    public void OnPointerDown(PointerEventData eventData)
    {

    }

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);

        // Limits the dialog to .dat files and hides the listed extensions; ShowLoadDialogCoroutine
        // opens its dialog with these settings.
        FileBrowser.SetFilters(true, new FileBrowser.Filter("ATI Save Files", ".dat"));
        FileBrowser.SetDefaultFilter(".dat");
        FileBrowser.SetExcludedExtensions(".lnk", ".tmp", ".zip", ".rar", ".exe");
        FileBrowser.AddQuickLink("Users", @"C:\Users", null);
    }

    void OnClick()
    {
        if (Application.platform != RuntimePlatform.WebGLPlayer)
        {
            Debug.Log("this is where I am looking");
            LoadDialogBox();
        }
        else
        {
            var paths = StandaloneFileBrowser.OpenFilePanel("load game", @"C:\", "dat", false);
            // An empty array means the panel closed without a choice, so nothing loads; only the
            // first path is used.
            if (paths.Length > 0)
            {
                StartCoroutine(OutputRoutine(paths[0]));
            }
        }
    }

    private IEnumerator OutputRoutine(string path)
    {
        UnityWebRequest www = UnityWebRequest.Get(path);

        // Yielding waits for the download to finish before its bytes are read.
        yield return www.SendWebRequest();

        Stream stream = new MemoryStream(www.downloadHandler.data);
        var bf = new BinaryFormatter();
        Save data = (Save)bf.Deserialize(stream);

        gameManager.SetUpLoadedGame(data);
    }

    public void LoadDialogBox()
    {
        StartCoroutine(ShowLoadDialogCoroutine());
    }

    IEnumerator ShowLoadDialogCoroutine()
    {
        yield return FileBrowser.WaitForLoadDialog(FileBrowser.PickMode.Files, false, "", "", "Load File", "Load");

        Debug.Log(FileBrowser.Success);

        if (FileBrowser.Success)
        {
            for (int i = 0; i < FileBrowser.Result.Length; i++)
                Debug.Log(FileBrowser.Result[i]);

            // Only the first result is loaded, even if several were logged above.
            Save data = SaveLoadController.Load(FileBrowser.Result[0]);

            gameManager.SetUpLoadedGame(data);
        }
    }

}

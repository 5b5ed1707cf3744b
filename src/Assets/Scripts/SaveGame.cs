/*
 * Saves the current game from a button, by a route chosen by platform. In WebGL, pressing the
 * pointer serializes GameManager's Save with BinaryFormatter into a file stream. ReadToEnd then
 * reads the bytes back and passes them to the browser-side DownloadFile, along with this object's
 * name and "OnFileDownload" so the page can report back. On other platforms, the click listener
 * added in Start opens a file-browser save dialog, and SaveLoadController writes the chosen file.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

using UnityEngine.EventSystems;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.Networking;

using SimpleFileBrowser;

[RequireComponent(typeof(Button))]
public class SaveGame : MonoBehaviour, IPointerDownHandler
{
    public Text output;
    public GameManager gameManager;


    [DllImport("__Internal")]
    private static extern void DownloadFile(string gameObjectName, string methodName,
                                    string filename, byte[] byteArray, int byteArraySize);

    public void OnPointerDown(PointerEventData eventData)
    {
        // The two routes exclude each other: this one runs only in WebGL, and OnClick only outside
        // it.
        if (Application.platform != RuntimePlatform.WebGLPlayer)
        {
            return;
        }

        Save data = gameManager.CreateSaveGame();

        // "f0" formats the timer with no decimals, so a timer of 1234.6 gives "ATI-save-1235.dat".
        FileStream stream = new FileStream("ATI-save-" + gameManager.player.gameTimer.ToString("f0") + ".dat", FileMode.Create);

        BinaryFormatter bf = new BinaryFormatter();

        try
        {
            bf.Serialize(stream, data);
        }
        catch (SerializationException e)
        {
            SaveLoadController.PlatformSafeMessage("Failed to serialize. Reason: " + e.Message);
            throw;
        }

        // After Serialize the stream sits at its end, so ReadToEnd rewinds it to collect every
        // written byte.
        byte[] dataBytes = ReadToEnd(stream);

        string fileName = "ATI-save-" + gameManager.player.gameTimer.ToString("f0") + ".dat";
        DownloadFile(gameObject.name, "OnFileDownload", fileName, dataBytes, dataBytes.Length);
    }

    /// <summary>
    /// Called back by name once the download finishes.
    /// </summary>
    public void OnFileDownload()
    {
        gameManager.PopUpBox("Save Successful!", 3, gameManager.overviewGroup, 1.5f, "Icons/UI/Save");
    }

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    /// <summary>
    /// Reads a stream from its start into an exactly sized array. For seekable streams it restores
    /// the original position afterwards, even if reading throws.
    /// </summary>
    public static byte[] ReadToEnd(System.IO.Stream stream)
    {
        long originalPosition = 0;

        if (stream.CanSeek)
        {
            originalPosition = stream.Position;
            stream.Position = 0;
        }

        try
        {
            byte[] readBuffer = new byte[4096];

            int totalBytesRead = 0;
            int bytesRead;

            // Each read fills the space left in the buffer. Read returns 0 at the end of the
            // stream, and also when the buffer is full with nothing left, because count is then 0.
            while ((bytesRead = stream.Read(readBuffer, totalBytesRead, readBuffer.Length - totalBytesRead)) > 0)
            {
                totalBytesRead += bytesRead;

                // A full buffer is grown only if a probed extra byte exists. For 5000 bytes: 4096
                // fill it, the probe gets byte 4097, the buffer doubles to 8192, and the next read
                // reaches 5000.
                if (totalBytesRead == readBuffer.Length)
                {
                    int nextByte = stream.ReadByte();
                    if (nextByte != -1)
                    {
                        byte[] temp = new byte[readBuffer.Length * 2];
                        Buffer.BlockCopy(readBuffer, 0, temp, 0, readBuffer.Length);
                        Buffer.SetByte(temp, totalBytesRead, (byte)nextByte);
                        readBuffer = temp;
                        totalBytesRead++;
                    }
                }
            }

            byte[] buffer = readBuffer;
            // With exactly 4096 bytes the probe returns -1, and the full buffer is returned
            // untrimmed.
            if (readBuffer.Length != totalBytesRead)
            {
                buffer = new byte[totalBytesRead];
                Buffer.BlockCopy(readBuffer, 0, buffer, 0, totalBytesRead);
            }
            return buffer;
        }
        finally
        {
            if (stream.CanSeek)
            {
                stream.Position = originalPosition;
            }
        }
    }

    public void OnClick()
    {
        if (Application.platform != RuntimePlatform.WebGLPlayer)
        {
            SaveDialogBox();
        }
    }

    public void SaveDialogBox()
    {
        StartCoroutine(ShowSaveDialogCoroutine());
    }

    IEnumerator ShowSaveDialogCoroutine()
    {
        yield return FileBrowser.WaitForSaveDialog(FileBrowser.PickMode.Files, false, @"C:\", "ATI-save-" + gameManager.player.gameTimer.ToString("f0") + ".dat", "Save", "Save");

        Debug.Log(FileBrowser.Success);

        if (FileBrowser.Success)
        {
            for (int i = 0; i < FileBrowser.Result.Length; i++)
                Debug.Log(FileBrowser.Result[i]);

            // Only the first selected path is saved to.
            SaveLoadController.SaveGame(gameManager.CreateSaveGame(), FileBrowser.Result[0]);
            gameManager.PopUpBox("Game was saved successfully!", 3, gameManager.overviewGroup, 1.5f, "Icons/UI/save");
        }
    }
}

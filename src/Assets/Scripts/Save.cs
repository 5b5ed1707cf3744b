/*
 * Serializable record of one saved game: build number, save time and player.
 */
using UnityEngine;

[System.Serializable]
public class Save
{
    public decimal buildNumber;
    public string saveTime;
    public Player player;
}

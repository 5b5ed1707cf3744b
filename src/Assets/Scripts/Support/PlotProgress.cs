/*
 * Serializable per-step record. CompletePlotPoint marks it unlocked and stamps completed with the
 * player's gameTimer; completed stays 0 until then.
 */
using TMPro;
using UnityEngine;

[System.Serializable]
public class PlotProgress
{
    public int id;
    public bool unlocked;
    public float completed;

    public PlotProgress(int id, bool unlocked = false)
    {
        this.id = id;
        this.unlocked = unlocked;
    }
    public PlotProgress()
    {

    }
    public void CompletePlotPoint(Player player)
    {
        unlocked = true;
        completed = player.gameTimer;
    }
}

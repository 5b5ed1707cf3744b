/*
 * Records whether the hint with a given id has been completed.
 */
using UnityEngine;
[System.Serializable]
public class Hint
{
    public int id;
    public bool completed;

    public Hint() { }
    public Hint (int id)
    {
        this.id = id;
        completed = false;
    }

    public void CompleteHint()
    {
        completed = true;
    }
}

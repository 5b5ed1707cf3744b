using UnityEngine;
using UnityEngine.UI;

//Cycles the sprites of this object's Image: one set per action ("idle", "walk", "run") looped, or the plain set played once by Restart
public class ImageAnimation : MonoBehaviour
{
    public Sprite[] sprites;
    public Sprite[] idleSprites;
    public Sprite[] walkSprites;
    public Sprite[] runSprites;
    public int spritePerFrame = 6; //How many frames each sprite stays up
    public string currentAction = "";
    public bool playOnce = false;

    private Image image;
    private int index;
    private int frame;

    private void Awake()
    {
        image = GetComponent<Image>();
    }

    private void Update()
    {
        Sprite[] frames = GetFrames();
        if (frames == null || frames.Length == 0)
        {
            if (playOnce)
            {
                Finish();
            }
            return;
        }
        frame++;
        if (frame < spritePerFrame)
        {
            return;
        }
        frame = 0;
        if (index >= frames.Length)
        {
            if (playOnce)
            {
                Finish();
                return;
            }
            index = 0;
        }
        image.sprite = frames[index];
        index++;
    }

    public Sprite[] GetFrames()
    {
        switch (currentAction)
        {
            case "idle": return idleSprites;
            case "walk": return walkSprites;
            case "run": return runSprites;
            default: return sprites;
        }
    }

    //Plays the animation once from its first frame, then hides it (the reroll, salvage and artifact upgrade effects show it and leave it)
    public void Restart()
    {
        index = 0;
        frame = 0;
        playOnce = true;
    }

    //Loops the sprites of that action; the same action again carries on where it is
    public void ChangeAction(string action)
    {
        if (action == currentAction && !playOnce)
        {
            return;
        }
        currentAction = action;
        index = 0;
        frame = 0;
        playOnce = false;
    }

    private void Finish()
    {
        playOnce = false;
        gameObject.SetActive(false);
    }
}

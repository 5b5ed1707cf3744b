using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GhostNinja : MonoBehaviour 
{
    public GameManager GM;
    private Image ghostNinja;
    private Button button;
    public Sprite angelWings;
    public Sprite deadImage;
    public float x_vel;
    public float y_vel;
    public float timeToFade;
    public string mode;
    private float tickTime;
    private readonly float tickPeriod = 0.05f;


    
    // Start is called before the first frame update
    private void Start()
    {
        ghostNinja = GetComponent<Image>();//this ninja
        button = GetComponent<Button>();

        float x = Random.Range(0f, 1f);//cherub and reaper chances

        // About 16% of ghosts become cherubs and 12% reapers. The rest keep their sprite, mode and
        // button state.
        if(x < 0.16) //cherub
        {
            ghostNinja.sprite = angelWings;
            mode = "subtract";
            button.interactable = true;
        }

        if(x > 0.88f) //reaper
        {
            ghostNinja.sprite = deadImage;
            mode = "add";
            button.interactable = true;
        }


        x_vel = Random.Range(-10f, 10f);
        y_vel = Random.Range(0.1f, 10f);
        timeToFade = Random.Range(1.5f, 6f);
    }

    // Update is called once per frame
    private void Update()
    {
        tickTime += Time.deltaTime;

        if(tickTime >= tickPeriod)
        {
            Color color = ghostNinja.color;//lateBoi
            // Alpha drops in proportion to elapsed time, so the image fades in about timeToFade
            // seconds. With timeToFade 2 and 0.05s ticks, alpha falls 0.025 per tick, reaching
            // zero after about 40 ticks.
            color.a -= tickTime / timeToFade;;//change alpha value
            ghostNinja.color = color;//apply

            //we will disappear
            if(color.a <= 0f)
            {
                Destroy(ghostNinja.gameObject);
            }

            //mooove on baby
            Vector3 trap = ghostNinja.transform.localPosition;
            // This movement is per tick, not per second. A positive y_vel means the ghost always
            // rises.
            trap.y += y_vel;
            trap.x += x_vel;
            ghostNinja.transform.localPosition = trap;

            //reset timer
            tickTime = 0;
        }
    }

    public void ClickMe()
    {
        GM = FindObjectOfType<GameManager>();
        if(mode == "add")
        { //add time to wipeout timer
            GM.player.wipeoutTimer += 5f;
        }
        else if(mode == "subtract")
        { //remove time from timer
            // A cherub cuts 20 seconds and a reaper adds 5. The panel closes only once the timer
            // reaches zero or below.
            GM.player.wipeoutTimer -= 20f;
        }
        //decide if win?
        if(GM.player.wipeoutTimer <= 0f)
        {
            CustomFunctions.HideObject(GM.exploreManager.wipeoutPanel, 0.25f);//hide wipeout panel
            GM.exploreManager.SetUpOnStartup();//allow other areas for battling
        }

        Destroy(ghostNinja.gameObject);
    }
    
}

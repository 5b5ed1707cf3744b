/*
 * Shows or hides a scrolling background strip and scrolls its texture sideways while scrolling is
 * active. It shows the strip by setting its y scale to 343.75 and hides it by setting it to 0.
 * Update compares that scale against 1 and checks the explore tab flag, the ExploreManager's map
 * and event state, and scrollingActive to decide each frame. ChangeRenderer swaps the material on
 * the cached MeshRenderer by region name.
 */
using UnityEngine;

public class ScrollingBackground : MonoBehaviour
{
    public float bgSpeed;
    public Renderer bgRend;

    public bool scrollingActive;
    public bool inExploreTab;
    public bool activeEvent;

    GameObject ScrollingBG;

    //Materials
    public Material field;
    public Material desert;
    public Material dungeon1;
    public Material dungeon2;
    public Material dungeon3;
    public Material darkwoods;
    public Material mountains;
    public Material city;

    public MeshRenderer meshRenderer;

    ExploreManager explore;

    // Start is called before the first frame update
    void Start()
    {
        DeactiveateScrolling();

        meshRenderer = GetComponent<MeshRenderer>();
        // Update reads this reference every frame, so a "Managers" object with an ExploreManager
        // must exist when Start runs.
        explore = GameObject.Find("Managers").GetComponent<ExploreManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // The checks run in order, and the first match wins. Leaving the tab hides the strip;
        // leaving the map also hides it and clears scrollingActive. Otherwise, it is shown only
        // when hidden, active, and no event is running, and any running event hides it.
        if (!inExploreTab && transform.localScale.y > 1)
        {
            DeactiveateScrolling();
        }
        else if (!explore.inMap && transform.localScale.y > 1)
        {
            DeactiveateScrolling();
            scrollingActive = false;
        }
        else if (inExploreTab && transform.localScale.y < 1 && scrollingActive && explore.activeEvent == null)
        {
            ActivateScrolling();
        }
        else if(explore.activeEvent != null)
        {
            DeactiveateScrolling();
        }

        // The offset keeps advancing while scrollingActive is set, even when the strip is hidden.
        if (scrollingActive)
        {
            bgRend.material.mainTextureOffset += new Vector2(bgSpeed * Time.deltaTime, 0);
        }
    }

    public void ActivateScrolling()
    {
        transform.localScale = new Vector3(1050, 343.75f, 80);
    }

    public void DeactiveateScrolling()
    {
        transform.localScale = new Vector3(1050, 0, 80);
    }

    /// <summary>
    /// Names other than the eight listed leave the current material unchanged.
    /// </summary>
    public void ChangeRenderer(string newMaterial)
    {
        if (newMaterial == "field")
        {
            meshRenderer.material = field;
        }
        else if (newMaterial == "desert")
        {
            meshRenderer.material = desert;
        }
        else if (newMaterial == "dungeon1")
        {
            meshRenderer.material = dungeon1;
        }
        else if (newMaterial == "dungeon2")
        {
            meshRenderer.material = dungeon2;
        }
        else if (newMaterial == "dungeon3")
        {
            meshRenderer.material = dungeon3;
        }
        else if (newMaterial == "darkwoods")
        {
            meshRenderer.material = darkwoods;
        }
        else if (newMaterial == "mountains")
        {
            meshRenderer.material = mountains;
        }
        else if (newMaterial == "city")
        {
            meshRenderer.material = city;
        }
    }
}

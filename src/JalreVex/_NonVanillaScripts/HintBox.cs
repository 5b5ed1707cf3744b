using TMPro;
using UnityEngine;

//The hint box prefab (GameManager.GenerateHintBox): a message, an arrow pointing at what it is about, and a next-hint button
public class HintBox : MonoBehaviour
{
    public GameManager GM;
    public TextMeshProUGUI hintText;
    public TextMeshProUGUI arrowText;
    public GameObject upArrow;
    public GameObject downArrow;
    public GameObject leftArrow;
    public GameObject rightArrow;
    public GameObject upLeftArrow;
    public GameObject upRightArrow;
    public GameObject downLeftArrow;
    public GameObject downRightArrow;
    public GameObject nextHintButton; //Hidden in the prefab, shown by SetupNextHint
    public int nextHint;

    public float destroyCountdown = -1;

    public void Update()
    {
        if (destroyCountdown > 0)
        {
            destroyCountdown -= Time.deltaTime;
            if (destroyCountdown <= 0)
            {
                Destroy(gameObject);
            }
        }
    }

    public void SetArrows(ArrowDirection dir)
    {
        SetArrows(dir, "");
    }

    public void SetArrows(ArrowDirection dir, string arrowMessage)
    {
        upArrow.SetActive(dir == ArrowDirection.up);
        downArrow.SetActive(dir == ArrowDirection.down);
        leftArrow.SetActive(dir == ArrowDirection.left);
        rightArrow.SetActive(dir == ArrowDirection.right);
        upLeftArrow.SetActive(dir == ArrowDirection.upLeft);
        upRightArrow.SetActive(dir == ArrowDirection.upRight);
        downLeftArrow.SetActive(dir == ArrowDirection.downLeft);
        downRightArrow.SetActive(dir == ArrowDirection.downRight);
        arrowText.text = arrowMessage;
        arrowText.gameObject.SetActive(dir != ArrowDirection.none && arrowMessage != "");
    }

    public void PositionBox(float x, float y)
    {
        transform.localPosition = new Vector3(x, y, 0);
    }

    public void SetText(string message)
    {
        hintText.text = message;
    }

    public void SetupNextHint(GameManager GM, int nextHint)
    {
        this.GM = GM;
        this.nextHint = nextHint;
        nextHintButton.SetActive(true);
    }

    //Button: the player has read this one and goes on to the next hint of the chain
    public void NextHint()
    {
        if (nextHint > 0)
        {
            GM.player.GetHint(nextHint).CompleteHint();
        }
        CloseBox();
    }

    //Button: close, as the plot panel closes
    public void CloseBox()
    {
        CustomFunctions.HideObject(gameObject, 0.5f);
        destroyCountdown = 1;
    }
}

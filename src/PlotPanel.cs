/*
 * Shows a plot point's title, text, quote and its Plot/ image chosen by id. Close clicks go to
 * GM.ClosePlotBox, and the panel can destroy itself on a timer.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlotPanel : MonoBehaviour {
    public GameManager GM;
    public TextMeshProUGUI plotTitleText;
    public TextMeshProUGUI plotContentText;
    public TextMeshProUGUI plotQuoteText;
    public Image plotImage; //hero image with stick figure side view of hero model

    /// <summary>
    /// -1 leaves the timer idle; StartDestroyCountDown sets it to 1 and Update subtracts frame time
    /// until it reaches 0, so the panel is destroyed about one second later.
    /// </summary>
    public float destroyCountdown = -1;

    public void Update() {
        if (destroyCountdown > 0) {
            destroyCountdown -= Time.deltaTime;
            if (destroyCountdown <= 0) {
                Destroy(gameObject);
            }
        }
    }

    public void CloseBox() {
        GM.ClosePlotBox(this);
    }

    public void DisplayPlot(PlotPoint plotPoint, GameManager GM) {
        this.GM = GM;
        plotTitleText.text = plotPoint.title;
        plotContentText.text = plotPoint.description;
        plotQuoteText.text = plotPoint.plotQuote;
        plotImage.sprite = Resources.Load<Sprite>("Plot/" + plotPoint.id);
    }

    public void StartDestroyCountDown() {
        destroyCountdown = 1;
    }
}

using UnityEngine;

public class LeanTweenUI : MonoBehaviour
{
    public GameObject HireHeroPanel;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowHideHeroButton()
    {
        if (HireHeroPanel.transform.localScale.y == 0)
        {
            LeanTween.scaleY(HireHeroPanel, 1, .7f).setEase(LeanTweenType.easeOutElastic);
        }
        else
        {
            LeanTween.scaleY(HireHeroPanel, 0, .7f).setEase(LeanTweenType.easeInElastic);
        }
    }

}

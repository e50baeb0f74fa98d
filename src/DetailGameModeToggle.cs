/*
 * Drives one tab of a toggle group: each value change shows or hides this toggle's panel, and
 * turning on slides the shared selection image to this toggle's x position.
 */
using DG.Tweening;
using UnityEngine;

public class DetailGameModeToggle : MonoBehaviour
{
    public GameObject selectImg;
    public GameObject tabPanel;
    public Ease ease;
    public float tweeneTime = 0.2f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnValueChanged(bool isOn)
    {
        tabPanel.SetActive(isOn);
        var x = gameObject.GetComponent<RectTransform>().localPosition.x;
        if (isOn)
        {
            // Kills any unfinished slide first, so quick switching between tabs doesn't leave two
            // tweens moving the image at once; turning a toggle off only hides its panel.
            selectImg.GetComponent<RectTransform>().DOKill();
            selectImg.GetComponent<RectTransform>().DOLocalMoveX(x, tweeneTime).SetEase(ease);
        }
    }
}

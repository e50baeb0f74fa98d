using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Modal one-button alert (EWindowID.Alert): object "Alert" under the alert layer with a "message"
/// Text and a "button" Button whose child "Text" is its label. The button closes the alert, then
/// runs the action.
/// </summary>
public class AlertWindow : BaseWindow
{
    private Text message;
    private Text btnText;
    private Action onClick;

    protected override void Awake()
    {
        windowPath = GlobalModel.ALERT_PREFAB_PATH;
        parentPath = GlobalModel.ALERT_LAYER;
        CanPop = true;
        base.Awake();
        window.name = "Alert";
        window.transform.localPosition = Vector3.zero;
        window.transform.localScale = Vector3.one;
        message = window.transform.Find("message").GetComponent<Text>();
        Transform button = window.transform.Find("button");
        btnText = button.Find("Text").GetComponent<Text>();
        button.GetComponent<Button>().onClick.AddListener(ClickButton);
    }

    public void SetAlert(string message, string btnText, Action onClick)
    {
        this.message.text = message;
        this.btnText.text = btnText;
        this.onClick = onClick;
    }

    void ClickButton()
    {
        Close();
        if (onClick != null)
        {
            onClick();
        }
    }
}

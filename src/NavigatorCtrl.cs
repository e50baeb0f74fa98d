/*
 * Switches between the four lobby pages by name. NavigateTo activates the page registered under
 * that name and deactivates the others. Pages are registered in Start, so calls made before it
 * change nothing, and an unknown name hides every page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NavigatorCtrl : MonoBehaviour
{
    public GameObject main;
    public GameObject store;
    public GameObject email;
    public GameObject detail;

    public Dictionary<string, GameObject> _dicUI = new Dictionary<string, GameObject>();

    void Start()
    {
        _dicUI.Add("main", main);
        _dicUI.Add("store", store);
        _dicUI.Add("email", email);
        _dicUI.Add("detail", detail);
    }

    public void NavigateTo(string name)
    {
        foreach (var item in _dicUI)
        {
            if (item.Key == name)
            {
                item.Value.SetActive(true);
            }
            else
            {
                item.Value.SetActive(false);
            }
        }
    }

    public void NotImplemented()
    {
        // Shared target for buttons whose feature is not open yet; it only shows a floating tip.
        FloatTips.inst.ShowMessage("功能尚未开启!", false);
    }

    public void Feedback()
    {
        Application.OpenURL("https://www.wjx.cn/jq/17247625.aspx");
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent UI root. Keeps the layer objects named in GlobalModel as its children, the loading
/// overlay ("Loading" under the loading layer) and the windows opened by id. instance is the one in
/// the scene, else a new GameObject "WindowManager".
/// </summary>
public class WindowManager : MonoBehaviour
{
    private static WindowManager _instance;
    private Dictionary<EWindowID, BaseWindow> windows = new Dictionary<EWindowID, BaseWindow>();
    private GameObject loading;

    public static WindowManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<WindowManager>();
            }
            if (_instance == null)
            {
                _instance = new GameObject("WindowManager").AddComponent<WindowManager>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
        string[] layers = { GlobalModel.BASE_LAYER, GlobalModel.WINDOW_LAYER, GlobalModel.ALERT_LAYER, GlobalModel.PROMPT_LAYER, GlobalModel.LOADING_LAYER };
        foreach (string layer in layers)
        {
            if (transform.Find(layer) == null)
            {
                new GameObject(layer).transform.SetParent(transform);
            }
        }
        loading = new GameObject("Loading");
        loading.transform.SetParent(transform.Find(GlobalModel.LOADING_LAYER));
        loading.AddComponent<Text>().text = "加载中...";
        loading.SetActive(false);
    }

    public void ShowLoading()
    {
        loading.SetActive(true);
    }

    public void HideLoading()
    {
        loading.SetActive(false);
    }

    public bool HasWindowOpenById(EWindowID id)
    {
        BaseWindow window;
        return windows.TryGetValue(id, out window) && window != null;
    }

    /// <summary>
    /// Opens the window of that id, or reuses it if it is open, and hands it the data.
    /// </summary>
    public void OpenWindow(EWindowID id, object data)
    {
        BaseWindow window = GetWindow(id);
        window.Show();
        window.UpdateUIData(data);
    }

    public void CloseWindow(EWindowID id)
    {
        if (HasWindowOpenById(id))
        {
            windows[id].Close();
        }
        windows.Remove(id);
    }

    public void OpenAlertCenter(string message, string btnText, Action onClick)
    {
        AlertWindow alert = (AlertWindow)GetWindow(EWindowID.Alert);
        alert.Show();
        alert.SetAlert(message, btnText, onClick);
    }

    private BaseWindow GetWindow(EWindowID id)
    {
        BaseWindow window;
        if (windows.TryGetValue(id, out window) && window != null)
        {
            return window;
        }
        // The component lives on its own object under this one; its prefab goes under its layer.
        GameObject go = new GameObject(id.ToString());
        go.transform.SetParent(transform);
        switch (id)
        {
            case EWindowID.TEAM_GAME_OVER_WINDOW:
                window = go.AddComponent<TeamGameOverWindow>();
                break;
            case EWindowID.CONNECT_LOADING_WINDOW:
                window = go.AddComponent<ConnectLoadingWindow>();
                break;
            case EWindowID.Alert:
                window = go.AddComponent<AlertWindow>();
                break;
        }
        windows[id] = window;
        return window;
    }
}

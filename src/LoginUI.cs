/*
 * Drives the startup login flow by downloading an XML server list and filling a dropdown and the
 * shared server data from it. Start hides every panel and the Android splash, then calls
 * ParseServerConfig synchronously. A status of "0" shows the server description on the board.
 * Otherwise the first server's address and port are selected and Login connects with the device
 * name, so GameData.inst.Servers must line up index for index with the dropdown options.
 */
using System;
using System.Net;
using System.Text;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Serializable entry holding a display name, icon, address and port, with the port defaulting to
/// 3014.
/// </summary>
[Serializable]
public class IpData
{
    public string optionName;
    public Sprite sprite;
    public string ip;
    public int port = 3014;
}

public class LoginUI : MonoBehaviour
{
    public string serverListUrl = "http://203.0.113.10/gravity.xml";
    public string ip;
    public int port;
    public string serverName;
    public string userName;

    public Dropdown dropDown;

    public GameObject matchBtn;

    public GameObject board;
    public Text boardContent;

    public GameObject loginUI;
    public GameObject point;

    #region 登陆服务器

    /// <summary>
    /// PlayerPrefs keys under which the selected dropdown index and the last user name are stored.
    /// </summary>
    private readonly string KEY_SERVER = "Server";
    private readonly string KEY_USERNAME = "userName";

    /// <summary>
    /// Filled from the server XML and left empty when an element is absent, so an absent status is
    /// not "0" and counts as open.
    /// </summary>
    private string servStatus = string.Empty;
    private string servDesc = string.Empty;
    private string servAddr = string.Empty;

    #endregion

    void ShowLoginUI()
    {
        WindowManager.instance.HideLoading();
        point.SetActive(true);
        loginUI .SetActive(true);
        board.SetActive(false);
    }

    void HideLoginUI()
    {
        WindowManager.instance.HideLoading();
        loginUI.SetActive(false);
        point.SetActive(false);
        board.SetActive(true);
    }

    void HideAll()
    {
        loginUI .SetActive(false);
        board.SetActive(false);
        point.SetActive(false);
    }

    void Start()
    {
        HideAll();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("hideSplash");//隐藏
        ParseServerConfig();
    }

    /// <summary>
    /// 解析服务器IP相关XML
    /// </summary>
    public void ParseServerConfig ()
    {
        using (WebClient wc = new WebClient())
        {
            wc.Encoding = Encoding.UTF8;
            try
            {
                string gravityXml = wc.DownloadString(serverListUrl);
                // An empty reply is treated as the server being shut down, and parsing stops here.
                if (string.IsNullOrEmpty(gravityXml))
                {
                    HideLoginUI();
                    boardContent.text = "很抱歉,服务器已经关闭!!!";
                    return;
                }
                XDocument doc = XDocument.Parse(gravityXml);
                foreach (XElement element in doc.Root.Elements())
                {
                    switch (element.Name.LocalName)
                    {
                        case "ServerStatus":
                            servStatus = element.Value; //服务器开启或关闭，0关闭,-1开启
                            break;
                        case "ServerDescription":
                            servDesc = element.Value;//服务器开启描述
                            break;
                        case "Servers":
                            dropDown.ClearOptions();
                            // Each server element needs Name, Addr and Port attributes, because
                            // Attribute returns null for a missing one and .Value then throws,
                            // which the WebException handler does not catch.
                            foreach (XElement server in element.Elements())
                            {
                                GameData.ServerData data = new GameData.ServerData();
                                data.ServerName = server.Attribute("Name").Value;
                                data.ServerAddr = server.Attribute("Addr").Value;
                                data.ServerPort = server.Attribute("Port").Value;
                                GameData.inst.Servers.Add(data);

                                Dropdown.OptionData optionData = new Dropdown.OptionData();
                                optionData.text = data.ServerName;
                                dropDown.options.Add(optionData);
                            }
                            break;
                    }
                }

                if (servStatus == "0")//关闭
                {
                    HideSplashScreen();
                    board.SetActive(true);
                    boardContent.text = servDesc;
                }
                else
                {
                    ShowLoginUI();
                    // The first server is always chosen here, whatever index was saved earlier
                    // under KEY_SERVER.
                    int index = 0;
                    HideLoadUI();
                    OnValueChanged(index);
                    Login();
                }
            }
            catch (WebException e)
            {
                boardContent.text = "很抱歉,游戏无法运行.请检查您的网络环境.";
                HideSplashScreen();
                throw e;
            }
        }
    }

    public void Quit()
    {
        Application.Quit();
    }

    private void HideSplashScreen ()
    {
        HideLoginUI();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("hideSplash");//隐藏
    }

    public void ShowLoadUI()
    {
        dropDown.gameObject.SetActive(true);
        matchBtn.SetActive(true);
    }

    public void HideLoadUI()
    {
        matchBtn.SetActive(false);
        dropDown.gameObject.SetActive(false);
    }

    public void OnValueChanged(int select)
    {
        // Stores the index and copies the name, address and port. select must be a valid index
        // into both the dropdown options and GameData.inst.Servers, and a non-numeric port makes
        // int.Parse throw.
        PlayerPrefs.SetInt(KEY_SERVER, select);
        serverName = dropDown.options[select].text;
        dropDown.captionText.text = serverName;
        CustomLogger.LogInfo("选择服务器：" + serverName);
        ip = GameData.inst.Servers[select].ServerAddr;
        port = int.Parse(GameData.inst.Servers[select].ServerPort);
    }

    public void Login()
    {
        // Connecting is refused only when the selected server has the name in this literal and the
        // status is "0"; every other server connects even while the status is "0".
        bool externalNet = serverName == "外网";

        bool serverClosed = servStatus == "0";

        if (externalNet && serverClosed)//如果是外网且服务器状态为关闭
        {
            board.SetActive(true);
            boardContent.text = servDesc;
        }
        else
        {
            WindowManager.instance.ShowLoading();
            userName = Global.inst.DeviceName;
            PlayerPrefs.SetString(KEY_USERNAME, userName);

            CustomLogger.LogInfo("开始连接服务器：" + serverName);
            // onLogin is handed to the proxy as the callback, and it hides the loading indicator
            // shown above.
            LoginProxy.inst.ConnectServer(userName, ip, port, onLogin);
        }
    }

    void onLogin()
    {
        // The tutorial step is read with the user name itself as the key; a missing key gives 0,
        // which sends the player to the novice scene.
        int tutorialStep = PlayerPrefs.GetInt(userName);
        if (tutorialStep > 0)
            SceneManager.LoadScene(Global.SCENE_MATCH);
        else
            SceneManager.LoadScene(Global.SCENE_NOVICE);
        WindowManager.instance.HideLoading();
    }
}

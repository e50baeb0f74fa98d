/*
 * Fills the player detail screen each time it is enabled. The head icon, name, user id and gold
 * and diamond counts come from GameData's current user. Battle totals arrive later from a
 * GET_USER_LOG server request, and its reply writes seven text fields. The icon and rename entries
 * only open their windows.
 */
using System.Collections.Generic;
using Extension;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Client.Game.Handler;
using Server;
using Pomelo.DotNetClient;

public class DetailManager : MonoBehaviour
{
    public Text userId;
    public GameObject curGo;
    public GameObject renameWindow;
    public GameObject myHead;

    public Vector3 newPos;

    public TeamHead teamhead;
    public Text goldQuantity;
    public Text diamondQuantity;

    public GameObject selectImg;

    public Text twin;
    public Text tmvp;
    public Text tmaxScore;
    public Text tmaxKills;
    public Text tScore;
    public Text tMatchs;
    public Text tkills;

    public Text pstar;
    public Text pmvp;
    public Text ptKills;
    public Text ptMatchs;
    public Text ptMaxKills;

    public List<GameObject> toggles;
    public List<GameObject> panels;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void UpdateIconAndName()
    {
        teamhead.UpdateHeadIcon(GameData.inst.CtxUser.HeadId);
        teamhead.UpdateName(GameData.inst.CtxUser.UserName);
    }

    /// <summary>
    /// Runs on every activation, so reopening the screen refreshes it rather than showing values
    /// from the first visit.
    /// </summary>
    void OnEnable()
    {
        UpdateIconAndName();
        GetUserLog();
        userId.text = string.Format("用户id:{0}", GameData.inst.CtxUser.UserId);
        pstar.text = "1";
        pmvp.text = "1";
        ptKills.text = "1";
        ptMatchs.text = "1";
        ptMaxKills.text = "1";
        goldQuantity.text = GameData.inst.CtxUser.GoldQty().ToString();
        diamondQuantity.text = GameData.inst.CtxUser.DiamondQty().ToString();
    }

    void GetUserLog()
    {
        getUserLog request = new getUserLog();
        request.Uid = 0;
        // The reply is handled asynchronously, so the battle text fields keep their previous
        // values until OnGetUserLogBack runs.
        Service.inst.request(Route.GET_USER_LOG, request, (msg) => OnGetUserLogBack(msg));
    }

    private void OnGetUserLogBack(Message msg)
    {
        // A reply of another type, or one without a BattleLog, leaves all seven fields unchanged.
        var result = msg.data as Server.Game.Handler.getUserLog;
        if(result != null && result.BattleLog != null)
        {
            // Each count is turned into text by string concatenation, e.g. a Win of 12 shows "12".
            twin.text = result.BattleLog.Win + "";
            tmvp.text = result.BattleLog.Mvp + "";
            tmaxScore.text = result.BattleLog.MaxScore + "";
            tmaxKills.text = result.BattleLog.MaxKill + "";
            tScore.text = result.BattleLog.TotalScore + "";
            tMatchs.text = result.BattleLog.TotalBatlle + "";
            tkills.text = result.BattleLog.TotalKill + "";
        }
    }

    public void ShowPanel(GameObject go)
    {
        Debug.Log(toggles[0].GetComponent<RectTransform>().localPosition.x);
        Debug.Log(toggles[0].GetComponent<RectTransform>().localPosition);
    }

    public void ShowChangeIcon()
    {
        myHead.SetActive(true);
    }

    public void ShowChangeName()
    {
        renameWindow.SetActive(true);
    }
}

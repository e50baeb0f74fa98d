/*
 * Runs the main lobby. It starts a match as soon as the scene begins and listens for the server's
 * match and cancel-match pushes while enabled. On an accepted match it counts the avatar assets to
 * preload and loads the battle scene asynchronously. Time from StartMatch to success, failure or
 * cancel is reported as a match-time event. It also mirrors gold and diamond counts from item
 * updates, routes lobby buttons through the navigator, and shows the reward window when GameData's
 * reward flag is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SimpleJson;
using Google.Protobuf.Collections;
using Pomelo.DotNetClient;
using Server;
using Extension;




public class MainManager : MonoBehaviour
{
    /// <summary>
    /// Room type sent with the next match request; 0 is the default start and gets no matching tip.
    /// </summary>
    private uint roomType;

    public Text userName;
    private Button luandou;
    public Text goldQty;
    public Text diamondQty;
    public NavigatorCtrl functionNavigator;
    
    public GameObject loadingbar;
    public GameObject renameWindow;
    public GameObject myheadWindow;
    public GameObject matchTipWindow;
    public GameObject gameSettingWindow;
    /// <summary>
    /// Set once a match push is accepted, so repeated pushes or late matching replies don't start a
    /// second load or reopen the tip.
    /// </summary>
    bool isMatchSuccess = false;
    public HeadIcon headicon;
    
    //本次匹配开始时间
    DateTime matchStartTime;

    private AsyncOperation async;

    //奖励动画相关
    public Transform[] rewards;
    public Vector3[] rewardOrginalPosition;
    public Transform rewardMoveTarget;
    public Animator rewardAnim;

    private void Awake()
    {
        luandou = GameObject.Find("luandou").GetComponent<Button>();
        rewardAnim.gameObject.SetActive(true);
    }

    void OnEnable()
    {
        goldQty.text = GameData.inst.CtxUser.GoldQty().ToString();
        diamondQty.text = GameData.inst.CtxUser.DiamondQty().ToString();
        isMatchSuccess = false;
        GameData.inst.isMatch = false;
        // These subscriptions are paired with the RemoveOn calls in OnDisable, so pushes reach
        // this object only while it is enabled.
        Service.inst.on(Route.ON_MATCH, onMatchSuccess);
        Service.inst.on(Route.CANCEL_MATCH, onCancelMatch);
        //背包内容变更
        StoreProxy.Instance.RegisterUpdateItemHandler(OnUpdateItem);
    }

    void OnDisable()
    {
        // If GameData still reports a pending match when the lobby is disabled, the matching tip
        // is closed through its close-button handler.
        if (GameData.inst.isMatch)
        {
            matchTipWindow.GetComponent<MatchTipWindow>().ClickCloseButton();
        }
        Service.inst.RemoveOn(Route.ON_MATCH, onMatchSuccess);
        Service.inst.RemoveOn(Route.CANCEL_MATCH, onCancelMatch);
        //背包内容变更
        StoreProxy.Instance.UnRegisterUpdateItemHandler(OnUpdateItem);
    }

    void OnUpdateItem(Message msg)
    {
        onUpdateItem resp = (onUpdateItem)msg.data;
        // Only gold and diamond entries are shown and copied into the context user; other item ids
        // are ignored.
        foreach(KeyValuePair<uint,uint> item in resp.Item)
        {
            var itemId = item.Key;
            var quantity = item.Value;
            switch (itemId)
            {
                case Entity.ContextUser.GOLD_ID:
                    goldQty.text = quantity.ToString();
                    GameData.inst.CtxUser.SetQuantity(itemId, quantity);
                    break;
                case Entity.ContextUser.DIAMOND_ID:
                    diamondQty.text = quantity.ToString();
                    GameData.inst.CtxUser.SetQuantity(itemId, quantity);
                    break;
            }
        }
    }

    private void onCancelMatch(Message msg)
    {
        // Only a successful cancel clears the flag, but the cancel is reported with issuccess 0
        // whatever the error code.
        if(msg.errcode == 0)
        {
            isMatchSuccess = false;
        }
        //匹配时间统计
        var duration = DateTime.Now - matchStartTime;
        // Duration counts from the latest StartMatch, e.g. a match started at 10.0 s and cancelled
        // at 14.5 s reports 4.5.
        Dictionary<string, string> customInfo = new Dictionary<string, string>();
        customInfo.Add("time", DateTime.Now.ToString());
        customInfo.Add("duration", duration.TotalSeconds.ToString());
        customInfo.Add("count", "1");
        customInfo.Add("issuccess", "0");
        TDM.CustomInfo tdmcustomInfo = new TDM.CustomInfo(customInfo);
        TDM.ITDataMaster.Instance.ReportEvent("match-time", tdmcustomInfo);
    }

    void Start()
    {
        // A hand-continue replays the last room type; otherwise room type 0 is matched at once.
        if (GameData.inst.isHandContinue)
        {
            GameData.inst.isHandContinue = false;
            roomType = GameData.inst.lastRoomType;
            StartMatch();
        }
        else
        {
            roomType = 0;
            // StartMatch stores roomType into lastRoomType, so the 3 written next must come after
            // this call or it would be overwritten with 0.
            StartMatch();
            //休闲快速场由于没有组队计划，因此在开始的时候选择直杀
            GameData.inst.lastRoomType = 3u;
        }
        UpdateUserName();
        UpdateHeadIcon();
    }

    void Update()
    {
        // Polled each frame because the flag is set from network callbacks elsewhere, such as a
        // successful share. Clearing it makes the window trigger once per set.
        if(GameData.inst.NeedPlayRewardAnima)
        {
            rewardWindow.SetActive(true);
            rewardWindowAnim.SetTrigger("trigger");
            GameData.inst.NeedPlayRewardAnima = false;
        }
    }

    public void TSTRewardWindow()
    {
        // Only sets the flag; the window appears on the next Update.
        GameData.inst.NeedPlayRewardAnima = true;
    }

    void StartMatch()
    {
        CustomLogger.LogInfo("StartMatch RoomType = " + roomType);
        Client.Game.Handler.match request = new Client.Game.Handler.match();
        request.RoomType = roomType;
        Service.inst.request(Route.MATCH, request, (msg) => onMatching(msg));
        // lastRoomType is recorded at request time, before any reply, so a later hand-continue
        // reuses it.
        GameData.inst.lastRoomType = roomType;
        //匹配时间开始计时
        matchStartTime = DateTime.Now;
    }

    void onMatching(Message msg)
    {
        // No tip for room type 0, for a reply after the match was already accepted, or while the
        // lobby is inactive.
        if(msg.errcode == 0 && gameObject.activeSelf && roomType != 0 && !isMatchSuccess)
        {
            // 休闲快速、欢乐多福 不需要匹配中提示， 没有positionid 不需要匹配中提示
            CustomLogger.LogInfo("匹配中");
            matchTipWindow.GetComponent<MatchTipWindow>().Show();
        }
    }

    void onMatchSuccess(Message msg)
    {
        // Timing is reported for every push. Error replies and duplicates after acceptance count
        // as issuccess 0.
        var duration = DateTime.Now - matchStartTime;
        GameData.inst.isMatch = false;
        Dictionary<string, string> customInfo = new Dictionary<string, string>();
        customInfo.Add("time", DateTime.Now.ToString());
        customInfo.Add("duration", duration.TotalSeconds.ToString());
        customInfo.Add("count", "1");
        if(msg.errcode == 0 && !isMatchSuccess)
        {
            loadingbar.SetActive(true);
            // Preload counts are filled before the load coroutine starts, so they are ready when
            // the scene load begins.
            ProcPreloadingAssets(msg);
            StartCoroutine("LoadBattle");
            isMatchSuccess = true;
            matchTipWindow.GetComponent<MatchTipWindow>().Hide();
            //匹配成功
            customInfo.Add("issuccess", "1");
        }
        else
        {
            //匹配失败
            customInfo.Add("issuccess", "0");
        }
        TDM.CustomInfo tdmcustomInfo = new TDM.CustomInfo(customInfo);
        TDM.ITDataMaster.Instance.ReportEvent("match-time", tdmcustomInfo);
    }

    void ProcPreloadingAssets(Message msg)
    {
        var data = msg.data as onMatch;
        //bundle 资源预加载
        LoadingCtrl loadingCtrl = loadingbar.GetComponent<LoadingCtrl>();
        // Cleared so counts from an earlier match don't add up with this one.
        loadingCtrl.PreloadingAssets.Clear();
        //这边配置是较为死板，跟骨骼资源挂钩
        foreach (var user in data.UserList)
        {
            // Uses the first value of each user's Avatars map; users without avatars add nothing.
            // Counts are kept per asset name, so two users on skeleton asset A and one on B give
            // A: 2, B: 1.
            if (user.Avatars.Count > 0)
            {
                ItemVO item = ConfigManager.Instance.FetchConfigByPK<ItemVO>("items", (int)user.Avatars.Values.FirstOrDefault());
                AvatarVO avatar = AvatarManager.inst.getAvatar((uint)item.avatarId);
                if (!loadingCtrl.PreloadingAssets.ContainsKey(avatar.assetName))
                {
                    loadingCtrl.PreloadingAssets.Add(avatar.assetName, 0);
                }
                loadingCtrl.PreloadingAssets[avatar.assetName]++;
            }
        }
    }


    #region 引擎坦克
    IEnumerator LoadBattle()
    {
        LoadingCtrl loading = loadingbar.GetComponent<LoadingCtrl>();
        // Kept across the load: BattleCtrl takes the bar and its preload counts over.
        DontDestroyOnLoad(loadingbar);
        async = SceneManager.LoadSceneAsync(Global.SCENE_BATTLE);
        while (!async.isDone)
        {
            // Scene progress fills only the first half of the bar: progress 0.5 shows 25, and 0.25
            // shows 12 after truncation.
            loading.UpdateLoadingPercentage((int)(async.progress * 100 / 2));
            yield return null;
        }
    }

    // 玩法选择点击事件
    public void MatchClick(string type)
    {
        // The string is the room type in decimal, e.g. "3" gives 3. Convert.ToUInt32 throws on
        // non-numeric or negative text.
        roomType = Convert.ToUInt32(type);
        StartMatch();
    }
    public void StoreClick()
    {
        functionNavigator.NavigateTo("store");
    }
    public void EmailClick()
    {
        functionNavigator.NavigateTo("email");
    }
    public void Rename()
    {
        // Opens the detail page, where the rename window is reached.
        functionNavigator.NavigateTo("detail");
    }
    public void ClickBtnSet()
    {
        gameSettingWindow.SetActive(true);
    }
    public void UpdateUserName()
    {
        userName.text = GameData.inst.CtxUser.UserName;
    }
    public void UpdateHeadIcon()
    {
        headicon.UpdateIcon(GameData.inst.CtxUser.HeadId);
    }

    /// <summary>
    /// Shown and triggered by Update when GameData's reward flag is set; rewardAnim is a separate
    /// animator driven by PlayRewardAnimation.
    /// </summary>
    public GameObject rewardWindow;

    public Animator rewardWindowAnim;

    public void PlayRewardAnimation()
    {
        rewardAnim.SetTrigger("trigger");
    }

    #endregion
}

/*
 * Shows the share-for-red-envelope panel. On each enable it asks the server for today's share
 * status, shows how many rewards were taken out of the daily limit and their total, and counts
 * down the remaining wait in a coroutine. ShareGame builds randomized WeChat and Weibo share
 * content from the share_content config, opens the platform picker and hides the panel three
 * seconds later. After a successful share it tells the server, and the server's success reply
 * raises GameData's reward flag, which the lobby polls to show the reward window.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Pomelo.DotNetClient;
using System.Linq;
using Extension;
using cn.sharesdk.unity3d;

// 分享领红包
public class ShareInfoCtrl : MonoBehaviour {

    public Text rewardInfo;
    public Text timeInfo;
    public Text todayRewards;
    /// <summary>
    /// Remaining countdown seconds; written by QueryCallback and decremented by UpdateTimeTick.
    /// </summary>
    int seconds = 0;
    //每日分享获得红包数
    int shareRewardLimit = 0;

    //单次分享所得红包
    int shareReward = 0;

    Coroutine _ctxTimeTick = null;
    List<ShareContentVO> shareContents;

    public ShareSDK ssdk;
    PlatformType[] showplats;

	// Use this for initialization
	void Start ()
    {
        if(shareContents == null)
        {
            shareContents = ConfigManager.Instance.ListConfigs<ShareContentVO>("share_content");
        }

        // Routes share, authorization and user-info results from the share SDK to the handlers
        // below.
        ssdk.shareHandler = ShareResultHandler;
        ssdk.authHandler = AuthResultHandler;
        ssdk.showUserHandler = GetUserInfoResultHandler;

        // Both values are read once from global settings and used by QueryCallback when the server
        // reply arrives.
        shareRewardLimit = GlobalSettingManager.inst.GetIntValueByKey("shareRewardLimit");
        shareReward = GlobalSettingManager.inst.GetIntValueByKey("shareReward");
    }

    void OnEnable()
    {
        Service.inst.request(Route.QUERY_SHARE_INFO, null, QueryCallback);
    }

    void QueryCallback(Message msg)
    {
        if (msg.errcode == 0)
        {
            Server.Game.Handler.queryShareInfo respMsg = msg.data as Server.Game.Handler.queryShareInfo;
            if(respMsg != null)
            {
                // The taken count is the limit minus the server's remaining count: a limit of 5
                // with 2 remaining shows 3/5, and with shareReward 10 the total reads 30.
                var hasGetCount = shareRewardLimit - (int)respMsg.RemainCount;
                rewardInfo.text = string.Format("今日已获取({0}/{1})", hasGetCount, shareRewardLimit);
                todayRewards.text = (hasGetCount * shareReward).ToString();
                
                // A RemainTime of 0 means no wait, so the timer text is hidden.
                seconds = (int)respMsg.RemainTime;
                if (seconds != 0)
                {
                    //开启倒计时逻辑
                    timeInfo.gameObject.SetActive(true);
                    // Each query starts a new countdown coroutine, stopping one an earlier query
                    // started, and keeps its handle for OnDisable to stop.
                    if (_ctxTimeTick != null)
                    {
                        StopCoroutine(_ctxTimeTick);
                    }
                    _ctxTimeTick = StartCoroutine(UpdateTimeTick());
                }
                else
                {
                    timeInfo.gameObject.SetActive(false);
                }
            }            
        }
    }

    void OnDisable()
    {
        if (_ctxTimeTick != null)
        {
            this.StopCoroutine(_ctxTimeTick);
            // The handle is cleared too, so a later query does not try to stop a coroutine already
            // stopped here.
            _ctxTimeTick = null;
        }
    }

    IEnumerator UpdateTimeTick()
    {
        // Decrements before displaying: from 3 it shows 00:02, 00:01 and 00:00 one second apart,
        // then the loop ends at -1 and the timer hides.
        while (--seconds >= 0)
        {
            int m = seconds / 60;
            int s = seconds % 60;
            // Minutes and seconds are zero-padded to two digits, e.g. 125 shows 02:05.
            timeInfo.text = string.Format("{0}:{1}", string.Format("{0:D2}", m), string.Format("{0:D2}", s));
            yield return new WaitForSeconds(1.0f);
        }
        timeInfo.gameObject.SetActive(false);
    }

    public void ShareGame()
    {
        //这边不让他自动分享， 做成固定连接
        #region  微博 微信
        cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
        cn.sharesdk.unity3d.ShareContent wechatContent = new cn.sharesdk.unity3d.ShareContent();

        //微博
        var weiboContents_title = shareContents.Where(x => x.sinaWeiboNav && !string.IsNullOrEmpty(x.title)).Select(x => x.title).ToArray();
        var weiboContents_content = shareContents.Where(x => x.sinaWeiboNav && !string.IsNullOrEmpty(x.content)).Select(x => x.content).ToArray();

        //微信
        var wechatContents_title = shareContents.Where(x => x.wechatNav && !string.IsNullOrEmpty(x.title)).Select(x => x.title).ToArray();
        var wechatContents_content = shareContents.Where(x => x.wechatNav && !string.IsNullOrEmpty(x.content)).Select(x => x.content).ToArray();

        // Random.Range with int arguments excludes the maximum, so the index always falls inside a
        // non-empty array.
        wechatContent.SetTitle(wechatContents_title[UnityEngine.Random.Range(0, wechatContents_title.Length)]);
        wechatContent.SetText(wechatContents_content[UnityEngine.Random.Range(0, wechatContents_content.Length)]);
        var WXlogourl = "http://203.0.113.10/game_icon.png";
        wechatContent.SetImageUrl(WXlogourl);

        //Taptap固定link
        wechatContent.SetUrl("https://www.taptap.com/app/61747");
        wechatContent.SetShareType(4);

        cn.sharesdk.unity3d.ShareContent weiboContent = new cn.sharesdk.unity3d.ShareContent();
        weiboContent.SetTitle(weiboContents_title[UnityEngine.Random.Range(0, weiboContents_title.Length)]);
        weiboContent.SetText(weiboContents_content[UnityEngine.Random.Range(0, weiboContents_content.Length)]);
        
        // Picks one of five numbered Weibo images, index 0 to 4.
        var logoUrl = string.Format("http://203.0.113.10/weibo_share_{0}.png", UnityEngine.Random.Range(0, 5));
        weiboContent.SetImageUrl(logoUrl);
        weiboContent.SetShareType((int)ContentType.Image);

        // 微信
        content.SetShareContentCustomize(PlatformType.WeChat, wechatContent);
        content.SetShareContentCustomize(PlatformType.WeChatMoments, wechatContent);
        content.SetShareContentCustomize(PlatformType.WeChat, wechatContent);
        //微博分享
        content.SetShareContentCustomize(PlatformType.SinaWeibo, weiboContent);
        
        ssdk.ShowPlatformList(showplats, content, 100, 100);

        #endregion


        // The panel hides three seconds after the picker opens, whether or not the share has
        // finished.
        StartCoroutine(AutoClose());
    }

    //显示用户信息的回调方法
    private void GetUserInfoResultHandler(int reqID, cn.sharesdk.unity3d.ResponseState state, PlatformType type, Hashtable result)
    {
        // Only logs the outcome; failure details come from the error_code and error_msg entries of
        // the result table.
        if (state == cn.sharesdk.unity3d.ResponseState.Success)
        {
            print("get user info result :");
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
        {
            print("fail! error code = " + result["error_code"] + "; error msg = " + result["error_msg"]);
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void AuthResultHandler(int reqID, cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable result)
    {
        if (state == cn.sharesdk.unity3d.ResponseState.Success)
        {
            print("authorize success !");
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
        {
            print("fail! error code = " + result["error_code"] + "; error msg = " + result["error_msg"]);
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    IEnumerator AutoClose()
    {
        yield return new WaitForSeconds(3);
        // Unity's overloaded bool check skips hiding if the component or its object was destroyed
        // during the wait.
        if (this && gameObject)
        {
            gameObject.SetActive(false);
        }
    }

    void ShareResultHandler(int reqID, cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable result)
    {
        if (state == cn.sharesdk.unity3d.ResponseState.Success)
        {
            print("share success !");
            // Hiding the panel runs OnDisable, which stops any running countdown.
            gameObject.SetActive(false);
            // The reward is claimed only after the SDK reports success, and a success reply only
            // sets the flag that MainManager.Update polls to show the reward window.
            Service.inst.request("game.handler.onShareSuccess", null, (msg) => {
                if (msg.errcode == 0)
                {
                    GameData.inst.NeedPlayRewardAnima = true;
                }
            });

        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
        {
            print("fail! error code = " + result["error_code"] + "; error msg = " + result["error_msg"]);
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
}

/*
 * Shares a screenshot of the battle result through ShareSDK. Start loads the share_content config
 * rows and connects the SDK's share, auth and user-info callbacks. ShareGame runs a coroutine that
 * shows a QR code, hides the share menu, captures the screen and builds the content for each
 * platform: fixed WeChat text, and for Weibo a random configured title. It then opens the platform
 * picker. The QR code and menu come back either after three seconds or when the share callback
 * arrives. A successful share is reported to the server, and errcode 0 flags the reward animation
 * to play.
 */
using cn.sharesdk.unity3d;
using Pomelo.DotNetClient;
using Server;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class GameRewardCtrl : MonoBehaviour
{
    public ShareSDK ssdk;
    /// <summary>
    /// Loaded only once; Start keeps a list that is already set.
    /// </summary>
    List<ShareContentVO> shareContents;

    PlatformType[] showplats;

    public GameObject qrcode;

    public GameObject shareMenu;

    void Start()
    {
        if (shareContents == null)
        {
            shareContents = ConfigManager.Instance.ListConfigs<ShareContentVO>("share_content");
        }
        ssdk.shareHandler = ShareResultHandler;
        ssdk.authHandler = AuthResultHandler;
        ssdk.showUserHandler = GetUserInfoResultHandler;
    }

    public void ShareGame()
    {
        StartCoroutine(AsyncShareGame());
    }

	IEnumerator AsyncShareGame ()
	{
        var filename = "battle-share.png";
        qrcode.SetActive(true);

        // Scaling to zero hides the menu from the screenshot while it stays active.
        shareMenu.transform.localScale = Vector3.zero;

        // Waiting for the end of the frame lets the QR code and the hidden menu render before the
        // capture.
        yield return new WaitForEndOfFrame();
        Application.CaptureScreenshot(filename);
        yield return new WaitForEndOfFrame();

        // The UI comes back after three seconds, whatever the share result.
        StartCoroutine(DelayActive());
		var finalpath = Path.Combine(Application.persistentDataPath, filename);

        // If no config rows are flagged for Weibo with a title, the Weibo share carries the image alone.
        var sinaweiboTitles = shareContents.Where(x => x.sinaWeiboBattle && !string.IsNullOrEmpty(x.title)).Select(x => x.title).ToArray();

		ShareContent content = new ShareContent();
		ShareContent wechatContent = new ShareContent();
        wechatContent.SetTitle("尬飞噗噗小队：一款组队互踩的游戏");
    	wechatContent.SetText("3V3V3，真实碰撞，无感穿屏，瞄准碰撞，一款不用“刀”“枪”战斗的游戏 https://download.example/app/game");
        wechatContent.SetImagePath(finalpath);
        wechatContent.SetShareType((int)ContentType.Image);

        ShareContent sinaContent = new ShareContent();
        if (sinaweiboTitles.Length > 0)
        {
            // Title and text are picked independently, so they can differ: with three titles each
            // draw is 0, 1 or 2.
            sinaContent.SetTitle(sinaweiboTitles[Random.Range(0, sinaweiboTitles.Length)]);
            sinaContent.SetText(sinaweiboTitles[Random.Range(0, sinaweiboTitles.Length)]);
        }
        sinaContent.SetImagePath(finalpath);
        sinaContent.SetShareType((int)ContentType.Image);

        // WeChat chat and Moments get the same content.
        content.SetShareContentCustomize(PlatformType.WeChat, wechatContent);
        content.SetShareContentCustomize(PlatformType.WeChatMoments, wechatContent);
        content.SetShareContentCustomize(PlatformType.WeChat, wechatContent);   
        content.SetShareContentCustomize(PlatformType.SinaWeibo, sinaContent);

        ssdk.ShowPlatformList(showplats, content, 100, 100);
    }

    IEnumerator DelayActive()
    {
        yield return new WaitForSeconds(3.0f);
        qrcode.SetActive(false);
        shareMenu.transform.localScale = Vector3.one;
    }


    void GetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        // The auth and user-info handlers only print the outcome; the share handler also changes
        // the UI.
        if (state == ResponseState.Success)
        {
            print("get user info success !");
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + result["error_code"] +
                "; error msg = " + result["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }



    void AuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("authorize success !");
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + result["error_code"] +
                "; error msg = " + result["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void ShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        // The UI is restored at once on any result; the later DelayActive does the same again
        // without harm.
        qrcode.SetActive(false);
        shareMenu.transform.localScale = Vector3.one;
        if (state == ResponseState.Success)
        {
            print("share success !");
            // The request body is null. Only errcode 0 sets the flag, and other codes are ignored.
            Service.inst.request("game.handler.onShareSuccess", null, msg =>
            {
                if (msg.errcode == 0)
                {
                    GameData.inst.NeedPlayRewardAnima = true;
                }
            });
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + result["error_code"] +
                "; error msg = " + result["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
}

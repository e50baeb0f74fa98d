// Stand-in for the ShareSDK (MobTech) Unity plugin: a share through the platform list succeeds on the next frame.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        SinaWeibo = 1,
        WeChat = 22,
        WeChatMoments = 23
    }

    public enum ResponseState
    {
        Success = 1,
        Fail = 2,
        Cancel = 3
    }

    public enum ContentType
    {
        Image = 2
    }

    public class ShareContent
    {
        internal readonly Hashtable shareParams = new Hashtable();
        internal readonly Hashtable customizeShareParams = new Hashtable();

        public void SetTitle(string title) { shareParams["title"] = title; }

        public void SetText(string text) { shareParams["text"] = text; }

        public void SetImagePath(string imagePath) { shareParams["imagePath"] = imagePath; }

        public void SetImageUrl(string imageUrl) { shareParams["imageUrl"] = imageUrl; }

        public void SetUrl(string url) { shareParams["url"] = url; }

        public void SetShareType(int shareType) { shareParams["type"] = shareType; }

        public void SetShareContentCustomize(PlatformType platform, ShareContent content)
        {
            customizeShareParams[platform] = content;
        }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler shareHandler;
        /// <summary>
        /// Neither this handler nor showUserHandler is ever called in this stub, which offers no
        /// authorisation or user lookup.
        /// </summary>
        public EventHandler authHandler;
        public EventHandler showUserHandler;

        int reqID;

        // The user picks the first platform offered (WeChat when none is given) and the share succeeds.
        public void ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
        {
            // No menu is shown and x and y go unused; ShareSDK lets the user choose, and its
            // answer can also be Fail or Cancel.
            PlatformType type = platforms != null && platforms.Length > 0 ? platforms[0] : PlatformType.WeChat;
            ShareContent shared = (content.customizeShareParams[type] as ShareContent) ?? content;
            Debug.Log("[ShareSDK] share to " + type + ": " + shared.shareParams["title"]);
            StartCoroutine(AnswerShare(++reqID, type));
        }

        IEnumerator AnswerShare(int id, PlatformType type)
        {
            yield return null;
            if (shareHandler != null)
                shareHandler(id, ResponseState.Success, type, new Hashtable());
        }
    }
}

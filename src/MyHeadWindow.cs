/*
 * Lists the available head icons as buttons and sends a change request to the server when one is
 * clicked. The icons are rebuilt from headIds each time the object is enabled and destroyed when
 * it is disabled. When a reply has error code 0, the chosen id is stored on the current user and
 * the main and detail views are refreshed if they are assigned. The window then hides, returning
 * to the rename panel if Show(true) opened it.
 */
using Client.Game.Handler;
using Pomelo.DotNetClient;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyHeadWindow : MonoBehaviour
{
    public ScrollRect scroll;
    public GameObject headIcon;

    public GameRenameWindow renamePanel;

    public List<uint> headIds = new List<uint>();

    public MainManager main;
    public DetailManager detail;

    List<GameObject> list = new List<GameObject>();

    /// <summary>
    /// Holds the last clicked id, written before the request so the reply handler knows which id to
    /// store.
    /// </summary>
    uint id;

    bool backToRename;

    private void OnEnable()
    {
        UpdateIcon();
    }

    private void Update()
    {
        
    }

    void OnDisable()
    {
        ClearChildren();
    }

    void ClearChildren()
    {
        for (int i = 0; i < scroll.content.childCount; i++)
        {
            Destroy(scroll.content.GetChild(i).gameObject);
        }
        list.Clear();
    }

    public void UpdateIcon()
    {
        ClearChildren();
        for (int i = 0; i < headIds.Count; i++)
        {
            uint headId = headIds[i];
            GameObject go = Instantiate(headIcon);
            list.Add(go);
            go.transform.SetParent(scroll.content);
            go.transform.localScale = Vector3.one;
            go.GetComponent<HeadIcon>().UpdateIcon(headId);
            var btn = go.AddComponent<Button>();
            // headId is declared inside the loop body, so each listener captures its own value.
            btn.onClick.AddListener(() =>
            {
                changeHeadIcon req = new changeHeadIcon();
                req.Id = headId;
                id = headId;
                Service.inst.request(Route.CHANGE_HEAD_ICON, req, ChangeHeadIconBack);
            });
        }
    }

    public void Show(bool backToRename)
    {
        this.backToRename = backToRename;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        // The flag is reset after use, so a later Hide without Show(true) does not reopen the
        // rename panel.
        if (backToRename)
        {
            renamePanel.Show();
        }
        backToRename = false;
    }

    void ChangeHeadIconBack(Message msg)
    {
        if (msg.errcode == 0)
        {
            GameData.inst.CtxUser.HeadId = id;
            if (main)
            {
                main.UpdateHeadIcon();
            }
            if (detail)
            {
                detail.UpdateIconAndName();
            }
            FloatTips.inst.ShowMessage("修改成功", true);
            Hide();
        }
    }
}

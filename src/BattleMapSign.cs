/*
 * A player's overhead sign and network indicator share one spot, and the sign takes priority.
 * isShowNetWork remembers a network request made while a sign shows, so HideSign restores the
 * indicator. UpdateSign shows a sign and hides it after duration seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleMapSign : MonoBehaviour
{
    public GameObject sign;
    public MapSign mapSign;

    public GameObject netWork;

    public Image icon;

    public List<Sprite> signs;

    bool isShowSign = false;

    bool isShowNetWork = false;
    
    public void ShowSign()
    {
        isShowSign = true;
        sign.SetActive(true);

        if (netWork)
        {
            netWork.SetActive(false);
        }
    }

    public void HideSign()
    {
        isShowSign = false;
        sign.SetActive(false);

        if(isShowNetWork)
        {
            ShowNetWork();
        }
    }

    public void ShowNetWork()
    {
        isShowNetWork = true;

        if (isShowSign == false)
        {
            if (netWork)
            {
                netWork.SetActive(true);
            }
        }
    }

    public void HideNetWork()
    {
        isShowNetWork = false;

        if (netWork)
        {
            netWork.SetActive(false);
        }
    }

    public void UpdateSign(int signType, uint duration = 5)
    {
        // Drops the earlier hide timer so a new sign gets its full duration.
        CancelInvoke("HideSign");

        ShowSign();
        mapSign.UpdateSign(signType);
        this.Invoke("HideSign", duration);
    }
}

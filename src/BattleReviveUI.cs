/*
 * Death screen. UpdateKillerName shows the killer's name and schedules Revive after 3 seconds, or
 * hides the panel when the name is empty. Revive sends the relive request only while the panel is
 * showing and the game is not over, and hides the panel at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Pomelo.DotNetClient;

public class BattleReviveUI : MonoBehaviour
{
	public 	Text 	killer;
	public 	Text 	death;
	public 	Text 	tps;
	public 	Button 	reviveBtn;

    void OnDisable()
    {
        // A hidden panel leaves no automatic revive pending.
        this.CancelInvoke("Revive");
    }

    void OnEnable()
    {
        death.text = Lang.inst.trans("UI_BattleReviveUI_Death");
        // Range with int bounds excludes the maximum, so the tip keys end in 0 to 8.
        int ranNum = UnityEngine.Random.Range(0, 9);
        tps.text = Lang.inst.trans("UI_BattleReviveUI_Tip" + ranNum);
    }

    void OnReliveBack(Message msg)
    {
        if (msg.errcode == 0)
        {
            UpdateVisible(false);
        }
    }

    public void Revive()
	{
        this.CancelInvoke("Revive");
        CustomLogger.LogInfo("开始复活");
        if (this.gameObject.activeSelf && GameData.inst.isGameOver == false)
        {
            CustomLogger.LogInfo("请求复活接口");
            Service.inst.request(Pomelo.DotNetClient.Route.RELIVE, null, OnReliveBack);
            UpdateVisible(false);
        }
    }

    public void UpdateVisible(bool visible)
	{
		if (this.gameObject.activeSelf != visible)
		{
			this.gameObject.SetActive(visible);
		}
	}

    public void UpdateKillerName(string killName = "")
    {
        // The pending revive is cancelled first, so a repeated call restarts the 3-second wait.
        this.CancelInvoke("Revive");
        if(killer)
        {
            if(killName == string.Empty)
            {
                UpdateVisible(false);
            }
            else
            {
                killer.text = string.Format(Lang.inst.trans("UI_BattleReviveUI_KillTip"), killName);
                this.Invoke("Revive", 3);
                UpdateVisible(true);
            }
        }
    }
}

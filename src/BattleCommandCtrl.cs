/*
 * Drives the row of quick command buttons. Command packs the chosen button's sign type, team and
 * index as JSON into a command request, and only a success reply starts the cooldown on every
 * button at once. SetColors assigns teams to the three buttons around the local player's team.
 * UpdateTips shows a tip beside a button, and a timer hides it after cd seconds.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Client.Area.Handler;
using Pomelo.DotNetClient;
using SimpleJson;

public class BattleCommandCtrl : MonoBehaviour
{
    public List<BattleCommand> commands;
    public GameObject commandTip;
    public Text commandTipLabel;

    public Animator animator;

    public float cd;

    int index;

    void Start()
    {

    }

    void Update()
    {

    }

    public void Command(int index)
    {
        BattleCommand bc = commands[index];

        // A button still on cooldown, or a finished game, sends nothing.
        if (bc.IsCd == false && GameData.inst.isGameOver == false)
        {
            this.index = index;
            command cmd = new command();
            JsonObject jo = new JsonObject();
            jo["uid"] = GameData.inst.CtxUser.UserId;
            jo["type"] = (int)bc.signType;
            jo["team"] = bc.team;
            jo["index"] = index;
            byte[] buffer = Encoding.UTF8.GetBytes(jo.ToString());
            cmd.Command = Google.Protobuf.ByteString.CopyFrom(buffer);

            Debug.Log("send：" + Encoding.UTF8.GetString(buffer));
            //必须要远程服务器返回成功才可以进行命令
            Service.inst.request(Pomelo.DotNetClient.Route.COMMAND, cmd, OnComnandBack);
        }
    }

    void OnComnandBack(Message msg)
    {
        if (msg.errcode == 0)
        {
            for (int i = 0; i < commands.Count; i++)
            {
                commands[i].IsCd = true;
            }
        }
    }

    public void SetColors()
    {
        BattlePlayer player = GameData.inst.me;

        uint myTeam = GameData.inst.PopTeamId(player.userInfo.Team);

        // The two other teams fill buttons 0 and 1 in ascending order, and the player's own team
        // always takes button 2; for myTeam 1, teams 2 and 3 go to buttons 0 and 1.
        int point = 0;
        for (int i = 1; i < 4; i++)
        {
            if (myTeam != i)
            {
                commands[point].SetTeam((uint)i);

                point++;
            }
            else
            {
                commands[2].SetTeam(myTeam);
            }

            commands[i - 1].SetCd(cd);
        }
    }

    public void UpdateTips(string tip, int index)
    {

        // Clears an earlier hide timer so it cannot close this newer tip early.
        this.CancelInvoke("HideTips");

        commandTip.GetComponent<RectTransform>().anchoredPosition = new Vector2(-130, commands[index].GetComponent<RectTransform>().anchoredPosition.y);

        commandTipLabel.text = tip;

        animator.SetTrigger("TriggerShow");

        this.Invoke("HideTips", cd);
    }

    public void HideTips()
    {
        animator.SetTrigger("TriggerHide");
    }
}

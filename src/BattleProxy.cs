/*
 * Drives one battle session on the client over a Pomelo service connection. It subscribes to
 * server pushes for frames, game start, player leave, game over and command updates, and forwards
 * their payloads into GameManager and GameData. Enter and QueryAll register the handlers before
 * sending their request, so pushes that follow are caught; RemoveEvent and Clear undo that. On
 * start it joins a voice team room whose name Clear later reuses to leave, and on game over it
 * reports a summary of team scores to an analytics service.
 */
using Client.Game.Handler;
using Pomelo.DotNetClient;
using Server;
using SimpleJson;
using System;
using System.Collections.Generic;
using System.Linq;
using TDM;
using UnityEngine;
using Server.Area.Handler;



public class BattleProxy
{
    private static BattleProxy _instance;
    DateTime _gameStartTime;
    Service service;
    string _teamRoomName;
    public BattleProxy()
    {
        service = Service.inst;
    }
    /// <summary>
    /// Created on first access, and later reads return the same object, so _teamRoomName and
    /// curIndex carry over between calls.
    /// </summary>
    public static BattleProxy inst
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BattleProxy();
            }
            return _instance;
        }
    }

    public void Enter()
    {
        InitEvenet();
        service.request(Route.ENTER, null, OnEnter);
    }

    public void InitEvenet()
    {
        // Removing first keeps repeated calls, which both Enter and QueryAll make, from
        // registering the same handler twice.
        RemoveEvent();
        service.on(Route.ON_FRAME, OnFrame);
        service.on(Route.ON_START, OnStart);
        service.on(Route.ON_LEAVE, OnLeave);
        service.on(Route.ON_GAME_OVER, OnGameOver);
        service.on(Route.ON_UPDATE_COMMAND, onUpdateCommandHandler);

    }

    public void RemoveEvent()
    {
        service.RemoveOn(Route.ON_FRAME, OnFrame);
        service.RemoveOn(Route.ON_START, OnStart);
        service.RemoveOn(Route.ON_LEAVE, OnLeave);
        service.RemoveOn(Route.ON_GAME_OVER, OnGameOver);
        service.RemoveOn(Route.ON_UPDATE_COMMAND, onUpdateCommandHandler);
    }

    private void onUpdateCommandHandler(Pomelo.DotNetClient.Message msg)
    {
        if (msg.errcode == 0)
        {
            onUpdateCommand data = msg.data as onUpdateCommand;
            // Only a command that is present is played; a push without one is ignored.
            if (data.Command != null)
            {
                GameManager.inst.PlayCommand(data.Command);
            }

        }

    }
    /// <summary>
    /// Index of the last frame passed to GameManager; OnEnter resets it to 0 for a new session.
    /// </summary>
    uint curIndex = 0;
    private void OnEnter(Pomelo.DotNetClient.Message msg)
    {
        curIndex = 0;
        // An error code of 500 on enter sends the client back out of matching.
        if (msg.errcode == 500)
        {
            BattleIndex.inst.QuitMatch();
        }
    }


    public void CanCelMatch()
    {
        service.notify(Route.CANCEL_MATCH, null);
    }
    private void OnStart(Pomelo.DotNetClient.Message msg)
    {
        _gameStartTime = DateTime.Now;
        onStart data = (onStart)msg.data;
        GameData.inst.isGameOver = false;
        CustomLogger.LogInfo("OnStart");
        CustomLogger.LogInfo(data.All?.Physic);
        if (data.All != null)
        {
            var uList = data.All.UserList;
            uint myTeam = 0;
            // Finds the local user's team by uid; if no entry matches, myTeam stays 0.
            foreach (var item in uList)
            {
                if (item.Uid == GameData.inst.CtxUser.UserId)
                {
                    myTeam = item.Team;
                    break;
                }
            }
            GameData.inst.myTeam = myTeam;
            // For a RoomKey of "r1" and team 2 the voice room is "r1-2", so only teammates share
            // it; Clear quits the same name.
            _teamRoomName = data.All.RoomKey + "-" + GameData.inst.myTeam;
            gcloud_voice.IGCloudVoice engine = gcloud_voice.GCloudVoice.GetEngine();

            engine.JoinTeamRoom(_teamRoomName, 10 * 1000);
            engine.Poll();
            // From here on, gold and diamond changes reach OnUpdateItem until
            // ClearUpdateItemHandler removes it.
            StoreProxy.Instance.RegisterUpdateItemHandler(OnUpdateItem);
            CustomLogger.LogInfo(string.Format("我自己的队伍：{0}", myTeam));
            GameManager.inst.UpdateQueryAll(data.All);
            GameData.inst.gameEndTime = data.All.EndTime;
            GameManager.inst.SortScoreRank();
            GameManager.inst.ClearAllFrame();
        }
        // Set even when the message carries no game data, so later QueryAll calls request state
        // instead of re-entering.
        GameManager.inst.loadUserInfos = true;
    }


    void OnUpdateItem(Pomelo.DotNetClient.Message msg)
    {
        onUpdateItem data = (onUpdateItem)msg.data;
        foreach (var item in data.Item)
        {
            uint itemId = item.Key;
            uint quantity = item.Value;
            // Only the gold and diamond ids update the user's quantities; any other item is
            // ignored.
            switch (itemId)
            {
                case Entity.ContextUser.GOLD_ID:
                    GameData.inst.CtxUser.SetQuantity(itemId, quantity);
                    break;
                case Entity.ContextUser.DIAMOND_ID:
                    GameData.inst.CtxUser.SetQuantity(itemId, quantity);
                    break;
                default:
                    break;
            }
        }
    }

    void OnLeave(Pomelo.DotNetClient.Message msg)
    {
        onLeave data = (onLeave)msg.data;
        uint uid = data.Uid;
        BattlePlayer player = GameManager.inst.GetPlayer(uid);
        // A leave for an unknown uid only logs.
        if (player != null)
        {
            GameManager.inst.RemovePlayer(uid);
            player.Clear();
        }
        CustomLogger.LogInfo("离开");
    }
    private void OnKick(Pomelo.DotNetClient.Message msg)
    {
        CustomLogger.LogInfo("被踢了");
        service.clear();
        BattleIndex.inst.QuitMatch();
    }

    public void QuitRoom()
    {
        service.request(Route.QUIT_ROOM, null, OnQuitRoom);
    }

    public void UseSkill(uint skillId)
    {
        service.request(Route.USE_SKILL, null, onUseSkill);
    }
    void onUseSkill(Pomelo.DotNetClient.Message msg)
    {
        if (msg.errcode == 0)
        {
            FloatTips.inst.ShowMessage("使用技能成功", false);
        }
    }
    public void QueryAll()
    {
        CustomLogger.LogInfo("请求所有玩家数据");
        // Until a start push has loaded user data, the client re-enters instead of asking for
        // state.
        if (!GameManager.inst.loadUserInfos)
        {
            Enter();
        }
        else
        {
            InitEvenet();
            service.request(Route.QUERY_ALL, null, onQueryAllBack);
        }
    }

    private void onQueryAllBack(Pomelo.DotNetClient.Message msg)
    {
        var data = (queryAll)msg.data;
        GameManager.inst.UpdateQueryAll(data.All);
    }

    private void OnQuitRoom(Pomelo.DotNetClient.Message msg)
    {
        // A failed quit request still returns the client to the match screen.
        if (msg.errcode != 0)
        {
            BattleIndex.inst.QuitMatch();
        }
    }
    void OnGameOver(Pomelo.DotNetClient.Message msg)
    {
        onGameOver data = (onGameOver)msg.data;
        CustomLogger.LogInfo("GameOver" + data.Results);
        GameData.inst.gameEndTime = 0;
        GameData.inst.isGameOver = true;
        GameManager.inst.GameOver();
        TDMDataCollect();
        BattleUI.inst.ShowGameRewardUI(data);
    }


    public void ClearUpdateItemHandler()
    {
        StoreProxy.Instance.UnRegisterUpdateItemHandler(OnUpdateItem);
    }

    void TDMDataCollect()
    {
        Dictionary<string, string> info = new Dictionary<string, string>();
        info.Add("count", "1");
        // Duration is measured on the local clock from OnStart, in seconds with a fraction.
        info.Add("game-duration", (DateTime.Now - _gameStartTime).TotalSeconds.ToString());
        info.Add("player-num", GameManager.inst.players.Count.ToString());
        info.Add("killer-num", GameManager.inst.players.Sum(x => x.Value.userInfo.Update.Kills).ToString());
        // Groups players by team, so that scores can be summed per team.
        Dictionary<uint, List<BattlePlayer>> teamAndPlayer = new Dictionary<uint, List<BattlePlayer>>();
        foreach (var item in GameManager.inst.players)
        {
            List<BattlePlayer> players;
            if (!teamAndPlayer.TryGetValue(item.Value.team, out players))
            {
                players = new List<BattlePlayer>();
                teamAndPlayer.Add(item.Value.team, players);
            }
            players.Add(item.Value);
        }
        List<KeyValuePair<uint, int>> teamScores = new List<KeyValuePair<uint, int>>();
        foreach (var item in teamAndPlayer)
        {
            int score = (int)item.Value.Sum(x => x.userInfo.Update.Score);
            teamScores.Add(new KeyValuePair<uint, int>(item.Key, score));
        }
        // Sorts teams by total score, highest first. For example, team 1 with players scoring 10
        // and 5 and team 2 with one player scoring 8 give [(1,15),(2,8)], so first-team-score is
        // 15, first-team-mvp-score is 10, and second-team-score and second-team-mvp-score are both
        // 8.
        var orderList = teamScores.OrderByDescending(x => x.Value).ToList();
        if (orderList.Count() > 0)
        {
            info.Add("first-team-score", orderList.ElementAt(0).Value.ToString());
            var teamPlayers = teamAndPlayer[orderList.ElementAt(0).Key];
            // For a single player the maximum is just that player's score, so both branches report
            // the team's top individual score.
            if (teamPlayers.Count > 1)
            {
                info.Add("first-team-mvp-score", teamPlayers.Max(x => x.userInfo.Update.Score).ToString());
            }
            else
            {
                info.Add("first-team-mvp-score", teamPlayers[0].userInfo.Update.Score.ToString());
            }
        }

        // Each further rank is reported only if that many teams exist; teams past the third are
        // left out.
        if (orderList.Count() > 1)
        {
            info.Add("second-team-score", orderList.ElementAt(1).Value.ToString());
            var teamPlayers = teamAndPlayer[orderList.ElementAt(1).Key];
            if (teamPlayers.Count > 1)
            {
                info.Add("second-team-mvp-score", teamPlayers.Max(x => x.userInfo.Update.Score).ToString());
            }
            else
            {
                info.Add("second-team-mvp-score", teamPlayers[0].userInfo.Update.Score.ToString());
            }
        }

        if (orderList.Count() > 2)
        {
            info.Add("third-team-score", orderList.ElementAt(2).Value.ToString());
            var teamPlayers = teamAndPlayer[orderList.ElementAt(2).Key];
            if (teamPlayers.Count > 1)
            {
                info.Add("third-team-mvp-score", teamPlayers.Max(x => x.userInfo.Update.Score).ToString());
            }
            else
            {
                info.Add("third-team-mvp-score", teamPlayers[0].userInfo.Update.Score.ToString());
            }
        }
        CustomInfo cInfo = new CustomInfo(info);
        ITDataMaster.Instance.ReportEvent("battle-info", cInfo);
    }




    /// <summary>
    /// 帧同步
    /// </summary>
    /// <param name="msg"></param>
    public void OnFrame(Pomelo.DotNetClient.Message msg)
    {
        onFrame data = ((onFrame)msg.data);
        // A frame whose index equals the last one handled is dropped, so only immediate repeats
        // are filtered, not older frames arriving late.
        if (curIndex != data.Index)
        {
            curIndex = data.Index;
            GameManager.inst.AddOnFrameData(data);
        }
    }

    public void Clear()
    {
        gcloud_voice.IGCloudVoice engine = gcloud_voice.GCloudVoice.GetEngine();
        // Uses the name built in OnStart; if no start push arrived, the field is still null.
        engine.QuitRoom(_teamRoomName, 10 * 1000);
        RemoveEvent();
    }

    public void Match(Action<Pomelo.DotNetClient.Message> callback)
    {
        match msg = new match();
        // Requests a match for the room type last stored in GameData; the caller's callback
        // receives the reply.
        msg.RoomType = GameData.inst.lastRoomType;
        Service.inst.request(Route.MATCH, msg, callback);
    }
}

/*
 * Holds client-side match state in a lazily created singleton: the local user context, team
 * assignment, server list, scene and camera sizes, and score-based scaling. The local player is
 * looked up through GameManager each time me is read. Setting myTeam rebuilds the team queue and
 * maps the chosen team to the first queued id. GetScaleByScore reads three threshold/scale
 * settings from GlobalSettingManager on its first call and caches them.
 */
using cyrator;
using System.Collections.Generic;
using UnityEngine;

public class GameData
{
    private static GameData _instance;
    private bool _needPlayRewardAnima = false; //是否播放奖励动画
    private uint _myTeam;
    public string lastServerType = string.Empty;
    public uint gameEndTime;
    public bool isHandContinue;  //玩家是否是按住连续操作
    public uint lastRoomType;
    public uint killNum;     //1v1击杀
    public bool isGameOver;
    public Vector2 sceneSize = new Vector2(57.6f, 21.6f);
    public Vector2 cameraSize = new Vector2();
    public cyrator.GameSettings settings;
    public Dictionary<uint, BattlePlayer> teamMaxPlayers;
    private uint teamMax = 3;
    private System.Collections.Queue teams;
    private Dictionary<uint, uint> teamMapping;
    public List<ServerData> Servers = new List<ServerData>();
    public bool isMatch = false;					//是否是匹配
    public Entity.ContextUser CtxUser { get; set;}
    public bool NeedPlayRewardAnima
    {
        get
        {
            return _needPlayRewardAnima;
        }
        set
        {
            _needPlayRewardAnima = value;
        }
    }

    public float DelayTime { get; set; }
    
    public static GameData inst
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameData();
            }
            return _instance;
        }
    }

    public BattlePlayer me
    {
        get
        {
            BattlePlayer player = null;
            // me stays null while CtxUser is unset.
            if (CtxUser != null)
            {
                player = GameManager.inst.GetPlayer(CtxUser.UserId);
            }
            return player;
        }
    }
    
    public void ResetTeam()
    {
        // teamMapping is always replaced with a new dictionary, while the queue is reused and
        // refilled with ids 1 to teamMax, in order 1, 2, 3.
        teamMapping = new Dictionary<uint, uint>();
        if (teams == null)
        {
            teams = new System.Collections.Queue();
        }
        else
        {
            teams.Clear();
        }

        for (uint i = 1; i <= teamMax; i++)
        {
            teams.Enqueue(i);
        }
    }

    public uint myTeam
    {
        get
        {
            return _myTeam;
        }
        set
        {
            // ResetTeam must run first, because it creates teamMapping and refills the queue so
            // the dequeue gets id 1. For example, setting myTeam to 3 maps 3 to 1.
            ResetTeam();
            _myTeam = value;
            teamMapping.Add(_myTeam, (uint)teams.Dequeue());
        }
    }

    public uint PopTeamId(uint team)
    {
        // Returns its argument unchanged; teamMapping is not consulted.
        return team;
    }

    string firstBigger = string.Empty;

    string secondBigger;

    string thirdBigger;

    ItemValue first;
    ItemValue second;
    ItemValue third;
    public float GetScaleByScore(uint score)
    {
        float res = 1;
        // firstBigger starts empty, so the first call loads all three settings. If that setting
        // itself reads back empty, they are reloaded on every call.
        if (firstBigger == string.Empty)
        {
            firstBigger = GlobalSettingManager.inst.GetStringValueByKey("firstBigger");
            secondBigger = GlobalSettingManager.inst.GetStringValueByKey("secondBigger");
            thirdBigger = GlobalSettingManager.inst.GetStringValueByKey("thirdBigger");
            first = new ItemValue(firstBigger);
            second = new ItemValue(secondBigger);
            third = new ItemValue(thirdBigger);
        }

        // Checked highest first so the largest threshold reached wins. Below first.threshold the
        // scale stays 1.
        if (score >= third.threshold)
        {
            res = third.scale;
        }
        else if(score >= second.threshold)
        {
            res = second.scale;
        }
        else if (score >= first.threshold)
        {
            res = first.scale;
        }
        
        return res;
    }
    
    /// <summary>
    /// Holds one entry of Servers, with the port kept as a string.
    /// </summary>
    public class ServerData
    {
        public string ServerName {get; set;}
        public string ServerAddr {get; set;}
        public string ServerPort {get; set;}
    }
}

/*
 * Keeps the client-side battle state and applies server updates to it. The state covers players by
 * uid and by team, scene items by item id, experience food by cell index with a pool for reuse,
 * and the three team scores. AddOnFrameData stores each incoming frame by index and queues it, and
 * a gap in frame indices asks the server for a full snapshot. UpdateOnFrame then applies the
 * oldest queued frame in a fixed order: kills, physics items, user updates, team scores, then
 * spawned food. UpdateQueryAll applies a full snapshot by comparing players, items and food with
 * the server lists, removing what is gone and creating what is missing. Clear resets everything
 * for the next battle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Google.Protobuf.Collections;
using SimpleJson;
using Server;
using UnityEngine;
using Google.Protobuf;
using Assets.Script.battle.common;

public class GameManager
{
    private static GameManager _instance;
    /// <summary>
    /// Time of the previous frame arrival; AddOnFrameData stores the gap since then in delayTime.
    /// </summary>
    private float lastNetTime;
    private float delayTime;
    /// <summary>
    /// Keyed by uid; teamPlayers holds the same players grouped by bp.team, and AddPlayer and
    /// RemovePlayer update both dictionaries together.
    /// </summary>
    public Dictionary<uint, BattlePlayer> players = new Dictionary<uint, BattlePlayer>();
    private Dictionary<uint, List<BattlePlayer>> teamPlayers = new Dictionary<uint, List<BattlePlayer>>();
    public Dictionary<uint, SceneItem> items = new Dictionary<uint, SceneItem>();
    public bool loadUserInfos = false;
    /// <summary>
    /// Team that currently shows the Attack sign; 0 means no team does.
    /// </summary>
    private uint attackTeam;
    /// <summary>
    /// Uid of the single player that currently shows the Toggther sign; 0 means none.
    /// </summary>
    private uint toggtherUid;
    /// <summary>
    /// FIFO queue of frames waiting to be applied; UpdateOnFrame always takes index 0.
    /// </summary>
    private List<onFrame> onframes = new List<onFrame>();
    /// <summary>
    /// Last frame with a new index; its index plus one is the index AddOnFrameData expects next.
    /// </summary>
    private onFrame preFrame;
    /// <summary>
    /// Set from Global.tweenValue in milliseconds, converted to seconds (for example 100 becomes
    /// 0.1), on each applied frame and passed to position updates.
    /// </summary>
    private float lerpRate;
    private onFrame curFrame;
    private List<TeamData> teamDatas;
    /// <summary>
    /// teamDatas holds team ids 1 through MAX_TEAM, in that order.
    /// </summary>
    private readonly uint MAX_TEAM = 3;
    /// <summary>
    /// Null until the first frame's team scores are applied; that first frame triggers a single
    /// SortScoreRank.
    /// </summary>
    private Google.Protobuf.Collections.RepeatedField<uint> sourceScore;
    /// <summary>
    /// Index of the last frame whose kill messages were shown, so a frame with the same index does
    /// not show them again.
    /// </summary>
    private uint curIndex;
    /// <summary>
    /// Live food items keyed by cell index; nfoodsCache holds cleared items that CreateFoodItem
    /// reuses before it allocates new ones.
    /// </summary>
    private Dictionary<int, NormalFoodItem> foods = new Dictionary<int, NormalFoodItem>();
    private Stack<NormalFoodItem> nfoodsCache = new Stack<NormalFoodItem>();
    public GameManager()
    {
        teamDatas = new List<TeamData>();
        // Filled in the constructor so TeamDatas has three entries before any frame arrives.
        ClearTeamScore();
    }
    public static GameManager inst
    {
        get
        {
            if (_instance == null)
            {
                // Created on first access; the same instance lasts for the whole process, and
                // Clear resets it between battles.
                _instance = new GameManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Position i in teamDatas holds team i+1, because UpdateTeamScore writes scores by position.
    /// </summary>
    private void ClearTeamScore()
    {
        teamDatas.Clear();
        for (uint i = 1; i <= MAX_TEAM; ++i)
        {
            TeamData td = new TeamData();
            td.id = i;
            td.score = 0;
            teamDatas.Add(td);
        }
    }

    /// <summary>
    /// Removes the player from players and from its team's list, so team command signs no longer
    /// reach it.
    /// </summary>
    public void RemovePlayer(uint id)
    {
        // An unknown id is ignored. The team list is found through bp.team, so a player whose team
        // changed after AddPlayer would stay in its old list.
        if (players.ContainsKey(id))
        {
            BattlePlayer bp = players[id];
            players.Remove(id);
            List<BattlePlayer> bps;
            if (teamPlayers.TryGetValue(bp.team, out bps))
                bps.Remove(bp);
        }
    }
    public BattlePlayer GetPlayer(uint id)
    {
        // Returns null when the uid is not present.
        BattlePlayer vo = null;
        if (players.ContainsKey(id))
        {
            vo = players[id];
        }
        return vo;
    }

    /// <summary>
    /// The payload is UTF-8 JSON carrying uid, type and index, plus team for an Attack sign. The
    /// sign goes to players on the board, and the tip line shows at the given index.
    /// </summary>
    internal void PlayCommand(ByteString com)
    {
        byte[] bytes = com.ToByteArray();
        Debug.Log("revice：" + Encoding.UTF8.GetString(bytes));
        JsonObject cmd = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(Encoding.UTF8.GetString(bytes));
        uint uid = Convert.ToUInt32(cmd["uid"]);
        int type = Convert.ToInt32(cmd["type"]);
        int index = Convert.ToInt32(cmd["index"]);
        Debug.Log("uid:" + uid);
        Debug.Log("type:" + type);
        Debug.Log("index：" + index);
        SignType tp = (SignType)type;
        BattlePlayer bp;
        // bp stays null for an unknown sender. Signs still move, but no sound plays and no tip
        // shows.
        players.TryGetValue(uid, out bp);
        List<BattlePlayer> bps;
        BattlePlayer bp2;
        string line = string.Empty;
        switch (tp)
        {
            case SignType.Attack:
                // The old attack team's signs are hidden before the new team's signs are shown, so
                // only one team carries the Attack sign at a time.
                if (attackTeam > 0)
                {
                    if (teamPlayers.TryGetValue(attackTeam, out bps))
                    {
                        foreach (BattlePlayer bpp in bps)
                            if (bpp != null)
                                bpp.HideSign();
                    }
                }

                attackTeam = Convert.ToUInt32(cmd["team"]);
                if (teamPlayers.TryGetValue(attackTeam, out bps))
                {
                    foreach (BattlePlayer bpp in bps)
                        if (bpp != null)
                            bpp.UpdateSign(type);
                }
                if (bp != null)
                {
                    // The sound plays only for the local player's teammates, but the tip line is
                    // set for any known sender.
                    if (bp.userInfo.Team == GameData.inst.me.userInfo.Team)
                    {
                        SoundController.inst.PlayAudio("CommandAttack", null, GameData.inst.me.userInfo.Uid, true);
                    }
                    line = string.Format("进攻{0}", GameDictionary.GetTeamNameByTeam(attackTeam));
                }
                break;
            case SignType.Toggther:
                // The previous gatherer's sign is hidden first, so only one player shows the
                // Toggther sign.
                if (toggtherUid > 0)
                {
                    if (players.TryGetValue(toggtherUid, out bp2))
                        bp2.HideSign();
                }

                toggtherUid = uid;
                if (players.TryGetValue(uid, out bp2))
                    bp2.UpdateSign(type);
                // Unlike Attack, the Toggther tip line is set only when the sender is on the local
                // player's team.
                if (bp != null && bp.userInfo.Team == GameData.inst.me.userInfo.Team)
                {
                    SoundController.inst.PlayAudio("CommandTogether", null, GameData.inst.me.userInfo.Uid, true);
                    line = string.Format("请求集合");
                }
                break;
        }
        // Only the two handled sign types can set line, so other types change nothing on screen.
        if (line != string.Empty)
            BattleUI.inst.UpdateCommandTip(line, index);
    }

    public void CreateFoodItem(int cellIndex)
    {
        // An existing item on the same cell is returned to the pool first, so foods.Add never
        // meets a duplicate key.
        if (foods.ContainsKey(cellIndex))
        {
            RemoveFoodItem(cellIndex);
        }
        NormalFoodItem item;
        if (nfoodsCache.Count != 0)
        {
            item = nfoodsCache.Pop();
        }
        else
        {
            item = new NormalFoodItem();
        }
        item.Init(cellIndex);
        foods.Add(cellIndex, item);
    }

    public NormalFoodItem GetFoodItem(int cellIndex)
    {
        NormalFoodItem item = null;
        foods.TryGetValue(cellIndex, out item);
        return item;
    }

    public void RemoveFoodItem(int cellIndex)
    {
        NormalFoodItem item;
        if (foods.TryGetValue(cellIndex, out item))
        {
            // The item is cleared before it goes into the pool, so a reused item starts again from
            // Init.
            item.Clear();
            nfoodsCache.Push(item);
            foods.Remove(cellIndex);
        }
    }

    public BattlePlayer CreatePlayer(PRO_UserInfo user, uint frameIndex = 0)
    {
        // An existing player with this uid is removed and cleared first, so CreatePlayer replaces
        // rather than duplicates.
        BattlePlayer player = GetPlayer(user.Uid);
        if (player != null)
        {
            RemovePlayer(user.Uid);
            player.Clear();
        }

        // Returns null when there is no Update or no avatar. This check comes after the removal
        // above, so an old player with this uid is gone either way.
        if (user.Update == null || user.Avatars.Count <= 0)
            return null;
        BattlePlayer newPlayer = new BattlePlayer();
        newPlayer.Init(user);
        // The first placement uses lerp rate 0 and the flag set to true, so the new player starts
        // at the server position.
        newPlayer.UpdatePosAndVelocity(user.Update, 0, true, frameIndex);
        AddPlayer(newPlayer, user.Uid);

        // Extra setup runs only when the created player is the local user.
        if (user.Uid == GameData.inst.CtxUser.UserId)
        {
            Global.DisableAudioListener();
            if (BattleCtrl.instance)
                BattleCtrl.instance.DestroyLoadBar();
            if (BattleUI.inst)
                BattleUI.inst.UpdateCommandColor();
        }

        if (BattleUI.inst)
            BattleUI.inst.CreateMiniPoint(newPlayer);
        return newPlayer;
    }

    private void AddPlayer(BattlePlayer bp, uint uid)
    {
        // An existing entry in players is kept as it is; the team list is extended only when the
        // player is not in it yet.
        if (!players.ContainsKey(uid))
            players.Add(uid, bp);
        List<BattlePlayer> bps;
        if (!teamPlayers.TryGetValue(bp.team, out bps))
        {
            bps = new List<BattlePlayer>();
            teamPlayers.Add(bp.team, bps);
        }
        if (!bps.Contains(bp))
            bps.Add(bp);
    }

    /// <summary>
    /// Ranks players by team standing. Teams are ordered by TeamDataCompare, every member gets
    /// orderRank equal to their team's position plus one, and the members are concatenated in that
    /// order. For example, if team 2 sorts first, its players get orderRank 1 and come first, in
    /// the teamRank order set by SortAndSaveTeamRank.
    /// </summary>
    public List<BattlePlayer> SortTeamRank()
    {
        Dictionary<uint, List<BattlePlayer>> teams = SortAndSaveTeamRank();
        List<TeamData> datas = new List<TeamData>();
        // Sorts a copy so teamDatas keeps its id order, which UpdateTeamScore relies on.
        for (int i = 0; i < teamDatas.Count; ++i)
        {
            datas.Add(teamDatas[i]);
        }
        datas.Sort(new TeamDataCompare());
        List<BattlePlayer> ret = new List<BattlePlayer>();
        for (int i = 0; i < datas.Count; ++i)
        {
            TeamData data = datas[i];
            uint teamId = data.id;
            if (teams.ContainsKey(teamId))
            {
                List<BattlePlayer> blt = teams[teamId];
                for (int j = 0; j < blt.Count; ++j)
                {
                    blt[j].orderRank = (uint)i + 1;
                    ret.Add(blt[j]);
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// A null UserList, Physic or ExpFoods leaves that part of the state unchanged.
    /// </summary>
    public void UpdateQueryAll(AllGameInfo data)
    {
        if (data != null)
        {
            RepeatedField<PRO_UserInfo> users = data.UserList;
            if (users != null)
            {
                CustomLogger.LogInfo("需要更新所有玩家");
                List<BattlePlayer> removeList = new List<BattlePlayer>();
                // Stale players are collected first and removed afterwards, because players cannot
                // change while it is being enumerated.
                foreach (BattlePlayer bp in players.Values)
                {
                    bool hasuser = false;
                    for (int i = 0; i < users.Count; ++i)
                    {
                        PRO_UserInfo user = users[i];
                        if (user.Uid == bp.uid)
                        {
                            hasuser = true;
                        }
                    }
                    if (!hasuser)
                    {
                        removeList.Add(bp);
                    }
                }

                for (int i = 0; i < removeList.Count; i++)
                {
                    BattlePlayer bp = removeList[i];
                    RemovePlayer(bp.uid);
                    bp.Clear();
                }


                // Only missing players are created; players that already exist are not updated
                // from the snapshot here.
                BattlePlayer existingPlayer = null;
                for (int i = 0; i < users.Count; ++i)
                {
                    PRO_UserInfo user = users[i];
                    if (!players.TryGetValue(user.Uid, out existingPlayer))
                    {
                        CustomLogger.LogInfo("创建新的玩家：" + user.UserName);
                        CreatePlayer(user);
                    }
                }
            }
            CustomLogger.LogInfo("需要更新所有道具");
            if (data.Physic != null)
            {
                RepeatedField<PRO_Physics> pps = data.Physic;
                List<SceneItem> removeList = new List<SceneItem>();
                foreach (SceneItem si in items.Values)
                {
                    bool hasItem = false;
                    for (int i = 0; i < pps.Count; ++i)
                    {
                        PRO_Physics pp = pps[i];
                        if (pp.ItemId == si.itemId)
                        {
                            hasItem = true;
                        }
                    }
                    // Items without pp are never removed here, because removal uses pp.ItemId as
                    // the key.
                    if (!hasItem && si != null && si.pp != null)
                    {
                        removeList.Add(si);
                    }
                }

                for (int i = 0; i < removeList.Count; i++)
                {
                    SceneItem si = removeList[i];
                    // ReadyRemove runs on the item even when its key has already left items.
                    si.ReadyRemove(si.pp);
                    if (items.ContainsKey(si.pp.ItemId))
                    {
                        items.Remove(si.pp.ItemId);
                        CustomLogger.LogInfo("跳帧批量删除该配置道具：" + si.pp.ItemId);
                    }
                }

                SceneItem existingItem;
                for (int i = 0; i < pps.Count; ++i)
                {
                    PRO_Physics pp = pps[i];
                    if (!items.TryGetValue(pp.ItemId, out existingItem))
                    {
                        CustomLogger.LogInfo("创建新的道具：" + pp.Cfgid);
                        UpdateItem(pp);
                    }
                }
            }
            CustomLogger.LogInfo("需要更新所有经验");
            if (data.ExpFoods != null)
            {
                RepeatedField<uint> efs = data.ExpFoods;
                List<int> removeList = new List<int>();
                // Same two passes as for players: remove food on cells the server no longer lists,
                // then create food on listed cells that have none.
                foreach (int id in foods.Keys)
                {
                    bool hasItem = false;
                    for (int i = 0; i < efs.Count; ++i)
                    {
                        uint ef = efs[i];
                        if (ef == id)
                        {
                            hasItem = true;
                        }
                    }
                    if (!hasItem)
                    {
                        removeList.Add(id);
                    }
                }

                for (int i = 0; i < removeList.Count; i++)
                {
                    int id = removeList[i];
                    RemoveFoodItem(id);
                    CustomLogger.LogInfo("跳帧批量删除该经验星：" + id);
                }

                NormalFoodItem existingFood = null;
                for (int i = 0; i < efs.Count; ++i)
                {
                    uint ef = efs[i];
                    if (!foods.TryGetValue((int)ef, out existingFood))
                    {
                        CustomLogger.LogInfo("添加该经验星：" + ef);
                        CreateFoodItem((int)ef);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only stops player audio; players, items and food stay in place until Clear.
    /// </summary>
    public void GameOver()
    {
        foreach (BattlePlayer bp in players.Values)
        {
            bp.StopAllAudio();
        }
    }

    /// <summary>
    /// Groups players by userInfo.Team, not by the team key used by teamPlayers. Teams 1 to 3
    /// always have a list, even when empty, because the reused lists team0 to team2 are added every
    /// call. Any other team id gets a new list. Each list is sorted with teamcomp and numbered from
    /// 1 in teamRank. The returned dictionary is the shared field, so the next call overwrites it.
    /// </summary>
    public Dictionary<uint, List<BattlePlayer>> SortAndSaveTeamRank()
    {
        teams.Clear();
        team0.Clear();
        teams.Add(1, team0);
        team1.Clear();
        teams.Add(2, team1);
        team2.Clear();
        teams.Add(3, team2);
        foreach (BattlePlayer bp in players.Values)
        {
            List<BattlePlayer> bps;
            uint team = bp.userInfo.Team;
            if (!teams.TryGetValue(team, out bps))
            {
                bps = new List<BattlePlayer>();
                teams.Add(team, bps);
            }
            bps.Add(bp);
        }

        foreach (List<BattlePlayer> list in teams.Values)
        {
            list.Sort(teamcomp);
            for (int i = 0, j = list.Count; i < j; i++)
                list[i].teamRank = (uint)i + 1;
        }
        return teams;
    }

    public void UpdatePlayerInfos(RepeatedField<PRO_UserInfo> updateUsers, uint frameIndex = 0)
    {
        if (updateUsers != null)
        {
            for (int j = 0; j < updateUsers.Count; j++)
            {
                PRO_UserInfo user = updateUsers[j];
                // A user without Update is skipped completely, including any food it ate.
                if (user.Update == null)
                    continue;
                BattlePlayer bp = GetPlayer(user.Uid);
                if (bp != null)
                {
                    bp.UpdatePosAndVelocity(user.Update, lerpRate, false, frameIndex);
                }
                else
                {
                    bp = CreatePlayer(user, frameIndex);
                }

                // If CreatePlayer returned null (no avatars), bp is null here, and the follow
                // target is then null.
                for (int k = 0; k != user.Update.EatenExpFoods.Count; k++)
                {
                    // foodindex is declared inside the loop, so each callback captures its own
                    // cell index.
                    uint foodindex = user.Update.EatenExpFoods[k];
                    NormalFoodItem food = inst.GetFoodItem((int)foodindex);
                    if (food != null)
                    {
                        // Eaten food is not removed at once. It flies toward the eater at speed 30
                        // and returns to the pool only when the follow ends.
                        AutoFollowEndDestroy aed = food.GameObject.AddComponent<AutoFollowEndDestroy>();
                        aed.speed = 30;
                        aed.SetTarget(bp,
                        delegate()
                        {
                            inst.RemoveFoodItem((int)foodindex);
                        });
                    }
                }
            }
        }
    }

    /// <summary>
    /// In team rooms teamRank is refreshed first. Then every player is sorted with BattlePlayer's
    /// default comparison and given rank 1, 2, and so on. The returned list is the shared field
    /// list, overwritten on the next call.
    /// </summary>
    public List<BattlePlayer> SortScoreRank()
    {
        list.Clear();
        bool isTeam = GameData.inst.lastRoomType == (uint)RoomType.TeamRoom;
        if (isTeam)
            SortAndSaveTeamRank();
        foreach (BattlePlayer bp in players.Values)
        {
            list.Add(bp);
        }
        list.Sort();
        for (int i = 0, j = list.Count; i < j; i++)
            list[i].rank = (uint)i + 1;
        return list;
    }

    /// <summary>
    /// Containers reused by the ranking methods so that each call avoids new allocations.
    /// </summary>
    private BattleTeamRankCompare teamcomp = new BattleTeamRankCompare();
    private List<BattlePlayer> team0 = new List<BattlePlayer>();
    private List<BattlePlayer> team1 = new List<BattlePlayer>();
    private List<BattlePlayer> team2 = new List<BattlePlayer>();
    private Dictionary<uint, List<BattlePlayer>> teams = new Dictionary<uint, List<BattlePlayer>>();
    private List<BattlePlayer> list = new List<BattlePlayer>();
    /// <summary>
    /// preFrame becomes null, so the first frame of the next battle is never treated as a gap.
    /// curIndex becomes 0, so its kill messages do show. ClearTeamScore restores three zero-score
    /// teams.
    /// </summary>
    public void Clear()
    {
        players.Clear();
        items.Clear();
        foods.Clear();
        teamPlayers.Clear();
        onframes.Clear();
        allFrame.Clear();
        ClearTeamScore();
        preFrame = null;
        sourceScore = null;
        attackTeam = 0;
        toggtherUid = 0;
        curIndex = 0;
        loadUserInfos = false;
        TimerManager.inst.ClearTimeDelay();
    }

    /// <summary>
    /// An item already known by ItemId is only updated. Otherwise a new one is built from Cfgid,
    /// added and shown. In both cases its position is updated, and a Distroy flag then removes it
    /// from items.
    /// </summary>
    public void UpdateItem(PRO_Physics pp)
    {
        uint cfgid = pp.Cfgid;
        uint itemid = pp.ItemId;
        SceneItem item = null;
        if (items.ContainsKey(itemid))
        {
            item = items[itemid];
        }
        else
        {
            switch ((RandomItemID)cfgid)
            {
                case RandomItemID.FEI_ZEI_MIN:
                case RandomItemID.FEI_ZEI_MAX:
                    item = new FlyFoodItem();
                    break;
                case RandomItemID.BOMB:
                    item = new BombItem();
                    break;
                case RandomItemID.BOMB2:
                    item = new BombItem2();
                    break;
                case RandomItemID.DEATH_EXP:
                    item = new DeathExpItem();
                    // The dead player is looked up by pp.Uid to choose the team passed to
                    // PlayTeam; if that player is unknown, the item is still created without it.
                    BattlePlayer deadPlayer = GetPlayer(pp.Uid);
                    CustomLogger.LogInfo("创建气泡：死亡玩家id：" + pp.Uid);
                    if (deadPlayer != null)
                    {
                        (item as DeathExpItem).PlayTeam(GameData.inst.PopTeamId(deadPlayer.userInfo.Team));
                    }
                    else {
                        CustomLogger.LogInfo("死亡玩家不存在");
                    }
                    CustomLogger.LogInfo("死亡气泡");
                    CustomLogger.LogInfo(item);
                    break;
                default:
                    // Config ids from 930010 to 930018 become BoxItem, ids from 920010 to 920020
                    // become SkillItem, and anything else becomes a plain SceneItem.
                    if (cfgid >= 930010 && cfgid <= 930018)
                    {
                        item = new BoxItem();
                    }
                    else if (cfgid >= 920010 && cfgid <= 920020)
                    {
                        item = new SkillItem();
                    }
                    else
                    {
                        //通用
                        item = new SceneItem();
                    }
                    break;
            }

        items.Add(itemid, item);
            item.ReadyShow(pp);
            CustomLogger.LogInfo("生成道具");
            CustomLogger.LogInfo(pp);
        }

        if (cfgid == (uint)RandomItemID.DEATH_EXP) {
            CustomLogger.LogInfo("死亡气球信息");
            CustomLogger.LogInfo(pp);
        }

        if (item != null)
        {
            // The position update runs even for an item that is removed in the same call.
            item.UpdatePosAndVelocity(pp, lerpRate);
            if (pp.Distroy)
            {
                item.ReadyRemove(pp);
                if (items.ContainsKey(itemid))
                {
                    items.Remove(itemid);
                }
            }
            else
            {
                item.ShowOrHide(pp);
            }
        }
        else
        {
            CustomLogger.LogInfo("没有找到该道具：" + cfgid);
        }
    }

    public void ClearAllFrame()
    {
        allFrame.Clear();
    }

    private Dictionary<uint, onFrame> allFrame = new Dictionary<uint, onFrame>();
    /// <summary>
    /// Example: if preFrame has index 10 and index 12 arrives, ClearFrames becomes true and a full
    /// QueryAll is requested. A repeated index replaces the stored frame without moving preFrame,
    /// but it is still queued. The frame is applied at once, so the queue normally holds a single
    /// frame.
    /// </summary>
    public void AddOnFrameData(onFrame data)
    {
        float now = UnityEngine.Time.time;
        delayTime = now - lastNetTime;
        lastNetTime = now;

        if (!allFrame.ContainsKey(data.Index))
        {
            allFrame.Add(data.Index, data);
            if (preFrame != null && preFrame.Index + 1 != data.Index)
            {
                ClearFrames = true;
            }
            preFrame = data;
        }
        else
        {
            CustomLogger.LogInfo("Index already exist" + data.Index);
            allFrame[data.Index] = data;
        }
        onframes.Add(data);
        UpdateOnFrame();
    }

    /// <summary>
    /// Kills are applied before user updates, and spawned food is created last. Setting ClearFrames
    /// to false has no effect, because the setter acts only on true.
    /// </summary>
    public void UpdateOnFrame()
    {
        if (onframes.Count > 0)
        {
            curFrame = onframes[0];
            lerpRate = Global.tweenValue / 1000.0f;
            UpdateKillInfo(curFrame);
            UpdataPhysics(curFrame);
            UpdateUserInfo(curFrame);
            UpdateTeamScore(curFrame);
            UpdataNormalFoodItem(curFrame);
            onframes.RemoveAt(0);
            ClearFrames = false;
        }
        // The network indicator refreshes on every call, even with an empty queue, and uses
        // GameData's delay rather than delayTime.
        BattleUI.inst.UpdateWifi(GameData.inst.DelayTime);
    }

    private void UpdataNormalFoodItem(onFrame curFrame)
    {
        for (int i = 0; i != curFrame.SpawnExpFoods.Count; i++)
        {
            uint index = curFrame.SpawnExpFoods[i];
            CreateFoodItem((int)index);
        }
    }
    private void UpdataPhysics(onFrame curFrame)
    {
        RepeatedField<PRO_Physics> pps = curFrame.Physic;
        for (int i = 0; i < pps.Count; ++i)
        {
            PRO_Physics pp = pps[i];
            UpdateItem(pp);
        }
    }

    public List<TeamData> TeamDatas
    {
        get
        {
            return teamDatas;
        }
    }
    /// <summary>
    /// Write-only; setting it to true requests a full snapshot, which arrives through
    /// UpdateQueryAll.
    /// </summary>
    public bool ClearFrames
    {
        set
        {
            if (value)
            {
                BattleProxy.inst.QueryAll();
            }
        }
    }
    /// <summary>
    /// Scores are written by position, with 0 for a missing position. For example, TeamScore [5, 8]
    /// gives teams 1, 2 and 3 the scores 5, 8 and 0.
    /// </summary>
    private void UpdateTeamScore(onFrame frame)
    {
        for (int i = 0; i < teamDatas.Count; ++i)
        {
            uint sc = 0;
            if (i < frame.TeamScore.Count)
            {
                sc = frame.TeamScore[i];
            }
            TeamData td = teamDatas[i];
            td.score = sc;
        }

        BattleUI.inst.UpdateTeamScore(frame.TeamScore);
        if (sourceScore == null)
        {
            sourceScore = frame.TeamScore;
            SortScoreRank();
        }
    }

    /// <summary>
    /// Kill entries are logged even for a repeated frame, but messages show only once per index. A
    /// kill is shown only when both victim and killer are known players.
    /// </summary>
    private void UpdateKillInfo(onFrame data)
    {
        RepeatedField<PRO_Kill> infos = data.Kill;
        if (infos.Count > 0)
        {
            CustomLogger.LogInfo("存在击杀信息：" + infos.Count + "条");
            CustomLogger.LogInfo(infos);
        }
        // A repeat of the last frame's index repeats no kill message.
        if (curIndex == data.Index)
            return;
        curIndex = data.Index;
        for (int i = 0; i < infos.Count; ++i)
        {
            PRO_Kill k = infos[i];
            KillRadioData krd = null;
            if (k.Death != null && k.Killer != null)
            {
                BattlePlayer deather = GetPlayer(k.Death.Id);
                BattlePlayer killer = GetPlayer(k.Killer.Id);
                if (deather != null && killer != null)
                {
                    if (k.IsFirstBlood)
                    {
                        if (deather != null && killer != null)
                        {
                            // First blood looks up the entry whose condition is 1.
                            krd = KillRadioManager.inst.GetKillRadioData(KillType.KILL_TYPE_FIRST_BLOOD, 1);
                        }
                    }
                    else
                    {
                        // Asks for condition 99, which falls back to the highest shutdown entry
                        // whose condition is at most 99. If the victim's streak in one life
                        // reaches that entry's condition, the kill shows as a shutdown; for
                        // example, condition 3 with a streak of 4 gives a shutdown.
                        KillRadioData shut = KillRadioManager.inst.GetKillRadioData(KillType.KILL_TYPE_SHUT_DOWN, 99);
                        if (shut.vo.conditionParam <= deather.userInfo.Update.MaxKillOneLife)
                        {
                            krd = shut;
                        }
                        else
                        {
                            KillRadioData repeat = KillRadioManager.inst.GetKillRadioData(KillType.KILL_TYPE_REPEAT, k.Killer.KillInOnce);
                            KillRadioData normal = KillRadioManager.inst.GetKillRadioData(KillType.KILL_TYPE_NORMAL, k.Killer.MaxKillOneLife);
                            // Otherwise the multi-kill entry and the kill-streak entry are
                            // compared, and the one with the lower order wins. If only one was
                            // found, that one is used.
                            if (repeat != null && normal != null)
                            {
                                if (repeat.vo.order < normal.vo.order)
                                {
                                    krd = repeat;
                                }
                                else
                                {
                                    krd = normal;
                                }
                            }
                            else
                            {
                                if (repeat != null)
                                {
                                    krd = repeat;
                                }
                                if (normal != null)
                                {
                                    krd = normal;
                                }
                            }
                        }
                    }
                    if (krd != null)
                    {
                        krd.deather = deather;
                        krd.killer = killer;
                        BattleUI.inst.PlayKillMessage(krd);
                    }
                }
            }
        }
    }
    private void UpdateUserInfo(onFrame data)
    {
        RepeatedField<PRO_UserInfo> users = data.Update;
        UpdatePlayerInfos(users, data.Index);
    }

    /// <summary>
    /// Sets the killer name on the death screen from the stored frame with this index. Only a kill
    /// whose victim is the local player sets a name, and an unknown killer shows "你自己". A missing
    /// frame, a frame without kills, or a revive also show "你自己". A frame with kills where none has
    /// the local player as victim leaves the name unchanged.
    /// </summary>
    public void UpdateRevive(bool isDeath, uint frameIndex = 0) {
        if (isDeath)
        {
            onFrame curFrame = null;
            if (allFrame.ContainsKey(frameIndex)) {
                curFrame = allFrame[frameIndex];
            }
            if (curFrame != null) {
                RepeatedField<PRO_Kill> infos = curFrame.Kill;
                if (infos.Count > 0)
                {
                    for (int i = 0; i < infos.Count; ++i)
                    {
                        PRO_Kill k = infos[i];
                        if (k.Death != null)
                        {
                            BattlePlayer deather = GetPlayer(k.Death.Id);
                            BattlePlayer killer = null;
                            if (k.Killer != null) {
                                killer = GetPlayer(k.Killer.Id);
                            }
                            if (deather != null && deather.isMe)
                            {
                                string killerName = "你自己";
                                if (killer != null) {
                                    killerName = killer.userName;
                                }
                                BattleUI.inst.UpdateKillerName(killerName);
                            }
                        }
                    }
                }
                else {
                    BattleUI.inst.UpdateKillerName("你自己");
                }
            }
            else {
                BattleUI.inst.UpdateKillerName("你自己");
            }

        }
        else
        {
            BattleUI.inst.UpdateKillerName("你自己");
        }
    }
}

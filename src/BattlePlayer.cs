/*
 * Represents one battle participant: it builds its pooled model and overhead UI, then applies
 * masked server updates to its stored PRO_UserInfo and drives effects, UI and movement from the
 * changes. Init runs first, calling Create for the model and container and then attaching
 * SoldierAvatar and the PlayerInfo UI. Each UpdatePosAndVelocity call copies only the fields whose
 * mask bits are set, compares old and new values before overwriting them to trigger effects, and
 * ends by handing the stored position to the base tween. Death and revival flow through the state
 * bits handled in DoStatus and the isDead and isAlive flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ColorCoded;
using Google.Protobuf;
using DG.Tweening;
using DragonBones;
using UnityEngine;
using UnityEngine.UI;
using Assets.Script.battle.common;

public class BattlePlayer : GameItem, IComparable<BattlePlayer>
{
    bool isFirst = true;
    public string userName = string.Empty;
    /// <summary>
    /// 玩家原始数据
    /// </summary>
    public PRO_UserInfo userInfo;
    /// <summary>
    /// 玩家
    /// </summary>
    protected GameObject player;
    /// <summary>
    /// 角色渲染管理
    /// </summary>
    SoldierAvatar avatar;

    /// <summary>
    /// 玩家的UI层
    /// </summary>
    GameObject playerUI;
    BattlePlayerUI battlePlayerUI;
    FloatBitmapNumber floatBitmapNumber;
    BattleMapPoint mapPoint;

    // 当前是否启用
    public bool enabled;

    /// <summary>
    /// 玩家唯一id
    /// </summary>
    public uint uid;

    /// <summary>
    /// 是否ME
    /// </summary>
    public bool isMe;

    /// <summary>
    /// 排名
    /// </summary>
    public uint rank;

    /// <summary>
    /// 队伍计分排名
    /// </summary>
    public uint teamRank;

    /// <summary>
    /// 排序的索引
    /// </summary>
    public uint orderRank;

    /// <summary>
    /// Frame index of the last score change, written when mask bit 16 arrives.
    /// </summary>
    public uint changeFrame;

    /// <summary>
    /// 当前队伍
    /// </summary>
    public uint team;

    /// <summary>
    /// Tracks the OnGround bit so the landing animation fires only when the grounded state changes.
    /// </summary>
    bool isGround;

    /// <summary>
    /// Last control value passed to Play.
    /// </summary>
    uint curCtrl;

    /// <summary>
    /// Keeps Dead from running its handling twice and stops UpdatePostion; only Show clears it.
    /// </summary>
    bool isDead = false;

    /// <summary>
    /// Set by Alive on revival; the same UpdatePosAndVelocity call clears it after moving and plays
    /// the born animation.
    /// </summary>
    bool isAlive = false;

    /// <summary>
    /// Score seen at the previous score update, used to work out the amount passed to PlayAddScore.
    /// </summary>
    uint preScore = 0;

    Vector3 deathPos;

    public bool isAnger;
    public bool isVertigo;

    /// <summary>
    /// Frame index of the update being applied; Dead passes it on to GameManager.UpdateRevive.
    /// </summary>
    uint curFrameIndex;

    public bool isDeathPos;

    /// <summary>
    /// Sinking tween of the death effect; it is killed on revival so its completion callback cannot
    /// hide a living player.
    /// </summary>
    Tweener dieTweener;

    PRO_Vector2D preVol;

    public UnityEngine.GameObject Player
    {
        get
        {
            return player;
        }
    }

    /// <summary>
    /// Order matters: Create needs userInfo for the avatar list and position, and every step after
    /// it needs the model that Create produces.
    /// </summary>
    public override void Init(PRO_UserInfo user)
    {
        Init();

        userInfo = user;

        Create();

        // When Create built no model (no asset name, or not in the battle scene), Init stops here,
        // and avatar, the UI and enabled stay unset.
        if (player == null)
        {
            return;
        }
        avatar = player.AddComponent<SoldierAvatar>();
        avatar.SetAudioParent(renderItem);

        playerUI = AssetManager.CreateObject("PlayerInfo");
        battlePlayerUI = playerUI.GetComponent<BattlePlayerUI>();
        floatBitmapNumber = playerUI.GetComponent<FloatBitmapNumber>();

        // The info UI hangs on the container at zero offset, so it follows the container's tweened
        // position.
        playerUI.transform.SetParent(renderItem.transform);

        playerUI.transform.localPosition = Vector3.zero;
        playerUI.layer = 9;

        enabled = true;
        uid = userInfo.Uid;
        userName = userInfo.UserName;
        team = userInfo.Team;
        // isMe compares against the logged-in user's id and gates the local-only behaviour: the
        // audio listener, the HUD and controller updates.
        isMe = uid == GameData.inst.CtxUser.UserId;

        // Only the local player's container gets an AudioListener, and never a second one.
        if (isMe && renderItem && renderItem.GetComponent<AudioListener>() == null )
        {
            renderItem.AddComponent<AudioListener>();
        }

        CustomLogger.LogInfo("玩家：" + userName + "队伍team = " + team);
        // A non-zero team takes its ball status from GameData.PopTeamId; team 0 falls back to the
        // default status for self or for others.
        if (userInfo.Team != 0)
        {
            avatar.SetBallStatus(GameData.inst.PopTeamId(userInfo.Team));
        }
        else
        {
            avatar.SetBallStatus(isMe ? GameDictionary.DEFAUL_MY_TEAM : GameDictionary.DEFAUL_OTHER_TEAM);
        }
        battlePlayerUI.UserInfo = userInfo;

        if (avatar)
        {
            avatar.UserInfo = userInfo;
        }

        // The UI object is named after the uid, so uid 42 gives "id42".
        playerUI.name = "id" + uid;
    }

    public override void Create()
    {
        base.Create();
        if (renderItem == null)
        {
            // Each avatar entry overwrites assetName, so the last item in userInfo.Avatars decides
            // which model is loaded.
            foreach (var item in userInfo.Avatars)
            {
                var _itemVo = ConfigManager.Instance.FetchConfigByPK<ItemVO>("items", (int)item.Value);
                var avatar = AvatarManager.inst.getAvatar((uint)_itemVo.avatarId);
                assetName = avatar.assetName;
            }

            pos = userInfo.Update.Pos;
            if (pos != null) {
                // x and y keep the raw server coordinates, before division by Global.step.
                x = userInfo.Update.Pos.X;
                y = userInfo.Update.Pos.Y;
            }


            GameObject target = null;
            // Without an asset name, or outside the battle scene, nothing is built, renderItem
            // stays null, and the positioning at the end is skipped as well.
            if (assetName == null || Global.inst.CurrentSceneName != Global.SCENE_BATTLE)
            {
                CustomLogger.LogInfo(assetName);
                return;
            }

            var container = new GameObject("container");

            // A pooled model is reused when one exists for this asset; otherwise a new one is
            // created, given an identity transform and registered with the pool.
            if (!SimpleObjectPool.Instance.TryGetObject(assetName, out target))
            {
                target = AssetManager.CreatePlayer(assetName);

                target.transform.localPosition = Vector3.zero;
                target.transform.localRotation = Quaternion.identity;
                target.transform.localScale = Vector3.one;

                SimpleObjectPool.Instance.HandleObject(assetName, target);
            }

            player = target;

            if (target.GetComponent<UnityArmatureComponent>() != null)
            {
            }

            // The container is parented under the scene object named "GameLayer" and becomes
            // renderItem, while the model sits inside it at the origin.
            container.transform.SetParent(GameObject.Find("GameLayer").transform);
            player.transform.SetParent(container.transform);
            player.transform.localPosition = Vector3.zero;

            container.layer = 9;
            player.layer = 9;
            renderItem = container;
        }

        // Runs on every Create call, so calling it again snaps an existing container back to the
        // stored position.
        renderItem.transform.localPosition = GetPos(userInfo.Update.Pos);
    }

    /// <summary>
    /// Unlike the base version, this builds a new vector and sets z to GameLayer.PLAYER_LAYER.
    /// </summary>
    protected override Vector3 GetPos(PRO_Vector2D pos)
    {
        if (pos != null)
        {
            return GameLayer.ResetPlayerLayer(pos.X / Global.step, pos.Y / Global.step);
        }
        return GameLayer.ResetPlayerLayer(0, 0);
    }


    /// <summary>
    /// Each mask bit marks one field as present: 1 Pos, 2 Veloity, 4 MaxEnergy, 8 Anger, 16 Score,
    /// 32 BallNum, 64 Kills, 128 Deads, 256 State, 512 Control, 1024 SkillId, 2048 KillInOnce, 4096
    /// MaxKillOneLife, 8192 Energy, 32768 Exp, 65536 Level, 131072 LevelPoint. Fields whose bit is
    /// unset keep their previous values in userInfo.
    /// </summary>
    public void UpdatePosAndVelocity(PRO_UserUpdate update, float tweenTime, bool isCreate = false, uint frameIndex = 0)
    {
        uint mask = update.Mask;
        curFrameIndex = frameIndex;
        if ((mask & 1u) > 0)
        {
            userInfo.Update.Pos = update.Pos;
            UpdatePos();
        }

        if ((mask & 2u) > 0)
        {
            userInfo.Update.Veloity = update.Veloity;
        }
        if ((mask & 8192u) > 0)
        {
            // Old and new energy are compared before the overwrite, so the gain effect plays only
            // on an increase while alive; any update without bit 8192 stops it.
            if (!isDead && userInfo.Update.Energy < update.Energy) {
                avatar.PlayAddEnergyEffect();
            }
            userInfo.Update.Energy = update.Energy;
        }
        else {
            if (avatar) {
                avatar.StopAddEnergyEffect();
            }
        }
        if ((mask & 256u) > 0)
        {
            userInfo.Update.State = update.State;
            // isCreate is passed through so that a player created already dead is hidden without a
            // death animation.
            UpdateState(userInfo.Update.State, isCreate);
        }

        if ((mask & 4u) > 0)
        {
            userInfo.Update.MaxEnergy = update.MaxEnergy;
        }
        if ((mask & 8u) > 0)
        {
            userInfo.Update.Anger = update.Anger;
        }
        if ((mask & 16u) > 0)
        {
            userInfo.Update.Score = update.Score;
            // The rank sort runs after the new score is stored and before the UI refresh.
            GameManager.inst.SortScoreRank();
            // 排序
            UpdateScore(isCreate);
            avatar.UpdateScore(update.Score);
            changeFrame = frameIndex;
        }
        if ((mask & 32u) > 0)
        {
            // Counts above 1000 are treated as 0.
            if (update.BallNum > 1000)
            {
                update.BallNum = 0;
            }
            // Effects need a previous non-zero count. A drop to a non-zero count plays "yun" and
            // BaoZha, a rise plays "shengli", and an unchanged count equal to MaxBallNum plays
            // "shengli" unless this is creation or a revival update.
            if (userInfo.Update.BallNum != 0)
            {
                if (userInfo.Update.BallNum > update.BallNum && update.BallNum != 0)
                {
                    PlayEmoji("yun");
                    if (avatar)
                    {
                        avatar.BaoZha();
                    }
                }
                else
                if (userInfo.Update.BallNum < update.BallNum)
                {
                    PlayEmoji("shengli");
                }
                else if (update.BallNum == MaxBallNum && !isCreate && !isAlive)
                {
                    CustomLogger.LogInfo("非创建角色状态 并且球数最大");
                    PlayEmoji("shengli");
                }
            }
            userInfo.Update.BallNum = update.BallNum;
            UpdateBallNum();
            if (battlePlayerUI)
            {
                battlePlayerUI.UpdateCurBall(userInfo.Update.BallNum);
            }
        }
        if ((mask & 64u) > 0)
        {
            userInfo.Update.Kills = update.Kills;
            if (isMe && BattleUI.inst)
            {
                BattleUI.inst.UpdateKillNum(update.Kills);
            }
            CustomLogger.LogInfo(string.Format("玩家：{0}，击杀数：{1}", userName, update.Kills));
        }
        if ((mask & 128u) > 0)
        {
            userInfo.Update.Deads = update.Deads;
            if (isMe && BattleUI.inst)
            {
                BattleUI.inst.UpdateDeathNum(update.Deads);
            }
        
        }
        if ((mask & 512u) > 0)
        {
            userInfo.Update.Control = update.Control;

            // A remote player's control comes from the server; the local player's control is not
            // replayed here.
            if (!isMe)
            {
                Play(update.Control);
            }
        }
        if ((mask & 1024u) > 0)
        {
            // The skill description and pickup effect show only for the local player, and only
            // when SkillId goes from 0 to a positive value; if no buff config matches, a fallback
            // text is shown.
            if (isMe && update.SkillId > 0 && userInfo.Update.SkillId == 0)
            {
                // 配置表获取技能描述
                var buff = ConfigManager.Instance.ListConfigs<BuffVO>("buffs").Find(( x)  => x.buffType == update.SkillId);
                string des = "没有该技能配置";
                if(buff != null)
                {
                    des = buff.buff;
                }
                BattleUI.inst.UpdateSkillDesUI(des);
                PlayGetSkillEffect();
                CustomLogger.LogInfo(update.SkillId);
            }
            userInfo.Update.SkillId = update.SkillId;
        }
        if ((mask & 2048u) > 0)
        {
            userInfo.Update.KillInOnce = update.KillInOnce;
            CustomLogger.LogInfo(string.Format("玩家：{0}，连杀：{1}", userName, update.KillInOnce));
            
        }
        if ((mask & 4096u) > 0)
        {
            userInfo.Update.MaxKillOneLife = update.MaxKillOneLife;
            CustomLogger.LogInfo(string.Format("玩家：{0}，超神：{1}", userName, update.MaxKillOneLife));
            
        }
        if ((mask & 32768u) > 0)
        {
            userInfo.Update.Exp = update.Exp;
            battlePlayerUI.UpdateExp(userInfo.Update.Exp);
        }
        if ((mask & 65536u) > 0)
        {
            // Level-up effects, the sound and the upgrade report fire only on an increase, while
            // the level text is refreshed on every bit 65536 update.
            if (userInfo.Update.Level < update.Level)
            {
                if (isMe)
                {
                    TDM.ITDataMaster.Instance.ReportUpgrade((int)update.Level, "战斗");
                }
                if (avatar)
                {
                    avatar.PlayEffect("EffectUpgrade");
                }
                SoundController.inst.PlayAudio("LevelUp", renderItem, uid, true);
            }
            userInfo.Update.Level = update.Level;
            CustomLogger.LogInfo(string.Format("玩家{0}，等级：{1}", userName, update.Level));
            if (isMe)
            {
                BattleUI.inst.UpdateLevel(userInfo.Update.Level);
            }
            if (battlePlayerUI)
            {
                battlePlayerUI.UpdateLevel(userInfo.Update.Level);
            }

        }
        if ((mask & 131072u) > 0)
        {
            userInfo.Update.LevelPoint = update.LevelPoint;
            CustomLogger.LogInfo(string.Format("玩家{0}，技能点：{1}", userName, update.LevelPoint));
            uint point = userInfo.Update.LevelPoint;
            if (isMe)
            {
                BattleUI.inst.UpdateSkillLevelPoint(point);
                Controller.inst.UpdateSkillLevelPoint(point);
            }
            if (battlePlayerUI)
            {
                battlePlayerUI.UpdateBar(point);
            }
        }
        // The base move runs on every update, even without bit 1, using the stored position and
        // this tweenTime.
        base.UpdatePosAndVelocity(userInfo.Update.Pos, tweenTime);
        // Alive can only be reached through this call's state handling, so the born animation
        // plays after the move and only once per revival.
        if (isAlive) {
            isAlive = false;
            CustomLogger.LogInfo("死亡状态重置");
            UpdateBornStatus();
        }

        if (isMe) {
            var _time = GameData.inst.DelayTime;
            // The network indicator shows while GameData.DelayTime is above maxWifi, which is 200.
            if (_time > maxWifi)
            {
                battlePlayerUI.ShowNetWork();
            }
            else {
                battlePlayerUI.HideNetWork();
            }
        }
    }

    uint MaxBallNum
    {
        get {
            // The low three bits of LevelPoint give a stage from 0 to 7, so the cap runs from 3 to
            // 17. LevelPoint 10 (binary 1010) gives stage 2 and a cap of 7. The setter discards
            // any value.
            uint stage1 = (userInfo.Update.LevelPoint >> 0) & 7;
            uint maxNum = stage1 * 2 + 3;
            return maxNum;
        } 

        set { }
    }

    /// <summary>
    /// 更新坐标
    /// </summary>
    void UpdatePos()
    {
        var _pos = userInfo.Update.Pos;
        if (avatar) {
            avatar.UpdatePos(_pos);
        }
    }


    /// <summary>
    /// The ten largest gaps between UpdatePostion calls, measured with Time.time.
    /// </summary>
    List<float> top10deltatime = new List<float>();
    float lastTime;
    float maxWifi = 200;
    public override void UpdatePostion(PRO_Vector2D pos)
    {
        // No movement while dead, so a position tween cannot compete with the death sinking tween
        // on the same transform.
        if (isDead) {
            return;
        }
        float curTime = Time.time;
        float deltaTime = curTime - lastTime;
        lastTime = curTime;
        // The first ten gaps fill the list; after that, a gap larger than the current minimum
        // replaces that minimum. lastTime starts at 0, so the first gap is the time since startup.
        if (top10deltatime.Count < 10)
        {
            top10deltatime.Add(deltaTime);
            
            foreach (var d in top10deltatime.OrderBy(x => x))
            {
                
            }
        }

        else if (deltaTime > top10deltatime.Min())
        {
            //删除最小值
            top10deltatime.Remove(top10deltatime.Min());
            top10deltatime.Add(deltaTime);
            foreach (var d in top10deltatime.OrderBy(x => x))
            {
                
            }
        }


        base.UpdatePostion(pos);
    }

    private void UpdateBallNum()
    {
        if (avatar) {
            avatar.UpdateBallNum(userInfo.Update.BallNum);
        }
    }



    void UpdateScore(bool isCreate = false)
    {
        
        if (battlePlayerUI)
        {
            // The floating gain shows only for the local player, outside creation and on an
            // increase, which also keeps the unsigned subtraction from wrapping; preScore only
            // advances while battlePlayerUI exists.
            if (!isCreate &&  isMe && userInfo.Update.Score > preScore) {
                PlayAddScore(userInfo.Update.Score - preScore);
            }
            preScore = userInfo.Update.Score;
            battlePlayerUI.UpdateScore(userInfo.Update.Score, isCreate);
        }
    }

    void UpdateSkill(bool isCreate = false)
    {
        uint skillId = userInfo.Update.SkillId;
        if (isMe && Controller.inst)
        {
        }
    }

    void UpdateState(uint state, bool isCreate)
    {
        if (state != 0)
        {

            // Bit 1 is tested before bit 0, then bits 2 to 8 in order. The loop stops at the first
            // DoStatus call that returns true, which only the Dead case does, so once the Dead bit
            // is found the remaining bits are skipped.
            for (int i = 0; i < 9; i++)
            {
                int index = i;
                if (i == 0)
                {
                    index = 1;
                }
                if (i == 1)
                {
                    index = 0;
                }
                if (DoStatus(index, isCreate))
                {
                    break;
                }
            }
        }
        else
        {
            // State 0 revives the player if dead, then resets buffs, ground and anger.
            Alive();
            ClearBuff();
            isGround = false;
            IsAnger = false;
            if (avatar)
            {
                avatar.isGround = false;
            }
        }
    }

    public bool IsAnger
    {
        set
        {
            isAnger = value;
            if (isMe)
            {
            }
        }
    }

    bool DoStatus(int i, bool isCreate)
    {
        uint state = userInfo.Update.State;
        // Tests bit i of the state; i is also cast to UserState to choose the handling.
        long mask = state & (1 << i);
        switch ((UserState)i)
        {
            case UserState.Offline:
                if (mask > 0)
                {
                    Alive();
                }
                break;
            case UserState.Dead:
                if (mask > 0)
                {
                    Dead(isCreate);
                    return true;
                }
                break;
            case UserState.Wudi:
                if (mask > 0)
                {
                    Alive();
                    if (avatar)
                    {
                        avatar.PlayEffect("EffectWuDi");
                    }
                }
                else 
                {
                    if (avatar) {
                        avatar.StopEffect("EffectWuDi");
                    }
                }
                break;
            case UserState.Anger:
                break;
            case UserState.Electric:
                if (mask > 0)
                {
                    Alive();
                    if (avatar)
                    {
                        avatar.PlayEffect("EffectDian");
                    }
                }
                else
                {
                    if (avatar)
                    {
                        avatar.StopEffect("EffectDian");
                    }
                }
                break;
            case UserState.Shield:
                if (mask > 0)
                {
                    Alive();
                    if (avatar)
                    {
                        avatar.PlayEffect("EffectDun");
                    }
                }
                else
                {
                    if (avatar)
                    {
                        avatar.StopEffect("EffectDun");
                    }
                }
                break;
            case UserState.Silent:
                if (mask > 0)
                {
                    Alive();
                    if (avatar) {
                        avatar.PlayEmoji("yun");
                    }
                }
                
                break;
            case UserState.Vertigo:
                if (mask > 0)
                {
                    Alive();
                    if (avatar)
                    {
                        avatar.PlayHalo();
                        
                    }
                    isVertigo = true;
                }
                else
                {
                    if (avatar)
                    {
                        avatar.StopHalo();
                    }
                    isVertigo = false;
                }
                break;
            case UserState.OnGround:
                if (mask > 0)
                {
                    Alive();
                    if (avatar)
                    {
                        avatar.isGround = true;
                        // The landing animation plays only on the change from not grounded to
                        // grounded.
                        if (!isGround) {
                            avatar.PlayToGround();
                        }
                    }
                    isGround = true;
                }
                else
                {
                    isGround = false;
                    if (avatar)
                    {
                        avatar.isGround = false;
                    }
                }
                break;
            // Any index without its own case revives the player whether or not its bit is set.
            default:
                Alive();
                break;
        }
        return false;
    }

    private void animationComplete()
    {
        Play(curCtrl);
    }

    /// <summary>
    /// For the local player, the controller also switches to this control value.
    /// </summary>
    public void Play(uint ctrl)
    {
        curCtrl = ctrl;
        if ( avatar)
        {
            avatar.Play(ctrl);
        }
        if (isMe && Controller.inst)
        {
            Controller.inst.SwichControl(curCtrl);
        }
    }

    /// <summary>
    /// Setting DeathPos also raises isDeathPos; Alive lowers it again.
    /// </summary>
    public Vector3 DeathPos
    {
        get
        {
            return deathPos;
        }
        set
        {
            deathPos = value;
            isDeathPos = true;
        }
    }

    public void UpdateBornStatus()
    {
        if (avatar)
        {
            avatar.PlayBorn();
        }
    }
    /// <summary>
    /// enabled is cleared on every call, but the death handling runs only once until Alive resets
    /// isDead. A player created already dead is hidden at once, with no death effect and no revive
    /// request.
    /// </summary>
    void Dead(bool isCreate)
    {
        enabled = false;
        if (!isDead)
        {
            if (avatar)
            {
                avatar.IsDeath = true;
            }
            CustomLogger.LogInfo("该玩家死亡：" + userName);
            ClearBuff();
            isDead = true;
            DeathPos = renderItem.transform.localPosition;
            if (!isCreate)
            {
                PlayDieEffect();
                GameManager.inst.UpdateRevive(true, curFrameIndex);
            }
            else 
            {
                Hide();
            }
        }

    }

    private void ClearBuff()
    {
        if (avatar)
        {
            avatar.ClearBuff();
        }
    }

    void KillDieTweener()
    {
        if (dieTweener != null)
        {
            dieTweener.Kill();
            dieTweener = null;
        }
    }

    public void PlayDieEffect()
    {
        if (avatar)
        {
            avatar.PlayDieEffect();
            KillDieTweener();
            // The container sinks 15 units over 2 seconds with a cubic ease, and then Hide runs;
            // without an avatar nothing moves and the player is not hidden here.
            var endValue = GameObject.transform.localPosition.y - 15f;
            var duration = 2;
            dieTweener = renderItem.transform.DOLocalMoveY(endValue, duration);
            dieTweener.SetEase(Ease.InOutCubic);
            dieTweener.onComplete = () =>
            {
                Hide();
            };
        }

    }

    public void Hide()
    {
        // Hides the model and the overhead UI but leaves the container and its position in place.
        enabled = false;
        if (player)
        {
            player.SetActive(false);
        }
        if (battlePlayerUI)
        {
            battlePlayerUI.SetVisible(false);
        }


    }

    
    /// <summary>
    /// Acts only on a dead player. It shows the player, sets isAlive for the born animation, and
    /// snaps the container to the current position instead of tweening from where it died.
    /// </summary>
    private void Alive()
    {
        if (isDead)
        {
            isAlive = true;
            isDeathPos = false;

            Show();
            CustomLogger.LogInfo("复活玩家：" + userName);
            if (avatar)
            {
                avatar.EmojiSee();
            }
            if (isMe && BattleUI.inst)
            {
                BattleUI.inst.UpdateKillerName(string.Empty);
            }

            renderItem.transform.localPosition = GetPos(userInfo.Update.Pos);
        }
    }
    void Show()
    {
        // Killing the die tween first keeps its onComplete Hide from firing after revival.
        KillDieTweener();
        isDead = false;
        enabled = true;


        CustomLogger.LogInfo(string.Format("玩家名：{0} 状态{1}", userName, "复活"));
        if (player)
        {
            player.SetActive(true);
        }
        if (battlePlayerUI)
        {
            battlePlayerUI.SetVisible(true);
        }
    }




    public void PlayAddScore(uint score)
    {
        if (floatBitmapNumber)
        {
            floatBitmapNumber.PlayAddScore(score);
        }
    }

    public void PlayEmoji(string type)
    {
        if (avatar) {
            avatar.PlayEmoji(type);
        }
    }

    public bool getEnergyEnough {
        get {
            bool bEnough = true;

            // Energy of 29 or more counts as enough.
            bEnough = userInfo.Update.Energy >= 29;
            // 能量是否满足
            return bEnough;
        }
    }

    public bool IsWuDi
    {
        get
        {
            bool v = false;
            if (avatar != null)
            {
                v = avatar.isWudi;
            }
            return v;
        }
    }

    public void PlayGetSkillEffect()
    {
        if (avatar)
        {
            avatar.PlayGetSkillEffect();
        }
    }


    public void PlayCocoEffect()
    {
        if (avatar) {
            avatar.PlayEffect("EffectDrink");
        }
    }

    public bool IsGround
    {
        get { return isGround; }
    }

    /// <summary>
    /// Unlike the base Clear, this destroys the container instead of pooling it. The player model
    /// goes back to the pool after its DBAnimaOpt is removed, and the UI, the avatar component and
    /// the map point are destroyed.
    /// </summary>
    public override void Clear()
    {
        enabled = false;
        if (playerUI)
        {
            GameObject.Destroy(playerUI);
            playerUI = null;
        }
        if (avatar)
        {
            avatar.RecycleObject();
            GameObject.DestroyObject(avatar);
        }
        if (mapPoint)
        {
            GameObject.Destroy(mapPoint.gameObject);
            mapPoint = null;
        }
        if (player)
        {
            DBAnimaOpt animaOpt = player.GetComponent<DBAnimaOpt>();
            if (animaOpt != null)
            {
                GameObject.Destroy(animaOpt);
            }

            SimpleObjectPool.Instance.RecycleObject(player);
            player = null;
        }

        if (renderItem)
        {
            GameObject.Destroy(renderItem);
            renderItem = null;
        }
    }

    /// <summary>
    /// Stops at once every sound playing on the player's objects (game over).
    /// </summary>
    public void StopAllAudio()
    {
        // Both the container and the model are stopped, since sounds are played on each of them.
        SoundController.inst.StopAudio(renderItem, true);
        SoundController.inst.StopAudio(player, true);
    }

    /// <summary>
    /// Orders by score, lowest first: 30 against 12 returns 18, so the 12-point player sorts first.
    /// </summary>
    public int CompareTo(BattlePlayer other)
    {
        int score = (int)userInfo.Update.Score;
        int otherScore = (int)other.userInfo.Update.Score;
        return score - otherScore;
    }

    public void UpdateSign(int type)
    {
        if (mapPoint) {
            // The same sign type goes to the map marker and the overhead UI, and either of them
            // may be absent.
            mapPoint.UpdateSign(type, 5u);
        }

        if (battlePlayerUI) {
            battlePlayerUI.UpdateSign(type);
        }
    }
    public void HideSign()
    {
        if (mapPoint)
        {
            mapPoint.HideSign();
        }
        if (battlePlayerUI)
        {
            battlePlayerUI.HideSign();
        }
    }

    public BattleMapPoint MapPoint
    {
        get
        {
            return mapPoint;
        }
        set
        {
            mapPoint = value;
        }
    }
}

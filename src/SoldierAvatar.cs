/*
 * Drives one player avatar built from DragonBones armatures: it turns a control bit mask into body
 * animations, emoji animations, sounds and particle effects, and keeps a pooled balloon and pooled
 * effect objects bound to it. GetBall (from Start or SetBallStatus) wires up the balloon and emoji
 * child armatures and runs InitEffects, which fills the effects dictionary that all the effect
 * helpers read. Each frame Update reads curCtrl (set by Play) and calls a movement method, which
 * plays an animation only when actionName actually changes. One-shot actions set isAutoPlay so
 * Update waits until the DragonBones COMPLETE event reaches onActionComplete. Emojis follow the
 * same pattern with emojiName, isEmojiAutoPlay and onEmojiComplete.
 */
using DragonBones;
using System.Collections.Generic;
using UnityEngine;
using UIComponent;
using DG.Tweening;

/// <summary>
/// 小人化身
/// </summary>
public class SoldierAvatar : MonoBehaviour
{
    #region 常量
    /// <summary>
    /// Action names are animation names on the avatar armature; PlayAction plays them directly,
    /// except LEFT_UP and RIGHT_UP, which it maps to the LEFT and RIGHT animations.
    /// </summary>
    public const string BORN = "born";
    public const string DOWN = "down";
    public const string QUICK_DOWN = "quick_down";
    public const string LEFT = "left";
    public const string LEFT_UP = "left_up";
    public const string RIGHT = "right";
    public const string RIGHT_UP = "right_up";
    public const string STAND = "stand";
    public const string WALK_LEFT = "walk_left";
    public const string WALK_RIGHT = "walk_right";
    public const string DIE = "die";
    public const string UP = "up";
    public const string HALO = "halo";
    public const string QUICK_LEFT = "quick_left";
    public const string QUICK_RIGHT = "quick_right";
    public const string FLY_LEFT = "fly_left";
    public const string FLY_RIGHT = "fly_right";

    /// <summary>
    /// Emoji animation names for the child armature in the "emoji" slot; EMOJI_QUICK_DOWN holds the
    /// same string as QUICK_DOWN, so QuickDown can pass the action constant to PlayEmoji and still
    /// reach the EMOJI_QUICK_DOWN case.
    /// </summary>
    public const string EMOJI_QUICK_DOWN = "quick_down";
    public const string EMOJI_SEE = "see";
    public const string EMOJI_SHENGLI = "shengli";
    public const string EMOJI_YUN = "yun";
    public const string EMOJI_SIWANG = "siwang";
    public const string EMOJI_QUICK = "force";
    public const string EMOJI_TOUCH = "touch";

    /// <summary>
    /// Movement sound keys handed to SoundController.StopAndPlay, so starting a new action replaces
    /// the sound of the previous one.
    /// </summary>
    public const string SOUND_WALK = "walk";
    public const string SOUND_MOVE = "move";
    public const string SOUND_FLY = "fly";
    public const string SOUND_QUICK = "quick";

    /// <summary>
    /// SOUND_DIE holds the same string as the DIE action name, which is the key PlayDieEffect
    /// passes to StopAndPlay.
    /// </summary>
    public const string SOUND_ADDSCORE = "score";
    public const string SOUND_TO_GROUND = "luodi";
    public const string SOUND_BAO = "bao";
    public const string SOUND_DIE = "die";
    public const string SOUND_BORN = "born";
    public const string SOUND_LAUGH = "laugh";

    /// <summary>
    /// Effect names double as prefab names for AssetManager.CreateEffect, object-pool keys and keys
    /// of the effects dictionary.
    /// </summary>
    public const string EFFECT_ADD_ENERGY = "EffectAddEnergy";
    public const string EFFECT_GET_ICON = "EffectGetIcon";
    public const string EFFECT_SKILL_COCO = "EffectDrink";
    public const string EFFECT_SKILL_DIAN = "EffectDian";
    public const string EFFECT_SKILL_DUN = "EffectDun";
    public const string EFFECT_WUDI = "EffectWuDi";
    public const string EFFECT_JUMP = "EffectJump";
    public const string EFFECT_UPGRADE = "EffectUpgrade";
    public const string EFFECT_GAS = "EffectGas";

    public const string EFFECT_SMOKE = "EffectSmoke";
    public const string EFFECT_BLOW = "EffectBlow";

    public const string EFFECT_QUICK_MOVE = "EffectQuickMove";

    public const string EFFECT_TRAIL = "EffectTrail";
    public const string EFFECT_TRAIL2 = "EffectTrail2";
    #endregion

    string _actionName = string.Empty;
    /// <summary>
    /// The setter marks the name dirty only when it changes, so PlayAction starts an animation once
    /// per change; assigning the current name again leaves the running animation alone.
    /// </summary>
    public string actionName
    {
        get { return _actionName; }
        set
        {
            if (value != _actionName)
            {
                this.isActionNameDirty = true;
                this._actionName = value;
            }
        }
    }
    /// <summary>
    /// Raised by the actionName setter and cleared by PlayAction, which only plays while it is set.
    /// </summary>
    bool isActionNameDirty;

    /// <summary>
    /// 是否无敌
    /// </summary>
    public bool isWudi;

    /// <summary>
    /// Read by Update to choose ground actions (walk, stand, fly from ground) over air actions
    /// (left, right, fly, fall); it is set from outside this class.
    /// </summary>
    public bool isGround = false;
    /// <summary>
    /// True while a one-shot action (born, fly from ground, quick moves, halo) runs; Update skips
    /// all control handling until onActionComplete or StopHalo clears it.
    /// </summary>
    public bool isAutoPlay;

    /// <summary>
    /// True while a one-shot emoji runs; PlayEmoji then ignores "see" requests so the per-frame
    /// movement calls do not cut the emoji short.
    /// </summary>
    public bool isEmojiAutoPlay;

    /// <summary>
    /// Passed to every SoundController call; it stays null until SetAudioParent is called.
    /// </summary>
    GameObject audioGameObject;

    #region 数据
    uint uid;

    PRO_UserInfo userInfo;
    #endregion

    float blowLeftCound = 0.2f;
    float blowRightCound = 0.2f;

    float blowLeftUpCound = 0.4f;
    float blowRightUpCound = 0.4f;
    float blowDownCound = 0.4f;
    float blowUpCound = 0.4f;

    float blowQuickLeftCound = 0.4f;
    float blowQuickRightCound = 0.4f;

    /// <summary>
    /// Euler angles in degrees (z only) that PlayBlow assigns as the blow effect's rotation: -90
    /// for up, -50 for left-up and -140 for right-up.
    /// </summary>
    Vector3 leftUpForce = new Vector3(0, 0, -50);
    Vector3 rightUpForce = new Vector3(0, 0, -140);
    Vector3 upForce = new Vector3(0, 0, -90);
    Vector3 leftForce = new Vector3(0, 0, 0);
    Vector3 rightForce = new Vector3(0, 0, 180);
    Vector3 downForce = new Vector3(0, 0, -90);

    TrailRenderer myTrail = default;
    GameObject myTrailObj;
    float defalutTrailTime;

    string _emojiName = string.Empty;

    bool isPlayBlowEffect;

    float blowCount = 0.4f;

    /// <summary>
    /// Maps effect name to its pooled instance; InitEffects fills it once, names whose prefab
    /// failed to load are absent (hence TryGetValue and ContainsKey), and RecycleObject sets it to
    /// null.
    /// </summary>
    Dictionary<string, GameObject> effects = new Dictionary<string, GameObject>();
    bool isEmojiNameDirty;

    /// <summary>
    /// Unlike actionName, the setter marks the name dirty on every assignment, so PlayEmoji()
    /// replays the emoji even when the same name is assigned again; callers that must not restart
    /// compare the name first.
    /// </summary>
    string emojiName
    {
        get
        {
            return this._emojiName;
        }

        set
        {
            isEmojiNameDirty = true;
            this._emojiName = value;
        }
    }



    UnityArmatureComponent armatureComponent;

    /// <summary>
    /// The list InitEffects loads and StopAllEffect walks.
    /// </summary>
    public static readonly string[] effs = new string[]{
        EFFECT_ADD_ENERGY,
        EFFECT_GAS,
        EFFECT_GET_ICON,
        EFFECT_JUMP,
        EFFECT_SKILL_COCO,
        EFFECT_SKILL_DIAN,
        EFFECT_SKILL_DUN,
        EFFECT_UPGRADE,
        EFFECT_WUDI,
        EFFECT_BLOW,
        EFFECT_SMOKE,

        EFFECT_QUICK_MOVE,
        EFFECT_TRAIL2

    };
    /// <summary>
    /// Armature of the pooled "Balloon" object, bound into this avatar's "ball" slot by GetBall; it
    /// is null before that.
    /// </summary>
    public UnityArmatureComponent ball;

    UnityEngine.GameObject gameObjectBall;

    /// <summary>
    /// The emoji slot and its child armature, both null until GetBall has run.
    /// </summary>
    Slot emojiSlot;
    Armature emoji;

    /// <summary>
    /// Last count given to UpdateBallNum; it is kept even before the balloon exists so GetBall can
    /// apply it.
    /// </summary>
    uint ballNum;

    /// <summary>
    /// Body scale last applied by UpdateScale; PlayEffect copies it onto effects, because they are
    /// siblings of the avatar and do not inherit its scale.
    /// </summary>
    float curScale = 1;

    /// <summary>
    /// Control bit mask stored by Play; in Update, bit i stands for ControlType value i.
    /// </summary>
    uint curCtrl;
    uint playCtrl;


    Vector3 blowVector3;
    float blowCurrent;

    /// <summary>
    /// Team id stored by SetBallStatus and passed to BallReplace.UpdateBallType inside GetBall.
    /// </summary>
    uint team;

    const uint MAX_BALL = 9;

    BallReplace replaceBall;

    /// <summary>
    /// Runs setup even when SetBallStatus was never called; GetBall's guard makes a second call
    /// harmless.
    /// </summary>
    void Start()
    {
        GetBall();
    }

    bool isGetBall;
    /// <summary>
    /// One-time setup guarded by isGetBall: it takes a balloon from the pool (or creates and
    /// registers one), binds its armature into the "ball" slot, caches the emoji slot, applies team
    /// and any stored ball count, and loads the effects.
    /// </summary>
    public void GetBall()
    {
        if (!isGetBall)
        {
            isGetBall = true;
            armatureComponent = gameObject.GetComponent<UnityArmatureComponent>();
            string prefabName = "Balloon";

            // 尝试获取父对象池队列, 能获取直接返回, 不能获取创建后返回
            if (!SimpleObjectPool.Instance.TryGetObject(prefabName, out GameObject bindingGo))
            {
                // 可选择传一个Transform来赋值parent，不过一般对象池的对象应该还要回收到原来的地方
                // 这里暂且假设这Item没有添加到某个容器里面或者某个图层上
                bindingGo = AssetManager.CreateItem(prefabName);
                bindingGo.transform.localPosition = Vector3.zero;
                bindingGo.transform.localRotation = Quaternion.identity;
                bindingGo.transform.localScale = Vector3.one;

                // 实例化后把脚本交给父对象池来管理类型
                SimpleObjectPool.Instance.HandleObject(prefabName, bindingGo);
            }

            // The pooled balloon must carry both a UnityArmatureComponent and a BallReplace.
            ball = bindingGo.GetComponent<UnityArmatureComponent>();

            replaceBall = bindingGo.GetComponent<BallReplace>();
            // The balloon armature becomes the child armature of the "ball" slot, and display
            // index 0 makes it the displayed item.
            armatureComponent.armature.GetSlot("ball").childArmature = ball.armature;
            armatureComponent.armature.GetSlot("ball").displayIndex = 0;

            object display = armatureComponent.armature.GetSlot("ball").childArmature.display;

            GameObject ballDisplay = display as GameObject;
            if (ballDisplay)
            {
                // The local z is reset to 0 so the balloon's display does not carry a depth offset
                // relative to the avatar.
                Vector3 localPosition = ballDisplay.transform.localPosition;
                localPosition.z = 0;
                ballDisplay.transform.localPosition = localPosition;
            }


            emojiSlot = armatureComponent.armature.GetSlot("emoji");
            emoji = emojiSlot.childArmature;


            // Team is applied only here; later SetBallStatus calls reach UpdateBallType only if
            // this block has not run yet.
            replaceBall.UpdateBallType(team);
            // Replays a count set before setup; a count of zero is skipped here.
            if (ballNum != 0)
            {
                UpdateBallNum(ballNum);
            }

            // InitEffects must run only once, because effects.Add throws on a repeated key; the
            // isGetBall guard ensures that.
            InitEffects();
        }
    }


    /// <summary>
    /// 初始化特效
    /// </summary>
    void InitEffects()
    {
        // For each name in effs, takes an instance from the pool or creates and registers one,
        // hides it, parents it beside the avatar with a per-effect offset, and records it in
        // effects.
        for (int i = 0; i < effs.Length; i++)
        {
            string eff = effs[i];

            // 尝试获取父对象池队列, 能获取直接返回, 不能获取创建后返回
            if (!SimpleObjectPool.Instance.TryGetObject(eff, out GameObject bindingGo))
            {
                // 可选择传一个Transform来赋值parent，不过一般对象池的对象应该还要回收到原来的地方
                // 这里暂且假设这Item没有添加到某个容器里面或者某个图层上
                bindingGo = AssetManager.CreateEffect(eff);

                // An effect whose prefab cannot be created is logged and skipped, so it never
                // appears in effects and every later play or stop call for it does nothing.
                if (bindingGo == null)
                {
                    CustomLogger.LogInfo("无法加载该特效：" + eff);
                    continue;
                }

                // 实例化后把脚本交给父对象池来管理类型
                SimpleObjectPool.Instance.HandleObject(eff, bindingGo);
            }

            // Every effect starts hidden; PlayEffect, PlayBlow, PlayQuickMove, PlayEffectTrail and
            // the smoke code in UpdatePos activate them.
            bindingGo.SetActive(false);
#pragma warning disable CSE0002 // Use 'switch' expression (C# 8.0 and later versions).
            // Every branch parents the effect to the avatar's parent, so it follows the avatar's
            // container without inheriting the score-based scale set on this transform.
            switch (eff)
            {
                case EFFECT_JUMP:
                    bindingGo.transform.SetParent(this.transform.parent);
                    bindingGo.transform.localPosition = new Vector3(0, -0.4f, -30);

                    ParticleSystem[] particleSystemsJump = bindingGo.GetComponentsInChildren<ParticleSystem>();
                    foreach (ParticleSystem ps in particleSystemsJump)
                    {
                        ParticleSystem.MainModule main = ps.main;
                        // With the custom simulation space, emitted particles move with the
                        // "GameLayer" transform rather than with the effect object, so they are
                        // left behind as the avatar moves.
                        main.simulationSpace = ParticleSystemSimulationSpace.Custom;
                        // GameObject.Find only finds active objects, so a "GameLayer" object must
                        // be active in the scene when this runs.
                        main.customSimulationSpace = GameObject.Find("GameLayer").transform;
                    }


                    break;
                case EFFECT_TRAIL:
                    bindingGo.transform.SetParent(this.transform.parent);
                    bindingGo.transform.localPosition = Vector3.zero;
                    myTrail = bindingGo.GetComponentInChildren<TrailRenderer>();
                    myTrailObj = bindingGo;
                    defalutTrailTime = myTrail.time;
                    myTrail.time = 0;
                    bindingGo.SetActive(true);
                    break;
                case EFFECT_TRAIL2:
                    bindingGo.transform.SetParent(this.transform.parent);
                    bindingGo.transform.localPosition = new Vector3(0, 0, 0);

                    ParticleSystem[] particleSystemsTrail2 = bindingGo.GetComponentsInChildren<ParticleSystem>();
                    foreach (ParticleSystem ps in particleSystemsTrail2)
                    {
                        ParticleSystem.MainModule main = ps.main;
                        main.simulationSpace = ParticleSystemSimulationSpace.Custom;
                        main.customSimulationSpace = GameObject.Find("GameLayer").transform;
                    }
                    // Kept as the trail used by PlayEffectTrail, StopEffectTrail and the lifetime
                    // fade in Update.
                    trail = bindingGo;
                    break;
                case EFFECT_BLOW:
                    bindingGo.transform.SetParent(this.transform.parent);
                    bindingGo.transform.localPosition = new Vector3(0, -0.2f, 0);

                    ParticleSystem[] particleSystemsBlow = bindingGo.GetComponentsInChildren<ParticleSystem>();
                    foreach (ParticleSystem ps in particleSystemsBlow)
                    {
                        ParticleSystem.MainModule main = ps.main;
                        main.simulationSpace = ParticleSystemSimulationSpace.Custom;
                        main.customSimulationSpace = GameObject.Find("GameLayer").transform;
                    }

                    break;
                case EFFECT_SMOKE:
                    bindingGo.transform.SetParent(this.transform.parent);
                    bindingGo.transform.localPosition = new Vector3(0, -0.2f, 0);
                    ParticleSystem[] particleSystemsSmoke = bindingGo.GetComponentsInChildren<ParticleSystem>();
                    foreach (ParticleSystem ps in particleSystemsSmoke)
                    {
                        ParticleSystem.MainModule main = ps.main;
                        main.simulationSpace = ParticleSystemSimulationSpace.Custom;
                        main.customSimulationSpace = GameObject.Find("GameLayer").transform;
                    }

                    break;
                default:
                    bindingGo.transform.SetParent(this.transform.parent);
                    bindingGo.transform.localPosition = new Vector3(0, 0.4f, -30);
                    break;
            }
#pragma warning restore CSE0002 // Use 'switch' expression (C# 8.0 and later versions).

            // Rotation and scale are reset because a pooled object may come back with values from
            // earlier use.
            bindingGo.transform.localRotation = Quaternion.identity;
            bindingGo.transform.localScale = Vector3.one;

            effects.Add(eff, bindingGo);
        }
    }

    /// <summary>
    /// Points the blow effect at the given Euler angles, activates it and sets every system to
    /// loop, so it keeps emitting until StopBlow clears the loop flags and UpdateEffect later hides
    /// it.
    /// </summary>
    void PlayBlow(Vector3 vec)
    {
        if (effects.TryGetValue(EFFECT_BLOW, out GameObject blow))
        {
            blow.transform.eulerAngles = vec;

            ParticleSystem[] particleSystems = blow.GetComponentsInChildren<ParticleSystem>();
            if (!blow.activeSelf)
            {
                blow.SetActive(true);
            }

            foreach (ParticleSystem ps in blow.GetComponentsInChildren<ParticleSystem>())
            {
                ParticleSystem.MainModule main = ps.main;
                main.loop = true;
                ps.Play();
            }
        }
    }

    /// <summary>
    /// Restarts the quick-move particles with a start rotation in degrees converted to radians:
    /// QuickRight passes 0, QuickDown 90 and QuickLeft 180.
    /// </summary>
    void PlayQuickMove(float angle)
    {
        if (effects.TryGetValue(EFFECT_QUICK_MOVE, out GameObject blow))
        {
            ParticleSystem[] particleSystems = blow.GetComponentsInChildren<ParticleSystem>();

            if (!blow.activeSelf)
            {
                blow.SetActive(true);
            }

            foreach (ParticleSystem ps in blow.GetComponentsInChildren<ParticleSystem>())
            {
                ParticleSystem.MainModule main = ps.main;
                if (ps.isPlaying)
                {
                    // Stopping a system that is still playing lets the new start rotation apply to
                    // a fresh emission.
                    ps.Stop();
                }
                main.startRotation = Mathf.Deg2Rad * angle;
                ps.Play();
            }
        }
    }

    /// <summary>
    /// Per-frame cleanup: each active effect that has particle systems stays visible while any
    /// system loops or is still playing, and is hidden otherwise.
    /// </summary>
    void UpdateEffect()
    {
        foreach (GameObject effect in effects.Values)
        {
            try
            {
                if (effect.activeSelf)
                {
                    ParticleSystem[] particleSystems = effect.GetComponentsInChildren<ParticleSystem>();
                    if (particleSystems.Length > 0)
                    {
                        bool isPlay = false;
                        for (int i = 0; i < particleSystems.Length; i++)
                        {
                            ParticleSystem ps = particleSystems[i];
                            // A looping system counts as alive; a non-looping one counts only
                            // while isPlaying. For example, after StopBlow clears loop, blow stays
                            // active until its last particles die, then this hides it.
                            if (!ps.main.loop)
                                isPlay = ps.isPlaying;
                            else
                                isPlay = true;

                            if (isPlay)
                                break;
                        }

                        if (!isPlay)
                        {
                            effect.SetActive(false);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.Log(e.ToString());
            }
        }
    }

    /// <summary>
    /// Converts a score to a body scale through GameData and applies it.
    /// </summary>
    public void UpdateScore(uint score)
    {
        float scale = GameData.inst.GetScaleByScore(score);
        UpdateScale(scale);
    }

    /// <summary>
    /// Scales the body in x and y only and gives the balloon bone the inverse scale, so the balloon
    /// keeps its size: a scale of 2 gives the ball bone 0.5, and 2 × 0.5 = 1.
    /// </summary>
    void UpdateScale(float scale)
    {
        if (curScale != scale)
        {
            Vector3 localScale = Vector3.one * scale;

            // z stays 1 so depth is unaffected by score.
            localScale.z = 1;
            this.transform.localScale = localScale;
            float ballScale = 1 / scale;
            if (armatureComponent)
            {
                Bone ballBone = armatureComponent.armature.GetBone("ball");
                if (ballBone != null)
                {
                    ballBone.offset.scaleX = ballScale;
                    ballBone.offset.scaleY = ballScale;
                    // The format string prints the ball scale (argument 1) first and the body
                    // scale (argument 0) second.
                    CustomLogger.LogInfo(string.Format("气球缩放{1}倍，身体缩放{0}倍", scale, ballScale));
                }
            }
        }

        // Stored even when unchanged, so PlayEffect always uses the latest value.
        curScale = scale;
    }



    #region 操作玩家行为

    /// <summary>
    /// Each frame maps curCtrl to a movement action, then runs effect cleanup and the trail fade.
    /// </summary>
    void Update()
    {
        // Nothing runs before setup, after death, or while a one-shot action plays; the trail fade
        // below also pauses in those frames.
        if (armatureComponent == null || actionName == DIE || isAutoPlay)
        {
            return;
        }

        if (curCtrl > 0)
        {
            // These flags test the enum value itself as a mask, whereas the loop below tests bit 1
            // << i for each enum index.
            bool isLeft = (curCtrl & (uint)ControlType.Left) > 0;
            bool isUp = (curCtrl & (uint)ControlType.Up) > 0;
            bool isDown = (curCtrl & (uint)ControlType.Down) > 0;

            bool isDraging = isLeft;

            // Set bits are handled in ascending enum order within one frame, and each handler
            // calls PlayAction at once, so the last handler that changes actionName decides the
            // animation left playing.
            for (int i = 0; i < (int)ControlType.Max; ++i)
            {
                bool isCtrl = (curCtrl & (1 << i)) > 0;

                if (isCtrl)
                {
                    switch ((ControlType)i)
                    {
                        case ControlType.Left://左
                            {
                                if (isLeft)
                                {
                                    LeftUp();
                                }
                                else
                                {
                                    if (isGround)
                                    {
                                        WalkLeft();
                                    }
                                    else
                                    {
                                        Left(isUp: false);
                                    }
                                }

                                break;
                            }
                        case ControlType.Right://右
                            {
                                if (isLeft)
                                {
                                    RightUp();
                                }
                                else
                                {
                                    if (isGround)
                                    {
                                        WalkRight();
                                    }
                                    else
                                    {
                                        Right();
                                    }
                                }

                                break;
                            }
                        case ControlType.Up://上
                            {
                                // On the ground, Up launches FlyGround; in the air, FlyAir runs
                                // only when neither isDown nor isUp is set.
                                if (isGround)
                                {
                                    FlyGround();
                                }
                                else
                                {
                                    if (!isDown && !isUp)
                                    {
                                        FlyAir();
                                    }
                                }
                                break;
                            }
                        case ControlType.Down:
                            // 快速下落
                            {
                                QuickDown();
                                break;
                            }
                        case ControlType.QuickLeft:
                            QuickLeft();
                            break;
                        case ControlType.QuickRight:
                            QuickRight();
                            break;
                        case ControlType.Max:
                            break;
                    }
                }
            }
            // The blow effect is wound down unless isDraging is set.
            if (!isDraging)
            {
                StopBlow();
            }
        }
        else
        {

            // With no controls, the avatar stands on the ground or falls in the air, and the blow
            // effect is wound down.
            if (isGround)
            {
                Stand();
            }
            else
            {
                Down();
            }

            StopBlow();

        }


        // Records the mask handled this frame.
        playCtrl = curCtrl;

        UpdateEffect();

        // After a ground launch finishes (isReadyStopTrail), each frame shortens the trail's start
        // lifetime by deltaTime. Starting from the 0.5 set by PlayEffectTrail at deltaTime 0.02,
        // it reaches 0 after 25 frames, loop is then turned off, and the trail dies out.
        if (isReadyStopTrail && trail)
        {
            ParticleSystem[] particleSystems = trail.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem ps in particleSystems)
            {
                ParticleSystem.MainModule main = ps.main;
                float f = main.startLifetime.constant - Time.deltaTime;
                if (f <= 0)
                {
                    main.loop = false;
                }
                else
                {
                    main.loop = true;
                    main.startLifetime = f;
                }
            }
        }
    }

    /// <summary>
    /// Winds the blow effect down gracefully by clearing its loop flags; UpdateEffect hides it once
    /// its particles die.
    /// </summary>
    void StopBlow()
    {
        if (effects.TryGetValue(EFFECT_BLOW, out GameObject blow))
        {
            if (blow.activeSelf)
            {
                StopLoopEffect(blow);
            }
        }
    }

    /// <summary>
    /// Positions in local units: source is the incoming one, pos the last one recorded, and direct
    /// their difference.
    /// </summary>
    Vector3 source;
    Vector3 pos;
    Vector3 direct;
    /// <summary>
    /// Takes a server position, converts it by Global.step, and while controls are held pushes the
    /// smoke particles opposite to the movement.
    /// </summary>
    public void UpdatePos(PRO_Vector2D pos)
    {
        source.x = pos.X / Global.step;
        source.y = pos.Y / Global.step;
        // direct is old minus new, the reverse of the movement: going from (1, 1) to (1.1, 1)
        // gives (-0.1, 0), so the smoke velocity becomes (-2, 0).
        direct = this.pos - source;

        if (effects.TryGetValue(EFFECT_SMOKE, out GameObject smoke))
        {
            if (effects.TryGetValue(EFFECT_BLOW, out GameObject blow))
            {
                // While blow is playing, smoke is hidden and the method returns before pos is
                // updated, so the next delta is measured from the last position recorded on the
                // smoke path.
                if (IsPlayEffect(blow))
                {
                    if (smoke.activeSelf)
                    {
                        smoke.SetActive(false);
                    }
                    return;
                }
            }

            ParticleSystem[] particleSystems = smoke.GetComponentsInChildren<ParticleSystem>();
            bool isCtrl = curCtrl != 0;
            if (isCtrl)
            {
                smoke.SetActive(true);
                for (int i = 0; i < particleSystems.Length; i++)
                {
                    ParticleSystem ps = particleSystems[i];
                    // GetParticles fills at most particles.Length (256) entries, so only that many
                    // smoke particles per system get the new velocity.
                    int count = ps.GetParticles(particles);
                    for (int p = 0; p < count; ++p)
                    {
                        particles[p].velocity = direct * 20f;
                    }
                    ps.SetParticles(particles, count);

                    ParticleSystem.MainModule main = ps.main;
                    main.loop = true;

                    if (!ps.isPlaying)
                    {
                        ps.Play();
                    }
                }

            }
            else if (smoke.activeSelf)
            {
                // Without controls, the smoke stops looping and UpdateEffect hides it once it has
                // finished.
                StopLoopEffect(smoke);
            }
        }

        this.pos = source;
    }

    /// <summary>
    /// One scratch buffer shared by every smoke system, so the particle data is not reallocated on
    /// each call.
    /// </summary>
    ParticleSystem.Particle[] particles = new ParticleSystem.Particle[256];

    public void SetAudioParent(GameObject audioGameObject)
    {
        this.audioGameObject = audioGameObject;
    }

    /// <summary>
    /// Stores the team before GetBall so a first-time setup uses it, then reapplies the stored ball
    /// count.
    /// </summary>
    public void SetBallStatus(uint team)
    {
        this.team = team;
        GetBall();
        UpdateBallNum(ballNum);
    }



    #endregion
    public uint Uid { get => uid; set => uid = value; }
    /// <summary>
    /// Setting the user info also copies its Uid into Uid, which the sound calls and the
    /// local-player check in the trail methods use.
    /// </summary>
    public PRO_UserInfo UserInfo
    {
        get { return userInfo; }
        set
        {
            userInfo = value;
            this.Uid = userInfo.Uid;
        }
    }

    /// <summary>
    /// Plays the fly_left animation once without fading; isAutoPlay holds off control handling
    /// until onActionComplete runs.
    /// </summary>
    public void PlayBorn()
    {
        if (actionName != FLY_LEFT)
        {
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            StopAndPlay(SOUND_FLY);
            isAutoPlay = true;
            armatureComponent.AddEventListener(EventObject.COMPLETE, onActionComplete);
            actionName = FLY_LEFT;
            PlayAction(isFadeIn: false, playTimes: 1);


        }
        PlayEmoji(SoldierAvatar.EMOJI_SEE);
    }

    /// <summary>
    /// Plays the named balloon animation with playTimes -1, if the balloon exists.
    /// </summary>
    void PlayBall(string animationName)
    {
        if (ball != null && ball.animation != null)
        {
            ball.animation.Play(animationName, -1);
        }
    }

    /// <summary>
    /// Zero plays "None"; any other count plays "ball_" plus the number, so 3 plays "ball_3". The
    /// count is stored even when no balloon exists yet.
    /// </summary>
    public void UpdateBallNum(uint num)
    {
        if (ball != null && ball.animation != null)
        {
            string ballAnimationName = "None";
            if (num != 0)
            {
                ballAnimationName = "ball_" + num.ToString();
            }

            PlayBall(ballAnimationName);

        }
        ballNum = num;
    }


    /// <summary>
    /// Stops only the buff effects (energy, dian, dun and wudi, chosen in StopAllEffect) and leaves
    /// halo if it is running.
    /// </summary>
    public void ClearBuff()
    {
        StopAllEffect(false);
        if (actionName == HALO)
        {
            StopHalo();
        }
    }
    bool isDeath;
    /// <summary>
    /// Setting true stops every effect and leaves halo; setting false only stores the flag.
    /// </summary>
    public bool IsDeath
    {
        get { return this.isDeath; }
        set
        {
            this.isDeath = value;
            if (isDeath)
            {
                StopAllEffect(true);
                if (actionName == HALO)
                {
                    StopHalo();
                }
            }
        }
    }



    /// <summary>
    /// With isAll false, only EFFECT_ADD_ENERGY, EFFECT_SKILL_DIAN, EFFECT_SKILL_DUN and
    /// EFFECT_WUDI are stopped.
    /// </summary>
    void StopAllEffect(bool isAll = true)
    {
        for (int i = 0; i < effs.Length; i++)
        {
            string eff = effs[i];
            if (isAll)
            {
                StopEffect(eff);
            }
            else
            {
                if (eff == EFFECT_ADD_ENERGY || eff == EFFECT_SKILL_DIAN || eff == EFFECT_SKILL_DUN || eff == EFFECT_WUDI)
                {
                    StopEffect(eff);
                }
            }
        }
    }

    /// <summary>
    /// Plays the gas effect, the yun emoji and the bao sound together.
    /// </summary>
    public void BaoZha()
    {
        PlayEffect(EFFECT_GAS);

        EmojiYun();
        SoundController.inst.PlayAudio(SoldierAvatar.SOUND_BAO, audioGameObject, this.uid, true);
    }

    /// <summary>
    /// Each one-shot emoji removes its completion listener before adding it, so repeated calls
    /// never register it twice, and sets isEmojiAutoPlay until onEmojiComplete.
    /// </summary>
    void EmojiQuickDown()
    {
        if (emoji != null)
        {
            if (emojiName != SoldierAvatar.EMOJI_QUICK_DOWN)
            {
                emoji.eventDispatcher.RemoveEventListener(EventObject.COMPLETE, onEmojiComplete);
                emojiName = SoldierAvatar.EMOJI_QUICK_DOWN;
                emoji.eventDispatcher.AddEventListener(EventObject.COMPLETE, onEmojiComplete);
                PlayEmoji();
                isEmojiAutoPlay = true;
            }
        }
    }

    /// <summary>
    /// Plays "see" only if it is not already set, and always clears isEmojiAutoPlay, so later "see"
    /// requests go through.
    /// </summary>
    public void EmojiSee()
    {

        if (emoji != null)
        {
            if (emojiName != SoldierAvatar.EMOJI_SEE)
            {
                emojiName = SoldierAvatar.EMOJI_SEE;
                PlayEmoji();
            }
        }

        isEmojiAutoPlay = false;
    }

    /// <summary>
    /// Unlike EmojiQuickDown, this replays even when shengli is already the current emoji, and it
    /// also plays the laugh sound.
    /// </summary>
    void EmojiShengli()
    {
        if (emoji != null)
        {
            emoji.eventDispatcher.RemoveEventListener(EventObject.COMPLETE, onEmojiComplete);
            emojiName = SoldierAvatar.EMOJI_SHENGLI;
            emoji.eventDispatcher.AddEventListener(EventObject.COMPLETE, onEmojiComplete);
            PlayEmoji();
            isEmojiAutoPlay = true;
            SoundController.inst.PlayAudio(SoldierAvatar.SOUND_LAUGH, audioGameObject, this.uid, true);
        }
    }

    /// <summary>
    /// Ends a one-shot emoji: it detaches itself, releases isEmojiAutoPlay and returns to "see".
    /// </summary>
    void onEmojiComplete(string type, EventObject eo)
    {
        emoji.eventDispatcher.RemoveEventListener(EventObject.COMPLETE, onEmojiComplete);
        isEmojiAutoPlay = false;
        PlayEmoji(SoldierAvatar.EMOJI_SEE);
    }

    void EmojiYun()
    {
        if (emoji != null)
        {
            emoji.eventDispatcher.RemoveEventListener(EventObject.COMPLETE, onEmojiComplete);
            emojiName = SoldierAvatar.EMOJI_YUN;
            emoji.eventDispatcher.AddEventListener(EventObject.COMPLETE, onEmojiComplete);
            PlayEmoji();
            isEmojiAutoPlay = true;
        }
    }

    /// <summary>
    /// Plays emojiName only while it is dirty, so repeated calls between assignments do not restart
    /// the animation; emoji must be non-null here.
    /// </summary>
    void PlayEmoji()
    {
        if (isEmojiNameDirty)
        {
            isEmojiNameDirty = false;
            emoji.animation.Play(emojiName, -1);
        }
    }

    /// <summary>
    /// Stores the control mask; nothing happens until the next Update reads it.
    /// </summary>
    public void Play(uint ctrl)
    {
        curCtrl = ctrl;
    }

    /// <summary>
    /// Each looping movement method follows the same pattern on an action change: drop the
    /// completion listener, switch sound, set actionName, play the animation, and release
    /// isAutoPlay. It then requests the "see" emoji every frame, which PlayEmoji filters.
    /// </summary>
    void FlyAir()
    {
        if (actionName != UP)
        {
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            StopAndPlay(SOUND_MOVE);
            // No blow effect when the previous action was the fly_left launch.
            if (actionName != FLY_LEFT)
            {
                PlayBlow(upForce);
            }
            actionName = UP;
            PlayAction();
            isAutoPlay = false;
        }
        PlayEmoji(SoldierAvatar.EMOJI_SEE);
    }

    void Down()
    {
        if (actionName != DOWN)
        {
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            StopAndPlay();
            actionName = DOWN;
            PlayAction();
            isAutoPlay = false;
        }
        PlayEmoji(SoldierAvatar.EMOJI_SEE);
    }

    public void PlayToGround()
    {
        StopAndPlay(SOUND_TO_GROUND);
    }

    /// <summary>
    /// Looping air-left action with the move sound.
    /// </summary>
    void Left(bool isUp = false)
    {
        if (actionName != LEFT)
        {
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            StopAndPlay(SOUND_MOVE);
            actionName = LEFT;
            PlayAction();
            isAutoPlay = false;
        }
        PlayEmoji(SoldierAvatar.EMOJI_SEE);
    }

    /// <summary>
    /// Left-up reuses the LEFT animation (mapped in PlayAction) but adds the blow effect at
    /// leftUpForce.
    /// </summary>
    void LeftUp()
    {
        if (actionName != LEFT_UP)
        {
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            StopAndPlay(SOUND_MOVE);
            actionName = LEFT_UP;
            PlayAction();

            PlayBlow(leftUpForce);
            isAutoPlay = false;
        }
        PlayEmoji(SoldierAvatar.EMOJI_SEE);

    }

    /// <summary>
    /// Routes the sound through SoundController with this avatar's audio object and uid; Down and
    /// Stand call it without a key.
    /// </summary>
    void StopAndPlay(string url = "")
    {
        SoundController.inst.StopAndPlay(url, audioGameObject, uid);
    }

    /// <summary>
    /// One-shot quick move: it registers onActionComplete and sets isAutoPlay, so Update holds off
    /// until the animation finishes, and it starts the quick-move particles at 0 degrees.
    /// </summary>
    void QuickRight()
    {
        if (actionName != QUICK_RIGHT)
        {
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            StopAndPlay(SOUND_QUICK);
            isAutoPlay = true;
            armatureComponent.AddEventListener(EventObject.COMPLETE, onActionComplete);
            actionName = QUICK_RIGHT;
            PlayAction();
            PlayQuickMove(90 - 90);
        }

        PlayEmoji(SoldierAvatar.EMOJI_QUICK);
    }

    void QuickLeft()
    {
        if (actionName != QUICK_LEFT)
        {
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            StopAndPlay(SOUND_QUICK);
            isAutoPlay = true;
            armatureComponent.AddEventListener(EventObject.COMPLETE, onActionComplete);
            actionName = QUICK_LEFT;
            PlayAction();
            PlayQuickMove(90 + 90);

        }

        PlayEmoji(SoldierAvatar.EMOJI_QUICK);
    }

    /// <summary>
    /// Ground launch: plays fly_left once without fading, plays the jump effect and the trail, and
    /// holds control handling until completion, when onActionComplete starts the trail fade.
    /// </summary>
    void FlyGround()
    {
        if (actionName != FLY_LEFT)
        {
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            StopAndPlay(SOUND_FLY);
            isAutoPlay = true;

            armatureComponent.AddEventListener(EventObject.COMPLETE, onActionComplete);
            actionName = FLY_LEFT;
            PlayAction(isFadeIn: false, playTimes: 1);
            PlayEffect(EFFECT_JUMP);
            PlayEffectTrail();
        }

        PlayEmoji(SoldierAvatar.EMOJI_QUICK);
    }
    /// <summary>
    /// Only the local player's avatar (CtxUser.UserId matching this user) shows the trail; loop is
    /// set on with a start lifetime of 0.5, which Update later shrinks.
    /// </summary>
    void PlayEffectTrail()
    {
        if (GameData.inst.CtxUser.UserId == userInfo.Uid)
        {
            trail.SetActive(true);
            ParticleSystem[] particleSystems = trail.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem ps in particleSystems)
            {
                ParticleSystem.MainModule main = ps.main;
                main.loop = true;
                main.startLifetime = 0.5f;
                ps.Play();
            }
        }
    }

    bool isReadyStopTrail;
    /// <summary>
    /// Stops trail emission for the local player only.
    /// </summary>
    void StopEffectTrail()
    {
        if (GameData.inst.CtxUser.UserId == userInfo.Uid)
        {
            foreach (ParticleSystem ps in trail.GetComponentsInChildren<ParticleSystem>())
            {
                ParticleSystem.MainModule main = ps.main;
                main.loop = false;
                ps.Stop();
            }
        }
    }


    /// <summary>
    /// Request filter: "see" is ignored during a one-shot emoji, every request is ignored once the
    /// death emoji is set, and "see" is ignored when it is already current. Because &amp;&amp;
    /// binds tighter than ||, the death check applies to any type.
    /// </summary>
    public void PlayEmoji(string type)
    {
        if (isEmojiAutoPlay && type == SoldierAvatar.EMOJI_SEE || emojiName == SoldierAvatar.EMOJI_SIWANG)
        {
            return;
        }

        if (type == this.emojiName && type == SoldierAvatar.EMOJI_SEE)
        {
            return;
        }

        switch (type)
        {
            case SoldierAvatar.EMOJI_QUICK_DOWN:
                EmojiQuickDown();
                break;
            case SoldierAvatar.EMOJI_SEE:
                EmojiSee();
                break;
            case SoldierAvatar.EMOJI_SHENGLI:
                EmojiShengli();
                break;
            case SoldierAvatar.EMOJI_YUN:
                EmojiYun();
                break;
            case SoldierAvatar.EMOJI_SIWANG:
                EmojiDie();
                break;

            case SoldierAvatar.EMOJI_QUICK:
                EmojiQuick();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Replays on every call because the emojiName setter always marks dirty, and it does not set
    /// isEmojiAutoPlay.
    /// </summary>
    void EmojiQuick()
    {
        emojiName = SoldierAvatar.EMOJI_QUICK;
        emoji.eventDispatcher.RemoveEventListener(EventObject.COMPLETE, onEmojiComplete);
        emoji.eventDispatcher.AddEventListener(EventObject.COMPLETE, onEmojiComplete);
        PlayEmoji();
    }

    /// <summary>
    /// The death emoji is set once and is not left later, since PlayEmoji rejects every request
    /// while it is current.
    /// </summary>
    void EmojiDie()
    {

        if (emojiName != SoldierAvatar.EMOJI_SIWANG)
        {
            emojiName = SoldierAvatar.EMOJI_SIWANG;
            PlayEmoji();
        }


    }

    /// <summary>
    /// Plays fly_right as a one-shot action with completion tracking and logs the call.
    /// </summary>
    void FlyRight()
    {
        if (actionName != FLY_RIGHT)
        {
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            StopAndPlay();
            CustomLogger.LogInfo("FlyRight");
            isAutoPlay = true;
            armatureComponent.AddEventListener(EventObject.COMPLETE, onActionComplete);
            actionName = FLY_RIGHT;
            PlayAction();

        }
        PlayEmoji(SoldierAvatar.EMOJI_SEE);
    }

    /// <summary>
    /// One-shot fast fall: the quick sound, completion tracking, and quick-move particles at 90
    /// degrees.
    /// </summary>
    void QuickDown()
    {
        if (actionName != SoldierAvatar.QUICK_DOWN)
        {
            StopAndPlay(SOUND_QUICK);
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            isAutoPlay = true;
            armatureComponent.AddEventListener(EventObject.COMPLETE, onActionComplete);
            actionName = SoldierAvatar.QUICK_DOWN;
            PlayAction();
            PlayQuickMove(90);
        }
        // Passes the action constant, which holds the same string as EMOJI_QUICK_DOWN.
        PlayEmoji(SoldierAvatar.QUICK_DOWN);
    }

    /// <summary>
    /// Releases isAutoPlay after a one-shot animation; finishing fly_left arms the trail fade, and
    /// the control mask is stored again for the next Update.
    /// </summary>
    void onActionComplete(string type, EventObject eventObject)
    {
        isAutoPlay = false;
        if (eventObject.animationState.name == FLY_LEFT)
        {
            isReadyStopTrail = true;
        }
        Play(curCtrl);
    }

    void Right()
    {
        if (actionName != RIGHT)
        {
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            StopAndPlay(SOUND_MOVE);
            actionName = RIGHT;
            PlayAction();
            isAutoPlay = false;
        }
        PlayEmoji(SoldierAvatar.EMOJI_SEE);
    }

    /// <summary>
    /// Right-up reuses the RIGHT animation but adds the blow effect at rightUpForce.
    /// </summary>
    void RightUp()
    {
        if (actionName != RIGHT_UP)
        {
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            StopAndPlay(SOUND_MOVE);
            actionName = RIGHT_UP;
            PlayAction();
            PlayBlow(rightUpForce);

            isAutoPlay = false;
        }
        PlayEmoji(SoldierAvatar.EMOJI_SEE);
    }

    /// <summary>
    /// Walking plays the animation before switching the sound; the walk sound is used on the
    /// ground.
    /// </summary>
    void WalkLeft()
    {
        if (actionName != WALK_LEFT)
        {
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            actionName = WALK_LEFT;
            PlayAction();
            StopAndPlay(SOUND_WALK);
            isAutoPlay = false;
        }
        PlayEmoji(SoldierAvatar.EMOJI_SEE);
    }

    void WalkRight()
    {
        if (actionName != WALK_RIGHT)
        {
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            actionName = WALK_RIGHT;
            PlayAction();
            isAutoPlay = false;
            StopAndPlay(SOUND_WALK);

        }
        PlayEmoji(SoldierAvatar.EMOJI_SEE);
    }

    /// <summary>
    /// Idle on the ground; Down and Stand are also what Update chooses when no controls are held.
    /// </summary>
    void Stand()
    {
        if (actionName != STAND)
        {
            StopAndPlay();
            armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
            actionName = STAND;
            PlayAction();
            isAutoPlay = false;
        }
        PlayEmoji(SoldierAvatar.EMOJI_SEE);
    }

    /// <summary>
    /// Runs once per death (guarded by actionName): it clears the balloon, detaches the emoji
    /// listener so a pending one-shot cannot switch back to "see", plays die, and shows the death
    /// emoji if the armature has one or otherwise hides the emoji slot with display index -1.
    /// </summary>
    public void PlayDieEffect(System.Action complete = null)
    {
        if (armatureComponent && actionName != DIE)
        {
            UpdateBallNum(0);
            emoji.eventDispatcher.RemoveEventListener(EventObject.COMPLETE, onEmojiComplete);
            StopAndPlay(DIE);
            actionName = DIE;
            PlayAction(isFadeIn: false);
            // isEmojiAutoPlay is cleared before the death emoji request, and afterward the death
            // emoji blocks all further requests.
            isEmojiAutoPlay = false;
            if (emoji.animation.HasAnimation(SoldierAvatar.EMOJI_SIWANG))
            {
                PlayEmoji(SoldierAvatar.EMOJI_SIWANG);
            }
            else
            {
                emojiSlot.displayIndex = -1;
            }
            StopEffectTrail();
        }
    }

    public void PlayAddEnergyEffect()
    {
        PlayEffect(EFFECT_ADD_ENERGY);
    }

    /// <summary>
    /// Returns every effect instance to the pool and sets effects to null; any later effect call on
    /// this avatar would dereference null, so this must be the last call.
    /// </summary>
    public void RecycleObject()
    {
        if (effects != null)
        {
            foreach (KeyValuePair<string, GameObject> keyValue in effects)
            {
                SimpleObjectPool.Instance.RecycleObject(keyValue.Value);
            }
            effects.Clear();
        }
        effects = null;
    }


    /// <summary>
    /// Activates the effect and scales it to the avatar's current body scale, since it does not
    /// inherit the avatar's transform scale.
    /// </summary>
    void PlayEffect(GameObject effect)
    {
        effect.SetActive(true);
        effect.transform.localScale = Vector3.one * curScale;
    }

    /// <summary>
    /// Hard stop: emission and existing particles are cleared at once, then the object is hidden.
    /// </summary>
    void StopEffect(GameObject effect)
    {
        ParticleSystem[] particleSystems = effect.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem ps in particleSystems)
        {
            ps.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        }
        effect.SetActive(false);
    }

    /// <summary>
    /// Soft stop: only loop is cleared, so current particles finish and UpdateEffect hides the
    /// object afterward.
    /// </summary>
    void StopLoopEffect(GameObject effect)
    {
        foreach (ParticleSystem ps in effect.GetComponentsInChildren<ParticleSystem>())
        {
            ParticleSystem.MainModule main = ps.main;
            main.loop = false;
        }
    }

    /// <summary>
    /// True if any particle system loops or is playing; an effect with no particle systems counts
    /// as not playing.
    /// </summary>
    bool IsPlayEffect(GameObject effect)
    {
        ParticleSystem[] particleSystems = effect.GetComponentsInChildren<ParticleSystem>();
        bool isPlay = false;
        if (particleSystems.Length > 0)
        {
            for (int i = 0; i < particleSystems.Length; i++)
            {
                ParticleSystem ps = particleSystems[i];
                if (!ps.main.loop)
                    isPlay = ps.isPlaying;
                else
                    isPlay = true;

                if (isPlay)
                    break;
            }
        }
        return isPlay;
    }

    /// <summary>
    /// Does nothing while this component is disabled. A non-looping effect that is still playing is
    /// hidden first so the following activation starts it from an inactive state.
    /// </summary>
    public void PlayEffect(string effectName)
    {
        if (!this.enabled)
        {
            return;
        }
        if (effects.ContainsKey(effectName))
        {
            GameObject effect = effects[effectName];

            if (IsPlayEffect(effect))
            {
                if (!IsloopEffect(effect))
                {
                    effect.SetActive(false);
                }
            }

            PlayEffect(effect);
            // The jump effect is moved to the parent's world position with z -30 each time,
            // overriding the offset set in InitEffects.
            if (effectName == EFFECT_JUMP)
            {
                Vector3 vector3 = transform.parent.position;
                vector3.z = -30;
                effect.transform.position = vector3;
            }

        }
    }

    /// <summary>
    /// True if any particle system has loop set; an empty effect returns false.
    /// </summary>
    bool IsloopEffect(GameObject effect)
    {
        ParticleSystem[] particleSystems = effect.GetComponentsInChildren<ParticleSystem>();
        bool isLoop = false;
        if (particleSystems.Length > 0)
        {
            for (int i = 0; i < particleSystems.Length; i++)
            {
                ParticleSystem ps = particleSystems[i];
                ParticleSystem.MainModule main = ps.main;
                if (main.loop)
                    isLoop = main.loop;

                if (isLoop)
                    break;
            }
        }
        return isLoop;
    }

    /// <summary>
    /// Hard-stops the effect only if it is currently playing; unknown names are ignored.
    /// </summary>
    public void StopEffect(string effectName)
    {

        if (effects.TryGetValue(effectName, out GameObject effect))
        {
            if (IsPlayEffect(effect))
            {
                StopEffect(effect);
            }
        }
    }

    public void StopAddEnergyEffect()
    {
        StopEffect(EFFECT_ADD_ENERGY);
    }

    GameObject trail;

    /// <summary>
    /// Starts halo as an auto-play action with completion tracking; it does nothing before setup or
    /// while halo is already set.
    /// </summary>
    public void PlayHalo()
    {
        if (actionName != HALO)
        {
            if (armatureComponent != null)
            {
                armatureComponent.RemoveEventListener(EventObject.COMPLETE, onActionComplete);
                isAutoPlay = true;
                armatureComponent.AddEventListener(EventObject.COMPLETE, onActionComplete);
                actionName = HALO;
                PlayAction();
            }
        }
    }

    /// <summary>
    /// Releases auto-play for both action and emoji; actionName stays HALO until the next Update
    /// chooses another action.
    /// </summary>
    public void StopHalo()
    {
        if (actionName == HALO)
        {
            isAutoPlay = false;
            isEmojiAutoPlay = false;
            Play(curCtrl);
        }
    }

    public void PlayGetSkillEffect()
    {
        PlayEffect(EFFECT_GET_ICON);
    }

    /// <summary>
    /// Plays the current actionName only if it changed since the last play. Left-up and right-up
    /// map to the left and right animations, and playTimes is passed to either FadeIn or Play, so
    /// FlyGround's 1 plays once.
    /// </summary>
    void PlayAction(bool isFadeIn = true, int playTimes = -1)
    {
        if (isActionNameDirty)
        {
            isActionNameDirty = false;
            string actionName = this.actionName;

            if (actionName == LEFT_UP) { actionName = LEFT; }

            if (actionName == RIGHT_UP) { actionName = RIGHT; }

            if (isFadeIn)
            {
                armatureComponent.animation.FadeIn(actionName, -1, playTimes);
            }
            else
            {
                armatureComponent.animation.Play(actionName, playTimes);
            }
        }
    }

}

// The scene table: what each scene of the build holds (objects, components, inspector values and
// button wiring), as the editor would have saved it. Fields left null are wired by EngineHost.Wire.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DragonBones;
using cn.sharesdk.unity3d;

public static partial class Scenes
{
    /// <summary>
    /// The server list address LoginUI downloads (command line --server).
    /// </summary>
    public static string ServerListUrl = "http://127.0.0.1:8080/gravity.xml";

    public static void Register()
    {
        // Main calls Register before EngineHost.Start("Boot"), so every scene builder must be in
        // the table by then. "Boot" is registered under a literal name; the other scenes use the
        // Global constants.
        EngineHost.RegisterScene("Boot", Boot);
        EngineHost.RegisterScene(Global.SCENE_LOGIN, Login);
        EngineHost.RegisterScene(Global.SCENE_NOVICE, Novice);
        EngineHost.RegisterScene(Global.SCENE_MATCH, Navigator);
        EngineHost.RegisterScene(Global.SCENE_BATTLE, Battle);
        // The prefab builders go into the same host, so the ItemCell and TeamRankItem paths that
        // Battle and the result window pass to Resources.Load are registered before any scene is
        // built.
        RegisterPrefabs();
    }

    /// <summary>
    /// The persistent root. Awake/Start run in this order: WindowManager, LoginIndex (its Start shows the loading
    /// overlay and reads the settings), then SoundController and Global (Global.Start plays the music, whose sound
    /// row is in those settings).
    /// WindowManager and TouchManager keep themselves.
    /// </summary>
    static void Boot()
    {
        // The order of these Root calls is the Awake/Start order described above. WindowManager,
        // LoginIndex and TouchManager are not passed to DontDestroyOnLoad here.
        Root<WindowManager>();
        Root<LoginIndex>();
        // Root returns the component, so .gameObject is needed to keep the whole object across
        // scene loads.
        Object.DontDestroyOnLoad(Root<SoundController>().gameObject);
        Object.DontDestroyOnLoad(Root<Global>().gameObject);
        Object.DontDestroyOnLoad(Root<ServiceUpdate>().gameObject);
        Object.DontDestroyOnLoad(Root<TimerManager>().gameObject);
        // TouchManager gets a "touch" child that carries a ripple ParticleSystem.
        TouchManager touch = Root<TouchManager>();
        touch.touch = Ui("touch", touch.gameObject);
        Add<ParticleSystem>("ripple", touch.touch);
    }

    static void Login()
    {
        // The object is named "LoginUI" after the component, and that name is one of the roots the
        // show command scans.
        LoginUI ui = Root<LoginUI>();
        GameObject root = ui.gameObject;
        // The URL is copied when the scene is built. Main sets ServerListUrl from --server before
        // Register, so the command-line value reaches LoginUI. A later change to the static field
        // does not reach an instance that already exists.
        ui.serverListUrl = ServerListUrl;
        ui.loginUI = Ui("loginUI", root);
        ui.dropDown = Add<Dropdown>("dropDown", ui.loginUI);
        // The caption Text is a child of the dropdown, and a change of selection reaches
        // ui.OnValueChanged.
        ui.dropDown.captionText = Add<Text>("Label", ui.dropDown.gameObject);
        ui.dropDown.onValueChanged.AddListener(ui.OnValueChanged);
        // Btn returns the Button, but LoginUI stores the button's GameObject.
        ui.matchBtn = Btn("matchBtn", ui.loginUI, ui.Login).gameObject;
        ui.board = Ui("board", root);
        ui.boardContent = Add<Text>("boardContent", ui.board);
        // The Quit button is a child of board, so it is only reachable while board is active.
        Btn("Quit", ui.board, ui.Quit);
        ui.point = Ui("point", root);
    }

    static void Novice()
    {
        Guide guide = Root<Guide>();
        GameObject root = guide.gameObject;
        guide.armature = Ui("armature", root);
        guide.armatureComponent = guide.armature.AddComponent<UnityArmatureComponent>();
        guide.text = Ui("text", root);
        // Each click of nextBtn calls StartGuideStep again.
        guide.nextBtn = Btn("nextBtn", root, guide.StartGuideStep).gameObject;
    }

    static void Navigator()
    {
        // Templates go under this inactive root, so they are never active in the hierarchy.
        // Commands.Find therefore returns null for them, and show does not scan them.
        GameObject prefabs = Ui("Prefabs", null, false);
        // The Commands example path "Navigator/main/luandou" resolves through this root to the
        // button created below.
        GameObject root = Ui("Navigator", null);
        NavigatorCtrl nav = root.AddComponent<NavigatorCtrl>();
        root.AddComponent<MainUI>().floattips = Add<FloatTips>("floattips", root);
        nav.main = Ui("main", root);
        // Only main starts active. store, email and detail start hidden for NavigateTo to switch
        // between.
        nav.store = Ui("store", root, false);
        nav.email = Ui("email", root, false);
        nav.detail = Ui("detail", root, false);

        // Home page.
        GameObject main = nav.main;
        MainManager mm = main.AddComponent<MainManager>();
        mm.functionNavigator = nav;
        mm.userName = Add<Text>("userName", main);
        mm.goldQty = Add<Text>("goldQty", main);
        mm.diamondQty = Add<Text>("diamondQty", main);
        mm.headicon = Head("headicon", main);
        // The lambda passes the literal "3" as a string to MatchClick.
        Btn("luandou", main, () => mm.MatchClick("3"));
        Btn("btnStore", main, mm.StoreClick);
        Btn("btnEmail", main, mm.EmailClick);
        Btn("btnDetail", main, mm.Rename);
        Btn("btnSet", main, mm.ClickBtnSet);
        Btn("btnFeedback", main, nav.Feedback);
        Btn("btnRank", main, nav.NotImplemented);
        GameObject reward = Ui("rewardWindow", main, false);
        mm.rewardWindow = reward;
        // The close button hides the reward window first and then starts PlayRewardAnimation.
        Btn("close", reward, () => { reward.SetActive(false); mm.PlayRewardAnimation(); });

        // Share-for-reward panel.
        GameObject share = Ui("sharePanel", root, false);
        // The share panel is a sibling of main under the Navigator root, and it starts inactive.
        ShareInfoCtrl sic = share.AddComponent<ShareInfoCtrl>();
        sic.ssdk = share.AddComponent<ShareSDK>();
        sic.rewardInfo = Add<Text>("rewardInfo", share);
        sic.timeInfo = Add<Text>("timeInfo", share);
        sic.todayRewards = Add<Text>("todayRewards", share);
        Btn("btnShare", share, sic.ShareGame);
        Btn("close", share, () => share.SetActive(false));
        // Two buttons are named "btnShare": one under sharePanel shares the game, and this one
        // under main only opens the panel. Their paths differ, so Find tells them apart.
        Btn("btnShare", main, () => share.SetActive(true));

        // Store page (its scripts are not among the game's sources).
        Btn("back", nav.store, () => nav.NavigateTo("main"));
        Btn("btnBuy", nav.store, nav.NotImplemented);

        // Windows.
        mm.loadingbar = LoadingBar(null);
        MatchTipWindow tip = Add<MatchTipWindow>("matchTipWindow", root, false);
        mm.matchTipWindow = tip.gameObject;
        tip.main = mm;
        tip.timeLab = Add<Text>("timeLab", tip.gameObject);
        tip.container = Ui("container", tip.gameObject).transform;
        // tip.go points at a TeamHead template under the inactive Prefabs root.
        tip.go = Team("TeamHead", prefabs).gameObject;
        Btn("close", tip.gameObject, tip.ClickCloseButton);
        // This setting window is a child of the Navigator root. Battle builds its own copy under
        // BattleUI.
        mm.gameSettingWindow = SettingWindow(root);

        // The rename and head windows and the DetailManager refer to each other. So all three are
        // created first and wired afterwards. The DetailManager is created on nav.detail well
        // before its own fields are filled further down.
        GameRenameWindow rename = Add<GameRenameWindow>("renameWindow", root, false);
        MyHeadWindow myHead = Add<MyHeadWindow>("myHeadWindow", root, false);
        DetailManager dm = nav.detail.AddComponent<DetailManager>();
        mm.renameWindow = rename.gameObject;
        mm.myheadWindow = myHead.gameObject;

        rename.input = Add<InputField>("input", rename.gameObject);
        rename.myHead = myHead;
        rename.detail = dm;
        rename.main = mm;
        Btn("sure", rename.gameObject, rename.SureRename);
        Btn("close", rename.gameObject, rename.ClickCloseBtn);
        Btn("head", rename.gameObject, rename.ClickTeamHeadBtnHandler);

        myHead.scroll = Add<ScrollRect>("scroll", myHead.gameObject);
        myHead.scroll.content = Ui("content", myHead.scroll.gameObject).GetComponent<RectTransform>();
        myHead.headIcon = Head("HeadIcon", prefabs).gameObject;
        // These ids 1 to 4 match the four sprites that Head adds to every HeadIcon.
        myHead.headIds = new List<uint> { 1, 2, 3, 4 };
        myHead.renamePanel = rename;
        myHead.main = mm;
        myHead.detail = dm;
        Btn("close", myHead.gameObject, myHead.Hide);

        // Profile page: team record on the first tab, personal on the second.
        GameObject detail = nav.detail;
        dm.teamhead = Team("teamhead", detail);
        dm.userId = Add<Text>("userId", detail);
        dm.goldQuantity = Add<Text>("goldQuantity", detail);
        dm.diamondQuantity = Add<Text>("diamondQuantity", detail);
        dm.renameWindow = rename.gameObject;
        dm.myHead = myHead.gameObject;
        // selectImg must exist before the Tab calls, because each tab copies dm.selectImg.
        dm.selectImg = Ui("selectImg", detail);
        // Tab appends to these lists, so they are created before the first Tab call.
        dm.toggles = new List<GameObject>();
        dm.panels = new List<GameObject>();
        // The team tab is built first and starts on, so it takes index 0 in toggles and panels.
        // The personal tab takes index 1.
        GameObject team = Tab(dm, "team", true);
        GameObject personal = Tab(dm, "personal", false);
        dm.twin = Add<Text>("twin", team);
        dm.tmvp = Add<Text>("tmvp", team);
        dm.tmaxScore = Add<Text>("tmaxScore", team);
        dm.tmaxKills = Add<Text>("tmaxKills", team);
        dm.tScore = Add<Text>("tScore", team);
        dm.tMatchs = Add<Text>("tMatchs", team);
        dm.tkills = Add<Text>("tkills", team);
        dm.pstar = Add<Text>("pstar", personal);
        dm.pmvp = Add<Text>("pmvp", personal);
        dm.ptKills = Add<Text>("ptKills", personal);
        dm.ptMatchs = Add<Text>("ptMatchs", personal);
        dm.ptMaxKills = Add<Text>("ptMaxKills", personal);
        Btn("btnChangeIcon", detail, dm.ShowChangeIcon);
        Btn("btnChangeName", detail, dm.ShowChangeName);
        Btn("back", detail, () => nav.NavigateTo("main"));

        // Mailbox page.
        EmailManager em = nav.email.AddComponent<EmailManager>();
        em.functionNavigator = nav;
        em.emailContainer = Ui("emailContainer", nav.email);
        em.emailView = Ui("emailView", nav.email, false);
        Btn("close", em.emailView, () => em.emailView.SetActive(false));
        // The EmailItem template under the inactive Prefabs root is made with no action. Its
        // ViewEmail listener can only be added once its EmailItemCtrl exists.
        Button mail = Btn("EmailItem", prefabs, null);
        em.emailItemPrototype = mail.gameObject.AddComponent<EmailItemCtrl>();
        mail.onClick.AddListener(em.emailItemPrototype.ViewEmail);
        Btn("back", nav.email, em.BackNavigationHanlder);
        Btn("btnDeleteRead", nav.email, em.DeleteRead);
        Btn("btnQuickReceive", nav.email, em.QuickReceive);
    }

    static void Battle()
    {
        // Battle is a separate scene, so it builds its own inactive Prefabs root to hold the
        // MapPoint template.
        GameObject prefabs = Ui("Prefabs", null, false);
        // BattleCtrl pools the map that BattleMap.Awake takes, so it comes first.
        Root<BattleCtrl>();
        Root<BattleIndex>();
        // The camera root is named "Main Camera" instead of the type name, and its orthographic
        // size is set to 5.4.
        Root<Camera>("Main Camera").orthographicSize = 5.4f;
        // GameLayer and SceneItems are empty roots made before BattleMap. GameLayer is scanned by
        // show, which prints the parent's local position for each BattlePlayerUI found under it.
        new GameObject("GameLayer");
        new GameObject("SceneItems");
        Root<BattleMap>();

        GameObject root = Ui("BattleUI", null);
        BattleUI ui = root.AddComponent<BattleUI>();
        // NetDelayLabel and the CountDown Text are created by name only and are not assigned to
        // any field here.
        Add<Text>("NetDelayLabel", root);
        Add<Text>("Text", Ui("CountDown", root));
        GameObject score = Ui("score", Ui("Teamscore", root));
        // The team objects are named team1 to team3, so their names are 1-based.
        for (int i = 1; i <= 3; i++)
        {
            TeamScoreUI t = Add<TeamScoreUI>("team" + i, score);
            t.fill = Add<Image>("fill", t.gameObject);
            t.text = Add<Text>("text", t.gameObject);
            t.currentScore = Add<Text>("currentScore", t.gameObject);
            t.totalScore = Add<Text>("totalScore", t.gameObject);
        }
        GameObject info = Ui("info", root);
        // The wifi Image is not stored. BattleUI only gets the three sprites wifi0 to wifi2.
        Add<Image>("wifi", info);
        ui.battery = Add<Image>("battery", info);
        ui.wifis = Sprites("wifi", 3);
        ui.killText = Add<Text>("killText", root);
        ui.deathText = Add<Text>("deathText", root);
        ui.gameSettingWindow = SettingWindow(root);
        Btn("btnSet", root, ui.OpenSettingWindow);

        BattleMiniMapUI map = Add<BattleMiniMapUI>("miniMap", root);
        // The minimap's Image is sized 320 by 120.
        map.gameObject.AddComponent<Image>().rectTransform.sizeDelta = new Vector2(320, 120);
        map.mapPoint = MapPoint(prefabs);
        ui.miniMapUI = map;

        GameObject kill = Ui("killTip", root);
        // The type is written out in full so that Unity's Animation component is the one added.
        kill.AddComponent<UnityEngine.Animation>();
        // Both children are named "name", but their paths differ: killTip/deather/name and
        // killTip/killer/name.
        Add<Text>("name", Ui("deather", kill));
        Add<Text>("name", Ui("killer", kill));
        Add<Text>("desc", Ui("jishabg", kill));
        ui.killTipUI = kill.AddComponent<BattleKillTipUI>();

        BattleGetSkillTipUI skillTip = Add<BattleGetSkillTipUI>("skillTip", root, false);
        skillTip.tip = Add<Text>("tip", skillTip.gameObject);
        ui.getSkillTipUI = skillTip;

        // The revive panel starts inactive. The same instance is given to both BattleUI and
        // Controller.
        BattleReviveUI revive = Add<BattleReviveUI>("revive", root, false);
        revive.killer = Add<Text>("killer", revive.gameObject);
        revive.death = Add<Text>("death", revive.gameObject);
        revive.tps = Add<Text>("tps", revive.gameObject);
        revive.reviveBtn = Btn("reviveBtn", revive.gameObject, revive.Revive);
        ui.reviceUI = revive;

        // Move buttons are pressed and released through Controller (send BattleUI/Controller Up ...);
        // dive and dash release themselves after 1 s, so their buttons press on click.
        Controller ctrl = Add<Controller>("Controller", root);
        // btnFly has no click action, and the move buttons are driven through Controller as noted
        // above. btnDown and btnQuick call Down and Quick on each click.
        ctrl.btnFly = CtrlButton("btnFly", ctrl.gameObject, "flyCD", null);
        ctrl.btnDown = CtrlButton("btnDown", ctrl.gameObject, "downCD", ctrl.Down);
        ctrl.btnQuick = CtrlButton("btnQuick", ctrl.gameObject, "quickCD", ctrl.Quick);
        ctrl.attackGameobj = Ui("attack", ctrl.gameObject);
        ctrl.attackText = Add<Text>("attackText", ctrl.attackGameobj);
        ctrl.reviceUI = revive;

        BattleSkillUI skills = Add<BattleSkillUI>("skills", root);
        skills.controller = ctrl;
        for (int i = 0; i < 3; i++)
        {
            // C# shares the for variable across iterations. If the lambda captured i, all three
            // buttons would call SelectSkill(3) once the loop ends, so each iteration copies it
            // into index.
            int index = i;
            BattleSkillButton b = Btn("skill" + i, skills.gameObject, () => skills.SelectSkill(index)).gameObject.AddComponent<BattleSkillButton>();
            // For i = 1 this loads skill1_0, skill1_1 and skill1_2.
            b.skillIcons = Sprites("skill" + i + "_", 3);
            b.icon = Add<Image>("icon", b.gameObject);
            b.maxSprite = Ui("max", b.gameObject);
            b.upgrade = Ui("upgrade", b.gameObject);
            skills.skillBtns.Add(b);
        }
        ui.skillUI = skills;
        ctrl.skillui = skills;

        // Slots 0 and 1 point at the other two teams (attack), slot 2 at the player's own (gather).
        BattleCommandCtrl commands = Add<BattleCommandCtrl>("commands", root);
        // The command cooldown is set to 5, in whatever unit BattleCommandCtrl reads it.
        commands.cd = 5;
        commands.commands = new List<BattleCommand>();
        SignType[] signs = { SignType.Attack, SignType.Attack, SignType.Toggther };
        for (int i = 0; i < 3; i++)
        {
            // The copy is made for the same capture reason as in the skill loop.
            int index = i;
            Button button = Btn("command" + i, commands.gameObject, () => commands.Command(index));
            BattleCommand c = button.gameObject.AddComponent<BattleCommand>();
            c.button = button;
            // Slots 0 and 1 take Attack, and slot 2 takes Toggther.
            c.signType = signs[i];
            c.icon = Add<Image>("icon", c.gameObject);
            c.cdImage = Add<Image>("cd", c.gameObject);
            commands.commands.Add(c);
        }
        commands.commandTip = Ui("commandTip", commands.gameObject);
        commands.commandTipLabel = Add<Text>("label", commands.commandTip);
        ui.battleCommandCtrl = commands;
        ctrl.commandCtrl = commands;

        // The reward panel starts inactive. Its hides list names the battle controls it is given.
        GameObject rewardGo = Ui("gameReward", root, false);
        GameRewardUI reward = rewardGo.AddComponent<GameRewardUI>();
        reward.container = Ui("container", rewardGo).transform;
        // This ItemCell path is one registered by RegisterPrefabs.
        reward.itemCell = Resources.Load<GameObject>(GlobalModel.PREFAB_ROOT_PATH + "/ItemCell");
        reward.unityAramture = Add<UnityArmatureComponent>("Armature", rewardGo);
        reward.rewardBtn = Btn("rewardBtn", rewardGo, reward.ClickRewardBtn).gameObject;
        reward.hides = new List<GameObject> { ctrl.gameObject, skills.gameObject, commands.gameObject, map.gameObject, revive.gameObject };
        // GameRewardCtrl sits on the same object as GameRewardUI, and the share button under its
        // menu is also handed to GameRewardUI.
        GameRewardCtrl share = rewardGo.AddComponent<GameRewardCtrl>();
        share.ssdk = rewardGo.AddComponent<ShareSDK>();
        share.qrcode = Ui("qrcode", rewardGo, false);
        share.shareMenu = Ui("shareMenu", rewardGo);
        reward.shareBtn = Btn("shareBtn", share.shareMenu, share.ShareGame).gameObject;
        ui.gameRewardUI = reward;
    }

    // A root object named after the component (or name), carrying it.
    static T Root<T>(string name = null) where T : Component
    {
        // Root<BattleMap>() makes a root named "BattleMap". The show command looks roots up by
        // these names, so a rename would hide them from it.
        return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
    }

    // A UI object under parent, or a root when parent is null.
    static GameObject Ui(string name, GameObject parent, bool active = true)
    {
        // A new GameObject starts at the scene root. It is reparented only when a parent is given,
        // with worldPositionStays false so its local transform is kept as set.
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        // The object is activated or deactivated before Add puts its component on it.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
    {
        return Ui(name, parent, active).AddComponent<T>();
    }

    static Button Btn(string name, GameObject parent, UnityAction onClick)
    {
        Button button = Add<Button>(name, parent);
        // Every button gets a ButtonClickEffect. When onClick is null, wiring the button is left
        // to the caller.
        button.gameObject.AddComponent<ButtonClickEffect>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    // Blank sprites prefix0..prefix(n-1) of the "battle" atlas, for inspector lists that code indexes.
    static List<Sprite> Sprites(string prefix, int n)
    {
        List<Sprite> list = new List<Sprite>();
        for (int i = 0; i < n; i++)
        {
            // The names run from prefix0 upward. For example, Sprites("num", 11) loads num0 to
            // num10 from the "battle" atlas.
            list.Add(AssetManager.LoadSprite(prefix + i, "battle"));
        }
        return list;
    }

    // Head icon with the four heads the game offers (ids 1-4, atlas "head").
    static HeadIcon Head(string name, GameObject parent)
    {
        HeadIcon head = Add<HeadIcon>(name, parent);
        head.icon = head.gameObject.AddComponent<Image>();
        for (int id = 1; id <= 4; id++)
        {
            HeadData data = new HeadData();
            data.id = id;
            // The sprites are named touxiang1 to touxiang4, and each one is paired with its id.
            data.sprite = AssetManager.LoadSprite("touxiang" + id, "head");
            head.sprites.Add(data);
        }
        return head;
    }

    static TeamHead Team(string name, GameObject parent)
    {
        TeamHead team = Add<TeamHead>(name, parent);
        team.headIcon = Head("headIcon", team.gameObject);
        team.userName = Add<Text>("userName", team.gameObject);
        return team;
    }

    static GameObject LoadingBar(GameObject parent)
    {
        // The loading bar starts inactive, and its slider runs from 0 to 100.
        LoadingCtrl loading = Add<LoadingCtrl>("loadingbar", parent, false);
        loading.txtProgress = Add<TextMesh>("txtProgress", loading.gameObject);
        loading.txtTips = Add<TextMesh>("txtTips", loading.gameObject);
        loading.slider = Add<Slider>("slider", loading.gameObject);
        loading.slider.maxValue = 100;
        return loading.gameObject;
    }

    static GameObject SettingWindow(GameObject parent)
    {
        GameSettingWindow window = Add<GameSettingWindow>("gameSettingWindow", parent, false);
        window.sound = Add<Toggle>("sound", window.gameObject);
        window.music = Add<Toggle>("music", window.gameObject);
        window.recode = Add<Toggle>("recode", window.gameObject);
        window.saveBtn = Btn("saveBtn", window.gameObject, window.SaveRecodeLog);
        window.recodePanel = Ui("recodePanel", window.gameObject);
        Btn("close", window.gameObject, window.Hide);
        return window.gameObject;
    }

    // A profile tab: toggle "toggle_<name>" showing panel "panel_<name>".
    static GameObject Tab(DetailManager dm, string name, bool on)
    {
        // Only the tab that starts on has its panel active.
        GameObject panel = Ui("panel_" + name, dm.gameObject, on);
        Toggle toggle = Add<Toggle>("toggle_" + name, dm.gameObject);
        DetailGameModeToggle tab = toggle.gameObject.AddComponent<DetailGameModeToggle>();
        tab.selectImg = dm.selectImg;
        tab.tabPanel = panel;
        // isOn is set before the listener is attached, so this first value does not reach
        // tab.OnValueChanged.
        toggle.isOn = on;
        toggle.onValueChanged.AddListener(tab.OnValueChanged);
        dm.toggles.Add(toggle.gameObject);
        dm.panels.Add(panel);
        return panel;
    }

    static GameObject CtrlButton(string name, GameObject parent, string cdKey, UnityAction onClick)
    {
        Button button = Btn(name, parent, onClick);
        CustomButton custom = button.gameObject.AddComponent<CustomButton>();
        // The cdKey names the cooldown, for example "flyCD" for btnFly. The "cd" child Image goes
        // over the button's own Image.
        custom.cdKey = cdKey;
        custom.image = button.gameObject.AddComponent<Image>();
        custom.cdImage = Add<Image>("cd", button.gameObject);
        return button.gameObject;
    }

    // Minimap point template: sprites per team (3) and a command sign per SignType (2).
    static GameObject MapPoint(GameObject parent)
    {
        BattleMapPoint point = Add<BattleMapPoint>("MapPoint", parent);
        point.icon = point.gameObject.AddComponent<Image>();
        point.epoint = Ui("epoint", point.gameObject);
        point.sign = Ui("sign", point.gameObject, false);
        point.signIcon = point.sign.AddComponent<Image>();
        point.mapSign = point.sign.AddComponent<MapSign>();
        point.mapSign.icon = point.signIcon;
        // point.signs and mapSign.signs hold the same list instance, so a change made through one
        // is seen through the other.
        point.mapSign.signs = Sprites("sign", 2);
        point.signs = point.mapSign.signs;
        // The first, other and me lists each load three sprites, for example first0 to first2.
        point.firstSigns = Sprites("first", 3);
        point.otherSigns = Sprites("other", 3);
        point.meSigns = Sprites("me", 3);
        return point.gameObject;
    }
}

// The prefab table: the content of the prefabs whose parts the code looks up (Resources paths), as the
// editor would have saved them. What is left null is wired like any placeholder.
using UnityEngine;
using UnityEngine.UI;
using ColorCoded;
using UIComponent;

public static partial class Scenes
{
    static void RegisterPrefabs()
    {
        EngineHost.RegisterPrefab("Prefabs/PlayerInfo", PlayerInfo);
        EngineHost.RegisterPrefab("Items/Balloon", Balloon);
        EngineHost.RegisterPrefab("Items/" + (uint)RandomItemID.DEATH_EXP, Balloon);
        EngineHost.RegisterPrefab(GlobalModel.PREFAB_ROOT_PATH + "/ItemCell", ItemCell);
        EngineHost.RegisterPrefab(GlobalModel.PREFAB_ROOT_PATH + "/TeamRankItem", RankItem);
        EngineHost.RegisterPrefab(GlobalModel.PREFAB_ROOT_PATH + "/TeamGameOverWindow", TeamGameOver);
    }

    // Overhead UI: name, energy bar (a sprite per team), level and exp, score, "+N" popup, command sign.
    static void PlayerInfo(GameObject root)
    {
        BattlePlayerUI ui = root.AddComponent<BattlePlayerUI>();
        ui.teamsSprite = Sprites("energy", 3);
        ui.NameLabel = Add<Text>("NameLabel", root);
        ui.energyFill = Add<Image>("energyFill", root);
        ui.energyContainer = Ui("energyContainer", root).transform;
        ui.myLevel = Add<Text>("myLevel", root);
        ui.myExp = Add<Image>("myExp", root);
        ui.scoreContainer = Ui("score", root);
        ui.scoreController = ui.scoreContainer.AddComponent<Animator>();
        ui.bn = Number("bn", ui.scoreContainer, 6, true);
        BattleMapSign sign = Add<BattleMapSign>("sign", root);
        sign.sign = Ui("sign", sign.gameObject, false);
        sign.icon = sign.sign.AddComponent<Image>();
        sign.mapSign = sign.sign.AddComponent<MapSign>();
        sign.mapSign.icon = sign.icon;
        sign.signs = sign.mapSign.signs = Sprites("sign", 2);
        sign.netWork = Ui("netWork", sign.gameObject, false);
        ui.sign = sign;
        root.AddComponent<FloatBitmapNumber>().number = Number("addScore", root, 6, false);
    }

    // Digits 0-9 and '+' (10), shown in `slots` images.
    static BitmapNumber Number(string name, GameObject parent, int slots, bool active)
    {
        BitmapNumber number = Add<BitmapNumber>(name, parent, active);
        number.nums = Sprites("num", 11);
        for (int i = 0; i < slots; i++)
        {
            number.curNums.Add(Add<Image>("n" + i, number.gameObject).gameObject);
        }
        return number;
    }

    // A balloon armature with a skin per team (the character's and the one a dead player leaves).
    static void Balloon(GameObject root)
    {
        root.AddComponent<DragonBones.UnityArmatureComponent>();
        BallReplace replace = root.AddComponent<BallReplace>();
        for (int team = 1; team <= 3; team++)
        {
            replace.skins.Add(Ui("skin" + team, root, false));
        }
    }

    static void ItemCell(GameObject root)
    {
        ItemCell cell = root.AddComponent<ItemCell>();
        root.AddComponent<Animator>();
        cell.itemIcon = Add<Image>("itemIcon", root);
        cell.itemName = Add<Text>("itemName", root);
        cell.itemNum = Add<Text>("itemNum", root);
    }

    static void RankItem(GameObject root)
    {
        RankItem(root.AddComponent<TeamRankItem>());
    }

    static TeamRankItem RankItem(TeamRankItem item)
    {
        GameObject go = item.gameObject;
        item.rankColor = go.AddComponent<Image>();
        item.rankImg = Add<Image>("rankImg", go);
        item.headIcon = Head("headIcon", go);
        item.userName = Add<Text>("userName", go);
        item.score = Add<Text>("score", go);
        item.killEnemy = Add<Text>("killEnemy", go);
        item.deathNum = Add<Text>("deathNum", go);
        item.me = Ui("me", go);
        return item;
    }

    // The result window: the rank list (a row per player, the player's own pinned) and two buttons.
    static void TeamGameOver(GameObject root)
    {
        TeamRankListContainer list = Add<TeamRankListContainer>("rankList", root);
        list.scrollRect = Add<ScrollRect>("scroll", list.gameObject);
        list.scrollRect.content = Ui("content", list.scrollRect.gameObject).GetComponent<RectTransform>();
        list.teamitem = Resources.Load<GameObject>(GlobalModel.PREFAB_ROOT_PATH + "/TeamRankItem");
        list.myTeamRankItem = RankItem(Add<TeamRankItem>("myTeamRankItem", list.gameObject));
        Btn("Btn_HomePage", root, null);
        Btn("Btn_GoOn", root, null);
    }
}

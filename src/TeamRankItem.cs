/*
 * One row of the post-battle ranking, filled from a player and their result. It shows the team
 * colour, a rank medal, the name, the head icon, and the score, kills and deaths.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamRankItem : MonoBehaviour
{
    public Image rankColor;
    public Image rankImg;
    public Text userName;
    public Text score;
    public Text killEnemy;
    public Text deathNum;

    public HeadIcon headIcon;
    public GameObject me;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void UpdateTeamInfo(BattlePlayer bp, PRO_GameResult result, bool checkMe = true)
    {
        // The medal shows only for ranks 1, 4, 7 and so on, the first of each group of three. Its
        // sprite is Ranking plus ceil(rank/3), so rank 4 loads Ranking2.
        bool isShowRank = (result.Rank % 3 == 1);
        rankColor.color = GameDictionary.GetColorByTeam(GameData.inst.PopTeamId(bp.team));//阵营颜色
        rankImg.gameObject.SetActive(isShowRank);
        // With checkMe false the sprite is set for any rank, but its visibility still follows
        // isShowRank.
        if(isShowRank || !checkMe)
        rankImg.sprite = AssetManager.LoadSprite("Ranking" + Mathf.CeilToInt(((float)result.Rank) / 3), "rank");
        // The pinned own-row is filled with checkMe false, so it never shows the "me" marker.
        if(checkMe)
        me.SetActive(bp.isMe);
        else
        me.SetActive(false);

        userName.text = bp.userName;
        headIcon.UpdateIcon(bp.userInfo.HeadId);
        score.text = bp.userInfo.Update.Score + "";//积分
        killEnemy.text = bp.userInfo.Update.Kills + "";//击杀
        deathNum.text = bp.userInfo.Update.Deads + "";//死亡

    }
}

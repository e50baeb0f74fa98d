/*
 * Shows three team score panels in battle, and only when the last room type is 3. Awake binds the
 * first three children of "score" to slot positions 1 to 3. UpdateTeamScore then puts the local
 * player's team in slot 1 and the other teams in slots 2 and 3, in team order. TeamScoreCompare
 * sorts panels by score, highest first.
 */
using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;

public class BattleTeamScoreUI : MonoBehaviour
{
    bool isShow = false;
    /// <summary>
    /// Keys are slot positions 1 to 3, not team ids; UpdateTeamScore changes which team each slot
    /// shows.
    /// </summary>
    Dictionary<uint, TeamScoreUI> teamRanks;

    void Awake()
    {
        teamRanks = new Dictionary<uint, TeamScoreUI>();

        UpdateShow();
        Transform bg = transform.FindChild("score");
        for (int i = 0; i < 3; i++)
        {
            Transform child = bg.GetChild(i);
            TeamScoreUI scoreUI = child.gameObject.GetComponent<TeamScoreUI>();
            scoreUI.Rank = (uint)(i + 1);
            scoreUI.Score = 0;
            teamRanks.Add(((uint)i + 1), scoreUI);
        }
    }

    public void UpdateTeamScore(RepeatedField<uint> teamScore)
    {
        // Slot 1 is kept for the local player's team, so the other teams fill slots 2 and 3 in
        // turn.
        uint index = 2;
        // Example: if my team is 2, team 1 goes to slot 2, team 2 to slot 1 and team 3 to slot 3.
        // A team with no entry in teamScore shows 0.
        for (int i = 0; i < teamRanks.Count; i++)
        {
            uint score = 0;
            if (i < teamScore.Count)
            {
                score = teamScore[i];
            }
            BattlePlayer myself = GameData.inst.me;
            // When there is no local player yet, no panel is updated for any team.
            if(myself != null)
            {
                uint myteam = myself.userInfo.Team;
                TeamScoreUI item;
                if (i == myteam - 1)
                {
                    item = teamRanks[1];
                }
                else
                {
                    item = teamRanks[index];
                    index++;
                }

                item.UpdateTeam((uint)i + 1);
                item.Score = score;
            }
        }
    }

    public void UpdateShow()
    {
        if (GameData.inst.lastRoomType == 3u)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }
}

public class TeamScoreCompare : IComparer<TeamScoreUI>
{
    /// <summary>
    /// Returns 1 when x has the lower score, so higher scores sort first.
    /// </summary>
    public int Compare(TeamScoreUI x, TeamScoreUI y)
    {
        // 根据积分降序排序
        var a = x.Score;
        var b = y.Score;
        if (a < b)
        {
            return 1;
        }
        if (a > b)
        {
            return -1;
        }
        return 0;
    }
}

/*
 * Fills the post-battle ranking list. It copies all results and sorts them by Rank, lowest first.
 * It spawns one TeamRankItem row per result under the scroll view's content. When a row belongs to
 * the local player, it also fills the pinned myTeamRankItem.
 */
using DragonBones;
using Server;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TeamRankListContainer : MonoBehaviour
{
    public TeamRankItem myTeamRankItem;
    public GameObject teamitem;
    public ScrollRect scrollRect;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void UpdateRankList(onGameOver results)
    {
        // 按照rank排序
        List<PRO_GameResult> sortedResults = new List<PRO_GameResult>();
        foreach (PRO_GameResult r in results.Results.Values)
        {
            sortedResults.Add(r);
        }

        sortedResults.Sort(new CompareGameResult());

        for (int i = 0; i < sortedResults.Count; i++)
        {
            PRO_GameResult result = sortedResults[i];
            Debug.Log(result);
            // Every result id must resolve to a player, because the player is used below without a
            // null check.
            BattlePlayer player = GameManager.inst.GetPlayer(result.Id);
            GameObject go = Instantiate(teamitem);
            go.transform.SetParent(scrollRect.content);
            // SetParent keeps world scale by default, so the local scale is reset to one.
            go.transform.localScale = Vector3.one;
            go.GetComponent<TeamRankItem>().UpdateTeamInfo(player, result);
            if (player.isMe)
            {
                myTeamRankItem.UpdateTeamInfo(player, result, false);
            }
        }
    }
}

public class CompareGameResult : IComparer<PRO_GameResult>
{
    public int Compare(PRO_GameResult x, PRO_GameResult y)
    {
        // Sorts by Rank, lowest first: rank 2 comes before rank 5 because 2 - 5 is negative.
        return (int)(x.Rank - y.Rank);
    }
}

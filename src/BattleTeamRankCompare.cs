/*
 * Orders players for ranking: higher score first, then more kills, then fewer deaths, then a
 * larger changeFrame. A negative result means a comes first.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleTeamRankCompare : IComparer<BattlePlayer>
{
    public BattleTeamRankCompare()
    {
    }

    public int Compare(BattlePlayer a, BattlePlayer b)
    {
        UInt32 s1 = a.userInfo.Update.Score;
        UInt32 s2 = b.userInfo.Update.Score;
        if (s1 < s2)
        {
            return 1;
        }

        else if (s1 > s2)
        {
            return -1;
        }

        //累计击杀次数(degree)：累计击杀次数越多的玩家排名越靠前

        float deltaKills = (float)a.userInfo.Update.Kills - b.userInfo.Update.Kills;
        // The difference is taken in float from unsigned counts, so it can go negative. With equal
        // scores, 5 kills against 3 gives 2 and returns -1, which ranks a first.
        if (deltaKills < 0)
        {
            return 1;
        }
        else if (deltaKills > 0)
        {
            return -1;
        }

        //累计死亡次数(death)：累计死亡次数越少的玩家排名越靠前
        float deltaDeath = (float)a.userInfo.Update.Deads - b.userInfo.Update.Deads;
        if (deltaDeath < 0)
        {
            return -1;
        }
        else if (deltaDeath > 0)
        {
            return 1;
        }

        float deltaF = (float)a.changeFrame - b.changeFrame;
        if (deltaF < 0)
        {
            return 1;
        }
        else if (deltaF > 0)
        {
            return -1;
        }

        return 0;
    }
}

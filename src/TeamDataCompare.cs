/*
 * Sorts teams by score, highest first; equal scores compare as equal and leave their order to the
 * sort.
 */
using System.Collections;
using System.Collections.Generic;

public class TeamDataCompare : IComparer<TeamData>
{
    public TeamDataCompare()
    {
    }

    public int Compare(TeamData x, TeamData y)
    {
        uint s1 = x.score;
        uint s2 = y.score;
        if (s1 < s2)
        {
            return 1;
        }
        else if (s1 > s2)
        {
            return -1;
        }

        return 0;
    }
}

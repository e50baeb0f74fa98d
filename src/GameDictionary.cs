/*
 * Collects UI constants as static fields: hex color strings, icon resource paths, rank icon names
 * and default team ids. It also has helpers that turn a team id into a name color, a notice color
 * or a team name. Team ids 1, 2 and 3 select the BLUE, GREEN and YELLOW variants of each color
 * group.
 */
using UnityEngine;

public class GameDictionary
{
    //Color
    public static string WHITE = "#f5f4ef";
    public static string RED1 = "#ee3e27";
    public static string BLUE = "#21b3de";
    public static string RED = "#cc6060";
    public static string YELLOW = "#f4ac10";
    public static string BLACK = "#1a2b38";
    public static string GREEN = "#4dca21";
    public static string NAME_YELLOW = "#ffa518";
    public static string NAME_GREEN = "#27a501";
    public static string NAME_BLUE = "#0693ff";
    public static string NOTICE_YELLOW = "#ffdc18";
    public static string NOTICE_GREEN = "#47f112";
    public static string NOTICE_BLUE = "#14d6ff";
    public static string NAME_MY_COLOR = "#fff830";
    public static string NAME_OTHER_COLOR = "#cffaff";

    //Path
    public static string SKILL_ICON_PATH = "icon/skill/";
    public static string RANK_ICON_PATH = "icon/rank/";
    public static string HEAD_ICON_PATH = "icon/head/";
    public static string BATTLE_KILL_ICON = "icon/kill/";

    //icon.json
    public static string[] RANK_ICON_LIST = { "zdjm_32", "zdjm_33", "zdjm_34", "zdjm_35" };
    public static string MY_RANK_ICON_NAME = "zdjm_31";
    public static string OTHER_RANK_ICON_NAME = "zdjm_36";
    /// <summary>
    /// These defaults are team ids in the 1 to 3 range that the helpers below understand.
    /// </summary>
    public static uint DEFAUL_MY_TEAM = 3;
    public static uint DEFAUL_OTHER_TEAM = 1;
    
    /// <summary>
    /// Accepts the '#rrggbb' strings defined above, or any other form that
    /// ColorUtility.TryParseHtmlString accepts. The success flag is not checked.
    /// </summary>
    public static Color GetColor(string color)
    {
        Color c = new Color();
        ColorUtility.TryParseHtmlString(color, out c);
        return c;
    }

    public static Color GetColorByTeam(uint team)
    {
        Color color = Color.white;
        // Any id outside 1 to 3, including 0, keeps Color.white.
        switch (team)
        {
            case 1:
                color = GetColor(NAME_BLUE);
                break;
            case 2:
                color = GetColor(NAME_GREEN);
                break;
            case 3:
                color = GetColor(NAME_YELLOW);
                break;
            default:
                break;
        }
        return color;
    }

    public static Color GetNoticeColorByTeam(uint team)
    {
        Color color = Color.white;
        // Uses the same id mapping as GetColorByTeam but with the NOTICE_ colors. Unknown ids also
        // stay white.
        switch (team)
        {
            case 1:
                color = GetColor(NOTICE_BLUE);
                break;
            case 2:
                color = GetColor(NOTICE_GREEN);
                break;
            case 3:
                color = GetColor(NOTICE_YELLOW);
                break;
            default:
                break;
        }
        return color;
    }

    public static string GetTeamNameByTeam(uint team)
    {
        string teamName;
        switch (team)
        {
            case 1:
                teamName = "蓝队";
                break;
            case 2:
                teamName = "绿队";
                break;
            case 3:
                teamName = "黄队";
                break;
            // Unlike the color helpers, unknown ids fall back to the team 3 name rather than a
            // neutral value.
            default:
                teamName = "黄队";
                break;
        }
        return teamName;
    }
}

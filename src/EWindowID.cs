/// <summary>
/// Windows opened through WindowManager.
/// </summary>
public enum EWindowID
{
    TEAM_GAME_OVER_WINDOW,
    GAME_REWARD,
    CONNECT_LOADING_WINDOW,
    Alert,
}

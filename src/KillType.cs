/// <summary>
/// Kill announcement kinds; the values are the killradio rows' type attribute.
/// </summary>
public enum KillType
{
    KILL_TYPE_FIRST_BLOOD = 1,
    KILL_TYPE_SHUT_DOWN = 2,
    KILL_TYPE_REPEAT = 3,
    KILL_TYPE_NORMAL = 4,
}

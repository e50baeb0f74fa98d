/// <summary>
/// Holds a team's id and score; TeamDataCompare sorts these.
/// </summary>
public class TeamData
{
    public uint id;
    public uint score;
}

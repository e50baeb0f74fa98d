/// <summary>
/// What BattleLoseWindow shows: my rank, score and kills, and who killed me.
/// </summary>
public class BattleLoseData
{
    public uint score;
    public uint killNum;
    public uint rank;
    public string playerName;
}

/// <summary>
/// Team command kinds; sent as an int in the command JSON and used as the index into
/// MapSign.signs.
/// </summary>
public enum SignType
{
    Attack = 0,
    Toggther = 1,
}

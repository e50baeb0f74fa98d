/// <summary>
/// Number formatting helpers.
/// </summary>
public static class NumberUtils
{
    /// <summary>
    /// Pads value with leading zeros to length digits, e.g. (5, 2) gives "05"; longer values are kept whole.
    /// </summary>
    public static string getCompletionNumber(int value, int length)
    {
        return value.ToString().PadLeft(length, '0');
    }
}

namespace NowhereProphet.AssetPrototypes
{
    /// <summary>
    /// A buff asset. Buffs on the board refer to it and are matched by reference.
    /// </summary>
    public class Buff
    {
    }
}

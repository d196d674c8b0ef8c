namespace NowhereProphet.AssetPrototypes
{
    /// <summary>
    /// A card asset. Board cards and followers refer to it and are matched by reference.
    /// </summary>
    public class Card
    {
    }
}

namespace NowhereProphet.AssetPrototypes.Effects
{
    /// <summary>
    /// Base of the effect assets, conditions among them.
    /// </summary>
    public abstract class Effect
    {
    }
}

namespace NowhereProphet.AssetPrototypes
{
    /// <summary>
    /// What a board card or buff keeps of the asset it was made from.
    /// </summary>
    public class AssetLink<T> where T : class
    {
        public T Asset { get; }

        public AssetLink(T asset)
        {
            Asset = asset;
        }
    }
}

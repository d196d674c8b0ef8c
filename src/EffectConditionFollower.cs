namespace NowhereProphet.AssetPrototypes.Effects
{
    /// <summary>
    /// Holds the follower selectors that the follower conditions share.
    /// </summary>
    public static class EffectConditionFollower
    {
        public enum TargetSelection
        {
            LastActor,
            Source,
            Target,
            LastTarget,
            FriendlyFollowers,
            EnemyFollowers
        }
    }
}

namespace NowhereProphet.AssetPrototypes.Effects
{
    /// <summary>
    /// Holds the leader selectors that the leader conditions share.
    /// </summary>
    public static class EffectConditionLeader
    {
        public enum TargetSelection
        {
            SelfOwner,
            SelfOwnerOpponent,
            ActiveLeader,
            LastActorOwner,
            LastTargetOwner,
            TargetOwner,
            LastActor,
            LastTarget,
            LastOwner
        }
    }
}

using NowhereProphet.Conflict;

namespace NowhereProphet.AssetPrototypes.Effects
{
    /// <summary>
    /// Base of the conditions that look at the token an effect comes from or goes to.
    /// </summary>
    public abstract class EffectConditionOwnerAffected : EffectCondition
    {
        protected BoardToken GetSourceToken(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            return source.GetBoardToken();
        }

        protected BoardToken GetTargetToken(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            return target;
        }
    }
}

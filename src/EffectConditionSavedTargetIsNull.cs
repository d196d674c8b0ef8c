/*
 * Passes when no effect target is currently saved in the conflict data; it reads no token, owner
 * or change set.
 */
using NowhereProphet.Conflict;
using UnityEngine;

namespace NowhereProphet.AssetPrototypes.Effects
{
    public class EffectConditionSavedTargetIsNull : EffectCondition
    {
        protected override bool OnCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            return (data.savedEffectTarget == null);
        }
    }
}

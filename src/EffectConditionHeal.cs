/*
 * Passes when the last change set's target is a follower and lastChangedDelta is positive. No
 * change set, or a target that is not a follower, fails.
 */
using NowhereProphet.Conflict;
using UnityEngine;

namespace NowhereProphet.AssetPrototypes.Effects
{
    public class EffectConditionHeal : EffectCondition
    {
        protected override bool OnCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            var lastHealedFol = data.LastChangeSet?.lastTarget as BoardFollower;
            if (lastHealedFol == null)
            {
                return false;
            }

            return data.LastChangeSet.lastChangedDelta.Value > 0;
        }
    }
}

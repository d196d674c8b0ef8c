/*
 * Passes when a chosen follower is no longer alive. The follower comes from the last change set,
 * the effect source's token or the given target, picked by compareFollower. A missing change set,
 * or a token that is not a follower, fails the check.
 */
using NowhereProphet.Conflict;
using UnityEngine;

namespace NowhereProphet.AssetPrototypes.Effects
{
    public class EffectConditionFollowerDead : EffectCondition
    {
        public EffectConditionFollower.TargetSelection compareFollower = EffectConditionFollower.TargetSelection.Target;

        protected override bool OnCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            // This check runs even for the Source and Target selectors, so before any change set
            // exists this condition is always false.
            if (data.LastChangeSet == null)
            {
                return false;
            }

            var follower = GetFollower(data, owner, source, target, compareFollower);
            if (follower != null)
            {
                return !follower.IsAlive();
            }

            return false;
        }

        /// <summary>
        /// Each case casts with as, so a leader or any other non-follower token comes back null.
        /// </summary>
        BoardFollower GetFollower(ConflictData data, Leader owner, IEffectSource source, BoardToken target, EffectConditionFollower.TargetSelection selector)
        {
            switch (selector)
            {
                case EffectConditionFollower.TargetSelection.LastActor:
                    return data.LastChangeSet.lastActor as BoardFollower;

                case EffectConditionFollower.TargetSelection.Source:
                    return source.GetBoardToken() as BoardFollower;

                case EffectConditionFollower.TargetSelection.Target:
                    return target as BoardFollower;

                case EffectConditionFollower.TargetSelection.LastTarget:
                    return data.LastChangeSet.lastTarget as BoardFollower;

                default:
                    throw new System.NotImplementedException();
            }
        }
    }
}

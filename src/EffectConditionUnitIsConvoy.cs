/*
 * Passes when a chosen follower has a non-negative followerUID. The follower is selected by
 * targetSelection, which defaults to the last actor. It comes from the effect source's token, the
 * target, or the last change set's actor or target. A token that is not a follower, or no change
 * set yet, fails the check.
 */
using NowhereProphet.Conflict;
using System.Collections.Generic;
using UnityEngine;

namespace NowhereProphet.AssetPrototypes.Effects
{
    public class EffectConditionUnitIsConvoy : EffectCondition
    {
        public EffectConditionFollower.TargetSelection targetSelection = EffectConditionFollower.TargetSelection.LastActor; 

        /// <summary>
        /// The source is resolved to its board token before the selection is applied.
        /// </summary>
        protected override bool OnCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            var follower = GetFollower(data, targetSelection, source.GetBoardToken(), target);
            if (follower == null)
            {
                return false;
            }

            // A followerUID below 0 fails, so only followers with an id of 0 or more pass.
            return (follower.followerUID >= 0);
        }

        /// <summary>
        /// Each returning case casts with as, so a leader or other token type yields null.
        /// </summary>
        BoardFollower GetFollower(ConflictData data, EffectConditionFollower.TargetSelection targetType, BoardToken source, BoardToken target)
        {
            switch (targetType)
            {
                case EffectConditionFollower.TargetSelection.Source:
                    return source as BoardFollower;

                case EffectConditionFollower.TargetSelection.Target:
                    return target as BoardFollower;

                case EffectConditionFollower.TargetSelection.LastActor:
                    // Without a change set, this case falls through to null.
                    if (data.LastChangeSet != null)
                    {
                        return data.LastChangeSet.lastActor as BoardFollower;
                    }
                    break;

                case EffectConditionFollower.TargetSelection.LastTarget:
                    if (data.LastChangeSet != null)
                    {
                        return data.LastChangeSet.lastTarget as BoardFollower;
                    }
                    break;

                case EffectConditionFollower.TargetSelection.FriendlyFollowers:
                case EffectConditionFollower.TargetSelection.EnemyFollowers:
                    throw new System.NotImplementedException();
            }

            return null;
        }

        List<BoardFollower> GetList(BoardFollower item)
        {
            List<BoardFollower> result = new List<BoardFollower>();
            if (item != null)
            {
                result.Add(item);
            }
            return result;
        }
    }
}

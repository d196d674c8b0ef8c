/*
 * Tests whether a chosen leader is not refreshed, or is refreshed when isExhausted is false.
 * GetLeader maps the selection to a leader in one of three ways: directly, as the leader of a
 * token's side, or as the last change set's actor, target or owner. Finding no leader fails the
 * check.
 */
using NowhereProphet.Conflict;
using UnityEngine;

namespace NowhereProphet.AssetPrototypes.Effects
{
    public class EffectConditionLeaderExhausted : EffectCondition
    {
        public EffectConditionLeader.TargetSelection targetSelection;

        /// <summary>
        /// Set to false to require a refreshed leader instead.
        /// </summary>
        public bool isExhausted = true;

        protected override bool OnCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            var leaderOwner = GetLeader(data, targetSelection, owner, target);
            if (leaderOwner == null)
            {
                return false;
            }

            // With isExhausted true this passes only when isRefreshed is false; with isExhausted
            // false, only when it is true.
            return (leaderOwner.isRefreshed != isExhausted);
        }

        Leader GetLeader(ConflictData data, EffectConditionLeader.TargetSelection targetType, Leader owner, BoardToken target)
        {
            switch (targetType)
            {
                case EffectConditionLeader.TargetSelection.SelfOwner:
                    return owner;

                case EffectConditionLeader.TargetSelection.SelfOwnerOpponent:
                    return data.GetOpponent(owner.ownerSide);

                case EffectConditionLeader.TargetSelection.ActiveLeader:
                    return data.GetActiveLeader();

                // The Owner selectors look up the leader of the token's side. LastActor and
                // LastTarget only yield a leader when that token is itself a Leader.
                case EffectConditionLeader.TargetSelection.LastActorOwner:
                    if (data.LastChangeSet?.lastActor != null)
                    {
                        return data.GetLeader(data.LastChangeSet.lastActor.ownerSide);
                    }
                    break;

                case EffectConditionLeader.TargetSelection.LastTargetOwner:
                    if (data.LastChangeSet?.lastTarget != null)
                    {
                        return data.GetLeader(data.LastChangeSet.lastTarget.ownerSide);
                    }
                    break;

                case EffectConditionLeader.TargetSelection.TargetOwner:
                    if (target != null)
                    {
                        return data.GetLeader(target.ownerSide);
                    }
                    break;

                case EffectConditionLeader.TargetSelection.LastActor:
                    return data.LastChangeSet?.lastActor as Leader;

                case EffectConditionLeader.TargetSelection.LastTarget:
                    return data.LastChangeSet?.lastTarget as Leader;

                // Unlike the other cases, lastOwner is returned as stored, with no side lookup or
                // cast.
                case EffectConditionLeader.TargetSelection.LastOwner:
                    return data.LastChangeSet?.lastOwner;
            }

            return null;
        }
    }
}

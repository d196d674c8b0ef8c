/*
 * Passes when a chosen token carries one of the listed buffs, or when its side has a follower of
 * one of the listed cards. GetTarget resolves the token, and OnCheck scans the token's buffs first
 * if it is buffable. It then scans every follower on the token's side. The first match returns
 * true, and no token fails the check.
 */
using NowhereProphet.Conflict;
using UnityEngine;

namespace NowhereProphet.AssetPrototypes.Effects
{
    public class EffectConditionUnitOrBuffExists : EffectCondition
    {
        public EffectConditionLeader.TargetSelection targetSelection;
        /// <summary>
        /// Matched by reference against each follower's card.
        /// </summary>
        public CardFollower[] unitsExisting;
        /// <summary>
        /// Matched against each buff's buffLink.Asset.
        /// </summary>
        public Buff[] buffsExisting;

        protected override bool OnCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            var token = GetTarget(data, targetSelection, owner, target);
            if (token == null)
            {
                return false;
            }

            var buffable = token as IBoardTokenBuffable;
            // Tokens that do not implement IBoardTokenBuffable skip the buff scan but still get
            // the follower scan.
            if (buffable != null)
            {
                var buffs = buffable.GetBuffs();
                for (int i = 0; i < buffs.Count; i++)
                {
                    for (int e = 0; e < buffsExisting.Length; e++)
                    {
                        if (buffs[i].buffLink.Asset == buffsExisting[e])
                        {
                            return true;
                        }
                    }
                }
            }

            var followers = data.GetAllFollowers();
            for (int i = 0; i < followers.Count; i++)
            {
                // The side check uses the token's ownerSide, so the token need not be a follower
                // itself; a leader selection scans the followers on that leader's side.
                if (followers[i].ownerSide == token.ownerSide)
                {
                    for (int e = 0; e < unitsExisting.Length; e++)
                    {
                        if (followers[i].card == unitsExisting[e])
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Owner selectors return the leader of a token's side. LastActor and LastTarget return the
        /// token itself whatever its type, so a follower's buffs are read directly.
        /// </summary>
        BoardToken GetTarget(ConflictData data, EffectConditionLeader.TargetSelection targetType, Leader owner, BoardToken target)
        {
            switch (targetType)
            {
                case EffectConditionLeader.TargetSelection.SelfOwner:
                    return owner;

                case EffectConditionLeader.TargetSelection.SelfOwnerOpponent:
                    return data.GetOpponent(owner.ownerSide);

                case EffectConditionLeader.TargetSelection.ActiveLeader:
                    return data.GetActiveLeader();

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
                    return data.LastChangeSet?.lastActor;

                case EffectConditionLeader.TargetSelection.LastTarget:
                    return data.LastChangeSet?.lastTarget;

                case EffectConditionLeader.TargetSelection.LastOwner:
                    // The ?. yields null when no change set exists, which fails the check.
                    return data.LastChangeSet?.lastOwner;
            }

            return null;
        }
    }
}

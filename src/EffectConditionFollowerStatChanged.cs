/*
 * Checks whether a follower's attack or max health differs from its card's base values in the
 * chosen way. OnCheck picks the follower from the last change set or the source token. It then
 * applies MeetsCheck to each stat whose flag is set, and every enabled check must pass.
 */
using NowhereProphet.Conflict;
using UnityEngine;

namespace NowhereProphet.AssetPrototypes.Effects
{
    public class EffectConditionFollowerStatChanged : EffectCondition
    {
        public enum CheckFollower
        {
            LastActor,
            SourceToken,
            LastTarget
        }

        public enum ChangeType
        {
            Unchanged,
            Changed,
            Reduced,
            Increased
        }

        public CheckFollower checkFollower;
        /// <summary>
        /// When false, attackChange is ignored; isHealthChanged and healthChange work the same way.
        /// </summary>
        public bool isAttackChanged;
        public ChangeType attackChange;
        public bool isHealthChanged;
        public ChangeType healthChange;

        protected override bool OnCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            if (data.LastChangeSet == null)
            {
                return false;
            }

            var follower = GetFollower(data, owner, source, target, checkFollower);
            // A leader or other non-follower token casts to null and fails here.
            if (follower == null)
            {
                return false;
            } 

            if (isAttackChanged && !MeetsCheck(follower.boardCard.GetBaseAttack(), follower.Attack, attackChange))
            {
                return false;
            }

            // MaxHealth, not current health, is compared against the card's base health.
            if (isHealthChanged && !MeetsCheck(follower.boardCard.GetBaseHealth(), follower.MaxHealth, healthChange))
            {
                return false;
            }

            // Reached when every enabled stat check passed, or when neither flag is set.
            return true;
        }

        BoardFollower GetFollower(ConflictData data, Leader owner, IEffectSource source, BoardToken target, CheckFollower selector)
        {
            switch (selector)
            {
                case CheckFollower.LastActor:
                    return data.LastChangeSet.lastActor as BoardFollower;

                case CheckFollower.LastTarget:
                    return data.LastChangeSet.lastTarget as BoardFollower;

                case CheckFollower.SourceToken:
                    return source.GetBoardToken() as BoardFollower;
            }

            return null;
        }

        /// <summary>
        /// Compares the current stat to the base. With base attack 2 and current attack 3, Changed
        /// and Increased pass, while Unchanged and Reduced fail.
        /// </summary>
        public bool MeetsCheck(int baseStat, int nowStat, ChangeType checkType)
        {
            switch (checkType)
            {
                case ChangeType.Unchanged:
                    return (nowStat == baseStat);

                case ChangeType.Changed:
                    return (nowStat != baseStat);

                case ChangeType.Reduced:
                    return (nowStat < baseStat);

                case ChangeType.Increased:
                    return (nowStat > baseStat);
            }

            return false;
        }
    }
}

/*
 * Passes when the chosen token belongs to side 0. useSource picks between the base class's source
 * and target lookups, and a null token fails.
 */
using NowhereProphet.Conflict;
using UnityEngine;

namespace NowhereProphet.AssetPrototypes.Effects
{
    public class EffectConditionOwnerIsPlayer : EffectConditionOwnerAffected
    {
        /// <summary>
        /// Defaults to the source token.
        /// </summary>
        public bool useSource = true;

        protected override bool OnCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            var tokenToCheck = GetTokenToCheck(data, owner, source, target);
            if (tokenToCheck == null)
            {
                return false;
            }

            // Only ownerSide 0 passes, so every other side value fails.
            return (tokenToCheck.ownerSide == 0);
        }

        BoardToken GetTokenToCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            if (useSource)
            {
                return GetSourceToken(data, owner, source, target);
            }

            return GetTargetToken(data, owner, source, target);
        }
    }
}

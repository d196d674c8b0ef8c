/*
 * Base for effect conditions: CheckCondition runs the subclass's OnCheck once and flips its result
 * when invert is set.
 */
using NowhereProphet.Conflict;
using UnityEngine;

namespace NowhereProphet.AssetPrototypes.Effects
{
    public abstract class EffectCondition : Effect
    {
        public bool invert;

        public bool CheckCondition(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            return (invert ? !OnCheck(data, owner, source, target) : OnCheck(data, owner, source, target));
        }

        /// <summary>
        /// The default passes, so a subclass that does not override OnCheck is true, or false when
        /// inverted.
        /// </summary>
        protected virtual bool OnCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            return true;
        }
    }
}

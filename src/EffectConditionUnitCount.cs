/*
 * Counts followers of the chosen unit type across all sides, on the source's side or on the
 * target's side. It then compares that count against numFollowers with checkType.
 */
using NowhereProphet.Conflict;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace NowhereProphet.AssetPrototypes.Effects
{
    public class EffectConditionUnitCount : EffectCondition
    {
        public enum SideSelection
        {
            AllFollowers,
            SourceSide,
            TargetSide
        }

        public SideSelection sideSelection;
        public int numFollowers;

        /// <summary>
        /// Keeps values saved under the old field name checkTypeAttack when assets are loaded.
        /// </summary>
        [FormerlySerializedAs ("checkTypeAttack")]
        public CompareMethod checkType = CompareMethod.GreaterThan;

        /// <summary>
        /// A flags field; each follower is tested with IsUnitType against the whole mask.
        /// </summary>
        [EnumFlags]
        public UnitType unitType = UnitType.Followers;

        protected override bool OnCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            // The effect source's board token is resolved here even for AllFollowers, before the
            // side is chosen.
            var followers = GetFollowers(data, sideSelection, source.GetBoardToken(), target);
            if (followers == null)
            {
                return false;
            }

            int numValids = 0;
            for (int i = 0; i < followers.Count; i++)
            {
                if (followers[i].IsUnitType(unitType))
                {
                    numValids++;
                }
            }

            // Example: 3 matching followers, numFollowers 2 and the default GreaterThan compare 3
            // against 2.
            return CompareHelper.Compare(numValids, numFollowers, checkType);
        }

        List<BoardFollower> GetFollowers(ConflictData data, SideSelection sideSelection, BoardToken source, BoardToken target)
        {
            switch (sideSelection)
            {
                case SideSelection.AllFollowers:
                    return data.GetAllFollowers();

                case SideSelection.SourceSide:
                    return data.GetAllFollowersByOwner(source.ownerSide);

                case SideSelection.TargetSide:
                    return data.GetAllFollowersByOwner(target.ownerSide);
            }

            return null;
        }
    }
}

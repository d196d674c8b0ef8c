/*
 * Tests where a follower stands on the board. OnCheck first picks the checked follower from the
 * last change set or the source token. For IsNeighborTo it also picks a second follower through
 * compareFollower. DoCheck then runs the test chosen by posCheck on their Pos. A missing follower,
 * or no change set yet, makes the check fail.
 */
using NowhereProphet.Conflict;
using UnityEngine;

namespace NowhereProphet.AssetPrototypes.Effects
{
    public class EffectConditionFollowerPosition : EffectCondition
    {
        public enum CheckFollower
        {
            LastActor,
            SourceToken,
            LastTarget
        }

        public enum PositionCheck
        {
            IsNeighborTo,
            IsInFirstCol,
            IsInSecondCol,
            IsInLastCol,
            IsOnBoard
        }

        public CheckFollower checkFollower;
        public PositionCheck posCheck;
        /// <summary>
        /// Only read for IsNeighborTo; it defaults to the effect source's token.
        /// </summary>
        public CheckFollower compareFollower = CheckFollower.SourceToken;

        protected override bool OnCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            if (data.LastChangeSet == null)
            {
                return false;
            }

            // Only IsNeighborTo compares two followers; the other checks pass null as folB, which
            // DoCheck does not read for them.
            if (NeedFolB())
            {
                var folA = GetFollower(data, owner, source, target, checkFollower);
                var folB = GetFollower(data, owner, source, target, compareFollower);
                if (folA != null && folB != null)
                {
                    return DoCheck(data, folA, folB);
                }
            }
            else
            {
                var folA = GetFollower(data, owner, source, target, checkFollower);
                if (folA != null)
                {
                    return DoCheck(data, folA, null);
                }
            }

            return false;
        }

        /// <summary>
        /// Casting with as turns a leader or other non-follower token into null, which OnCheck
        /// treats as a failed check.
        /// </summary>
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
        /// Tells OnCheck whether compareFollower must be resolved at all.
        /// </summary>
        bool NeedFolB()
        {
            switch (posCheck)
            {
                case PositionCheck.IsNeighborTo:
                    return true;
            }

            return false;
        }

        bool DoCheck(ConflictData data, BoardFollower folA, BoardFollower folB)
        {
            switch (posCheck)
            {
                case PositionCheck.IsNeighborTo:
                    return IsNeighbor(data, folA, folB);

                case PositionCheck.IsInFirstCol:
                    return IsInCol(data, folA, 0);

                case PositionCheck.IsInSecondCol:
                    return IsInCol(data, folA, 1);

                case PositionCheck.IsInLastCol:
                    // The last column depends on the grid of folA's side: a grid of Width 4 gives
                    // column 3.
                    return IsInCol(data, folA, data.GetGrid(folA.ownerSide).Width - 1);

                case PositionCheck.IsOnBoard:
                    // This requires both a non-negative side and membership in the current
                    // follower list.
                    return (folA.Pos.side >= 0 && data.GetAllFollowers().Contains(folA));
            }

            return false;
        }

        /// <summary>
        /// Only orthogonal neighbours on the same side count. From (2,1), the tiles (1,1), (3,1),
        /// (2,0) and (2,2) pass. Diagonals such as (3,2) do not, and the same tile fails both
        /// branches.
        /// </summary>
        bool IsNeighbor(ConflictData data, BoardFollower folA, BoardToken folB)
        {
            if (folA.Pos.side != folB.Pos.side)
            {
                return false;
            }

            if (folA.Pos.y == folB.Pos.y)
            {
                if (folA.Pos.x + 1 == folB.Pos.x)
                {
                    return true;
                }
                if (folA.Pos.x - 1 == folB.Pos.x)
                {
                    return true;
                }
            }
            else if (folA.Pos.x == folB.Pos.x)
            {
                if (folA.Pos.y + 1 == folB.Pos.y)
                {
                    return true;
                }
                if (folA.Pos.y - 1 == folB.Pos.y)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only x is compared, so the row and the side are ignored.
        /// </summary>
        bool IsInCol(ConflictData data, BoardFollower folA, int posX)
        {
            return (folA.Pos.x == posX);
        }
    }
}

/*
 * Compares the current turn or round number, counted from 1, against targetTurn using
 * compareMethod.
 */
using NowhereProphet.Conflict;
using UnityEngine;

namespace NowhereProphet.AssetPrototypes.Effects
{
    public class EffectConditionTurnsTaken : EffectCondition
    {
        [Tooltip("We start in Turn 1 and go up from there")]
        public int targetTurn;
        [Tooltip("Rounds are after both sided have acted once")]
        public bool useRounds = true;
        public CompareMethod compareMethod = CompareMethod.GreaterOrEqualTo;

        protected override bool OnCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            int currTurn;
            if (useRounds)
            {
                // Integer division pairs turns into rounds: TurnsTaken 3 gives round 2, while turn
                // counting gives 4.
                currTurn = 1 + (data.TurnsTaken / 2);
            }
            else
            {
                currTurn = 1 + data.TurnsTaken;
            }

            return CompareHelper.Compare(currTurn, targetTurn, compareMethod);
        }
    }
}

/*
 * Passes when a chosen token's card asset is one of compareCards. GetSourceCard picks the token
 * from the selected target, the last change set or the saved effect target. OnCheck reads the card
 * from a follower's boardCard or from a board card directly, and TargetIsCard matches it against
 * the list.
 */
using NowhereProphet.Conflict;
using UnityEngine;

namespace NowhereProphet.AssetPrototypes.Effects
{
    public class EffectConditionIsCard : EffectCondition
    {
        public enum SourceCard
        {
            SelectedTarget,
            LastActor,
            LastCard,
            LastTarget,
            SavedTarget
        }

        public SourceCard sourceCard;
        public Card[] compareCards;

        protected override bool OnCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            var sourceCard = GetSourceCard(data, owner, source, target);
            if (sourceCard == null)
            {
                return false;
            }

            // Follower is tried before BoardCard; any other token type, such as a leader, fails
            // the check.
            var fol = sourceCard as BoardFollower;
            if (fol != null)
            {
                return TargetIsCard(fol.boardCard);
            }

            var boardCard = sourceCard as BoardCard;
            if (boardCard != null)
            {
                return TargetIsCard(boardCard);
            }
            
            return false;
        }

        BoardToken GetSourceCard(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            switch (sourceCard)
            {
                case SourceCard.SelectedTarget:
                    return target;

                case SourceCard.LastActor:
                    // The ?. makes these return null when no change set exists, which fails the
                    // check.
                    return data.LastChangeSet?.lastActor;

                case SourceCard.LastCard:
                    return data.LastChangeSet?.lastCard;

                case SourceCard.LastTarget:
                    return data.LastChangeSet?.lastTarget;

                case SourceCard.SavedTarget:
                    return data.savedEffectTarget;
            }

            return null;
        }

        /// <summary>
        /// Stops at the first match; an empty compareCards always gives false.
        /// </summary>
        bool TargetIsCard(BoardCard card)
        {
            for (int i = 0; i < compareCards.Length; i++)
            {
                if (card.cardLink.Asset == compareCards[i])
                {
                    return true;
                }
            }

            return false;
        }
    }
}

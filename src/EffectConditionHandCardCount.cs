/*
 * Compares the number of cards in a side's hand against a count. OnCheck resolves a side through
 * GetOwnerSide and can swap to the opposing side. It sums the hand cards of the Convoy deck, the
 * Leader deck or both. GetNumTargetCards gives the comparison value: the combined maxHandSize for
 * IsFull, and cardCount otherwise.
 */
using NowhereProphet.Conflict;
using UnityEngine;

namespace NowhereProphet.AssetPrototypes.Effects
{
    public class EffectConditionHandCardCount : EffectCondition
    {
        public enum TargetSelection
        {
            SelfSide,
            ActiveSide,
            TargetSide,
            LastActorSide,
            LastTargetSide
        }

        public enum HandState
        {
            IsFull,
            HasMinCards,
            HasMaxCards,
            HasNumCards
        }

        public TargetSelection targetSelection;
        public bool useOpponentSide;

        /// <summary>
        /// Both adds the Convoy and Leader hands together; any other value reads that single deck.
        /// </summary>
        public DeckType targetHand = DeckType.Both;
        public HandState handState;
        /// <summary>
        /// Ignored when handState is IsFull.
        /// </summary>
        public int cardCount;

        protected override bool OnCheck(ConflictData data, Leader owner, IEffectSource source, BoardToken target)
        {
            var ownerSide = GetOwnerSide(data, targetSelection, owner, target);
            // A side of -1 means no token was found for a LastActor or LastTarget selection.
            if (ownerSide < 0)
            {
                return false;
            }

            // The swap happens after the side is resolved, so SelfSide with useOpponentSide reads
            // the opponent's hand.
            if (useOpponentSide)
            {
                ownerSide = data.GetOpposingSide(ownerSide);
            }

            int totalHandCards;
            int numHandCards;
            if (targetHand == DeckType.Both)
            {
                var conv = data.GetDeck(DeckType.Convoy, ownerSide);
                var lead = data.GetDeck(DeckType.Leader, ownerSide);
                totalHandCards = conv.handCards.Count + lead.handCards.Count;
                numHandCards = GetNumTargetCards(conv, lead);
            }
            else
            {
                var deck = data.GetDeck(targetHand, ownerSide);
                totalHandCards = deck.handCards.Count;
                numHandCards = GetNumTargetCards(deck);
            }

            // HasMaxCards and HasMinCards treat the value as an inclusive bound; IsFull and
            // HasNumCards need an exact match. Example: with Both, 3 convoy and 2 leader cards
            // make 5. HasMinCards with cardCount 5 passes. IsFull with hand limits 5 and 5 needs
            // 10, so it fails.
            if (handState == HandState.HasMaxCards)
            {
                return (totalHandCards <= numHandCards);
            }
            else if (handState == HandState.HasMinCards)
            {
                return (totalHandCards >= numHandCards);
            }

            return (totalHandCards == numHandCards);
        }

        int GetOwnerSide(ConflictData data, TargetSelection targetType, Leader owner, BoardToken target)
        {
            switch (targetType)
            {
                case TargetSelection.SelfSide:
                    return owner.ownerSide;

                case TargetSelection.ActiveSide:
                    return data.GetActiveSide();

                case TargetSelection.TargetSide:
                    return target.ownerSide;

                // LastChangeSet is null until something has happened, so these selectors then
                // find no token.
                case TargetSelection.LastActorSide:
                    if (data.LastChangeSet?.lastActor != null)
                    {
                        return data.LastChangeSet.lastActor.ownerSide;
                    }
                    break;

                case TargetSelection.LastTargetSide:
                    if (data.LastChangeSet?.lastTarget != null)
                    {
                        return data.LastChangeSet.lastTarget.ownerSide;
                    }
                    break;
            }

            return -1;
        }

        /// <summary>
        /// Sums maxHandSize over every deck passed in, so with Both the limit is the two limits
        /// added together.
        /// </summary>
        int GetNumTargetCards(params CardDeck[] deck)
        {
            switch (handState)
            {
                case HandState.IsFull:
                    int maxCards = 0;
                    for (int i = 0; i < deck.Length; i++)
                    {
                        maxCards += deck[i].maxHandSize;
                    }
                    return maxCards;
            }

            return cardCount;
        }
    }
}

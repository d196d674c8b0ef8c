using System.Collections.Generic;

namespace NowhereProphet.Conflict
{
    public enum DeckType
    {
        Convoy,
        Leader,
        Both
    }

    /// <summary>
    /// One deck of a side, with the cards drawn into its hand.
    /// </summary>
    public class CardDeck
    {
        public List<BoardCard> handCards = new List<BoardCard>();
        public int maxHandSize;
    }
}

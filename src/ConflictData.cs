using System;
using System.Collections.Generic;

namespace NowhereProphet.Conflict
{
    /// <summary>
    /// The state of the current conflict between side 0, the player, and side 1. Each side has a
    /// leader, a grid, a convoy deck and a leader deck.
    /// </summary>
    public class ConflictData
    {
        readonly Leader[] leaders = { new Leader { ownerSide = 0 }, new Leader { ownerSide = 1 } };
        readonly BoardGrid[] grids = { new BoardGrid(), new BoardGrid() };
        readonly CardDeck[] convoyDecks = { new CardDeck(), new CardDeck() };
        readonly CardDeck[] leaderDecks = { new CardDeck(), new CardDeck() };

        /// <summary>
        /// The followers on the board. A follower that leaves is taken out and keeps its Pos.
        /// </summary>
        readonly List<BoardFollower> followers = new List<BoardFollower>();

        public int activeSide;
        public BoardToken savedEffectTarget;

        public int TurnsTaken { get; set; }

        /// <summary>
        /// Null until something has happened in the conflict.
        /// </summary>
        public ChangeSet LastChangeSet { get; set; }

        public Leader GetLeader(int side)
        {
            return leaders[side];
        }

        public int GetOpposingSide(int side)
        {
            return (side == 0 ? 1 : 0);
        }

        public Leader GetOpponent(int side)
        {
            return GetLeader(GetOpposingSide(side));
        }

        public int GetActiveSide()
        {
            return activeSide;
        }

        public Leader GetActiveLeader()
        {
            return GetLeader(activeSide);
        }

        public BoardGrid GetGrid(int side)
        {
            return grids[side];
        }

        public CardDeck GetDeck(DeckType type, int side)
        {
            switch (type)
            {
                case DeckType.Convoy:
                    return convoyDecks[side];

                case DeckType.Leader:
                    return leaderDecks[side];
            }

            throw new ArgumentException("A single deck is either Convoy or Leader.", nameof(type));
        }

        public List<BoardFollower> GetAllFollowers()
        {
            return followers;
        }

        public List<BoardFollower> GetAllFollowersByOwner(int side)
        {
            return followers.FindAll(follower => follower.ownerSide == side);
        }
    }
}

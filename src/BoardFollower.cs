using NowhereProphet.AssetPrototypes;
using System;
using System.Collections.Generic;

namespace NowhereProphet.Conflict
{
    [Flags]
    public enum UnitType
    {
        Followers = 1
    }

    /// <summary>
    /// A follower made from a follower card. It starts with the card's base stats at full health.
    /// </summary>
    public class BoardFollower : BoardToken, IBoardTokenBuffable
    {
        public BoardCard boardCard;

        /// <summary>
        /// Its place in the convoy, or -1 for a follower that did not come from the convoy.
        /// </summary>
        public int followerUID = -1;

        public int Attack { get; set; }
        public int MaxHealth { get; set; }
        public int Health { get; set; }

        readonly List<BoardBuff> buffs = new List<BoardBuff>();

        public BoardFollower(BoardCard boardCard)
        {
            this.boardCard = boardCard;
            ownerSide = boardCard.ownerSide;
            Attack = boardCard.GetBaseAttack();
            MaxHealth = boardCard.GetBaseHealth();
            Health = MaxHealth;
        }

        public CardFollower card
        {
            get { return boardCard.cardLink.Asset as CardFollower; }
        }

        public bool IsAlive()
        {
            return (Health > 0);
        }

        /// <summary>
        /// True when its card's unit type shares a flag with types.
        /// </summary>
        public bool IsUnitType(UnitType types)
        {
            return ((card.unitType & types) != 0);
        }

        public List<BoardBuff> GetBuffs()
        {
            return buffs;
        }
    }
}

using NowhereProphet.AssetPrototypes;

namespace NowhereProphet.Conflict
{
    /// <summary>
    /// A card of one side in the conflict, in hand or played.
    /// </summary>
    public class BoardCard : BoardToken
    {
        public AssetLink<Card> cardLink;

        public BoardCard(Card card, int ownerSide)
        {
            cardLink = new AssetLink<Card>(card);
            this.ownerSide = ownerSide;
        }

        /// <summary>
        /// The attack of a follower card, 0 for any other card.
        /// </summary>
        public int GetBaseAttack()
        {
            var follower = cardLink.Asset as CardFollower;
            return (follower != null ? follower.attack : 0);
        }

        /// <summary>
        /// The health of a follower card, 0 for any other card.
        /// </summary>
        public int GetBaseHealth()
        {
            var follower = cardLink.Asset as CardFollower;
            return (follower != null ? follower.health : 0);
        }
    }
}
